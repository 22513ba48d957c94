/*
 * Combo selector for the exemption type, purchases or sales, backed by a fixed two-row table.
 * Maintenance is hidden and nothing loads when DesignMode is true.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtTipoExento
    /// Descripción: Control para la entrada del tipo de exento
    /// </summary>
    public partial class txtTipoExento : ewtxtcodlabel
    {
        public txtTipoExento()
            : base()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            _Preparar_DataTable();
            _Mostrar_Mante = false;
            _Tipo_Visual = _Tipos_Visuales.Combo;
        }

        private void _Preparar_DataTable()
        {
            DataTable otblDatos = new DataTable();
            // Codes are integers: 1 is Compras and 2 is Ventas.
            otblDatos.Columns.Add("codigo", typeof(int));
            otblDatos.Columns.Add("nombre", typeof(string));

            otblDatos.Rows.Add(1, "Compras");
            otblDatos.Rows.Add(2, "Ventas");

            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
