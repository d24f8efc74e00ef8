/*
 * Owns every sound effect and the background track in static slots, indexed by eSfx values and
 * track numbers, which Load fills from application data files. PlaySound scales the requested
 * volume by the user setting, drops quiet requests, and swaps some keys for a randomly picked slot
 * so repeated events vary. It then hands the final key to that slot's SoundResource. Music goes
 * through slot 0 with its own scale and threshold. After ClearSound stops and disposes everything,
 * Load must run again before any sound plays.
 */
namespace Rebel
{
	public static class AudioManager
	{
		/// <summary>
		/// Only the float scale factors SFX_Volumef and BGM_Volumef affect playback in this class.
		/// </summary>
		public static int SFX_Volume = 10;
		public static int BGM_Volume = 10;
		public static float SFX_Volumef = 1.0f;
		public static float BGM_Volumef = 1.0f;

		/// <summary>
		/// There are SND_MAX effect slots indexed by (int)eSfx, so every key given to AddSound or
		/// StopSound must be below SND_MAX.
		/// </summary>
		private static SoundResource[] the_sfx = new SoundResource[(int)eSfx.SND_MAX];
		private static BgmResource[] the_bgm = new BgmResource[4];

		// init
		public static void Load()
		{
			AddSound(eSfx.MENU_SELECT,"/Application/data/sound/menu_select.wav");
			AddSound(eSfx.MENU_GOBACK,"/Application/data/sound/menu_goback.wav");

			AddSound(eSfx.BUY_POWERUP,"/Application/data/sound/buy_powerup.wav");
			AddSound(eSfx.FAIL_BUY_POWERUP,"/Application/data/sound/buy_powerup_fail.wav");
			AddSound(eSfx.SLOT_POWERUP,"/Application/data/sound/powerup_in_slot.wav");

			AddSound(eSfx.GEM_PICKUP,"/Application/data/sound/gem_pickup.wav");
			AddSound(eSfx.GEM_TO_STASH,"/Application/data/sound/gem_to_stash.wav");
			AddSound(eSfx.FLAG_ACTIVATED,"/Application/data/sound/flag_activated.wav");

			AddSound(eSfx.GAME_START,"/Application/data/sound/game_start.wav");
			AddSound(eSfx.GAME_OVER,"/Application/data/sound/game_over.wav");

			// movement
			AddSound(eSfx.PLAYER_RUN_1,"/Application/data/sound/player_run.wav");
			AddSound(eSfx.PLAYER_RUN_2,"/Application/data/sound/player_run_water.wav");

			AddSound(eSfx.HELI_LOOP,"/Application/data/sound/heli_loop.wav");
			AddSound(eSfx.PLANE_LOOP,"/Application/data/sound/plane_loop.wav");

			AddSound(eSfx.AMBI_LOOP,"/Application/data/sound/ambient_loop.wav");

			AddSound(eSfx.ARMOUR_LOST,"/Application/data/sound/armour_lost.wav");
			AddSound(eSfx.POWERUP_RECHARGED,"/Application/data/sound/powerup_recharged.wav");
			AddSound(eSfx.POWERUP_STARTED,"/Application/data/sound/powerup_started.wav");
			AddSound(eSfx.POWERUP_STARTED_GEM,"/Application/data/sound/powerup_gem.wav");
			AddSound(eSfx.POWERUP_STARTED_SLOWDOWN,"/Application/data/sound/powerup_bullet_time.wav");

			// enemies
			AddSound(eSfx.BOMB_EXPLODE,"/Application/data/sound/bomb_explode.wav");			
			AddSound(eSfx.PRISON_BYEBYE,"/Application/data/sound/prison_byebye.wav");

			AddSound(eSfx.CRATE_BOUNCE,"/Application/data/sound/crate_bounce.wav");			
			AddSound(eSfx.CRATE_BYEBYE,"/Application/data/sound/crate_byebye.wav");			
			AddSound(eSfx.BLOCK_BYEBYE,"/Application/data/sound/block_byebye.wav");			
			AddSound(eSfx.JEEP_BYEBYE,"/Application/data/sound/jeep_byebye.wav");			

			AddSound(eSfx.TURRET_FIRE,"/Application/data/sound/turret_fire.wav");			
			AddSound(eSfx.TURRET_FIRE_A,"/Application/data/sound/turret_fire_a.wav");			
			AddSound(eSfx.TURRET_FIRE_B,"/Application/data/sound/turret_fire_b.wav");			
			AddSound(eSfx.TURRET_BYEBYE,"/Application/data/sound/turret_byebye.wav");			
			AddSound(eSfx.TANK_FIRE,"/Application/data/sound/tank_fire.wav");			
			AddSound(eSfx.TANK_FIRE_A,"/Application/data/sound/tank_fire_a.wav");			
			AddSound(eSfx.TANK_FIRE_B,"/Application/data/sound/tank_fire_b.wav");			
			AddSound(eSfx.TANK_BYEBYE,"/Application/data/sound/tank_byebye.wav");			

			AddSound(eSfx.HELI_FIRE,"/Application/data/sound/heli_fire.wav");			
			AddSound(eSfx.HELI_BYEBYE,"/Application/data/sound/heli_byebye.wav");			

			AddSound(eSfx.PLANE_FIRE,"/Application/data/sound/plane_fire.wav");			
			AddSound(eSfx.PLANE_BYEBYE,"/Application/data/sound/plane_byebye.wav");			
			AddSound(eSfx.PLANE_TARGET_WARNING,"/Application/data/sound/plane_target_warning.wav");

			AddBgm(0,"/Application/data/sound/title_track.mp3");
		}
	
