/*
 * Extends Slide with an image, passing the title and description to the base constructor and
 * converting the image string with ImageSource's implicit conversion.
 */
using Xamarin.Forms;

namespace SOLDANEX.Model
{
    public class SlideHistory : Slide
    {
        public SlideHistory(string titulo, string description, string imagen) : base(titulo, description)
        {
            Imagen = imagen;
        }

        public ImageSource Imagen { get; set; }
    }
}
