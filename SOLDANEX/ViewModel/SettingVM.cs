/*
 * Gives the settings screen two commands that each replace the application's main page with a new
 * NavigationPage, one holding the home page and one the support page.
 */
using SOLDANEX.View;
using MvvmHelpers;
using Xamarin.Forms;

namespace SOLDANEX.ViewModel
{
    class SettingVM : BaseViewModel
    {
        //METODOS
        public Command HomeCommand { get; set; }
        public Command HelpCommand { get; set; }

        //Constructor
        public SettingVM()
        {
            HomeCommand = new Command(() => Click_Home());
            HelpCommand = new Command(() => Click_Help());
        }

        void Click_Home()
        {
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        void Click_Help()
        {
            Application.Current.MainPage = new NavigationPage(new Support());
        }
    }
}
