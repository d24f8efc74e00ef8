using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Rebel {
	public class miketankbits {
		// map bits
		public const int use_island = 0;
		public const float island_1_collision_scale = 0.95f;
		public const float island_1_collision_offset = 5f;
		public const float island_2_collision_scale = 1.0f;
		public const float island_2_collision_offset = 0f;
		public const float island_3_collision_scale = 0.97f;
		public const float island_3_collision_offset = 1f;
		
		// player bits
		public const int PLAYER_INVINCIBLE = 0;
		
		public const float PLAYER_BASE_ACCN = 3.0f;
		public const float PLAYER_ACCN_1 = 0.5f;
		public const float PLAYER_ACCN_2 = 1.0f;
		public const float PLAYER_ACCN_3 = 2.0f;
		public const float PLAYER_INERTIA = 0.75f;
		public const float PLAYER_COLLISION_RADIUS = 0.4f;
		
		public const float GEM_TIME_BASE = 4.0f;
		public const float GEM_TIME_1 = 0.1f;
		public const float GEM_TIME_2 = 0.2f;
		public const float GEM_TIME_3 = 0.3f;
		
		public const float GEM_RECHARGE_TIME_1 = 30f;
		public const float GEM_RECHARGE_TIME_2 = 25f;
		public const float GEM_RECHARGE_TIME_3 = 20f;
		
		public const int GEM_COUNT_1 = 3;
		public const int GEM_COUNT_2 = 5;
		public const int GEM_COUNT_3 = 7;
		
		public const float PLAYER_INVINCIBLE_TIME = 3f;
		
		public const float ARMOUR_RECHARGE_TIME_1 = 30f;
		public const float ARMOUR_RECHARGE_TIME_2 = 25f;
		public const float ARMOUR_RECHARGE_TIME_3 = 20f;
		
		public const float SLOWDOWN_TIME_1 = 3.0f;
		public const float SLOWDOWN_TIME_2 = 4.0f;
		public const float SLOWDOWN_TIME_3 = 5.0f;
		
		public const float SLOWDOWN_RECHARGE_TIME_1 = 30f;
		public const float SLOWDOWN_RECHARGE_TIME_2 = 25f;
		public const float SLOWDOWN_RECHARGE_TIME_3 = 20f;
		
		public const float DECOY_TIME_1 = 3.0f;
		public const float DECOY_TIME_2 = 4.0f;
		public const float DECOY_TIME_3 = 5.0f;
		
		public const float DECOY_RECHARGE_TIME_1 = 30f;
		public const float DECOY_RECHARGE_TIME_2 = 25f;
		public const float DECOY_RECHARGE_TIME_3 = 20f;
		
		public const int MAX_TANK_DEFS = 50;
		public static tankdef[] the_tank_defs = new tankdef[MAX_TANK_DEFS];

		public static void InitTankDefs() {
			// player is 0
			the_tank_defs[2].Set (TankDefs.BLOCK_01,
                        ModelDefs.BLOCK_01,       
                        1f,
                        ModelDefs.BLANK,
                        ModelDefs.BLOCK_01_SHADOW,
                        0.00f,
                        0,
                        0.00f,
                        0f,             //pitch amount
                        0f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0f,             //release gem timer
                        0f,             //weapon timer 1
                        0f,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.BLOCK_01,
                        DebrisDefs.BLOCK_01,
                        (int)eSfx.BLOCK_BYEBYE,
                        2f,         //smoke frame rate
                        2f,         //smoke life
                        10,
                        0f,           //how far away to lock on        
                        0);         //points


			    the_tank_defs[33].Set (TankDefs.BLOCK_01_LAUNCHER_4_WAY,
                        ModelDefs.BLANK,       
                        1f,
                        ModelDefs.BLANK,
                        ModelDefs.BLANK,
                        0.00f,
                        0,
                        0.00f,
                        0f,             //pitch amount
                        0f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        GEM_TIME_1,             //release gem timer
                        0f,             //weapon timer 1
                        5f,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLOCK_01,
                        ExplosionDefs.BLANK,
                        DebrisDefs.BLANK,
                        0,
                        0f,           //smoke frame rate
                        0f,           //smoke life
                        0,
                        0f,           //how far away to lock on        
                        0);         //points

			the_tank_defs[3].Set (TankDefs.TURRET_01,
                        ModelDefs.TURRET_01_BASE,       
                        1f,
                        ModelDefs.TURRET_01_TURRET,
                        ModelDefs.TURRET_01_SHADOW,
                        0.00f,
                        0,
                        0.00f,
                        0f,             //pitch amount
                        0f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        GEM_TIME_1,             //release gem timer
                        0f,             //weapon timer 1
                        0.25f,             //weapon timer 2
                        0.5f,
                        1f,
                        (int)eSfx.TURRET_FIRE,
                        0,
                        BulletDefs.TURRET_01_BULLET,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.TURRET_BYEBYE,
                        2f,         //smoke frame rate
                        2f,         //smoke life
                        10,
                        0f,           //how far away to lock on        
                        200);         //points
			the_tank_defs[4].Set (    TankDefs.TURRET_02,
                        ModelDefs.TURRET_02_BASE,       
                        ModelDefs.TURRET_02_TURRET,
                        ModelDefs.TURRET_01_SHADOW,
                        BulletDefs.TURRET_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[3]);

			the_tank_defs[19].Set (TankDefs.TURRET_SHIELD,
                        ModelDefs.TURRET_SHIELD,       
                        1f,
                        ModelDefs.TURRET_01_TURRET,
                        ModelDefs.TURRET_SHIELD_SHADOW,
                        0.00f,
                        0,
                        0.00f,
                        0f,             //pitch amount
                        0f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        GEM_TIME_1,             //release gem timer
                        0f,             //weapon timer 1
                        0.5f,             //weapon timer 2
                        0f,
                        0f,
                        (int)eSfx.TURRET_FIRE,
                        0,
                        BulletDefs.TURRET_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        (int)eSfx.TURRET_BYEBYE,
                        2f,         //smoke frame rate
                        2f,         //smoke life
                        10,
                        0f,           //how far away to lock on        
                        200);         //points
			the_tank_defs[5].Set (      TankDefs.TANK_01,
                        ModelDefs.TANK_01_BASE,       
                        1f,
                        ModelDefs.TANK_01_TURRET,
                        ModelDefs.TANK_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        GEM_TIME_1,      //recharge time for gun shot gems
                        3f,             //pitch amount
                        1f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        6f,             //pitch speed
                        2f,
                        PLAYER_INERTIA,             //turn inertia
                        10f,             //recharge time
                        GEM_TIME_1,             //release gem timer
                        0f,             //weapon timer 1
                        1f,             //weapon timer 2
                        0f,
                        0f,
                        (int)eSfx.TANK_FIRE,
                        0,
                        BulletDefs.TANK_01_BULLET,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.TANK_BYEBYE,
                        2f,           //smoke frame rate
                        2f,           //smoke life
                        10,
                        0f,           //how far away to lock on        
                        300);         //points

			the_tank_defs[6].Set (    TankDefs.TANK_02,
                        ModelDefs.TANK_02_BASE,       
                        ModelDefs.TANK_02_TURRET,
                        ModelDefs.TANK_01_SHADOW,
                        BulletDefs.TURRET_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[5]);

			the_tank_defs[7].Set (TankDefs.FAT_TANK_01,
                        ModelDefs.FAT_TANK_01_BASE,       
                        1.5f,
                        ModelDefs.FAT_TANK_01_TURRET,
                        ModelDefs.TANK_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        GEM_TIME_1,      //recharge time for gun shot gems
                        1.5f,             //pitch amount
                        1f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        6f,             //pitch speed
                        2f,
                        PLAYER_INERTIA,             //turn inertia
                        10f,             //recharge time
                        0.05f,             //release gem timer
                        0f,             //weapon timer 1
                        GEM_TIME_1,             //weapon timer 2
                        0.6f,
                        1f,
                        (int)eSfx.TANK_FIRE,
                        0,
                        BulletDefs.TANK_01_BULLET,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.TANK_BYEBYE,
                        2f,           //smoke frame rate
                        2f,           //smoke life
                        MAX_TANK_DEFS,
                        0f,           //how far away to lock on        
                        1000);          //points


			the_tank_defs[8].Set (    TankDefs.FAT_TANK_02,
                        ModelDefs.FAT_TANK_02_BASE,       
                        ModelDefs.FAT_TANK_02_TURRET,
                        ModelDefs.TANK_01_SHADOW,
                        BulletDefs.TURRET_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[7]);
			
			the_tank_defs[9].Set (      TankDefs.HELI_01,
                        ModelDefs.HELI_01_BODY,       
                        1f,
                        ModelDefs.HELI_01_BLADES,
                        ModelDefs.HELI_01_SHADOW,
                        1f,             //antigrav height
                        3,               //antigrav type
                        0.03f,            //pitch amount
                        10f,              //pitch min
                        1f,             //pitch inertia
                        0.99f,             //pitch inertia for slowdown
                        0.99f,             //pitch speed
                        40f,
                        4f,              //turn speed
                        0.9f,             //turn inertia
                        40f,             //recharge time
                        GEM_TIME_1,             //release gem timer
                        0f,             //weapon timer 1
                        3f,             //weapon timer 2
                        0f,
                        0f,
                        (int)eSfx.HELI_FIRE,
                        0,
                        BulletDefs.HELI_01_BULLET,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.HELI_BYEBYE,
                        2f,            //smoke frame rate
                        2f,           //smoke life
                        10,
                        8f,           //how far away to lock on        
                        300);         //points

			the_tank_defs[10].Set (   TankDefs.HELI_02,
                        ModelDefs.HELI_02_BODY,       
                        ModelDefs.HELI_01_BLADES,
                        ModelDefs.HELI_01_SHADOW,
                        BulletDefs.HELI_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[9]);

			the_tank_defs[11].Set (    TankDefs.JEEP_01,
                        ModelDefs.JEEP_01_BASE,       
                        1f,
                        ModelDefs.BLANK,
                        ModelDefs.JEEP_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        GEM_TIME_1,      //recharge time for gun shot gems
                        5f,             //pitch amount
                        2f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        6f,             //pitch speed
                        2f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0f,             //release gem timer
                        0f,             //weapon timer 1
                        0f,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.JEEP_BYEBYE,
                        2f,           //smoke frame rate
                        2f,           //smoke life
                        10,
                        0f,           //how far away to lock on        
                        100);         //points
			the_tank_defs[12].Set (    TankDefs.JEEP_02,
                        ModelDefs.JEEP_02_BASE,       
                        ModelDefs.BLANK,
                        ModelDefs.JEEP_01_SHADOW,
                        BulletDefs.BLANK,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[11]);
			the_tank_defs[15].Set (TankDefs.BUGGY_01,
                        ModelDefs.BUGGY_01_BASE,       
                        1f,
                        ModelDefs.BLANK,
                        ModelDefs.BUGGY_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        GEM_TIME_1,      //recharge time for gun shot gems
                        9f,             //pitch amount
                        6f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        7f,             //pitch speed
                        3f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0f,             //release gem timer
                        0f,             //weapon timer 1
                        0f,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.JEEP_BYEBYE,
                        2f,           //smoke frame rate
                        2f,           //smoke life
                        10,
                        0f,           //how far away to lock on        
                        100);         //points
			the_tank_defs[16].Set (TankDefs.BUGGY_02,
                        ModelDefs.BUGGY_02_BASE,       
                        ModelDefs.BLANK,
                        ModelDefs.BUGGY_01_SHADOW,
                        BulletDefs.BLANK,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[15]);

			the_tank_defs[13].Set (TankDefs.PLANE_01,
                        ModelDefs.PLANE_01_BASE,       
                        1f,
                        ModelDefs.PLANE_01_BLADES,
                        ModelDefs.PLANE_01_SHADOW,
                        3f,             //antigrav height
                        2,               //antigrav type
                        0.01f,            //pitch amount
                        35f,              //pitch min
                        35f,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        PLAYER_INERTIA,
                        0.9f,             //pitch speed
                        0.9f,
                        PLAYER_INERTIA,              //turn speed
                        0f,             //recharge time
                        0.15f,             //release gem timer
                        150f,             //weapon timer 1
                        GEM_TIME_2,             //weapon timer 2
                        0f,
                        0f,
                        (int)eSfx.PLANE_FIRE,
                        0,
                        BulletDefs.PLANE_01_BULLET,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.TURRET_01,
                        (int)eSfx.PLANE_BYEBYE,
                        2f,           //smoke frame rate
                        2f,           //smoke life
                        10,
                        0f,           //how far away to lock on        
                        300);         //points

			the_tank_defs[14].Set (    TankDefs.PLANE_02,
                        ModelDefs.PLANE_02_BASE,       
                        ModelDefs.PLANE_02_BLADES,
                        ModelDefs.PLANE_01_SHADOW,
                        BulletDefs.PLANE_02_BULLET,
                        ExplosionDefs.TURRET_02,
                        DebrisDefs.TURRET_02,
                        the_tank_defs[13]);

			the_tank_defs[17].Set (    TankDefs.FLAG_01,
                        ModelDefs.FLAG_01,       
                        1f,
                        ModelDefs.FLAG_01_GLOW,
                        ModelDefs.FLAG_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        0.01f,            //pitch amount
                        0f,              //pitch min
                        0f,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        PLAYER_INERTIA,
                        0.9f,             //pitch speed
                        0.9f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0.15f,             //release gem timer
                        0f,             //weapon timer 1
                        GEM_TIME_2,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.BLANK,
                        DebrisDefs.BLANK,
                        0,
                        0f,           //smoke frame rate
                        2f,           //smoke life
                        0,
                        0f,           //how far away to lock on        
                        0);         //points

			the_tank_defs[18].Set (    TankDefs.FLAG_02,
                        ModelDefs.FLAG_02,       
                        ModelDefs.FLAG_02_GLOW,
                        ModelDefs.FLAG_01_SHADOW,
                        BulletDefs.BLANK,
                        ExplosionDefs.BLANK,
                        DebrisDefs.BLANK,
                        the_tank_defs[17]);

			// toxic cloud
			the_tank_defs[34].Set (    TankDefs.TOXIC_01,
                        ModelDefs.BLANK,       
                        1f,
                        ModelDefs.BLANK,
                        ModelDefs.TOXIC_01,
                        0f,             //antigrav height
                        0,               //antigrav type
                        0.0f,            //pitch amount
                        0f,              //pitch min
                        0f,
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0f,             //release gem timer
                        0f,             //weapon timer 1
                        GEM_TIME_3,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.BLANK,
                        DebrisDefs.BLANK,
                        0,
                        0f,           //smoke frame rate
                        2f,           //smoke life
                        0,
                        9f,           //how far away to lock on        
                        0);         //points

			the_tank_defs[20].Set (    TankDefs.PRISON_01,
                        ModelDefs.PRISON_01,       
                        0.7f,
                        ModelDefs.BLANK,
                        ModelDefs.PRISON_01_SHADOW,
                        0f,             //antigrav height
                        0,               //antigrav type
                        0.00f,
                        0f,             //pitch amount
                        0f,             //pitch min
                        PLAYER_INERTIA,             //pitch inertia
                        PLAYER_INERTIA,             //pitch inertia for slowdown
                        0f,             //pitch speed
                        0f,
                        PLAYER_INERTIA,             //turn inertia
                        0f,             //recharge time
                        0f,             //release gem timer
                        0f,             //weapon timer 1
                        0f,             //weapon timer 2
                        0f,
                        0f,
                        0,
                        0,
                        BulletDefs.BLANK,
                        ExplosionDefs.TURRET_01,
                        DebrisDefs.PRISON_01,
                        (int)eSfx.PRISON_BYEBYE,
                        0f,           //smoke frame rate
                        0f,           //smoke life
                        0,
                        0f,           //how far away to lock on        
                        0);         //points

			the_tank_defs[21].SetSimple (	TankDefs.PRISON_WALL_01,
                        ModelDefs.PRISON_WALL_01,       
                        0.6f,
                        ModelDefs.BLANK,
                        ModelDefs.PRISON_WALL_01_SHADOW);

			the_tank_defs[1].SetBonus (TankDefs.BONUS_GEM_01,
						ModelDefs.BONUS_GEM_01,
						1f,
						ModelDefs.BLANK,
						ModelDefs.BONUS_GEM_01_GLOW,
						ExplosionDefs.BONUS_GEM_01,
						DebrisDefs.BONUS_GEM_01,
						(int)eSfx.GEM_PICKUP,
                        2f,
                        20f,
						10);
			the_tank_defs[35].Set (
					   TankDefs.BONUS_GEM_02,
						ModelDefs.BONUS_GEM_02,
						ModelDefs.BLANK,
						ModelDefs.BONUS_GEM_01_GLOW,
						BulletDefs.BLANK,
						ExplosionDefs.BONUS_GEM_01,
						DebrisDefs.BONUS_GEM_01,
						the_tank_defs[1]);
			the_tank_defs[36].Set (
					   TankDefs.BONUS_GEM_03,
						ModelDefs.BONUS_GEM_03,
						ModelDefs.BLANK,
						ModelDefs.BONUS_GEM_01_GLOW,
						BulletDefs.BLANK,
						ExplosionDefs.BONUS_GEM_01,
						DebrisDefs.BONUS_GEM_01,
						the_tank_defs[1]);
			the_tank_defs[37].Set (
					   TankDefs.BONUS_GEM_04,
						ModelDefs.BONUS_GEM_04,
						ModelDefs.BLANK,
						ModelDefs.BONUS_GEM_01_GLOW,
						BulletDefs.BLANK,
						ExplosionDefs.BONUS_GEM_01,
						DebrisDefs.BONUS_GEM_01,
						the_tank_defs[1]);
			the_tank_defs[38].Set (
					   TankDefs.BONUS_GEM_05,
						ModelDefs.BONUS_GEM_05,
						ModelDefs.BLANK,
						ModelDefs.BONUS_GEM_01_GLOW,
						BulletDefs.BLANK,
						ExplosionDefs.BONUS_GEM_01,
						DebrisDefs.BONUS_GEM_01,
						the_tank_defs[1]);

			the_tank_defs[25].SetSimple (TankDefs.TREE_01,
						ModelDefs.TREE_01,
						1f,
						ModelDefs.BLANK,
						ModelDefs.TREE_01_SHADOW);
			the_tank_defs[26].SetSimple (TankDefs.TREE_02,
						ModelDefs.TREE_02,
						1f,
						ModelDefs.BLANK,
						ModelDefs.TREE_01_SHADOW);
			the_tank_defs[27].SetSimple (TankDefs.TREE_03,
						ModelDefs.TREE_03,
						1f,
						ModelDefs.BLANK,
						ModelDefs.TREE_01_SHADOW);
			the_tank_defs[28].SetSimple (TankDefs.TREE_04,
						ModelDefs.TREE_04,
						1f,
						ModelDefs.BLANK,
						ModelDefs.TREE_01_SHADOW);
			the_tank_defs[29].SetSimple (TankDefs.ROCK_01,
						ModelDefs.ROCK_01,
						1.5f,
						ModelDefs.BLANK,
						ModelDefs.ROCK_01_SHADOW);
			the_tank_defs[30].SetSimple (TankDefs.ROCK_02,
						ModelDefs.ROCK_02,
						1.5f,
						ModelDefs.BLANK,
						ModelDefs.ROCK_02_SHADOW);
			the_tank_defs[31].SetSimple (TankDefs.ROCK_03,
						ModelDefs.ROCK_03,
						1.5f,
						ModelDefs.BLANK,
						ModelDefs.ROCK_03_SHADOW);
			the_tank_defs[32].SetSimple (TankDefs.ROCK_04,
						ModelDefs.ROCK_04,
						1.5f,
						ModelDefs.BLANK,
						ModelDefs.ROCK_04_SHADOW);
			the_tank_defs[22].SetSimple (TankDefs.ISLAND_01,
						ModelDefs.ISLAND_01,
						2.0f,
						ModelDefs.BLANK,
						ModelDefs.SEA_WAVES_01);
			the_tank_defs[23].SetSimple (TankDefs.ISLAND_01,
						ModelDefs.ISLAND_02,
						2.0f,
						ModelDefs.BLANK,
						ModelDefs.BLANK);
			the_tank_defs[24].SetSimple (TankDefs.ISLAND_01,
						ModelDefs.ISLAND_03,
						2.0f,
						ModelDefs.BLANK,
						ModelDefs.SEA_WAVES_03);
		}
	}
}
