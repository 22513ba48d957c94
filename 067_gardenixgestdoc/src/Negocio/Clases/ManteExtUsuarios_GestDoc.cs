/*
 * Handles the user screen. After a user is successfully deleted in the After phase, it also
 * removes that user's rows from the GESTDOC tables CARP_USER and DOC_USER.
 */
using brinoria.db;
using brinoria.ewbase;
using System.Windows.Forms;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Pantallas con procesos de mantenimiento (BaseMante)
    /// </summary>
    public class ManteExtUsuarios_GestDoc : ManteExtBase_GestDoc
    {
        public ManteExtUsuarios_GestDoc()
        {
        }

        public override bool _Delete()
        {
            string cMonitor = string.Empty;

            if (_Mante != null && _eBeforeAfter == brinoria.interficies.TipoExecute.After)
            {
                cMonitor = _Mante._Codigo;
            }

            // base._Delete runs first, so the base class's linked-document cleanup applies as
            // well.
            bool _lReturn = base._Delete();

            if (_lReturn && !string.IsNullOrWhiteSpace(cMonitor))
            {

                // The user code is quoted through DB.SQLString before it is added to the
                // statement.
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", "CARP_USER") + " WHERE USUARIO = " + DB.SQLString(cMonitor));
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", "DOC_USER") + " WHERE USUARIO = " + DB.SQLString(cMonitor));


            }

            return _lReturn;
        }
    }
}
