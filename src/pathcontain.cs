/*
 * Holds island outlines as closed polygons on the ground plane and answers path queries against
 * whichever island is current. pathcontain creates eight pathitem slots but builds only the first
 * three from the coordinate tables in pathislands. It forwards every query to cur_island, which
 * SetIsland switches by index. Each pathitem turns a flat x,y,z list into scaled nodes with Y = 0.
 * It supports point-in-outline tests, nearest-node lookup, stepping around the loop, and picking a
 * random point on an edge near a chosen part of the outline.
 */
using System;


using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;



namespace Rebel
{
/// ******** PATH STUFF ********


public class pathcontain
{
	private const int MAX_PATHS = 8;
	
	public pathitem cur_island;
	public pathitem[] thepaths = new pathitem[MAX_PATHS];
	

	public pathcontain()
	{
		int h;

		for (h=0;h<MAX_PATHS;h++)
		{
			thepaths[h] = new pathitem();
		}

		// Only slots 0–2 are built. Selecting 3–7 gives an empty outline, on which TestInside
		// returns 0, GetClosestNode −1 and GetNodePosn Vector3.Zero.
		thepaths[0].BuildFromModel(pathislands.island1f, miketankbits.island_1_collision_scale, miketankbits.island_1_collision_offset);
		thepaths[1].BuildFromModel(pathislands.island2f, miketankbits.island_2_collision_scale, miketankbits.island_2_collision_offset);
		thepaths[2].BuildFromModel(pathislands.island3f, miketankbits.island_3_collision_scale, miketankbits.island_3_collision_offset);

		cur_island = thepaths[0];
	}
	
	
	public void SetIsland(int which)
	{
		cur_island = thepaths[which];
	}
	

	public int TestInside(Vector3 TestPosnPtr)
	{
		return cur_island.TestInside(TestPosnPtr);
	}


	public int GetClosestNode(Vector3 TestPosnPtr)
	{
		return cur_island.GetClosestNode(TestPosnPtr);
	}
	
	
	public int GetNextNode(int Node, int Dirn)
	{
		return cur_island.GetNextNode(Node,Dirn);
	}
	
	
	public Vector3 GetNodePosn(int Node)
	{
		return cur_island.GetNodePosn(Node);
	}
	
	
	public int GetLaunchPosn(ref Vector3 TestPosnPtr, float dist_from_centre, int quadrant)
	{
		return cur_island.GetLaunchPosn(ref TestPosnPtr,dist_from_centre,quadrant);
	}
		
}






public class pathitem
{
	public int MyLength;
	public Vector3[] MyPathPtr;
	/// <summary>
	/// Index just before the node with the most negative X; GetLaunchPosn starts its random window
	/// of Range nodes here.
	/// </summary>
	public int FurthestLeft;
	public int Range = 3;
	
	
	public pathitem()
	{
	}


	public void BuildFromModel(float[] cur_islandf, float scalez, float offsetz)
	{
		int h;
		float a,b;
		float lowest=0f;
		
		
		// Input is flat x,y,z triples. A trailing partial triple is dropped, and the table's Y
		// column is discarded.
		MyLength = cur_islandf.Length / 3;
		
		MyPathPtr = new Vector3[MyLength];
		
		
		for (h=0; h<MyLength; h++)
		{
			// X is scaled by 0.02. Z is scaled by −0.02 and scalez, then shifted by offsetz, so a
			// table Z of 1622 becomes −32.44 × scalez + offsetz.
			a = cur_islandf[h*3] * 0.02f;
			b = cur_islandf[h*3+2] * -0.02f * scalez;
			MyPathPtr[h].X = a;
			MyPathPtr[h].Y = 0f;
			MyPathPtr[h].Z = b+offsetz;
			
			// lowest starts at 0, so only negative X values can move FurthestLeft.
			if ((a)<lowest)
			{
				lowest = a;
				FurthestLeft = h;
			}
		}
		
		
		// Longer outlines start the window two nodes back with width 5, shorter ones one back with
		// width 3. The result may be negative, which GetLaunchPosn wraps.
		if (MyLength > 20)
		{
			FurthestLeft -= 2;
			Range = 5;
		}
		else
		{
			FurthestLeft--;
			Range = 3;
		}
	}



