/*
 * Defines a Button subclass whose properties come from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SOLDANEX.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Rosa : Button
    {
        public Rosa()
        {
            // Applies the XAML-set properties, so the button has them once construction completes.
            InitializeComponent();
        }
    }
}
