/*
 * Wraps one background track: the constructor loads it from a path and creates a single
 * non-looping player, and Play, SetVolume and Stop act on that player.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;

namespace Rebel
{
	public class BgmResource : IDisposable
	{
		private Bgm bgm;
		private BgmPlayer bgmPlayer;

		public BgmResource (string filePath)
		{
			bgmPlayer = null;

			bgm = new Bgm(filePath);
			if (bgm != null)
			{
				bgmPlayer = bgm.CreatePlayer();
				bgmPlayer.Loop = false;
			}
		}

		/// <summary>
		/// Stops playback first, then releases the player before the track it was created from.
		/// </summary>
		public void Dispose()
		{
			// stop sample
			Stop();

			if (bgmPlayer != null)
			{
				bgmPlayer.Dispose();
				bgmPlayer = null;
			}
			
			if (bgm != null)
			{
				bgm.Dispose();
				bgm = null;
			}
		}

		public void Play(float volume = 1.0f)
		{
			if (bgmPlayer != null)
			{
				// A call while the track is already playing is ignored, volume included; SetVolume
				// changes the level of a playing track.
				if (bgmPlayer.Status == BgmStatus.Playing)
				{
					return;
				}

				bgmPlayer.Volume = volume;
				bgmPlayer.Play();
			}
		}

		public void SetVolume(float volume = 1.0f)
		{
			if (bgmPlayer != null)
			{
				bgmPlayer.Volume = volume;
			}
		}

		public void Stop()
		{
			if (bgmPlayer != null)
			{
				if (bgmPlayer.Status == BgmStatus.Playing)
				{
					bgmPlayer.Stop();
				}
			}
		}
	}
}