		public static void AddSound(eSfx key, string filePath)
		{
			the_sfx[(int)key] = new SoundResource(filePath);
		}

		public static void ClearSound()
		{
			StopSound();

			// clear sfx
			for(int i=0;i<(int)eSfx.SND_MAX;i++)
			{
				SoundResource sfx = the_sfx[i];
				if (sfx != null)
				{
					sfx.Stop();
					sfx.Dispose();
					the_sfx[i] = null;
				}
			}

			// clear bgm
			BgmResource bgm = the_bgm[0];
			if (bgm != null)
			{
				bgm.Stop();
				bgm.Dispose();
				the_bgm[0] = null;
			}
		}

		public static void PlaySound(eSfx key, bool check_playing = false, float volume = 1.0f, float pan = 0.0f)
		{
			// Keys at or below 0 are ignored, so slot 0 is never played through here.
			if ((int)key <= 0)
			{
				return;
			}

			// scale
			volume = volume * SFX_Volumef;

			// check low settings
			if (volume < 0.1f)
			{
				// Requests below 0.1 after scaling are dropped; for example, 1.0 with SFX_Volumef
				// 0.05 gives 0.05 and nothing plays.
				return;
			}


			// use a random one of the specific sfx
			switch (key)
			{
			// Each of these keys is swapped for a slot from PRISON_BYEBYE up to SND_MAX, picked by
			// Defs.RANDOM_RANGE and truncated to an integer. All these events share one pool of sounds, so the key passed in only
			// decides that a pick happens.
			case eSfx.PRISON_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.BLOCK_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.JEEP_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.TURRET_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.TANK_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.HELI_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;
			case eSfx.PLANE_BYEBYE:
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.PRISON_BYEBYE,(float)eSfx.SND_MAX);
				break;

			// The three turret fire slots are stopped before one is picked, so only one turret
			// shot sounds at a time; tank fire does the same with its three slots.
			case eSfx.TURRET_FIRE:
				StopSound ((int)eSfx.TURRET_FIRE);
				StopSound ((int)eSfx.TURRET_FIRE_A);
				StopSound ((int)eSfx.TURRET_FIRE_B);
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.TURRET_FIRE,(float)eSfx.TANK_FIRE);
				break;
			case eSfx.TANK_FIRE:
				StopSound ((int)eSfx.TANK_FIRE);
				StopSound ((int)eSfx.TANK_FIRE_A);
				StopSound ((int)eSfx.TANK_FIRE_B);
				key = (eSfx)(int)Defs.RANDOM_RANGE((float)eSfx.TANK_FIRE,(float)eSfx.HELI_FIRE);
				break;
			// These keys play as given; listing them here changes nothing.
			case eSfx.TANK_FIRE_A:
			case eSfx.TANK_FIRE_B:
			case eSfx.HELI_FIRE:
			case eSfx.PLANE_FIRE:
			case eSfx.CRATE_BOUNCE:
			case eSfx.CRATE_BYEBYE:
			case eSfx.BOMB_EXPLODE:
				break;
			}

			// get proper sound instance
			SoundResource sfx = the_sfx[(int)key];
			// Both the lookup and the Play call use the replaced key, so SoundResource's
			// playback-rate rule follows the slot that actually plays.
			if (sfx != null)
			{
				sfx.Play(key,check_playing,volume,pan);
			}
		}

		/// <summary>
		/// There is no range check here, so key must be 0 to 39.
		/// </summary>
		public static void StopSound(int key)
		{
			// get proper sound instance
			SoundResource sfx = the_sfx[key];
			if (sfx != null)
			{
				sfx.Stop();
			}
		}

		public static void StopSound()
		{
			// stop all sfx
			for(int i=0;i<(int)eSfx.SND_MAX;i++)
			{
				SoundResource sfx = the_sfx[i];
				if (sfx != null)
				{
					sfx.Stop();
				}
			}
		}

		public static void AddBgm(int key, string filePath)
		{
			the_bgm[key] = new BgmResource(filePath);
		}

		/// <summary>
		/// Music is scaled by 0.7 and then by BGM_Volumef before the 0.1 cut-off. For example,
		/// volume 1.0 with BGM_Volumef 0.1 gives 0.07 and nothing starts. The track played is the
		/// one loaded in slot 0.
		/// </summary>
		public static void PlayBgm(int key, float volume = 1.0f)
		{
			volume = volume * 0.7f;

			// scale
			volume = volume * BGM_Volumef;

			// check low settings
			if (volume < 0.1f)
			{
				return;
			}

			BgmResource bgm = the_bgm[0];
			if (bgm != null)
			{
				bgm.Play(volume);
			}
		}

		/// <summary>
		/// Stops the track in slot 0.
		/// </summary>
		public static void StopBgm(int key)
		{
			BgmResource bgm = the_bgm[0];
			if (bgm != null)
			{
				bgm.Stop();
			}
		}
		
		/// <summary>
		/// Uses the same 0.7 and BGM_Volumef scaling as PlayBgm but has no cut-off, so a playing
		/// track can be turned below 0.1 without stopping.
		/// </summary>
		public static void SetBgmVolume(float volume = 1.0f)
		{
			volume = volume * 0.7f;

			// scale
			volume = volume * BGM_Volumef;

			BgmResource bgm = the_bgm[0];
			if (bgm != null)
			{
				bgm.SetVolume(volume);
			}
		}



	
	}
}
