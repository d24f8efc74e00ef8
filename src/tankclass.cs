/*
 * Holds the per-instance state of one game object whose shared data comes from a tankdef entry,
 * covering moving units, planes, crates, pickups, flags, blocks and scenery. Clear resets every
 * field and, for a real type, activates the object, rolls its speed and scale and may start a drop
 * from the sky; StartPath and StartAngle then aim it. Update runs each frame: it finishes any drop
 * and returns, otherwise it handles lifetime, steers toward the player's decoy or a path node,
 * moves with collision and fires. RenderBlend relies on the on_screen value last set by
 * RenderSolid. BulletCollision and TankCollision test another position against this object, and
 * either can end in Destroyed, which scores and deactivates it.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.Model;

namespace Rebel
{
	public class tankclass
	{
		public tankdef my_def; //all common data for this type
		public int my_id;   //will be sequential
		
		/// <summary>
		/// Copied from posn when StartAngle runs.
		/// </summary>
		public Vector3 start_posn; 
		public Vector3 posn;       
		public Vector3 dirn;       
		/// <summary>
		/// Current forward speed, eased toward move_speed, which is the per-instance cap rolled in
		/// Clear.
		/// </summary>
		public float speed;
		public float move_speed;
		
		public float angle_y;      //body
		/// <summary>
		/// Angle the body is drawn at; it is synced from angle_y in StartAngle and during smoothed
		/// turning, and spun on its own during a drop.
		/// </summary>
		public float draw_angle_y;      //body
		public float turn_speed_y;
		/// <summary>
		/// Slots used by the draw calls: 0 body, 1 turret, 2 shadow, 3 drop model and its shadow.
		/// </summary>
		public float[] anim_frame = new float[4];
		
		public float my_scale;
		public int my_health;
		/// <summary>
		/// Set by RenderSolid from a frustum test and read by RenderBlend to skip drawing.
		/// </summary>
		public int on_screen;
		public bool bIsActive;
		
		public Vector3 target_posn; //turret
		public float turret_angle_y;
		public float turret_turn_speed_y;
		public float fire_timer;
		/// <summary>
		/// Burst gate: 1 while firing is allowed, 0 during the off period, switched by
		/// fire_on_off_timer.
		/// </summary>
		public int fire_on_off;
		public float fire_on_off_timer;
		/// <summary>
		/// Starts at 1 and goes up by one each time this object, as shooter, makes a scoring kill.
		/// </summary>
		public int multiplier;  //for super grind
		
		/// <summary>
		/// Passed as the animation mode to DrawModel for the turret; RenderSolid sets it back to 0
		/// once the turret frame stops advancing.
		/// </summary>
		public int do_turret_anim;
		/// <summary>
		/// Flipped every frame so flag and toxic particles spawn only on every other frame.
		/// </summary>
		public int alternate; //used by flags
		
		/// <summary>
		/// A value above 0 means a drop is in progress; planes count it down, other drops end it by
		/// setting -1 on their second bounce.
		/// </summary>
		public float emerge_time; //for crates shrinking in from sky
		public float emerge_speed;
		public float emerge_y;
		/// <summary>
		/// Spin in degrees per second while dropping; move_type 3 reuses it as the angle it rotates
		/// its heading by while circling.
		/// </summary>
		public float emerge_spin_y;
		public int emerge_bounce;
		
		/// <summary>
		/// Derived in Clear: 0 no bullet, 1 normal bullet, 2 spawns blocks instead of bullets, 3
		/// fires along angle_y and only inside firing_cone.
		/// </summary>
		public int weapon_type; 

		public int path_id; //0 or id don't mix
		/// <summary>
		/// path_node is the node currently aimed at, path_dirn the direction handed to GetNextNode,
		/// and path_scale multiplies node positions.
		/// </summary>
		public int path_node;
		public int path_dirn;
		public float path_scale;

		/// <summary>
		/// Counts down in Update; for move_type 3 expiry makes the object leave instead of
		/// vanishing.
		/// </summary>
		public float time_to_live; //for pickups

		public tankclass()
		{
			// BLANK_LOOP leaves a new object inactive with id 0 and no def.
			Clear(TankDefs.BLANK_LOOP);
		}
		
		/// <summary>
		/// Resets state for reuse; only a type above BLANK_LOOP activates the object, and the blank
		/// branch leaves my_def, my_scale and the angles as they were.
		/// </summary>
		public void Clear(TankDefs Which)
		{
			posn = Vector3.Zero;
			start_posn = posn;
			dirn = Vector3.Zero;
			target_posn = Vector3.Zero;
			
			speed = 0f;
			turn_speed_y = 0f;
			turret_turn_speed_y = 0f;
			fire_timer = 0f;
			fire_on_off = 1;
			fire_on_off_timer = 0f;
			multiplier = 1;  
			do_turret_anim = 0;
			alternate = 0;
			
			emerge_time = 0f;
			emerge_speed = 0f;
			emerge_y = 0f;
			emerge_spin_y = 0f;
			emerge_bounce = 0;
			
			weapon_type = 0;
			
			path_id = 0;
			path_node = 0;
			path_dirn = 0;
			path_scale = 1f;
			
			time_to_live = 0f;
			move_speed = 0f;
			
			my_health = 0;
			
			// Reused objects restart all four animations from frame zero.
			for (int i=0; i<4; i++)
			{
				anim_frame[i] = 0f;
			}
			
			if (Which > TankDefs.BLANK_LOOP)
			{
				// Each activation takes a fresh id from the shared counter, even when the object
				// is reused; flag logic compares these ids.
				my_id = tanks.id_counter++;	
				bIsActive = true;
				
				my_def = miketankbits.the_tank_defs[(int)Which];
				
				time_to_live = my_def.time_alive;
				// Rolls each instance within plus or minus 10 percent, e.g. a def speed of 10
				// gives 9 to 11.
				move_speed = my_def.move_speed * Defs.RANDOM_RANGE(0.9f,1.1f);
				
				// Default aim at the decoy; StartPath or StartAngle may replace it.
				target_posn = SceneTitle.thePlayer.decoy_posn;
				
				my_scale = my_def.model_scale * Defs.RANDOM_RANGE(0.9f,1.1f);
				my_health = my_def.health;
				

				angle_y = 0f;
				draw_angle_y = 0f;
				turret_angle_y = 0f;
				
				// Drops happen only for defs with do_crate_drop and after the first second of game
				// time, so objects placed at the start appear on the ground.
				if ((my_def.do_crate_drop != 0) && (SceneTitle.game_time >= 1f))
				{
					switch(my_def.my_class_id)
					{
						case TankDefs.PLANE_01:
						case TankDefs.PLANE_02:
						AudioManager.PlaySound(eSfx.PLANE_TARGET_WARNING, false, 1.0f, 0.0f);
						// Planes keep emerge_y at 0 and use emerge_time as a three-second warning
						// countdown before StartAngle runs.
						emerge_time = 3.0f;
						break;	
						
						case TankDefs.PRISON_01:
						emerge_time = 2.0f;
						emerge_y = 55.0f;
						break;
						
						case TankDefs.PRISON_WALL_01:
						emerge_time = 2.0f;
						emerge_y = Defs.RANDOM_RANGE(20f, 40f);
						break;
						
						case TankDefs.BLOCK_01:
						emerge_time = 2.0f;
						emerge_y = Defs.RANDOM_RANGE(50f,60f);
						break;
						
						default:
						emerge_time = 2.0f;
						emerge_y = Defs.RANDOM_RANGE(50f,60f);
						emerge_spin_y = Defs.RANDOM_RANGE(200f,300f);
						break;
					}
					// Starts the object at drop height; Update lowers emerge_y each frame.
					posn.Y = emerge_y;
				}
				
				// Later tests override earlier ones, so BLOCK_01 and the plane bullets end as 2
				// and 3 although they also pass this test.
				if (my_def.fire_bullet_id != BulletDefs.BLANK)
				{
					weapon_type = 1;
				}
				
				if (my_def.fire_bullet_id == BulletDefs.BLOCK_01)
				{
					weapon_type = 2;
				}
				
				if ((my_def.fire_bullet_id == BulletDefs.PLANE_01_BULLET) || (my_def.fire_bullet_id == BulletDefs.PLANE_02_BULLET))
				{
					weapon_type = 3;
				}
				
				switch(Which)
				{
					case TankDefs.ISLAND_01:
					case TankDefs.ISLAND_02:
					case TankDefs.ISLAND_03:
					// Islands keep the exact model scale, undoing the random roll.
					my_scale = my_def.model_scale;
					break;
				}
			}
			else
			{
				my_id = 0;
				bIsActive = false;				
			}
		}
		
		/// <summary>
		/// Aims at the node after the closest one, in a direction from RANDOM_RANGE(2f) truncated
		/// to int, so the object does not first double back to the nearest node.
		/// </summary>
		public void StartPath(int the_path_id, float the_path_scale)
		{
			path_id = the_path_id;
			path_scale = the_path_scale;
			path_node = GameData.thePathcontain.GetClosestNode(posn);
			path_dirn = (int)Defs.RANDOM_RANGE(2f);
			path_node = GameData.thePathcontain.GetNextNode(path_node, path_dirn);
			target_posn = GameData.thePathcontain.GetNodePosn(path_node) * path_scale;
		}
		
		/// <summary>
		/// Sets the first heading by class; Atan2(dx, dz) gives 0 degrees along +Z and 90 along +X,
		/// matching the Sin and Cos that Update uses for dirn, e.g. a target 10 units along +X
		/// gives 90.
		/// </summary>
		public void StartAngle()
		{
			int block_face;
			
			if (path_id == 0)
			{
				target_posn = SceneTitle.thePlayer.decoy_posn;
			}
			
			switch(my_def.my_class_id)
			{
				case TankDefs.ISLAND_01:
				angle_y = 0f;
				break;
				
				case TankDefs.BLOCK_01:
				block_face = (int)Defs.RANDOM_RANGE(4f);
				// Blocks always face a multiple of 90 degrees.
				angle_y = block_face * 90f;
				break;
				
				case TankDefs.TREE_01:
				case TankDefs.TREE_02:
				case TankDefs.ROCK_01:
				case TankDefs.ROCK_02:
				case TankDefs.ROCK_03:
				case TankDefs.ROCK_04:
				case TankDefs.TOXIC_01:
				angle_y = Defs.RANDOM_RANGE(-180f,180f);
				break;
				
				case TankDefs.PRISON_01:
				angle_y = tanks.prison_angle;
				break;
				
				case TankDefs.PRISON_WALL_01:
				// Prison walls face the player's own position, not the decoy.
				angle_y = FMath.Degrees((float)Math.Atan2(SceneTitle.thePlayer.my_posn.X - posn.X, SceneTitle.thePlayer.my_posn.Z - posn.Z));
				break;
				
				default:
				angle_y = FMath.Degrees((float)Math.Atan2(target_posn.X - posn.X, target_posn.Z - posn.Z));
				break;
			}
			
						
			// Body, turret and start_posn are synced so the object begins with no turn pending.
			draw_angle_y = angle_y;
			turret_angle_y = angle_y;
			start_posn = posn;
		}


		public void Update(float dTime)
		{
			Vector3 decoy_posn;
			float dangle, da;
			Vector3 vel;
			int result;
			int inside2;

			float dspeed;
			float turn_accn, dmove_turn_speed, speed_up;
			
			int block_face;
			Vector3 block_posn;
			float inner;
			int collision;
			
			float wave_num_f, wave_loop_f;

			// These classes are handled only here and return before movement; islands do nothing.
			switch(my_def.my_class_id)
			{
				case TankDefs.ISLAND_01:
				return;
				
				// While recaptured is above 0 the prison falls through to the drop code below;
				// otherwise it explodes and deactivates once game_time reaches 1.7.
				case TankDefs.PRISON_01:
				if (SceneTitle.recaptured > 0)
				{
					break;
				}
				if (SceneTitle.game_time >= 1.7f)
				{
					GameData.CameraShake(1f, posn);
					AudioManager.PlaySound((eSfx)my_def.explosion_sfx_id, false, 1.0f, 0.0f);
					if (my_def.explosion_id > ExplosionDefs.BLANK)
					{
						debris.Explosion(posn, my_def.explosion_id);
					}
					if (my_def.explosion_particle_id > DebrisDefs.BLANK)
					{
						debris.Trigger(posn, my_def.explosion_particle_id);
					}
					bIsActive = false;
				}
				return;
				
				case TankDefs.FLAG_01:
				case TankDefs.FLAG_02:
				// The first flag to update after 1.7 seconds claims the firing flag and team while
				// none is held.
				if ((SceneTitle.firing_flag == 0) && (SceneTitle.game_time > 1.7f))
				{
					SceneTitle.firing_flag = my_id;
					SceneTitle.firing_team = my_def.team;
				}
				if (SceneTitle.firing_flag == my_id)
				{
					do_turret_anim = 257;
					alternate = 1-alternate;
					if (alternate > 0)
					{
						target_posn = posn;
						target_posn.Y += 3f;
						debris.Trigger(target_posn, DebrisDefs.FLAG_01);
					}
				}
				else
				{
					do_turret_anim = 256;
				}
				return;
			}
			
			wave_num_f = SceneTitle.wave_num_f;
			wave_loop_f = SceneTitle.wave_loop_f;
			
			// During a drop every frame returns, so nothing moves or fires. Planes track the decoy
			// while their countdown runs; other objects fall and bounce.
			if(emerge_time > 0f)
			{
				if (my_def.do_crate_drop == (int)ModelDefs.PLANE_01_TARGET || my_def.do_crate_drop == (int)ModelDefs.PLANE_02_TARGET)
				{
					target_posn = SceneTitle.thePlayer.decoy_posn;
					emerge_time -= dTime;
					if (emerge_time <= 0f)
					{
						StartAngle();
					}
				}
				else
				{
					// Falling speed grows by 5 per frame, not per second, until it reaches -50;
					// walls fall twice as fast and other non-prison objects half as fast as
					// prisons.
					if(emerge_speed > -50f)
					{
						emerge_speed -= 5f;
					}
					if (my_def.my_class_id == TankDefs.PRISON_WALL_01)
					{
						emerge_y += dTime * emerge_speed * 2f;
					}
					else if (my_def.my_class_id == TankDefs.PRISON_01)
					{
						emerge_y += dTime * emerge_speed;
					}
					else
					{
						emerge_y += dTime * emerge_speed * 0.5f;
					}
					// On contact the speed reverses at 60 percent, e.g. -50 becomes 30 upward, and
					// spin stops; the second contact ends the drop with emerge_time -1.
					if (emerge_y <= 0f)
					{
						emerge_y = 0f;
						emerge_speed *= -0.6f;
						emerge_spin_y = 0f;
						emerge_bounce++;
						if (emerge_bounce > 1)
						{
							emerge_speed = 0f;
							emerge_time = -1f;
						}
						else
						{
							if (my_def.my_class_id != TankDefs.PRISON_WALL_01 && my_def.my_class_id != TankDefs.PRISON_01)
							{
								AudioManager.PlaySound(eSfx.CRATE_BOUNCE, false, 1.0f, 0.0f);
							}
						}
					}
					
					posn.Y = emerge_y;
					// Spin decays by 1.5 percent per frame.
					emerge_spin_y *= 0.985f;
					draw_angle_y += emerge_spin_y * dTime;
					
					// Prisons and walls only trigger dust on landing; other objects take their
					// heading from StartAngle and burst their crate.
					if (emerge_time <= 0f)
					{
						posn.Y = 0f;
						if (my_def.my_class_id == TankDefs.PRISON_WALL_01 || my_def.my_class_id == TankDefs.PRISON_01)
						{
							debris.Trigger(posn, DebrisDefs.PRISON_WALL_01);
							return;
						}
						else
						{
							StartAngle();
							AudioManager.PlaySound(eSfx.CRATE_BYEBYE, false, 1.0f, 0.0f);
							if (my_def.do_crate_drop == (int)ModelDefs.CRATE_02)
							{
								debris.Trigger(posn, DebrisDefs.CRATE_02);
							}
							else
							{
								debris.Trigger(posn, DebrisDefs.CRATE_01);
							}
						}
					}
				}
				return;
			}
			
			// Prisons and walls stay still once landed.
			if (my_def.my_class_id == TankDefs.PRISON_01 || my_def.my_class_id == TankDefs.PRISON_WALL_01)
			{
				return;
			}
			
			// Pickups shrink by 10 percent per frame in their last half second and deactivate on
			// expiry; an expiring gem lowers gem_counter, floored at 1.
			if(time_to_live > 0f)
			{
				time_to_live -= dTime;
				if (my_def.move_type != 3)
				{
					if(time_to_live <= 0f)
					{
						switch(my_def.my_class_id)
						{
							case TankDefs.BONUS_GEM_01:
							case TankDefs.BONUS_GEM_02:
							case TankDefs.BONUS_GEM_03:
							case TankDefs.BONUS_GEM_04:
							case TankDefs.BONUS_GEM_05:
							
							scores.gem_counter--;
							if (scores.gem_counter < 1)
							{
								scores.gem_counter = 1;
							}
							break;
						}
						bIsActive = false;
						return;
					}
					else if (time_to_live < 0.5f)
					{
						my_scale *= 0.9f;
					}
					else if (my_def.my_class_id == TankDefs.TOXIC_01)
					{
						alternate = 1-alternate;
						if (alternate > 0)
						{
							debris.Trigger(posn, DebrisDefs.PUDDLE_01_TOXIC);
						}
					}
						
				}
			}
			
			// Each branch below sets vel, the offset the object steers along.
			decoy_posn = SceneTitle.thePlayer.decoy_posn;
			dangle = 0f;

			// All distances here are compared as squared lengths. While alive the plane heads at
			// the decoy, and inside circle_dist its heading is turned by emerge_spin_y so it
			// circles; outside it picks plus or minus 60 for the next pass. After expiry it heads
			// outward from the origin along posn and deactivates once TestInside of posn scaled by
			// 0.6 returns 0.
			if (my_def.move_type == 3) //planes
			{
				AudioManager.PlaySound(eSfx.HELI_LOOP, true, 1.0f, 0.0f);
				if (time_to_live <= 0f)
				{
					inside2 = GameData.thePathcontain.TestInside(posn * 0.6f);
					if (inside2 == 0)
					{
						bIsActive = false;
						return;
					}
					target_posn = posn * 1000f;
					vel = target_posn - posn;
				}
				else
				{
					vel = decoy_posn - posn;
					if (vel.LengthSquared() < my_def.circle_dist)
					{
						vel = vel.RotateY(FMath.Radians(emerge_spin_y));
					}
					else
					{
						if (Defs.RANDOM_RANGE(1f) > 0.5f)
						{
							emerge_spin_y = 60f;
						}
						else
						{
							emerge_spin_y = -60f;
						}
					}
				}
				
			}
			else if(my_def.move_type == 2) // need to test start inside for second plane
			{
				// Flies straight at target_posn and deactivates once the scaled position leaves
				// the area.
				do_turret_anim = 256;
				inside2 = GameData.thePathcontain.TestInside(posn * 0.6f);
				if (inside2 == 0)
				{
					bIsActive = false;
					return;
				}
				AudioManager.PlaySound(eSfx.PLANE_LOOP, true, 1.0f, 0.0f);
				vel = target_posn - posn;
			}
			else if (path_id != 0)
			{
				vel = target_posn - posn;
				// Within move_stop_dist, compared as a squared length, of the node it steps one
				// node further along path_dirn.
				if (vel.LengthSquared() < my_def.move_stop_dist)
				{
					path_node = GameData.thePathcontain.GetNextNode(path_node, path_dirn);
					
					target_posn = GameData.thePathcontain.GetNodePosn(path_node) * path_scale;
					vel = target_posn - posn;
				}
			}
			else
			{
				vel = decoy_posn - posn;
			}

			dangle = FMath.Degrees((float)Math.Atan2(vel.X, vel.Z));
			
			if (move_speed > 0f)
			{
				// E.g. wave_num_f 4 and an increase of 0.05 give speed_up 1.2, applied to speed,
				// turn limit and turn acceleration.
				speed_up = 1f + (wave_num_f * my_def.speed_increase_per_wave);
				// Near the target speed only decays and no turning happens; otherwise inertia,
				// then acceleration, capped at move_speed.
				if (vel.LengthSquared() < my_def.move_stop_dist)
				{
					speed *= my_def.stop_inertia;
				}
				else
				{
					speed *= my_def.move_inertia;
					speed += my_def.move_accn;
					if (speed > move_speed)
					{
						speed = move_speed;
					}

					// A negative move_turn_speed snaps angle_y to the target heading at once.
					if (my_def.move_turn_speed < 0f)
					{
						angle_y = dangle;
					}
					else
					{
						// Wraps the error into -180 to 180, e.g. angle 170 and target -170 give
						// -20, so the turn goes through 180 instead of the long way.
						da = angle_y - dangle;
						while(da >= 180f)
						{
							da -= 360f;
						}
						while(da <= -180f)
						{
							da += 360f;
						}
						turn_speed_y *= my_def.move_turn_inertia;
						dmove_turn_speed = my_def.move_turn_speed * speed_up;
						turn_accn = my_def.move_turn_accn * speed_up;
						// Turning speeds up only while the error exceeds the turn limit; inside
						// that band turn_speed_y just decays by inertia.
						if (da > dmove_turn_speed)
						{
							turn_speed_y -= turn_accn;   
							if (turn_speed_y < -dmove_turn_speed)
							{
								turn_speed_y = -dmove_turn_speed;
							}
						}
						if (da < -dmove_turn_speed)
						{
							turn_speed_y += turn_accn;
							if (turn_speed_y > dmove_turn_speed)
							{
								turn_speed_y = dmove_turn_speed;
							}
						}
						angle_y += turn_speed_y * dTime * 10f;
						draw_angle_y = angle_y;
					}
				}					
				
				// dirn is a per-second velocity here; TankCollision may push it before it is
				// scaled by dTime and applied to X and Z.
				dspeed = speed * speed_up;
				dirn.X = FMath.Sin(FMath.Radians(angle_y)) * dspeed;
				dirn.Z = FMath.Cos(FMath.Radians(angle_y)) * dspeed;
				
				tanks.TankCollision(ref posn, ref dirn, my_def.collision_radius, my_def.airborne, my_id);
				
				dirn *= dTime;
				posn.X += dirn.X;
				posn.Z += dirn.Z;
			}
			
			// Nothing fires before 2 seconds of game time. Path followers and move_type 3 re-aim
			// at the decoy, since their vel pointed elsewhere.
			if((weapon_type > 0) && (SceneTitle.game_time >= 2f))
			{
				if ((path_id != 0) || (my_def.move_type == 3))
				{
					vel = decoy_posn - posn;
					dangle = FMath.Degrees((float)Math.Atan2(vel.X, vel.Z));
				}
				if (weapon_type == 3)
				{
					turret_angle_y = angle_y;
				}
				else
				{
					turret_angle_y = dangle;

				}
				
				//fire
				if (SceneTitle.recaptured < 2)
				{
					result = 0;
					// Within the cone, which grows 25 percent per wave loop, it may fire; outside,
					// fire_timer is preloaded to firing_rate so the first frame back in range
					// fires.
					if(weapon_type == 3)
					{
						inner = my_def.firing_cone * (1f + (wave_loop_f * 0.25f));
						if(vel.LengthSquared() < inner)
						{
							result = 1;
						}
						else
						{
							fire_timer = my_def.firing_rate;
						}
					}
					else
					{
						result = 1;
					}
					
					// In BLUE_VS_RED only the team matching firing_team fires.
					if ((SceneTitle.gameMode == eGameMode.BLUE_VS_RED) && (my_def.team != SceneTitle.firing_team))
					{
						result = 0;
					}
					
					if (result == 1)
					{	
						// Time counts faster each wave; the on/off cycle runs only when both
						// durations are positive.
						da = dTime * (1f + (wave_num_f * my_def.fire_rate_increase_per_wave));
	              		if((my_def.fire_on_time > 0f) && (my_def.fire_off_time > 0f))
	              		{
		              		fire_on_off_timer += da;
		              		if (fire_on_off > 0)
		              		{
			              		if (fire_on_off_timer > my_def.fire_on_time)
			              		{
				              		fire_on_off = 0;
				              		fire_on_off_timer = 0f;
			              		}
		              		}
		              		else
		              		{
			              		if (fire_on_off_timer > my_def.fire_off_time)
			              		{
				              		fire_on_off = 1;
				              		fire_on_off_timer = 0f;
			              		}
		              		}
		              	}
	              		
	              		if (fire_on_off > 0)
	              		{
		              		if (SceneTitle.gameMode == eGameMode.BLUE_VS_RED)
		              		{
			              		da *= 2f;
		              		}
		              		// E.g. firing_rate 0.5 fires about every half second of scaled time,
		              		// twice as often in BLUE_VS_RED.
		              		fire_timer += da;
		              		if(fire_timer > my_def.firing_rate)
		              		{
			              		fire_timer = 0f;
			              		if (weapon_type != 2)
			              		{
									// The timer has already been reset, so shots from objects off
									// screen are skipped rather than delayed.
									result = GameData.TestSphereInFrustrum(posn, 1.5f);
									if (result == 1)
									{
										result = bullets.Spawn(posn, turret_angle_y, this, my_def.fire_bullet_id, my_def.floor_offset);
										if (result == 1)
										{
											if(weapon_type == 1)
											{
												do_turret_anim = 256;
												anim_frame[1] = 0f;
											}
											AudioManager.PlaySound((eSfx)my_def.fire_sfx_id, false, 1.0f, 0.0f);
										}
									}
								}
								else
								{
									// Block spawning stops at 20 active blocks; the launch spot
									// uses factor 0.95, or 0.8 when the roll is above 2, and a
									// collision test first keeps new blocks off occupied ground.
									if (tanks.last_active_blocks < 20)
									{
										block_face = (int)Defs.RANDOM_RANGE(5f);
										da = 0.95f;
										if (block_face > 2)
										{
											da = 0.8f;
										}
										block_posn = Vector3.Zero;
										GameData.thePathcontain.GetLaunchPosn(ref block_posn, da, 0);
										collision = tanks.TankCollision(ref block_posn, ref dirn, 2f, -8, my_id);
										if (collision == 0)
										{
											tanks.Spawn(TankDefs.BLOCK_01, 0, 0, 0f, 0f, 1, block_posn);
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		public void RenderSolid()
		{
			// Plane markers draw nothing solid but count as visible. Dropping objects draw their
			// drop model in the air, then visibility is retested at ground level for the shadow
			// pass; Update raises posn.Y again next frame.
			if (emerge_time > 0f)
			{
				if (my_def.do_crate_drop == (int)ModelDefs.PLANE_01_TARGET || my_def.do_crate_drop == (int)ModelDefs.PLANE_02_TARGET)
				{
					on_screen = 1;
					return;
				}
				on_screen = GameData.TestSphereInFrustrum(posn, 1.5f);
				if (on_screen > 0)
				{
					GameData.DrawModel(posn, draw_angle_y, my_scale, my_def.do_crate_drop, 0, ref anim_frame[3]);
				}
				posn.Y = 0f;
				on_screen = GameData.TestSphereInFrustrum(posn, 1.5f);
				return;
			}
			
			on_screen = GameData.TestSphereInFrustrum(posn, 1.5f);
			if (on_screen > 0)
			{
				if (my_def.model_id > ModelDefs.BLANK)
				{
					GameData.DrawModel(posn, draw_angle_y, my_scale, (int)my_def.model_id, 256, ref anim_frame[0]);
				}
				if (my_def.turret_model_id > ModelDefs.BLANK)
				{
					if (my_def.turret_is_trans == 0)
					{
						float old_frame = anim_frame[1];
						GameData.DrawModel(posn, turret_angle_y, my_scale, (int)my_def.turret_model_id, do_turret_anim, ref anim_frame[1]);
						// The turret animation stops once its frame wraps or stalls.
						if (do_turret_anim > 0)
						{
							if ((anim_frame[1] < old_frame) || (anim_frame[1] == old_frame))
							{
								do_turret_anim = 0;
							}
						}
					}
				}
			}
		}
		public void RenderBlend()
		{
			float dscale;

			if (on_screen == 0)
			{
				return;
			}
			if (emerge_time > 0f)
			{
				if (my_def.do_crate_drop == (int)ModelDefs.PLANE_01_TARGET || my_def.do_crate_drop == (int)ModelDefs.PLANE_02_TARGET)
				{
					GameData.DrawModel(target_posn, draw_angle_y, my_scale, my_def.do_crate_drop_shadow, 256, ref anim_frame[3]);
				}
				else
				{
					// The shadow grows as the object falls: full scale at or below height 5, none
					// from 37 up, otherwise (1 - (emerge_y - 5) / 32) squared, e.g. height 21
					// gives a quarter of my_scale.
					dscale = emerge_y - 5f;
					if (dscale <= 0f)
					{
						dscale = my_scale;
					}
					else if (dscale >= 32f)
					{
						return;
					}
					else
					{
						dscale *= (1f/32f);
						dscale = 1f - dscale;
						dscale *= dscale;
						dscale *= my_scale;
					}
					
					posn.Y = 0f;
					GameData.DrawModel(posn, draw_angle_y, dscale, my_def.do_crate_drop_shadow, 0, ref anim_frame[3]);
				}
			}
			else
			{		
				// Translucent turrets are drawn here at the body angle, after the solid pass.
				if (my_def.turret_model_id > ModelDefs.BLANK)
				{
					if (my_def.turret_is_trans == 1)
					{
						GameData.DrawModel(posn, draw_angle_y, my_scale, (int)my_def.turret_model_id, do_turret_anim, ref anim_frame[1]);
					}
				}
				if (my_def.shadow_model_id > ModelDefs.BLANK)
				{
					GameData.DrawModel(posn, draw_angle_y, my_scale, (int)my_def.shadow_model_id, 256, ref anim_frame[2]);
				}
			}
		}
		
		/// <summary>
		/// Returns 1 when the bullet hits and is used up, 0 when it passes. Raised objects and
		/// airborne ones hit by anything but a missile are skipped, and the test is a circle on X
		/// and Z, e.g. size 0.5 and radius 1.5 hit within 2 units.
		/// </summary>
		public int BulletCollision(Vector3 check_posn, float check_size, tankclass shooter_id, int multiplier, int missile, int damage_amount)
		{
			Vector3 diff;
			float mag2, dist;

			if (my_def.ignore_bullet_collision != 0)
			{
				return 0;
			}

			if (posn.Y > 2f)
			{
				return 0;
			}
			if ((my_def.airborne > 0) && (missile == 0))
			{
				return 0;
			}
			diff = check_posn - posn;
			mag2 = (diff.X * diff.X) + (diff.Z * diff.Z);
			dist = check_size + my_def.bullet_collision_radius;
			if (mag2 < (dist * dist))
			{
				if (SceneTitle.gameMode == eGameMode.BLUE_VS_RED)
				{
					if (shooter_id != null)
					{
						if (my_def.team == shooter_id.my_def.team)
						{
							return 0;
						}
					}
				}
				else if (SceneTitle.gameMode == eGameMode.TWO_TURRETS)
				{
					if (my_def.team == 1)
					{
						return 0;
					}
					if (shooter_id != null)
					{
						if (my_def.team == shooter_id.my_def.team)
						{
							return 0;
						}
					}
				}
				// While dropping the object absorbs bullets without damage.
				if (emerge_time > 0f)
				{
					return 1;
				}
				my_health -= damage_amount;
				if (my_health > 0)
				{
					return 1;
				}
				if (shooter_id != null)
				{
					if (shooter_id.bIsActive == true)
					{
						if (my_def.score > 0)
						{
							// Each scoring kill by the same shooter reports its current multiplier
							// and then raises it by one, and Destroyed receives that value.
							multiplier = shooter_id.multiplier;
							scores.AddScore(shooter_id.posn, multiplier, 1, 1f, -1);
							shooter_id.multiplier++;
						}
					}
				}
				GameData.CameraShake(1f, posn);
				Destroyed(multiplier);
				return 1;
			}
			return 0;
		}

		public void Destroyed(int multiplier)
		{
			int points;
			Vector3 node_posn;
			
			// E.g. score 100 with multiplier 3 adds 300 to the_score.
			points = my_def.score * multiplier;
			if (points > 0)
			{
				scores.AddScore(posn, points, 0, 1f, (int)my_def.my_class_id);
				scores.the_score += points;
			}
			AudioManager.PlaySound((eSfx)my_def.explosion_sfx_id, false, 1.0f, 0.0f);
			node_posn = posn;
			// Effects are raised by floor_offset above the object's position.
			node_posn.Y += my_def.floor_offset;
			if (my_def.explosion_id > ExplosionDefs.BLANK)
			{
				debris.Explosion(node_posn, my_def.explosion_id);
			}
			if (my_def.explosion_particle_id > DebrisDefs.BLANK)
			{
				debris.Trigger(node_posn, my_def.explosion_particle_id);
			}
			bIsActive = false;
		}
		
		/// <summary>
		/// Returns 0 for no contact, 1 for a push or block, 2 for a block touched with airborne -9.
		/// Equal airborne values always collide; -9 collides with airborne below 2 and -8 with
		/// airborne 0 or less, even when this object is raised.
		/// </summary>
		public int TankCollision(ref Vector3 check_posn, ref Vector3 check_dirn, float check_radius, int airborne)
		{
			Vector3 diff;
			float dist, mag2, dist2;
			
			if (my_def.ignore_tank_collision != 0)
			{
				return 0;
			}
			
			if ((posn.Y > 2f) && (airborne != -8))
			{
				return 0;
			}
			
			if (airborne != my_def.airborne)
			{
				if (airborne == -9)
				{
					if (my_def.airborne >= 2)
					{
						return 0;
					}
				}
				else if (airborne == -8)
				{
					if (my_def.airborne > 0)
					{
						return 0;
					}
				}
				else
				{
					return 0;
				}
			}
			
			dist = check_radius + my_def.collision_radius;
			
			diff.X = check_posn.X - posn.X;
			diff.Y = 0f;
			diff.Z = check_posn.Z - posn.Z;
			
			mag2 = (diff.X * diff.X) + (diff.Z * diff.Z);
			if (mag2 <= 0)
			{
				//From my tank, just bounce off
				return 1;
			}
			
			dist2 = dist * dist;

			if (mag2 >= dist2)
			{
				return 0;
			}
			
			//It's a hit
			
			diff = diff.Normalize();
			
			// With -9 the caller gets a unit push; gems are collected using gem_counter as the
			// multiplier, and flags set the firing team and flag, none of them blocking.
			if (airborne == -9)
			{
				//Gem
				check_dirn.X += diff.X;
				check_dirn.Z += diff.Z;
				
				switch(my_def.my_class_id)
				{
					case TankDefs.BONUS_GEM_01:
					case TankDefs.BONUS_GEM_02:
					case TankDefs.BONUS_GEM_03:
					case TankDefs.BONUS_GEM_04:
					case TankDefs.BONUS_GEM_05:
					
					Destroyed(scores.gem_counter);
					scores.gem_counter++;
					return 0;
					
					case TankDefs.BLOCK_01:
					return 2;
					
					case TankDefs.FLAG_01:
					AudioManager.PlaySound(eSfx.FLAG_ACTIVATED, false, 1.0f, 0.0f);
					SceneTitle.firing_team = 0;
					SceneTitle.firing_flag = my_id;
					return 0;
					
					case TankDefs.FLAG_02:
					AudioManager.PlaySound(eSfx.FLAG_ACTIVATED, false, 1.0f, 0.0f);
					SceneTitle.firing_team = 1;
					SceneTitle.firing_flag = my_id;
					return 0;
				}
				return 1;
			}
			
			//Normal tank collision
			
			dist2 = dist2 - mag2;
			
			check_dirn.X += diff.X * dist2;
			check_dirn.Z += diff.Z * dist2;
			
			return 1;
		}
		


	}
}
