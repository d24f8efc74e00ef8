/*
 * Runs one projectile from launch to removal. Clear loads a shared definition and derives a speed
 * from the current wave. Update advances the bullet each frame, optionally steering it toward the
 * player's decoy. It ends the bullet on timeout, ground contact, leaving the view, touching the
 * player or striking a tank. Every ending except leaving the view goes through ByeBye, which plays
 * the explosion sound and spawns the explosion and debris at the current position. RenderSolid
 * draws up to two body models and RenderBlend draws a shadow flattened to ground height.
 */
using System;


using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;



namespace Rebel
{
/// ******** BULLETS ********


public class bullet
{
	public bulletdef my_def;
	public BulletDefs my_which;
	public tankclass shooter_id;
	public int multiplier;
	
	public float spin_angle_y;
	public Vector3 posn;
	public Vector3 velocity;
	public float wave_speed;
	public float time_alive;
	public bool bIsActive;


	public float[] anim_frame = new float[4];		// to give the models some movement
	
	
	public bullet()
	{
		// Clearing with BLANK leaves a new bullet inactive until Clear is called again with a real
		// id.
		Clear(BulletDefs.BLANK,0f);
	}
	
	
	public void Clear(BulletDefs which, float angley)
	{
		multiplier = 1;
		posn = Vector3.Zero;
		velocity = Vector3.Zero;
		time_alive = 0f;
		spin_angle_y = 0f;
		wave_speed = 0f;
		
		for (int h=0;h<4;h++)
		{
			anim_frame[h] = 0f;
		}
		
		if (which > BulletDefs.BLANK)
		{
			my_def = mikebulletbits.the_bullet_defs[(int)which];
			my_which = which;

			// Speed grows with the wave: move_speed 10, speed_increase_per_wave 0.1 and wave 3
			// give 10 × 1.3 = 13.
			wave_speed = my_def.move_speed * (1f + (SceneTitle.wave_num_f * my_def.speed_increase_per_wave));
			if ((my_which == BulletDefs.HELI_01_BULLET) || (my_which == BulletDefs.HELI_02_BULLET))
			{
				wave_speed *= Defs.RANDOM_RANGE(0.95f,1.05f);
			}


			// Plane bullets move only along Y at the unscaled move_speed. All others travel flat
			// along the heading, where 0 degrees points along +Z and 90 along +X.
			if ((my_which == BulletDefs.PLANE_01_BULLET) || (my_which == BulletDefs.PLANE_02_BULLET))
			{
				velocity.Y = my_def.move_speed;
			}
			else
			{
				velocity.X = FMath.Sin(FMath.Radians(angley)) * wave_speed;
				velocity.Z = FMath.Cos(FMath.Radians(angley)) * wave_speed;
			}
			
			bIsActive = true;
		}
		else
		{
			bIsActive = false;
		}
	}
	
	
	public void ByeBye()
	{
		AudioManager.PlaySound((eSfx)my_def.explosion_sfx_id,false,1f,0f);
		if (my_def.explosion_id > ExplosionDefs.BLANK)							// normal explosion
		{
			debris.Explosion(posn,my_def.explosion_id);
		}
		if (my_def.explosion_particle_id > DebrisDefs.BLANK)					// explosion particles
		{
			debris.Trigger(posn,my_def.explosion_particle_id);
		}
	}
	
	
	
	public void Update(float dT)
	{
		Vector3 pos_diff;
		float desired_speed;
		float dist;
		float radius;
		int result;
		
		
		
		time_alive += dT;
		// check going too long
		if (time_alive > my_def.time_alive)
		{
			ByeBye();
			bIsActive = false;
		}
		else
		{
			// Homing keeps track_inertia of the old velocity each frame and adds (1 −
			// track_inertia) × wave_speed toward the decoy. With inertia 0.9 and wave_speed 20 it
			// keeps 90% and adds 2 units, so a straight chase settles at wave_speed.
			if (my_def.track_inertia > 0f)			// missile
			{
				bullets.missile_count++;

				desired_speed = (1f - my_def.track_inertia) * wave_speed;
				pos_diff = SceneTitle.thePlayer.decoy_posn - posn;
				pos_diff.Y = 0f;							//...so that missiles stay at same height above land
				pos_diff = pos_diff.Normalize() * desired_speed;

				velocity *= my_def.track_inertia;
				velocity += pos_diff;

				// The heading follows velocity with the same sine-for-X, cosine-for-Z convention
				// that Clear uses, so the model faces its direction of travel.
				spin_angle_y = FMath.Degrees((float)System.Math.Atan2(velocity.X,velocity.Z));

			}

			posn += velocity * dT;								// move

			
			if ((my_which == BulletDefs.PLANE_01_BULLET) || (my_which == BulletDefs.PLANE_02_BULLET))			// touching ground?
			{
				if (posn.Y <= 0f)
				{
					// Ground contact leaves a TOXIC_01 tank at the impact point, and the return
					// skips the view and collision tests.
					tanks.Spawn(TankDefs.TOXIC_01,0,0,0f,0f,1,posn);

					ByeBye();
					bIsActive = false;
					return;
				}
			}

			result = GameData.TestSphereInFrustrum(posn, 1f);
		
			// Leaving the view removes the bullet without ByeBye, so no explosion plays.
			if (result == 0)					// outside my bubble
			{
				bIsActive = false;
			}
			else
			{
				//test against player
				pos_diff = SceneTitle.thePlayer.my_posn - posn;
	
			
		
				// Squared horizontal distance, with Y ignored, is compared with the squared summed
				// radii to avoid a square root. Radii 2 and 1 register a hit when this is below 9.
				dist = pos_diff.X * pos_diff.X + pos_diff.Z * pos_diff.Z;
				
				radius = miketankbits.PLAYER_COLLISION_RADIUS + my_def.collision_radius;
				
				if (dist < (radius*radius))			// player has been got
				{
					SceneTitle.thePlayer.TryToRecapture();

					ByeBye();
					bIsActive = false;
				}
				else
				{
				
					if (my_def.spin_speed > 0f)
					{
						spin_angle_y += my_def.spin_speed * dT;
					}
				
					// Tank hits are only tested after 0.3 s of life, and a positive result counts
					// as a hit.
					if (time_alive > 0.3f)
					{
						result = tanks.BulletCollision(posn, my_def.collision_radius, shooter_id,
							multiplier, my_def.missile, my_def.damage_amount);

						if (result > 0)
						{
							ByeBye();
							bIsActive = false;
						}
					}
				}
			}
		}
	}
	
	
	
	public void RenderSolid()
	{
			
		if (my_def.model_id1 > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn,spin_angle_y,my_def.model_scale,(int)my_def.model_id1,256,ref anim_frame[0]);
		}
		if (my_def.model_id2 > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn,spin_angle_y,my_def.model_scale,(int)my_def.model_id2,256,ref anim_frame[1]);
		}
	}

	public void RenderBlend()
	{
		if (my_def.shadow_model_id > ModelDefs.BLANK)
		{
			Vector3 spos = posn;

			spos.Y = 0f;
			GameData.DrawModel(spos,spin_angle_y,my_def.model_scale,(int)my_def.shadow_model_id,0,ref anim_frame[2]);
		}
	}
}

}
