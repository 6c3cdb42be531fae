/*
 * Schedules local notifications through UIApplication. Regist asks for alert, badge and sound
 * permission and is called by AppDelegate at launch. On builds a notification that fires ten
 * seconds later, raises the app badge by one and stores it so that Off can cancel it.
 */
using System;
using Foundation;
using UIKit;

namespace BootReceiverTest.iOS.Services
{
	public class NotificationService : BootReceiverTest.Services.INotificationService
	{
		/// <summary>
		/// Holds only the notification most recently scheduled by this instance, because each On
		/// call replaces it.
		/// </summary>
		private UILocalNotification _notification;

		public void Regist()
		{
			var _newtypes = UIUserNotificationType.Alert | UIUserNotificationType.Badge | UIUserNotificationType.Sound;
			var _settings = UIUserNotificationSettings.GetSettingsForTypes(_newtypes, null);
			UIApplication.SharedApplication.RegisterUserNotificationSettings(_settings);
		}

		public void On(string title, string body)
		{
			_notification = new UILocalNotification();
			_notification.Init();
			_notification.TimeZone = NSTimeZone.DefaultTimeZone;
			_notification.FireDate = NSDate.FromTimeIntervalSinceNow(10);
			_notification.AlertTitle = title;
			_notification.AlertBody = body;
			_notification.AlertAction = "Open";
			_notification.HasAction = true;
			_notification.SoundName = UILocalNotification.DefaultSoundName;
			_notification.UserInfo = NSDictionary.FromObjectAndKey(new NSString("NotificationValue"), new NSString("NotificationKey"));
			//フローティングの右上の数字
			UIApplication.SharedApplication.ApplicationIconBadgeNumber += 1;
			//通知の登録
			UIApplication.SharedApplication.ScheduleLocalNotification(_notification);
		}

		public void Off()
		{
			// Cancels only when this instance has scheduled a notification and its UserInfo
			// carries the marker pair set in On.
			if (_notification != null
				&& (NSString)_notification.UserInfo.ObjectForKey(new NSString("NotificationKey")) == new NSString("NotificationValue"))
			{
				UIApplication.SharedApplication.CancelLocalNotification(_notification);
			}
		}

	}
}
