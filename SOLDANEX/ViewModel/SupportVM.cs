/*
 * Runs the support screen. It exposes home and settings commands and builds three slides: contact
 * details, the privacy notice and the terms of use, with the last two taken from Textos for the
 * current language.
 */
using SOLDANEX.Model;
using SOLDANEX.Properties;
using SOLDANEX.String;
using SOLDANEX.View;
using MvvmHelpers;
using System;
using System.Collections.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLDANEX.ViewModel
{
    class SupportVM : BaseViewModel 
    {
        /// <summary>
        /// MyPosition and PaginaUno only raise change notifications here; nothing in this class
        /// assigns them.
        /// </summary>
        int _MyPosition;
        bool _pagina;
        string _FontSizeValue;

        public ObservableCollection<Slide> Slides { get; set; }
        public Command HomeCommand { get; set; }
        public Command SettingCommand { get; set; }

        //METODOS
        public int MyPosition
        {
            set { _MyPosition = value; OnPropertyChanged("MyPosition");}
            get { return _MyPosition; }
        }
        public bool PaginaUno
        {
            set { _pagina = value; OnPropertyChanged("PaginaUno");}
            get { return _pagina; }
        }
        public string FontSizeValue
        {
            set { _FontSizeValue = value; OnPropertyChanged("FontSizeValue"); }
            get { return _FontSizeValue; }
        }

        //Constructor
        public SupportVM()
        {
            HomeCommand = new Command(() => Click_Home());
            SettingCommand = new Command(() => Click_Setting());

            FontSizeValue = Convert.ToInt32(SOLDANEX.Helpers.Settings.Size).ToString();
            // Slides are built once, and Textos reads Idioma at this moment, so the language must
            // be set before this view model is constructed.
            CrearSlides();
        }

        void Click_Home()
        {
            Application.Current.MainPage = new NavigationPage(new MainPage());
        }

        void Click_Setting()
        {
            Application.Current.MainPage = new NavigationPage(new SettingSOLDANEX());
        }

        public void CrearSlides()
        {

            string SupportInformation = "ValdaVo - TeamInformatico:\r\n\r\n" +
                                 "info@caldarel.example\r\n" +
                                 "soporte@valdavo.example\r\n";


            // The order fixes the slide indexes: 0 is contact, 1 is privacy and 2 is terms.
            Slides = new ObservableCollection<Slide>
            {
                new Slide (AppResources.Soporte, SupportInformation),
                new Slide (AppResources.Privacidad, Textos.Privacidad()),
                new Slide (AppResources.TerminosUso, Textos.TerminosUso()),
            };
        }
    }
}
