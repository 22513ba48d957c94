/*
 * Presents a fixed combo from an in-memory table: code "1" named Impresora and code "2" named
 * Visor.
 */
using System.Data;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public partial class txtTipoImpresora : ewtxtcodlabel
    {
        public txtTipoImpresora()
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
            dtTable.Columns.Add("tipo", typeof(string));
            dtTable.Columns.Add("nombre", typeof(string));

            // The key column holds strings, so callers must compare with "1" and "2" as text.
            dtTable.Rows.Add("1", "Impresora");
            dtTable.Rows.Add("2", "Visor");

            _Clave = "tipo";
            _Nombre = "nombre";
            _DataTable = dtTable;
        }

    }
}
