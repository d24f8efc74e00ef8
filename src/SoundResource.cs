/*
 * Wraps one sound effect with a single player, so a new play request either restarts the sound or
 * is skipped while it is still playing.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;

namespace Rebel
{
	public class SoundResource : IDisposable
	{
		private Sound sound;
		private SoundPlayer soundPlayer;

		public SoundResource (string filePath)
		{
			soundPlayer = null;

			sound = new Sound(filePath);
			if (sound != null)
			{
				soundPlayer = sound.CreatePlayer();
				soundPlayer.Loop = false;
				soundPlayer.Pan = 0.0f;
			}
		}

		public void Dispose()
		{
			// stop sample
			Stop();

			if (soundPlayer != null)
			{
				soundPlayer.Dispose();
				soundPlayer = null;
			}
			
			if (sound != null)
			{
				sound.Dispose();
				sound = null;
			}
		}

		/// <summary>
		/// If the sound is already playing, check_playing true leaves it running and false stops it
		/// so it plays again. Keys from MENU_SELECT on get a new playback rate from
		/// Defs.RANDOM_RANGE(0.8, 1.2) on each play; lower keys keep the player's existing rate.
		/// </summary>
		public void Play(eSfx key, bool check_playing = false, float volume = 1.0f, float pan = 0.0f)
		{
			if (soundPlayer != null)
			{
				if (soundPlayer.Status == SoundStatus.Playing)
				{
					if (check_playing == true)
					{
						return;
					}

					soundPlayer.Stop();
				}

				soundPlayer.Volume = volume;
				soundPlayer.Pan = pan;

				if (key >= eSfx.MENU_SELECT)
				{
					soundPlayer.PlaybackRate = Defs.RANDOM_RANGE(0.8f,1.2f);
				}

				soundPlayer.Play();
			}
		}

		public void Stop()
		{
			if (soundPlayer != null)
			{
				if (soundPlayer.Status == SoundStatus.Playing)
				{
					soundPlayer.Stop();
				}
			}
		}
	}
}
