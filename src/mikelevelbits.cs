/*
 * Holds static tables of leveldata rows. Each row pairs a TankDefs list with numeric constructor
 * arguments, and each array holds one layout. The three playable tables share a shape: a few setup
 * rows, then rows that alternate between a three-int constructor form and a form with two ints
 * plus a float, ending in a row built on new TankDefs[1]. In the two-int rows the first two ints
 * step through consecutive 30-wide spans from 2–30 up to 180–210. The island arrays each hold just
 * a tree row and a rock row, and differ only in their fifth argument.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.Model;

namespace Rebel
{
	/// <summary>
	/// Declares only static fields, so every instance carries no data. All readers share the same
	/// arrays, so writing to an element or reassigning a field changes what every later reader
	/// sees. The field initializers run before the struct's static members are first used.
	/// </summary>
	public struct mikelevelbits
	{
		/// <summary>
		/// Each span's end matches the third int of the next three-int row (30, 60, 90 … 210). Each
		/// new TankDefs entry first appears alone in a three-int row and then joins the mixed list
		/// of the following two-int row. For example, HELI_01 stands alone in the row whose third
		/// int is 90, then joins TANK_01, TURRET_01 and JEEP_01 for 90–120. Across the spans the
		/// float falls 10, 9, 8, 7, 5, 4, 3. The last row holds a one-element array whose only
		/// entry is TankDefs' default value, with zero ints and floats. level_blue_vs_red repeats
		/// this sequence but lets the float fall only to 6 (10, 10, 10, 9, 8, 7, 6). It also opens
		/// with four FLAG_01/FLAG_02 rows whose seventh argument is 2, 4, 1 and 3.
		/// level_two_turrets opens with a TURRET_SHIELD row, uses BUGGY_01 where the others use
		/// TURRET_01, and keeps the same 10-down-to-6 floats.
		/// </summary>
		public static	leveldata[] level_survival= {
			new leveldata( 3, 0, 60, new TankDefs[] {TankDefs.BLOCK_01_LAUNCHER_4_WAY},1,0,0,0f,0f),	// 0	
			new leveldata( 1, 3, 2, 	new TankDefs[] {TankDefs.TURRET_01},3,0,0,0.4f,0.9f),	// 1	
			new leveldata( 2, 30, new TankDefs[] {TankDefs.TURRET_01,TankDefs.JEEP_01},1,10.0f,0,0,0.4f,0.9f),	// 3	
			new leveldata( 2, 5, 30,new TankDefs[] {TankDefs.TANK_01},3,0,0,0.4f,0.9f),	// 4	
			new leveldata( 30, 60,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,9.0f,0,0,0.4f,0.9f),		// 5
			new leveldata( 3, 7, 60,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01},4,0,0,0.4f,0.9f),	// 4	
			new leveldata( 60, 90,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,8.0f,0,0,0.4f,0.9f),		// 5
			new leveldata( 4, 9, 90,new TankDefs[] {TankDefs.HELI_01},1,0,0,0.4f,0.9f),	// 6	
			new leveldata( 90, 120,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,7.0f,0,0,0.4f,0.9f),		// 7
			new leveldata( 5, 11, 120,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01},5,0,0,0.4f,0.9f),	// 8	
			new leveldata( 120, 150,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,5.0f,0,0,0.4f,0.9f),		// 9
			new leveldata( 6, 13, 150,new TankDefs[] {TankDefs.PLANE_01},1,0,0,0.4f,0.9f),	// 10	
		new leveldata( 150, 180,new TankDefs[] {TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,4.0f,0,0,0.4f,0.9f),		// 11
			new leveldata( 7, 15, 180,new TankDefs[] {TankDefs.FAT_TANK_01},1,0,0,0.4f,0.9f),	// 12	
	new leveldata( 180, 210,new TankDefs[] {TankDefs.FAT_TANK_01,TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,3.0f,0,0,0.4f,0.9f),		// 13
			
			new leveldata( 8, 7, 210,new TankDefs[1],0,0,0,0f,0f)			// 14
		};

		
		//level_survival
		

	
		//level_blue_vs_red
		

		public static	leveldata[] level_blue_vs_red= {

		// flag 1 owned by player 1 check		
		new leveldata( 0, 1, 0,new TankDefs[] {TankDefs.FLAG_01},1,0,2,0.6f,0.6f),	// 25	
				
			new leveldata( 0, 1, 0,new TankDefs[] {TankDefs.FLAG_01},1,0,4,0.6f,0.6f),	// 26	

		// flag 2 owned by player 2 check		
		new leveldata( 0, 1, 0,new TankDefs[] {TankDefs.FLAG_02},1,0,1,0.6f,0.6f),	// 27	
			new leveldata( 0, 1, 0,new TankDefs[] {TankDefs.FLAG_02},1,0,3,0.6f,0.6f),	// 28	

							
			new leveldata( 3, 0, 60,new TankDefs[] {TankDefs.BLOCK_01_LAUNCHER_4_WAY},1,0,0,0,0),	// 29	
			new leveldata( 1, 3, 2, new TankDefs[] {TankDefs.TURRET_01},3,0,0,0.4f,0.9f),	// 30	
			new leveldata( 2, 30,new TankDefs[] {TankDefs.TURRET_01,TankDefs.JEEP_01},1,10.0f,0,0,0.4f,0.9f),	// 31	
			new leveldata( 2, 5, 30,new TankDefs[] {TankDefs.TANK_01},3,0,0,0.4f,0.9f),	// 32	
			new leveldata( 30, 60,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,10.0f,0,0,0.4f,0.9f),		// 33
			new leveldata( 3, 7, 60,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01},4,0,0,0.4f,0.9f),	// 34	
			new leveldata( 60, 90,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,10.0f,0,0,0.4f,0.9f),		// 35
			new leveldata( 4, 9, 90,new TankDefs[] {TankDefs.HELI_01},1,0,0,0.4f,0.9f),	// 36	
			new leveldata( 90, 120,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,9.0f,0,0,0.4f,0.9f),		// 37
			new leveldata( 5, 11, 120,new TankDefs[] {TankDefs.TANK_01,TankDefs.TURRET_01},5,0,0,0.4f,0.9f),	// 38	
			new leveldata( 120, 150,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,8.0f,0,0,0.4f,0.9f),		// 39
			new leveldata( 6, 13, 150,new TankDefs[] {TankDefs.PLANE_01},1,0,0,0.4f,0.9f),	// 40	
			new leveldata( 150, 180,new TankDefs[] {TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,7.0f,0,0,0.4f,0.9f),		// 41
			new leveldata( 7, 15, 180,new TankDefs[] {TankDefs.FAT_TANK_01},1,0,0,0.4f,0.9f),	// 42	
			new leveldata( 180, 210,new TankDefs[] {TankDefs.FAT_TANK_01,TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.TURRET_01,TankDefs.JEEP_01},1,6.0f,0,0,0.4f,0.9f),		// 43
			
			new leveldata( 8, 7, 210,new TankDefs[1],0,0,0,0f,0f)			// 44
		};
	
		// level_two_turrets

		public static	leveldata[] level_two_turrets= {

							
			new leveldata( 0, 2, 2,new TankDefs[] {TankDefs.TURRET_SHIELD},2,0,2,0.8f,0.8f),	// 45	
				
			new leveldata( 3, 0, 60,new TankDefs[] {TankDefs.BLOCK_01_LAUNCHER_4_WAY},1,0,0,0,0),	// 46	
			new leveldata( 1, 3, 2, 	new TankDefs[] {TankDefs.JEEP_01, TankDefs.BUGGY_01},3,0,0,0.4f,0.9f),	// 47	
			new leveldata( 2, 30, 	new TankDefs[] {TankDefs.JEEP_01, TankDefs.BUGGY_01},1,10.0f,0,0,0.4f,0.9f),	// 48	
			new leveldata( 2, 5, 30,new TankDefs[] {TankDefs.TANK_01},3,0,0,0.4f,0.9f),	// 49	
			new leveldata( 30, 60,new TankDefs[] {TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,10.0f,0,0,0.4f,0.9f),		// 50
			new leveldata( 3, 7, 60,new TankDefs[] {TankDefs.TANK_01},4,0,0,0.4f,0.9f),	// 51	
			new leveldata( 60, 90,new TankDefs[] {TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,10.0f,0,0,0.4f,0.9f),		// 52
			new leveldata( 4, 9, 90,new TankDefs[] {TankDefs.HELI_01},1,0,0,0.4f,0.9f),	// 53	
			new leveldata( 90, 120,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,9.0f,0,0,0.4f,0.9f),		// 54
			new leveldata( 5, 11, 120,new TankDefs[] {TankDefs.TANK_01},5,0,0,0.4f,0.9f),	// 55	
			new leveldata( 120, 150,new TankDefs[] {TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,8.0f,0,0,0.4f,0.9f),		// 56
			new leveldata( 6, 13, 150,new TankDefs[] {TankDefs.PLANE_01},1,0,0,0.4f,0.9f),	// 57	
			new leveldata( 150, 180,new TankDefs[] {TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,7.0f,0,0,0.4f,0.9f),		// 58
			new leveldata( 7, 15, 180,new TankDefs[] {TankDefs.FAT_TANK_01},1,0,0,0.4f,0.9f),	// 59	
			new leveldata( 180, 210,new TankDefs[] {TankDefs.FAT_TANK_01,TankDefs.PLANE_01,TankDefs.HELI_01,TankDefs.TANK_01,TankDefs.JEEP_01,TankDefs.BUGGY_01},1,6.0f,0,0,0.4f,0.9f),		// 60
			
			new leveldata( 8, 7, 210,new TankDefs[1],0,0,0,0f,0f)			// 61
		};

		
		//level_two_turrets
		
		// decorative leveldata for island backgrounds
		

		public static	leveldata[] island_1= {
			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.TREE_01,TankDefs.TREE_02},12,0,0,0.2f,0.8f),	// 0	
				
			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.ROCK_01,TankDefs.ROCK_02,TankDefs.ROCK_03,TankDefs.ROCK_04},8,0,0,0.2f,0.6f)	// 0	
		};
				
				
		
		/// <summary>
		/// Same two rows as island_1, with TREE_01/TREE_02 and then four ROCK types. The fifth
		/// argument is 10 for both here, against 12 and 8 in island_1. Trees keep the 0.2f/0.8f
		/// float pair and rocks 0.2f/0.6f in all three island arrays.
		/// </summary>
		public static	leveldata[] island_2= {

			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.TREE_01,TankDefs.TREE_02},10,0,0,0.2f,0.8f),	// 0	
				
			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.ROCK_01,TankDefs.ROCK_02,TankDefs.ROCK_03,TankDefs.ROCK_04},10,0,0,0.2f,0.6f)	// 0	
		};

				
				
			
		
		/// <summary>
		/// Swaps the island_1 balance: the tree row's fifth argument drops to 6 and the rock row's
		/// rises to 14. Both rows keep the same TankDefs lists and float pairs as the other
		/// islands.
		/// </summary>
		public static	leveldata[] island_3= {

			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.TREE_01,TankDefs.TREE_02},6,0,0,0.2f,0.8f),	// 0	
				
			new leveldata( 0, 0, 0,new TankDefs[] {TankDefs.ROCK_01,TankDefs.ROCK_02,TankDefs.ROCK_03,TankDefs.ROCK_04},14,0,0,0.2f,0.6f)	// 0	
		};

				
		
	}
}
