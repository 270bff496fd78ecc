/*
 * Exercises the program's break monitor without waiting real minutes. The tests set call_timer's
 * fields directly on the UI thread, append characters to counter.txt as typing, and tick the
 * minute timer by hand through OnTimer. Start settles a known state and waits until the
 * keyboard-hook tick replaces tmrProcess2 with a new cycle. The tests then check which break
 * window opens, its countdown, the counts written to break.xml and which timers are left running.
 * Tests run one at a time in name order, on the single program instance that App.Start shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Foundation;
using Xunit;

namespace dornevex.Tests
{
	[Collection ("4 Monitor")]
	public class MonitorTests
	{
		/// <summary>Settles the monitor as the settings leave it, then types and lets the hook start the cycle.</summary>
		static void Start (int breakType, int interval, int interval1, int pause, int pause1, int chars = 200)
		{
			App.Start ();
			// A fresh break.xml dated today, with both counts at zero, lets each test assert exact
			// break_taken and total_break values.
			App.Breaks (DateTime.Now.ToString ("dd-MM-yyyy"), taken: 0, total: 0);
			App.Ui (() => {
				// Stopping the cycle and countdown left by an earlier test keeps their ticks from
				// acting on the fields set below.
				foreach (NSTimer timer in new[] { AppDelegate.tmrProcess2, AppDelegate.tmrProcess3 })
					timer?.Invalidate ();
				call_timer.break_type = breakType;
				call_timer.interval = interval;
				call_timer.interval1 = interval1;
				call_timer.pause = pause;
				call_timer.pause1 = pause1;
				call_timer.audio = 1;
				call_timer.micro_minutes = call_timer.long_minutes = 0;
				call_timer.check = false;
				// Taking the current length of counter.txt as the baseline means only characters
				// appended from here on count toward typing_speed.
				call_timer.strockcount = call_timer.GetNumOfCharsInFile ();
				call_timer.hookcheck = true;
			});
			// The cycle is captured before typing so that Hooked can tell when the hook tick has
			// replaced it.
			NSTimer cycle = AppDelegate.tmrProcess2;
			Type (chars);
			Hooked (cycle);
		}

		/// <summary>Waits for the keyboard hook's tick to start a new cycle, which stops the hook.</summary>
		static void Hooked (NSTimer cycle)
		{
			NSTimer hook = AppDelegate.tmrProcess1;
			App.Until (() => App.Ui (() => {
				// Calling OnTimerStarted on each poll drives the hook's tick without waiting for
				// its timer.
				call_timer.OnTimerStarted ();
				return AppDelegate.tmrProcess2 != cycle;
			}));
			Assert.False (call_timer.check);
			Assert.False (hook.IsValid);
		}

		/// <summary>Typing reaches counter.txt, and the watcher tells the monitor.</summary>
		static void Type (int chars)
		{
			File.AppendAllText (App.Counter, new string ('a', chars));
			App.Until (() => call_timer.long_pause == 0);
		}

		static void Minutes (int count)
		{
			// Each OnTimer call stands for one minute of the cycle, so an interval of n minutes is
			// met after n calls.
			for (int i = 0; i < count; i++)
				App.Ui (() => call_timer.OnTimer ());
		}

		static int Visible (string window)
		{
			return App.Ui (() => Application.OpenForms.Cast<Form> ().Count (f => f.Name == window && f.Visible));
		}

		[Fact]
		public void Typing_starts_the_cycle_and_a_micro_break_opens_every_interval ()
		{
			Start (breakType: 0, interval: 2, interval1: 5, pause: 30, pause1: 2);
			NSTimer cycle = AppDelegate.tmrProcess2;
			// Setting hookcheck again re-arms the hook, so the second burst of typing can start
			// another cycle.
			App.Ui (() => call_timer.hookcheck = true);
			Type (50);
			Hooked (cycle);
			Assert.False (cycle.IsValid);
			Minutes (1);
			Assert.Equal (0, Visible ("popup1"));

			Minutes (1);
			Form popup = App.Window ("popup1");
			Assert.True (App.Ui (() => popup.TopMost));
			// 25 fits the 250 characters typed since the baseline (200 in Start plus 50 here), at
			// five characters per word over the two-minute interval.
			Assert.Equal (25, call_timer.typing_speed);
			Assert.Contains ("<total_break>1</total_break>", App.Read ("break.xml"));
			Assert.Contains ("VELTENOR Guardian Angel: You have a notification", App.Output);
			popup.Press ("btn1");
		}

		[Fact]
		public void Below_15_wpm_nothing_opens_and_the_long_break_comes_every_interval1 ()
		{
			Start (breakType: 0, interval: 1, interval1: 2, pause: 30, pause1: 2, chars: 70);
			int before = Visible ("popup1");
			Minutes (1);
			// 70 characters over one minute gives 70 / 5 = 14, which is under the 15 of the test's
			// name, so no micro break opens.
			Assert.Equal (14, call_timer.typing_speed);
			Assert.Equal (before, Visible ("popup1"));
			Assert.Contains ("<total_break>0</total_break>", App.Read ("break.xml"));

			Type (100);
			// This second minute reaches interval1 of 2, so the long break opens instead, and the
			// hook stays off while it shows.
			Minutes (1);
			Form popup = App.Window ("popup2");
			Assert.True (App.Ui (() => popup.TopMost));
			Assert.Contains ("<total_break>1</total_break>", App.Read ("break.xml"));
			Assert.False (call_timer.hookcheck);
			popup.Press ("btn1");
		}

		[Fact]
		public void Automatic_mode_retunes_the_breaks_from_the_speed ()
		{
			Start (breakType: 1, interval: 1, interval1: 40, pause: 30, pause1: 1, chars: 5);
			// Each row holds the characters typed, then the expected interval, pause and pause1.
			// 100 characters gives 20 wpm, which yields 5, 10 and 2; 500 gives 100 wpm, which
			// yields 3, 20 and 5.
			foreach (int[] row in new[] { new[] { 100, 5, 10, 2 }, new[] { 225, 3, 10, 3 }, new[] { 500, 3, 20, 5 } }) {
				App.Ui (() => {
					// Resetting interval and the baseline makes a single OnTimerStarted1 open a
					// break that is measured on this row's characters alone.
					call_timer.interval = 1;
					call_timer.strockcount = call_timer.GetNumOfCharsInFile ();
				});
				File.AppendAllText (App.Counter, new string ('a', row [0]));
				App.Ui (() => call_timer.OnTimerStarted1 ());
				App.Window ("popup1").Press ("btn1");
				Assert.Equal (new[] { row [0] / 5, row [1], row [2], row [3] }, new[] { call_timer.typing_speed, call_timer.interval, call_timer.pause, call_timer.pause1 });
			}
		}

		[Fact]
		public void Micro_break_button_counts_the_break_and_hands_back_to_the_monitor ()
		{
			Start (breakType: 0, interval: 1, interval1: 5, pause: 5, pause1: 2);
			Minutes (1);
			Form popup = App.Window ("popup1");
			Assert.NotEqual ("", popup.Text ("label1"));
			Assert.Contains ("playing sound_uk/sbr", App.Output);
			// A pause of 5 shows 04 one second into the countdown.
			App.Until (() => popup.Text ("label2") == "04");

			NSTimer hook = AppDelegate.tmrProcess1, countdown = AppDelegate.tmrProcess3, cycle = AppDelegate.tmrProcess2;
			popup.Press ("btn1");
			Assert.True (popup.IsHidden ());
			Assert.False (countdown.IsValid || cycle.IsValid);
			Assert.Contains ("<break_taken>1</break_taken>", App.Read ("break.xml"));
			// popupcheck is 1 after the button here, against 2 when the countdown runs out in the
			// next test.
			Assert.Equal (new[] { 1, 1 }, new[] { call_timer.popupcheck, call_timer.long_pause });
			Assert.True (call_timer.hookcheck);
			Assert.NotSame (hook, AppDelegate.tmrProcess1);

			Type (50);
			App.Until (() => AppDelegate.tmrProcess2 != cycle);
		}

		[Fact]
		public void Micro_break_countdown_end_closes_it_without_counting ()
		{
			// With a pause of 0, the countdown ends on its first tick and closes the break by
			// itself.
			Start (breakType: 0, interval: 1, interval1: 5, pause: 0, pause1: 2);
			NSTimer cycle = AppDelegate.tmrProcess2;
			Minutes (1);
			Form popup = App.Window ("popup1");
			NSTimer countdown = AppDelegate.tmrProcess3;
			App.Until (() => popup.IsHidden ());
			Assert.False (countdown.IsValid || cycle.IsValid);
			Assert.Equal ("00", popup.Text ("label2"));
			Assert.Contains ("<break_taken>0</break_taken>", App.Read ("break.xml"));
			Assert.Equal (new[] { 2, 1 }, new[] { call_timer.popupcheck, call_timer.long_pause });
			Assert.True (call_timer.hookcheck);
		}

		[Fact]
		public void Long_break_counts_down_minutes_and_its_button_counts_the_break ()
		{
			Start (breakType: 0, interval: 1, interval1: 1, pause: 10, pause1: 2);
			NSTimer cycle = AppDelegate.tmrProcess2;
			Minutes (1);
			Form popup = App.Window ("popup2");
			Assert.False (cycle.IsValid);
			Assert.NotEqual ("", popup.Text ("label3"));
			Assert.True (File.Exists (Path.Combine (App.Folder, popup.Picture ("imageview1"))));
			Assert.Contains ("playing sound_uk/", App.Output);
			// A pause1 of 2 counts down from two minutes, so 01 and 58 show two seconds in.
			App.Until (() => popup.Text ("label2") == "58");
			Assert.Equal ("01", popup.Text ("label1"));

			NSTimer countdown = AppDelegate.tmrProcess3;
			popup.Press ("btn1");
			Assert.True (popup.IsHidden ());
			Assert.False (countdown.IsValid);
			Assert.Contains ("<break_taken>1</break_taken>", App.Read ("break.xml"));
			App.Until (() => call_timer.hookcheck);
			Assert.Equal (2, call_timer.popupcheck);
		}

		[Fact]
		public void Long_break_countdown_end_closes_it_without_counting ()
		{
			// With a pause1 of 0, the long break's countdown runs out at once.
			Start (breakType: 0, interval: 1, interval1: 1, pause: 10, pause1: 0);
			Minutes (1);
			Form popup = App.Window ("popup2");
			NSTimer countdown = AppDelegate.tmrProcess3;
			App.Until (() => popup.IsHidden ());
			Assert.False (countdown.IsValid);
			Assert.Contains ("<break_taken>0</break_taken>", App.Read ("break.xml"));
			App.Until (() => call_timer.hookcheck);
		}
	}
}
