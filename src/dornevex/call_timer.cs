/*
 * Measures typing speed from a character-count file and times micro and long breaks, each shown as
 * a system notification plus a popup window. A file-system event handler and a 0.5-second polling
 * timer hand off through hookcheck and check; once activity arrives, OnTimerStarted replaces
 * polling with a 60-second timer driving OnTimer. OnTimer counts minutes and calls OnTimerStarted1
 * for micro breaks or OnTimerStarted2 for long breaks. Both compute words per minute from the
 * change in character count and add one to total_break in break.xml.
 */
using System.IO;
using System.Timers;
using CoreGraphics;
using System;
using System.Data;
using AVFoundation;
using Foundation;
using AppKit;

namespace dornevex
{
	static class call_timer
	{
		public static int count;
		/// <summary>
		/// strockcount is the character count at the previous speed check and strockcount_1 the
		/// count just read; their difference is the typing since then.
		/// </summary>
		public static int strockcount;
		public static int strockcount_1;
		/// <summary>
		/// Minutes between micro checks (interval) and long checks (interval1); OnTimer matches its
		/// counters against them with ==, and every speed formula divides by interval, so it must
		/// be nonzero.
		/// </summary>
		public static int interval;
		public static int interval1;
		public static int pause;
		public static int pause1;

        /// <summary>
        /// 0 keeps interval fixed; any other value lets OnTimerStarted1 retune interval, pause and
        /// pause1 from the measured speed.
        /// </summary>
        public static int break_type;
        public static int typing_speed;

		public static int long_minutes = 0;
		public static int micro_minutes = 0;

		/// <summary>
		/// Handshake flags: polling arms hookcheck, OnEvent turns an armed hookcheck into check,
		/// and OnTimerStarted acts on check and clears it.
		/// </summary>
		public static bool hookcheck = false;
		public static bool check = false;

		public static string speed = "";
		public static string language = "";

		public static int chook = 0;
		/// <summary>
		/// OnTimerStarted builds the minute timer only for 1 or 2, and both give the same timer.
		/// </summary>
		public static int  popupcheck = 2;
		public static popup1Controller pop1 = new popup1Controller();
		public static MainWindowController mainw = new MainWindowController();

		public static int countword = 0;

		public static int audio = 0;
		public static int button = 0;
		/// <summary>
		/// Cleared by every OnEvent; if still nonzero at a long check, OnTimerStarted2 goes back to
		/// polling instead of showing the long break.
		/// </summary>
		public static int long_pause = 0;

		/// <summary>
		/// Any file change counts as activity: it clears long_pause and, only when polling has
		/// armed hookcheck, raises check.
		/// </summary>
		public static void OnEvent(object source, FileSystemEventArgs args)
		{
			long_pause = 0;

			if (hookcheck == true) {
				check = true;
				hookcheck = false;
			}
		}

		// One handler of each kind for every break site, so that a site's -= also takes off what
		// another site added to the shared notification centre.
		static void OnNotificationDelivered(object s, UNCDidDeliverNotificationEventArgs e) {
			Console.WriteLine ("Notification Delivered"); 
		}

		static void OnNotificationActivated(object s, UNCDidActivateNotificationEventArgs e) {
			Console.WriteLine ("Notification Touched"); 
		}

		//this is for timer
		public static void OnTimerStarted(){
			
			// Nothing happens until OnEvent sets check. The old minute timer is invalidated first
			// so two never run at once.
			if (check == true)
			{
				AppDelegate.tmrProcess2?.Invalidate ();
				if (popupcheck == 2)
				{							
					AppDelegate.tmrProcess2 = NSTimer.CreateRepeatingScheduledTimer (TimeSpan.FromSeconds (60), delegate {    
						OnTimer();
					});
				}
				else if (popupcheck == 1) {	
					AppDelegate.tmrProcess2 = NSTimer.CreateRepeatingScheduledTimer (TimeSpan.FromSeconds (60), delegate {    
						OnTimer();
					});
				}

				// Stopping polling ends the handshake until OnTimerStarted2 restarts it.
				AppDelegate.tmrProcess1.Invalidate ();
				AppDelegate.tmrProcess1.Dispose ();

				check = false;
			}
		}

