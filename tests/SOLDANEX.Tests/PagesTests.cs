/*
 * Drives the app through its settings, history, support and main pages with text commands, then
 * checks the rendered screen, the saved settings and the side output. Each test starts a phone on
 * a settings file of its own, so the values read before any change are the defaults. Most steps go
 * through Do, which requires every command to succeed and waits for the UI to settle before
 * running the next one.
 */
using System;
using System.Linq;
using Plugin.LocalNotifications;
using SOLDANEX.Helpers;
using Xamarin.Forms;
using Xunit;

namespace SOLDANEX.Tests
{
    public class PagesTests : PhoneTest
    {
        [Fact]
        public void SettingsShowSavedStateAndChangeSizeAudioAndVibration()
        {
            var phone = Start();
            Do(phone, "tap btnSettings");
            var screen = phone.Screen();
            // A fresh settings file shows audio and vibration on, Spanish on, English off and a
            // font size of 20.
            foreach (var line in new[] { "Audio: on", "Vibracion: on", "ES: on", "EN: off", "slider = 20" })
                Assert.Contains(line, screen);

            // Moving the slider must update both the stored size and the sample label at once,
            // before the page is left.
            Do(phone, "slide slider 30", "toggle Audio", "toggle Vibracion");
            Assert.Equal(30, Settings.Size);
            Assert.Equal(30, phone.Find<Label>("textoejemplo").FontSize);
            Assert.False(Settings.Audio);
            Assert.False(Settings.Vibracion);

            // The new size carries over to the prayer page. With audio now off that page shows no
            // play button, so a tap on it run outside Do returns a non-null result.
            Do(phone, "tap btnHome", "tap btnNew");
            Assert.Equal(30, phone.Find<Label>("PadreNuestro").FontSize);
            Assert.DoesNotContain("[btnplay]", phone.Screen());
            Assert.NotNull(phone.Run("tap btnplay"));
        }

        [Fact]
        public void HistoryShowsTwoSlidesWithDots()
        {
            var phone = Start("en_US.UTF-8");
            Do(phone, "tap btnHistoria");
            var screen = phone.Screen();
            Assert.Contains("Carrusel: 1 of 2\nHistory\n<image> (faustina.jpg)", screen);
            Assert.Contains("●○", screen);
            // The dots label under the carousel uses the platform's large named label size, and
            // the filled dot moves with the slide being shown.
            Assert.Equal(Device.GetNamedSize(NamedSize.Large, typeof(Label)), phone.Find<Label>("pontinhos").FontSize);

            Do(phone, "swipe 1");
            screen = phone.Screen();
            Assert.Contains("Carrusel: 2 of 2\nPromises", screen);
            Assert.Contains("○●", screen);

            Do(phone, "tap btnHelp");
            Assert.StartsWith("SOLDANEX.View.Support", phone.Screen());
        }

        [Fact]
        public void SupportRatesSharesAndOpensSocialPages()
        {
            var phone = Start("en_US.UTF-8");
            Do(phone, "tap btnHelp");
            var screen = phone.Screen();
            Assert.Contains("Carrusel: 1 of 3\nSupport", screen);
            Assert.Contains("●○○", screen);
            Do(phone, "swipe 2");
            Assert.Contains("Terms of use\nThis APP has evangelistic purposes", phone.Screen());
            Assert.Contains("○○●", phone.Screen());

            // Output records console writes in order. Rating must vibrate for 500 ms before
            // opening the store page, while the image link opens the in-app browser before a 100
            // ms vibration.
            Assert.Equal("[vibrate 500 ms]\n[open] https://play.google.com/store/apps/details?id=com.solvatro.coronilla\n",
                Output(() => Do(phone, "tap califica")));
            Assert.Contains("[share] Divina Misericordia para Android | ", Output(() => Do(phone, "tap compartir")));
            Assert.Equal("[browser] https://www.instagram.com/valdavo/ (SystemPreferred, title Show, toolbar AliceBlue, controls Violet)\n[vibrate 100 ms]\n",
                Output(() => Do(phone, "tap inImage")));
        }

        [Fact]
        public void ShortcutsOpenTheirPages()
        {
            // Every shortcut gets a fresh start, so each page check begins from launch rather than
            // from the previous page.
            foreach (var (shortcut, page) in new[] { ("Option1", "Novena"), ("Option2", "History"), ("Option3", "SettingSOLDANEX") })
            {
                var phone = Start();
                Do(phone, "shortcut " + shortcut);
                Assert.StartsWith("SOLDANEX.View." + page, phone.Screen());
            }
        }

        [Fact]
        public void StartSchedulesTheDailyRemindersInTheChosenLanguage()
        {
            var before = DateTime.Now;
            Start("it_IT.UTF-8");

            var pending = ((LocalNotificationsImplementation)CrossLocalNotifications.Current).Pending;
            // The first expected reminder is at 14:50 today, or tomorrow if that time has already
            // passed. For a start at 15:00, day 0 is dropped and 28 of the 29 days remain.
            var first = before.Date.AddHours(14).AddMinutes(50);
            if (first <= before)
                first = first.AddDays(1);
            var expected = Enumerable.Range(0, 29).Select(day => before.Date.AddDays(day).AddHours(14).AddMinutes(50)).Where(t => t >= first).ToList();

            Assert.Equal(expected.Count, pending.Count);
            Assert.All(pending.Keys, id => Assert.InRange(id, 1, 29));
            // Notify times are cut to the whole minute before comparing, so 14:50:37 counts as
            // 14:50:00.
            Assert.Equal(expected, pending.OrderBy(p => p.Key).Select(p => new DateTime(p.Value.NotifyTime.Ticks - p.Value.NotifyTime.Ticks % TimeSpan.TicksPerMinute)));
            Assert.All(pending.Values, p => Assert.Equal("Recordati di recitari...", p.Title));
        }

        [Fact]
        public void BackReturnsHomeAndEndsTheAppOnMainPage()
        {
            var phone = Start();
            foreach (var open in new[] { "tap btnHistoria", "tap btnHelp", "tap btnSettings", "tap btnNew" })
            {
                // Back from any inner page returns to MainPage without ending the app; only back
                // on MainPage itself ends it.
                Do(phone, open, "back");
                Assert.StartsWith("SOLDANEX.View.MainPage", phone.Screen());
                Assert.False(phone.Ended);
            }
            Do(phone, "back");
            Assert.True(phone.Ended);
        }
    }
}
