/*
 * Drives the five windows opened from the control panel's btn2 to btn6 and checks what each shows,
 * what its buttons change in files and in call_timer, and that its close button hides it. Each
 * test starts the app, then seeds break.xml, the counter file or call_timer fields on the UI
 * thread before opening the window, so the window shows known values when it opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace dornevex.Tests
{
	[Collection ("3 Panel windows")]
	public class PanelWindowsTests
	{
		/// <summary>
		/// Uses the same day-month-year form as the dates seeded into break.xml, so Reset's stamp
		/// of the current day can be compared as text.
		/// </summary>
		static string Today => DateTime.Now.ToString ("dd-MM-yyyy");

		[Fact]
		public void How_am_I_doing_shows_the_breaks_and_Reset_clears_them ()
		{
			App.Start ();
			App.Breaks ("05-03-2026", taken: 1, total: 4);
			File.WriteAllText (App.Counter, "hello world");
			App.Ui (() => call_timer.typing_speed = 42);
			Form report = App.Open ("btn2", "how_doing");
			// 25 is 1 taken of 4 total as a percentage, 11 matches the eleven characters written
			// to the counter file, and label4 shows typing_speed with a WPM suffix.
			Assert.Equal (new[] { "05-03-2026", "25", "11", "42 WPM" }, new[] { "text1", "text2", "text3", "label4" }.Select (name => report.Text (name)));

			// Reset has to clear the form fields, the counter file, break.xml and typing_speed
			// together, so each is checked separately below.
			report.Press ("btn1");
			Assert.Equal (new[] { Today, "0", "0" }, new[] { "text1", "text2", "text3" }.Select (name => report.Text (name)));
			Assert.Equal ("", File.ReadAllText (App.Counter));
			Assert.Contains ("<date>" + Today + "</date>", App.Read ("break.xml"));
			Assert.Contains ("<total_break>0</total_break>", App.Read ("break.xml"));
			Assert.Equal (0, call_timer.typing_speed);
			report.Press ("btn2");
			Assert.True (report.IsHidden ());
		}

		[Fact]
		public void How_am_I_doing_with_no_breaks_yet_takes_the_catch_path ()
		{
			App.Start ();
			App.Breaks ("01-01-2027", taken: 0, total: 0);
			Form report = App.Open ("btn2", "how_doing");
			// With 0 of 0 breaks the percentage has no divisor, so the report falls back to 0
			// instead of failing.
			Assert.Equal (new[] { "01-01-2027", "0", "0 WPM" }, new[] { "text1", "text2", "label4" }.Select (name => report.Text (name)));

			// Rewriting break.xml after the window has read it shows that Reset writes zero over
			// whatever the file now holds.
			App.Breaks ("01-01-2027", taken: 2, total: 3);
			report.Press ("btn1");
			Assert.Equal (Today, report.Text ("text1"));
			Assert.Contains ("<break_taken>0</break_taken>", App.Read ("break.xml"));
			report.Press ("btn2");
			Assert.True (report.IsHidden ());
		}

		[Fact]
		public void Long_break_demo_steps_through_the_categories_with_their_clips ()
		{
			App.Start ();
			// audio 1 selects the sound_uk clips, the same value the settings window stores for
			// UK.
			App.Ui (() => call_timer.audio = 1);
			Form demo = App.Open ("btn3", "longdemo");
			Assert.Contains ("close your eyes", demo.Text ("label1"));
			Assert.Equal ("eyes.gif", demo.Picture ("image1"));
			Assert.EndsWith ("playing sound_uk/eyes1.wav", App.Output.Trim ());

			string[] pictures = new string[5];
			for (int step = 0; step < 5; step++) {
				demo.Press ("btn1");
				pictures [step] = demo.Picture ("image1");
			}
			// The first step may show either of two pictures, so both are accepted.
			Assert.Contains (pictures [0], new[] { "fly2.gif", "massage1.gif" });
			Assert.Equal ("gym.gif", pictures [1]);
			Assert.Contains ("playing sound_uk/gym", App.Output);
			Assert.All (pictures, picture => Assert.True (File.Exists (Path.Combine (App.Folder, picture))));

			demo.Press ("btn2");
			Assert.True (demo.IsHidden ());
			// Closing must stop the playing clip, so the last output line is a stop.
			Assert.Contains ("stopped sound_uk/", App.Output.Trim ().Split ('\n').Last ());
		}

		[Fact]
		public void Micro_pause_demo_cycles_its_fifteen_texts ()
		{
			App.Start ();
			App.Ui (() => call_timer.audio = 2);
			Form demo = App.Open ("btn4", "micropause");
			string first = demo.Text ("label1");
			Assert.Contains ("gently shake both hands", first);
			Assert.EndsWith ("playing sound_usa/sbr1.wav", App.Output.Trim ());

			string[] texts = Enumerable.Range (0, 15).Select (step => {
				demo.Press ("btn1");
				return demo.Text ("label1");
			}).ToArray ();
			// Fourteen presses give fourteen texts that all differ from the first, and the
			// fifteenth wraps back to it after sbr15 has played, which makes fifteen texts in all.
			Assert.Equal (14, texts.Take (14).Distinct ().Count (text => text != first));
			Assert.Equal (first, texts [14]);
			Assert.Contains ("playing sound_usa/sbr15.wav", App.Output);

			demo.Press ("btn2");
			Assert.True (demo.IsHidden ());
			// After the wrap sbr1 is the current clip, so that is the one closing stops.
			Assert.EndsWith ("stopped sound_usa/sbr1.wav", App.Output.Trim ());
		}

		[Fact]
		public void Help_buttons_switch_the_picture ()
		{
			App.Start ();
			Form help = App.Open ("btn5", "help_veltenor");
			Assert.Equal ("1.jpg", help.Picture ("image1"));
			Assert.False (help.Enabled ("btn12"));

			// Pictures are not in button order: btn6 shows 8.jpg and btn7 shows 7.jpg.
			string[] pictures = { "1.jpg", "2.jpg", "4.jpg", "5.jpg", "6.jpg", "8.jpg", "7.jpg", "9.jpg", "10.jpg", "11.jpg", "12.jpg" };
			for (int i = 0; i < pictures.Length; i++) {
				help.Press ("btn" + (i + 1));
				Assert.Equal (pictures [i], help.Picture ("image1"));
				// btn12 is enabled only while btn2's picture is up, and any other button disables
				// it again.
				Assert.Equal (i == 1, help.Enabled ("btn12"));
			}
			help.Press ("btn2");
			help.Press ("btn12");
			// btn12 leads on from 2.jpg to new.jpg and then disables itself.
			Assert.Equal ("new.jpg", help.Picture ("image1"));
			Assert.False (help.Enabled ("btn12"));
		}

		[Fact]
		public void Information_shows_its_texts_and_closes ()
		{
			App.Start ();
			Form information = App.Open ("btn6", "veltenor_help");
			Assert.Contains ("Information", information.Text ("LABEL1"));
			Assert.Contains ("All Rights Reserved", information.Text ("LABEL2"));
			Assert.Contains ("licensed", information.Text ("LABEL3"));
			information.Press ("btn1");
			Assert.True (information.IsHidden ());
		}
	}
}
