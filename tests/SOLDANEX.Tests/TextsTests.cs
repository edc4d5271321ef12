/*
 * Checks that the chosen language drives the page texts, survives a restart and has every resource
 * key the pages read. The language switches on the settings page act as a single choice. On the
 * next start the saved choice outranks the device locale.
 */
using System.Globalization;
using SOLDANEX.Properties;
using Xamarin.Forms;
using Xunit;

namespace SOLDANEX.Tests
{
    public class TextsTests : PhoneTest
    {
        [Fact]
        public void LanguageSwitchOnSettingsPageChangesMainPageAndSurvivesRestart()
        {
            var phone = Start();
            Do(phone, "tap btnSettings", "toggle DE");

            // Turning German on must turn Spanish off.
            Assert.False(phone.Find<Switch>("ES").IsToggled);
            Assert.True(phone.Find<Switch>("DE").IsToggled);

            Do(phone, "tap btnHome");
            Assert.Contains("[btnNew] NEUEN ROSENKRANZ BEGINNEN", phone.Screen());

            // The second start shares this test's settings file, so the saved German wins over the
            // Spanish device locale.
            var restarted = Start("es_MX.UTF-8");
            Assert.Contains("[btnNew] NEUEN ROSENKRANZ BEGINNEN", restarted.Screen());
        }

        [Fact]
        public void EveryTextThePagesReadExistsInEachLanguage()
        {
            var keys = "Ajustes AveMaria Compartir Contar ContinuarRosario Credo DescripcionLetra FeedBack FinRosario Gloria " +
                "Historia Idioma IdiomaDE IdiomaEN IdiomaFR IdiomaIT IdiomaPT IdiomaSP Inicio Jaculatoria NombreApp NuevoRosario " +
                "OracionDecena OracionHoraMisericordia OracionPequena Oracionesfinales PadreNuestro PageTitle Presentacion " +
                "Privacidad Promesas SantaCruz Soporte Suplica TamanoLetra TerminosUso TextoEjemplo TextoHistoria TextoPromesas " +
                "TextoSoporte Title Todos Vibracion Voz conAudio";
            // Spanish is the neutral language; es-MX, en-US, pt-BR, it-IT, fr-FR and de-DE fall back to these.
            foreach (var culture in new[] { "", "en", "pt", "it", "fr", "de" })
            {
                // With tryParents set to false, this returns only the culture's own set, or null
                // if it has none, so a missing key fails instead of falling back. The empty
                // culture is the invariant one, which holds the neutral Spanish texts.
                var own = AppResources.ResourceManager.GetResourceSet(new CultureInfo(culture), true, false);
                foreach (var key in keys.Split(' '))
                    Assert.False(string.IsNullOrWhiteSpace(own?.GetString(key)), culture + " " + key);
            }
        }

        [Fact]
        public void PortugueseUserReadsPortugueseHistoryAndSupport()
        {
            // Brazilian Portuguese must reach the history and support slides as well as the main
            // page.
            var phone = Start("pt_BR.UTF-8");
            Assert.Contains("[btnNew] COMEÇAR NOVO TERÇO", phone.Screen());

            Do(phone, "tap btnHistoria");
            Assert.Contains("Santa Faustina Kowalska, religiosa polonesa", phone.Screen());

            Do(phone, "tap btnHelp", "swipe 1");
            var screen = phone.Screen();
            Assert.Contains("Privacidade", screen);
            Assert.Contains("APP completamente livre", screen);
        }
    }
}
