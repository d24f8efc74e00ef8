/*
 * Runs a fixed, static pool of 100 bullets shared by every instance. Construction allocates the
 * pool and 16 bullet definitions, then deactivates every slot. Update and the two render passes
 * visit only active slots. Spawn reuses the first inactive slot found by a circular scan that
 * starts just after the slot it last filled.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Rebel
{
	public class bullets
	{
		const int MAX_BULLETS	= 100;

		public bullets()
		{
			// Init runs before InitBulletDefs because Init is what allocates the 16 bulletdef
			// objects in mikebulletbits.the_bullet_defs.
			Init();
			
			mikebulletbits.InitBulletDefs();
		}
		
		public void Init()
		{
			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				thebullets[i] = new bullet();
			}

			for( int i = 0; i < mikebulletbits.MAX_BULLET_DEFS; i++ )
			{
				mikebulletbits.the_bullet_defs[i] = new bulletdef();
			}
			
			Clear();
		}
		
		public void Clear()
		{
			next_spawn = 0;
			missile_cap = 2;
			missile_count = 0;
			
			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				thebullets[i].bIsActive = false;
			}
		}
		
		public void Update( float dT )
		{
			missile_count = 0;
			
			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				bullet thebullet = thebullets[i];
				
				if( thebullet.bIsActive )
				{
					thebullet.Update( dT );
				}
			}
		}

		public void RenderSolid()
		{
			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				bullet thebullet = thebullets[i];
				
				if( thebullet.bIsActive )
				{
					thebullet.RenderSolid();
				}
			}
		}
		
		public void RenderBlend()
		{
			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				bullet thebullet = thebullets[i];
				
				if( thebullet.bIsActive )
				{
					thebullet.RenderBlend();
				}
			}
		}
		
		public static int Spawn( Vector3 start_posn, float angley, tankclass who_id, BulletDefs WhichItem, float y_offset )
		{
			// limit the number of missiles in the game arena.
			// this tries to keep the things fun rather than challenging by flooding the arena with useless missiles, 
			// they just end up contributing to the mess.
			// having these limited also helps with the number of polygons.
			if( ( WhichItem == BulletDefs.HELI_01_BULLET )||( WhichItem == BulletDefs.HELI_02_BULLET) )
			{
				// HELI_01_BULLET and HELI_02_BULLET are refused with 0 once missile_count reaches
				// missile_cap, which is 2 after Clear.
				if( missile_count >= missile_cap )
				{
					return 0;
				}
				missile_count++;
			}

			int result = -1;

			for( int i = 0; i < MAX_BULLETS; i++ )
			{
				int which_item = i+next_spawn;
				
				if( which_item >= MAX_BULLETS ) which_item -= MAX_BULLETS;
				
				bullet thebullet = thebullets[which_item];
				
				if( !thebullet.bIsActive )
				{
					// The stored value is one past the slot used, so the next scan starts after
					// it. Example: next_spawn 98 with slot 99 free gives result 100, which wraps
					// to 0.
					result = which_item+1;
					
					thebullet.Clear( WhichItem, angley );
					thebullet.shooter_id = who_id;
					thebullet.multiplier = who_id.multiplier;
					
					thebullet.posn = start_posn;
					thebullet.posn.Y += 1.5f+y_offset;

					break;
				}
			}
			
			if( result >= 0 )
			{
				if( result >= MAX_BULLETS ) result -= MAX_BULLETS;
				
				next_spawn = result;
				return 1;
			}
			// Returns 1 on a spawn and 0 when every slot is active.
			return 0;
		}
		
		static int next_spawn		= 0;
		public static int missile_cap = 2;
		public static int missile_count = 0;
		static bullet [] thebullets = new bullet[MAX_BULLETS];		
	}
	
}
