/*
 * Checks the guided prayer: stepping through playback, turning pages, bead images, pause and
 * resume, the saved step across a restart, and the 69-file step list each language builds. Tests
 * read the step counter on App.help and the pause flag in Settings directly. While audio plays,
 * WaitFor polls them on the looper, so several waits are limited to a few seconds.
 */
using System.IO;
using System.Threading;
using System.Linq;
using SOLDANEX.Helpers;
using SOLDANEX.View;
using Xamarin.Forms;
using Xunit;

namespace SOLDANEX.Tests
{
    public class PrayTests : PhoneTest
    {
        /// <summary>
        /// Expected texts of the play button in its stopped and playing states; tests compare the
        /// button text against these.
        /// </summary>
        const string Play = "\uf04b", Pause = "\uf04c";

        [Fact]
        public void NewPrayerPlaysStepsTurnsPagesAndFlipsBeads()
        {
            var phone = Start();
            Do(phone, "tap btnNew");
            Assert.StartsWith("SOLDANEX.View.Novena: Page1", phone.Screen());
            Assert.Contains("Padre nuestro, que estás en el cielo", phone.Screen());

            Do(phone, "tap btnplay");
            Assert.Equal(Pause, phone.Find<Button>("btnplay4").Text);

            // Step 9 lies in the band from 8 to 18. So the pages must have turned to Page2, with
            // bead rosa3 shown done and rosa4 active, and the step must be saved.
            WaitFor(() => App.help.Paso == 9, 20);
            phone.WaitSettled();
            var screen = phone.Screen();
            Assert.StartsWith("SOLDANEX.View.Novena: Page2", screen);
            Assert.Contains("[rosa3] . (perlainactiva.png)", screen);
            Assert.Contains("[rosa4]  (perlaactiva.png)", screen);
            Assert.Equal(9, Settings.Paso);
        }

        [Fact]
        public void PauseResumeNextAndPrevious()
        {
            var phone = Start();
            Do(phone, "tap btnNew", "tap btnprev");
            Assert.Equal(Play, phone.Find<Button>("btnplay").Text);

            // Next from the start moves to step 1 and starts playback, so the button switches to
            // the pause text.
            Do(phone, "tap btnnext");
            Assert.Equal(1, App.help.Paso);
            Assert.Equal(Pause, phone.Find<Button>("btnplay").Text);

            // Two more nexts from step 1 reach 3, and one previous leaves 2.
            Do(phone, "tap btnnext", "tap btnnext", "tap btnprev");
            Assert.Equal(2, App.help.Paso);

            Do(phone, "tap btnplay");
            Assert.True(Settings.Pausado);
            Assert.Equal(Play, phone.Find<Button>("btnplay").Text);
            // Sleeping 1.5 s shows that pausing freezes the step counter.
            Thread.Sleep(1500);
            Assert.Equal(2, App.help.Paso);

            Do(phone, "tap btnplay");
            Assert.False(Settings.Pausado);
            WaitFor(() => App.help.Paso == 3, 3);

            Do(phone, "tap btnprev", "tap btnprev", "tap btnprev");
            Assert.Equal(1, App.help.Paso);
            Assert.Equal(Play, phone.Find<Button>("btnplay").Text);
        }

        [Fact]
        public void TappingABeadFlipsItWithoutAudio()
        {
            var phone = Start();
            Do(phone, "tap btnNew", "swipe 1", "tap rosa5");

            // Tapping a bead only swaps its image: the step stays at 1 and nothing plays. A second
            // tap swaps it back.
            Assert.Contains("[rosa5] . (perlainactiva.png)", phone.Screen());
            Assert.Equal(1, App.help.Paso);
            Assert.False(App.help.sonando);

            Do(phone, "tap rosa5");
            Assert.Contains("[rosa5]  (perlaactiva.png)", phone.Screen());
        }

