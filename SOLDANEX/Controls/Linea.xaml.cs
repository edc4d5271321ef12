/*
 * Code-behind for a XAML content view that only loads its compiled markup when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Linea : ContentView
    {
        public Linea()
        {
            InitializeComponent();
        }
    }
}
