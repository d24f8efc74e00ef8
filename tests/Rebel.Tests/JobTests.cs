// One test for each job of the game, driven as a player would through the stand-in device.
// Screen positions are the middles of the buttons that SceneTitle.LoadSprites lays out on the
// 960x544 screen.
using System.Globalization;
using Rebel;
using Xunit;

namespace Rebel.Tests
{
	/// <summary>
	/// Each test begins with Game.Start, which resets every static and deletes the save file unless
	/// keepSave is true, and then plays by screen coordinates. Tests read the game's statics
	/// straight after the taps, so they cannot share a process run with each other; the assembly
	/// turns off parallel tests in Game.cs for this reason.
	/// </summary>
	public class JobTests
	{
		// front page
		const int PlayX = 165, HelpX = 375, SoundX = 585, ControlsX = 795, FrontY = 364;
		// the go-back button that most pages share
		const int BackX = 64, BackY = 480;
		// holding page
		const int HoldPlayX = 165, HoldPlayY = 94, SlotX = 165, SlotY = 294, SuitX = 731, SuitY = 294, ModeX = 731, ModeY = 94;
		// the diamond on the shop pages
		const int DiamondX = 421, DiamondY = 94;
		// the pause button, and the pause page's buttons
		const int PauseX = 928, PauseY = 32, PausePageX = 480, ResumeY = 144, RestartY = 284, QuitY = 424;

		/// <summary>
		/// On a fresh save, the first Play goes through two help pages, and each Back moves one
		/// page on. Once help has been seen, Play leads straight to the holding page. The if
		/// handles both cases, so any test can call this after Start with or without a kept save.
		/// </summary>
		static void ToHoldingPage()
		{
			Game.Tap(PlayX, FrontY);
			if (SceneTitle.gameState == eGameState.HELP_1_PAGE)
			{
				Game.Tap(BackX, BackY);
				Game.Tap(BackX, BackY);
			}
			Assert.Equal(eGameState.HOLDING_PAGE, SceneTitle.gameState);
		}

		[Fact]
		public void Start_LoadsToTheFrontPageWithTheTitleMusic()
		{
			Game.Start();

			Assert.Equal(eGameState.FRONT_PAGE, SceneTitle.gameState);
			// Heard returns everything printed since the last call. Here that is all of Init plus
			// the frames up to the front page, so the title music line only has to be among them.
			Assert.Contains("bgm title_track.mp3 0.70", Game.Heard());
		}

		[Fact]
		public void Help_FirstPlayShowsBothPagesThenHelpReturnsToTheFrontPage()
		{
			Game.Start();

			// On a fresh save, Play first shows both help pages, in order, before the holding
			// page.
			Game.Tap(PlayX, FrontY);
			Assert.Equal(eGameState.HELP_1_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.HELP_2_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.HOLDING_PAGE, SceneTitle.gameState);

			Game.Tap(BackX, BackY);
			// This empties the queue so that only the Help run's sounds are compared: the Help tap
			// and the first Back each give a select, and the Back that leaves help gives the
			// go-back sound.
			Game.Heard();
			// Help from the front page opens HELP_1, the next Back shows HELP_2, and the Back
			// after that returns to the front page instead of going on to the holding page.
			Game.Tap(HelpX, FrontY);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.HELP_2_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.FRONT_PAGE, SceneTitle.gameState);
			Assert.Equal(new[] { "sfx menu_select.wav 1.00", "sfx menu_select.wav 1.00", "sfx menu_goback.wav 1.00" }, Game.Heard());
		}

