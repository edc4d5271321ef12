/*
 * Keeps app preferences as key/value pairs in the Plugin.Settings store and exposes each one as a
 * static property. Every getter asks CrossSettings.Current for its key and gets a fixed default
 * back when nothing has been stored yet. Every setter writes the value through to the store at
 * once. The store is the only shared state, so the properties need no initialization or call order
 * and can be read or set from anywhere.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SOLDANEX.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class Settings
    {
        private const string SettingsKey = "settings_key";
        private static readonly string SettingsDefault = string.Empty;

        private const string idioma = "idioma";
        private static readonly string idiomaDefault = string.Empty;

        private const string audio = "audio";
        /// <summary>
        /// Audio, Cantado, Vibracion and Pausado all default to true, so a fresh install reads each
        /// flag as on until a setter stores false.
        /// </summary>
        private static readonly bool audioDefault = true;

        private const string cantado = "cantado";
        private static readonly bool cantadoDefault = true;

        private const string paso = "paso";
        private static readonly int pasoDefault = 0;

        private const string vibracion = "vibracion";
        private static readonly bool vibracionDefault = true;

        private const string pausado = "pausado";
        private static readonly bool pausadoDefault = true;

        private const string size = "size";
        /// <summary>
        /// Size falls back to 20 and Tema to 1, and both are read and written through the double
        /// overloads of the store.
        /// </summary>
        private static readonly double sizeDefault = 20;

        private const string tema = "tema";
        private static readonly double temaDefault = 1;

        /// <summary>
        /// Resolved from CrossSettings.Current on every access rather than cached in a field.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        #region Setting Constants

        public static string GeneralSettings
        {
            get
            {
                // Returns the empty string when the key has never been written, and every property
                // below reads its own key in the same way.
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                // Writes straight to the store, so the next getter call sees the value with no
                // separate save step.
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }
        public static string Idioma
        {
            get
            {
                return AppSettings.GetValueOrDefault(idioma, idiomaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(idioma, value);
            }
        }
        public static bool Audio
        {
            get
            {
                return AppSettings.GetValueOrDefault(audio, audioDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(audio, value);
            }
        }
        public static bool Cantado
        {
            get
            {
                return AppSettings.GetValueOrDefault(cantado, cantadoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(cantado, value);
            }
        }
        public static int Paso
        {
            get
            {
                // An unset Paso reads as 0, which can't be told apart from a stored 0.
                return AppSettings.GetValueOrDefault(paso, pasoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(paso, value);
            }
        }
        public static bool Vibracion
        {
            get
            {
                return AppSettings.GetValueOrDefault(vibracion, vibracionDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(vibracion, value);
            }
        }
        public static bool Pausado
        {
            get
            {
                return AppSettings.GetValueOrDefault(pausado, pausadoDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(pausado, value);
            }
        }

        public static double Size
        {
            get
            {
                return AppSettings.GetValueOrDefault(size, sizeDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(size, value);
            }
        }
        public static double Tema
        {
            get
            {
                return AppSettings.GetValueOrDefault(tema, temaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(tema, value);
            }
        }
        #endregion

    }
}
