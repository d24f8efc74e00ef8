/*
 * Describes one kind of tank, vehicle, pickup or scenery object: its models, movement and turning
 * tuning, firing pattern, explosion, collision sizes, health and score. Four setters fill a
 * definition. One takes everything from arguments, and one copies the tuning from another
 * definition and swaps only models and effect ids. One sets up static objects with everything
 * zeroed, and one sets up bonus items with an explosion and a lifetime. Each setter ends in
 * SetTeamRank, which derives the collision flags, team, rank, airborne level and crate drop from
 * the class id alone, so those fields are never taken from arguments or copied.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.Model;
namespace Rebel
{
	public class tankdef
	{
		/// <summary>
		/// Class id; SetTeamRank switches on it to derive team, rank, airborne, turret_is_trans,
		/// the crate drop and both ignore flags.
		/// </summary>
		public TankDefs	my_class_id;
		public ModelDefs model_id;
		public float	model_scale;

		public ModelDefs	turret_model_id;
		/// <summary>
		/// 1 only for the flags and helicopters, as set by SetTeamRank.
		/// </summary>
		public int				turret_is_trans;

		public ModelDefs	shadow_model_id;
		public float			floor_offset;

		public int			move_type;

		public float	speed_increase_per_wave;
		public float move_speed;
		public float move_accn;
		public float move_inertia;
		public float stop_inertia;

		public float move_turn_speed;
		public float move_turn_accn;
		public float move_turn_inertia;

		/// <summary>
		/// The full Set stores both distances squared; only one of them is non-zero, and move_type
		/// picks which.
		/// </summary>
		public float move_stop_dist;
		public float circle_dist;

		public float	fire_rate_increase_per_wave;
		public float	firing_cone;
		public float	firing_rate;
		public float	fire_on_time;
		public float	fire_off_time;

		public int			fire_sfx_id;
		public int			fire_particle_id;

		public BulletDefs	fire_bullet_id;

		public ExplosionDefs	explosion_id;
		public DebrisDefs	explosion_particle_id;
		public int	explosion_sfx_id;

		/// <summary>
		/// ModelDefs values stored as int, 0 when the class drops nothing; planes use their target
		/// model for both.
		/// </summary>
		public int		do_crate_drop;
		public int		do_crate_drop_shadow;

		/// <summary>
		/// Both radii are stored as given, not squared.
		/// </summary>
		public float bullet_collision_radius;
		public float collision_radius;

		/// <summary>
		/// The full Set and SetBonus take time_alive and score from arguments, and SetSimple zeroes
		/// both.
		/// </summary>
		public int health;
		public float time_alive;
		public int score;

		/// <summary>
		/// team is 1 for the _02 classes and 0 otherwise; rank is 1 to 7 for vehicles, -1 for
		/// BLOCK_01 and 0 for everything else, and the tanks pool counts units by it.
		/// </summary>
		public int		team;
		public int		rank;
		/// <summary>
		/// -1 for gems, toxic and flags, 1 for helicopters, 2 for planes and 0 otherwise; the tanks
		/// pool skips its spawn push-out for values above 0.
		/// </summary>
		public int		airborne;

		/// <summary>
		/// SetTeamRank sets these to 1 for the classes listed there; the pool's spawn push-out is
		/// skipped when ignore_tank_collision is 1.
		/// </summary>
		public int		ignore_bullet_collision;
		public int		ignore_tank_collision;

		public tankdef()
		{
		}

		/// <summary>
		/// Fills every tuning value from arguments, then derives the class-dependent flags. The
		/// stop distance is squared before it is stored, so later checks compare against squared
		/// distances.
		/// </summary>
		public void Set(TankDefs zmy_class_id, ModelDefs zmodel_id, float zmodel_scale,
										ModelDefs zturret_model_id, ModelDefs zshadow_model_id,
										float zfloor_offset, int zmove_type,
										float zspeed_increase_per_wave,
										float zmove_speed, float zmove_accn, float zmove_inertia, float zstop_inertia,
										float zmove_turn_speed, float zmove_turn_accn, float zmove_turn_inertia,
										float zmove_stop_dist,
										float zfire_rate_increase_per_wave,
										float zfiring_cone, float zfiring_rate, float zfire_on_time, float zfire_off_time,
										int zfire_sfx_id, int zfire_particle_id, BulletDefs zfire_bullet_id,
										ExplosionDefs zexplosion_id, DebrisDefs zexplosion_particle_id, int zexplosion_sfx_id,
										float zbullet_collision_radius, float zcollision_radius, int zhealth, float ztime_alive, int zscore)
		{
			my_class_id = zmy_class_id;

			model_id = zmodel_id;
			model_scale = zmodel_scale;

			turret_model_id = zturret_model_id;
			shadow_model_id = zshadow_model_id;

			floor_offset = zfloor_offset;

			move_type = zmove_type;
			move_speed = zmove_speed; // max speed
			move_accn = zmove_accn; // accn to get up to speed
			move_inertia = zmove_inertia; // accn going in wrong direction

			stop_inertia = zstop_inertia;

			move_turn_speed = zmove_turn_speed;
			move_turn_accn = zmove_turn_accn;
			move_turn_inertia = zmove_turn_inertia;

			// move_type 3 stores the squared distance as circle_dist instead; e.g. zmove_stop_dist
			// 10 gives circle_dist 100 and move_stop_dist 0, while any other type gives
			// move_stop_dist 100 and circle_dist 0.
			if (move_type == 3)
			{
				circle_dist = zmove_stop_dist * zmove_stop_dist;
				move_stop_dist = 0;
			}
			else
			{
				move_stop_dist = zmove_stop_dist * zmove_stop_dist;
				circle_dist = 0;
			}
			firing_cone = zfiring_cone;

			firing_rate = zfiring_rate; // how many times per sec
			fire_on_time = zfire_on_time; // how long do we fire for
			fire_off_time = zfire_off_time; // how long do we wait to fire again

			fire_sfx_id = zfire_sfx_id;
			fire_particle_id = zfire_particle_id;

			fire_bullet_id = zfire_bullet_id;

			explosion_id = zexplosion_id;
			explosion_particle_id = zexplosion_particle_id;
			explosion_sfx_id = zexplosion_sfx_id;

			bullet_collision_radius = zbullet_collision_radius;
			collision_radius = zcollision_radius;

			speed_increase_per_wave = zspeed_increase_per_wave;
			fire_rate_increase_per_wave = zfire_rate_increase_per_wave;

			health = zhealth;
			time_alive = ztime_alive;
			score = zscore;

			// Must run last, because it reads my_class_id, which is assigned at the top.
			SetTeamRank();
		}
		/// <summary>
		/// Copies the tuning from copy_def and replaces only the class, models, bullet and
		/// explosion ids, so copy_def must already be filled.
		/// </summary>
		public void Set(TankDefs zmy_class_id, ModelDefs zmodel_id, 
										ModelDefs zturret_model_id, ModelDefs zshadow_model_id,
										BulletDefs zfire_bullet_id,
										ExplosionDefs zexplosion_id, DebrisDefs zexplosion_particle_id, tankdef copy_def)
		{
			model_scale = copy_def.model_scale;
			floor_offset = copy_def.floor_offset;

			move_type = copy_def.move_type;
			move_speed = copy_def.move_speed; // max speed
			move_accn = copy_def.move_accn; // accn to get up to speed
			move_inertia = copy_def.move_inertia; // accn going in wrong direction

			stop_inertia = copy_def.stop_inertia;

			move_turn_speed = copy_def.move_turn_speed;
			move_turn_accn = copy_def.move_turn_accn;
			move_turn_inertia = copy_def.move_turn_inertia;

			// These come from copy_def already squared, so they are not squared again here.
			move_stop_dist = copy_def.move_stop_dist;
			circle_dist = copy_def.circle_dist;

			firing_cone = copy_def.firing_cone;

			firing_rate = copy_def.firing_rate; // how many times per sec
			fire_on_time = copy_def.fire_on_time; // how long do we fire for
			fire_off_time = copy_def.fire_off_time; // how long do we wait to fire again

			fire_sfx_id = copy_def.fire_sfx_id;
			fire_particle_id = copy_def.fire_particle_id;

			explosion_sfx_id = copy_def.explosion_sfx_id;

			bullet_collision_radius = copy_def.bullet_collision_radius;
			collision_radius = copy_def.collision_radius;

			speed_increase_per_wave = copy_def.speed_increase_per_wave;
			fire_rate_increase_per_wave = copy_def.fire_rate_increase_per_wave;

			health = copy_def.health;
			time_alive = copy_def.time_alive;
			score = copy_def.score;

			my_class_id = zmy_class_id;
			model_id = zmodel_id;

			turret_model_id = zturret_model_id;
			shadow_model_id = zshadow_model_id;

			fire_bullet_id = zfire_bullet_id;

			explosion_id = zexplosion_id;
			explosion_particle_id = zexplosion_particle_id;

			// Recomputed from the new class id rather than copied, so a copy of a team 0
			// definition can still become team 1.
			SetTeamRank();
		}
		/// <summary>
		/// Resets every derived field to its default, then applies each class's overrides from
		/// three switches; classes not listed in a switch keep the default 0. Callers must set
		/// my_class_id first.
		/// </summary>
		public void SetTeamRank()
		{
			ignore_bullet_collision = 0;
			switch(my_class_id)
			{
				// Gems, blocks, flags, prison parts, scenery, toxic and the launcher ignore
				// bullets.
				case TankDefs.BONUS_GEM_01:
				case TankDefs.BLOCK_01:
				case TankDefs.FLAG_01:
				case TankDefs.FLAG_02:
				case TankDefs.PRISON_01:
				case TankDefs.PRISON_WALL_01:
				case TankDefs.ISLAND_01:
				case TankDefs.TREE_01:
				case TankDefs.TREE_02:
				case TankDefs.ROCK_01:
				case TankDefs.ROCK_02:
				case TankDefs.ROCK_03:
				case TankDefs.ROCK_04:
				case TankDefs.BLOCK_01_LAUNCHER_4_WAY:
				case TankDefs.TOXIC_01:
				case TankDefs.BONUS_GEM_02:
				case TankDefs.BONUS_GEM_03:
				case TankDefs.BONUS_GEM_04:
				case TankDefs.BONUS_GEM_05:
					ignore_bullet_collision = 1;
					break;
			}

			ignore_tank_collision = 0;
			switch(my_class_id)
			{
				// Only prison parts, scenery and the launcher ignore tank collision; gems, blocks
				// and flags still block tanks.
				case TankDefs.PRISON_01:
				case TankDefs.PRISON_WALL_01:
				case TankDefs.ISLAND_01:
				case TankDefs.TREE_01:
				case TankDefs.TREE_02:
				case TankDefs.ROCK_01:
				case TankDefs.ROCK_02:
				case TankDefs.ROCK_03:
				case TankDefs.ROCK_04:
				case TankDefs.BLOCK_01_LAUNCHER_4_WAY:
					ignore_tank_collision = 1;
					break;
			}

			airborne = 0;

			turret_is_trans = 0;

			team = 0;
			rank = 0;

			do_crate_drop = 0;
			do_crate_drop_shadow = 0;

			// Sets the airborne level, team, rank and the crate model each class leaves behind.
			// Rank grows from jeep 1 to plane 7, and each _02 class mirrors its _01 partner with
			// team 1 and CRATE_02.
			switch(my_class_id)
			{
				case TankDefs.BONUS_GEM_01:
				case TankDefs.TOXIC_01:
				case TankDefs.BONUS_GEM_02:
				case TankDefs.BONUS_GEM_03:
				case TankDefs.BONUS_GEM_04:
				case TankDefs.BONUS_GEM_05:
					airborne = -1;
					break;

				case TankDefs.PRISON_01:
					do_crate_drop = (int)ModelDefs.PRISON_01;
					do_crate_drop_shadow = (int)ModelDefs.PRISON_01_SHADOW;
					break;

				case TankDefs.PRISON_WALL_01:
					do_crate_drop = (int)ModelDefs.PRISON_WALL_01;
					do_crate_drop_shadow = (int)ModelDefs.PRISON_WALL_01_SHADOW;
					break;

				// Rank -1 makes the tanks pool count this class as a block, not a unit.
				case TankDefs.BLOCK_01:
					rank = -1;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;

				case TankDefs.FLAG_01:
					turret_is_trans = 1;
					airborne = -1;
					break;

				case TankDefs.JEEP_01:
					rank = 1;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.BUGGY_01:
					rank = 2;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.TURRET_01:
					rank = 3;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.TANK_01:
					rank = 4;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.FAT_TANK_01:
					rank = 5;
					do_crate_drop = (int)ModelDefs.CRATE_01;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				// Helicopters drop nothing, so do_crate_drop stays 0.
				case TankDefs.HELI_01:
					turret_is_trans = 1;
					rank = 6;
					airborne = 1;
					break;
				case TankDefs.PLANE_01:
					rank = 7;
					airborne = 2;
					do_crate_drop = (int)ModelDefs.PLANE_01_TARGET;
					do_crate_drop_shadow = (int)ModelDefs.PLANE_01_TARGET;
					break;

				case TankDefs.FLAG_02:
					turret_is_trans = 1;
					team = 1;
					airborne = -1;
					break;

				case TankDefs.JEEP_02:
					team = 1;
					rank = 1;
					do_crate_drop = (int)ModelDefs.CRATE_02;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.BUGGY_02:
					team = 1;
					rank = 2;
					do_crate_drop = (int)ModelDefs.CRATE_02;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.TURRET_02:
				// TURRET_SHIELD shares TURRET_02's team, rank and crate.
				case TankDefs.TURRET_SHIELD:
					team = 1;
					rank = 3;
					do_crate_drop = (int)ModelDefs.CRATE_02;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.TANK_02:
					team = 1;
					rank = 4;
					do_crate_drop = (int)ModelDefs.CRATE_02;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.FAT_TANK_02:
					team = 1;
					rank = 5;
					do_crate_drop = (int)ModelDefs.CRATE_02;
					do_crate_drop_shadow = (int)ModelDefs.CRATE_01_SHADOW;
					break;
				case TankDefs.HELI_02:
					turret_is_trans = 1;
					team = 1;
					rank = 6;
					airborne = 1;
					break;
				case TankDefs.PLANE_02:
					team = 1;
					rank = 7;
					airborne = 2;
					do_crate_drop = (int)ModelDefs.PLANE_02_TARGET;
					do_crate_drop_shadow = (int)ModelDefs.PLANE_02_TARGET;
					break;
			}
		}

		/// <summary>
		/// Sets up a static object: ids and scale come from arguments, and all movement, firing and
		/// effect values are zeroed. health and circle_dist are not assigned, so they keep whatever
		/// they held before.
		/// </summary>
		public void SetSimple(TankDefs zmy_class_id, ModelDefs zmodel_id, float zmodel_scale,
										ModelDefs zturret_model_id, ModelDefs zshadow_model_id)
		{
			my_class_id = zmy_class_id;

			model_id = zmodel_id;
			model_scale = zmodel_scale;

			turret_model_id = zturret_model_id;
			shadow_model_id = zshadow_model_id;

			floor_offset = 0;

			move_type = 0;

			move_speed = 0; // max speed
			move_accn = 0; // accn to get up to speed
			move_inertia = 0; // accn going in wrong direction

			stop_inertia = 0;

			move_turn_speed = 0;
			move_turn_accn = 0;
			move_turn_inertia = 0;

			move_stop_dist = 0;

			firing_cone = 0;

			firing_rate = 0; // how many times per sec
			fire_on_time = 0; // how long do we fire for
			fire_off_time = 0; // how long do we wait to fire again

			fire_sfx_id = 0; 
			fire_particle_id = 0;

			fire_bullet_id = BulletDefs.BLANK;

			explosion_id = ExplosionDefs.BLANK;
			explosion_particle_id = DebrisDefs.BLANK;
			explosion_sfx_id = 0;

			bullet_collision_radius = 0;
			collision_radius = 0;

			speed_increase_per_wave = 0;
			fire_rate_increase_per_wave = 0;

			time_alive = 0;
			score = 0;

			SetTeamRank();
		}
		/// <summary>
		/// Works like SetSimple, but takes an explosion, collision radius, lifetime and score from
		/// the arguments; bullet_collision_radius stays 0. health and circle_dist are again left as
		/// they were.
		/// </summary>
		public void SetBonus(TankDefs zmy_class_id, ModelDefs zmodel_id, float zmodel_scale,
										ModelDefs zturret_model_id, ModelDefs zshadow_model_id, 
										ExplosionDefs zexplosion_id, DebrisDefs zexplosion_particle_id, int zexplosion_sfx_id,
										float zcollision_radius, float ztime_alive, int zscore)
		{
			my_class_id = zmy_class_id;

			model_id = zmodel_id;
			model_scale = zmodel_scale;

			turret_model_id = zturret_model_id;
			shadow_model_id = zshadow_model_id;

			floor_offset = 0;

			move_type = 0;

			move_speed = 0; // max speed
			move_accn = 0; // accn to get up to speed
			move_inertia = 0; // accn going in wrong direction

			stop_inertia = 0;

			move_turn_speed = 0;
			move_turn_accn = 0;
			move_turn_inertia = 0;

			move_stop_dist = 0;

			firing_cone = 0;

			firing_rate = 0; // how many times per sec
			fire_on_time = 0; // how long do we fire for
			fire_off_time = 0; // how long do we wait to fire again

			fire_sfx_id = 0; 
			fire_particle_id = 0;

			fire_bullet_id = BulletDefs.BLANK;

			explosion_id = zexplosion_id;
			explosion_particle_id = zexplosion_particle_id;
			explosion_sfx_id = zexplosion_sfx_id;

			bullet_collision_radius = 0;
			collision_radius = zcollision_radius;

			speed_increase_per_wave = 0;
			fire_rate_increase_per_wave = 0;

			time_alive = ztime_alive;
			score = zscore;

			SetTeamRank();
		}
	}
	
}