	/// <summary>
	/// Even-odd ray cast in X–Z: each edge that straddles the point's Z and lies to its +X side
	/// toggles res, so an odd count returns 1. The half-open Z test counts a shared vertex once and
	/// guarantees the divisor is never zero.
	/// </summary>
	public int TestInside(Vector3 TestPosnPtr)
	{
		int h,j;
		int res=0;


		if (MyPathPtr != null)
		{
			h = 0;
			j = MyLength-1;

			while (h < MyLength)
			{
				if( ( ((MyPathPtr[h].Z <= TestPosnPtr.Z) && (TestPosnPtr.Z < MyPathPtr[j].Z) ) ||
				((MyPathPtr[j].Z <= TestPosnPtr.Z) && (TestPosnPtr.Z < MyPathPtr[h].Z) ) ) &&
				(TestPosnPtr.X < (MyPathPtr[j].X - MyPathPtr[h].X) * (TestPosnPtr.Z - MyPathPtr[h].Z) /
				 (MyPathPtr[j].Z - MyPathPtr[h].Z) + MyPathPtr[h].X)) 
				{
					res = (1 - res);
				}
				
				// j trails h, so the first edge runs from the last node to node 0 and closes the
				// loop.
				j = h++;
			}
		}

		return (res);
	}



	public int GetClosestNode(Vector3 TestPosnPtr)
	{
		int h,closest;
		float dist, best_dist;


		closest = -1;
		
		if (MyPathPtr != null)
		{
			best_dist = float.MaxValue;

			for (h = 0; h < MyLength; h++)
			{
				// The strict < keeps the earlier node on ties. With no nodes, −1 is returned.
				dist = TestPosnPtr.DistanceSquared(MyPathPtr[h]);
				if (dist < best_dist)
				{
					best_dist = dist;
					closest = h;
				}
			}
		}

		return (closest);
	}




	public int GetNextNode(int Node, int Dirn)
	{
		// Dirn 0 steps forward and any other value steps back, wrapping: with 23 nodes, 22 forward
		// gives 0 and 0 back gives 22.
		if (Dirn == 0)
		{
			Node++;
			if (Node>=MyLength)
			{
				Node = 0;
			}
		}
		else
		{
			Node--;
			if (Node<0)
			{
				Node = MyLength-1;
			}
		}
		
		return (Node);
	}
	
	
	public Vector3 GetNodePosn(int Node)
	{
		if (MyPathPtr != null)
		{
			// Out-of-range nodes return Vector3.Zero, which cannot be told apart from a node at
			// the origin.
			if ((Node >= 0) && (Node < MyLength))
			{
				return (MyPathPtr[Node]);
			}
		}
		
		return (Vector3.Zero);
	}
	
	
	public int GetLaunchPosn(ref Vector3 TestPosnPtr, float dist_from_centre, int quadrant)
	{
		int h,j;
		float perc,other_perc;
		
		
		h = (int) Defs.RANDOM_RANGE(Range) + FurthestLeft;
		j = (int) Defs.RANDOM_RANGE (2);		// left or right
		
		// quadrant offsets the start around the loop: 1 adds nothing, 2 a quarter, 3 half, 4 three
		// quarters, −2 nothing or half, −3 a quarter or three quarters. Any other value picks a
		// fully random node. With 23 nodes the offsets are 5, 11 and 17.
		switch (quadrant)
		{
			case -3: if (j == 0) {h += (MyLength/4);} else {h += (MyLength*3/4);} break;
			case 3: h += (MyLength/2); break;
			case 2: h += (MyLength/4); break;
			case 4: h += (MyLength*3/4); break;
			case -2: if (j != 0) {h += (MyLength/2);} break;

			default: h = (int) Defs.RANDOM_RANGE (MyLength); break;

			case 1:
			break;

		}
		
		while (h < 0)
		{
			h += MyLength;
		}

		while (h >= MyLength)
		{
			h -= MyLength;
		}
		
		
		j = (int) Defs.RANDOM_RANGE(2);		// left or right
		if (j != 0)
		{
			j = h + 1;
			if (j >= MyLength)
			{
				j = 0;
			}
		}
		else
		{
			j = h - 1;
			if (j < 0)
			{
				j = MyLength-1;
			}
		}
		


		// Picks a random point on the edge between h and its random neighbour, then scales it
		// about the origin by dist_from_centre. Y keeps the caller's value, and 1 is always
		// returned.
		perc = Defs.RANDOM_RANGE(1f);
		other_perc = 1f-perc;
		TestPosnPtr.X = (MyPathPtr[h].X * perc + MyPathPtr[j].X * other_perc) * dist_from_centre;
		TestPosnPtr.Z = (MyPathPtr[h].Z * perc + MyPathPtr[j].Z * other_perc) * dist_from_centre;
		
		return (1);
	}
	
	
		
}






public class pathislands
{
	
	
	public pathislands()
	{
	}
	
	
	