		[Fact]
		public void SoundOptions_SlidersSetTheVolumesAndBackSavesThem()
		{
			Game.Start();
			Game.Tap(SoundX, FrontY);
			Assert.Equal(eGameState.SFX_OPTIONS_PAGE, SceneTitle.gameState);

			// both buttons start at volume 10, x = 324 + 25 * 10; a step is 25 pixels
			Game.Drag(606, 152, 456, 152);
			Game.Drag(606, 312, 481, 312);

			// The first drag is 150 pixels left, which is six steps of 25, so 10 becomes 4. The
			// second is 125 pixels, which is five steps, so 10 becomes 5.
			Assert.Equal(4, AudioManager.SFX_Volume);
			Assert.Equal(5, AudioManager.BGM_Volume);
			string[] heard = Game.Heard();
			Assert.Contains("sfx gem_to_stash.wav 0.40", heard);
			// The music line is 0.70 × 5/10 = 0.35. The effect line is 4/10 = 0.40.
			Assert.Contains("bgm title_track.mp3 0.35", heard);

			// Back is what saves. The restart with keepSave then proves the two volumes came back
			// from the file and not from leftover statics.
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.FRONT_PAGE, SceneTitle.gameState);
			Game.Start(keepSave: true);
			Assert.Equal(4, AudioManager.SFX_Volume);
			Assert.Equal(5, AudioManager.BGM_Volume);
		}

		[Fact]
		public void ControlOptions_SlidersTiltAndCentreAreSetAndSavedOnBack()
		{
			Game.Start();
			Game.Tap(ControlsX, FrontY);
			Assert.Equal(eGameState.CONTROL_OPTIONS_PAGE, SceneTitle.gameState);

			Game.Drag(321, 86, 396, 86);    // stick size: 5/4 pixel a step from x 164
			Game.Drag(246, 176, 296, 176);  // dead zone: 5 pixels a step
			Game.Drag(321, 356, 271, 356);  // tilt scale
			Game.Drag(388, 266, 458, 266);  // tilt on
			Game.Do("tilt 0.2 -0.3 -1");
			Game.Tap(416, 446);             // take this tilt as the centre

			Assert.Equal(160, InputManager.INPUT_VirtualSize);
			Assert.Equal(20, InputManager.INPUT_VirtualDeadZone);
			Assert.Equal(60, InputManager.INPUT_TiltScale);
			Assert.Equal(1, InputManager.INPUT_Type);
			// The centre is the tilt read at the tap, stored in hundredths: 0.2 gives 20 and -0.3
			// gives -30.
			Assert.Equal(20, InputManager.INPUT_TiltCentreX);
			Assert.Equal(-30, InputManager.INPUT_TiltCentreY);

			Game.Tap(BackX, BackY);
			Game.Start(keepSave: true);
			// Six control values are compared as one array after the restart, so a value that is
			// saved but not loaded shows up as a single mismatch.
			Assert.Equal(new[] { 1, 60, 20, -30, 160, 20 }, new[] { InputManager.INPUT_Type, InputManager.INPUT_TiltScale,
				InputManager.INPUT_TiltCentreX, InputManager.INPUT_TiltCentreY, InputManager.INPUT_VirtualSize, InputManager.INPUT_VirtualDeadZone });
		}

		[Fact]
		public void HoldingPage_LeadsToEachShopToPlayAndBack()
		{
			Game.Start();
			ToHoldingPage();

			// Each shop is opened from the holding page, and one Back from it returns to the
			// holding page.
			Game.Tap(SlotX, SlotY);
			Assert.Equal(eGameState.POWERUP_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Game.Tap(SuitX, SuitY);
			Assert.Equal(eGameState.COSTUME_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Game.Tap(ModeX, ModeY);
			Assert.Equal(eGameState.GAMEMODE_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.HOLDING_PAGE, SceneTitle.gameState);
			Game.Tap(BackX, BackY);
			Assert.Equal(eGameState.FRONT_PAGE, SceneTitle.gameState);

			// Help was already passed in this run, so Play now goes straight to the holding page.
			Game.Tap(PlayX, FrontY);
			Assert.Equal(eGameState.HOLDING_PAGE, SceneTitle.gameState);
			Game.Tap(HoldPlayX, HoldPlayY);
			Assert.Equal(eGameState.PLAYING_PAGE, SceneTitle.gameState);
		}

		[Fact]
		public void PowerupShop_BuysWithEnoughGemsRefusesTooFewAndSlotsAndDrops()
		{
			Game.Start();
			// The gems are set on the static after Start and before any save. Only the bought
			// state that later passes through Back is saved.
			SceneTitle.total_gems = 120;
			ToHoldingPage();
			Game.Tap(SlotX, SlotY);
			Game.Heard();

			// 120 − 100 leaves 20.
			Game.Drag(DiamondX, DiamondY, 725, 114);   // armour 2 costs 100
			Assert.Equal(1, SceneTitle.purchased_power_ups[1]);
			Assert.Equal(20, SceneTitle.total_gems);
			// 200 is more than the 20 left, so nothing is bought, the gems stay the same, and the
			// fail sound plays in place of the buy sound.
			Game.Drag(DiamondX, DiamondY, 815, 114);   // armour 3 costs 200
			Assert.Equal(0, SceneTitle.purchased_power_ups[2]);
			Assert.Equal(20, SceneTitle.total_gems);
			Assert.Equal(new[] { "sfx buy_powerup.wav 1.00", "sfx buy_powerup_fail.wav 1.00" }, Game.Heard());

			// This drags the bought item from the shop onto the first slot. The slot then holds
			// the PowerupDefs value, not the shop index 1.
			Game.Drag(725, 114, SlotX, SlotY);
			Assert.Equal((int)PowerupDefs.SHIELD_HALF, SceneTitle.selected_power_ups[0]);
			Assert.Contains("sfx powerup_in_slot.wav 1.00", Game.Heard());
			Game.Tap(BackX, BackY);
			Game.Start(keepSave: true);
			Assert.Equal((int)PowerupDefs.SHIELD_HALF, SceneTitle.selected_power_ups[0]);

			ToHoldingPage();
			Game.Tap(SlotX, SlotY);
			// Dragging out of the slot to 560,150 empties it, back to 0.
			Game.Drag(SlotX, SlotY, 560, 150);
			Assert.Equal(0, SceneTitle.selected_power_ups[0]);
			Game.Tap(BackX, BackY);
			Game.Start(keepSave: true);
			// All three slots are empty after the restart, yet the purchase and the remaining 20
			// gems stay.
			Assert.Equal(new[] { 0, 0, 0 }, SceneTitle.selected_power_ups);
			Assert.Equal(1, SceneTitle.purchased_power_ups[1]);
			Assert.Equal(20, SceneTitle.total_gems);
		}

		[Fact]
		public void JumpsuitShop_BuysAJumpsuitAndWearsIt()
		{
			Game.Start();
			SceneTitle.total_gems = 60;
			ToHoldingPage();
			Game.Tap(SuitX, SuitY);

			// 60 − 50 leaves 10.
			Game.Drag(DiamondX, DiamondY, 763, 152);   // jumpsuit 2 costs 50
			Assert.Equal(1, SceneTitle.purchased_jumpsuits[1]);
			Assert.Equal(10, SceneTitle.total_gems);
			// Dropping the suit on the slot at 293,294 makes it worn: costume_id becomes 1, the
			// same index as in purchased_jumpsuits.
			Game.Drag(763, 152, 293, 294);             // onto the jumpsuit slot
			Assert.Equal(1, SceneTitle.costume_id);

			Game.Tap(BackX, BackY);
			Game.Start(keepSave: true);
			Assert.Equal(1, SceneTitle.costume_id);
			Assert.Equal(10, SceneTitle.total_gems);
		}

		[Fact]
		public void GameModeShop_BuysAModeAndPlaysIt()
		{
			Game.Start();
			SceneTitle.total_gems = 250;
			ToHoldingPage();
			Game.Tap(ModeX, ModeY);

			Game.Drag(DiamondX, DiamondY, 357, 294);   // the slot that shows the mode is not for sale
			// The gem count staying at 250 shows that no purchase happened.
			Assert.Equal(250, SceneTitle.total_gems);
			// 250 − 200 leaves 50.
			Game.Drag(DiamondX, DiamondY, 731, 434);   // two turrets costs 200
			Assert.Equal(1, SceneTitle.purchased_levels[2]);
			Assert.Equal(50, SceneTitle.total_gems);
			// A tap on a mode that is owned selects it, and level_id takes that row's index, 2.
			Game.Tap(731, 434);
			Assert.Equal(2, SceneTitle.level_id);
			// 50 gems are not enough for this mode, so it stays unbought.
			Game.Drag(DiamondX, DiamondY, 731, 294);   // blue vs red: too few gems left
			Assert.Equal(0, SceneTitle.purchased_levels[1]);

			Game.Tap(BackX, BackY);
			Game.Tap(HoldPlayX, HoldPlayY);
			// The selected mode carries into the round that Play starts.
			Assert.Equal(eGameMode.TWO_TURRETS, SceneTitle.gameMode);
		}

		[Fact]
		public void Round_EnemiesSpawnAndFireUntilThePlayerIsCaptured()
		{
			Game.StartRound();

			// The player never moves, so the round is run until game over, allowing up to 3600
			// frames.
			Game.RunUntil(() => SceneTitle.gameState == eGameState.GAMEOVER_PAGE, 60 * 60);

			string[] heard = Game.Heard();
			// Reaching game over means at least one wave spawned, and one of its turrets fired.
			Assert.True(SceneTitle.wave_id >= 1);
			Assert.Contains(heard, line => line.StartsWith("sfx turret_fire"));
			Assert.Contains("sfx game_over.wav 1.00", heard);
		}

		[Fact]
		public void Pause_ResumesRestartsAndQuits()
		{
			Game.StartRound();

			Game.Tap(PauseX, PauseY);
			Assert.Equal(eGameState.PAUSED_PAGE, SceneTitle.gameState);
			// game_time is read while paused. After 30 more frames it must be the same exact
			// float.
			float paused_at = SceneTitle.game_time;
			Game.Frames(30);
			Assert.Equal(paused_at, SceneTitle.game_time);
			Game.Tap(PausePageX, ResumeY);
			Assert.Equal(eGameState.PLAYING_PAGE, SceneTitle.gameState);

			Game.Tap(PauseX, PauseY);
			Game.Tap(PausePageX, RestartY);
			Assert.Equal(eGameState.PLAYING_PAGE, SceneTitle.gameState);
			// Restart puts game_time back near zero and stays on the playing page.
			Assert.True(SceneTitle.game_time < 0.1f);

			// This waits past 1.7 seconds again, as StartRound does, before the next pause.
			Game.RunUntil(() => SceneTitle.game_time >= 1.7f, 200);
			Game.Tap(PauseX, PauseY);
			// Quit leads to the game-over page, not to the front page.
			Game.Tap(PausePageX, QuitY);
			Assert.Equal(eGameState.GAMEOVER_PAGE, SceneTitle.gameState);
		}

		[Fact]
		public void GameOver_TallyAndBackBankTheGemsAndKeepTheBestScore()
		{
			Game.StartRound();
			SceneTitle.total_gems = 7;
			scores.the_score = 12000;
			// Index 1 of the item counts is the gem pickup count, as TankTests shows; setting it
			// to 3 stands for three gems collected.
			scores.last_play_item_counts[1] = 3;

			Game.Tap(PauseX, PauseY);
			Game.Tap(PausePageX, QuitY);
			Assert.Equal(5, SceneTitle.total_bonus_gems);   // 3 collected, 2 for the score, none for time
			// The 150 frames give the tally time to move the bonus into the stash, which plays its
			// sound at full volume.
			Game.Frames(150);
			Assert.Contains("sfx gem_to_stash.wav 1.00", Game.Heard());
			Game.Tap(BackX, BackY);

			Assert.Equal(eGameState.HOLDING_PAGE, SceneTitle.gameState);
			// 7 + 5 = 12 once the tally is done and Back is tapped.
			Assert.Equal(12, SceneTitle.total_gems);
			Game.Start(keepSave: true);
			Assert.Equal(12, SceneTitle.total_gems);
			// The quit round's 12000 is kept as the best score and survives the restart.
			Assert.Equal(12000, scores.best_scores[0]);
		}

		[Fact]
		public void SaveFile_KeepsTheGameAcrossRunsAndADamagedOneIsIgnored()
		{
			Game.Start();
			SceneTitle.total_gems = 75;
			Game.Tap(SoundX, FrontY);
			Game.Drag(606, 152, 456, 152);
			Game.Tap(BackX, BackY);

			Game.Start(keepSave: true);
			Assert.Equal(75, SceneTitle.total_gems);
			Assert.Equal(4, AudioManager.SFX_Volume);

			// ReadSave reads each int high byte first, so byte 43 is the low byte of int 10.
			// Raising it makes the sum stored in the first int stop matching, and the load falls
			// back to the starting values: 0 gems and volume 10.
			byte[] save = File.ReadAllBytes(Game.SaveFile);
			save[43]++;
			File.WriteAllBytes(Game.SaveFile, save);
			Game.Start(keepSave: true);
			Assert.Equal(0, SceneTitle.total_gems);
			Assert.Equal(10, AudioManager.SFX_Volume);

			// saves in quick succession land one after another, a tenth of a second apart, none
			// fails, and the last one is kept
			Game.Heard();
			// The loop counter is the game's own gem count, so each of the 20 Save calls writes
			// the next value from 21 to 40.
			for (SceneTitle.total_gems = 21; SceneTitle.total_gems <= 40; SceneTitle.total_gems++)
			{
				SceneTitle.theSaveGame.Save();
			}
			// Twenty saves a tenth of a second apart need about 2 seconds, so 3 seconds leaves
			// room for the last one.
			Thread.Sleep(3000);
			Assert.Empty(Game.Heard());
			Game.Start(keepSave: true);
			// The loop ends with total_gems at 41, but its last Save wrote 40, and 40 is what
			// comes back.
			Assert.Equal(40, SceneTitle.total_gems);
		}

		[Theory]
		[InlineData("de-DE", "Spielen")]
		[InlineData("es-ES", null)]
		[InlineData("fr-FR", null)]
		[InlineData("it-IT", null)]
		public void Language_MenusFollowTheSystemLanguage(string culture, string play)
		{
			CultureInfo before = CultureInfo.CurrentCulture;
			try
			{
				// The culture is set only around Start, where the language is chosen. The finally
				// block puts it back even if Start throws, so later tests run in the culture they
				// started with.
				CultureInfo.CurrentCulture = new CultureInfo(culture);
				Game.Start();
			}
			finally
			{
				CultureInfo.CurrentCulture = before;
			}

			string[] expected = culture == "de-DE" ? textdefs.text_de : culture == "es-ES" ? textdefs.text_es : culture == "fr-FR" ? textdefs.text_fr : textdefs.text_it;
			// Assert.Same checks the reference, so cur_text must be the table itself and not a
			// copy. Every culture that is not de, es or fr falls to text_it.
			Assert.Same(expected, textdefs.cur_text);
			// Only German is given a word to check against; for the others, the table identity
			// above is the whole check.
			if (play != null)
			{
				Assert.Equal(play, textdefs.cur_text[(int)etext.PLAY]);
			}
		}
	}
}
