/*
 * Offers three fixed options as a combo, from an in-memory table instead of a database. The
 * constructor fills the table, sets _Mostrar_Mante to false and switches the visual type to Combo.
 */
using System.Data;

namespace brinoria.txtbox.UserControls
{
    public partial class txtOrdenImpresion : ewtxtcodlabel
    {
        public txtOrdenImpresion()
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
            dtTable.Columns.Add("codigo", typeof(string));
            dtTable.Columns.Add("nombre", typeof(string));

            // The codes are the strings "0" to "2", so callers must compare them as text, not as
            // integers.
            dtTable.Rows.Add("0", "Antes de la entrega en el cajón inteligente");
            dtTable.Rows.Add("1", "Después de la entrega en el cajón inteligente");
            dtTable.Rows.Add("2", "No imprimir");

            _Clave = "codigo";
            _Nombre = "nombre";
            _DataTable = dtTable;
        }

    }
}
