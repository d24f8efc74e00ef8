// The rules that the jobs rest on, part by part, called on the running game.
using Rebel;
using Sce.PlayStation.Core;
using Xunit;

namespace Rebel.Tests
{
	/// <summary>
	/// These tests read and write the save file directly, as 64 ints of four bytes each, high byte
	/// first.
	/// </summary>
	public class StorageTests
	{
		static int[] ReadSave()
		{
			// The game saves on pool threads, so this waits up to 100 × 10 ms for the file to
			// appear.
			for (int i = 0; i < 100 && !File.Exists(Game.SaveFile); i++)
			{
				Thread.Sleep(10);
			}
			byte[] b = File.ReadAllBytes(Game.SaveFile);
			int[] data = new int[64];
			for (int h = 0; h < 64; h++)
			{
				// int h is built from bytes 4h to 4h+3, high byte first. For example, 00 00 01 F4
				// gives 500. A file shorter than 256 bytes would make this indexing throw.
				data[h] = (b[h * 4] << 24) | (b[h * 4 + 1] << 16) | (b[h * 4 + 2] << 8) | b[h * 4 + 3];
			}
			return data;
		}

		// writes the values with the checksum that storage expects in the first int
		static void WriteSave(int[] data)
		{
			// The first int is the sum of the other 63. LINQ's int Sum is checked, so a sum that
			// overflows would throw instead of wrapping.
			data[0] = data.Skip(1).Sum();
			// This is the inverse of ReadSave, giving 64 ints × 4 = 256 bytes with the high byte
			// first.
			File.WriteAllBytes(Game.SaveFile, data.SelectMany(v => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }).ToArray());
		}

		[Fact]
		public void AFileOfAnotherVersionIsIgnored()
		{
			Game.Start();
			int[] data = ReadSave();
			data[10] = 500;     // gems
			data[9] = 235;      // version
			// The checksum is correct here, yet the gems are not loaded, so the version is checked
			// separately from the sum.
			WriteSave(data);

			Game.Start(keepSave: true);
			Assert.Equal(0, SceneTitle.total_gems);

			// With version 236 and the same checksum rule, the 500 gems load.
			data[9] = 236;
			WriteSave(data);
			Game.Start(keepSave: true);
			Assert.Equal(500, SceneTitle.total_gems);
		}

