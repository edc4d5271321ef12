/*
 * Runs the history screen. At construction it builds two resource-backed slides, wires the home
 * and help commands, picks an ad unit id by platform and copies the saved font size. Both commands
 * replace the application's main page instead of pushing a new page onto a stack.
 */
using SOLDANEX.Helpers;
using SOLDANEX.Model;
using System;
using System.Collections.ObjectModel;
using MvvmHelpers;
using Xamarin.Forms;
using SOLDANEX.View;
using SOLDANEX.Properties;

namespace SOLDANEX.ViewModel
{
    class HistoryVM : BaseViewModel
    {
        /// <summary>
        /// Backing field for AdUnitId. It stays null on platforms other than iOS and Android,
        /// because neither branch sets it there.
        /// </summary>
        string _AdUnitId;
        int _MyPosition;

        string _FontSizeValue;

        //METODOS
        public ObservableCollection<SlideHistory> Slides { get; set; }
        public Command HomeCommand { get; set; }
        public Command HelpCommand { get; set; }

        public string AdUnitId
        {
            set { _AdUnitId = value; OnPropertyChanged("AdUnitId"); }
            get { return _AdUnitId; }
        }
        public int MyPosition
        {
            set { _MyPosition = value; OnPropertyChanged("MyPosition");}
            get { return _MyPosition; }
        }
        public string FontSizeValue
        {
            set { _FontSizeValue = value; OnPropertyChanged("FontSizeValue"); }
            get { return _FontSizeValue; }
        }

        //Constructor
        public HistoryVM()
        {
            CrearSlides();         

            HomeCommand = new Command(() => Click_Home());
            HelpCommand = new Command(() => Click_Help());

            //ADD ADS PARA LA PAGINA
            if (Device.RuntimePlatform == "iOS")
            {
                AdUnitId = "ADMOB_AD_UNIT_ID_HISTORY_IOS";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                AdUnitId = "ADMOB_AD_UNIT_ID_HISTORY_ANDROID";
            }

            // The saved size is converted to an integer and exposed as text for binding. It is
            // read once, so a later settings change needs a new view model.
            FontSizeValue = Convert.ToInt32(SOLDANEX.Helpers.Settings.Size).ToString();
        }

        void Click_Home()
        {
            // Replacing MainPage with a fresh NavigationPage discards the current page, so there
            // is no back navigation to this screen.
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        void Click_Help()
        {
            Application.Current.MainPage = new NavigationPage(new Support());
        }

        public void CrearSlides()
        {
            Slides = new ObservableCollection<SlideHistory>
            {
                new SlideHistory (AppResources.Historia, AppResources.TextoHistoria,"faustina.jpg"),
                new SlideHistory (AppResources.Promesas, AppResources.TextoPromesas,""),
            };

            //Si es android, carga la imagen pero si es otra plataforma usa la ruta de la plataforma
            Slides[0].Imagen = Device.RuntimePlatform == "Android" ? ImageSource.FromFile("faustina.jpg") : ImageSource.FromFile("Images/faustina.jpg");
        }
    }
}
