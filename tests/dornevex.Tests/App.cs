using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior (DisableTestParallelization = true)]
[assembly: TestCollectionOrderer ("dornevex.Tests.ByName", "dornevex.Tests")]
[assembly: TestCaseOrderer ("dornevex.Tests.ByName", "dornevex.Tests")]

namespace dornevex.Tests
{
	/// <summary>
	/// Starts the program once through its own entry point on a UI thread of its own, and reaches
	/// its windows and their controls by the names the nibs give them, as a user would.
	/// </summary>
	static class App
	{
		static Form panel;
		static readonly StringWriter output = new StringWriter ();

		public static string Folder => AppDomain.CurrentDomain.BaseDirectory;

		public static string Veltenor => Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.Personal), "Documents", "veltenor");

		public static string Counter => Path.Combine (Veltenor, "counter.txt");

		/// <summary>What the program has written to standard output since the start.</summary>
		public static string Output => output.ToString ();

		public static Form Start ()
		{
			if (panel != null)
				return panel;
			Settings (start: 0);
			Console.SetOut (TextWriter.Synchronized (output));
			Thread ui = new Thread (() => typeof (AppDelegate).Assembly.EntryPoint.Invoke (null, new object[] { new string[0] })) { IsBackground = true };
			ui.SetApartmentState (ApartmentState.STA);
			ui.Start ();
			panel = Wait (() => Application.OpenForms.Cast<Form> ().FirstOrDefault (f => f.Name == "MainWindow" && f.Visible));
			return panel;
		}

		public static T Wait<T> (Func<T> found, int seconds = 10) where T : class
		{
			for (DateTime end = DateTime.Now.AddSeconds (seconds); DateTime.Now < end; Thread.Sleep (50)) {
				try {
					T value = found ();
					if (value != null)
						return value;
				} catch (InvalidOperationException) {
				}
			}
			throw new TimeoutException ();
		}

		/// <summary>Waits, up to ten seconds, until the condition holds.</summary>
		public static void Until (Func<bool> condition)
		{
			Wait (() => condition () ? "" : null);
		}

		public static T Ui<T> (Func<T> action)
		{
			return (T) Start ().Invoke (action);
		}

		public static void Ui (Action action)
		{
			Start ().Invoke (action);
		}

		/// <summary>The newest visible window of that class.</summary>
		public static Form Window (string name)
		{
			return Wait (() => Ui (() => Application.OpenForms.Cast<Form> ().LastOrDefault (f => f.Name == name && f.Visible)));
		}

		public static bool IsHidden (this Form form)
		{
			return Ui (() => !form.Visible);
		}

		public static Control Get (this Form form, string name)
		{
			return Ui (() => form.Controls [name]);
		}

		public static string Text (this Form form, string name)
		{
			return Ui (() => form.Controls [name].Text);
		}

		public static bool Enabled (this Form form, string name)
		{
			return Ui (() => form.Controls [name].Enabled);
		}

		/// <summary>The file name of the picture an image view shows.</summary>
		public static string Picture (this Form form, string name)
		{
			return Ui (() => (string) ((PictureBox) form.Controls [name]).Image?.Tag);
		}

		/// <summary>Picks an item from a combo box's list, or clears it with null.</summary>
		public static void Choose (this Form form, string name, string item)
		{
			Ui (() => {
				ComboBox box = (ComboBox) form.Controls [name];
				box.SelectedIndex = item == null ? -1 : box.Items.IndexOf (item);
				box.Text = item ?? "";
			});
		}

		public static string[] Items (this Form form, string name)
		{
			return Ui (() => ((ComboBox) form.Controls [name]).Items.Cast<string> ().ToArray ());
		}

		/// <summary>Opens a window through a button of the control panel.</summary>
		public static Form Open (string button, string window)
		{
			Start ().Press (button);
			return Window (window);
		}

		/// <summary>Clicks without waiting for what the click opens modally.</summary>
		public static void Press (this Form form, string name)
		{
			Start ().BeginInvoke ((Action) (() => ((Button) form.Controls [name]).PerformClick ()));
			Ui (() => { });
		}

		/// <summary>Types into a field and leaves it, which ends the editing.</summary>
		public static void Type (this Form form, string name, string text)
		{
			Ui (() => {
				form.ActiveControl = form.Controls [name];
				form.Controls [name].Text = text;
				form.ActiveControl = form.Controls.OfType<Button> ().First ();
			});
		}

		/// <summary>Answers the open alert, returning its title and text.</summary>
		public static string Alert ()
		{
			Form alert = Window ("NSAlert");
			string text = Ui (() => alert.Text + ": " + alert.Controls [0].Text);
			Ui (() => ((Button) alert.Controls [1].Controls [0]).PerformClick ());
			return text;
		}

		public static void Settings (int start, string type = "", string sound = "", string speed = "", int interval = 3, int interval1 = 20, int duration = 10, int duration1 = 3)
		{
			File.WriteAllText (Path.Combine (Folder, "sett.xml"), "<NewDataSet><Table><interval>" + interval + "</interval><interval1>" + interval1
				+ "</interval1><duration>" + duration + "</duration><duration1>" + duration1 + "</duration1><speed>" + speed + "</speed><sound>" + sound
				+ "</sound><type>" + type + "</type><check>0</check><start>" + start + "</start></Table></NewDataSet>");
		}

		public static void Breaks (string date, int taken, int total)
		{
			File.WriteAllText (Path.Combine (Folder, "break.xml"), "<NewDataSet><Table><date>" + date + "</date><break_taken>" + taken
				+ "</break_taken><total_break>" + total + "</total_break></Table></NewDataSet>");
		}

		public static string Read (string file)
		{
			return File.ReadAllText (Path.Combine (Folder, file));
		}
	}

	/// <summary>Runs the collections, and the tests in each, in the order of their names.</summary>
	public class ByName : ITestCollectionOrderer, ITestCaseOrderer
	{
		public IEnumerable<ITestCollection> OrderTestCollections (IEnumerable<ITestCollection> collections)
		{
			return collections.OrderBy (c => c.DisplayName, StringComparer.Ordinal);
		}

		public IEnumerable<T> OrderTestCases<T> (IEnumerable<T> cases) where T : ITestCase
		{
			return cases.OrderBy (c => c.TestMethod.Method.Name, StringComparer.Ordinal);
		}
	}
}
