/*
 * Presents a fixed two-entry combo, Normal and Consolidada, from an in-memory table instead of a
 * database lookup.
 */
using System.Data;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtTipoEmpresa : ewtxtcodlabel
    {
        public txtTipoEmpresa()
            : base()
        {
            _Preparar_DataTable();

            _Mostrar_Mante = false;
            this._Tipo_Visual = _Tipos_Visuales.Combo;
        }

        public override void _Refresh()
        {
            base._Refresh();
        }

        private void _Preparar_DataTable()
        {
            DataTable dtTable = new DataTable();
            // A single column serves as the key, and no _Nombre column is assigned.
            dtTable.Columns.Add("tipo", typeof(string));

            dtTable.Rows.Add("Normal");
            dtTable.Rows.Add("Consolidada");

            _Clave = "tipo";
            _DataTable = dtTable;
        }
    }
}
