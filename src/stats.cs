/*
 * Manages a fixed pool of 50 statitem entries that show 3D models on the menu pages. Each page
 * setter first clears entries 1 onward, then sets up the ones its page needs. Entry 0 is the logo,
 * built once in Init and switched on only by SetFrontPage. Clear also resets game_state, and
 * RenderSolid copies SceneTitle.gameState back after drawing, which lets the logo detect a new
 * page. Both render passes draw active entries in index order.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;



namespace Rebel
{
/// ******** STATS ********


// for drawing 3D objects in the main menu pages

public class stats
{
	const int MAX_STATS = 50;
	/// <summary>
	/// This pool is static, so every stats instance shares it, and constructing another instance
	/// rebuilds it.
	/// </summary>
	static statitem [] thestats = new statitem[MAX_STATS];
	
	public static eGameState game_state;

	// list of possible 3D things to show in the menus (each entry is a 4-part dag object)
	public static ModelDefs[] thestatsmodels =
	{
	ModelDefs.LOGO_01,						// 0
	ModelDefs.LOGO_01_FLOOR,
	ModelDefs.LOGO_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.PRISON_01,					// 4
	ModelDefs.BLANK,
	ModelDefs.PRISON_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.PLAYER_01,					// 8
	ModelDefs.BLANK,
	ModelDefs.PLAYER_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.BUGGY_01_BASE,				// 12
	ModelDefs.BLANK,
	ModelDefs.BUGGY_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.JEEP_01_BASE,					// 16
	ModelDefs.BLANK,
	ModelDefs.JEEP_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.TURRET_01_BASE,				// 20
	ModelDefs.TURRET_01_TURRET,
	ModelDefs.TURRET_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.TANK_01_BASE,					// 24
	ModelDefs.TANK_01_TURRET,
	ModelDefs.TANK_01_SHADOW,
	ModelDefs.BLANK,

	ModelDefs.HELI_01_BODY,					// 28
	ModelDefs.BLANK,
	ModelDefs.HELI_01_SHADOW,
	ModelDefs.HELI_01_BLADES,

	ModelDefs.BONUS_GEM_01,					// 32
	ModelDefs.BLANK,
	ModelDefs.BONUS_GEM_01_GLOW,
	ModelDefs.BLANK,

	ModelDefs.BONUS_GEM_02,					// 36
	ModelDefs.BLANK,
	ModelDefs.BONUS_GEM_01_GLOW,
	ModelDefs.BLANK,

	ModelDefs.BONUS_GEM_03,					// 40
	ModelDefs.BLANK,
	ModelDefs.BONUS_GEM_01_GLOW,
	ModelDefs.BLANK,

	ModelDefs.BONUS_GEM_04,					// 44
	ModelDefs.BLANK,
	ModelDefs.BONUS_GEM_01_GLOW,
	ModelDefs.BLANK,

	ModelDefs.BONUS_GEM_05,					// 48
	ModelDefs.BLANK,
	ModelDefs.BONUS_GEM_01_GLOW,
	ModelDefs.BLANK,
	};
	
	
	public stats()
	{
		Init();
	}
	
	public void Init()
	{
		int h;
		

		for (h=0;h<MAX_STATS;h++)
		{
			thestats[h] = new statitem();
		}
		
		Clear();

		// Entry 0 uses the logo block at scale 1.2 and stays off until SetFrontPage.
		thestats[0].SetUp(Vector3.Zero,0,1.2f,0);
		thestats[0].bIsActive = false;
	}


	public void SetFrontPage()
	{
		Clear();
		thestats[0].bIsActive = true;

		// nothing else for this page
	}
	
	
	public void SetHoldingPage()
	{
		Clear();
		
		// nothing else for this page
	}


	public void SetCostumePage()
	{
		Clear();
		
		// nothing else for this page - this stuff is drawn seperately
	}


	public void SetGameOverPage()
	{
		Vector3 posn;
		
		Clear();
		
		posn = Vector3.Zero;
		posn.Z = -4f;
		thestats[1].SetUp(posn,1,1f,0);
	}

	
	public void SetHelp1Page()
	{
		Vector3 posn;
		
		Clear();
		
		posn = Vector3.Zero;
		posn.Z = -12f;
		thestats[1].SetUp(posn,2,2f,0);

		// Screens under 512 pixels tall place the row further along Z.
		if (SceneTitle.graphics.Screen.Height < 512)
		{
			posn.Z = 15f;
		}
		else
		{
			posn.Z = 13.5f;
		}
		posn.X = -14f;
		// Lays out a row of five entries at X −14, −7, 0, 7 and 14, showing model blocks 3 to 7.
		thestats[2].SetUp(posn,3,1f,0);
		posn.X += 7f;
		thestats[3].SetUp(posn,4,1f,0);
		posn.X += 7f;
		thestats[4].SetUp(posn,5,1f,0);
		posn.X += 7f;
		thestats[5].SetUp(posn,6,1f,0);
		posn.X += 7f;
		thestats[6].SetUp(posn,7,1f,0);
	}


	public void SetHelp2Page()
	{
		Vector3 posn;
		
		Clear();

		posn = Vector3.Zero;
		if (SceneTitle.graphics.Screen.Height < 512)
		{
			posn.Z = 15f;
		}
		else
		{
			posn.Z = 13.5f;
		}
		posn.Z = -10f;
		posn.X = -14f;
		thestats[1].SetUp(posn,8,1.5f,0);
		posn.X += 7f;
		thestats[2].SetUp(posn,9,1.5f,0);
		posn.X += 7f;
		thestats[3].SetUp(posn,10,1.5f,0);
		posn.X += 7f;
		thestats[4].SetUp(posn,11,1.5f,0);
		posn.X += 7f;
		thestats[5].SetUp(posn,12,1.5f,0);
	}


	public void Clear()
	{
		int h;
		
		// Resetting to FONT_NUMBERS makes the logo re-choose its animation on the next draw,
		// unless the game really is in that state.
		game_state = eGameState.FONT_NUMBERS;
		
		// The loop starts at 1, so entry 0 keeps whatever active flag the previous page left it
		// with.
		for (h=1;h<MAX_STATS;h++)
		{
			thestats[h].bIsActive = false;
		}
	}

		
	public void RenderSolid()
	{
		int h;
		statitem cur;
		
		for (h=0;h<MAX_STATS;h++)
		{
			cur = thestats[h];
			if (cur.bIsActive)
			{
				cur.RenderSolid();
			}
		}
		
		// Updated after drawing, so a state change is seen by the logo on one RenderSolid call
		// only.
		game_state = SceneTitle.gameState;
	}
	
	public void RenderBlend()
	{
		int h;
		statitem cur;
		
		for (h=0;h<MAX_STATS;h++)
		{
			cur = thestats[h];
			if (cur.bIsActive)
			{
				cur.RenderBlend();
			}
		}
	}
}
}
