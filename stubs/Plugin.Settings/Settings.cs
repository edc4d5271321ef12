// Stand-in for Xam.Plugins.Settings (not served by any registry): a key-value store kept in a
// file under the user's local application data folder, read on every access, so values survive
// a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        string GetValueOrDefault(string key, string defaultValue);
        bool GetValueOrDefault(string key, bool defaultValue);
        int GetValueOrDefault(string key, int defaultValue);
        double GetValueOrDefault(string key, double defaultValue);
        void AddOrUpdateValue(string key, string value);
        void AddOrUpdateValue(string key, bool value);
        void AddOrUpdateValue(string key, int value);
        void AddOrUpdateValue(string key, double value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        public static ISettings Current { get; } = new FileSettings();
    }

    class FileSettings : ISettings
    {
        static readonly object gate = new object();

        /// <summary>
        /// There is one file per user, under a folder with a fixed name, so every program on this
        /// account that uses it shares the same values, where Android keeps each app's preferences
        /// private to that app.
        /// </summary>
        static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create),
            "SOLDANEX", "settings.txt");

        static Dictionary<string, string> Read()
        {
            var path = FilePath;
            if (!File.Exists(path))
                return new Dictionary<string, string>();
            return File.ReadAllLines(path).Select(l => l.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                .ToDictionary(p => Uri.UnescapeDataString(p[0]), p => Uri.UnescapeDataString(p[1]));
        }

        static T Get<T>(string key, T defaultValue, Func<string, T> parse)
        {
            lock (gate)
            {
                if (!Read().TryGetValue(key, out var text))
                    return defaultValue;
                try { return parse(text); }
                catch (FormatException) { return defaultValue; }
            }
        }

        static void Set(string key, IFormattable value) => Set(key, value.ToString(null, CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            lock (gate)
            {
                var values = Read();
                values[key] = value ?? "";
                var path = FilePath;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllLines(path, values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            }
        }

        public string GetValueOrDefault(string key, string defaultValue) => Get(key, defaultValue, t => t);
        public bool GetValueOrDefault(string key, bool defaultValue) => Get(key, defaultValue, bool.Parse);
        public int GetValueOrDefault(string key, int defaultValue) => Get(key, defaultValue, t => int.Parse(t, CultureInfo.InvariantCulture));
        public double GetValueOrDefault(string key, double defaultValue) => Get(key, defaultValue, t => double.Parse(t, CultureInfo.InvariantCulture));
        public void AddOrUpdateValue(string key, string value) => Set(key, value);
        public void AddOrUpdateValue(string key, bool value) => Set(key, value.ToString());
        public void AddOrUpdateValue(string key, int value) => Set(key, value);
        public void AddOrUpdateValue(string key, double value) => Set(key, value);
    }
}
