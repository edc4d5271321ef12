/*
 * Runs the prayer screen. It marks itself busy, starts App.CrearRosario and clears the busy flag
 * once that call completes. It also chooses an ad unit id by platform and copies the saved font
 * size as text.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using MvvmHelpers;
using System.Runtime.CompilerServices;
using Plugin.LocalNotifications;
using Microsoft.AppCenter.Analytics;

namespace SOLDANEX.ViewModel
{
    class NovenaVM : BaseViewModel
    {

        //VARIABLES
        string _AdUnitId;
        string _FontSizeValue;

        //PROPIEDADES
        public string AdUnitId
        {
            set { _AdUnitId = value; OnPropertyChanged("AdUnitId"); }
            get { return _AdUnitId; }
        }
        public string FontSizeValue
        {
            set { _FontSizeValue = value; OnPropertyChanged("FontSizeValue"); }
            get { return _FontSizeValue; }
        }

        //CONSTRUCTOR
        public NovenaVM()
        {
            // Set before Load starts. The constructor cannot await Load, so it returns while
            // CrearRosario may still be running, and IsBusy stays true until then.
            IsBusy = true;

            //CARGA EL ROSARIO
            Load();

            //ADD A NUEVO ID PARA LOS ANUNCIOS
            if (Device.RuntimePlatform == "iOS")
            {
                AdUnitId = "ADMOB_AD_UNIT_ID_NOVENA_IOS";
            }
            else if (Device.RuntimePlatform == "Android")
            {
                AdUnitId = "ADMOB_AD_UNIT_ID_NOVENA_ANDROID";
            }

            FontSizeValue = Convert.ToInt32(SOLDANEX.Helpers.Settings.Size).ToString();
        }

        //CARGA EL ROSARIO
        public async Task Load()
        {
            //EFECTUA TODOS LOS CALCULOS NECESARIOS
            await App.CrearRosario();

            // Reached only after CrearRosario has completed, so the busy flag covers the whole
            // calculation.
            IsBusy = false;
        }
    }
}
