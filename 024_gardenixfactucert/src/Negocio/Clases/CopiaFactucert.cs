/*
 * Copies the add-on's folder for the current company group between the server root and a backup
 * root. The server root comes from wc_iniServidor; the backup root is passed to the constructor.
 * Copia copies from the server to the backup. Restauracion copies back from a MODULOS subfolder of
 * the backup, then raises non-Verifactu event 07 for each eligible company. Exceptions are logged
 * and turned into a false result.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.enumerations;
using System.IO;
using brinoria.@global;
using System.Data;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;

namespace gardenix.factucert.Negocio.Clases
{
    public class CopiaFactucert
    {
        private string RutaLocalCopia = String.Empty;
        /// <summary>
        /// Read once when the object is built, so later changes to the global variable do not
        /// affect this instance.
        /// </summary>
        private readonly string IniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();
        public CopiaFactucert(string rutalocalcopia)
        {
            RutaLocalCopia = rutalocalcopia; 
        }

        public bool Copia()
        {
            bool lbOk = true;
            // The destination repeats the group's server-relative path under the backup root, and
            // the folder is created first if it does not exist.
            string lcRutaDestino = RutaLocalCopia + FACTUCERT._RutaGrupoEmpresa(false);

            try
            {
                if (!Directory.Exists(lcRutaDestino))
                {
                    Directory.CreateDirectory(lcRutaDestino);
                }

                //Copiamos directorio
                FUNCTIONS.DirectoryCopy(this.IniServidor + FACTUCERT._RutaGrupoEmpresa(false), lcRutaDestino, true);

            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                lbOk = false;
            }
            return lbOk;
        }


        public bool Restauracion()
        {
            bool lbOk = true;
            string lcGrupoEmpresa = "";
            // The group code is the last four characters of the backup path; for example, a path
            // ending in \ABCD gives ABCD. A path of four characters or fewer leaves the code
            // empty.
            if(this.RutaLocalCopia.Length > 4)
            {
                //Sacamos el grupo empresa a restaurar de la ruta
                lcGrupoEmpresa = this.RutaLocalCopia.Substring(this.RutaLocalCopia.Length - 4);
            }
            
            string lcRutaOrigen = this.RutaLocalCopia + "\\MODULOS\\" + FACTUCERT._NombreAddOn + "\\" + lcGrupoEmpresa;

            try
            {
                // A missing source folder is not treated as an error: nothing is copied and the
                // result stays true.
                if (Directory.Exists(lcRutaOrigen))
                {
                    //Copiamos directorio
                    FUNCTIONS.DirectoryCopy(lcRutaOrigen, this.IniServidor + FACTUCERT._RutaGrupoEmpresa(false), true);
                }
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);

                string lcMensaje = "Se ha producido un error en la restauración de la copia de " + FACTUCERT._Get_Objeto_Modulo()._Nombre2;
                FUNCTIONS._Notificacion("Copia de seguridad", "Restauración de " + FACTUCERT._Get_Objeto_Modulo()._Nombre2, lcMensaje);
                lbOk = false;
            }

            try
            {
                // Runs even when the copy failed. Each of the two steps sets the result to false
                // on its own and notifies the user.
                crearEventosNoVerifactuRestCopia(lcGrupoEmpresa);
            }
            catch(Exception ex)
            {
                DB.Registrar_Error(ex);

                string lcMensaje = "Se ha producido un error al generar evento 07 en alguna de las empresas con sistema de certificación NO VERIFACTU del grupo restaurado, al finalizar la restauración de la copia de " + FACTUCERT._Get_Objeto_Modulo()._Nombre2;
                FUNCTIONS._Notificacion("Copia de seguridad", "Restauración de " + FACTUCERT._Get_Objeto_Modulo()._Nombre2, lcMensaje);
                lbOk = false;
            }

            return lbOk;
        }


        private void crearEventosNoVerifactuRestCopia(string tcGrupoDestino)
        {
            string lcGrupoEmpresa = DB.DbComunes.Trim().Substring(4);
            string lcEmpCodigo = string.Empty;
            var grupoempresa = new brinoria.usuario.GrupoEmpresaSel();                

            DataTable ldtEmpresasCalled = new DataTable();

            // No events are created while the add-on module is inactive.
            if (!EW_GLOBAL._ModuloActivo(FACTUCERT._NombreAddOn))
            {
                return;//Si está desactivado no se aplica
            }

            // Selects companies with the add-on enabled, sistema equal to Requerido and bajanv
            // false.
            DB.SQLExec("select empresa from " + DB.SQLDatabase("FACTUCERT", "CFG_ADDON") + " where activar = " + DB.SQLTrue() +
                             " and sistema = " + Convert.ToString(Convert.ToInt32(Negocio.Enums.SistemasFacturacionCertificada.Requerido)) + " and bajanv = " + DB.SQLFalse(), ref ldtEmpresasCalled);           
                
            foreach (DataRow ldr in ldtEmpresasCalled.Rows) //Recorre empresas con sistema requerido
            {
                lcEmpCodigo = Convert.ToString(ldr["empresa"]);

                // When the event fails for one company, the generator's error message is shown in
                // a notification and the loop goes on to the next company.
                if (!GeneradorEventosNoVerifactu._CrearEvento(TipoEventoEnum.Item07, new Dictionary<string, object>(), lcEmpCodigo))
                {
                    FUNCTIONS._Notificacion("Copia de seguridad", "Restauración de " + FACTUCERT._Get_Objeto_Modulo()._Nombre2, "No se pudo generar correctamente en la empresa " + lcEmpCodigo + " el evento NO VERIFACTU 07 Restauración de copia de seguridad. Mensaje de error: " + GeneradorEventosNoVerifactu._MensajeError);
                }
            }
            FUNCTIONS._DisposeDatatable(ldtEmpresasCalled);
        }
    }
}
