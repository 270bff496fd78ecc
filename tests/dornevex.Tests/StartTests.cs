/*
 * Checks the control panel as it first comes up: its texts, the folder and counter file it
 * creates, and how its break buttons follow call_timer.button, both when that field is set
 * directly and when saved settings with start 1 are loaded at launch.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Foundation;
using Xunit;

namespace dornevex.Tests
{
	[Collection ("1 Start")]
	public class StartTests
	{
		[Fact]
		public void Control_panel_opens_and_waits_for_the_settings ()
		{
			Form panel = App.Start ();

			Assert.Contains ("Control Panel", panel.Text ("label4"));
			Assert.Contains ("advise you when to take typing breaks", panel.Text ("label1"));
			Assert.Contains ("cause  strain", panel.Text ("label2"));
			Assert.Contains ("www.", panel.Text ("label3"));
			Assert.True (Directory.Exists (App.Veltenor));
			// The counter file may appear after Start returns, so the test polls for it before
			// checking the buttons.
			App.Until (() => File.Exists (App.Counter));
			Thread.Sleep (1200);
			Assert.Equal (new[] { true, false, false, false, true, true },
				new[] { "btn1", "btn2", "btn3", "btn4", "btn5", "btn6" }.Select (name => panel.Enabled (name)));

			// Setting button to 1 unlocks btn2 to btn4 after the panel's refresh, and it is set
			// back to 0 for later tests.
			App.Ui (() => call_timer.button = 1);
			Thread.Sleep (1200);
			Assert.True (panel.Enabled ("btn2") && panel.Enabled ("btn3") && panel.Enabled ("btn4"));
			App.Ui (() => call_timer.button = 0);
		}

		[Fact]
		public void Saved_settings_enable_the_panel_at_start ()
		{
			App.Start ();
			App.Settings (start: 1, type: "Manual", sound: "UK", speed: "Upto 30 wpm", interval: 4, interval1: 30, duration: 15, duration1: 2);
			// Keeps the running timer so the relaunch's own timer can be stopped and the original
			// put back.
			NSTimer first = AppDelegate.tmrProcess1;

			App.Ui (() => new AppDelegate ().DidFinishLaunching (null));
			Form panel = App.Window ("MainWindow");
			Thread.Sleep (1200);
			bool enabled = panel.Enabled ("btn2") && panel.Enabled ("btn3") && panel.Enabled ("btn4");
			App.Ui (() => {
				AppDelegate.tmrProcess1.Invalidate ();
				AppDelegate.tmrProcess1 = first;
				panel.Hide ();
				call_timer.hookcheck = false;
			});

			// The asserts run only after cleanup, so a failure does not leave the second launch's
			// timer, window or monitor running.
			Assert.True (enabled);
			Assert.Equal (new[] { 4, 30, 15, 2, 1 }, new[] { call_timer.interval, call_timer.interval1, call_timer.pause, call_timer.pause1, call_timer.audio });
		}
	}
}
