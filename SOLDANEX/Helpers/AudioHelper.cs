using System.Collections.Generic;
using System.ComponentModel;

namespace SOLDANEX.Helpers
{
    /// <summary>
    /// Estado del audio del rosario: la lista de archivos de cada paso y el paso actual (desde 1).
    /// Avisa los cambios de Paso; sonando y pausado no avisan.
    /// </summary>
    public class AudioHelper : INotifyPropertyChanged
    {
        int paso;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<string> ListaRosario { get; set; } = new List<string>();

        public bool sonando;

        public bool pausado;

        public int Paso
        {
            get { return paso; }
            set
            {
                paso = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Paso)));
            }
        }
    }
}
