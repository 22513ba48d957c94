/*
 * Code-and-label selector shown as a combo over a fixed in-memory list of three supplier origins,
 * with the maintenance option hidden. The constructor skips building the list when DesignMode is
 * true.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtComunitari
    /// Descripción: Control para la entrada del tipo de proveedores
    /// </summary>
    public partial class txtComunitari : ewtxtcodlabel 
    {
        public txtComunitari()
            : base()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            _Preparar_DataTable();
            _Mostrar_Mante = false;
            _Tipo_Visual = _Tipos_Visuales.Combo;
        }

        /// <summary>
        /// The integer codes 1 to 3 form the key column codigo, and nombre supplies the text shown
        /// for each.
        /// </summary>
        private void _Preparar_DataTable()
        {
            DataTable otblDatos = new DataTable();
            otblDatos.Columns.Add("codigo", typeof(int));
            otblDatos.Columns.Add("nombre", typeof(string));

            otblDatos.Rows.Add(1, "Nacional");
            otblDatos.Rows.Add(2, "Comunitario");
            otblDatos.Rows.Add(3, "Extracomunitario");

            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