	//scale by 0.02
	
public static float[] island1f =
{

-457.4054f, 
0, 
1622.0022f, 



-981.6409f, 
0, 
1576.0334f, 
-1915.4888f, 
0, 
1125.0491f, 
-2339.5947f, 
0, 
911.6946f, 
-2645.7996f, 
0, 
397.4192f, 
-2634.073f, 
0, 
14.228756f, 
-2428.5073f, 
0, 
-236.61646f, 
-2309.0547f, 
0, 
-751.2888f, 
-1896.4675f, 
0, 
-1304.197f, 
-1281.5298f, 
0, 
-1807.3964f, 
-430.0072f, 
0, 
-1923.9314f, 
467.9131f, 
0, 
-1918.699f, 
1102.74f, 
0, 
-1670.6854f, 
1549.1458f, 
0, 
-1734.0803f, 
2146.9233f, 
0, 
-1434.6075f, 
2782.0256f, 
0, 
-886.1609f, 
2998.6409f, 
0, 
-422.86035f, 
2758.4207f, 
0, 
68.40479f, 
2322.7996f, 
0, 
441.07617f, 
2125.865f, 
0, 
1008.4009f, 
1681.0894f, 
0, 
1433.114f, 
1039.8076f, 
0, 
1564.1926f, 
599.4741f, 
0, 
1814.383f, 
42.71021f, 
0, 
1847.8782f, 

};

		
public static float[] island2f =
{
-2970.7747f,
-2.539062f,
-1062.9974f,
-2304.7793f,
-2.539062f,
-1728.9929f,
-1403.7264f,
-2.539062f,
-1826.9335f,
-228.44019f,
-2.539062f,
-1650.6405f,
724.84766f,
-2.539062f,
-1232.761f,
1253.7266f,
-2.539062f,
-1265.4078f,
2017.6627f,
-2.539062f,
-690.8235f,
2553.0708f,
-2.539062f,
125.347664f,
2513.8948f,
-2.539062f,
928.4597f,
1887.0753f,
-2.539062f,
1672.8079f,
946.8462f,
-2.539062f,
1901.3357f,
-156.61707f,
-2.539062f,
1777.2776f,
-1188.2572f,
-2.539062f,
1476.927f,
-1501.6669f,
-2.539062f,
1124.3411f,
-2526.7778f,
-2.539062f,
562.8152f,
-3036.0684f,
-2.539062f,
-344.76685f,

};


public static float[] island3f =
{
-2127.938f,
0,
-1143.5249f,
-1783.7645f,
0,
-1355.6914f,
-1339.5211f,
0,
-1385.3113f,
-1034.001f,
0,
-1194.7764f,
-464.1626f,
0,
-1309.1881f,
183.45642f,
0,
-1097.4014f,
936.05237f,
0,
-1107.3899f,
1690.9479f,
0,
-884.6721f,
2048.6626f,
0,
-964.4658f,
2449.9546f,
0,
-595.7029f,
2553.956f,
0,
-224.51392f,
2350.1152f,
0,
361.2434f,
1569.475f,
0,
956.4053f,
1160.8529f,
0,
1115.366f,
761.06116f,
0,
1230.0144f,
7.990845f,
0,
1560.0747f,
-257.42505f,
0,
1509.7957f,
-938.2776f,
0,
1780.6787f,
-1898.0626f,
0,
1388.9539f,
-2199.3093f,
0,
810.8179f,
-2249.2427f,
0,
240.00441f,
-2463.2812f,
0,
-558.3689f,

};
}
}
