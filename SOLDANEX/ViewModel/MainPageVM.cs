using SOLDANEX.Helpers;
using MvvmHelpers;
using System;
using Xamarin.Forms;
using Xamarin.Essentials;
using SOLDANEX.Interfaces;
using SOLDANEX.View;

namespace SOLDANEX.ViewModel
{
    class MainPageVM : BaseViewModel 
    {
        //VARIABLES
        public string textofooter;
        string Textonovena;
        bool visibility;
        string _FontSizeValue;

        //METODOS
        public Command HistoriaCommand { get; set; }
        public Command RezarCommand { get; set; }
        public Command ContinuarCommand { get; set; }
        public Command SettingsCommand { get; set; }
        public Command SupportCommand { get; set; }

        //PROPIEDADES
        public string Version { get; set; } 
        public string TextoFooter
        {
            set { textofooter = value; OnPropertyChanged("TextoFooter"); }
            get { return textofooter; }
        }
        public string TextoNovena
        {
            set { Textonovena = value; OnPropertyChanged("TextoNovena");}
            get { return Textonovena; }
        }      
        public bool Visibility
        {
            set { visibility = value; OnPropertyChanged("Visibility");}
            get { return visibility; }
        }

        //SETTINGS
        public string FontSizeValue
        {
            set { _FontSizeValue = value; OnPropertyChanged("FontSizeValue"); }
            get { return _FontSizeValue; }
        }


        //CONSTRUCTOR DE LA MAIN PAGE
        public MainPageVM()
        {
            IsBusy = true;

            HistoriaCommand = new Command(() => Click_Historias());
            RezarCommand = new Command(() => Click_Novena());
            ContinuarCommand = new Command(() => Click_Continuar());
            SettingsCommand = new Command(() => Click_Settings());
            SupportCommand = new Command(() => Click_Support());

            Load();

            //Font
            FontSizeValue = Convert.ToInt32(SOLDANEX.Helpers.Settings.Size).ToString();

        }

        public void Load()
        {
           
            //CARGA EL FOOTER DE LA PAGINA
            Version = SOLDANEX.String.Textos.Footer() + string.Format(" v{0}", AppInfo.VersionString);

            //Verifica si es el paso uno, para mostrar opcion de continuar
            if (SOLDANEX.Helpers.Settings.Paso > 1)
            {
                Visibility = true; //Muestra opcion de seguir
            }
            else
            {
                Visibility = false; //Oculta opcion de seguir
            }

            IsBusy = false;
        }

        void Click_Historias()
        {            
            Application.Current.MainPage = new NavigationPage(new History());
        }

        void Click_Continuar()
        {
            IsBusy = true;

            //obtiene la informacion, para cuando comenzar la oracion
            App.help.Paso = SOLDANEX.Helpers.Settings.Paso;

            //and nav to novena page and send info
            Application.Current.MainPage = new NavigationPage(new Novena());

            IsBusy = false;
        }

        void Click_Novena()
        {

            IsBusy = true;

            //Crea AudioFile, coloca el paso uno
            App.help.Paso = 1;
            Helpers.Settings.Paso = 1;

            //Stop Audio anterior
            DependencyService.Get<IAudio>().StopAudioFile(App.help);

            //and nav to novena page and send info
            Application.Current.MainPage = new NavigationPage(new Novena());

            IsBusy = false;
        }

        void Click_Settings()
        {

            IsBusy = true;

            //and nav to settings page
            Application.Current.MainPage = new NavigationPage(new SettingSOLDANEX());

            IsBusy = false;
        }

        void Click_Support()
        {
            IsBusy = true;

            //and nav to support page
            Application.Current.MainPage = new NavigationPage(new Support());

            IsBusy = false;
        }
    }

    
}
