/*
 * Registers a fixed array of float values for each animated model with GameData.SetModelAnims,
 * keyed by the ModelDefs value cast to int. GameData reads the layout of each array, so every
 * literal here must match what that method expects. This file computes nothing and checks nothing;
 * it only hands the literals over.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;

using Gxm = Sce.PlayStation.Core.Graphics;

namespace Rebel
{
	/// <summary>
	/// Model animation defs.
	/// </summary>
	public class mikeanimbits
	{
		/// <summary>
		/// Makes one SetModelAnims call per model, in a fixed order with no branching; calling it
		/// again registers the same arrays again. Paired models get identical arrays: the _01 and
		/// _02 variants, and a model and its _GLOW or _SHADOW partner. Editing one member of a pair
		/// without its twin makes the two differ.
		/// </summary>
		public static void InitAnimDefs()
		{
			// PLAYER_01 gets the longest array here, thirteen values, against eight for the logo
			// entries and four for most other models; the length is passed through unchanged, so
			// the count has to stay consistent with what GameData reads.
			GameData.SetModelAnims((int)ModelDefs.PLAYER_01, new float[] 
			{
				25,26,0.1f,1,0,
				19,5,1,
				50,55,1,0
			});
			GameData.SetModelAnims((int)ModelDefs.LOGO_01, new float[] 
			{
				20,40,3,0,0,
				20,3,0
			});
			GameData.SetModelAnims((int)ModelDefs.LOGO_01_SHADOW, new float[] 
			{
				20,40,3,0,0,
				20,3,0
			});
			// The turret, tank turret, heli blade and flag arrays start with -1 where most others
			// start with 0; the value is passed to GameData as it stands.
			GameData.SetModelAnims((int)ModelDefs.TURRET_01_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.TURRET_02_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.MISSILE_01_BODY, new float[] 
			{
				0,14,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.MISSILE_01_FLAME, new float[] 
			{
				0,4,6,1
			});
			GameData.SetModelAnims((int)ModelDefs.MISSILE_02_BODY, new float[] 
			{
				0,14,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.MISSILE_02_FLAME, new float[] 
			{
				0,4,6,1
			});
			GameData.SetModelAnims((int)ModelDefs.TANK_01_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.TANK_01_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.TANK_02_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.TANK_02_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.JEEP_01_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.JEEP_02_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.EXPLOSION_01, new float[] 
			{
				0,5,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.EXPLOSION_01_GLOW, new float[] 
			{
				0,5,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.EXPLOSION_02, new float[] 
			{
				0,5,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.EXPLOSION_02_GLOW, new float[] 
			{
				0,5,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.HELI_01_BLADES, new float[] 
			{
				-1,4,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.PLANE_01_BLADES, new float[] 
			{
				0,4,6,1
			});
			GameData.SetModelAnims((int)ModelDefs.PLANE_02_BLADES, new float[] 
			{
				0,4,6,1
			});
			GameData.SetModelAnims((int)ModelDefs.PLANE_01_TARGET, new float[] 
			{
				0,18,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.PLANE_02_TARGET, new float[] 
			{
				0,18,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.BOMB_01, new float[] 
			{
				0,21,5,1
			});
			GameData.SetModelAnims((int)ModelDefs.BOMB_02, new float[] 
			{
				0,21,5,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_01, new float[] 
			{
				0,21,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_02, new float[] 
			{
				0,21,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_03, new float[] 
			{
				0,21,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_04, new float[] 
			{
				0,21,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_05, new float[] 
			{
				0,21,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_01_GLOW, new float[] 
			{
				0,6,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.BONUS_GEM_01_EXP, new float[] 
			{
				0,12,1,0
			});
			GameData.SetModelAnims((int)ModelDefs.TOXIC_01, new float[] 
			{
				0,4,3,1
			});
			GameData.SetModelAnims((int)ModelDefs.TOXIC_EXPLOSION_01, new float[] 
			{
				0,5,3,0
			});
			GameData.SetModelAnims((int)ModelDefs.TOXIC_EXPLOSION_01_GLOW, new float[] 
			{
				0,5,3,0
			});
			GameData.SetModelAnims((int)ModelDefs.BUGGY_01_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.BUGGY_02_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.FLAG_01, new float[] 
			{
				-1,16,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.FLAG_02, new float[] 
			{
				-1,16,4,1
			});
			// Both flag glow models get eight values, twice the length of the single-row entries
			// around them, laid out as two rows of four.
			GameData.SetModelAnims((int)ModelDefs.FLAG_01_GLOW, new float[] 
			{
				0,8,1,1,
				10,20,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.FLAG_02_GLOW, new float[] 
			{
				0,8,1,1,
				10,20,1,1
			});
			GameData.SetModelAnims((int)ModelDefs.FAT_TANK_01_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.FAT_TANK_01_BASE, new float[] 
			{
				0,4,4,1
			});
			GameData.SetModelAnims((int)ModelDefs.FAT_TANK_02_TURRET, new float[] 
			{
				-1,6,2,0
			});
			GameData.SetModelAnims((int)ModelDefs.FAT_TANK_02_BASE, new float[] 
			{
				0,4,4,1
			});
		}
	}
}
