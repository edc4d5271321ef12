/*
 * Checks what a fresh start shows, how the device locale maps to an app language, and how a saved
 * theme number chooses the app theme.
 */
using System;
using SOLDANEX.Helpers;
using Xamarin.Forms;
using Xunit;

namespace SOLDANEX.Tests
{
    public class StartTests : PhoneTest
    {
        [Fact]
        public void LauncherStartsMainActivityAndShowsMainPage()
        {
            var screen = Start().Screen();

            Assert.StartsWith("SOLDANEX.View.MainPage", screen);
            Assert.Contains("Coronilla de la Divina", screen);
            foreach (var button in new[] { "[btnHelp]", "[btnSettings]", "[btnNew] EMPEZAR NUEVO ROSARIO", "[btnHistoria] HISTORIA" })
                Assert.Contains(button, screen);
            // With a fresh settings file there is no continue button, and the footer shows the
            // current year and the version.
            Assert.DoesNotContain("[btnCont]", screen);
            Assert.Contains(DateTime.Now.Year + " v1.0.0", screen);
        }

        [Theory]
        [InlineData("es_MX.UTF-8", "es-MX")]
        [InlineData("pt_PT.UTF-8", "pt-BR")]
        [InlineData("ja_JP.UTF-8", "en-US")]
        public void DeviceLanguageMapsToAnAppLanguage(string lang, string idioma)
        {
            // Portugal falls back to the Brazilian texts, and an unsupported locale falls back to
            // English.
            Start(lang);

            Assert.Equal(idioma, Settings.Idioma);
            Assert.Equal(idioma, String.Textos.Idioma);
        }

        [Theory]
        [InlineData(2, 2, OSAppTheme.Dark)]
        [InlineData(3, 3, OSAppTheme.Light)]
        [InlineData(7, 1, OSAppTheme.Unspecified)]
        public void ThemeFollowsSavedTema(double tema, double saved, OSAppTheme theme)
        {
            // Tema is written before Start so the app reads it at launch. A value of 7 yields
            // Unspecified and is saved back as 1.
            Settings.Tema = tema;

            Start();

            Assert.Equal(theme, Application.Current.UserAppTheme);
            Assert.Equal(saved, Settings.Tema);
        }
    }
}
