/*
 * Shows a summary of breaks and typing for the user. On load it counts the characters in a counter
 * file under the user's Documents folder, reads the last reset date and the break counts from
 * break.xml, and fills the read-only fields with the date, the percentage of breaks taken and the
 * shared typing speed. One button closes the window. The other clears the counter file, zeroes the
 * shared typing counters and rewrites break.xml with today's date and zero breaks. If any step of
 * the normal load throws, the catch path shows the stored date with a percentage of 0 and wires
 * the same two buttons.
 */
using System;

using Foundation;
using AppKit;
using System.Data;
using System.IO;

namespace dornevex
{
	[Register ("how_doing")]
	public class how_doing : NSWindow
	{
		/// <summary>
		/// Running character total kept as a field, so each call to GetNumOfCharsInFile adds to
		/// whatever earlier calls left here.
		/// </summary>
		int count = 0;
		public how_doing(IntPtr handle) : base (handle)
		{
		}


		[Export ("initWithCoder:")]
		public how_doing(NSCoder coder) : base (coder)
		{

		}

		/// <summary>
		/// Counts characters one at a time until Read returns -1 at end of stream; a file holding
		/// "abc" adds 3, and an empty file adds nothing.
		/// </summary>
		public int GetNumOfCharsInFile()
		{
			// The path is the Personal folder plus "/Documents", then "veltenor/counter.txt"; btn1
			// empties this same file.
			using (var sr= new StreamReader(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Documents","veltenor/counter.txt")))
			{
				while(sr.Read()!=-1)
				{   
					count++;   

				}
			}
			return count;
		}
	

		[Outlet]
		AppKit.NSButton btn1 { get; set; }

		[Outlet]
		AppKit.NSButton btn2 { get; set; }

		[Outlet]
		AppKit.NSTextField label1 { get; set; }

		[Outlet]
		AppKit.NSTextField label2 { get; set; }

		[Outlet]
		AppKit.NSTextField label3 { get; set; }

		[Outlet]
		AppKit.NSTextField label4 { get; set; }

		[Outlet]
		AppKit.NSTextField text1 { get; set; }

		[Outlet]
		AppKit.NSTextField text2 { get; set; }

		[Outlet]
		AppKit.NSTextField text3 { get; set; }

		public override void AwakeFromNib () 
		{
			try
			{
			base.AwakeFromNib();
			// The file count comes before any label is set, so a missing counter file jumps
			// straight to the catch path.
			text3.StringValue=GetNumOfCharsInFile().ToString();

			label1.StringValue = "Don't skip  any  breaks  -  they  are  important  in  helping  prevent typing \r\nrelated injuries. Wherever possible always try to do the exercises  on the  \r\nlonger breaks.\r\n\r\n";
			label2.StringValue = "They will help you stay fresh and alert.";
			label3.StringValue = "Since  the  date  you  last  reset  the  monitor  on           \r\n\r\nyou have taken                                 % of the recommended breaks.";



			DataSet dss = new DataSet ();
			// The path is relative, so break.xml is looked up from the process's current
			// directory; only the first row of the first table is read.
			dss.ReadXml (Path.Combine("break.xml"));

			int break_taken = System.Convert.ToInt32 (dss.Tables [0].Rows[0]["break_taken"]);
			int total_break = System.Convert.ToInt32 (dss.Tables [0].Rows[0]["total_break"]);
			var date = dss.Tables [0].Rows [0] ["date"].ToString();



			// Integer division truncates: 7 taken of 9 gives 700 / 9 = 77. A total of 0 throws
			// DivideByZeroException, which sends control to the catch path, where the percentage
			// shows 0.
			int	percent = break_taken * 100 / total_break;



			text1.StringValue =date;
			// Disabled so the date and percentage can be read but not edited.
			text1.Enabled = false;
			text2.StringValue =percent.ToString();
			text2.Enabled = false;

			// typing_speed is a static member of call_timer, shared with the rest of the program.
			label4.StringValue = call_timer.typing_speed + " WPM";


			btn2.Activated += (object sender, EventArgs e) => {



				Close();




			};
			// Reset handler: empties the counter file and stamps today's date as two-digit day,
			// two-digit month and four-digit year, joined by dashes.
			btn1.Activated += (object sender, EventArgs e) => {

				File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Documents","veltenor/counter.txt"),string.Empty);
				DateTime today = DateTime.Now.Date;

				var reset_date = today.ToString("dd-MM-yyyy");




				call_timer.typing_speed = 0;

				DataSet ds = new DataSet ();
			   	ds.ReadXml (Path.Combine("break.xml"));

				// The edits go to dss, the set loaded when the window opened; its first row is
				// saved back over break.xml with both counts set to "0".
				dss.Tables [0].Rows[0]["date"] = reset_date;
				dss.Tables [0].Rows[0]["break_taken"] = "0";
				dss.Tables [0].Rows[0]["total_break"] = "0";
				dss.WriteXml (Path.Combine("break.xml"));





				text1.StringValue = reset_date;
				text2.StringValue = "0";


				// text3 shows the shared word counter just set to 0, not a fresh count of the
				// file.
				call_timer.countword =0;
				text3.StringValue = call_timer.countword.ToString();





			};

			}
			catch
			{
				
				// Catch path: the same fixed texts, the stored date, and a percentage shown as 0.
				label1.StringValue = "Don't skip  any  breaks  -  they  are  important  in  helping  prevent typing \r\nrelated injuries. Wherever possible always try to do the exercises  on the  \r\nlonger breaks.\r\n\r\n";
				label2.StringValue = "They will help you stay fresh and alert.";
				label3.StringValue = "Since  the  date  you  last  reset  the  monitor  on           \r\n\r\nyou have taken                                 % of the recommended breaks.";

				DataSet ds = new DataSet();

				ds.ReadXml (Path.Combine("break.xml"));

				var date = ds.Tables [0].Rows[0]["date"].ToString();



				text1.StringValue = date;
				text1.Enabled = false;
				text2.StringValue = 0.ToString();

				text2.Enabled = false;
				label4.StringValue = call_timer.typing_speed + " WPM";

				btn2.Activated += (object sender, EventArgs e) => {



					Close();




				};
				btn1.Activated += (object sender, EventArgs e) => {

					File.WriteAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal)+"/Documents","veltenor/counter.txt"),string.Empty);
					DateTime today = DateTime.Now.Date;

					var reset_date = today.ToString("dd-MM-yyyy");


					call_timer.typing_speed = 0;

					DataSet dss = new DataSet ();
					dss.ReadXml (Path.Combine("break.xml"));

					// Here the handler edits and saves ds, the set read at the start of this catch
					// block.
					ds.Tables [0].Rows[0]["date"] = reset_date;
					ds.Tables [0].Rows[0]["break_taken"] = "0";
					ds.Tables [0].Rows[0]["total_break"] = "0";
					ds.WriteXml (Path.Combine("break.xml"));



					text1.StringValue = reset_date;
					text2.StringValue = 0.ToString();

					call_timer.typing_speed = 0;
					call_timer.countword =0;
					text3.StringValue = call_timer.countword.ToString();





				};
			}
		}


		/// <summary>
		/// Disposes each outlet that is still set and then nulls it, so a later check skips it;
		/// label4 is checked twice, and the second check finds it already null.
		/// </summary>
		private void ReleaseDesignerOutlets()
		{
			if (label4 != null) {
				label4.Dispose ();
				label4 = null;
			}

			if (btn1 != null) {
				btn1.Dispose ();
				btn1 = null;
			}

			if (btn2 != null) {
				btn2.Dispose ();
				btn2 = null;
			}

			if(label1!=null)
			{
				label1.Dispose ();
				label1 = null;
			}
			if(label2!=null)
			{
				label2.Dispose ();
				label2 = null;
			}
			if(label3!=null)
			{
				label3.Dispose ();
				label3 = null;
			}
			if(label4!=null)
			{
				label4.Dispose ();
				label4 = null;
			}
			if(text1!=null)
			{
				text1.Dispose ();
				text1 = null;
			}
			if(text2!=null)
			{
				text2.Dispose ();
				text2 = null;
			}
			if(text3!=null)
			{
				text3.Dispose ();
				text3 = null;
			}


		}
	}
}
