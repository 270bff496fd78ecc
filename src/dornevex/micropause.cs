/*
 * Shows a hand-exercise window that cycles through fifteen numbered exercises, starting at the
 * first and moving to the next on each click of btn1. Each exercise pairs a phrase with a sound
 * name from sbr1 to sbr15. When call_timer.audio is 1 or 2, the sound is played from sound_uk or
 * sound_usa through a static player array shared by all micropause windows. btn2 stops any sound
 * and closes the window.
 */
using System;
using System.IO;

using Foundation;
using AppKit;
using AVFoundation; 

namespace dornevex
{
    [Register("micropause")]
	public class micropause : NSWindow
	{
		/// <summary>
		/// Static, so a newly opened window replaces the player left in the slot by the last one.
		/// </summary>
		public static AVAudioPlayer [] player = new AVAudioPlayer [ 3 ] ; 
		/// <summary>
		/// Number of the exercise now shown, kept between 1 and 15.
		/// </summary>
		int exercise ;
		/// <summary>
		/// Not assigned in this class, so it stays 0 and every sound uses slot 0.
		/// </summary>
		static int playIndex { get; set; }

		string phrase = "";
		string songs_name = "" ;
        public micropause(IntPtr handle) : base(handle)
        {
        }

		[Export("initWithCoder:")]
		public micropause(NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			// Starts at exercise 1, so the first click shows exercise 2.
			exercise = 1 ;
			label1.StringValue = "OK, gently shake both hands now and give \r\nthem a break!  " ;
			songs_name = "sbr1" ;

			// audio 1 picks the sound_uk folder and 2 picks sound_usa; any other value plays
			// nothing and creates no player.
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
			btn1.Activated+= (c,e) => { 
				// Stop is called only for audio 1 or 2, the cases in which a player was created,
				// since otherwise the slot may still be null.
				if(call_timer.audio == 1 | call_timer.audio == 2)
				{
					player[playIndex].Stop();
				}
				// Wraps after 15: from 15 the count goes to 16, is reset to 1, and the first
				// exercise is shown again, so the switch always finds a case.
				exercise++ ;
				if(exercise > 15)
					exercise = 1;
				switch(exercise)
				{
				case 1:
				{
					phrase = "OK, gently shake both hands now and give \r\nthem a break!  " ;
					songs_name = "sbr1" ;
					break;
				}
				case 2:
				{
					phrase = "Now take a break and rub the palms of your hands together\r\nfor a few seconds." ;
					songs_name = "sbr2" ;
					break;
				}
				case 3:
				{
					phrase = "Press the fingertips of both your hands together for\r\na few seconds.  " ;
					songs_name = "sbr3" ;
					break;
				}
				case 4:
				{
					phrase = "OK, you’re due for a break.Gently massage each hand whilst\r\nyou take a break from the keyboard.  " ;
					songs_name = "sbr4" ;
					break;
				}
				case 5:
				{
					phrase = "Stop now. Clench you fists and then relax them.Repeat a few\r\ntimes before returning to the keyboard" ;
					songs_name = "sbr5" ;
					break;
				}
				case 6:
				{
					phrase = "Take a short break now and rub the palms of your hands\r\ntogether for a few seconds " ;
					songs_name = "sbr6" ;
					break;
				}
				case 7:
				{
					phrase = "OK, take a break now and place your left forearm in your\r\nlap and gently squeeze it with your right hand. Now,\r\nrepeat with the other hand.  " ;
					songs_name = "sbr7" ;
					break;
				}
				case 8:
				{
					phrase = "To improve circulation, gently shake both hands \r\nfrom the wrists. " ;
					songs_name = "sbr8" ;
					break;
				}
				case 9:
				{
					phrase = "If your hands feel cold, rub your palms together to improve\r\nthe circulation.";
					songs_name = "sbr9" ;
					break;
				}
				case 10:
				{
					phrase = "Take a break and massage the fingers of both \r\nhands. " ;
					songs_name = "sbr10" ;
					break;
				}
				case 11:
				{
					phrase = "As frequent rest and massage breaks are essential to prevent\r\nRepetitive Strain Injury, do follow the instructions\r\nyou will hear from time to time. " ;
					songs_name = "sbr11" ;
					break;
				}
				case 12:
				{
					phrase = "OK, take a short break now.Hold your arms down by your sides\r\nand shake your hands around for a few moments before \r\nresuming your work." ;
					songs_name = "sbr12" ;
					break;
				}
				case 13:
				{
					phrase = "Gently massage each finger now to improve \r\nblood flow.  " ;
					songs_name = "sbr13" ;
					break;
				}
				case 14:
				{
					phrase = "I think it’s about time you stopped for a while and let your\r\nhands rest.Rub your palms together to improve the\r\ncirculation. " ;
					songs_name = "sbr14" ;
					break;
				}
				case 15:
				{
					phrase = "To relieve tension in your hands,stop now.Press the fingertips\r\nof both your hands together and then relax. Then press and \r\nrelax again.  " ;

					songs_name = "sbr15" ;
					break;
				}
				}
				// The new phrase is shown before its sound is loaded the same way as at start-up.
				label1.StringValue =phrase ;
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

			if (label1 != null) {
				label1.Dispose ();
				label1 = null;
			}
		}
    }
    
}
