/*
 * Sets up the main control panel when its nib loads: it launches a helper app, creates a data
 * folder and watches it, wires each button to open its own window, and reads saved settings from
 * sett.xml. A repeating half-second timer then copies those settings into the static members of
 * call_timer and calls its OnTimerStarted on each tick, so the break timer's state lives outside
 * this window. Closing the window ends the whole process.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

using Foundation;
using AppKit;

namespace dornevex
{
	[Register ("MainWindow")]
	public class MainWindow : NSWindow
	{

		public MainWindow (IntPtr handle) : base (handle){
		}
		[Export ("initWithCoder:")]
		public MainWindow (NSCoder coder) : base (coder) {}
		/// <summary>
		/// Any exception stops the remaining steps and shows a modal alert instead. For example, if
		/// sett.xml is missing, the buttons are already wired but the timer is never scheduled, so
		/// btn2 to btn4 stay disabled.
		/// </summary>
		public override void AwakeFromNib () {

			try
			{
				base.AwakeFromNib ();
				// The relative path is resolved against the process's current working directory.
				Process.Start(@"app/keyaccess.app");
				string baseFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"/Documents/veltenor" ;

				// These stay disabled until a timer tick sees call_timer.button equal to 1 or a
				// start setting of 1.
				btn2.Enabled = false;
				btn3.Enabled = false;
				btn4.Enabled = false;

				Directory.CreateDirectory (baseFolder);

				label1.StringValue = "VELTENOR Guardian Angel is running  in the background and will \r\n                  advise you when to take typing breaks" ;
				label2.StringValue = "Look  after  yourself! Too  much  continuous  typing  can\r\n                                 cause  strain.\r\n";
				label3.StringValue = "                          www.break-reminder.example";
				label4.StringValue = "       VELTENOR Guardian Angel\r\n           Control Panel";


				// Each click builds a new controller, so repeated clicks open further windows
				// rather than reusing one.
				btn1.Activated += (c,e) => { 

					veltenor_setController window = new veltenor_setController();
					window.ShowWindow(this ) ;

				};
				btn2.Activated += (c,e) => { 

					how_doingController window = new how_doingController();
					window.ShowWindow(this ) ;
				};
				btn3.Activated += (c,e) => { 

					longdemoController window = new longdemoController();
					window.ShowWindow(this ) ;

				};
				btn4.Activated += (c,e) => { 

					micropauseController window = new micropauseController();
					window.ShowWindow(this ) ;

				};

				btn6.Activated += (c,e) => { 

					veltenor_helpController window = new veltenor_helpController();
					window.ShowWindow(this ) ;

				};
				btn5.Activated += (c,e) => { 


					help_veltenorController window = new help_veltenorController();
					window.ShowWindow(this ) ;

				};
			
				// Watches only the top level of baseFolder; only Changed events are handled, and
				// they go to call_timer.OnEvent.
				FileSystemWatcher watcher = new FileSystemWatcher()
				{
					Path = baseFolder,
					NotifyFilter = NotifyFilters.CreationTime
						| NotifyFilters.FileName
						| NotifyFilters.LastWrite
						,
					IncludeSubdirectories = false,
					EnableRaisingEvents = true
				};

				watcher.Changed += call_timer.OnEvent;


				DataSet ds = new DataSet();
				// Path.Combine with one argument returns it unchanged, so sett.xml is read
				// relative to the working directory. Only the first row of the first table is
				// used.
				ds.ReadXml(System.IO.Path.Combine("sett.xml")); 
				int start = Convert.ToInt32(ds.Tables[0].Rows[0]["start"]);

				AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(0.5), (timer) =>
				{
					// A button value of 1 only enables the buttons. Otherwise a start value of 1
					// also enables them and recopies every setting from ds into call_timer on each
					// tick.
					if(call_timer.button == 1)
					{
						btn2.Enabled = true;
						btn3.Enabled = true;
						btn4.Enabled = true;

					}
					else if(start == 1)
					{
						btn2.Enabled = true;
						btn3.Enabled = true;
						btn4.Enabled = true;

						call_timer.hookcheck = true;
					call_timer.speed = ds.Tables[0].Rows[0]["speed"].ToString();
					call_timer.language = ds.Tables[0].Rows[0]["sound"].ToString();
					// Maps the sound name to 1 for UK, 2 for USA and 3 for NO AUDIO. Any other
					// text gives IndexOf -1, so audio becomes 0.
					call_timer.audio = Array.IndexOf(new[] { "UK", "USA", "NO AUDIO" }, call_timer.language) + 1;
					call_timer.interval = Convert.ToInt32(ds.Tables[0].Rows[0]["interval"]);
					call_timer.interval1 = Convert.ToInt32(ds.Tables[0].Rows[0]["interval1"]);
						call_timer.pause = Convert.ToInt32(ds.Tables[0].Rows[0]["duration"]);
						call_timer.pause1 = Convert.ToInt32(ds.Tables[0].Rows[0]["duration1"]);
						// Only the exact text Automatic sets break_type to 1; anything else gives
						// 0.
						if(ds.Tables[0].Rows[0]["type"].ToString() == "Automatic"){
					call_timer.break_type = 1;
					} else {
					call_timer.break_type = 0;
					}
					}

					// Runs on every tick, whichever branch was taken.
					call_timer.OnTimerStarted();
				});

				WillClose += OnFormClosed;
			}
			catch (Exception ex){
				NSAlert alert = new NSAlert 
				{
					AlertStyle = NSAlertStyle.Critical,
					InformativeText = ex.Message,
					MessageText = "Error"
				};
				alert.AddButton("Ok");
				alert.RunModal ();
			}
		}
		/// <summary>
		/// Exits with code -1 as the main window closes, taking every other open window with it.
		/// </summary>
		void OnFormClosed(object sender, EventArgs e)
		{ 
			Environment.Exit (-1); 
		}

		[Outlet]
		NSButton btn1 { get; set; }

		[Outlet]
		NSButton btn2 { get; set; }

		[Outlet]
		NSButton btn3 { get; set; }

		[Outlet]
		NSButton btn4 { get; set; }

		[Outlet]
		NSButton btn5 { get; set; }

		[Outlet]
		NSButton btn6 { get; set; }

		[Outlet]
		NSButton btn7 { get; set; }

		[Outlet]
		NSTextField label1 { get; set; }

		[Outlet]
		NSTextField label2 { get; set; }

		[Outlet]
		NSTextField label3 { get; set; }

		[Outlet]
		NSTextField label4 { get; set; }

		/// <summary>
		/// Disposes each outlet that is set and nulls it, so a second call skips them.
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

			if (btn3 != null) {
				btn3.Dispose ();
				btn3 = null;
			}

			if (btn4 != null) {
				btn4.Dispose ();
				btn4 = null;
			}

			if (btn5 != null) {
				btn5.Dispose ();
				btn5 = null;
			}

			if (btn6 != null) {
				btn6.Dispose ();
				btn6 = null;
			}

			if (btn7 != null) {
				btn7.Dispose ();
				btn7 = null;
			}

			if (label1 != null) {
				label1.Dispose ();
				label1 = null;
			}

			if (label2 != null) {
				label2.Dispose ();
				label2 = null;
			}

			if (label3 != null) {
				label3.Dispose ();
				label3 = null;
			}

			if (label4 != null) {
				label4.Dispose ();
				label4 = null;
			}
		}
	}
}
