/*
 * Sets up the shared App. The constructor builds resources and metrics, applies the saved theme,
 * picks a supported culture, hooks home-screen shortcuts, schedules daily reminders and shows
 * MainPage. The String.Textos.Idioma it sets later selects both the reminder text in
 * CrearNotificaciones and the audio folder in CrearRosario. OnStart starts App Center telemetry
 * and registers the shortcuts whose ids the shortcut handler matches.
 */
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using SOLDANEX.Helpers;
using SOLDANEX.View;
using Plugin.LocalNotifications;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLDANEX
{
    public partial class App : Application
    {
        /// <summary>
        /// Order matters here. The culture and String.Textos.Idioma are settled before
        /// CrearNotificaciones, so reminders use the chosen language, and MainPage is assigned
        /// last, after resources and metrics exist.
        /// </summary>
        public App()
        {
            InitializeComponent();
            SetPlatformSizes();

            // Settings.Tema 1 follows the system theme, 2 forces dark and 3 forces light; any
            // other stored value is reset to 1 and treated as system.
            if(Settings.Tema == 1)
            {
                Application.Current.UserAppTheme = OSAppTheme.Unspecified;
            }
            else if(Settings.Tema == 2)
            {
                Application.Current.UserAppTheme = OSAppTheme.Dark;
            }
            else if(Settings.Tema == 3)
            {
                Application.Current.UserAppTheme = OSAppTheme.Light;
            }
            else
            {
                Settings.Tema = 1;
                Application.Current.UserAppTheme = OSAppTheme.Unspecified;
            }

            string locale;
            // Off UWP, the device locale is reduced to its first two letters and mapped to one of
            // six supported cultures. For example, es-AR becomes es-MX, pt-PT becomes pt-BR, and
            // an unlisted language such as ja-JP falls back to en-US. UWP always starts from
            // es-MX.
            if (Device.RuntimePlatform != "UWP")
            {
                locale = Interfaces.L10n.Locale();
                switch (locale.Substring(0, 2))
                {
                    case "es":
                        locale = "es-MX";
                        break;
                    case "en":
                        locale = "en-US";
                        break;
                    case "pt":
                        locale = "pt-BR";
                        break;
                    case "it":
                        locale = "it-IT";
                        break;
                    case "fr":
                        locale = "fr-FR";
                        break;
                    case "de":
                        locale = "de-DE";
                        break;
                    default:
                        locale = "en-US";
                        break;
                }
            }
            else
            {
                locale = "es-MX";
            }

            // AppResources gets its own Culture, so resource lookups use this language whatever
            // the calling thread's culture is. The defaults cover threads that have no explicitly
            // set culture.
            SOLDANEX.Properties.AppResources.Culture = new CultureInfo(locale);
            CultureInfo ci = new CultureInfo(locale);
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;

            String.Textos.Idioma = locale;

            // A non-empty saved language wins over the detected one; otherwise the detected
            // culture is saved. A device in fr-CA therefore stores fr-FR, and later runs keep it
            // even if the device locale changes.
            if (Settings.Idioma != string.Empty)
            {
                String.Textos.Idioma = Settings.Idioma;
                SOLDANEX.Properties.AppResources.Culture = new CultureInfo(String.Textos.Idioma);
                CultureInfo cisett = new CultureInfo(String.Textos.Idioma);
                CultureInfo.DefaultThreadCurrentCulture = cisett;
                CultureInfo.DefaultThreadCurrentUICulture = cisett;
            }
            else
            {
                Settings.Idioma = locale;
            }

            AppActions.OnAppAction += AppActions_OnAppAction;

            CrearNotificaciones();
            MainPage = new MainPage();
        }

        /// <summary>
        /// Handles a home-screen shortcut. Ids Option1, Option2 and Option3 replace MainPage with a
        /// new NavigationPage rooted at Novena, History or SettingSOLDANEX; any other id leaves the
        /// page as is.
        /// </summary>
        private void AppActions_OnAppAction(object sender, AppActionEventArgs e)
        {
            // When this instance is no longer Application.Current, it removes the current App's
            // handler from AppActions.OnAppAction and returns without navigating.
            if (Current != this)
            {
                if (Current is App app)
                {
                    AppActions.OnAppAction -= app.AppActions_OnAppAction;
                    return;
                }
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                if (e.AppAction.Id == "Option1")
                {
                    Current.MainPage = new NavigationPage(new Novena());
                }
                if (e.AppAction.Id == "Option2")
                {
                    Current.MainPage = new NavigationPage(new History());
                }
                if (e.AppAction.Id == "Option3")
                {
                    Current.MainPage = new NavigationPage(new SettingSOLDANEX());
                }
            });
        }

        /// <summary>
        /// Starts App Center with Analytics and Crashes, then registers the three shortcuts whose
        /// ids the handler above matches. Their titles come from AppResources, so they use the
        /// culture chosen in the constructor. Platforms without shortcuts throw
        /// FeatureNotSupportedException, which is ignored.
        /// </summary>
        protected override async void OnStart()
        {
            AppCenter.Start("android={Your Android App secret here};" +
                  "uwp={Your UWP App secret here};" +
                  "ios={Your iOS App secret here};",
                  typeof(Analytics), typeof(Crashes));

            try
            {
                await AppActions.SetAsync(
                new AppAction("Option1", SOLDANEX.Properties.AppResources.NuevoRosario, icon: "jesus"),
                new AppAction("Option2", SOLDANEX.Properties.AppResources.Historia, icon: "church"),
                new AppAction("Option3", SOLDANEX.Properties.AppResources.Ajustes, icon: "settings")
                );
            }
            catch (FeatureNotSupportedException)
            {
                // Not supported on this platform.
            }
        }

        protected override void OnSleep()
        {

        }

        protected override void OnResume()
        {

        }

        /// <summary>
        /// Rebuilds help.ListaRosario as the ordered list of audio paths for one pass, taking the
        /// folder prefix from String.Textos.Idioma.
        /// </summary>
        public static async Task CrearRosario()
        {
            help.ListaRosario = new List<string>();

            string carp;

            // Each supported culture has its own folder; es-MX and any unlisted value use espa/,
            // and en-US yields entries such as ingl/Titulo.mp3.
            switch (String.Textos.Idioma)
            {
                case "en-US":
                    carp = "ingl/";
                    break;
                case "pt-BR":
                    carp = "port/";
                    break;
                case "it-IT":
                    carp = "ital/";
                    break;
                case "fr-FR":
                    carp = "fran/";
                    break;
                case "de-DE":
                    carp = "alem/";
                    break;
                default:
                    carp = "espa/";
                    break;
            }

            // The full list is built on a worker thread; until it is assigned, readers see the
            // empty list set above, and awaiting this task guarantees the full list.
            await Task.Run(() =>
            {
                help.ListaRosario = new List<string>() {
                    carp + "Titulo.mp3",

                    carp + "BendicionCorta.mp3",

                    carp + "OracionInicial.mp3",

                    carp + "PadreNuestro.mp3",

                    carp + "AveMaria.mp3",

                    carp + "Gloria.mp3",

                    carp + "Credo.mp3",

                    carp + "OracionDecena.mp3",
                };

                // Five blocks of ten OracionPequena entries, each preceded by OracionDecena (the
                // first one is in the initializer). That gives 8 opening entries + 50 + 4
                // separators = 62, and the 7 closing entries below bring the list to 69.
                for (int i = 0; i < 10; i++)
                {
                    help.ListaRosario.Add(carp + "OracionPequena.mp3");
                }
                help.ListaRosario.Add(carp + "OracionDecena.mp3");
                for (int i = 0; i < 10; i++)
                {
                    help.ListaRosario.Add(carp + "OracionPequena.mp3");
                }
                help.ListaRosario.Add(carp + "OracionDecena.mp3");
                for (int i = 0; i < 10; i++)
                {
                    help.ListaRosario.Add(carp + "OracionPequena.mp3");
                }
                help.ListaRosario.Add(carp + "OracionDecena.mp3");
                for (int i = 0; i < 10; i++)
                {
                    help.ListaRosario.Add(carp + "OracionPequena.mp3");
                }
                help.ListaRosario.Add(carp + "OracionDecena.mp3");
                for (int i = 0; i < 10; i++)
                {
                    help.ListaRosario.Add(carp + "OracionPequena.mp3");
                }

                for (int i = 0; i < 3; i++)
                {
                    help.ListaRosario.Add(carp + "Todos.mp3");
                }

                help.ListaRosario.Add(carp + "Jaculatoria.mp3");

                help.ListaRosario.Add(carp + "Suplica.mp3");

                help.ListaRosario.Add(carp + "BendicionCorta.mp3");

                help.ListaRosario.Add(carp + "Fin.mp3");

            });
        }

        /// <summary>
        /// Replaces the scheduled reminders with up to 29 daily ones at 14:50 local time, using
        /// notification ids 1 to 29 and text in the current String.Textos.Idioma. Any exception is
        /// reported to App Center Crashes with the method tag, app version, time and message
        /// instead of propagating.
        /// </summary>
        public static void CrearNotificaciones()
        {
            try
            {
                try
                {
                    // Cancels ids 0 to 34, a range covering every id scheduled below; a failure
                    // here is logged and scheduling continues.
                    for (int i = 0; i < 35; i++)
                    {
                        CrossLocalNotifications.Current.Cancel(i);
                    }
                }
                catch (Exception er)
                {
                    var properties = new Dictionary<string, string>
                                {
                                    { "Metodo: ", "CrearNotificaciones() App1" },
                                    { "Version: ", AppInfo.VersionString },
                                    { "FechaHora: ", DateTime.Now.ToString() },
                                    { "Error: ", er.Message }
                                };
                    Crashes.TrackError(er, properties);
                }

                int hora = 14;
                int minuto = 50;

                var hoy = DateTime.Now;

                // From 15:00 on, the base day moves to tomorrow. Example at 16:10: hoy becomes
                // tomorrow 16:10 and fecha tomorrow 14:50, so i = 1 gives -1h20m and is skipped,
                // while i = 2 gives 22h40m and fires tomorrow at 14:50.
                if(hoy.Hour > hora)
                {
                    hoy = hoy.AddDays(1);
                }

                DateTime fecha = new DateTime(hoy.Year, hoy.Month, hoy.Day, hora, minuto, 0);

                string titulo = "";
                string descripcion = "";

                switch (String.Textos.Idioma)
                {
                    case "en-US":
                        titulo = "Remember to pray...";
                        descripcion = "3 pm - Chaplet of Divine Mercy";
                        break;
                    case "pt-BR":
                        titulo = "Lembre-se de rezar...";
                        descripcion = "3 pm - Terço da Divina Misericórdia";
                        break;
                    case "it-IT":
                        titulo = "Recordati di recitari...";
                        descripcion = "Ore 15 - Coroncina della Divina Misericordia";
                        break;
                    case "fr-FR":
                        titulo = "Rappelez-vous de prier";
                        descripcion = "3 heures - Chapelet de la Divine Miséricorde";
                        break;
                    case "de-DE":
                        titulo = "Denken sie daran, zu beten...";
                        descripcion = "15 Uhr - Der Barmherzigkeitsrosenkranz";
                        break;
                    default:
                        titulo = "Recuerda Rezar...";
                        descripcion = "3 pm - Coronilla de la Divina Misericordia";
                        break;
                }

                // Reminder i targets fecha plus i - 1 days, and only positive offsets are
                // scheduled, each at DateTime.Now plus the offset. With no day shift at 10:00, the
                // first fires today at 14:50 and the 29th twenty-eight days later.
                for (int i = 1; i < 30; i++)
                {
                    TimeSpan diferencia;
                    if (i == 1)
                    {
                        diferencia = fecha - hoy;
                    }
                    else
                    {
                        diferencia = fecha.AddDays(i - 1) - hoy;
                    }
                    double segundos = diferencia.TotalSeconds;

                    if (segundos > 0)
                    {
                        CrossLocalNotifications.Current.Show(titulo, descripcion, i, DateTime.Now.AddSeconds(segundos));
                    }
                }
            }
            catch (Exception er)
            {
                var properties = new Dictionary<string, string>
                            {
                                { "Metodo: ", "CrearNotificaciones() App3" },
                                { "Version: ", AppInfo.VersionString },
                                { "FechaHora: ", DateTime.Now.ToString() },
                                { "Error: ", er.Message }
                            };
                Crashes.TrackError(er, properties);
            }
        }
    }
}
