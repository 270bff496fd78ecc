/*
 * Stand-in for Xamarin.Mac's Foundation namespace (Cocoa does not run here): the registration
 * attributes, NSObject, the nib decoder, URLs, dates, timers on the Windows Forms UI thread and
 * user notifications written to standard output. Only what the program calls.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Foundation
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	[AttributeUsage (AttributeTargets.Constructor | AttributeTargets.Method)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute (string selector)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Property)]
	public sealed class OutletAttribute : Attribute
	{
	}

	public class NSObject : IDisposable
	{
		object value;

		public NSObject ()
		{
		}

		public NSObject (IntPtr handle)
		{
		}

		public virtual void AwakeFromNib ()
		{
		}

		public static NSObject FromObject (object obj)
		{
			return new NSObject { value = obj };
		}

		public override string ToString ()
		{
			return value != null ? value.ToString () : base.ToString ();
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing)
		{
		}
	}

	/// <summary>The nib element an object is decoded from.</summary>
	public class NSCoder : NSObject
	{
		internal NSCoder (XElement element)
		{
			Element = element;
		}

		internal XElement Element { get; }
	}

	public class NSNotification : NSObject
	{
		internal NSNotification ()
		{
		}
	}

	public class NSBundle : NSObject
	{
		NSBundle ()
		{
		}

		public static NSBundle MainBundle { get; } = new NSBundle ();
	}

	public class NSUrl : NSObject
	{
		NSUrl (string path)
		{
			Path = path;
		}

		internal string Path { get; }

		public static NSUrl FromFilename (string path)
		{
			return new NSUrl (path);
		}
	}

	public class NSDate : NSObject
	{
		NSDate (DateTime time)
		{
			Time = time;
		}

		internal DateTime Time { get; }

		public static NSDate FromTimeIntervalSinceNow (double secs)
		{
			return new NSDate (DateTime.Now.AddSeconds (secs));
		}
	}

	/// <summary>
	/// Fires on the UI thread that scheduled it. As with the run loop, it goes on firing until
	/// Invalidate; Dispose only lets go of the managed wrapper.
	/// </summary>
	public class NSTimer : NSObject
	{
		readonly Timer timer = new Timer ();

		public static NSTimer CreateRepeatingScheduledTimer (TimeSpan when, Action<NSTimer> block)
		{
			NSTimer nstimer = new NSTimer ();
			nstimer.timer.Interval = Math.Max (1, (int) when.TotalMilliseconds);
			nstimer.timer.Tick += (sender, e) => block (nstimer);
			nstimer.timer.Start ();
			return nstimer;
		}

		public bool IsValid => timer.Enabled;

		public void Invalidate ()
		{
			timer.Stop ();
		}
	}

	public class NSUserNotification : NSObject
	{
		public static string NSUserNotificationDefaultSoundName { get; } = "NSUserNotificationDefaultSoundName";

		public string Title { get; set; }

		public string InformativeText { get; set; }

		public NSDate DeliveryDate { get; set; }

		public string SoundName { get; set; }
	}

	public class UNCDidDeliverNotificationEventArgs : EventArgs
	{
		internal UNCDidDeliverNotificationEventArgs (NSUserNotification notification)
		{
			Notification = notification;
		}

		public NSUserNotification Notification { get; }
	}

	public class UNCDidActivateNotificationEventArgs : EventArgs
	{
	}

	/// <summary>Presents a notification by writing its title and text to standard output.</summary>
	public class NSUserNotificationCenter : NSObject
	{
		public static NSUserNotificationCenter DefaultUserNotificationCenter { get; } = new NSUserNotificationCenter ();

		public Func<NSUserNotificationCenter, NSUserNotification, bool> ShouldPresentNotification { get; set; }

		public event EventHandler<UNCDidDeliverNotificationEventArgs> DidDeliverNotification;

		// Raised when the user clicks a presented notification, which standard output can't offer.
		public event EventHandler<UNCDidActivateNotificationEventArgs> DidActivateNotification { add { } remove { } }

		public void ScheduleNotification (NSUserNotification notification)
		{
			if (ShouldPresentNotification == null || ShouldPresentNotification (this, notification))
				Console.WriteLine (notification.Title + ": " + notification.InformativeText);
			DidDeliverNotification?.Invoke (this, new UNCDidDeliverNotificationEventArgs (notification));
		}
	}
}
