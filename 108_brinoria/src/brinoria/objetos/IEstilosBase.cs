// Written from its implementer (EstilosBase, whose "IEstilosBase" regions name its members): no
// file held the interface.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    /// <summary>
    /// Estilo visual de un control: si se aplica, el color de la fuente, y cómo se carga, se
    /// aplica y se restablece.
    /// </summary>
    public interface IEstilosBase
    {
        bool _AplicarEstilos { get; set; }

        Color _ColorFuente { get; set; }

        bool _AplicarEstilo(PaintEventArgs e = null);

        void _ResetAllProperties();

        void _CargarEstilo(string tcClasseBase = "");
    }
}
