/*
 * Shows a stretch-break window that steps through a fixed cycle of exercise groups. Each click of
 * btn1 moves to the next group and picks one of its phrase, image and sound-name sets at random.
 * The cycle runs eyes, fly, gym, massage, relax, stress and back to eyes, and is tracked through
 * image_name and type. When call_timer.audio is 1 or 2, each phrase is also played from the
 * sound_uk or sound_usa folder through a static player array shared by all instances. btn2 stops
 * any sound and closes the window.
 */
using System;
using System.IO;
using AppKit;
using Foundation;
using AVFoundation;


namespace dornevex
{
	[Register ("longdemo")]
	public class longdemo : NSWindow {
		/// <summary>
		/// image_name is both the picture shown and the cycle's current step. type is needed only
		/// to recognise a fly step, because two of the fly choices reuse massage1.gif.
		/// </summary>
		private string image_name ;
		System.Random rand = new System.Random () ;
		string type = ""; 
		string phrase = ""; 
		string songs_name = ""; 


		/// <summary>
		/// Static, so every longdemo window writes the same slots, and a new window replaces the
		/// player the previous one left there.
		/// </summary>
		public static AVAudioPlayer [] player = new AVAudioPlayer [ 3 ] ;  

		/// <summary>
		/// Not assigned in this class, so it keeps its default of 0 and every sound uses slot 0 of
		/// player.
		/// </summary>
		static int playIndex { get; set; }


		public longdemo (IntPtr handle) : base (handle)
		{
		}
		[Export ("initWithCoder:")]
		public longdemo (NSCoder coder) : base (coder)
		{
		}


		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

			// Each window starts at the eyes step with a fixed phrase, so the first click always
			// moves to a fly step.
			image_name = "eyes.gif";
			label1.StringValue ="Stop now, close your eyes for a few seconds and then dangle your\r\narms by your side and gently move your fingers around before\r\nreturning to the keyboard. " ;
			songs_name = "eyes1" ;
			image1.Image = NSImage.ImageNamed (image_name);


