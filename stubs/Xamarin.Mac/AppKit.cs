/*
 * Stand-in for Xamarin.Mac's AppKit namespace (Cocoa does not run here), drawn with Windows
 * Forms under Mono: the application and its main nib, windows and their controllers, buttons,
 * text fields, combo boxes, images and modal alerts. Only what the program calls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public abstract class NSApplicationDelegate : NSObject
	{
		public virtual void DidFinishLaunching (NSNotification notification)
		{
		}
	}

	public class NSApplication : NSObject
	{
		NSApplication ()
		{
		}

		public static NSApplication SharedApplication { get; } = new NSApplication ();

		[Outlet]
		public NSApplicationDelegate Delegate { get; set; }

		/// <summary>The output folder plays the bundle's Resources folder, as the Mac launcher makes it current.</summary>
		public static void Init ()
		{
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
		}

		/// <summary>Loads the main nib named by Info.plist, finishes launching and runs the event loop.</summary>
		public static void Main (string[] args)
		{
			XElement key = XDocument.Load ("Info.plist").Descendants ("key").First (k => k.Value == "NSMainNibFile");
			NibLoader.Load (key.ElementsAfterSelf ().First ().Value, SharedApplication);
			if (SharedApplication.Delegate != null)
				SharedApplication.Delegate.DidFinishLaunching (new NSNotification ());
			Application.Run ();
		}
	}

	public enum NSWindowLevel : long
	{
		Normal = 0,
		ScreenSaver = 1000
	}

	public class NSWindow : NSObject
	{
		internal readonly Form form = new Form ();

		public NSWindow (IntPtr handle) : base (handle)
		{
			form.FormClosing += OnFormClosing;
		}

		public NSWindow (NSCoder coder)
		{
			form.FormClosing += OnFormClosing;
			form.Name = (string) coder.Element.Attribute ("customClass");
			form.Text = (string) coder.Element.Attribute ("title") ?? "";
			CGRect rect = NibLoader.Frame (coder.Element, "contentRect");
			form.ClientSize = new Size ((int) rect.Width, (int) rect.Height);
		}

		public event EventHandler WillClose;

		NSWindowLevel level;
		public NSWindowLevel Level {
			get { return level; }
			set {
				level = value;
				form.TopMost = value >= NSWindowLevel.ScreenSaver;
			}
		}

		public void MakeKeyAndOrderFront (NSObject sender)
		{
			form.Show ();
			form.Activate ();
		}

		/// <summary>Hides the window and raises WillClose; the window stays usable.</summary>
		public void Close ()
		{
			form.Hide ();
			WillClose?.Invoke (this, EventArgs.Empty);
		}

		void OnFormClosing (object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason != CloseReason.UserClosing)
				return;
			e.Cancel = true;
			Close ();
		}

		internal void AddSubview (NSView view, CGRect frame)
		{
			view.control.SetBounds ((int) frame.X, form.ClientSize.Height - (int) (frame.Y + frame.Height), (int) frame.Width, (int) frame.Height);
			form.Controls.Add (view.control);
		}
	}

	public class NSWindowController : NSObject
	{
		readonly string nibName;

		public NSWindowController (IntPtr handle) : base (handle)
		{
		}

		public NSWindowController (NSCoder coder)
		{
		}

		/// <summary>The nib is loaded on the first use of Window.</summary>
		public NSWindowController (string windowNibName)
		{
			nibName = windowNibName;
		}

		[Outlet]
		NSWindow window { get; set; }

		public NSWindow Window {
			get {
				if (window == null && nibName != null)
					NibLoader.Load (nibName, this);
				return window;
			}
		}

		public void ShowWindow (NSObject sender)
		{
			Window.MakeKeyAndOrderFront (sender);
		}
	}

	public class NSView : NSObject
	{
		internal Control control;

		internal NSView ()
		{
		}

		public NSView (IntPtr handle) : base (handle)
		{
		}

		public NSView (NSCoder coder)
		{
		}
	}

	public class NSViewController : NSObject
	{
		public NSViewController (IntPtr handle) : base (handle)
		{
		}

		public NSViewController (NSCoder coder)
		{
		}

		public NSViewController (string viewNibName, NSBundle bundle)
		{
		}

		/// <summary>
		/// View is never set in this stub, so it is always null; AppKit's NSViewController loads
		/// its view from the nib on first access.
		/// </summary>
		public NSView View { get; }

		public virtual NSObject RepresentedObject { get; set; }

		/// <summary>
		/// ViewDidLoad is never called in this stub; AppKit calls it once the controller's view has
		/// loaded.
		/// </summary>
		public virtual void ViewDidLoad ()
		{
		}
	}

	public class NSControl : NSView
	{
		internal NSControl (Control control)
		{
			this.control = control;
		}

		public event EventHandler Activated;

		internal void OnActivated ()
		{
			Activated?.Invoke (this, EventArgs.Empty);
		}

		public bool Enabled {
			get { return control.Enabled; }
			set { control.Enabled = value; }
		}

		public string StringValue {
			get { return control.Text; }
			set { control.Text = value; }
		}
	}

	public class NSButton : NSControl
	{
		internal NSButton (string title) : base (new Button { Text = title })
		{
			control.Click += (sender, e) => OnActivated ();
		}
	}

	/// <summary>An editable field is a text box, any other a label.</summary>
	public class NSTextField : NSControl
	{
		string textAtStart;

		internal NSTextField (Control control) : base (control)
		{
		}

		internal NSTextField (bool editable, string title) : base (editable ? (Control) new TextBox () : new Label ())
		{
			control.Text = title;
			if (!editable)
				return;
			control.Enter += (sender, e) => textAtStart = control.Text;
			control.Leave += (sender, e) => EndEditing ();
			control.KeyDown += (sender, e) => {
				if (e.KeyCode == Keys.Enter)
					EndEditing ();
			};
		}

		public event EventHandler EditingEnded;

		void EndEditing ()
		{
			if (control.Text == textAtStart)
				return;
			textAtStart = control.Text;
			EditingEnded?.Invoke (this, EventArgs.Empty);
		}
	}

	public class NSComboBoxDataSource : NSObject
	{
		public virtual string CompletedString (NSComboBox comboBox, string uncompletedString)
		{
			return null;
		}

		public virtual nint IndexOfItem (NSComboBox comboBox, string value)
		{
			return -1;
		}

		public virtual nint ItemCount (NSComboBox comboBox)
		{
			return 0;
		}

		public virtual NSObject ObjectValueForItem (NSComboBox comboBox, nint index)
		{
			return null;
		}
	}

	/// <summary>Lists what its data source gives; choosing an item raises Activated.</summary>
	public class NSComboBox : NSTextField
	{
		readonly ComboBox box;
		NSComboBoxDataSource dataSource;

		internal NSComboBox (string title) : base (new ComboBox { Text = title })
		{
			box = (ComboBox) control;
			box.SelectedIndexChanged += (sender, e) => OnActivated ();
		}

		public bool UsesDataSource { get; set; }

		public bool Completes {
			get { return box.AutoCompleteMode != AutoCompleteMode.None; }
			set {
				box.AutoCompleteSource = AutoCompleteSource.ListItems;
				box.AutoCompleteMode = value ? AutoCompleteMode.Append : AutoCompleteMode.None;
			}
		}

		public NSComboBoxDataSource DataSource {
			get { return dataSource; }
			set {
				dataSource = value;
				string text = box.Text;
				box.Items.Clear ();
				for (nint i = 0; i < value.ItemCount (this); i++)
					box.Items.Add (value.ObjectValueForItem (this, i).ToString ());
				box.Text = text;
			}
		}
	}

	public class NSImage : NSObject
	{
		internal readonly Image image;

		NSImage (Image image)
		{
			this.image = image;
		}

		/// <summary>Loads the file of that name from the resource folder; null when it is missing.</summary>
		public static NSImage ImageNamed (string name)
		{
			// Only a file of exactly this name in the current folder is found here; AppKit's
			// imageNamed also searches the app bundle for names given without their extension and
			// knows named system images.
			if (!File.Exists (name))
				return null;
			Image image = Image.FromFile (name);
			image.Tag = name;
			return new NSImage (image);
		}
	}

	public class NSImageView : NSControl
	{
		NSImage image;

		internal NSImageView () : base (new PictureBox { SizeMode = PictureBoxSizeMode.Zoom })
		{
		}

		public NSImage Image {
			get { return image; }
			set {
				image = value;
				((PictureBox) control).Image = value != null ? value.image : null;
			}
		}
	}

	public enum NSAlertStyle
	{
		Warning,
		Informational,
		Critical
	}

	/// <summary>A modal message box: MessageText is its title, InformativeText its text.</summary>
	public class NSAlert : NSObject
	{
		readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };

		/// <summary>
		/// AlertStyle is stored but not shown in this stub; AppKit uses it to style the alert's
		/// icon.
		/// </summary>
		public NSAlertStyle AlertStyle { get; set; }

		public string MessageText { get; set; }

		public string InformativeText { get; set; }

		public void AddButton (string title)
		{
			Button button = new Button { Text = title, DialogResult = DialogResult.OK, Tag = 1000 + buttons.Controls.Count };
			button.Click += (sender, e) => buttons.Tag = button.Tag;
			buttons.Controls.Add (button);
		}

		/// <summary>Returns 1000 for the first button, 1001 for the second and so on.</summary>
		public nint RunModal ()
		{
			using (Form dialog = new Form { Name = "NSAlert", Text = MessageText, ClientSize = new Size (360, 110) }) {
				dialog.Controls.Add (new Label { Text = InformativeText, Dock = DockStyle.Fill, Padding = new Padding (10) });
				dialog.Controls.Add (buttons);
				buttons.Tag = 1000;
				dialog.ShowDialog ();
				dialog.Controls.Remove (buttons);
				return (int) buttons.Tag;
			}
		}
	}
}
