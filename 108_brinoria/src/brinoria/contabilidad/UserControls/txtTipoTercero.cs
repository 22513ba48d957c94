/*
 * Shows the values of the TipoTercero enum as a combo-style code box, built from an in-memory
 * table and shown without a maintenance button.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class txtTipoTercero : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        public txtTipoTercero()
        {
            InitializeComponent();
            // Only outside design mode does it build the list and switch to combo display.
            if (!this.DesignMode)
            {
                _Preparar_DataTable();
                _Mostrar_Mante = false;
                _Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            }
        }

        private void _Preparar_DataTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("codigo");
            table.Columns.Add("nombre");
            table.PrimaryKey = new DataColumn[] { table.Columns["codigo"] };
            foreach (TipoTercero tipias in Enum.GetValues(typeof(TipoTercero)))
            {
                // Each row holds the enum member's number as codigo and its description as nombre.
                // The primary key on codigo rejects two members that share the same number.
                table.Rows.Add(Convert.ToInt16(tipias), objetos.ExtensionesControles.__GetDescription(tipias));
            }
            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = table;
        }
    }
}
