/*
 * Fills the shared static bullet definition table with four pairs of entries: two bullet sets,
 * missiles and bombs. Each odd slot gets the full parameter list. The even slot after it takes its
 * own models, explosion and debris, and copies the rest from that odd slot, so each odd slot must
 * be set before its partner.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.Model;


namespace Rebel
{
	public class mikebulletbits
	{
		/// <summary>
		/// Holds MAX_BULLET_DEFS entries; InitBulletDefs writes only slots 1 to 8.
		/// </summary>
		public static bulletdef[] the_bullet_defs = new bulletdef[MAX_BULLET_DEFS];
		
	public const int MAX_BULLET_DEFS = 16;
 
	public static void InitBulletDefs()
	{
		the_bullet_defs[ 1].Set(ModelDefs.BULLET_01, ModelDefs.BLANK, ModelDefs.BULLET_01_SHADOW, 1, .5f, 10, 0.05f, 15.0f,  0.0f, 40.0f, ExplosionDefs.BLANK      , DebrisDefs.BLANK      , 0, 10.0f);
		// Copies from slot 1, which the line above has just filled.
		the_bullet_defs[ 2].Set(ModelDefs.BULLET_02, ModelDefs.BLANK,                ExplosionDefs.BLANK      , DebrisDefs.BLANK      , the_bullet_defs[1]);

		the_bullet_defs[ 3].Set(ModelDefs.BULLET_01, ModelDefs.BLANK, ModelDefs.BULLET_01_SHADOW, 1, .5f, 10, 0.05f, 15.0f,  0.0f, 40.0f, ExplosionDefs.BLANK      , DebrisDefs.BLANK      , 0, 10.0f);
		the_bullet_defs[ 4].Set(ModelDefs.BULLET_02, ModelDefs.BLANK,                ExplosionDefs.BLANK      , DebrisDefs.BLANK      , the_bullet_defs[3]);

		the_bullet_defs[ 5].Set(ModelDefs.MISSILE_01_BODY, ModelDefs.MISSILE_01_FLAME, ModelDefs.MISSILE_01_SHADOW, .65f, .5f, 50, 0.03f, 20.0f, 0.96f, 0.0f, ExplosionDefs.MISSILE_01, DebrisDefs.MISSILE_01, 0, 4.0f);
		the_bullet_defs[ 6].Set(ModelDefs.MISSILE_02_BODY, ModelDefs.MISSILE_02_FLAME,               ExplosionDefs.MISSILE_02, DebrisDefs.MISSILE_02, the_bullet_defs[5]);
					
		the_bullet_defs[ 7].Set(ModelDefs.BOMB_01,  ModelDefs.BLANK, ModelDefs.BOMB_01_SHADOW, 1, 1.0f, 10, 0.1f,  -5.1f, 0.0f, 0.0f, ExplosionDefs.BOMB_01_TOXIC      , DebrisDefs.BOMB_01_TOXIC      , (int)eSfx.BOMB_EXPLODE, 10.0f);
		the_bullet_defs[ 8].Set(ModelDefs.BOMB_02,  ModelDefs.BLANK,                ExplosionDefs.BOMB_01_TOXIC      , DebrisDefs.BOMB_01_TOXIC      , the_bullet_defs[7]);

	}

	public mikebulletbits()
	{
	}
	
}

}
