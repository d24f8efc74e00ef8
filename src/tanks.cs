/*
 * Manages a fixed pool of 120 tankclass objects covering units, pickups and scenery. Spawn claims
 * free slots round-robin from next_spawn, Update ticks the active ones and recounts units by team
 * and rank, and the static collision and target searches scan the pool. Once a PRISON_01 has been
 * spawned, ignore_island_etc marks the first slot still scanned. The slots before it drop out of
 * the counts, collisions and searches, but they keep updating and rendering.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.Model;

namespace Rebel
{
public class tanks
{
	
	const int MAX_TANKS = 120;
	
	public static	int id_counter = 1;

	static int		next_spawn = 0;
	static int		ignore_island_etc = 0;
  public	static int		active_tanks_3 = 0;
  static int		active_blue_tanks = 0;
  static int		active_red_tanks = 0;
  public	static int		active_fat_tanks = 0;
	public	static int		active_blocks = 0;
  public	static int		last_active_blocks = 0;
	public static float prison_angle = 0;

	static 	tankclass	[]thetanks = new tankclass[MAX_TANKS];

	/// <summary>
	/// Init must run before InitTankDefs, because Init replaces every tank definition with a fresh
	/// tankdef.
	/// </summary>
	public tanks()
	{
		Init();
		miketankbits.InitTankDefs();
	}
	public void Init()
	{
		id_counter = 1;
		for(int i=0;i<MAX_TANKS;i++)
		{
			thetanks[i] = new tankclass();
		}
		for(int i=0;i<miketankbits.MAX_TANK_DEFS;i++)
		{
			miketankbits.the_tank_defs[i] = new tankdef();
		}
		Clear();
	}
	/// <summary>
	/// Deactivates every slot without discarding its object, and resets the counters, the spawn
	/// cursor and the scan boundary.
	/// </summary>
	public void Clear()
	{
		next_spawn = 0;
		ignore_island_etc = 0;
		active_tanks_3 = 0;
		active_blue_tanks = 0;
		active_red_tanks = 0;
		active_fat_tanks = 0;
		active_blocks = 0;
  		last_active_blocks = 0;
		prison_angle = Defs.RANDOM_RANGE(-180.0f,+180.0f);
		for(int i=0;i<MAX_TANKS;i++)
		{
			thetanks[i].bIsActive = false;
		}
	}
	public void Update(float dT)
	{
		// The counters are rebuilt from scratch each frame; last_active_blocks keeps the previous
		// frame's block count.
		active_tanks_3 = 0;
		active_blue_tanks = 0;
		active_red_tanks = 0;
		active_fat_tanks = 0;

		last_active_blocks = active_blocks;
		active_blocks = 0;
		
		for(int i = 0;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];

			if(tt.bIsActive)
			{
				if(i >= ignore_island_etc)
				{
					// A unit of rank 1 or 2 adds 1 and a unit of rank 3 and up adds 3: two jeeps
					// and one tank give active_tanks_3 = 1+1+3 = 5.
					if(tt.my_def.rank > 0)
					{
						if(tt.my_def.rank <= 2)
						{
							active_tanks_3 ++;
						}
						else
						{
							active_tanks_3 += 3;
						}

						if(tt.my_def.rank == 5)
						{
							active_fat_tanks ++;
						}

						if(tt.my_def.team > 0)
						{
							active_blue_tanks ++;
						}
						else
						{
							active_red_tanks ++;
						}
					}
					else if(tt.my_def.rank < 0)
					{
						active_blocks ++;
					}
				}
				// Slots below ignore_island_etc are still updated and are only left out of the
				// counts.
				tt.Update(dT);
			}
		}
	
	}
	public void RenderSolid()
	{
		for(int i = 0;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			if(tt.bIsActive) tt.RenderSolid();
		}
	}
	public void RenderBlend()
	{
		for(int i = 0;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			if(tt.bIsActive) tt.RenderBlend();
		}
	}
	/// <summary>
	/// Returns the first positive result from any slot, so at most one object is hit per call; 0
	/// means nothing was hit.
	/// </summary>
	static public int	BulletCollision(Vector3 check_posn, float check_size, tankclass shooter_id, int multiplier, int missile, int damage_amount)
	{
		for(int i = ignore_island_etc;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			if(tt.bIsActive)
			{
				int found_it = tt.BulletCollision(check_posn, check_size, shooter_id, multiplier, missile, damage_amount);
				if(found_it > 0)
				{
    				return found_it;
				}
			}
		}
		return 0;
	}
	/// <summary>
	/// ORs the results of every active object except the one with tank_id, each getting check_posn
	/// and check_dirn by ref. With airborne -8, as Spawn uses it, the loop returns at the first
	/// hit.
	/// </summary>
	static public int	TankCollision(ref Vector3 check_posn, ref Vector3 check_dirn, float check_radius, int airborne, int tank_id)
	{
		int collided = 0;
		for(int i = ignore_island_etc;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			if(tt.bIsActive && (tt.my_id != tank_id))
			{
			  int thisone = tt.TankCollision(ref check_posn, ref check_dirn, check_radius, airborne);
				
				collided |= thisone;
				if(collided > 0 && airborne == -8) return collided;
			}
		}
		return collided;
	}
	/// <summary>
	/// Returns 1 with the first active match's position; with no match it returns 0 and target_posn
	/// is left unchanged.
	/// </summary>
	static public int FindTarget(TankDefs which, ref Vector3 target_posn)
	{
		for(int i = ignore_island_etc;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			
			if(tt.bIsActive && (tt.my_def.my_class_id == which))
			{
				target_posn = tt.posn;
				return 1;
			}
		}
		return 0;
	}
	/// <summary>
	/// Compares squared distances, which keeps the same order as real ones; target_posn changes
	/// only when a closer match is found.
	/// </summary>
	static public int FindNearestTarget(TankDefs which, Vector3 check_posn, ref Vector3 target_posn)
	{
		int got_one = 0;
		float dx;
		float closest = Single.MaxValue;
		
		for(int i = ignore_island_etc;i<MAX_TANKS;i++)
		{
			tankclass tt = thetanks[i];
			if(tt.bIsActive && (tt.my_def.my_class_id == which))
			{
				dx = check_posn.DistanceSquared(tt.posn);
				if(dx < closest)
				{
					closest = dx;
					target_posn = tt.posn;
					got_one = 1;
				}
			}
		}
		return got_one;
	}
		
	/// <summary>
	/// Claims the first inactive slot at or after next_spawn, wrapping round: with next_spawn 118,
	/// try i 3 gives slot 121-120 = 1. If every slot is active, nothing is spawned and next_spawn
	/// stays put.
	/// </summary>
	static public void Spawn(TankDefs WhichItem, int Path, int quadrant, float min_percent, float max_percent,
													int use_posn, Vector3 new_posn)
	{
		int done = -1;
		for(int i=0;i<MAX_TANKS;i++)
		{
			int which_item = (i+next_spawn);
			if(which_item >= MAX_TANKS) which_item -= MAX_TANKS;

			tankclass tt = thetanks[which_item];
			if(tt.bIsActive == false)
			{
			  // Fat tanks always follow path 1 between 60 and 70 percent along it, whatever was
			  // passed in.
			  if(WhichItem == TankDefs.FAT_TANK_01 || WhichItem == TankDefs.FAT_TANK_02)
			  {
					Path = 1;
					min_percent = 0.6f;
					max_percent = 0.7f;
			  }

				// In blue-versus-red mode, a class in the TURRET_01 to BUGGY_02 range shifts to
				// the next TankDefs value when red units outnumber blue.
				if((SceneTitle.gameMode == eGameMode.BLUE_VS_RED) && (WhichItem >= TankDefs.TURRET_01) && (WhichItem <= TankDefs.BUGGY_02))
				{
					if(active_red_tanks > active_blue_tanks)
					{
						// blue make an extra special robot auto ;-)
						WhichItem ++;
					}
				}
			
				if(SceneTitle.cur_island_id == 2)
				{
					if(	WhichItem >= TankDefs.TREE_01 &&
						WhichItem <= TankDefs.TREE_02)
					{
						WhichItem += 2;
					}
				}

				done = which_item+1;
				
				tt.Clear(WhichItem);
				// Counted here too, so spawns later in the same frame see this unit before Update
				// recounts.
				if(tt.my_def.rank > 0)
				{
					if(tt.my_def.rank <= 2)
					{
						active_tanks_3 ++;
					}
					else
					{
						active_tanks_3 += 3;
					}

					if(tt.my_def.rank == 5)
					{
					  	active_fat_tanks ++;
					}

					if(tt.my_def.team > 0)
					{
						active_blue_tanks ++;
					}
					else
					{
						active_red_tanks ++;
					}
				}
				else if(tt.my_def.rank < 0)
				{
					active_blocks ++;
				}
				
				float final_percent = Defs.RANDOM_RANGE(min_percent, max_percent);
				
				if(use_posn != 0)
				{
					tt.posn = new_posn;
          			tt.posn.Y = 0;
				}
				else
				{
				
					if(tt.my_def.airborne > 0)
					{
						final_percent = 1.4f;
					}
				
					if(SceneTitle.gameMode == eGameMode.BLUE_VS_RED)
					{
						// Applies only when no quadrant was given: team 0 goes to quadrant -2 and
						// team 1 to -3.
						if((tt.my_def.rank > 0) && (quadrant <= 0))
						{
							quadrant = -2-tt.my_def.team;
						}
					}
					else if(SceneTitle.gameMode == eGameMode.TWO_TURRETS)
					{
					  	if((tt.my_def.rank > 0) && (tt.my_def.team == 0))
					  	{
					    	quadrant = 4;
					  	}
					}

					GameData.thePathcontain.GetLaunchPosn(ref tt.posn, final_percent, quadrant);

					// Ground objects that block tanks are pushed out of overlaps. Each pass moves
					// posn by half the returned dirn, for at most 4 passes, and the last position
					// is kept even if it still overlaps.
					if(tt.my_def.ignore_tank_collision == 0 && tt.my_def.airborne < 1)
					{
						int times = 0;
						int collided = 0;
						do
						{
							times ++;
							tt.dirn = Vector3.Zero;

							collided = TankCollision(ref tt.posn, ref tt.dirn, tt.my_def.collision_radius, -8, tt.my_id);

							if(collided != 0)
							{
								tt.posn += tt.dirn*0.5f;
								tt.dirn = Vector3.Zero;
							}
							
						}while(collided != 0 && times < 4);
						
					}
				}

				if(Path != 0)
				{
					tt.StartPath(Path, final_percent);
				}
				
				tt.StartAngle();
				
				break;
			}
		}
		if(done >= 0)
		{
			if(done >= MAX_TANKS) done -= MAX_TANKS;
			next_spawn = done;
		}

		// The first PRISON_01 sets the boundary to next_spawn-1, normally the slot it just took,
		// and zeroes active_tanks_3, so objects spawned before it drop out of scans and counts.
		if(WhichItem == TankDefs.PRISON_01)
		{
			
			if(ignore_island_etc == 0)
			{
				active_tanks_3 = 0;
				
				ignore_island_etc = next_spawn-1;
			}
		}
	}
	static public void SpawnGem(int quantity, int near_player)
	{
		Vector3 origin = Vector3.Zero;
		float radius = 5;
		float angle = 0;
		
		for(int i=0;i<quantity;i++)
		{
			// 0 picks BONUS_GEM_01; any k above 0 picks the value k-1 after BONUS_GEM_02, e.g. 3
			// gives BONUS_GEM_02+2.
			int my_type = (int)Defs.RANDOM_RANGE(5);
			if(my_type > 0)
			{
				my_type--;
				my_type += (int)TankDefs.BONUS_GEM_02;
			}
			else
			{
				my_type = (int)TankDefs.BONUS_GEM_01;
			}
			
			if(near_player == 0)
			{
			  if(SceneTitle.gameMode == eGameMode.TWO_TURRETS)
			  {
					Spawn((TankDefs)my_type, 0,4,0.3f,0.9f, 0, origin);
				}
				else
				{
					Spawn((TankDefs)my_type, 0,0,0.3f,0.9f, 0, origin);
				}
			}
			else
			{
				// Places the gem on a circle of radius 5 round the player at a random angle, with
				// sine on X and cosine on Z; e.g. angle 90 gives X+5, Z+0.
				origin  = SceneTitle.thePlayer.my_posn;
				angle = Defs.RANDOM_RANGE(-180,+180);
				origin.X += FMath.Sin(FMath.Radians(angle)) * radius;
				origin.Z += FMath.Cos(FMath.Radians(angle)) * radius;
				Spawn((TankDefs)my_type, 0,0,0.3f,0.9f, 1, origin);
			}
		}
	}
};
	
}
