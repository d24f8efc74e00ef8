/*
 * Saves and restores settings, purchases and best scores as one 256-byte block of 64 big-endian
 * 32-bit ints, with word 0 a checksum of words 1–63. Save packs the current static game state
 * under a lock and queues a pool worker. Workers run one at a time in ticket order, writing a temp
 * file and then replacing the save file. Load recovers a leftover temp file, checks checksum and
 * version before copying values back, and writes a fresh save when none exists. Check clamps
 * values before saving and after loading.
 */
using System;

using System.Linq;


using System.IO;
using System.Threading;

using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.Model;



namespace Rebel
{
/// ******** STORAGE ********


public class storage
{
	const int SAVE_GAME_SIZE = 256;
	
	/// <summary>
	/// save_start_id counts save workers started and save_done_id counts those finished.
	/// </summary>
	int save_start_id, save_done_id;


	/// <summary>
	/// Word layout: 0 is the checksum, 1–8 audio and input settings, 9 the version, and 10–16 gems,
	/// selected power-ups, costume, level and first-time flag. From 17 come purchases, then best
	/// scores. Load and Save must keep the same order.
	/// </summary>
	int [] iData = new int[64];			// data block for save and restore
	byte [] bData = new byte[SAVE_GAME_SIZE];

	const string SAVE_FILE = "/Documents/testdata.dat";
	const string TEMP_FILE = "/Documents/temp.dat";
	
	const int VERSION_NUM = 236;


	public storage()
	{
		ThreadPool.QueueUserWorkItem(this.Kicker);
		
	}


	public void Load()
	{
		long loadlen;


		// A temp file without a save file means a worker deleted the old save but had not yet
		// renamed the new one, so the temp copy is promoted.
		if ((!File.Exists(SAVE_FILE)) && (File.Exists(TEMP_FILE)))
		{
			File.Move(TEMP_FILE,SAVE_FILE);
		}


		if (File.Exists(SAVE_FILE))
		{
			using (FileStream mystream = File.Open(SAVE_FILE,FileMode.Open))
			{
				if (mystream != null)
				{
					loadlen = mystream.Length;
					// Only 256 bytes are used, and a shorter file leaves the rest of bData as it
					// was.
					if (loadlen > SAVE_GAME_SIZE) {loadlen = SAVE_GAME_SIZE;}

					mystream.Read(bData,0,(int)loadlen);

					mystream.Close();
				

					int h;
					int csum = 0;

					for (h=0;h<64;h++)
					{
						// Big-endian reassembly turns bytes 00 00 01 02 into 258. A top byte of
						// 0x80 or more gives a negative int, matching how Save split it.
						iData[h] = (bData[h*4] << 24) +
								(bData[h*4+1] << 16) +
								(bData[h*4+2] << 8) +
								(bData[h*4+3]);
							
						if (h > 0)
						{
							csum += iData[h];
						}
					}


					// check if data is ok
					if (csum.GetHashCode() != iData[0])
					{
						// Int32.GetHashCode returns the value itself, so the test compares the
						// wrapped sum of words 1–63 with word 0. A mismatch leaves all state
						// untouched.
						return;
					}
					
					
					// Power-ups are cleared before the version test, so a save from another
					// version still resets them while loading nothing else.
					SceneTitle.ClearPowerups();


					if (VERSION_NUM != iData[9])
					{
						return;
					}
					
					AudioManager.SFX_Volume = iData[1];
					AudioManager.BGM_Volume = iData[2];
					InputManager.INPUT_Type = iData[3];
					InputManager.INPUT_TiltScale = iData[4];
					InputManager.INPUT_TiltCentreX = iData[5];
					InputManager.INPUT_TiltCentreY = iData[6];
					InputManager.INPUT_VirtualSize = iData[7];
					InputManager.INPUT_VirtualDeadZone = iData[8];

					SceneTitle.total_gems = iData[10];
					SceneTitle.selected_power_ups[0] = iData[11];
					SceneTitle.selected_power_ups[1] = iData[12];
					SceneTitle.selected_power_ups[2] = iData[13];
					SceneTitle.costume_id = iData[14];
					SceneTitle.level_id = iData[15];
					
					SceneTitle.done_first_time_page = iData[16];
					// j walks the purchase sections by their MAX_ sizes. Changing a size or the
					// order shifts every later field for existing saves.
					int j = 17;
					
					for (h=0;h<SceneTitle.MAX_POWERUPS_TO_BUY;h++)
					{
						SceneTitle.purchased_power_ups[h] = iData[j+h];
					}
					j+=SceneTitle.MAX_POWERUPS_TO_BUY;
					for (h=0;h<SceneTitle.MAX_JUMPSUITS_TO_BUY;h++)
					{
						SceneTitle.purchased_jumpsuits[h] = iData[j+h];
					}
					j+=SceneTitle.MAX_JUMPSUITS_TO_BUY;
					
					for (h=0;h<SceneTitle.MAX_LEVELS_TO_BUY;h++)
					{
						SceneTitle.purchased_levels[h] = iData[j+h];
					}
					j+=SceneTitle.MAX_LEVELS_TO_BUY;
				
					for (h=0;h<SceneTitle.MAX_SLOTS_TO_BUY;h++)
					{
						SceneTitle.purchased_slots[h] = iData[j+h];
					}
					j+=SceneTitle.MAX_SLOTS_TO_BUY;

					
					for (h=0;h<scores.BEST_SCORES;h++)
					{
						scores.best_scores[h] = iData[j+h];
					}
					j+=scores.BEST_SCORES;

					Check();
					// Stored volumes run 0–10 and become 0.0–1.0 floats.
					AudioManager.SFX_Volumef = AudioManager.SFX_Volume * 0.1f;
					AudioManager.BGM_Volumef = AudioManager.BGM_Volume * 0.1f;
				}
			}
		}
		else
		{
			Save();
		}
	}


