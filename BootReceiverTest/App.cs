/*
 * Xamarin.Forms application whose main page is one empty ContentPage.
 */
using Xamarin.Forms;

namespace BootReceiverTest
{
    public class App : Application
    {
        public App() => MainPage = new ContentPage();
    }
}
