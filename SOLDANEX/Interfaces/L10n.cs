using Xamarin.Forms;

namespace SOLDANEX.Interfaces
{
    public static class L10n
    {
        /// <summary>
        /// El idioma del dispositivo como "xx-YY".
        /// </summary>
        public static string Locale()
        {
            return DependencyService.Get<ILocale>().GetCurrent();
        }
    }
}
