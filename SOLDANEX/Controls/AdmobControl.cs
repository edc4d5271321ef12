using Xamarin.Forms;

namespace SOLDANEX.Controls
{
    /// <summary>
    /// El espacio de un anuncio. Los anuncios son un servicio que aqui no se reconstruye: nada lo dibuja.
    /// </summary>
    public class AdmobControl : Xamarin.Forms.View
    {
        public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(AdmobControl));

        public string AdUnitId
        {
            get { return (string)GetValue(AdUnitIdProperty); }
            set { SetValue(AdUnitIdProperty, value); }
        }
    }
}
