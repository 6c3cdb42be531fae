// Stand-in for Xamarin.Forms' iOS platform part: sets Xamarin.Forms up and loads the app, drawing nothing.
using System;
using System.Reflection;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init()
		{
			Device.PlatformServices = DispatchProxy.Create<IPlatformServices, PlatformServices>();
			DependencyService.RegisterSingleton(DispatchProxy.Create<ISystemResourcesProvider, PlatformServices>());
		}
	}

	class PlatformServices : DispatchProxy
	{
		protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
		{
			"GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
			"GetSystemResources" => new ResourceDictionary(),
			"get_RequestedTheme" => OSAppTheme.Unspecified,
			_ => throw new NotSupportedException(method.Name)
		};
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	public class FormsApplicationDelegate : UIKit.UIApplicationDelegate
	{
		/// <summary>
		/// Only writes the app and its page to the console, whereas Xamarin.Forms displays the
		/// page.
		/// </summary>
		protected void LoadApplication(Application application) => Console.WriteLine("Loaded " + application + " with " + application.MainPage);
	}
}
