// Stand-in for iOS's UIKit framework: plays the system for launch, background fetch and local notifications on the console.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Foundation;

namespace UIKit
{
	public class UIApplication : NSObject
	{
		public static UIApplication SharedApplication { get; } = new UIApplication();
		public static double BackgroundFetchIntervalMinimum => 0;
		public double BackgroundTimeRemaining => double.MaxValue;
		public int ApplicationIconBadgeNumber { get; set; }
		public List<UILocalNotification> ScheduledLocalNotifications { get; } = new List<UILocalNotification>();
		double? minimumBackgroundFetchInterval;
		UIUserNotificationType notificationTypes;

		public static void Main(string[] args, string principalClassName, string delegateClassName)
		{
			var type = Assembly.GetEntryAssembly().GetTypes().First(t => t.GetCustomAttribute<RegisterAttribute>()?.Name == delegateClassName);
			var appDelegate = (UIApplicationDelegate)Activator.CreateInstance(type);
			Console.WriteLine(delegateClassName + " launched: " + appDelegate.FinishedLaunching(SharedApplication, null));
			// Runs one background fetch right after launch whenever an interval was set, whereas
			// iOS chooses when fetches happen.
			if (SharedApplication.minimumBackgroundFetchInterval != null)
				appDelegate.PerformFetch(SharedApplication, result => Console.WriteLine("PerformFetch: " + result));
			Thread.Sleep(Timeout.Infinite);
		}

		public void SetMinimumBackgroundFetchInterval(double interval) => minimumBackgroundFetchInterval = interval;

		public void RegisterUserNotificationSettings(UIUserNotificationSettings settings) => notificationTypes = settings.Types;

		public void ScheduleLocalNotification(UILocalNotification notification)
		{
			ScheduledLocalNotifications.Add(notification);
			Task.Delay(notification.FireDate.Time - DateTime.UtcNow).ContinueWith(_ => InvokeOnMainThread(() =>
			{
				// Writes the notification to the console, and only if alerts were registered,
				// instead of showing it as iOS does.
				if (ScheduledLocalNotifications.Remove(notification) && notificationTypes.HasFlag(UIUserNotificationType.Alert))
					Console.WriteLine($"Notification [{ApplicationIconBadgeNumber}] {notification.AlertTitle}: {notification.AlertBody}");
			}));
		}

		public void CancelLocalNotification(UILocalNotification notification) => InvokeOnMainThread(() => ScheduledLocalNotifications.Remove(notification));
	}

	public class UIApplicationDelegate : NSObject
	{
		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
		public virtual void PerformFetch(UIApplication application, Action<UIBackgroundFetchResult> completionHandler) { }
	}

	public class UILocalNotification : NSObject
	{
		public static string DefaultSoundName => "default";
		public NSTimeZone TimeZone { get; set; }
		public NSDate FireDate { get; set; }
		public string AlertTitle { get; set; }
		public string AlertBody { get; set; }
		public string AlertAction { get; set; }
		public bool HasAction { get; set; }
		public string SoundName { get; set; }
		public NSDictionary UserInfo { get; set; }
	}

	[Flags]
	public enum UIUserNotificationType { Badge = 1, Sound = 2, Alert = 4 }

	public class UIUserNotificationSettings : NSObject
	{
		public UIUserNotificationType Types { get; private set; }
		public static UIUserNotificationSettings GetSettingsForTypes(UIUserNotificationType types, object categories) => new UIUserNotificationSettings { Types = types };
	}

	public enum UIBackgroundFetchResult { NewData }
}