			// audio 1 picks sound_uk and 2 picks sound_usa; any other value plays nothing and
			// leaves player untouched.
			if(call_timer.audio == 1){
				// The relative path resolves against the current working directory.
				var sound = NSUrl.FromFilename(System.IO.Path.Combine("sound_uk", songs_name + ".wav"));
				player[playIndex] = AVAudioPlayer.FromUrl(sound);
				player[playIndex].CurrentTime = player[playIndex].Duration * 2;  
				player[playIndex].NumberOfLoops = 1;  
				player[playIndex].Volume = 1.0f;
				player[playIndex].PrepareToPlay();
				player[playIndex].Play();
			}
			else if(call_timer.audio == 2)
			{
				var sound = NSUrl.FromFilename(System.IO.Path.Combine("sound_usa", songs_name + ".wav"));
				player[playIndex] = AVAudioPlayer.FromUrl(sound);
				player[playIndex].CurrentTime = player[playIndex].Duration * 2;  
				player[playIndex].NumberOfLoops = 1;  
				player[playIndex].Volume = 1.0f;
				player[playIndex].PrepareToPlay();
				player[playIndex].Play();
			}
			else
			{}
			btn1.Activated += (c,e) => { 

				// Stop is called only for audio 1 or 2, the same cases in which a player was
				// created.
				if(call_timer.audio == 1 | call_timer.audio == 2)
				{
					player[playIndex].Stop();
				}
				if(image_name == "eyes.gif")
				{
					// Next(1,4) returns 1, 2 or 3, so all three cases can be chosen; the Next(1,3)
					// calls below return only 1 or 2.
					int Random_value = rand.Next(1,4);
					switch(Random_value)
					{
					case 1:
					{
						type = "FLY" ;
						phrase = "OK, stand up now and stretch your legs and then reach your arms\r\nupwards towards the ceiling and stretch your hands and fingers and\r\nthen relax. Repeat this several times before returning to your work. " ;
						songs_name = "fly1" ;

						image_name = "massage1.gif" ;
						break;
					}
					case 2:
					{
						type = "FLY" ;
						phrase = "Time to stop now. Place your hands on your shoulders and then move\r\nyour elbows in a clockwise direction round and round and then\r\nrepeat in an anti-clockwise movement.Do this several\r\ntimes to help with muscle mobility. " ;
						songs_name = "fly2" ;
						image_name = "fly2.gif" ;
						break;
					}
					case 3:
					{
						type = "FLY" ;
						phrase = "Come on, you’ve been sitting there too long. Stand up, move away\r\nfrom the computer and stretch your arms right up towards the\r\nceiling and then relax - repeat 6 more times." ;
						songs_name = "fly3" ;

						image_name = "massage1.gif" ;
						break;
					}
					}
				}
				else if(type == "FLY")
				{
					// The type check must come before the massage check below. Fly choices 1 and 3
					// set image massage1.gif, and without this check the cycle would skip gym and
					// jump straight to relax.
					image_name = "gym.gif" ;
					int Random_value = rand.Next(1,3);
					switch(Random_value)
					{
					case 1:
					{
						type = "GYM" ;
						phrase = "Take a break now and lock the fingers of both hands together. Now\r\nwith your palms facing away from you, stretch out your arms and\r\nhold for a few seconds. " ;
						songs_name = "gym1" ;

						image_name = "gym.gif" ;
						break;
					}
					case 2:
					{
						type = "GYM" ;
						phrase = "Stand up now and move away from your computer in order to move\r\naround and stretch your legs.";
						songs_name = "gym2" ;
						image_name = "gym.gif" ;
						break;
					}
					}
				}
				else if(image_name == "gym.gif")
				{
					// From gym, one of three massage steps is chosen, each with its own image. The
					// next branch accepts all three images.
					int Random_value = rand.Next(1,4);
					switch(Random_value)
					{
					case 1:
					{
						type = "MASSAGE" ;
						phrase = "Come on now take a break. Close your eyes for a few moments and\r\nthen move away from your computer and stretch your legs and your\r\narms for a few minutes. It is essential when working with \r\na computer to take frequent breaks." ;
						songs_name = "massage1" ;

						image_name = "massage1.gif" ;
						break;
					}
					case 2:
					{
						type = "MASSAGE" ;
						phrase = "Take a break now. Close your eyes and then place your fingertips on\r\nyour temples and slowly massage in small circular movements.\r\n This is effective in reducing stress levels. ";
						songs_name = "massage2" ;
						image_name = "massage2.gif" ;
						break;
					}
					case 3:
					{
						type = "MASSAGE" ;
						phrase = "OK, take a break now and clasp your hands behind your head. OK,\r\nnow move your head forward so that your chin drops down and then\r\nmove your head first to the right for a few seconds and then to the\r\nleft. This action will help reduce tension and prevent headaches.";
						songs_name = "massage3" ;
						image_name = "massage3.gif" ;
						break;
					}
					}
				}
				else if(image_name == "massage1.gif" || image_name == "massage2.gif" || image_name == "massage3.gif")
				{
					// All three relax choices share relax.gif, which the next branch keys on.
					image_name = "relax.gif" ;
					int Random_value = rand.Next(1,4);
					switch(Random_value)
					{
					case 1:
					{
						type = "RELAX" ;
						phrase = "OK, you need to take a longer break now in order to reduce tension\r\nand relax your body.";
						songs_name = "relax1" ;
						break;
					}
					case 2:
					{
						type = "RELAX" ;
						phrase = "Close your eyes and then just practice moving your eyes\r\naround in order to relax and reduce tension.";
						songs_name = "relax2" ;
						break;
					}
					case 3:
					{
						type = "RELAX" ;
						phrase = "OK, take a break now. Close your eyes and take some slow\r\ndeep breaths and relax for about 3 minutes before returning to work.";
						songs_name = "relax3" ;
						break;
					}
					}
				}
				else if(image_name == "relax.gif")
				{
					image_name = "stress.gif" ;
					int Random_value = rand.Next(1,3);
					switch(Random_value)
					{
					case 1:
					{
						type = "STRESS" ;
						phrase = "You’ve been concentrating for too long at that keyboard. It is\r\nimportant for you now to take a break and relax. Also remember to\r\nmove those fingers and wrists around to improve circulation.";
						songs_name = "stress1" ;
						break;
					}
					case 2:
					{
						type = "STRESS" ;
						phrase = "Stop now and try to reduce your stress levels – it is essential\r\nthat you take a break right now and move those hands around\r\nto improve the blood flow." ;
						songs_name = "stress2" ;
						break;
					}
					}
				}
				else if(image_name == "stress.gif")
				{
					// Returning to eyes.gif makes the next click start a new round at the fly
					// branch.
					image_name = "eyes.gif" ;
					int Random_value = rand.Next(1,3);
					switch(Random_value)
					{
					case 1:
					{
						type = "EYES" ;
						phrase = "Stop now Close your eyes for a few seconds and then dangle your\r\narms by your side and gently move your fingers around before\r\nreturning to the keyboard. ";
						songs_name = "eyes1" ;
						break;
					}
					case 2:
					{
						type = "EYES" ;
						phrase = "OK, put your arms down by your side and gently shake your\r\nhands in order to improve circulation - also close your eyes and relax.\r\n Remember it is important to do this on a regular basis to prevent RSI. ";
						songs_name = "eyes2" ;
						break;
					}
					}

				}
				// The new step's phrase and image are shown first, then its sound is loaded the
				// same way as at start-up.
				label1.StringValue =phrase ;
				image1.Image = NSImage.ImageNamed (image_name);
				if(call_timer.audio == 1)
				{
					var sound = NSUrl.FromFilename(System.IO.Path.Combine("sound_uk", songs_name + ".wav"));
					player[playIndex] = AVAudioPlayer.FromUrl(sound);
					player[playIndex].CurrentTime = player[playIndex].Duration * 2;  
					player[playIndex].NumberOfLoops = 1;  
					player[playIndex].Volume = 1.0f;
					player[playIndex].PrepareToPlay();
					player[playIndex].Play();
				}
				else if(call_timer.audio == 2)
				{
					var sound = NSUrl.FromFilename(System.IO.Path.Combine("sound_usa", songs_name + ".wav"));
					player[playIndex] = AVAudioPlayer.FromUrl(sound);
					player[playIndex].CurrentTime = player[playIndex].Duration * 2;  
					player[playIndex].NumberOfLoops = 1;  
					player[playIndex].Volume = 1.0f;
					player[playIndex].PrepareToPlay();
					player[playIndex].Play();

				}
				else
				{}

			};
			// Stops the sound before closing so it does not keep playing after the window is gone.
			btn2.Activated += (sender, e) => { 
				if(call_timer.audio == 1 | call_timer.audio == 2)
				{
					player[playIndex].Stop();
				}
				this.Close () ;
			};




		}       

		[Outlet]
		NSButton btn1 { get; set; }

		[Outlet]
		NSButton btn2 { get; set; }

		[Outlet]
		NSImageView image1 { get; set; }

		[Outlet]
		NSTextField label1 { get; set; }

		/// <summary>
		/// Disposes each outlet that is set and nulls it, so a repeat call skips them.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (btn1 != null) {
				btn1.Dispose ();
				btn1 = null;
			}

			if (btn2 != null) {
				btn2.Dispose ();
				btn2 = null;
			}

			if (image1 != null) {
				image1.Dispose ();
				image1 = null;
			}

			if (label1 != null) {
				label1.Dispose ();
				label1 = null;
			}
		}

	}
}
