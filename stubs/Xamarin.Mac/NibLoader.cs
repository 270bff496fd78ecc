/*
 * Part of the Xamarin.Mac stand-in: loads a nib, that is the program's Interface Builder XIB file
 * of that name in the resource folder. Each custom object is created by its [Register] name
 * (windows through their initWithCoder: constructor), each view element gets its control, every
 * outlet is set on the [Outlet] property of that name, then AwakeFromNib is sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using AppKit;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	static class NibLoader
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

		static Type Registered (string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type[] types;
				try {
					types = assembly.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (Type type in types) {
					RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute> (false);
					if (register != null && register.Name == name)
						return type;
				}
			}
			// An unknown class throws here; AppKit's nib loading instead logs the unknown class
			// and falls back to the object's standard AppKit class.
			throw new InvalidOperationException ("No class is registered as " + name);
		}

		internal static CGRect Frame (XElement element, string key)
		{
			XElement rect = element.Elements ("rect").First (r => (string) r.Attribute ("key") == key);
			Func<string, double> value = name => double.Parse ((string) rect.Attribute (name), CultureInfo.InvariantCulture);
			return new CGRect (value ("x"), value ("y"), value ("width"), value ("height"));
		}

		static NSView CreateView (XElement element)
		{
			XElement cell = element.Elements ().FirstOrDefault (e => (string) e.Attribute ("key") == "cell");
			string title = (string) cell?.Attribute ("title") ?? "";
			switch (element.Name.LocalName) {
			case "button":
				return new NSButton (title);
			case "textField":
				return new NSTextField ((string) cell?.Attribute ("editable") == "YES", title);
			case "comboBox":
				return new NSComboBox (title);
			case "imageView":
				return new NSImageView ();
			}
			// Elements of any other kind get no view here, so they never appear in the window; a
			// real nib creates every view it lists.
			return null;
		}

		static void SetOutlet (object source, string name, object value)
		{
			for (Type type = source.GetType (); type != null; type = type.BaseType) {
				PropertyInfo property = type.GetProperties (Members).FirstOrDefault (p =>
					p.IsDefined (typeof (OutletAttribute)) && string.Equals (p.Name, name, StringComparison.OrdinalIgnoreCase));
				if (property == null)
					continue;
				property.SetValue (property.GetMethod.IsStatic ? null : source, value);
				NSView view = value as NSView;
				if (view != null)
					view.control.Name = property.Name;
				return;
			}
			throw new InvalidOperationException (source.GetType () + " has no outlet " + name);
		}

		/// <summary>Loads nibName.xib with owner as its File's Owner.</summary>
		internal static void Load (string nibName, NSObject owner)
		{
			XDocument document = XDocument.Load (nibName + ".xib");
			Dictionary<string, object> objects = new Dictionary<string, object> { ["-2"] = owner };
			List<NSObject> awake = new List<NSObject> ();
			foreach (XElement element in document.Root.Element ("objects").Elements ()) {
				string id = (string) element.Attribute ("id");
				if (element.Name == "customObject" && !id.StartsWith ("-", StringComparison.Ordinal)) {
					NSObject custom = (NSObject) Activator.CreateInstance (Registered ((string) element.Attribute ("customClass")));
					objects [id] = custom;
					awake.Add (custom);
				} else if (element.Name == "window") {
					NSWindow window = (NSWindow) Activator.CreateInstance (Registered ((string) element.Attribute ("customClass")),
						BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { new NSCoder (element) }, null);
					objects [id] = window;
					awake.Add (window);
					foreach (XElement subview in element.Descendants ()) {
						NSView view = CreateView (subview);
						if (view == null)
							continue;
						window.AddSubview (view, Frame (subview, "frame"));
						objects [(string) subview.Attribute ("id")] = view;
					}
				}
			}
			foreach (XElement outlet in document.Descendants ("outlet"))
				SetOutlet (objects [(string) outlet.Parent.Parent.Attribute ("id")], (string) outlet.Attribute ("property"), objects [(string) outlet.Attribute ("destination")]);
			awake.Add (owner);
			foreach (NSObject obj in awake)
				obj.AwakeFromNib ();
		}
	}
}
