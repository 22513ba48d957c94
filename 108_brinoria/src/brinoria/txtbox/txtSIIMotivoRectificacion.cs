/*
 * Combo selector for the SII rectification reason, filled from a fixed list of five codes with
 * maintenance hidden. Nothing is loaded when DesignMode is true.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtSIIMotivoRectificacion
    /// Descripción: Control para la entrada del motivo de rectificación (SII)
    /// </summary>
    public partial class txtSIIMotivoRectificacion : ewtxtcodlabel
    {
        public txtSIIMotivoRectificacion()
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

            // Each description repeats its code, R1 to R5, as a prefix, so the combo text also
            // shows the code.
            otblDatos.Rows.Add("R1", "R1: Envases y embalajes / descuentos y bonificaciones / error fundado");
            otblDatos.Rows.Add("R2", "R2: Concurso de acreedores");
            otblDatos.Rows.Add("R3", "R3: Créditos incobrables");
            otblDatos.Rows.Add("R4", "R4: Resto de rectificativas");
            otblDatos.Rows.Add("R5", "R5: Rectificativa de facturas simplificadas");

            // Keys are the string codes in codigo; captions come from nombre.
            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
