/*
 * A reusable view that turns three images into links: tapping one opens a fixed web address in the
 * platform's preferred in-app browser, then vibrates the device for 100 ms. The constructor builds
 * the XAML first so the named images exist before Taps attaches a recognizer to each.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Social : ContentView
    {
        public Social()
        {
            InitializeComponent();

            Taps();
        }

        private void Taps()
        {
            var clickNavigate01 = new TapGestureRecognizer();
            clickNavigate01.Tapped += async (sender, e) =>
            {
                await OpenShareAsync("http://www.valdavo.com");
                // Runs only after OpenAsync's task completes, so if opening the browser throws,
                // the vibration is skipped.
                Vibration.Vibrate(100);
            };
            tiImage.GestureRecognizers.Add(clickNavigate01);

            var clickNavigate02 = new TapGestureRecognizer();
            clickNavigate02.Tapped += async (sender, e) =>
            {
                await OpenShareAsync("https://www.facebook.com/ValdaVo");
                Vibration.Vibrate(100);
            };
            fbImage.GestureRecognizers.Add(clickNavigate02);

            var clickNavigate03 = new TapGestureRecognizer();
            clickNavigate03.Tapped += async (sender, e) =>
            {
                await OpenShareAsync("https://www.instagram.com/valdavo/");
                Vibration.Vibrate(100);
            };
            inImage.GestureRecognizers.Add(clickNavigate03);
        }

        public async System.Threading.Tasks.Task OpenShareAsync(string url)
        {
            // SystemPreferred uses an in-app browser where the platform offers one, and the
            // toolbar and control colors are only preferences.
            await Browser.OpenAsync(url, new BrowserLaunchOptions
            {
                LaunchMode = BrowserLaunchMode.SystemPreferred,
                TitleMode = BrowserTitleMode.Show,
                PreferredToolbarColor = System.Drawing.Color.AliceBlue,
                PreferredControlColor = System.Drawing.Color.Violet
            });
        }
    }
}
