using SOLDANEX.Controls;
using System;
using Xamarin.Forms;
using SOLDANEX.Models;
using Xamarin.Forms.Xaml;
using static Xamarin.Forms.Internals.Profile;


namespace SOLDANEX.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Novena : CarouselPage
    {

        protected async override void OnAppearing()
        {
            base.OnAppearing();
           
            await vm2.ObtenerDatos();
        }

    }
}
