/*
 * Holds the tuning values for one kind of projectile: models, size, damage, speed, homing and
 * explosion effects. The full Set fills every field and derives the missile flag. The short Set
 * makes a variant that swaps only the models and explosion visuals and copies all behaviour from
 * an existing definition, which must already be filled.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace Rebel
{
	public class bulletdef
	{
		public ModelDefs	model_id1;
		public ModelDefs	model_id2;
		public ModelDefs	shadow_model_id;
		public float model_scale;

		public float collision_radius;
		public int damage_amount;

		public float speed_increase_per_wave;

		public float move_speed;		// forward movement speed
		public float track_inertia;		// turn rate of missile to follow player

		public float spin_speed;		// turn rate of missile for look

		public ExplosionDefs explosion_id;
		public DebrisDefs explosion_particle_id;
		public int explosion_sfx_id;
		
		public float time_alive;
		
		public int missile;		// set if it's a follower

		/// <summary>
		/// Leaves every field at its default zero value until one of the Set overloads is called.
		/// </summary>
		public bulletdef()
		{
		}
		
		public void Set(ModelDefs zmodel_id1, ModelDefs zmodel_id2, ModelDefs zshadow_model_id, float zmodel_scale, float zcollision_radius, int zdamage_amount, float zspeed_increase_per_wave, float zmove_speed, float ztrack_inertia, float zspin_speed, ExplosionDefs zexplosion_id, DebrisDefs zexplosion_particle_id, int zexplosion_sfx_id, float ztime_alive)
		{
			model_id1 = zmodel_id1;
			model_id2 = zmodel_id2;
			shadow_model_id = zshadow_model_id;
			model_scale = zmodel_scale;
			collision_radius = zcollision_radius;
			damage_amount = zdamage_amount;
			speed_increase_per_wave = zspeed_increase_per_wave;
			move_speed = zmove_speed;
			track_inertia = ztrack_inertia;
			// Example: a zspin_speed of 3 is stored as 30.
			spin_speed = zspin_speed*10.0f;		// so we can handover whole degree values
			explosion_id = zexplosion_id;
			explosion_particle_id = zexplosion_particle_id;
			explosion_sfx_id = zexplosion_sfx_id;
			time_alive = ztime_alive;
			missile = 0;
			// Any positive track_inertia marks the definition as homing, so missile becomes 1;
			// zero or negative leaves it 0.
			if( track_inertia > 0 )
				missile = 1;
		}
		
		public void Set(ModelDefs zmodel_id1, ModelDefs zmodel_id2, ExplosionDefs zexplosion_id, DebrisDefs zexplosion_particle_id, bulletdef copy_def)
		{
			model_id1 = zmodel_id1;
			model_id2 = zmodel_id2;
			explosion_id = zexplosion_id;
			explosion_particle_id = zexplosion_particle_id;

			shadow_model_id = copy_def.shadow_model_id;
			model_scale = copy_def.model_scale;
			collision_radius = copy_def.collision_radius;
			damage_amount = copy_def.damage_amount;
			speed_increase_per_wave = copy_def.speed_increase_per_wave;
			move_speed = copy_def.move_speed;
			track_inertia = copy_def.track_inertia;
			// Copied already scaled, so the tenfold factor from the full Set is not applied a
			// second time.
			spin_speed = copy_def.spin_speed;

			explosion_sfx_id = copy_def.explosion_sfx_id;
			
			time_alive = copy_def.time_alive;
			
			// missile is copied rather than derived again, and it still agrees with track_inertia
			// because both come from copy_def.
			missile = copy_def.missile;
		}
		
	}
	
}
