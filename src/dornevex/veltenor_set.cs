/*
 * Drives a break-settings window. On load it fills fields from the first row of the first table in
 * sett.xml, and it wires three combo boxes to fixed-list data sources. It also clamps the numeric
 * fields when editing ends. On confirm it writes the choices back to sett.xml and into static
 * fields on call_timer. The Manual break type keeps the user's interval and pause values, while
 * any other type stores fixed values. Load also counts characters in
 * Documents/veltenor/counter.txt into call_timer.strockcount and watches that folder so that
 * call_timer.OnEvent runs on changes.
 */
using System;
using AppKit;
using Foundation;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Collections.Generic;

namespace dornevex
{
	[Register ("veltenor_set")]
	public partial class veltenor_set : NSWindow
	{
		/// <summary>
		/// Character total set by GetNumOfCharsInFile, reset to 0 on each call.
		/// </summary>
		private int count;

		public veltenor_set (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public veltenor_set (NSCoder coder) : base (coder)
		{
		}

		public override void AwakeFromNib ()
		{
			try
			{
				// Personal folder plus "/Documents", then "veltenor"; used only as the watcher's
				// path.
				string baseFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal)
												 + "/Documents", "veltenor");
				DataSet my_data_set = new DataSet();
				// Path.Combine with one argument yields just "sett.xml", so the file is resolved
				// against the process's current directory.
				my_data_set.ReadXml(Path.Combine("sett.xml"));

				// Each column must exist in that row, or the indexer throws; the catch then shows
				// an alert and none of the handlers below get wired.
				interval.StringValue = my_data_set.Tables[0].Rows[0]["interval"].ToString();
				interval1.StringValue = my_data_set.Tables[0].Rows[0]["interval1"].ToString();
				pause.StringValue = my_data_set.Tables[0].Rows[0]["duration"].ToString();
				pause2.StringValue = my_data_set.Tables[0].Rows[0]["duration1"].ToString();
				combobox1.StringValue = my_data_set.Tables[0].Rows[0]["speed"].ToString();
				combobox2.StringValue = my_data_set.Tables[0].Rows[0]["sound"].ToString();
				combobox3.StringValue = my_data_set.Tables[0].Rows[0]["type"].ToString();
				// Applies at load the same Automatic rule that the combobox3 handler applies on
				// later changes.
				if(combobox3.StringValue=="Automatic")
				{
					combobox1.Enabled = false;
					interval.Enabled = false;
					interval1.Enabled = false;
					pause.Enabled = false;
					pause2.Enabled = false;
				}
				label1.StringValue = "     ADVISED\r\n      RANGE";
				label2.StringValue = "VELTENOR Guardian Angel \r\n  Personal Settings";
				base.AwakeFromNib();


				// UsesDataSource makes the box take items from the data source object, and
				// Completes turns on inline completion through CompletedString.
				combobox1.UsesDataSource = true;
				combobox1.Completes = true;
				this.combobox1.DataSource = new SpeedDataSource();

				combobox2.UsesDataSource = true;
				combobox2.Completes = true;
				this.combobox2.DataSource = new AudioDataSource();

				combobox3.UsesDataSource = true;
				combobox3.Completes = true;
				this.combobox3.DataSource = new BreakTypeDataSource();
				// Disables speed, interval and pause inputs for Automatic, and enables them for
				// any other text.
				combobox3.Activated += (sender, e) => {
					if (combobox3.StringValue == "Automatic")
					{
						combobox1.Enabled = false;
						interval.Enabled = false;
						interval1.Enabled = false;
						pause.Enabled = false;
						pause2.Enabled = false;
					}
					else
					{
						combobox1.Enabled = true;
						interval.Enabled = true;
						interval1.Enabled = true;
						pause.Enabled = true;
						pause2.Enabled = true;
					}
				};
				// Sets call_timer.button to 2 before closing, which separates this exit from the
				// confirm button, which sets 1.
				btn4.Activated += (c, e) =>
				{
					call_timer.button = 2;
					this.Close();

				};
				// Clamps to 3–5, and non-numeric text becomes 3: 7 becomes 5, 2 becomes 3, "abc"
				// becomes 3.
				interval.EditingEnded += (sender, e) => {
					if (int.TryParse(interval.StringValue, out int val))
					{
						if (val < 3)

						{
							interval.StringValue = 3.ToString();
						}
						else if (val > 5)
						{

							interval.StringValue = 5.ToString();
						}
					}
					else
					{
						interval.StringValue = 3.ToString();
					}
				};
				// Clamps to 10–30, and non-numeric text becomes 10: 45 becomes 30.
				pause.EditingEnded += (sender, e) => {
					if (int.TryParse(pause.StringValue, out int val))
					{
						if (val < 10)

						{
							pause.StringValue = 10.ToString();
						}
						else if (val > 30)
						{

							pause.StringValue = 30.ToString();
						}
					}
					else
					{
						pause.StringValue = 10.ToString();
					}
				};
				// Clamps to 20–40, and non-numeric text becomes 20: 12 becomes 20.
				interval1.EditingEnded += (sender, e) => {
					if (int.TryParse(interval1.StringValue, out int val))
					{
						if (val < 20)

						{
							interval1.StringValue = 20.ToString();
						}
						else if (val > 40)
						{

							interval1.StringValue = 40.ToString();
						}
					}
					else
					{
						interval1.StringValue = 20.ToString();
					}
				};
				// Clamps to 1–5, and non-numeric text becomes 1: 0 becomes 1, 9 becomes 5.
				pause2.EditingEnded += (sender, e) => {
					if (int.TryParse(pause2.StringValue, out int val))
					{
						if (val < 1)

						{
							pause2.StringValue = 1.ToString();
						}
						else if (val > 5)
						{

							pause2.StringValue = 5.ToString();
						}
					}
					else
					{
						pause2.StringValue = 1.ToString();
					}
				};
				// Resets the fields to 3, 10, 20 and 3, each inside its clamp range.
				btn2.Activated += (sender, e) => {
					interval.StringValue = 3.ToString();
					pause.StringValue = 10.ToString();
					interval1.StringValue = 20.ToString();
					pause2.StringValue = 3.ToString();
				};
				btn3.Activated += (sender, e) => {
					help_veltenorController help = new help_veltenorController();
					help.ShowWindow(this);
					return;
				};

				// Checks in order: an empty break type; then an empty audio choice; then, for
				// Manual only, an empty speed. Each failure shows an alert and returns without
				// saving, though call_timer.button is already set to 1.
				btn1.Activated += (sender, e) =>
				{
					call_timer.button = 1;
					if (combobox3.StringValue == "")
					{
						NSAlert alert = new NSAlert()
						{
							AlertStyle = NSAlertStyle.Critical,
							InformativeText = "Please select Break Type.",
							MessageText = "Break Type not selected !",
						};

						alert.AddButton("Ok");
						alert.RunModal();
						return;
					}
					// Only the exact text "Manual" gives break_type 0; any other non-empty text,
					// typed or picked, takes the automatic branch with break_type 1.
					if (combobox3.StringValue == "Manual")
					{
						call_timer.break_type = 0;
						if (combobox2.StringValue == "")
						{
							NSAlert alert = new NSAlert()
							{
								AlertStyle = NSAlertStyle.Critical,
								InformativeText = "Please select Audio language.",
								MessageText = "Audio language not selected !",
							};

							alert.AddButton("Ok");
							alert.RunModal();
							return;
						}
						else if (combobox1.StringValue == "")
						{
							NSAlert alert = new NSAlert()
							{
								AlertStyle = NSAlertStyle.Critical,
								InformativeText = "Please select speed.",
								MessageText = "Speed not selected !",
							};

							alert.AddButton("Ok");
							alert.RunModal();
							return;
						}
					}
					else
					{
						call_timer.break_type = 1;
						if (combobox2.StringValue == "")
						{
							NSAlert alert = new NSAlert()
							{
								AlertStyle = NSAlertStyle.Critical,
								InformativeText = "Please select Audio language.",
								MessageText = "Audio language not selected !",
							};

							alert.AddButton("Ok");
							alert.RunModal();
							return;
						}

					}

					// UK maps to 1, USA to 2 and NO AUDIO to 3; any other text leaves
					// call_timer.audio unchanged.
					if (call_timer.break_type == 0)
					{
						if (combobox2.StringValue == "UK")
						{
							call_timer.audio = 1;
						}
						else if (combobox2.StringValue == "USA")
						{
							call_timer.audio = 2;
						}
						else if (combobox2.StringValue == "NO AUDIO")
						{
							call_timer.audio = 3;
						}
						// Launches app/keyaccess.app relative to the current directory before the
						// settings are saved.
						Process.Start(Path.Combine("app", "keyaccess.app"));
						DataSet ds = new DataSet();
						ds.ReadXml(Path.Combine("sett.xml"));
						// Stores the field texts as shown, and marks the check and start columns
						// "1".
						ds.Tables[0].Rows[0]["interval"] = interval.StringValue;
						ds.Tables[0].Rows[0]["duration"] = pause.StringValue;
						ds.Tables[0].Rows[0]["interval1"] = interval1.StringValue;
						ds.Tables[0].Rows[0]["duration1"] = pause2.StringValue;
						ds.Tables[0].Rows[0]["type"] = combobox3.StringValue;
						ds.Tables[0].Rows[0]["speed"] = combobox1.StringValue;
						ds.Tables[0].Rows[0]["sound"] = combobox2.StringValue;
						ds.Tables[0].Rows[0]["check"] = "1";
						ds.Tables[0].Rows[0]["start"] = "1";
						ds.WriteXml(Path.Combine("sett.xml"));
						call_timer.speed = combobox1.StringValue;
						call_timer.language = combobox2.StringValue;
						// This handler runs after AwakeFromNib has returned, so its try/catch does
						// not cover a parse failure here; the EditingEnded clamps normally leave
						// numeric text.
						call_timer.interval = Convert.ToInt32(interval.StringValue);
						call_timer.interval1 = Convert.ToInt32(interval1.StringValue);
						call_timer.pause = Convert.ToInt32(pause.StringValue);
						call_timer.pause1 = Convert.ToInt32(pause2.StringValue);
						call_timer.hookcheck = true;
						Close();
						return;
					}
					else
					{
						// Recounts counter.txt so the automatic mode starts from the current
						// character total.
						call_timer.strockcount = 0;
						call_timer.strockcount = GetNumOfCharsInFile();
						if (combobox2.StringValue == "UK")
						{
							call_timer.audio = 1;
						}
						else if (combobox2.StringValue == "USA")
						{
							call_timer.audio = 2;
						}
						else if (combobox2.StringValue == "NO AUDIO")
						{
							call_timer.audio = 3;
						}




						Process.Start(Path.Combine("app", "keyaccess.app"));
						// Fixed automatic values; speed here is "Upto 30 wpm" even though sett.xml
						// below still records combobox1's text.
						call_timer.speed = "Upto 30 wpm";
						call_timer.language = combobox2.StringValue;
						call_timer.interval = 5;
						call_timer.interval1 = 20;
						call_timer.pause = 10;
						call_timer.pause1 = 2;
						DataSet ds = new DataSet();
						ds.ReadXml(Path.Combine("sett.xml"));
						// Mirrors the fixed call_timer values into sett.xml, with duration1
						// matching pause1 = 2.
						ds.Tables[0].Rows[0]["interval"] = 5;
						ds.Tables[0].Rows[0]["duration"] = 10;
						ds.Tables[0].Rows[0]["interval1"] = 20;
						ds.Tables[0].Rows[0]["duration1"] = 2;
						ds.Tables[0].Rows[0]["type"] = combobox3.StringValue;
						ds.Tables[0].Rows[0]["speed"] = combobox1.StringValue;
						ds.Tables[0].Rows[0]["sound"] = combobox2.StringValue;
						ds.Tables[0].Rows[0]["check"] = "1";
						ds.Tables[0].Rows[0]["start"] = "1";
						ds.WriteXml(Path.Combine("sett.xml"));
						Close();
						call_timer.hookcheck = true;

					}

				};

				// Initial count at load; a missing counter.txt throws here and is reported by the
				// catch.
				call_timer.strockcount = GetNumOfCharsInFile();
				// Watches only the top level of baseFolder for creation-time, name and last-write
				// changes. Only Changed is subscribed, so call_timer.OnEvent does not run for
				// created, renamed or deleted files.
				FileSystemWatcher rootWatcher = new FileSystemWatcher()
				{
					Path = baseFolder,
					NotifyFilter = NotifyFilters.CreationTime | NotifyFilters.FileName | NotifyFilters.LastWrite,
					IncludeSubdirectories = false,
					EnableRaisingEvents = true
				};
				rootWatcher.Changed += call_timer.OnEvent;
			}
			catch (Exception e)
			{
				// Shows any setup exception's message in a critical modal alert.
				NSAlert alert = new NSAlert()
				{
					AlertStyle = NSAlertStyle.Critical,
					InformativeText = e.Message,
					MessageText = "Error",
				};

				alert.AddButton("Ok");
				alert.RunModal();
			}
		}

