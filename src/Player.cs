/*
 * Drives the player each frame. It turns acceleration into damped velocity, counts down power-up
 * recharges and effect timers, and resolves collisions with tanks and the arena boundary. It draws
 * the model, the decoy and the shadows. Power-up slots come from SceneTitle.selected_power_ups.
 * TryToRecapture either spends a charged shield or sets SceneTitle.recaptured, after which Update
 * keeps the player frozen. Update uses accn and clears it at the end, so any acceleration lasts
 * for one call only.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Rebel
{
	public class player
	{
		public bool		draw_player;
		public float	angle_y;
		public Vector3	velocity;
		public Vector3	accn;
		public Vector3	my_posn;
		public Vector3	decoy_posn;
		public float	scale;
		public float	collision_radius;
		
		public int		anim_num;
		public float [] anim_frame = new float[4];

		public float	slowdown_timer;
		public float	decoy_timer;
		public float	decoy_blink_timer;
		public float	invincible_timer;
		public float	invincible_blink_timer;

		/// <summary>
		/// Seconds left before each power-up slot can be used again; a slot is ready at zero or
		/// below.
		/// </summary>
		public float [] cur_recharge = new float[4];
		public float [] max_recharge = new float[4];
		
		public int		alternate;
		public float	speeder;
		public float	shadow_scale;

		public player()
		{
			Init();
		}
		
		public void Init()
		{
			Clear();
			draw_player = true;
		}
		
		public void Clear()
		{
			int	i = 0;
			shadow_scale = 0;
			angle_y = 0;
			velocity = Vector3.Zero;
			accn = Vector3.Zero;
			my_posn = Vector3.Zero;
			decoy_posn = Vector3.Zero;
			scale = 1.0f;
			collision_radius = miketankbits.PLAYER_COLLISION_RADIUS;
			
			anim_num = 0;
			for( i = 0; i < 4; i++ )
			{
				anim_frame[i] = 0;
				cur_recharge[i] = 0;
				max_recharge[i] = 0;
			}
			
			slowdown_timer	= 0.0f;

			decoy_timer	= 0.0f;
			decoy_blink_timer	= 0.0f;
			invincible_timer	= 0.0f;
			invincible_blink_timer	= 0.0f;

			draw_player = false;
			
			alternate = 0;
			speeder = miketankbits.PLAYER_BASE_ACCN;
			
			// Example: SPEED_PARTIAL and SPEED_TURBO in the first three slots give speeder 3 + 0.5
			// + 2 = 5.5.
			for( i = 0; i < 3; i++ )
			{
				// speed ups
				switch( SceneTitle.selected_power_ups[i] )
				{
					case (int)PowerupDefs.SPEED_PARTIAL:
						speeder += miketankbits.PLAYER_ACCN_1;
						break;
					case (int)PowerupDefs.SPEED_FULL:
						speeder += miketankbits.PLAYER_ACCN_2;
						break;
					case (int)PowerupDefs.SPEED_TURBO:
						speeder += miketankbits.PLAYER_ACCN_3;
						break;
				}
			}
			
		}
		
		public void TriggerPowerup( int slot_id )
		{
			int trigger_powerup = 0;
			
			// While a slot is still recharging nothing happens: trigger_powerup stays 0 and no
			// sound plays. Stronger tiers recharge faster, in 30, 25 or 20 seconds.
			if( cur_recharge[slot_id] <= 0 )
			{
				switch( SceneTitle.selected_power_ups[slot_id] )
				{
					case (int)PowerupDefs.INVULNERABLE_QUARTER:
						tanks.SpawnGem( miketankbits.GEM_COUNT_1, 1 );
						max_recharge[slot_id] = miketankbits.GEM_RECHARGE_TIME_1;
						trigger_powerup = 2;
						break;
					case (int)PowerupDefs.INVULNERABLE_HALF:
						tanks.SpawnGem( miketankbits.GEM_COUNT_2, 1 );
						max_recharge[slot_id] = miketankbits.GEM_RECHARGE_TIME_2;
						trigger_powerup = 2;
						break;
					case (int)PowerupDefs.INVULNERABLE_FULL:
						tanks.SpawnGem( miketankbits.GEM_COUNT_3, 1 );
						max_recharge[slot_id] = miketankbits.GEM_RECHARGE_TIME_3;
						trigger_powerup = 2;
						break;
						
					case (int)PowerupDefs.STOP_QUARTER:
						slowdown_timer += miketankbits.SLOWDOWN_TIME_1;
						max_recharge[slot_id] = miketankbits.SLOWDOWN_RECHARGE_TIME_1;
						trigger_powerup = 3;
						break;
					case (int)PowerupDefs.STOP_HALF:
						slowdown_timer += miketankbits.SLOWDOWN_TIME_2;
						max_recharge[slot_id] = miketankbits.SLOWDOWN_RECHARGE_TIME_2;
						trigger_powerup = 3;
						break;
					case (int)PowerupDefs.STOP_FULL:
						slowdown_timer += miketankbits.SLOWDOWN_TIME_3;
						max_recharge[slot_id] = miketankbits.SLOWDOWN_RECHARGE_TIME_3;
						trigger_powerup = 3;
						break;
						
					case (int)PowerupDefs.DECOY_QUARTER:
						decoy_timer += miketankbits.DECOY_TIME_1;
						decoy_blink_timer = 2.0f;
						max_recharge[slot_id] = miketankbits.DECOY_RECHARGE_TIME_1;
						trigger_powerup = 1;
						break;
					case (int)PowerupDefs.DECOY_HALF:
						decoy_timer += miketankbits.DECOY_TIME_2;
						decoy_blink_timer = 2.0f;
						max_recharge[slot_id] = miketankbits.DECOY_RECHARGE_TIME_2;
						trigger_powerup = 1;
						break;
					case (int)PowerupDefs.DECOY_FULL:
						decoy_timer += miketankbits.DECOY_TIME_3;
						decoy_blink_timer = 2.0f;
						max_recharge[slot_id] = miketankbits.DECOY_RECHARGE_TIME_3;
						trigger_powerup = 1;
						break;

				}
			}
			
			if( trigger_powerup > 0 )
			{
				SceneTitle.done_tapped_powerup = 1;
				cur_recharge[slot_id] = max_recharge[slot_id];
				// Plays the sound at offset 0, 1 or 2 from POWERUP_STARTED for the decoy, gem and
				// slowdown effects respectively.
				AudioManager.PlaySound( (eSfx)((int)eSfx.POWERUP_STARTED+trigger_powerup-1), false, 1, 0 );
			}
		}
		
		
		/// <summary>
		/// Returns 1 when the player is caught and 0 when the hit is ignored. A player who is
		/// already caught stays caught, and any hit during an invincibility window is ignored.
		/// </summary>
		public int TryToRecapture()
		{
			if( SceneTitle.recaptured > 0 )				return 1;
			
			if( invincible_timer > 0 )		return 0;

			int	shield_amount = -1;
			int	shield_index = -1;
			
			// Picks the strongest charged shield among the first three slots. Example: a charged
			// SHIELD_QUARTER in slot 0 and a charged SHIELD_FULL in slot 2 give shield_amount 3
			// and shield_index 2.
			for( int i = 0; i < 3; i++ )
			{
				if( cur_recharge[i] <= 0 )
				{
					switch( SceneTitle.selected_power_ups[i] )
					{
						case (int)PowerupDefs.SHIELD_QUARTER:
							if( shield_amount < 1 )
							{
								shield_amount = 1;	// we default to having one shield when we hit one
								shield_index = i;
							}
							break;
						case (int)PowerupDefs.SHIELD_HALF:
							if( shield_amount < 2 )
							{
								shield_amount = 2;
								shield_index = i;
							}
							break;
						case (int)PowerupDefs.SHIELD_FULL:
							if( shield_amount < 3 )
							{
								shield_amount = 3;
								shield_index = i;
							}
							break;
					}
				}
			}
			
			GameData.CameraShake( 1.0f, my_posn );

			if( shield_index >= 0 )
			{
				// we've got one available shield so we don't get captured
				switch( shield_amount )
				{
					case 3:
						max_recharge[shield_index] = miketankbits.ARMOUR_RECHARGE_TIME_3;
						break;
					case 2:
						max_recharge[shield_index] = miketankbits.ARMOUR_RECHARGE_TIME_2;
						break;
					default:
						max_recharge[shield_index] = miketankbits.ARMOUR_RECHARGE_TIME_1;
						break;
				}
				
				// Spending the shield starts that slot's recharge, so the same slot cannot absorb
				// another hit until it reaches zero again.
				cur_recharge[shield_index] = max_recharge[shield_index];
				
				AudioManager.PlaySound( eSfx.ARMOUR_LOST, false, 1, 0 );

				debris.Explosion( my_posn, ExplosionDefs.PLAYER_01 );
				debris.Trigger( my_posn, DebrisDefs.PLAYER_01 );
					
				invincible_timer = miketankbits.PLAYER_INVINCIBLE_TIME;
				// Blinking starts at 2 while invincibility lasts 3 seconds, so the player is first
				// hidden after 0.75 seconds at the starting rate of 2 per second.
				invincible_blink_timer = invincible_timer-1.0f;
				
				return 0;
		
			}
			
			// play the capture here...
			
			anim_frame[0] = 0;
			anim_num = ((int)PlayerDefs.CAPTURED_01);
			
			SceneTitle.recaptured = 1;

			return 1;
		}

		/// <summary>
		/// Places the prison at my_posn and four walls 1.4 units away along prison_angle and
		/// prison_angle+90, on both sides. Example: a prison_angle of 0 puts the walls at offsets
		/// (0,0,±1.4) and (±1.4,0,0).
		/// </summary>
		public void Captured()
		{
			tanks.Spawn( TankDefs.PRISON_01, 0, 0, 0, 0, 1, my_posn );
			
			Vector3 	new_posn;
			Vector3		diff = Vector3.Zero;
			
			// bit hardcoded, we have walls at prison_angle and prison_angle+90:
			diff.X = FMath.Sin( FMath.Radians( tanks.prison_angle ) )*1.4f;
			diff.Z = FMath.Cos( FMath.Radians( tanks.prison_angle ) )*1.4f;
			
			new_posn = my_posn+diff;
			tanks.Spawn( TankDefs.PRISON_WALL_01, 0, 0, 0, 0, 1, new_posn );

			new_posn = my_posn-diff;
			tanks.Spawn( TankDefs.PRISON_WALL_01, 0, 0, 0, 0, 1, new_posn );

			diff.X = FMath.Sin( FMath.Radians( tanks.prison_angle+90 ) )*1.4f;
			diff.Z = FMath.Cos( FMath.Radians( tanks.prison_angle+90 ) )*1.4f;
			
			new_posn = my_posn+diff;
			tanks.Spawn( TankDefs.PRISON_WALL_01, 0, 0, 0, 0, 1, new_posn );

			new_posn = my_posn-diff;
			tanks.Spawn( TankDefs.PRISON_WALL_01, 0, 0, 0, 0, 1, new_posn );
			
			AudioManager.PlaySound( eSfx.GAME_OVER, false, 1, 0 );
			
			debris.Explosion( my_posn, ExplosionDefs.PLAYER_01 );
			debris.Trigger( my_posn, DebrisDefs.PLAYER_01 );
			
		}
		
		public void Update( )
		{
			// Once caught, the player stays frozen in the capture animation with no shadow, and
			// any accn is thrown away.
			if( SceneTitle.recaptured > 0 )
			{
				shadow_scale = 0;
				anim_num = ((int)PlayerDefs.CAPTURED_01);

				velocity = Vector3.Zero;
				accn = Vector3.Zero;
				return;
			}
			
			// For the first 1.7 seconds of game_time the player cannot move and has no shadow.
			// After that the shadow fades in at 3 per second, which takes about a third of a
			// second.
			if( SceneTitle.game_time <= 1.7f )
			{
				shadow_scale = 0;
				velocity = Vector3.Zero;
				accn = Vector3.Zero;
				return;
			}
			
			float dT = SceneTitle.update_dT;

			if( shadow_scale < 1 )
			{
				shadow_scale += dT*3;
				if( shadow_scale > 1 ) shadow_scale = 1;
			}
			
			int i					= 0;
			
			// All four slots count down, and the recharge sound plays once, on the call where a
			// slot reaches zero.
			for( i = 0; i < 4; i++ )
			{
				if( cur_recharge[i] > 0 )
				{
					cur_recharge[i] -= dT;
					if( cur_recharge[i] <= 0 )
					{
						AudioManager.PlaySound( eSfx.POWERUP_RECHARGED, false, 1, 0 );
						cur_recharge[i] = 0;
					}
				}
			}
			
			// account for timers here
			if( slowdown_timer > 0 )	slowdown_timer -= dT;
			
			if( decoy_timer > 0 )
			{
				decoy_timer -= dT;
				
				// The blink timer falls at 2, then 4, then 8 per second as the effect nears its
				// end, and it wraps from below 0 back to 1. Each blink cycle therefore shortens
				// from 0.5 to 0.25 to 0.125 seconds.
				if( decoy_timer > 2 )
				{
					decoy_blink_timer -= dT*2;
				}
				else if( decoy_timer > 1 )
				{
					decoy_blink_timer -= dT*4;
				}
				else
				{
					decoy_blink_timer -= dT*8;
				}
				
				if( decoy_blink_timer < 0 ) decoy_blink_timer = 1;
			}
			
			draw_player = true;
			if( invincible_timer > 0 )
			{
				invincible_timer -= dT;
				
				if( invincible_timer > 2 )
				{
					invincible_blink_timer -= dT*2;
				}
				else if( invincible_timer > 1 )
				{
					invincible_blink_timer -= dT*4;
				}
				else
				{
					invincible_blink_timer -= dT*8;
				}
				
				if( invincible_blink_timer < 0 ) invincible_blink_timer = 1;
				
				// The player is hidden for the lower half of each blink cycle. draw_player was
				// reset to true above, so the player shows again once invincibility ends.
				if( invincible_blink_timer < 0.5f ) draw_player = false;
				
			}
			
			
			// look at decaying our velocity , then adding our accn
			velocity*=miketankbits.PLAYER_INERTIA;
			
			float	magsqrd = accn.LengthSquared();
			if( magsqrd > 1 )
			{
				accn = accn.Normalize();
			}
			
			velocity += (accn*speeder);	// add in movement

			int cur_anim = ((int)PlayerDefs.ANIM_IDLE);
			
			float my_len = velocity.LengthSquared();
			
			if( my_len > 0.1f )
			{
				cur_anim = ((int)PlayerDefs.RUN_01);
				angle_y = FMath.Degrees( (float)System.Math.Atan2( velocity.X, velocity.Z ) );

			}
			
			if( my_len > 0.3f )
			{
				AudioManager.PlaySound( eSfx.PLAYER_RUN_1, true, 1, 0 );
				
				// alternate flips on every running call, so the running dust is triggered on every
				// other call.
				alternate = 1-alternate;
				if( alternate != 0 )
				{
					debris.Trigger( my_posn, DebrisDefs.PLAYER_RUN_01 );
				}
			}
			
			if( anim_num != cur_anim )
			{
				anim_num = cur_anim;
				anim_frame[0] = 0;
			}
			
			Vector3	tank_accn = Vector3.Zero;
			int tank_result = tanks.TankCollision( ref my_posn,	ref tank_accn,	collision_radius, -9, -1 );
			
			if( tank_result == 1 )		// player recapture check
			{
				tank_result = TryToRecapture();
			}

			// A nonzero tank result, including a capture, moves the player by the collision push
			// scaled by 20·dT. A result of 0, including a hit that a shield absorbed or that was
			// ignored, moves the player by velocity·dT.
			if( tank_result != 0 )
			{
				tank_accn *= (20.0f*dT);
			}
			else
			{
				tank_accn = velocity*dT;
			}
			
			Vector3 new_posn = my_posn+tank_accn;

			int new_inside = GameData.thePathcontain.TestInside( new_posn );
			
			// When TestInside returns 0, the step is cut by 20·dT along the direction of new_posn
			// from the origin, which pulls the player back toward the origin.
			if( new_inside == 0 )
			{
				new_posn = new_posn.Normalize()*(20.0f*dT);
				tank_accn -= new_posn;
				my_posn += tank_accn;
			}
			else
			{
				my_posn = new_posn;
			}

			accn = Vector3.Zero;
			
			// While no decoy is running, decoy_posn follows the player, so a new decoy appears at
			// the player's last position before activation and stays there.
			if( decoy_timer <= 0 )
				decoy_posn = my_posn;
		}
		
		public void RenderSolid()
		{
			if( draw_player )
			{
				GameData.DrawModel( my_posn, angle_y, scale, (int)ModelDefs.PLAYER_01, anim_num, ref anim_frame[0] );
			}
			
			if( decoy_timer > 0 )
			{
				GameData.DrawModel( decoy_posn, 0, scale, (int)ModelDefs.DECOY_01, 0, ref anim_frame[2] );
			}
		}
	
		public void RenderBlend()
		{
			if( draw_player )
			{
				int shadow_id = (int)ModelDefs.PLAYER_01_SHADOW;
				
				if( invincible_timer > 0 )
				{
					shadow_id = (int)ModelDefs.PLAYER_01_SHADOW;
				}
				
				GameData.DrawModel( my_posn, angle_y, scale*shadow_scale, shadow_id, 0, ref anim_frame[1] );
			}
			
			// The decoy's shadow is drawn only in the upper half of its blink cycle, so it
			// flickers faster as decoy_timer runs out.
			if( (decoy_timer > 0)&&(decoy_blink_timer > 0.5f) )
			{
				GameData.DrawModel( decoy_posn, 0, scale, ((int)ModelDefs.PLAYER_01_SHADOW), 0, ref anim_frame[1] );
			}

		}
		
	}
}
