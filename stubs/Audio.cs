/*
 * Stand-in for the handheld runtime's audio (Sce.PlayStation.Core.Audio). Nothing is heard: the
 * stand-in speaker prints a line for each Play, and for each volume change of a playing player.
 * A sound plays for the length its WAV header gives (or until Stop); a track plays until Stop.
 */
using System;
using System.Diagnostics;
using Sce.PlayStation.StandIn;

namespace Sce.PlayStation.Core.Audio
{
	/// <summary>
	/// Sound steps through the RIFF chunks that follow the 12-byte file header, takes the byte rate
	/// from the fmt chunk and divides the data chunk's size by it, so 88200 data bytes at 44100
	/// bytes a second give 2 s. A player's Stopwatch then sets Status, with Loop keeping it Playing
	/// until Stop.
	/// </summary>
	public enum SoundStatus { Stopped, Playing }
	public enum BgmStatus { Stopped, Playing }

	public class Sound : IDisposable
	{
		internal readonly string fileName;
		internal readonly double seconds;

		public Sound(string fileName)
		{
			this.fileName = fileName;
			byte[] wav = Files.Read(fileName);
			int byteRate = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
			{
				string chunk = System.Text.Encoding.ASCII.GetString(wav, at, 4);
				if (chunk == "fmt ")
				{
					byteRate = BitConverter.ToInt32(wav, at + 16);
				}
				if (chunk == "data")
				{
					seconds = (double)BitConverter.ToInt32(wav, at + 4) / byteRate;
				}
			}
		}

		public SoundPlayer CreatePlayer()
		{
			return new SoundPlayer(this);
		}

		public void Dispose() { }
	}

	public class SoundPlayer : IDisposable
	{
		private readonly Sound sound;
		private readonly Stopwatch played = new Stopwatch();
		private float volume = 1.0f;

		public bool Loop;
		public float Pan;
		public float PlaybackRate = 1.0f;

		internal SoundPlayer(Sound sound)
		{
			this.sound = sound;
		}

		public SoundStatus Status
		{
			get
			{
				bool playing = played.IsRunning && (Loop || played.Elapsed.TotalSeconds < sound.seconds);
				return playing ? SoundStatus.Playing : SoundStatus.Stopped;
			}
		}

		public float Volume
		{
			get { return volume; }
			set
			{
				volume = value;
				if (Status == SoundStatus.Playing)
				{
					Speaker.Play("sfx", sound.fileName, volume);
				}
			}
		}

		public void Play()
		{
			played.Restart();
			Speaker.Play("sfx", sound.fileName, volume);
		}

		public void Stop()
		{
			played.Reset();
		}

		public void Dispose() { }
	}

	public class Bgm : IDisposable
	{
		internal readonly string fileName;

		public Bgm(string fileName)
		{
			Files.Read(fileName);
			this.fileName = fileName;
		}

		public BgmPlayer CreatePlayer()
		{
			return new BgmPlayer(fileName);
		}

		public void Dispose() { }
	}

	public class BgmPlayer : IDisposable
	{
		private readonly string fileName;
		private float volume = 1.0f;

		public bool Loop;
		public BgmStatus Status { get; private set; }

		internal BgmPlayer(string fileName)
		{
			this.fileName = fileName;
		}

		public float Volume
		{
			get { return volume; }
			set
			{
				volume = value;
				if (Status == BgmStatus.Playing)
				{
					Speaker.Play("bgm", fileName, volume);
				}
			}
		}

		public void Play()
		{
			Status = BgmStatus.Playing;
			Speaker.Play("bgm", fileName, volume);
		}

		public void Stop()
		{
			Status = BgmStatus.Stopped;
		}

		public void Dispose() { }
	}
}
