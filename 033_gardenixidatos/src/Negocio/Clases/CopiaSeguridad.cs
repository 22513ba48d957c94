/*
 * Copies the data-exchange guide folders between a server location and a local backup folder given
 * at construction. Copia copies the server folder of the current group into the local
 * MODULOS\idatos\guias folder, creating that folder first. Restauracion copies the same pair of
 * folders in the opposite direction. The server root is read from the global variable
 * wc_iniServidor when the object is created. Both methods log any exception and return false
 * rather than throwing. Only the restore also shows a warning notification.
 */
using Ionic.Zip;
using gardenix.idatos.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class CopiaSeguridad
    {
        private string _cRutaLocal = string.Empty;
        /// <summary>
        /// Read once, when the object is built. Both copy directions prefix the guide path with
        /// this value, so a later change to the global variable does not reach this instance.
        /// </summary>
        private string _cIniServidor = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();

        public CopiaSeguridad(string tcRutaLocalCopia)
        {
            _cRutaLocal = tcRutaLocalCopia;
        }

        public Boolean Copia()
        {
            Boolean plOk = true;
            // The local target has no group segment, while the server source ends in the group
            // code. Restauracion uses the same two paths reversed, so a copy followed by a restore
            // maps back onto the same server folder.
            string lcPthTarget = this._cRutaLocal + "\\MODULOS\\idatos\\guias";

            try
            {
                if (!System.IO.Directory.Exists(lcPthTarget))
                {
                    System.IO.Directory.CreateDirectory(lcPthTarget);
                }

                FUNCTIONS.DirectoryCopy(this._cIniServidor + this.PathGuias(), lcPthTarget, true);
            }
            catch (Exception ex)
            {
                // Any failure, including failing to create the target folder, is reported only
                // through the false return value. Unlike Restauracion, this method shows no
                // message.
                DB.Registrar_Error(ex);
                plOk = false;
            }
            return plOk;
        }

        public Boolean Restauracion()
        {
            Boolean plOk = true;
            string lcPthSource = this._cRutaLocal + "\\MODULOS\\idatos\\guias";

            try
            {

                // With no local backup folder the method does nothing and still returns true.
                if (System.IO.Directory.Exists(lcPthSource))
                {
                    FUNCTIONS.DirectoryCopy(lcPthSource, this._cIniServidor + this.PathGuias(), true);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                string lErrorCopia = "Se ha producido un error en la restauración de la carpetas guías de intercambio de datos";
                FUNCTIONS._Notificacion("Copia de seguridad", "Restauración de guías de intercambio de datos", lErrorCopia, "", "brinoria.objetos", "Notificador", "warning", false);
                plOk = false;
            }
            return plOk;
        }

        #region métodos

        /// <summary>
        /// Returns a path that starts with a backslash so it can be appended directly to the server
        /// root. The current group is read on every call, so a group change between Copia and
        /// Restauracion changes the server folder used.
        /// </summary>
        private String PathGuias()
        {
            string lcGrupo = brinoria.functions.FUNCTIONS._Grupo_Actual();
            return "\\MODULOS\\idatos\\guias\\" + lcGrupo;
        }
        #endregion
    }
}