		[Fact]
		public void LoadedValuesOutOfRangeAreClamped()
		{
			Game.Start();
			int[] data = ReadSave();
			data[1] = 15;       // sfx volume
			data[2] = -3;       // music volume
			data[3] = 7;        // input type
			data[10] = -5;      // gems
			data[11] = -2;      // first power-up slot
			data[17 + 20] = 0;  // the first jumpsuit
			// WriteSave recomputes the sum, so only the range checks can reject these values.
			// Index 17 + 20 = 37 holds the first entry of purchased_jumpsuits.
			WriteSave(data);

			Game.Start(keepSave: true);
			// Each value is clamped into its range: 15 becomes 10, -3 becomes 0, 7 becomes 2, -5
			// gems become 0, slot -2 becomes 0, and the first jumpsuit becomes 1 again.
			Assert.Equal(10, AudioManager.SFX_Volume);
			Assert.Equal(0, AudioManager.BGM_Volume);
			Assert.Equal(2, InputManager.INPUT_Type);
			Assert.Equal(0, SceneTitle.total_gems);
			Assert.Equal(0, SceneTitle.selected_power_ups[0]);
			Assert.Equal(1, SceneTitle.purchased_jumpsuits[0]);
			// The float effect volume follows the clamped 10, giving 1.0.
			Assert.Equal(1.0f, AudioManager.SFX_Volumef);
		}
	}

	public class PlayerTests
	{
		[Fact]
		public void TheStrongestChargedShieldAbsorbsAHitThenTheNextIsACapture()
		{
			Game.Start();
			// The quarter shield goes in slot 0, slot 1 stays empty, and the full shield goes in
			// slot 2. The first hit uses the full shield, which then starts its 20 recharge while
			// slot 0 stays charged.
			SceneTitle.selected_power_ups[0] = (int)PowerupDefs.SHIELD_QUARTER;
			SceneTitle.selected_power_ups[2] = (int)PowerupDefs.SHIELD_FULL;
			player p = SceneTitle.thePlayer;

			Assert.Equal(0, p.TryToRecapture());
			Assert.Equal(new[] { 0f, 0f, 20f }, p.cur_recharge.Take(3));
			Assert.Contains("sfx armour_lost.wav 1.00", Game.Heard());
			// This call comes right after a hit, so nothing happens and slot 0 is not used.
			Assert.Equal(0, p.TryToRecapture());    // invincible for a while
			Assert.Equal(0f, p.cur_recharge[0]);

			// Clearing the timer makes the next call a real hit. Slot 0 takes it and starts its 30
			// recharge.
			p.invincible_timer = 0;
			Assert.Equal(0, p.TryToRecapture());
			Assert.Equal(30f, p.cur_recharge[0]);
			p.invincible_timer = 0;
			// Both slots are recharging now, so the hit is a capture: 1 is returned, recaptured
			// counts 1, and the captured animation starts.
			Assert.Equal(1, p.TryToRecapture());
			Assert.Equal(1, SceneTitle.recaptured);
			Assert.Equal((int)PlayerDefs.CAPTURED_01, p.anim_num);
		}

		[Fact]
		public void ASlotRechargesOnceItsTimeHasRun()
		{
			Game.Start();
			player p = SceneTitle.thePlayer;
			SceneTitle.game_time = 2;
			SceneTitle.update_dT = 10;
			// With update_dT at 10, the 15 of recharge becomes 5 after one Update. After the
			// second Update it stops at 0 and does not go to -5.
			p.cur_recharge[1] = 15;
			Game.Heard();

			p.Update();
			Assert.Equal(5f, p.cur_recharge[1]);
			Assert.Empty(Game.Heard());
			p.Update();
			p.Update();
			Assert.Equal(0f, p.cur_recharge[1]);
			// The recharged sound is heard once, on the Update that reaches 0. The third Update,
			// already at 0, does not play it again.
			Assert.Equal(new[] { "sfx powerup_recharged.wav 1.00" }, Game.Heard());
		}

		[Fact]
		public void SpeedPowerupsInTheSlotsAddUp()
		{
			Game.Start();
			SceneTitle.selected_power_ups[0] = (int)PowerupDefs.SPEED_PARTIAL;
			SceneTitle.selected_power_ups[1] = (int)PowerupDefs.SPEED_FULL;
			SceneTitle.selected_power_ups[2] = (int)PowerupDefs.SPEED_TURBO;

			// Clear recomputes speeder from the three slots. Partial, full and turbo together give
			// 6.5.
			SceneTitle.thePlayer.Clear();
			Assert.Equal(6.5f, SceneTitle.thePlayer.speeder);
		}

		[Fact]
		public void HudSlotsStartTheirPowerupsAndNotWhileRecharging()
		{
			Game.StartRound(PowerupDefs.DECOY_QUARTER, PowerupDefs.INVULNERABLE_QUARTER, PowerupDefs.STOP_FULL);

			// The three HUD slots sit at x 400, 480 and 560, from left to right.
			Game.Tap(400, 488);
			Game.Tap(480, 488);
			Game.Tap(560, 488);
			// Each power-up plays its own start sound. Only lines containing "powerup" are
			// compared, because other sounds can play in the same frames.
			Assert.Equal(new[] { "sfx powerup_started.wav 1.00", "sfx powerup_gem.wav 1.00", "sfx powerup_bullet_time.wav 1.00" },
				Game.Heard().Where(line => line.Contains("powerup")));
			Assert.True(SceneTitle.thePlayer.decoy_timer > 2.5f);
			Assert.True(SceneTitle.thePlayer.slowdown_timer > 4.5f);
			Assert.Equal(new[] { 30f, 30f, 20f }, SceneTitle.thePlayer.max_recharge.Take(3));

			// Slot 0 is now recharging, so the tap starts nothing and no power-up sound is heard.
			Game.Tap(400, 488);
			Assert.DoesNotContain(Game.Heard(), line => line.Contains("powerup"));
		}

		[Fact]
		public void ThePlayerMovesByPadStickTouchAndTilt()
		{
			Game.StartRound();
			player p = SceneTitle.thePlayer;

			Vector3 from = p.my_posn;
			// Do gives each command line one frame and gives "wait 20" twenty frames, so 1 + 20 +
			// 1 = 22 frames run.
			Game.Do("pad right", "wait 20", "pad");
			Assert.True(p.my_posn.X > from.X + 1);
			// The angle is compared to one decimal place.
			Assert.Equal(90f, p.angle_y, 1);   // still sliding right once the pad is let go

			from = p.my_posn;
			Game.Do("stick 0 -1", "wait 20", "stick 0 0");
			Assert.True(p.my_posn.Z < from.Z - 1);

			from = p.my_posn;
			// The finger is dragged 100 pixels to the left of where it touched.
			Game.Do("touch 480 272", "move 380 272", "wait 20", "release");
			Assert.True(p.my_posn.X < from.X - 1);

			from = p.my_posn;
			// Type 1 is the one the control options test set with the tilt-on drag, so tilt now
			// moves the player.
			InputManager.INPUT_Type = 1;
			Game.Do("tilt 0 0.5 0", "wait 20", "tilt 0 0 0");
			Assert.True(p.my_posn.Z < from.Z - 1);
		}
	}

	public class BulletTests
	{
		/// <summary>
		/// This builds a tank that is never spawned, so it only serves as the bullets' shooter.
		/// </summary>
		static tankclass Shooter()
		{
			tankclass shooter = new tankclass();
			shooter.Clear(TankDefs.TURRET_01);
			return shooter;
		}

		[Fact]
		public void ThePoolHoldsAHundredBullets()
		{
			Game.Start();
			tankclass shooter = Shooter();

			for (int i = 0; i < 100; i++)
			{
				Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.TURRET_01_BULLET, 0));
			}
			// The 101st spawn returns 0. Clear frees every bullet, and the next spawn then
			// succeeds.
			Assert.Equal(0, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.TURRET_01_BULLET, 0));

			SceneTitle.theBullets.Clear();
			Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.TURRET_01_BULLET, 0));
		}

		[Fact]
		public void MissilesStopAtTheCapButOtherBulletsDoNot()
		{
			Game.Start();
			tankclass shooter = Shooter();

			Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.HELI_01_BULLET, 0));
			Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.HELI_02_BULLET, 0));
			// With the starting cap, two missiles go out and a third is refused, while a tank
			// bullet is still accepted.
			Assert.Equal(0, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.HELI_01_BULLET, 0));
			Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.TANK_01_BULLET, 0));

			bullets.missile_cap = 3;
			// Raising missile_cap to 3 lets the third missile out.
			Assert.Equal(1, bullets.Spawn(Vector3.Zero, 0, shooter, BulletDefs.HELI_01_BULLET, 0));
		}

		[Fact]
		public void ABulletThatReachesThePlayerCapturesHim()
		{
			Game.StartRound();
			Vector3 beside = SceneTitle.thePlayer.my_posn;
			beside.X += 2;

			// The bullet starts 2 units from the player along X, and 20 frames give it time to
			// reach him.
			bullets.Spawn(beside, -90, Shooter(), BulletDefs.TURRET_01_BULLET, 0);
			Game.Frames(20);

			Assert.True(SceneTitle.recaptured > 0);
		}
	}

	public class TankTests
	{
		[Fact]
		public void SpawnsAreCountedByRankAndBlueVsRedEvensTheTeams()
		{
			Game.Start();
			tanks.Spawn(TankDefs.TURRET_01, 0, 0, 0.4f, 0.9f, 0, Vector3.Zero);
			tanks.Spawn(TankDefs.JEEP_01, 0, 0, 0.4f, 0.9f, 0, Vector3.Zero);
			// The two spawns of different kinds add up to 4 in this count.
			Assert.Equal(4, tanks.active_tanks_3);

			SceneTitle.gameMode = eGameMode.BLUE_VS_RED;
			Vector3 at = Vector3.Zero;
			tanks.Spawn(TankDefs.TANK_01, 0, 0, 0.4f, 0.9f, 0, Vector3.Zero);
			Assert.Equal(0, tanks.FindTarget(TankDefs.TANK_01, ref at));
			// After a TANK_01 is spawned, FindTarget finds nothing for TANK_01 and finds one
			// target for TANK_02.
			Assert.Equal(1, tanks.FindTarget(TankDefs.TANK_02, ref at));
		}

		[Fact]
		public void ThePlayerCollectsGemsIsStoppedByBlocksAndCaughtByTanks()
		{
			Game.StartRound();
			SceneTitle.game_time = 0;   // no crate drop: they are on the ground at once
			// The gem is placed at x 20, the block at 25 and the tank at 30, all on the X axis.
			tanks.Spawn(TankDefs.BONUS_GEM_01, 0, 0, 0, 0, 1, new Vector3(20, 0, 0));
			tanks.Spawn(TankDefs.BLOCK_01, 0, 0, 0, 0, 1, new Vector3(25, 0, 0));
			tanks.Spawn(TankDefs.TANK_01, 0, 0, 0, 0, 1, new Vector3(30, 0, 0));
			Vector3 push = Vector3.Zero;
			Vector3 at = new Vector3(20.5f, 0, 0);

			// Touching the gem returns 0 like empty ground, but it counts one gem, adds 10 to the
			// score and plays the pickup sound. A second touch in the same place also returns 0.
			Assert.Equal(0, tanks.TankCollision(ref at, ref push, 0.4f, -9, -1));
			Assert.Equal(1, scores.last_play_item_counts[1]);
			Assert.Equal(10, scores.the_score);
			Assert.Contains("sfx gem_pickup.wav 1.00", Game.Heard());
			Assert.Equal(0, tanks.TankCollision(ref at, ref push, 0.4f, -9, -1));

			at = new Vector3(25.5f, 0, 0);
			// The results are 2 for the block, 1 for the tank, and 0 at 35, where nothing is near.
			Assert.Equal(2, tanks.TankCollision(ref at, ref push, 0.4f, -9, -1));
			at = new Vector3(30.5f, 0, 0);
			Assert.Equal(1, tanks.TankCollision(ref at, ref push, 0.4f, -9, -1));
			at = new Vector3(35, 0, 0);
			Assert.Equal(0, tanks.TankCollision(ref at, ref push, 0.4f, -9, -1));
		}

		[Fact]
		public void TanksPushEachOtherApart()
		{
			Game.Start();
			tanks.Spawn(TankDefs.TANK_01, 0, 0, 0, 0, 1, new Vector3(10, 0, 0));
			Vector3 at = new Vector3(10.5f, 0, 0);
			Vector3 push = Vector3.Zero;

			Assert.Equal(1, tanks.TankCollision(ref at, ref push, 1.0f, 0, -1));
			// The test point is 0.5 to the +X side of the tank at 10, so the push points to +X,
			// away from it.
			Assert.True(push.X > 0);
		}

		[Fact]
		public void KillsByAnotherTanksFireScoreMoreForEachKillOfTheSameShooter()
		{
			Game.Start();
			scores.the_score = 0;
			tankclass shooter = new tankclass();
			shooter.Clear(TankDefs.TANK_01);
			// The damage passed below equals the turret's full health, so each hit destroys its
			// target.
			int health = miketankbits.the_tank_defs[(int)TankDefs.TURRET_01].health;
			tanks.Spawn(TankDefs.TURRET_01, 0, 0, 0, 0, 1, new Vector3(5, 0, 5));
			tanks.Spawn(TankDefs.TURRET_01, 0, 0, 0, 0, 1, new Vector3(-5, 0, 5));

			Assert.Equal(1, tanks.BulletCollision(new Vector3(5, 0, 5), 0.5f, shooter, 1, 0, health));
			// The first kill by this shooter scores 200. The second kill by the same shooter adds
			// 400, reaching 600.
			Assert.Equal(200, scores.the_score);
			Assert.Equal(1, tanks.BulletCollision(new Vector3(-5, 0, 5), 0.5f, shooter, 1, 0, health));
			Assert.Equal(600, scores.the_score);
			// The first turret is already destroyed, so a hit at its spot finds nothing.
			Assert.Equal(0, tanks.BulletCollision(new Vector3(5, 0, 5), 0.5f, shooter, 1, 0, health));
		}

		[Fact]
		public void InBlueVsRedATeamsOwnFireDoesNoHarm()
		{
			Game.Start();
			SceneTitle.gameMode = eGameMode.BLUE_VS_RED;
			tankclass shooter = new tankclass();
			shooter.Clear(TankDefs.TANK_01);
			tanks.Spawn(TankDefs.TURRET_01, 0, 0, 0, 0, 1, new Vector3(5, 0, 5));
			tanks.Spawn(TankDefs.TURRET_01, 0, 0, 0, 0, 1, new Vector3(-5, 0, 5));   // a blue one, the reds being ahead
			Vector3 at = Vector3.Zero;
			// The second turret was spawned on the blue side, so TURRET_02 has one target.
			Assert.Equal(1, tanks.FindTarget(TankDefs.TURRET_02, ref at));

			Assert.Equal(0, tanks.BulletCollision(new Vector3(5, 0, 5), 0.5f, shooter, 1, 0, 1000));
			// With damage 1000, the TANK_01 shooter's hit on the first turret returns 0 and its
			// hit on the second returns 1.
			Assert.Equal(1, tanks.BulletCollision(new Vector3(-5, 0, 5), 0.5f, shooter, 1, 0, 1000));
		}
	}

	public class PathTests
	{
		[Fact]
		public void InsideTestFollowsTheIslandOutline()
		{
			pathitem square = new pathitem();
			// The four corners at ±500 give an outline whose edges, as the assertions show, lie
			// between 9.9 and 10.1 from the centre.
			square.BuildFromModel(new float[] { -500, 0, -500, 500, 0, -500, 500, 0, 500, -500, 0, 500 }, 1.0f, 0.0f);

			Assert.Equal(1, square.TestInside(new Vector3(0, 0, 0)));
			Assert.Equal(1, square.TestInside(new Vector3(9.9f, 0, -9.9f)));
			Assert.Equal(0, square.TestInside(new Vector3(10.1f, 0, 0)));
			Assert.Equal(0, square.TestInside(new Vector3(0, 0, -10.1f)));
		}

		[Fact]
		public void EveryIslandHoldsItsCentreAndNotTheSeaFarOut()
		{
			pathcontain paths = new pathcontain();
			for (int island = 0; island < 3; island++)
			{
				// Each of the three islands is selected in turn, and its origin and a point 100
				// units out along Z are tested.
				paths.SetIsland(island);
				Assert.Equal(1, paths.TestInside(Vector3.Zero));
				Assert.Equal(0, paths.TestInside(new Vector3(0, 0, 100)));
			}
		}
	}

	public class AudioTests
	{
		[Fact]
		public void QuietRequestsAreDroppedAndMusicIsScaledFirst()
		{
			Game.Start();
			Game.Heard();

			AudioManager.SFX_Volumef = 0.05f;
			AudioManager.PlaySound(eSfx.MENU_SELECT);
			// 0.05 is dropped and 0.1 is played, printed as 0.10.
			Assert.Empty(Game.Heard());
			AudioManager.SFX_Volumef = 0.1f;
			AudioManager.PlaySound(eSfx.MENU_SELECT);
			Assert.Equal(new[] { "sfx menu_select.wav 0.10" }, Game.Heard());

			AudioManager.StopBgm(0);
			AudioManager.BGM_Volumef = 0.1f;
			AudioManager.PlayBgm(0, 1);
			// The music is scaled before the check: 0.1 × 0.70 = 0.07 is dropped, while 0.2 × 0.70
			// = 0.14 plays.
			Assert.Empty(Game.Heard());
			AudioManager.BGM_Volumef = 0.2f;
			AudioManager.PlayBgm(0, 1);
			AudioManager.BGM_Volumef = 0.1f;
			AudioManager.SetBgmVolume(1);
			// SetBgmVolume still prints 0.07, so lowering the volume of music that is already
			// playing is not dropped.
			Assert.Equal(new[] { "bgm title_track.mp3 0.14", "bgm title_track.mp3 0.07" }, Game.Heard());
		}

		[Fact]
		public void DestructionAndShotSoundsArePickedFromTheirPools()
		{
			Game.Start();
			Game.Heard();
			for (int i = 0; i < 40; i++)
			{
				AudioManager.PlaySound(eSfx.TANK_BYEBYE);
				AudioManager.PlaySound(eSfx.TURRET_FIRE);
			}
			string[] heard = Game.Heard();

			string[] byebye = heard.Where(line => line.Contains("byebye")).Distinct().ToArray();
			string[] shots = heard.Where(line => line.Contains("fire")).Distinct().ToArray();
			Assert.True(byebye.Length > 1);
			Assert.All(byebye, line => Assert.Matches("^sfx (prison|block|jeep|turret|tank|heli|plane)_byebye.wav 1.00$", line));
			Assert.True(shots.Length > 1);
			Assert.All(shots, line => Assert.Matches("^sfx turret_fire(_a|_b)?.wav 1.00$", line));
			// 40 calls of each sound give 80 lines, so none is dropped. Each pool still shows more
			// than one file.
			Assert.Equal(80, heard.Length);
		}
	}

	public class CameraTests
	{
		[Fact]
		public void TheFrustumHoldsThePlayersSurroundingsAndNotTheFarField()
		{
			Game.StartRound();
			Vector3 player = SceneTitle.thePlayer.my_posn;

			// A sphere of radius 1.5 at the player and one at 15,0,10 from him are inside the
			// frustum. Spheres 200 units away on either X or Z side are outside.
			Assert.Equal(1, GameData.TestSphereInFrustrum(player, 1.5f));
			Assert.Equal(1, GameData.TestSphereInFrustrum(player + new Vector3(15, 0, 10), 1.5f));
			Assert.Equal(0, GameData.TestSphereInFrustrum(player + new Vector3(200, 0, 0), 1.5f));
			Assert.Equal(0, GameData.TestSphereInFrustrum(player + new Vector3(-200, 0, 0), 1.5f));
			Assert.Equal(0, GameData.TestSphereInFrustrum(player + new Vector3(0, 0, -200), 1.5f));
			Assert.Equal(0, GameData.TestSphereInFrustrum(player + new Vector3(0, 0, 200), 1.5f));
		}
	}

	public class Graphics2DTests
	{
		[Fact]
		public void AHiddenSpriteIsDrawnOnlyWhenForced()
		{
			Game.Start();
			Sprite sprite = new Sprite(new Sce.PlayStation.Core.Graphics.Texture2D(64, 64, false, Sce.PlayStation.Core.Graphics.PixelFormat.Rgba), 0, 0, 64, 64, 10, 20, 0);
			sprite.ScaleX = 2;

			// ScaleX shows whether a draw ran: it stays 2 when the fourth argument is 0 and
			// becomes 1 when the fourth argument is 1.
			Graphics2D.DrawSprite(sprite, 0, 0, 0, 1);
			Assert.Equal(2, sprite.ScaleX);
			Graphics2D.DrawSprite(sprite, 0, 0, 1, 1);
			Assert.Equal(1, sprite.ScaleX);
		}
	}
}