		/// <summary>
		/// The long check wins: with interval 3 and interval1 9, minutes 3 and 6 call
		/// OnTimerStarted1, while minute 9 resets both counters and, because of the return, calls
		/// only OnTimerStarted2.
		/// </summary>
		public static void OnTimer(){
			micro_minutes++;
			long_minutes++;
			if (long_minutes == interval1) {
					long_minutes = 0;
					micro_minutes = 0;					
					OnTimerStarted2 ();
					return;
			}
			if (micro_minutes == interval) {
					micro_minutes = 0;
					OnTimerStarted1 ();
			}
		}
		/// <summary>
		/// Five characters count as a word, with integer division: 750 new characters at interval 5
		/// gives 750/5/5 = 30 wpm. Below 15 wpm only the snapshot advances.
		/// </summary>
		public static void OnTimerStarted1(){	
			if (break_type == 0)
			{
				strockcount_1 = GetNumOfCharsInFile ();
				int wpm = (strockcount_1 - strockcount) / 5 / interval;
				typing_speed = wpm;
				strockcount = strockcount_1;
				if (wpm >= 15) {	
					NSUserNotification notification = new NSUserNotification(); 	
					notification.InformativeText = "You have a notification";
					notification.Title = "VELTENOR Guardian Angel";
					notification.DeliveryDate = NSDate.FromTimeIntervalSinceNow(0);
					notification.SoundName = NSUserNotification.NSUserNotificationDefaultSoundName;
					NSUserNotificationCenter center = NSUserNotificationCenter.DefaultUserNotificationCenter;
					center.DidDeliverNotification -= OnNotificationDelivered;
					center.DidDeliverNotification += OnNotificationDelivered;
					// Watch for touch events
					center.DidActivateNotification -= OnNotificationActivated;
					center.DidActivateNotification += OnNotificationActivated;			
					center.ShouldPresentNotification = delegate (NSUserNotificationCenter c, NSUserNotification n) { return true; };
					center.ScheduleNotification(notification);
					DataSet ds = new DataSet();						
					// Needs break.xml in the working directory with at least one row in its first
					// table; the whole set is written back after the increment.
					ds.ReadXml(Path.Combine(@"break.xml"));
					int total_break = Convert.ToInt32(ds.Tables [0].Rows [0]["total_break"]) + 1;
					ds.Tables[0].Rows[0]["total_break"] = total_break;
					ds.WriteXml(System.IO.Path.Combine (@"break.xml"));
					popup1Controller popup = new popup1Controller();
					popup.Window.Level = NSWindowLevel.ScreenSaver;
					popup.ShowWindow(popup);
					check = false;

				}
			}
			else
			{
				strockcount_1 = GetNumOfCharsInFile ();
				int wpm = (strockcount_1 - strockcount) / 5 / interval;
				typing_speed = wpm;
				strockcount = strockcount_1;
				if (wpm >= 15) {	
					NSUserNotification notification = new NSUserNotification(); 	
					notification.InformativeText = "You have a notification";
					notification.Title = "VELTENOR Guardian Angel";
					notification.DeliveryDate = NSDate.FromTimeIntervalSinceNow(0);
					notification.SoundName = NSUserNotification.NSUserNotificationDefaultSoundName;
					NSUserNotificationCenter center = NSUserNotificationCenter.DefaultUserNotificationCenter;
					center.DidDeliverNotification -= OnNotificationDelivered;
					center.DidDeliverNotification += OnNotificationDelivered;
					// Watch for touch events
					center.DidActivateNotification -= OnNotificationActivated;
					center.DidActivateNotification += OnNotificationActivated;			
					center.ShouldPresentNotification = delegate (NSUserNotificationCenter c, NSUserNotification n) { return true; };
					center.ScheduleNotification(notification);
					DataSet ds = new DataSet();		
					ds.ReadXml(Path.Combine(@"break.xml"));
					int total_break = Convert.ToInt32(ds.Tables [0].Rows [0]["total_break"]) + 1;
					ds.Tables[0].Rows[0]["total_break"] = total_break;
					ds.WriteXml(System.IO.Path.Combine (@"break.xml"));
					popup1Controller popup = new popup1Controller();
					popup.Window.Level = NSWindowLevel.ScreenSaver;
					popup.ShowWindow(popup);
					check = false;

					// Bands set the next cycle: up to 30 wpm gives interval 5 with pauses 10 and
					// 2; 31 to 60 gives 3, 10, 3; above 60 gives 3, 20, 5. Exactly 60 lands in the
					// middle band, tested first.
					if (wpm <= 30)
					{
						interval = 5;  
						pause =10;
						pause1 = 2;
					}
					else if (wpm >= 31 && wpm <= 60 )
					{
						interval = 3;
						pause = 10;
						pause1 = 3;
					}
					else if (wpm >= 60 )
					{
						interval = 3;
						pause = 20;
						pause1 = 5;
					}
					strockcount = strockcount_1;		
				}
			}
		}
		/// <summary>
		/// Long check with the same formula, still divided by interval rather than interval1.
		/// </summary>
		public static void OnTimerStarted2(){
			strockcount_1 = GetNumOfCharsInFile ();
			int wpm = (strockcount_1 - strockcount) / 5 / interval;
			typing_speed = wpm;
			strockcount = strockcount_1;
			if (wpm >= 15) {
				if (long_pause == 0)
				{
					NSUserNotification notification = new NSUserNotification(); 	
					notification.Title = "VELTENOR Guardian Angel";
					notification.InformativeText = "You have a notification";
					notification.DeliveryDate = NSDate.FromTimeIntervalSinceNow(0);
					notification.SoundName = NSUserNotification.NSUserNotificationDefaultSoundName;
					NSUserNotificationCenter center = NSUserNotificationCenter.DefaultUserNotificationCenter;
					center.DidDeliverNotification -= OnNotificationDelivered;
					center.DidDeliverNotification += OnNotificationDelivered;
					// Watch for touch events
					center.DidActivateNotification -= OnNotificationActivated;
					center.DidActivateNotification += OnNotificationActivated;			
					center.ShouldPresentNotification = delegate (NSUserNotificationCenter c, NSUserNotification n) { return true; };
					center.ScheduleNotification(notification);
					check = false;
					hookcheck = false;
					// Halts OnTimer; within this class only the polling path through
					// OnTimerStarted starts a new minute timer.
					AppDelegate.tmrProcess2.Invalidate();
					AppDelegate.tmrProcess2.Dispose();
					DataSet ds = new DataSet();		
					ds.ReadXml(Path.Combine(@"break.xml"));
					int total_break = Convert.ToInt32(ds.Tables [0].Rows [0]["total_break"]) + 1;
					ds.Tables[0].Rows[0]["total_break"] = total_break;
					ds.WriteXml(System.IO.Path.Combine (@"break.xml"));
					popup2Controller popup = new popup2Controller();
					popup.Window.Level = NSWindowLevel.ScreenSaver;
					popup.ShowWindow(popup);
				}
				else
				{
					// Each new 0.5-second tick calls OnTimerStarted before arming hookcheck, so
					// minute timing resumes only after a later file event sets check.
					AppDelegate.tmrProcess3.Invalidate();
					AppDelegate.tmrProcess3.Dispose();
					AppDelegate.tmrProcess1.Invalidate();
					AppDelegate.tmrProcess1.Dispose();
					AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer (TimeSpan.FromSeconds (0.5), delegate {    
						OnTimerStarted ();
						hookcheck = true;
						popupcheck = 2;
					});
				}
			}
		}
			
		//count character
		public static int GetNumOfCharsInFile()
		{
			// Reads one character at a time until Read returns -1, so the result counts decoded
			// characters, not bytes; StreamReader throws if the file is missing.
			count = 0;
			using (StreamReader textreader = new StreamReader(Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal) + "/Documents", "veltenor/counter.txt")))
			{
				while (textreader.Read() != -1)
				{
					count++;
				}
			}
			return count;
		}
	}
}
