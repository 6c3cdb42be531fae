/*
 * xUnit tests check launch against Application.Current, background fetch against the NewData
 * result and a notification titled PerformFetchTitleTitle, and NotificationService's Off and On
 * against the scheduled notifications and the badge.
 */
using System.Linq;
using System.Threading;
using BootReceiverTest;
using BootReceiverTest.iOS;
using BootReceiverTest.iOS.Services;
using UIKit;
using Xunit;

public class Tests
{
	/// <summary>
	/// SharedApplication is a single instance, so notifications and the badge carry over between
	/// tests, and the last test compares against the values it starts with.
	/// </summary>
	UIApplication app = UIApplication.SharedApplication;

	[Fact]
	public void LaunchLoadsApp()
	{
		Assert.True(new AppDelegate().FinishedLaunching(app, null));
		Assert.NotNull(Assert.IsType<App>(Xamarin.Forms.Application.Current).MainPage);
	}

	[Fact]
	public void FetchPostsNotification()
	{
		SynchronizationContext.SetSynchronizationContext(null);
		UIBackgroundFetchResult? result = null;
		new AppDelegate().PerformFetch(app, fetchResult => result = fetchResult);
		Assert.Equal(UIBackgroundFetchResult.NewData, result);
		// Polls for up to 5000 ms because the notification can show up after PerformFetch has
		// returned.
		Assert.True(SpinWait.SpinUntil(() => app.ScheduledLocalNotifications.ToList().Any(n => n.AlertTitle == "PerformFetchTitleTitle"), 5000));
	}

	[Fact]
	public void OffCancelsOnlyTheLatest()
	{
		var service = new NotificationService();
		var badge = app.ApplicationIconBadgeNumber;
		service.Off();
		Assert.Equal(badge, app.ApplicationIconBadgeNumber);
		service.On("first", "body");
		var first = app.ScheduledLocalNotifications.Last();
		service.On("second", "body");
		var second = app.ScheduledLocalNotifications.Last();
		service.Off();
		Assert.Contains(first, app.ScheduledLocalNotifications);
		Assert.DoesNotContain(second, app.ScheduledLocalNotifications);
		// The expected two comes from the two On calls, since the earlier Off alone left the badge
		// unchanged.
		Assert.Equal(badge + 2, app.ApplicationIconBadgeNumber);
	}
}
