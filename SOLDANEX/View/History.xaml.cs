/*
 * Runs a help-style carousel page: the view model supplies the slides, and the page keeps a row of
 * filled and hollow dots plus the one-based MyPosition in step with the visible slide. The
 * constructor builds the first dot row, OnAppearing asks the view model to build slides and
 * animates the Home and Help buttons, and each carousel move redraws the dots and replays that
 * animation.
 */
using System;
using SOLDANEX.Resources;
using SOLDANEX.View;
using SOLDANEX.ViewModel;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Threading.Tasks;

namespace SOLDANEX.View
{
    public partial class History : ContentPage
    {
        private readonly HistoryVM vm;
        public History()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            vm = new HistoryVM();
            this.BindingContext = vm;
            var display = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo;
            // Adds 28 units of top padding only off iOS, when the main display height exceeds
            // 1000.
            if (display.Height > 1000 && Device.RuntimePlatform != "iOS")
            {
                gridh.Padding = new Thickness(0, 28, 0, 0);
            }
            
            // First slide is marked filled; with 4 slides this gives "●○○○".
            StringBuilder sb = new StringBuilder();
            sb.Append("●");
            
            for (int i = 1; i < vm.Slides.Count; i++)
            {
                sb.Append("○");
            }

            pontinhos.Text = sb.ToString();
            vm.MyPosition = 1;
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            
            vm.CrearSlides();

            btnHome.TranslationX = 150;
            btnHome.Opacity = 0;
            btnHelp.TranslationX = 150;
            btnHelp.Opacity = 0;

            // These animations are not awaited, so Home starts first and Help follows 50 ms later
            // while Home is still moving.
            btnHome.TranslateTo(0, 0, 200, Easing.SinOut);
            btnHome.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(50);
            btnHelp.TranslateTo(0, 0, 200, Easing.SinOut);
            btnHelp.FadeTo(1, 200, Easing.SinOut);
            
            
        }

        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            // Returns true when the stack is empty or a root reset happens; otherwise false.
            var handled = false;
            var pages = Navigation.NavigationStack.ToList();
            if (pages.Count == 0)
            {
                handled = true;
            }
            foreach (var page in pages)
            {
                // Any page whose type text lacks "MainPage" causes a fresh MainPage root.
                if (!page.ToString().Contains("MainPage"))
                {
                    Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new MainPage());
                    handled = true;
                    break;
                }
            }

            return handled;
        }

        private async void CarouselView_OnPositionChanged(object sender, PositionChangedEventArgs e)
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

            // Carousel positions are zero-based: position 2 of 4 gives "○○●○" and MyPosition 3.
            vm.MyPosition = e.CurrentPosition + 1;
            pontinhos.Text = sb.ToString();
            
            btnHome.TranslationX = 150;
            btnHome.Opacity = 0;
            btnHelp.TranslationX = 150;
            btnHelp.Opacity = 0;
            
            await Task.WhenAll(
                btnHome.TranslateTo(0, 0, 300, Easing.SinOut),
                btnHome.FadeTo(1, 300, Easing.SinOut)
            );
            // Help slides in only after Home finishes plus 150 ms.
            await Task.Delay(150);
            await Task.WhenAll(
                btnHelp.TranslateTo(0, 0, 300, Easing.SinOut),
                btnHelp.FadeTo(1, 300, Easing.SinOut)
            );
        }
    }
}
