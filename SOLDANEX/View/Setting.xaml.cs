/*
 * Shows the app's settings page, where text size, voice, vibration and language are changed, and
 * writes each change to Settings as soon as a control reports it. The constructor binds a new
 * SettingVM, pads the grid on tall non-iOS screens and puts the slider at the stored size, after
 * raising that size to at least 15. OnAppearing fills the localized labels, turns on the switches
 * that match Settings and then slides in the home and help buttons. The six language handlers all
 * go through DesactivarTodos, which keeps one language switch on and applies that culture. Each
 * navigation replaces Application.Current.MainPage with a new NavigationPage rather than pushing a
 * page, so the new root starts with a stack of one page.
 */
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using SOLDANEX.ViewModel;
using SOLDANEX.Helpers;

namespace SOLDANEX.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingSOLDANEX : ContentPage
    {
        private readonly SettingVM vm;
        public SettingSOLDANEX()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The page's own code only creates this instance and hands it to BindingContext, so
            // the XAML bindings are what read it.
            vm = new SettingVM();
            BindingContext = vm;

            // MainDisplayInfo.Height is measured in physical pixels, not layout units, so a 1080 x
            // 2340 screen passes with 2340 and gets a top padding of 28.
            if (DeviceDisplay.MainDisplayInfo.Height > 1000 && Device.RuntimePlatform != "iOS")
            {
                grid.Padding = new Thickness(0, 28, 0, 0);
            }

            // A stored size below 15 is raised to 15 and saved before the slider reads it. A size
            // above 35 is not lowered here; only OnSliderValueChanged swaps values outside 15 to
            // 35 for 25.
            if (Settings.Size < 15)
            {
                Settings.Size = 15;
            }
            // Setting Value can raise ValueChanged, so OnSliderValueChanged may run here and store
            // the size again.
            slider.Value = Settings.Size;

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            TituloTexto.Text = Properties.AppResources.TamanoLetra;
            DescripcionTexto.Text = Properties.AppResources.DescripcionLetra;
            textoejemplo.Text = Properties.AppResources.TextoEjemplo;

            // A failure while filling labels or restoring switches is reported to App Center with
            // the method, app version, local time and message, and the button animation below
            // still runs.
            try
            {
                LlenarTextos();
                // Switches are only turned on here, never off, so when a setting is false the
                // switch keeps the state it already had.
                if (Settings.Audio) { Audio.IsToggled = true; }
                if (Settings.Vibracion) { Vibracion.IsToggled = true; }
                // Any value other than the five listed, such as es-MX, turns on the Spanish
                // switch.
                switch (Settings.Idioma)
                {
                    case "en-US":
                        EN.IsToggled = true;
                        break;
                    case "pt-BR":
                        PT.IsToggled = true;
                        break;
                    case "it-IT":
                        IT.IsToggled = true;
                        break;
                    case "fr-FR":
                        FR.IsToggled = true;
                        break;
                    case "de-DE":
                        DE.IsToggled = true;
                        break;
                    default:
                        ES.IsToggled = true;
                        break;
                }

            }
            catch (Exception ex)
            {
                Dictionary<string, string> Errores = new Dictionary<string, string>
                {
                    { "Metodo: ", "OnAppearing() SettingPage" },
                    { "Version: ", AppInfo.VersionString },
                    { "FechaHora: ", DateTime.Now.ToString() },
                    { "Error: ", ex.Message }
                };
                Crashes.TrackError(ex, Errores);
            }

            // Home starts 150 units to the right and help 150 units lower, both invisible. After
            // 150 ms each slides back and fades in over 200 ms, with help starting 150 ms after
            // home. TranslateTo and FadeTo are not awaited, so movement and fading run together.
            btnHome.TranslationX = 150;
            btnHome.Opacity = 0;
            btnHelp.TranslationY = 150;
            btnHelp.Opacity = 0;

            await Task.Delay(150);

            btnHome.TranslateTo(0, 0, 200, Easing.SinOut);
            btnHome.FadeTo(1, 200, Easing.SinOut);
            await Task.Delay(150);
            btnHelp.TranslateTo(0, 0, 200, Easing.SinOut);
            btnHelp.FadeTo(1, 200, Easing.SinOut);
        }

        /// <summary>
        /// Returns true, meaning the back key is handled, when the stack is empty or when any
        /// page's ToString text lacks "MainPage". In that second case it first replaces the root
        /// with a new MainPage. Example: with the stack holding only this settings page, the first
        /// page fails the test, so the app goes home and returns true. The result of the base call
        /// is ignored.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            base.OnBackButtonPressed();
            var returnVal = false;
            // The copy keeps the loop on the stack as it was, even after MainPage is replaced
            // inside the loop.
            var stack = Navigation.NavigationStack.ToList();
            if (stack.Count == 0)
            {
                returnVal = true;
            }

            foreach (var page in stack)
            {
                if (!page.ToString().Contains("MainPage"))
                {
                    Application.Current.MainPage = new NavigationPage(new MainPage());
                    returnVal = true;
                    break;
                }
            }
            return returnVal;
        }

        private void Click_Home(object sender, EventArgs args)
        {
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }
        private void Click_Help(object sender, EventArgs args)
        {
            Application.Current.MainPage = new NavigationPage(new Support());
        }

        private void Click_Earth(object sender, EventArgs args)
        {
        }

        private void Click_Settings(object sender, EventArgs args)
        {
            // Rebuilds this page from scratch, which runs the constructor and OnAppearing again.
            Application.Current.MainPage = new NavigationPage(new SettingSOLDANEX());
        }

        /**
         * Funcion para llenar los texto del XAML con el idioma de appResources
         */
        private void LlenarTextos()
        {
            txtES.Text = Properties.AppResources.IdiomaSP;
            txtEN.Text = Properties.AppResources.IdiomaEN;
            txtPT.Text = Properties.AppResources.IdiomaPT;
            txtIT.Text = Properties.AppResources.IdiomaIT;
            txtFR.Text = Properties.AppResources.IdiomaFR;
            txtDE.Text = Properties.AppResources.IdiomaDE;

            activarAudio.Text = Properties.AppResources.Voz;
            activarVibracion.Text = Properties.AppResources.Vibracion;
            // Capitalizes only the first letter, e.g. "IDIOMA" becomes "Idioma". An empty resource
            // makes Substring throw, and the try in OnAppearing catches that.
            Idiomas.Text = Properties.AppResources.Idioma.Substring(0, 1).ToUpperInvariant() + Properties.AppResources.Idioma.Substring(1, Properties.AppResources.Idioma.Length - 1).ToLowerInvariant();
            Ajustes.Text = Properties.AppResources.Ajustes.Substring(0, 1).ToUpperInvariant() + Properties.AppResources.Ajustes.Substring(1, Properties.AppResources.Ajustes.Length - 1).ToLowerInvariant();

        }

        /**
         * Funciones para cambiar el idioma, se encarga de cambiar Settings.Idioma, Culture y enviar la string con el idioma a lang
         */

        public void ESSwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("es-MX");
            }
        }

        public void ENSwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("en-US");
            }
        }

        public void PTSwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("pt-BR");
            }
        }

        public void ITSwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("it-IT");
            }
        }

        public void FRSwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("fr-FR");
            }
        }

        public void DESwitch(object sender, EventArgs args)
        {
            if (((Switch)sender).IsToggled)
            {
                DesactivarTodos("de-DE");
            }
        }

        /**
         * funcion que recibe que switch es diferente al que se esta activando y cambia a OFF el valor en el XAML
         * @param lang recibe un string con la abreviatura del switch que no se debe cambiar a off.
         * ejemplo: DesactivarTodos("en-US") dejaria encendido el switch del idioma ingles y cambiaria a OFF los demas idiomas
         */
        private void DesactivarTodos(string lang)
        {
            // estado starts at 6 and drops by one for each switch turned off. A lang matching none
            // of the six turns all of them off, so estado reaches 0 and English is switched back
            // on. With "es-MX", five are turned off, estado ends at 1 and no fallback runs.
            int estado = 6;
            if (lang != "es-MX")
            {
                ES.IsToggled = false;
                estado--;
            }
            if (lang != "en-US")
            {
                EN.IsToggled = false;
                estado--;
            }
            if (lang != "pt-BR")
            {
                PT.IsToggled = false;
                estado--;
            }
            if (lang != "it-IT")
            {
                IT.IsToggled = false;
                estado--;
            }
            if (lang != "fr-FR")
            {
                FR.IsToggled = false;
                estado--;
            }
            if (lang != "de-DE")
            {
                DE.IsToggled = false;
                estado--;
            }

            if (estado == 0)
            {
                EN.IsToggled = true;
            }

            // The same name goes to the stored setting, String.Textos, the resource culture and
            // the default culture for threads. Labels already shown keep their old text until
            // LlenarTextos runs again.
            Settings.Idioma = lang;
            String.Textos.Idioma = lang;
            // CultureInfo throws for an unknown name. The handlers above pass only the six fixed
            // names.
            Properties.AppResources.Culture = new System.Globalization.CultureInfo(lang);
            var culture = new CultureInfo(lang);
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }


        /**
        * metodo para el switch del audio que se enceuntra en view XAML
        * Cambia la configuracion de settings para encender o apagar el audio
        */
        public void SwitchAudio(object sender, EventArgs args)
        {
            // Mirrors the switch state into Settings.Audio, so the stored value follows each
            // toggle.
            if (((Switch)sender).IsToggled)
            {
                Settings.Audio = true;
            }

            else
            {
                Settings.Audio = false;
            }
        }

        /**
         * metodo para el switch de vibracion que se enceuntra en view XAML
         * Cambia la configuracion de settings para encender o apagar la vibracion
         */
        public void SwitchVibracion(object sender, EventArgs args)
        {
            // Mirrors the switch state into Settings.Vibracion in the same way.
            if (((Switch)sender).IsToggled)
            {
                Settings.Vibracion = true;
            }

            else
            {
                Settings.Vibracion = false;
            }

        }

        /**
         *  Se manda a llamar este metodo cuando el slider cambia de valor
         *  Si el valor es menor a 15 o mayor a 35 se usa 25
         *  Cambia los settings a el valor del slider
         *  Se hace un catch por si el slider bug cdomo en android que llega hasta -15
         */
        private void OnSliderValueChanged(object sender, ValueChangedEventArgs args)
        {
            try
            {
                // Values are stored unrounded. For example, 20.4 stays 20.4, while 12 or 40
                // becomes 25.
                double value = args.NewValue;
                if (value < 15 || value > 35)
                {
                    value = 25;
                }
                Settings.Size = value;
            }
            catch (Exception e)
            {
                // The fallback of 25 is assigned again, and the error is sent to App Center
                // together with the OS version, device model and platform.
                Settings.Size = 25;
                Dictionary<string, string> Errores = new Dictionary<string, string>
                    {
                        { "Error: (Settings.xaml.cs) ", e.Message },
                        { "Version: ", AppInfo.VersionString },
                        { "FechaHora", DateTime.Now.ToString() },
                        { "ID", "Id: " + DeviceInfo.VersionString + " - Model: " + DeviceInfo.Model + " - Platform: " + DeviceInfo.Platform.ToString() }
                    };
                Crashes.TrackError(e, Errores);
            }
        }
    }
}
