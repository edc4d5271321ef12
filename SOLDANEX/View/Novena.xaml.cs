/*
 * Drives the seven-page novena carousel from the shared audio step in App.help. Play, pause,
 * previous and next forward to the platform IAudio service, and every change of App.help.Paso
 * arrives in PasoChangedEventHandler. That handler saves the step, flips the matching bead,
 * scrolls the current prayer into view and selects the page that holds it. The text of btnplay is
 * what the buttons test to choose between playing and pausing; botonesPlay and botonesPausa keep
 * it, the other six play buttons and App.help.sonando in agreement. When the step reaches 69 or
 * more while the helper is paused, the beads and the step return to the start.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using System.ComponentModel;
using SOLDANEX.Interfaces;
using Xamarin.Essentials;
using SOLDANEX.Helpers;
using Microsoft.AppCenter.Crashes;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SOLDANEX.Model;

namespace SOLDANEX.View
{
    public partial class Novena : CarouselPage
    {
        // Los pasos de cada perla pequena, en orden: su indice + 3 es el numero de la perla (rosa3..rosa52).
        readonly List<int> rosas = new List<int> { 9, 20, 31, 42, 53 }.SelectMany(inicio => Enumerable.Range(inicio, 10)).ToList();

        // El primer paso de cada pagina: su indice + 1 es el numero de la pagina (Page1..Page7).
        readonly List<int> pages = new List<int> { 1, 8, 19, 30, 41, 52, 63 };

        /// <summary>
        /// InitializeComponent must run first, because LlenarTextos and cambiarPagina use the named
        /// elements it creates. The carousel then opens on the page for the step already held in
        /// App.help.
        /// </summary>
        public Novena()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            textos();
            cambiarPagina(App.help.Paso);
        }

        /// <summary>
        /// metodo para regresar a la pagina anterior
        /// </summary>
        /// <returns></returns>
        protected override bool OnBackButtonPressed()
        {
            // The base result is discarded, so this method alone decides. Returning true tells
            // Xamarin.Forms the press was handled. An empty stack counts as handled without
            // navigating. The first page whose ToString lacks MainPage restarts the app from a new
            // MainPage. Only a stack made entirely of MainPage pages returns false, leaving the
            // platform to handle back.
            base.OnBackButtonPressed();
            bool regresa = false;
            var currentStack = Navigation.NavigationStack.ToList<Page>();

            if (currentStack.Count == 0)
            {
                regresa = true;
            }

            foreach (var page in currentStack)
            {
                if (!page.ToString().Contains("MainPage"))
                {
                    Application.Current.MainPage = new NavigationPage(new MainPage());
                    regresa = true;
                    break;
                }
            }

            return regresa;
        }

        private void textos()
        {
            LlenarTextos();
        }

        /// <summary>
        /// metodo que deja de escuchar los cambios de paso del audio
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Without this, step changes would keep reaching this page, scrolling and saving
            // steps, after it has gone.
            App.help.PropertyChanged -= PasoChangedEventHandler;
        }

        /// <summary>
        /// metodo para cambiar los botones a PLAY cuando se detiene 
        /// el audio y se está en cualquier otra pagina menos Novena
        /// </summary>
        void botonesPlay()
        {
            // The helper's flag is set together with the glyphs so the helper and the buttons
            // agree. All seven pages get the same glyph, so whichever page is visible shows the
            // same state.
            App.help.sonando = false;
            btnplay.Text = "\uf04b";
            btnplay2.Text = "\uf04b";
            btnplay3.Text = "\uf04b";
            btnplay4.Text = "\uf04b";
            btnplay5.Text = "\uf04b";
            btnplay6.Text = "\uf04b";
            btnplay7.Text = "\uf04b";
        }

        /// <summary>
        /// metodo para cambiar los botones a PAUSA cuando
        /// se está reproduciendo el rosario de lo contrario cambiara a PLAY
        /// </summary>
        void botonesPausa()
        {
            // Sets the glyph that ButtonPlayClicked tests to decide that audio is playing,
            // together with the helper's flag.
            App.help.sonando = true;
            btnplay.Text = "\uf04c";
            btnplay2.Text = "\uf04c";
            btnplay3.Text = "\uf04c";
            btnplay4.Text = "\uf04c";
            btnplay5.Text = "\uf04c";
            btnplay6.Text = "\uf04c";
            btnplay7.Text = "\uf04c";
        }

        private void LlenarTextos()
        {
            // Fills every named label from the localized AppResources. Any exception is reported
            // to App Center with the method name, app version and local time, and the page keeps
            // whatever text was already set.
            try
            {
                Inicio.Text = Properties.AppResources.Inicio;
                taps1.Text = Properties.AppResources.Contar;
                taps2.Text = Properties.AppResources.Contar;
                taps3.Text = Properties.AppResources.Contar;
                taps4.Text = Properties.AppResources.Contar;
                taps5.Text = Properties.AppResources.Contar;

                Inicio.Text = Properties.AppResources.Inicio;
                TituloPaginaMisterio0.Text = Properties.AppResources.NombreApp;
                BendicionInicial.Text = Properties.AppResources.SantaCruz;
                OracionHoraMisericordia.Text = Properties.AppResources.OracionHoraMisericordia;
                PadreNuestro.Text = Properties.AppResources.PadreNuestro;
                AveMaria.Text = Properties.AppResources.AveMaria;
                Gloria.Text = Properties.AppResources.Gloria;
                Credo.Text = Properties.AppResources.Credo;
                Misterio1.Text = "1";
                TituloPaginaMisterio1.Text = Properties.AppResources.NombreApp;
                PadreEterno1.Text = Properties.AppResources.OracionDecena;
                OracionPeq1.Text = Properties.AppResources.OracionPequena;
                Misterio2.Text = "2";
                TituloPaginaMisterio2.Text = Properties.AppResources.NombreApp;
                PadreEterno2.Text = Properties.AppResources.OracionDecena;
                OracionPeq2.Text = Properties.AppResources.OracionPequena;
                Misterio3.Text = "3";
                TituloPaginaMisterio3.Text = Properties.AppResources.NombreApp;
                PadreEterno3.Text = Properties.AppResources.OracionDecena;
                OracionPeq3.Text = Properties.AppResources.OracionPequena;
                Misterio4.Text = "4";
                TituloPaginaMisterio4.Text = Properties.AppResources.NombreApp;
                PadreEterno4.Text = Properties.AppResources.OracionDecena;
                OracionPeq4.Text = Properties.AppResources.OracionPequena;
                Misterio5.Text = "5";
                TituloPaginaMisterio5.Text = Properties.AppResources.NombreApp;
                PadreEterno5.Text = Properties.AppResources.OracionDecena;
                OracionPeq5.Text = Properties.AppResources.OracionPequena;
                Oraciones.Text = Properties.AppResources.Oracionesfinales;
                TituloPaginaMisterio6.Text = Properties.AppResources.NombreApp;
                Santo1.Text = Properties.AppResources.Todos;
                Santo2.Text = Properties.AppResources.Todos;
                Santo3.Text = Properties.AppResources.Todos;
                Jaculatoria.Text = Properties.AppResources.Jaculatoria;
                Suplica.Text = Properties.AppResources.Suplica;
                Bendicion2.Text = Properties.AppResources.SantaCruz;
                Fin.Text = Properties.AppResources.FinRosario;
            }
            catch (Exception ex)
            {
                var errorProperties = new Dictionary<string, string>
                {
                    { "Metodo: ", "LlenarTextos() NovenaPage" },
                    { "Version: ", AppInfo.VersionString },
                    { "FechaHora: ", DateTime.Now.ToString() },
                    { "Error: ", ex.Message }
                };
                Crashes.TrackError(ex, errorProperties);
            }
        }

        /// <summary>
        /// este metodo cambia de decena cuando ya se ha rezado las 10 perlas
        /// y va procesando/reproduciendo cada una de las frases que se indiquen
        /// en el audio helper
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void PasoChangedEventHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // The sender is the AudioHelper whose Paso changed. The step is stored in
                // Settings.Paso before anything else, so it is kept even if a later line throws.
                var help = (AudioHelper)sender;
                Settings.Paso = help.Paso;

                // Steps 9–18, 20–29, 31–40, 42–51 and 53–62 are small beads. For example, step 20
                // is at index 10, so its bead is rosa13; step 62 gives index 49, which is rosa52.
                // Any other step gives -1 and skips this block.
                int val = rosas.IndexOf(help.Paso);

                if (val >= 0)
                {
                    val = val + 3;
                    var rosa = this.FindByName<Button>("rosa" + val);
                    if (rosa != null)
                    {
                        // The button text records the bead's state: empty means the active image
                        // and "." means the inactive one. Each arrival on the step therefore flips
                        // the bead, following the same rule as animaPerla and activarPerla.
                        if (rosa.Text == "")
                        {
                            rosa.ImageSource = "perlainactiva.png";
                            rosa.Text = ".";
                        }
                        else
                        {
                            rosa.ImageSource = "perlaactiva.png";
                            rosa.Text = "";
                        }
                    }

                    // Each decade scrolls its own page's scroll view to the short prayer. These
                    // ranges are the same ten-step ranges that rosas is built from.
                    var l1 = new List<int>() { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
                    if (l1.Contains(help.Paso))
                    {
                        await Scroll1.ScrollToAsync(OracionPeq1, ScrollToPosition.Start, true);
                    }

                    var l2 = new List<int>() { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29 };
                    if (l2.Contains(help.Paso))
                    {
                        await Scroll2.ScrollToAsync(OracionPeq2, ScrollToPosition.Start, true);
                    }

                    var l3 = new List<int>() { 31, 32, 33, 34, 35, 36, 37, 38, 39, 40 };
                    if (l3.Contains(help.Paso))
                    {
                        await Scroll3.ScrollToAsync(OracionPeq3, ScrollToPosition.Start, true);
                    }

                    var l4 = new List<int>() { 42, 43, 44, 45, 46, 47, 48, 49, 50, 51 };
                    if (l4.Contains(help.Paso))
                    {
                        await Scroll4.ScrollToAsync(OracionPeq4, ScrollToPosition.Start, true);
                    }

                    var l5 = new List<int>() { 53, 54, 55, 56, 57, 58, 59, 60, 61, 62 };
                    if (l5.Contains(help.Paso))
                    {

                        await Scroll5.ScrollToAsync(OracionPeq5, ScrollToPosition.Start, true);
                    }
                }

                // The fixed steps each bring one prayer to the top of its page: 3 to 7 on the
                // opening page, each decade's first step (8, 19, 30, 41, 52) to its opening
                // prayer, and 65 to 68 on the last page. Steps such as 1, 2, 63 and 64 only change
                // the page.
                if (help.Paso == 3)
                {
                    await Scroll0.ScrollToAsync(OracionHoraMisericordia, ScrollToPosition.Start, true);
                }

                if (help.Paso == 4)
                {
                    await Scroll0.ScrollToAsync(PadreNuestro, ScrollToPosition.Start, true);
                }

                if (help.Paso == 5)
                {
                    await Scroll0.ScrollToAsync(AveMaria, ScrollToPosition.Start, true);
                }

                if (help.Paso == 6)
                {
                    await Scroll0.ScrollToAsync(Gloria, ScrollToPosition.Start, true);
                }

                if (help.Paso == 7)
                {
                    await Scroll0.ScrollToAsync(Credo, ScrollToPosition.Start, true);
                }

                if (help.Paso == 8)
                {
                    await Scroll1.ScrollToAsync(PadreEterno1, ScrollToPosition.Start, true);
                }

                if (help.Paso == 19)
                {
                    await Scroll2.ScrollToAsync(PadreEterno2, ScrollToPosition.Start, true);
                }

                if (help.Paso == 30)
                {
                    await Scroll3.ScrollToAsync(PadreEterno3, ScrollToPosition.Start, true);
                }

                if (help.Paso == 41)
                {
                    await Scroll4.ScrollToAsync(PadreEterno4, ScrollToPosition.Start, true);
                }

                if (help.Paso == 52)
                {
                    await Scroll5.ScrollToAsync(PadreEterno5, ScrollToPosition.Start, true);
                }

                if (help.Paso == 65)
                {
                    await Scroll6.ScrollToAsync(Santo1, ScrollToPosition.Start, true);
                }

                if (help.Paso == 66)
                {
                    await Scroll6.ScrollToAsync(Jaculatoria, ScrollToPosition.Start, true);
                }

                if (help.Paso == 67)
                {
                    await Scroll6.ScrollToAsync(Suplica, ScrollToPosition.Start, true);
                }

                if (help.Paso == 68)
                {
                    await Scroll6.ScrollToAsync(Bendicion2, ScrollToPosition.Start, true);
                }

                // Runs for every step, including steps that cause no scroll.
                cambiarPagina(help.Paso);

                // With the step past 68 and the helper paused, the rosary starts over. Setting
                // App.help.Paso to 1 raises PropertyChanged, which re-enters this handler for step
                // 1. That inner call reaches no await, so it selects Page1 before this call goes
                // on to stop the audio.
                if(App.help.Paso >= 69 && App.help.pausado)
                {
                    reiniciarPerlas();
                    App.help.Paso = 1;

                    Settings.Paso = 1;
                    Settings.Pausado = true;
                    
                    botonesPlay();

                    DependencyService.Get<IAudio>().StopAudioFile(App.help);
                }
            }
            catch (Exception ex)
            {
                // Errors are reported here instead of being raised, because an async void handler
                // has no caller that could catch them.
                var errorProperties = new Dictionary<string, string>
                {
                    { "Metodo: ", "PasoChangedEventHandler() NovenaPage" },
                    { "Version: ", AppInfo.VersionString },
                    { "FechaHora: ", DateTime.Now.ToString() },
                    { "Error: ", ex.Message }
                };
                Crashes.TrackError(ex, errorProperties);
            }
        }

        /// <summary>
        /// este metodo es para cambiar segun el numero de paso. que numero de pagina se ve
        /// </summary>
        /// <param name="numero"></param>
        private void cambiarPagina(int numero)
        {

            // Picks the last page start that is not above the step, then selects PageN by name.
            // For example, step 25 is at least 19, giving index 2 and Page3. Any step below 8,
            // including 0, gives Page1, and every step from 63 up, 69 included, gives Page7.
            int val = 0;

            if (numero >= 63)
            {
                val = pages.IndexOf(63);
            }
            else if (numero >= 52)
            {
                val = pages.IndexOf(52);
            }
            else if (numero >= 41)
            {
                val = pages.IndexOf(41);
            }
            else if (numero >= 30)
            {
                val = pages.IndexOf(30);
            }
            else if (numero >= 19)
            {
                val = pages.IndexOf(19);
            }
            else if (numero >= 8)
            {
                val = pages.IndexOf(8);
            }
            else
            {
                val = pages.IndexOf(1);
            }

            val = val + 1;

            string pag = "Page" + val;

            var namePage = this.FindByName<ContentPage>(pag);

            base.CurrentPage = namePage;
        }

        /// <summary>
        /// metodo para pausar/reanudar el audio
        /// dependiendo a que pagina se navega
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void ButtonPlayClicked(object sender, System.EventArgs args)
        {
            // If the text is the glyph set by botonesPausa, audio counts as playing and is paused.
            // Otherwise Pausado is cleared before rosario runs, which is what lets rosario treat
            // step 1 as a fresh start.
            if (btnplay.Text == "\uf04c")
            {
                botonesPlay();
                ButtonPauseClicked();
            }
            else
            {
                Settings.Pausado = false;
                botonesPausa();
                rosario();
            }
        }

        private void ButtonPauseClicked()
        {
            // Settings.Pausado is stored before the audio service is called, and rosario reads it
            // on the next play.
            Settings.Pausado = true;
            botonesPlay();

            DependencyService.Get<IAudio>().PauseAudioFile(App.help);
        }

        private void ButtonPreviousClicked(object sender, System.EventArgs args)
        {
            // At step 1 there is nothing earlier, so previous acts as stop. Otherwise the glyph is
            // switched only when it shows play, so the buttons show playing while the service
            // moves back.
            if (App.help.Paso == 1)
            {
                botonesPlay();
                DependencyService.Get<IAudio>().StopAudioFile(App.help);
            }
            else
            {
                if (btnplay.Text == "\uf04b")
                {
                    botonesPausa();
                }

                DependencyService.Get<IAudio>().PreviousAudioFile(App.help);
            }
        }

        /// <summary>
        /// metodo para reproducir el boton siguiente y cambiarlo a pausa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void ButtonNextClicked(object sender, System.EventArgs args)
        {
            // At or past the last entry of ListaRosario, the step wraps to 0 before NextAudioFile.
            // That assignment raises a step change, which selects Page1. For example, with 68
            // entries, next at step 68 sets 0 first, while at step 40 the step is left unchanged.
            if (App.help.Paso >= App.help.ListaRosario.Count)
            {
                botonesPlay();
                App.help.Paso = 0;
            }
            else
            {
                if (btnplay.Text == "\uf04b")
                {
                    botonesPausa();
                }
            }

            DependencyService.Get<IAudio>().NextAudioFile(App.help);
        }

        public void rosario()
        {
            // Assigning the same value 1 still raises PropertyChanged. A fresh, unpaused start
            // therefore re-runs the step handler and shows Page1 before playback is requested at
            // the current step.
            if (App.help.Paso == 1 && !Settings.Pausado)
            {
                App.help.Paso = 1;
            }

            DependencyService.Get<IAudio>().PlayAudioFile(App.help.Paso, App.help);
        }

        /// <summary>
        /// metodo para activar las pelas segun el numero de paso
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void animaPerla(object sender, System.EventArgs args)
        {
            // Handles a bead button directly, using the same text flag as the step handler. A tap
            // and an audio step on the same bead therefore undo each other.
            var perla = (Button)sender;
            if (perla != null)
            {

                if (perla.Text == "")
                {
                    perla.ImageSource = "perlainactiva.png";
                    perla.Text = ".";
                }
                else
                {
                    perla.ImageSource = "perlaactiva.png";
                    perla.Text = "";
                }
            }
        }

        private void activarPerla(int numero)
        {
            // Forces the named bead into the active state. A name with no matching button is
            // skipped by the null check.
            string rosa = "rosa" + numero;
            var perla = this.FindByName<Button>(rosa);
            if (perla != null)
            {
                perla.ImageSource = "perlaactiva.png";
                perla.Text = "";
            }
        }

        private void reiniciarPerlas()
        {
            // Covers rosa0 to rosa52, which includes every bead name that rosas can produce (rosa3
            // to rosa52).
            for (int i = 0; i < 53; i++)
            {
                activarPerla(i);
            }
        }

        private void clicNavegarHome(object sender, System.EventArgs args)
        {
            // Replacing MainPage with a new NavigationPage drops the whole current stack, so back
            // on the new page cannot return here. The tab buttons below use the same pattern.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }




        #region Botones Bottom Tab
        void Click_Home(object sender, System.EventArgs args)
        {
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        void Click_Help(object sender, System.EventArgs args)
        {
            Application.Current.MainPage = new NavigationPage(new Support());
        }
        void Click_Settings(object sender, System.EventArgs args)
        {
            Application.Current.MainPage = new NavigationPage(new SettingSOLDANEX());
        }

        #endregion
    }
}
