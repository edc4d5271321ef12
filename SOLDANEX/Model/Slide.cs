/*
 * Holds a title and a description as settable text, both set once through the constructor.
 */
namespace SOLDANEX.Model
{
    public class Slide
    {
        public Slide(string titulo, string description)
        {
            Titulo = titulo;
            Description = description;
        }

        public string Titulo { get; set; }

        public string Description { get; set; }
    }
}
