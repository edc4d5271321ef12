/*
 * Acts as the app's landing page. The constructor binds a MainPageVM, adds top padding on tall
 * non-iOS displays and sends an App Center startup event. Each time the page appears, it fills
 * labels and button captions from AppResources and animates the buttons into view. The continue
 * button is shown only when Settings.Paso is past 1. IsBusy on the view model is set at the start
 * of the appearing work and cleared on both success and failure.
 */
using SOLDANEX.Properties;
using SOLDANEX.ViewModel;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SOLDANEX.Helpers;

namespace SOLDANEX.View
{


    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// One instance per page, serving as both the binding context and the target of the IsBusy
        /// toggles.
        /// </summary>
        private readonly MainPageVM VM = new MainPageVM();

        public MainPage()
        {
            this.InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = this.VM;
            var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
            // Height is in device pixels, so a 2340-pixel-tall Android screen gets 28 units of top
            // padding; iOS never does, whatever its height.
            if (mainDisplayInfo.Height>1000 && Device.RuntimePlatform != "iOS"   )
            {
                this.grid.Padding = new Thickness(0, 28, 0, 0);
            }

            Dictionary<string, string> analyticsData = new Dictionary<string, string>
            {
                { "Metodo: ", "Inicia App" },               
                { "Version: ", AppInfo.VersionString },
                { "FechaHora: ", DateTime.Now.ToString() },
                {"Datos", DeviceInfo.Idiom + " - " + DeviceInfo.Manufacturer +" - "+ DeviceInfo.Name },
            };
            Analytics.TrackEvent("Inicia App", analyticsData);

            VM.IsBusy = false;
        }

        protected override async void OnAppearing()
        {

            try
            {
                VM.IsBusy = true;
                base.OnAppearing();

                Santo.Text = AppResources.PageTitle;
                Rosario.Text = AppResources.Title;
                conAudio.Text = AppResources.conAudio;
                Presentacion.Text = AppResources.Presentacion;
                btnCont.Text = AppResources.ContinuarRosario.ToUpper();
                btnHistoria.Text = AppResources.Historia.ToUpper();
                btnNew.Text = AppResources.NuevoRosario.ToUpper();

                // Buttons start 150 units off their place and fully transparent, so the animations
                // below bring them in: help and settings from the right, the others from below.
                btnHelp.TranslationX = 150;
                btnHelp.Opacity = 0;

                btnSettings.TranslationX = 150;
                btnSettings.Opacity = 0;
                
                btnCont.TranslationY = 150;
                btnCont.Opacity = 0;

                btnNew.TranslationY = 150;
                btnNew.Opacity = 0;

                btnHistoria.TranslationY = 150;
                btnHistoria.Opacity = 0;

                await Task.Delay(50);

                // Only this button's slide and fade are awaited, so it finishes first; the later
                // animations are started without awaiting, so each pair runs together, staggered
                // by the 50 ms delays.
                await btnCont.TranslateTo(0, 0, 200, Easing.SinOut);
                await btnCont.FadeTo(1, 200, Easing.SinOut);

                await Task.Delay(50);
                btnNew.TranslateTo(0, 0, 200, Easing.SinOut);
                btnNew.FadeTo(1, 300, Easing.SinOut);

                btnHelp.TranslateTo(0, 0, 200, Easing.SinOut);
                btnHelp.FadeTo(1, 300, Easing.SinOut);

                await Task.Delay(50);
                btnHistoria.TranslateTo(0, 0, 200, Easing.SinOut);
                btnHistoria.FadeTo(1, 200, Easing.SinOut);

                btnSettings.TranslateTo(0, 0, 200, Easing.SinOut);
                btnSettings.FadeTo(1, 200, Easing.SinOut);

                // Captions are assigned again with the same resource values as at the start of the
                // method.
                Santo.Text = AppResources.PageTitle;
                Rosario.Text = AppResources.Title;
                conAudio.Text = AppResources.conAudio;
                Presentacion.Text = AppResources.Presentacion;
                btnCont.Text = AppResources.ContinuarRosario.ToUpper();
                btnHistoria.Text = AppResources.Historia.ToUpper();
                btnNew.Text = AppResources.NuevoRosario.ToUpper();
              
                // A Paso of 2 or more shows the continue button; 0 or 1 hides it.
                if (Settings.Paso > 1)
                {
                    btnCont.IsVisible = true;
                }
                else
                {
                    btnCont.IsVisible = false;
                }
                VM.IsBusy = false;
            } catch (Exception ex)
            {
                // Any exception from the animations or resource lookups is reported with its
                // message, and IsBusy is still cleared.
                Dictionary<string, string> errores = new Dictionary<string, string>
                {
                    { "Metodo: ", "OnAppearing() MainPage" },
                    { "Version: ", AppInfo.VersionString },
                    { "FechaHora: ", DateTime.Now.ToString() },
                    { "Error: ", ex.Message },

                };
                Crashes.TrackError(ex, errores);
                VM.IsBusy = false;
            }
        }
        protected override bool OnBackButtonPressed()
        {
            List<Page> pg = Navigation.NavigationStack.ToList();

            // An empty stack leaves back handling to the platform by returning false.
            if (pg.Count == 0) return false;

            // The loop walks the copied list, so removing pages from the live stack does not alter
            // the collection being enumerated; pages whose ToString contains "MainPage" are kept.
            foreach (var r in pg)
            {
                
                if (!r.ToString().Contains("MainPage"))
                    Navigation.RemovePage(r);
            }



            return base.OnBackButtonPressed();
        }



    }
}
