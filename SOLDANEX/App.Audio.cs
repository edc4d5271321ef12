/*
 * Static AudioHelper shared across the app; CrearRosario fills its ListaRosario playlist.
 */
using SOLDANEX.Helpers;
using SOLDANEX.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX
{
	public partial class App : Application
	{
        public static AudioHelper help = new AudioHelper(); 
	}
}
