// Runs the game as the program does, one AppMain frame at a time, with the stand-in device handed
// its command lines from code and the stand-in speaker's lines caught.
using System.Reflection;
using System.Reflection.Emit;
using Rebel;
using Sce.PlayStation.StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rebel.Tests
{
	public static class Game
	{
		public const string SaveFile = "/Documents/testdata.dat";

		private static StringWriter speaker;

		// A new run of the app: every static as the program starts it, then frames until the front
		// page is up. The save file of the last run is kept only when asked.
		public static void Start(bool keepSave = false)
		{
			// a save queued by the last run lands first: the game saves on pool threads, which a
			// busy test host would otherwise start late
			ThreadPool.SetMinThreads(8, 8);
			Thread.Sleep(300);
			foreach (Type type in typeof(AppMain).Assembly.GetTypes())
			{
				if (!type.IsGenericTypeDefinition && !type.Name.StartsWith("<"))
				{
					Restart(type);
				}
			}
			Device.Hand();
			if (!keepSave)
			{
				File.Delete(SaveFile);
			}
			speaker = new StringWriter();
			Console.SetOut(speaker);

			AppMain.Init();
			RunUntil(() => SceneTitle.lastgameState == eGameState.FRONT_PAGE, 60);
		}

		// clears the type's statics and runs its static constructor again, as a new process would
		private static void Restart(Type type)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// reflection will not run a static constructor twice, a call from IL does
				DynamicMethod rerun = new DynamicMethod("rerun", null, null, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}

		// a new run straight into a round with these power-ups in the slots, past the 1.7 s in
		// which the player cannot move
		public static void StartRound(params PowerupDefs[] powerups)
		{
			Start();
			for (int i = 0; i < powerups.Length; i++)
			{
				SceneTitle.selected_power_ups[i] = (int)powerups[i];
			}
			SceneTitle.done_first_time_page = 1;
			Tap(165, 364);
			Tap(165, 94);
			RunUntil(() => SceneTitle.game_time >= 1.7f, 200);
			Heard();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				AppMain.Frame();
			}
		}

		public static void RunUntil(Func<bool> done, int maxFrames)
		{
			for (int i = 0; i < maxFrames && !done(); i++)
			{
				AppMain.Frame();
			}
			Assert.True(done(), "the game did not get there in " + maxFrames + " frames");
		}

		// Each line is one frame's command, "wait N" N frames; the frames run until all have passed.
		public static void Do(params string[] lines)
		{
			Device.Hand(lines);
			Frames(lines.Sum(line => line.StartsWith("wait ") ? int.Parse(line.Substring(5)) : 1));
		}

		public static void Tap(int x, int y)
		{
			Do("touch " + x + " " + y, "release");
			Frames(1);
		}

		public static void Drag(int fromX, int fromY, int toX, int toY)
		{
			Do("touch " + fromX + " " + fromY, "move " + toX + " " + toY, "release");
			Frames(1);
		}

		// what the speaker said since the last call
		public static string[] Heard()
		{
			string[] lines = speaker.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
			speaker.GetStringBuilder().Clear();
			return lines;
		}
	}
}
