using System.Drawing;
using System.Windows.Forms;

namespace brinoria.interficies
{
    //
    // Resumen:
    //     Implementa la forma de trabajar de las columnas en ZALLAVIA.
    public interface IDataGridViewColumn
    {
        // si saldra el grifo que indica el orden ascendente / descendente de la columna.
        SortOrder _ShowGlifoOrder { get; set; }

        /// <summary>
        /// _NoParar skips the column while moving between cells; _NoMover keeps it from being
        /// reordered.
        /// </summary>
        bool _NoParar { get; set; }

        bool _NoMover { get; set; }

        bool _ReadOnly { get; set; }

        Image _ColumnHeaderImage { get; set; }
        HorizontalAlignment _ColumnHeaderImageAlign { get; set; }
        // si se desea que en el propio header la columna muestre una caja de filtro para el contenido de la columna.
        bool _Filtrar { get; set; }
    }
}
