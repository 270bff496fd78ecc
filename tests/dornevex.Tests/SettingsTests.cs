/*
 * Opens the settings window from the control panel's btn1 and checks how its three choice lists,
 * four number fields and buttons feed sett.xml and the static call_timer fields. Each test first
 * writes sett.xml with App.Settings so the window starts from known values. Any test whose OK
 * starts the monitor sets call_timer.hookcheck back to false on the UI thread so it does not stay
 * on for later tests.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace dornevex.Tests
{
	[Collection ("2 Settings")]
	public class SettingsTests
	{
		static Form Open ()
		{
			App.Start ();
			return App.Open ("btn1", "veltenor_set");
		}

		[Fact]
		public void OK_saves_manual_settings_and_starts_the_monitor ()
		{
			// start 0 keeps the app from arming itself at launch; pressing OK is what sets it to
			// 1.
			App.Settings (start: 0, interval: 4, interval1: 30, duration: 15, duration1: 2);
			Form settings = Open ();
			Assert.Equal (new[] { "4", "30", "15", "2" }, new[] { "interval", "interval1", "pause", "pause2" }.Select (name => settings.Text (name)));
			Assert.Equal (new[] { "Upto 30 wpm", "31 - 59 wpm", "60 wpm plus" }, settings.Items ("combobox1"));
			Assert.Equal (new[] { "USA", "UK", "NO AUDIO" }, settings.Items ("combobox2"));
			Assert.Equal (new[] { "Manual", "Automatic" }, settings.Items ("combobox3"));

			settings.Choose ("combobox3", "Manual");
			settings.Choose ("combobox2", "UK");
			settings.Choose ("combobox1", "31 - 59 wpm");
			settings.Press ("btn1");

			Assert.True (settings.IsHidden ());
			Assert.Contains ("<interval>4</interval>", App.Read ("sett.xml"));
			Assert.Contains ("<speed>31 - 59 wpm</speed>", App.Read ("sett.xml"));
			Assert.Contains ("<start>1</start>", App.Read ("sett.xml"));
			// UK maps to audio 1, Manual to break_type 0, and button 1 is what unlocks the control
			// panel's break buttons.
			Assert.Equal (new[] { 4, 30, 15, 2, 1, 0, 1 }, new[] { call_timer.interval, call_timer.interval1, call_timer.pause, call_timer.pause1,
				call_timer.audio, call_timer.break_type, call_timer.button });
			Assert.True (call_timer.hookcheck);
			// The panel picks up call_timer.button only after a delay, hence the sleep before btn2
			// is read.
			Thread.Sleep (1200);
			Assert.True (App.Start ().Enabled ("btn2"));
			App.Ui (() => call_timer.hookcheck = false);
		}

		[Fact]
		public void Automatic_greys_the_manual_fields_and_saves_its_own_values ()
		{
			App.Settings (start: 0);
			Form settings = Open ();
			settings.Choose ("combobox3", "Automatic");
			// Automatic disables the speed list and all four number fields, since it supplies its
			// own values.
			Assert.All (new[] { "combobox1", "interval", "interval1", "pause", "pause2" }, name => Assert.False (settings.Enabled (name)));
			settings.Choose ("combobox2", "USA");
			settings.Press ("btn1");

			Assert.True (settings.IsHidden ());
			// Automatic writes 5, 20, 10 and 2 whatever the fields held, and the expected block
			// uses the platform newline so the match holds with either line ending.
			Assert.Contains ("<interval>5</interval>\r\n    <interval1>20</interval1>\r\n    <duration>10</duration>\r\n    <duration1>2</duration1>".Replace ("\r\n", System.Environment.NewLine), App.Read ("sett.xml"));
			Assert.Equal (new[] { 5, 20, 10, 2, 2, 1 }, new[] { call_timer.interval, call_timer.interval1, call_timer.pause, call_timer.pause1, call_timer.audio, call_timer.break_type });
			App.Ui (() => call_timer.hookcheck = false);
		}

		[Fact]
		public void Edited_fields_are_pulled_into_range_and_Defaults_resets_them ()
		{
			App.Settings (start: 0);
			Form settings = Open ();
			settings.Type ("interval", "1");
			settings.Type ("pause", "50");
			settings.Type ("interval1", "");
			settings.Type ("pause2", "9");
			// Each field is clamped as it is typed: interval 1 rises to 3, pause 50 falls to 30,
			// an empty interval1 becomes 20 and pause2 9 falls to 5.
			Assert.Equal (new[] { "3", "30", "20", "5" }, new[] { "interval", "pause", "interval1", "pause2" }.Select (name => settings.Text (name)));
			settings.Type ("interval", "4");
			settings.Type ("pause", "");
			settings.Type ("interval1", "41");
			settings.Type ("pause2", "0");
			// 4 is in range and kept, an empty pause becomes 10, interval1 41 falls to 40 and
			// pause2 0 rises to 1.
			Assert.Equal (new[] { "4", "10", "40", "1" }, new[] { "interval", "pause", "interval1", "pause2" }.Select (name => settings.Text (name)));
			settings.Type ("interval", "4.5");
			// Text that is not a whole number is handled like a value that is too small and
			// becomes 3.
			Assert.Equal ("3", settings.Text ("interval"));

			settings.Press ("btn2");
			// btn2 restores the defaults 3, 10, 20 and 3, which match what an empty pause or
			// interval1 falls back to.
			Assert.Equal (new[] { "3", "10", "20", "3" }, new[] { "interval", "pause", "interval1", "pause2" }.Select (name => settings.Text (name)));
			settings.Press ("btn4");
			Assert.True (settings.IsHidden ());
		}

		[Fact]
		public void OK_alerts_for_each_missing_choice_and_Help_opens_help ()
		{
			App.Settings (start: 0);
			Form settings = Open ();
			settings.Press ("btn1");
			// Alerts come one per press in a fixed order: break type, then audio, then speed.
			Assert.Equal ("Break Type not selected !: Please select Break Type.", App.Alert ());
			settings.Choose ("combobox3", "Manual");
			settings.Press ("btn1");
			Assert.Equal ("Audio language not selected !: Please select Audio language.", App.Alert ());
			settings.Choose ("combobox2", "NO AUDIO");
			settings.Press ("btn1");
			Assert.Equal ("Speed not selected !: Please select speed.", App.Alert ());
			settings.Choose ("combobox3", "Automatic");
			// Under Automatic a cleared audio list still blocks OK, and the failed presses leave
			// the window open with start still 0.
			settings.Choose ("combobox2", null);
			settings.Press ("btn1");
			Assert.Equal ("Audio language not selected !: Please select Audio language.", App.Alert ());
			Assert.False (settings.IsHidden ());
			Assert.Contains ("<start>0</start>", App.Read ("sett.xml"));

			settings.Press ("btn3");
			// btn3 opens the help window at its first picture.
			Assert.Equal ("1.jpg", App.Window ("help_veltenor").Picture ("image1"));
			settings.Press ("btn4");
			Assert.True (settings.IsHidden ());
		}
	}
}
