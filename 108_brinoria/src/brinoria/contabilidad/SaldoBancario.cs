/*
 * Holds bank balance data and edits it in frmSaldoBancario, which gets this object. If the dialog
 * does not close with OK, the earlier snapshot is restored.
 */
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class SaldoBancario
    {
        public DataTable _DatosSaldoBancario;
        public SaldoBancario()
        {
        }

        public void _Show()
        {
            var loFormSaldoBancario = new frmSaldoBancario
            {
                _SaldoBancario = this
            };
            
            var backupOpcionesSaldoBancario = new DataTable();
            // _DatosSaldoBancario must be set before _Show is called.
            backupOpcionesSaldoBancario = _DatosSaldoBancario.Copy();

            loFormSaldoBancario._ShowDialog();
            if (loFormSaldoBancario.DialogResult != DialogResult.OK)
            {
                //Se restaurán los datos iniciales ante la pulsación del botón X
                _DatosSaldoBancario = backupOpcionesSaldoBancario.Copy();
            }

        }
    }
}
