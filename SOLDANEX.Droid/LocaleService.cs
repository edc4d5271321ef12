/*
 * Android ILocale implementation registered with the Xamarin.Forms DependencyService. GetCurrent
 * swaps the underscore in Java's default locale, so en_US becomes en-US. SetLocale installs that
 * culture as the default for all threads.
 */
using SOLDANEX.Droid;
using SOLDANEX.Interfaces;
using System.Globalization;
using Xamarin.Forms;

[assembly: Dependency(typeof(LocaleService))]
namespace SOLDANEX.Droid
{
    /// <summary>
    /// The device's locale as Android gives it (Java.Util.Locale.Default), written "xx-YY".
    /// </summary>
    public class LocaleService : ILocale
    {
        public string GetCurrent()
        {
            return Java.Util.Locale.Default.ToString().Replace("_", "-");
        }

        public void SetLocale()
        {
            var culture = new CultureInfo(GetCurrent());
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
        }
    }
}