	public void Check()
	{
		// basic check of stuff

		if (AudioManager.SFX_Volume < 0)
		{
			AudioManager.SFX_Volume = 0;
		}
		if (AudioManager.SFX_Volume > 10)
		{
			AudioManager.SFX_Volume = 10;
		}
		if (AudioManager.BGM_Volume < 0)
		{
			AudioManager.BGM_Volume = 0;
		}
		if (AudioManager.BGM_Volume > 10)
		{
			AudioManager.BGM_Volume = 10;
		}
		
		if (InputManager.INPUT_Type < 0)
		{
			InputManager.INPUT_Type = 0;
		}
		if (InputManager.INPUT_Type > 2)
		{
			InputManager.INPUT_Type = 2;		// don't save as tilt accidently
		}
		
		if (SceneTitle.total_gems < 0)
		{
			SceneTitle.total_gems = 0;
		}
		SceneTitle.draw_total_gems = SceneTitle.total_gems;

		for (int h=0;h<3;h++)
		{
			if (SceneTitle.selected_power_ups[h] < 0)
			{
				SceneTitle.selected_power_ups[h] = 0;
			}
		}
		
		// default jumpsuit is always owned
		SceneTitle.purchased_jumpsuits[0] = 1;
	}
	
	 
	public void Save()
	{
		int h;
		int j;
		int csum;
		
		Check();
		
		// put data tange into this all at the right places
		
		iData[1] = AudioManager.SFX_Volume;
		iData[2] = AudioManager.BGM_Volume;

		iData[3] = InputManager.INPUT_Type;
		iData[4] = InputManager.INPUT_TiltScale;
		iData[5] = InputManager.INPUT_TiltCentreX;
		iData[6] = InputManager.INPUT_TiltCentreY;
		iData[7] = InputManager.INPUT_VirtualSize;
		iData[8] = InputManager.INPUT_VirtualDeadZone;

		iData[9] = VERSION_NUM;
		
		iData[10] = SceneTitle.total_gems;
		iData[11] = SceneTitle.selected_power_ups[0];
		iData[12] = SceneTitle.selected_power_ups[1];
		iData[13] = SceneTitle.selected_power_ups[2];
		iData[14] = SceneTitle.costume_id;
		iData[15] = SceneTitle.level_id;

		iData[16] = SceneTitle.done_first_time_page;

		j = 17;		// start of purchases bit
		
		for (h=0;h<SceneTitle.MAX_POWERUPS_TO_BUY;h++)
		{
			iData[j+h] = SceneTitle.purchased_power_ups[h];
		}
		j+=SceneTitle.MAX_POWERUPS_TO_BUY;
		for (h=0;h<SceneTitle.MAX_JUMPSUITS_TO_BUY;h++)
		{
			iData[j+h] = SceneTitle.purchased_jumpsuits[h];
		}
		j+=SceneTitle.MAX_JUMPSUITS_TO_BUY;
		for (h=0;h<SceneTitle.MAX_LEVELS_TO_BUY;h++)
		{
			iData[j+h] = SceneTitle.purchased_levels[h];
		}
		j+=SceneTitle.MAX_LEVELS_TO_BUY;
		for (h=0;h<SceneTitle.MAX_SLOTS_TO_BUY;h++)
		{
			iData[j+h] = SceneTitle.purchased_slots[h];
		}
		j+=SceneTitle.MAX_SLOTS_TO_BUY;

		for (h=0;h<scores.BEST_SCORES;h++)
		{
			iData[j+h] = scores.best_scores[h];
		}


		// generate checksum, while no save worker is writing the block out
		lock (bData)
		{
			// Packing happens under the lock so a worker never writes a half-updated block. The
			// sum wraps on overflow and word 0 stores it unchanged, so a sum of 1000 is written as
			// 00 00 03 E8.
			csum = 0;
			for (h=1;h<64;h++)
			{
				j = iData[h];
				bData[h*4] = (byte) (j >> 24 & 0xff);
				bData[h*4+1] = (byte) (j >> 16 & 0xff);
				bData[h*4+2] = (byte) (j >> 8 & 0xff);
				bData[h*4+3] = (byte) (j & 0xff);
				csum += j;
			}
			j = csum.GetHashCode();
			bData[0] = (byte) (j >> 24 & 0xff);
			bData[1] = (byte) (j >> 16 & 0xff);
			bData[2] = (byte) (j >> 8 & 0xff);
			bData[3] = (byte) (j & 0xff);
		}

		
		// The file write happens later on a pool thread, and each Save queues its own worker.
		ThreadPool.QueueUserWorkItem(this.DoSaveThread);
	}


	

