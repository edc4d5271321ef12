/*
 * Declares getting the current locale as a string and setting the locale.
 */
namespace SOLDANEX.Interfaces
{
    public interface ILocale
    {
        string GetCurrent();

        void SetLocale();
    }
}