		/// <summary>
		/// Reads one character at a time until Read returns -1, so the total counts decoded
		/// characters, not bytes; an empty file gives 0.
		/// </summary>
		public int GetNumOfCharsInFile()
		{
			count = 0;
			using (StreamReader sr = new StreamReader(Path.Combine
				(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
				+ "/Documents", "veltenor/counter.txt")))
			{
				while (sr.Read() != -1)
					count++;
			}
			return count;
		}
		#region "Combox Datasource"

		/// <summary>
		/// Serves three fixed speed labels to combobox1. Completion returns the first item starting
		/// with the typed prefix, ignoring case, or null if none does. IndexOfItem returns -1 when
		/// no item equals the value ignoring case.
		/// </summary>
		class SpeedDataSource : NSComboBoxDataSource
		{
			List<String> items;
			public override String CompletedString(NSComboBox comboBox, String uncompletedString)
			{
				return items.Find((String n) => {
					return n.StartsWith(uncompletedString, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint IndexOfItem(NSComboBox comboBox, string value)
			{
				return items.FindIndex((String n) => {
					return n.Equals(value, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint ItemCount(NSComboBox comboBox)
			{
				return items.Count;
			}

			public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
			{
				return NSObject.FromObject(items[(int)index]);
			}

			public SpeedDataSource()
			{
                items = new List<String>();
                items.Add("Upto 30 wpm");
                items.Add("31 - 59 wpm");
                items.Add("60 wpm plus");
			}
		}
		/// <summary>
		/// Same lookup rules over USA, UK and NO AUDIO, the exact texts the btn1 handler maps to
		/// audio codes.
		/// </summary>
		class AudioDataSource : NSComboBoxDataSource
		{
			List<String> items;
			public override String CompletedString(NSComboBox comboBox, String uncompletedString)
			{
				return items.Find((String n) => {
					return n.StartsWith(uncompletedString, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint IndexOfItem(NSComboBox comboBox, string value)
			{
				return items.FindIndex((String n) => {
					return n.Equals(value, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint ItemCount(NSComboBox comboBox)
			{
				return items.Count;
			}

			public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
			{
				return NSObject.FromObject(items[(int)index]);
			}

			public AudioDataSource()
			{
                items = new List<String>();
                items.Add("USA");
                items.Add("UK");
                items.Add("NO AUDIO");
			}
		}
		/// <summary>
		/// Same lookup rules over Manual and Automatic, the texts that drive the enable logic and
		/// the break_type choice.
		/// </summary>
		class BreakTypeDataSource : NSComboBoxDataSource
		{
			List<String> items;
			public override String CompletedString(NSComboBox comboBox, String uncompletedString)
			{
				return items.Find((String n) => {
					return n.StartsWith(uncompletedString, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint IndexOfItem(NSComboBox comboBox, string value)
			{
				return items.FindIndex((String n) => {
					return n.Equals(value, StringComparison.OrdinalIgnoreCase);
				});
			}

			public override nint ItemCount(NSComboBox comboBox)
			{
				return items.Count;
			}

			public override NSObject ObjectValueForItem(NSComboBox comboBox, nint index)
			{
				return NSObject.FromObject(items[(int)index]);
			}

			public BreakTypeDataSource()
			{
                items = new List<String>();
                items.Add("Manual");
                items.Add("Automatic");
			}
		}
		#endregion
	}
}
