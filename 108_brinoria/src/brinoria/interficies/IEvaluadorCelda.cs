using System.Windows.Forms;
using System.Drawing;

namespace brinoria.interficies
{
    /// <summary>
    /// Formats grid cells; the event args are passed by ref so the evaluator can change the
    /// formatting.
    /// </summary>
    public interface IEvaluadorCelda
    {
        Color BackColorDefecto { get; set; }

        Color ForeColorDefecto { get; set; }

        /// <summary>
        /// Runs for each cell formatting event, so it should stay cheap.
        /// </summary>
        void Evaluar(object sender, ref DataGridViewCellFormattingEventArgs e);

        bool esBusqueda();

        bool esAnalisis();

        bool esPersonalizado();

        bool esColumnaEditable();
    }
}
