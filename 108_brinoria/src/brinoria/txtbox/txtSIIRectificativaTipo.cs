/*
 * Combo selector for the rectification type, substitution or differences, built from a fixed
 * two-row table with maintenance hidden. Loading is skipped when DesignMode is true.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtSIIRectificativaTipo
    /// Descripción: Control para la entrada del tipo de rectificativa
    /// </summary>
    public partial class txtSIIRectificativaTipo : ewtxtcodlabel
    {
        public txtSIIRectificativaTipo()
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
            otblDatos.Columns.Add("codigo", typeof(string));
            otblDatos.Columns.Add("nombre", typeof(string));

            otblDatos.Rows.Add("S", "Por sustitución");
            otblDatos.Rows.Add("I", "Por diferencias");

            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