        [Fact]
        public void ContinueAtTheSavedStepAfterARestart()
        {
            var phone = Start();
            Do(phone, "tap btnNew");
            // 23 quick nexts reach step 23. The test's settings file stays in place across the
            // second Start, so the restarted app finds step 23, and continue opens Page3, which
            // covers steps 19 to 29.
            Tap(phone, "btnnext", 23);
            Do(phone, "tap btnplay", "tap btnHome");
            Assert.Equal(23, Settings.Paso);

            var restarted = Start();
            Do(restarted, "tap btnCont");
            Assert.StartsWith("SOLDANEX.View.Novena: Page3", restarted.Screen());

            Do(restarted, "tap btnplay");
            Assert.Equal(23, App.help.Paso);
            WaitFor(() => App.help.Paso == 24, 3);
        }

        [Fact]
        public void LastStepEndsPlaybackAndNextStartsOver()
        {
            var phone = Start();
            Do(phone, "tap btnNew", "tap btnplay");
            // Play sets step 1, so 68 nexts reach 69, the last step, on Page7.
            Tap(phone, "btnnext", 68);
            Assert.Equal(69, App.help.Paso);
            Assert.StartsWith("SOLDANEX.View.Novena: Page7", phone.Screen());

            // After the last step, playback stops on its own and the step stays at 69 rather than
            // wrapping.
            WaitFor(() => Settings.Pausado, 3);
            Assert.False(App.help.sonando);
            Thread.Sleep(1500);
            Assert.Equal(69, App.help.Paso);

            Do(phone, "tap btnplay7", "tap btnplay7");
            Assert.False(Settings.Pausado);
            WaitFor(() => Settings.Pausado, 3);

            // Next on the last step starts over at step 1 on Page1.
            Do(phone, "tap btnnext7");
            Assert.Equal(1, App.help.Paso);
            Assert.StartsWith("SOLDANEX.View.Novena: Page1", phone.Screen());
        }

        /// <summary>Taps a button <paramref name="times"/> times in quick succession, faster than a step plays.</summary>
        static void Tap(Launcher.Phone phone, string name, int times)
        {
            // The loop does not wait for the UI to settle between taps, only once afterwards.
            for (int i = 0; i < times; i++)
                Assert.Null(phone.Run("tap " + name));
            phone.WaitSettled();
        }

        [Theory]
        [InlineData("es-MX", "espa/")]
        [InlineData("en-US", "ingl/")]
        [InlineData("pt-BR", "port/")]
        [InlineData("it-IT", "ital/")]
        [InlineData("fr-FR", "fran/")]
        [InlineData("de-DE", "alem/")]
        public void RosaryHas69StepsInTheLanguagesFolder(string idioma, string folder)
        {
            Start();
            String.Textos.Idioma = idioma;
            // CrearRosario rebuilds the list for the language just set, and Wait blocks until its
            // task finishes.
            App.CrearRosario().Wait();

            var steps = App.help.ListaRosario;
            Assert.Equal(69, steps.Count);
            Assert.All(steps, step => Assert.True(File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Assets", step)), step));
            Assert.Equal(folder + "Titulo.mp3", steps[0]);
            // Each decade prayer comes 11 steps after the previous one, starting at index 7. Every
            // step must name a file under Assets beside the test binaries.
            Assert.Equal(new[] { 7, 18, 29, 40, 51 }, Enumerable.Range(0, 69).Where(i => steps[i] == folder + "OracionDecena.mp3"));
            Assert.Equal(50, steps.Count(s => s == folder + "OracionPequena.mp3"));
            Assert.Equal(folder + "Fin.mp3", steps[68]);
        }

        [Fact]
        public void PrayerPagesOpenOnThePageOfTheCurrentStep()
        {
            Start();
            // Pairs of step and page index, taken at the band edges. Steps up to 7 stay on page 0,
            // and each later band of 11 moves one page: 62 is still page 5, and 63 through 69 are
            // page 6.
            var expected = new[] { (0, 0), (1, 0), (7, 0), (8, 1), (18, 1), (19, 2), (30, 3), (41, 4), (52, 5), (62, 5), (63, 6), (69, 6) };
            foreach (var (paso, page) in expected)
            {
                // The step is set first and the page is built afterwards on the looper, and the
                // test then reads which child the new page shows as current.
                App.help.Paso = paso;
                var novena = OnLooper(() => new Novena());
                Assert.Equal(page, novena.Children.IndexOf(novena.CurrentPage));
            }
        }
    }
}
