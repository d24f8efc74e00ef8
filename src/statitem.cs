/*
 * Holds one menu display entry. SetUp picks a four-slot block of stats.thestatsmodels, a heading
 * and an animation from the model index. The render passes draw the block's non-BLANK slots: slots
 * 0, 1 and 3 at posn_fudge, and slot 2, the shadow or glow, at posn, which SetUp makes equal.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;



namespace Rebel
{
/// ******** STATS ********


// for drawing 3D objects in the main menu pages

public class statitem
{
	public Vector3 posn;
	public Vector3 posn_fudge;
	public int which;
	public int costume;
	public int anim_num;
	public float angle_y;
	public float my_scale;
	public bool bIsActive;

	public float[] anim_frame = new float[4];		// to give the models some movement

	public statitem()
	{
		bIsActive = false;
	}
	

	public void SetUp(Vector3 start_posn, int which_model, float new_scale, int suit_id)
	{
		posn = start_posn;
		posn_fudge = posn;
		// Sets the block start: model 3 gives index 12. Model 1 gets a random heading, 2 a fixed
		// 60° and animation 257, and 3 and above 50°. Above 7, which covers the gem blocks, the
		// animation is 256.
		which = which_model * 4;
		costume = suit_id;
		anim_num = 0;
		angle_y = 0f;
		my_scale = new_scale;

		if (which_model == 1)
		{
			angle_y = Defs.RANDOM_RANGE(-180f,180f);
		}

		if (which_model == 2)
		{
			angle_y = 60f;
			anim_num = 257;
		}

		if (which_model > 2)
		{
			angle_y = 50f;
		}

		if (which_model > 7)		// is a bonus gem
		{
			anim_num = 256;
		}

		for (int h=0;h<4;h++)
		{
			anim_frame[h] = 0f;
		}

		bIsActive = true;
	}
	
	public void RenderSolid()
	{
		ModelDefs mod;

		/* for logo_01 - make sure animation result is OK when a page is reloaded */
		mod = stats.thestatsmodels[which];
		// The logo re-chooses its animation only while stats.game_state differs from the game
		// state, which holds after stats.Clear until stats.RenderSolid updates it. Frames restart
		// only when the animation number actually changes.
		if (mod == ModelDefs.LOGO_01)
		{
			if (stats.game_state != SceneTitle.gameState)
			{
				int desired_anim = 256;
				if (SceneTitle.gameState != eGameState.FRONT_PAGE)
				{
					desired_anim = 257;
				}

				if (anim_num != desired_anim)
				{
					anim_num = desired_anim;
					for (int h=0;h<4;h++)
					{
						anim_frame[h] = 0f;
					}
				}
			}
		}
		
		if (mod > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn_fudge,angle_y,my_scale,(int)mod,anim_num,ref anim_frame[0]);
		}

		mod = stats.thestatsmodels[which+1];
		if (mod > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn_fudge,angle_y,my_scale,(int)mod,anim_num,ref anim_frame[1]);
		}
	}

	
	public void RenderBlend()
	{
		ModelDefs mod;
		
		mod = stats.thestatsmodels[which+2];
		if (mod > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn,angle_y,my_scale,(int)mod,anim_num,ref anim_frame[2]);
		}

		mod = stats.thestatsmodels[which+3];
		if (mod > ModelDefs.BLANK)
		{
			GameData.DrawModel(posn_fudge,angle_y,my_scale,(int)mod,anim_num,ref anim_frame[3]);
		}
	}


}

}