	public void Kicker(Object state)
	{
	}


	public void DoSaveThread(Object state)
	{
		int my_id;

		
		// each worker waits until the one before it is done
		my_id = Interlocked.Increment(ref save_start_id) - 1;
		while (my_id>save_done_id)
		{
			Thread.Sleep(100);
		}
		
		
		FileStream mystream;
		
		try
		{
			// The worker writes the temp file, then deletes the old save and renames the temp
			// file. Load promotes the temp copy if the process stops between those steps.
			using (mystream = File.Open(TEMP_FILE, FileMode.Create))
			{
				mystream.SetLength(SAVE_GAME_SIZE);
				// This writes whatever bData holds now, which may already be a later Save's data.
				lock (bData)
				{
					mystream.Write(bData, 0 , SAVE_GAME_SIZE);
				}
				mystream.Close();
			}

			if (File.Exists(SAVE_FILE))
			{
				File.Delete(SAVE_FILE);
			}

			if (File.Exists(TEMP_FILE))
			{
				File.Move(TEMP_FILE,SAVE_FILE);
			}
			else
			{
				Console.WriteLine(string.Concat("xxxxxx ",save_done_id));
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(string.Concat("xxxxxx ",e.Message));
		}
		finally
		{
			Interlocked.Increment(ref save_done_id);
		}
	}

}

}
