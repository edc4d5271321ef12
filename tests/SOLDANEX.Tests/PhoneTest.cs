using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Android.OS;
using SOLDANEX.Droid;
using SOLDANEX.Helpers;
using SOLDANEX.Interfaces;
using SOLDANEX.Launcher;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SOLDANEX.Tests
{
    /// <summary>
    /// Starts the app as the launcher does, each test with a settings file of its own and, as a
    /// freshly started app process, a new AudioHelper and audio service.
    /// </summary>
    public abstract class PhoneTest : IDisposable
    {
        static bool started;
        readonly string home = Directory.CreateTempSubdirectory("soldanex-").FullName;

        protected PhoneTest()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        protected Phone Start(string lang = "es_MX.UTF-8")
        {
            Environment.SetEnvironmentVariable("LANG", lang);
            Looper.MainLooper.Invoke(() =>
            {
                if (started)
                    DependencyService.Get<IAudio>().StopAudioFile(App.help);
                started = true;
                App.help = new AudioHelper();
                DependencyService.RegisterSingleton<IAudio>(new AudioService());
                return 0;
            });
            return Phone.Start();
        }

        protected static void Do(Phone phone, params string[] commands)
        {
            foreach (var command in commands)
            {
                Assert.Null(phone.Run(command));
                phone.WaitSettled();
            }
        }

        protected static T OnLooper<T>(Func<T> func) => Looper.MainLooper.Invoke(func);

        /// <summary>Waits for a condition that playback brings about, up to <paramref name="seconds"/>.</summary>
        protected static void WaitFor(Func<bool> condition, double seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!OnLooper(condition))
            {
                Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out");
                Thread.Sleep(50);
            }
        }

        /// <summary>What the phone wrote on its screen outside the page (vibration, browser, share) while <paramref name="action"/> ran.</summary>
        protected static string Output(Action action)
        {
            var before = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(before); }
            return writer.ToString();
        }

        public void Dispose()
        {
            if (started)
                OnLooper(() =>
                {
                    DependencyService.Get<IAudio>().StopAudioFile(App.help);
                    return 0;
                });
            Directory.Delete(home, true);
        }
    }
}
