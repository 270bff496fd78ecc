/*
 * Stand-in for Xamarin.Mac's AVAudioPlayer. There is no sound device: the player reads the WAV
 * header for its duration, keeps its state and writes "playing <file>" and "stopped <file>" to
 * standard output.
 */
using System;
using System.IO;
using System.Text;
using Foundation;

namespace AVFoundation
{
	public class AVAudioPlayer : NSObject
	{
		readonly string file;
		bool playing;

		AVAudioPlayer (string file, double duration)
		{
			this.file = file;
			Duration = duration;
		}

		public double Duration { get; }

		public double CurrentTime { get; set; }

		public nint NumberOfLoops { get; set; }

		public float Volume { get; set; }

		/// <summary>Null when the file is missing or is not a WAV file.</summary>
		public static AVAudioPlayer FromUrl (NSUrl url)
		{
			try {
				using (BinaryReader reader = new BinaryReader (File.OpenRead (url.Path))) {
					if (Encoding.ASCII.GetString (reader.ReadBytes (4)) != "RIFF")
						return null;
					reader.ReadInt32 ();
					if (Encoding.ASCII.GetString (reader.ReadBytes (4)) != "WAVE")
						return null;
					int byteRate = 0;
					while (true) {
						string chunk = Encoding.ASCII.GetString (reader.ReadBytes (4));
						int size = reader.ReadInt32 ();
						if (chunk == "data")
							return byteRate > 0 ? new AVAudioPlayer (url.Path, (double) size / byteRate) : null;
						byte[] body = reader.ReadBytes (size);
						if (chunk == "fmt " && body.Length >= 12)
							byteRate = BitConverter.ToInt32 (body, 8);
					}
				}
			} catch (IOException) {
				return null;
			} catch (UnauthorizedAccessException) {
				return null;
			}
		}

		public bool PrepareToPlay ()
		{
			return true;
		}

		public bool Play ()
		{
			playing = true;
			Console.WriteLine ("playing " + file);
			return true;
		}

		public void Stop ()
		{
			if (!playing)
				return;
			playing = false;
			Console.WriteLine ("stopped " + file);
		}
	}
}
