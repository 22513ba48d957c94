/*
 * Combo selector for whether a rectifying invoice covers one invoice or several, backed by a
 * two-row in-memory table. Maintenance is hidden and DesignMode skips loading.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtSIIRectificativaARectificar
    /// Descripción: Control para la entrada del tipo de rectificativa a rectificar
    /// </summary>
    public partial class txtSIIRectificativaARectificar : ewtxtcodlabel
    {
        public txtSIIRectificativaARectificar()
            : base()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            Preparar_DataTable();
            _Mostrar_Mante = false;
            _Tipo_Visual = _Tipos_Visuales.Combo;
        }

        private void Preparar_DataTable()
        {
            DataTable otblDatos = new DataTable();
            // Keys are integers: 1 means one invoice and 2 means several.
            otblDatos.Columns.Add("codigo", typeof(int));
            otblDatos.Columns.Add("nombre", typeof(string));

            otblDatos.Rows.Add(1, "Una factura");
            otblDatos.Rows.Add(2, "Varias facturas");

            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
