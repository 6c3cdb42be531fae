/*
 * Starts the Xamarin.Forms app on iOS, sets up notification permissions and asks iOS for
 * background fetches at the minimum interval. When iOS calls PerformFetch, a worker task schedules
 * a local notification on the main thread, sleeps a minute and repeats, while the completion
 * handler reports new data.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using UIKit;
using System.Threading.Tasks;
using BootReceiverTest.iOS.Services;

namespace BootReceiverTest.iOS
{
	[Register("AppDelegate")]
	public class AppDelegate : FormsApplicationDelegate
	{
		public override bool FinishedLaunching(UIApplication app, NSDictionary options)
		{
			Forms.Init();
			LoadApplication(new App());
			new NotificationService().Regist();
			UIApplication.SharedApplication.SetMinimumBackgroundFetchInterval(UIApplication.BackgroundFetchIntervalMinimum);
			return base.FinishedLaunching(app, options);
		}

		private async void BackgroundService(string test)
		{
			await Task.Run(() => {
				try
				{
					System.Diagnostics.Debug.WriteLine("●BackgroundService.Thread.Start:" + test);
					var i = 0;
					// Runs for i = 0 through 5, so six notifications are scheduled about 60
					// seconds apart.
					while (i <= 5)
					{
						InvokeOnMainThread(() =>
						{
							// UIKit calls must run on the main thread, and the body shows the
							// background time remaining.
							new NotificationService().On(test + "Title", test + "Body time" + UIApplication.SharedApplication.BackgroundTimeRemaining);
						});
						System.Threading.Thread.Sleep(60000);
						i++;
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Debug.WriteLine(e.Message + Environment.NewLine + e.StackTrace);
				}
			}).ConfigureAwait(false);
		}

		public override void PerformFetch(
			UIApplication app,
			Action<UIBackgroundFetchResult> completionHandler)
		{
			try
			{
				System.Diagnostics.Debug.WriteLine("●PerformFetch start");
				BackgroundService("PerformFetchTitle");
			}
			catch (Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message + Environment.NewLine + e.StackTrace);
			}
			finally
			{
				// Called in finally so iOS always gets a fetch result, even if starting the task
				// throws.
				completionHandler(UIBackgroundFetchResult.NewData);
			}
		}
	}
}
