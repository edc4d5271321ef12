/*
 * Code-behind for a support page. It builds a dot indicator from the slides in SupportVM, then
 * keeps that indicator and the view model's one-based position in step as the carousel moves. Each
 * time the page appears it animates the rate, share and home buttons into place. Rate and share
 * taps vibrate where possible, then branch on the runtime platform: iOS uses a rating prompt
 * service, other platforms open a store page through Launcher, and sharing sends a CrossShare
 * message whose text and link differ per platform. A back press may replace the application's main
 * page with a new navigation page over MainPage.
 */
using SOLDANEX.Controls;
using SOLDANEX.Interfaces;
using SOLDANEX.Properties;
using SOLDANEX.ViewModel;
using Plugin.Share;
using Plugin.Share.Abstractions;
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Support : ContentPage
	{
        /// <summary>
        /// Created once in the constructor and set as BindingContext. The dot handler reads its
        /// slide count and writes its MyPosition.
        /// </summary>
        readonly SupportVM vm;

        public Support ()
		{
			InitializeComponent ();

            NavigationPage.SetHasNavigationBar(this, false);
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Top padding is added to the root grid only on non-iOS devices whose MainDisplayInfo
            // height is above 1000.
            if (mainDisplayInfo.Height > 1000 && Device.RuntimePlatform != Device.iOS)
            {
                grid.Padding = new Thickness(0, 28, 0, 0);
            }

            vm = new SupportVM();
            BindingContext = vm;

            // The first slide gets a filled dot and each remaining slide a hollow one, so 4 slides
            // give "●○○○". With zero slides the loop does not run and a single filled dot still
            // shows.
            StringBuilder sb = new StringBuilder();
            sb.Append("●");
            for (int i = 1; i < vm.Slides.Count; i++)
            {
                sb.Append("○");
            }
            pontinhos.Text = sb.ToString();
            // MyPosition is one-based, so slide index 0 shows as position 1, the same mapping the
            // position handler uses.
            vm.MyPosition = 1;
        }
        //Ir a la página anterior
        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();

            bool OnBack = false;
            // Returns true, marking the back press as handled, when the stack is empty or when any
            // page's string form lacks "MainPage". In that case the application's root becomes a
            // new NavigationPage over MainPage, and the loop stops at the first such page.
            var stack = this.Navigation.NavigationStack.ToList();
            if (stack.Count == 0)
            {
                OnBack = true;
            }

            foreach (Page p in stack)
            {
                if (!p.ToString().Contains("MainPage"))
                {
                    Application.Current.MainPage = new NavigationPage(new MainPage());
                    OnBack = true;
                    break;
                }

            }

            GC.Collect();
            return OnBack;
        }

        /// <summary>
        /// Rebuilds the whole indicator on each change, with a filled dot at CurrentPosition and
        /// hollow dots elsewhere. With 3 slides and CurrentPosition 2 the text is "○○●" and
        /// MyPosition becomes 3.
        /// </summary>
        private void CarouselView_OnPositionChanged(object sender, PositionChangedEventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < vm.Slides.Count; i++)
            {
                if (i == e.CurrentPosition)
                {
                    sb.Append("●");
                }
                else
                {
                    sb.Append("○");
                }
            }
            vm.MyPosition = e.CurrentPosition + 1;
            pontinhos.Text = sb.ToString();
        }

        /// <summary>
        /// On iOS this shows the IRatingService prompt, on Android it opens the store page for the
        /// app id, and on other platforms it does nothing.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<Interfaces.IRatingService>().ShowRatingPrompt();
            }
            else if (Device.RuntimePlatform == Device.Android)
            {
                var appId = "com.solvatro.coronilla";
                Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=" + appId));
            }
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            // These texts are reassigned from AppResources on every appearance, not only at
            // construction.
            TextoSoporte.Text = AppResources.TextoSoporte;
            califica.Text = AppResources.FeedBack;
            compartir.Text = AppResources.Compartir;

            // Each button starts 150 units away from its final place and fully transparent. The
            // TranslateTo and FadeTo calls are not awaited, so each pair runs together, while the
            // two 50 ms delays make rate and share rise first and the home button slide in from
            // the right afterwards.
            califica.TranslationY = 150;
            califica.Opacity = 0;
            compartir.TranslationY = 150;
            compartir.Opacity = 0;
            btnHome.TranslationX = 150;
            btnHome.Opacity = 0;

            await Task.Delay(50);
            califica.TranslateTo(0, 0, 200, easing: Easing.SinOut);
            califica.FadeTo(1, 200, easing: Easing.SinOut);

            compartir.TranslateTo(0, 0, 250, easing: Easing.SinOut);
            compartir.FadeTo(1, 250, easing: Easing.SinOut);

            await Task.Delay(50);
            btnHome.TranslateTo(0, 0, 200, easing: Easing.SinOut);
            btnHome.FadeTo(1, 200, easing: Easing.SinOut);
        }

        private async void Click_ComparteAsync(object sender, EventArgs e)
        {

            try
            {
                // Vibration errors, including FeatureNotSupportedException, are caught and ignored
                // so that sharing still proceeds.
                Vibration.Vibrate();
            }
            catch (FeatureNotSupportedException)
            {
                // Feature not supported on device
            }
            catch (Exception ex)
            {
                // Other error has occurred.
            }
            ;
            // When sharing is unsupported, the tap ends after the vibration.
            if (!CrossShare.IsSupported)
                return;

            // The message title, text and link are picked per platform: iOS, Android, and any
            // other platform in the last branch.
            if (Device.RuntimePlatform == Device.iOS)
            {
                await CrossShare.Current.Share(new ShareMessage
                {
                    Title = "Divina Misericordia para Iphone/Ipad",
                    Text = "Te invito a que descargues ésta aplicación en tu Iphone o Ipad, te va a encantar!",
                    Url = "https://apps.apple.com/us/app/the-chaplet-of-divine-mercy/id1242649186"

                });
            } else if(Device.RuntimePlatform == Device.Android) 
            {
                await CrossShare.Current.Share(new ShareMessage
                {
                    Title = "Divina Misericordia para Android",
                    Text = "Te invito a que descargues ésta aplicación en tu Android, te va a encantar!",
                    Url = "https://play.google.com/store/apps/details?id=com.solvatro.coronilla"

                });
            } else {
                await CrossShare.Current.Share(new ShareMessage
                {
                    Title = "Divina Misericordia para Windows 10",
                    Text = "Te invito a que descargues ésta aplicación en tu windows10 (Teléfono, Tablet o PC, te va a encantar!",
                    Url = "https://apps.microsoft.com/store/detail/divina-misericordia/9NBLGGH5X1H8"

                });
            }
        }

        private void Click_Opinar(object sender, EventArgs e)
        {
            try
            {
                Vibration.Vibrate();
            }
            catch (FeatureNotSupportedException)
            {
                // Feature not supported on device
            }
            catch (Exception ex)
            {
                // Other error has occurred.
            }

            // appId is set only on the Android path. iOS shows the rating prompt, and other
            // platforms open a store page by a fixed identifier.
            var appId = string.Empty;

            if (Device.RuntimePlatform == Device.iOS)
            {
                DependencyService.Get<Interfaces.IRatingService>().ShowRatingPrompt();
            } else if(Device.RuntimePlatform == Device.Android) {
                appId = "com.solvatro.coronilla";
                Launcher.OpenAsync(new Uri("https://play.google.com/store/apps/details?id=" + appId));
            } else {
                Launcher.OpenAsync(new Uri("https://www.microsoft.com/store/apps/9NBLGGH5X1H8"));
            }
            
            
        }
	}
}
