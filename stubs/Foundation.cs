// Stand-in for iOS's Foundation framework.
using System;
using System.Collections.Generic;

namespace Foundation
{
	public class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) => Name = name;
		public string Name { get; }
	}

	public class NSObject
	{
		static readonly object mainThread = new object();
		public void Init() { }
		public void InvokeOnMainThread(Action action)
		{
			// Runs the action at once on the calling thread under a shared lock, unlike
			// Xamarin.iOS, which runs it on the main thread.
			lock (mainThread) action();
		}
	}

	public class NSString : NSObject
	{
		readonly string value;
		public NSString(string value) => this.value = value;
		public override bool Equals(object other) => other is NSString text && text.value == value;
		public override int GetHashCode() => value.GetHashCode();
		public static bool operator ==(NSString left, NSString right) => Equals(left, right);
		public static bool operator !=(NSString left, NSString right) => !Equals(left, right);
	}

	public class NSDictionary : NSObject
	{
		readonly Dictionary<NSObject, NSObject> values = new Dictionary<NSObject, NSObject>();
		public static NSDictionary FromObjectAndKey(NSObject value, NSObject key) => new NSDictionary { values = { [key] = value } };
		public NSObject ObjectForKey(NSObject key) => values.GetValueOrDefault(key);
	}

	public class NSDate : NSObject
	{
		public DateTime Time { get; private set; }
		public static NSDate FromTimeIntervalSinceNow(double seconds) => new NSDate { Time = DateTime.UtcNow.AddSeconds(seconds) };
	}

	public class NSTimeZone : NSObject
	{
		public static NSTimeZone DefaultTimeZone { get; } = new NSTimeZone();
	}
}
