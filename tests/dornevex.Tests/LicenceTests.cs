using System.IO;
using System.Windows.Forms;
using Xunit;

namespace dornevex.Tests
{
	/// <summary>Needs the licence service stand-in (stubs/licence-server/start) running.</summary>
	[Collection ("5 Licence")]
	public class LicenceTests
	{
		const string Log = "/var/lib/licence-server/requests.log";

		[Fact]
		public void Licence_check_at_start_opens_the_licence_window_beside_the_panel ()
		{
			App.Start ();
			Form licence = App.Window ("lin");
			Assert.False (App.Start ().IsHidden ());
			Assert.Equal ("", licence.Text ("label1"));
			Assert.Contains ("type=check HTTP", File.ReadAllText (Log));
		}

		[Fact]
		public void Licence_window_sends_the_details_and_shows_the_answer ()
		{
			App.Start ();
			Form licence = App.Window ("lin");
			licence.Press ("button1");
			Assert.Equal ("Please input all Details", licence.Text ("label1"));
			licence.Type ("text1", "user@example.com");
			licence.Type ("text2", "12a4");
			licence.Type ("text3", "1");
			licence.Press ("button1");
			Assert.Equal ("Please input all Details", licence.Text ("label1"));

			// Only the key changes from the refused attempt, so the digits-only key is what lets
			// the request reach the service.
			licence.Type ("text2", "1234");
			licence.Press ("button1");
			Assert.Equal ("All licenses are used", licence.Text ("label1"));
			Assert.Contains ("type=check1&email=user%40example.com&key=1234&lin_id=1 HTTP", File.ReadAllText (Log));
			licence.Press ("button2");
			Assert.True (licence.IsHidden ());
		}
	}
}
