/*
 * Copies the document-management Documentos folder between the server and a local backup folder.
 * Copia pulls the server folder, whose path is built from the server root and the current group,
 * into the local copy, and Restauracion pushes the local copy back. Each method logs any exception
 * and returns false instead of throwing.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.IO;
using System.Windows.Forms;


namespace gardenix.gestdoc.Negocio.Clases
{

    public class CopiaGestDoc
    {
        private string _cRutaLocal = string.Empty;
        /// <summary>
        /// Read from a global variable and trimmed when each instance is created, then used as the
        /// root prefix of the server-side path.
        /// </summary>
        private string _cIniServidor = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniServidor")).Trim();

        public CopiaGestDoc(string tcRutaLocalCopia)
        {
            //Constructor
            _cRutaLocal = tcRutaLocalCopia;
        }

        public bool Copia()
        {
            bool Continuar = true;
            // The local path has no group segment, unlike the server path built by PathDocumentos.
            var rutaDestino = _cRutaLocal + @"\MODULOS\gestdoc\Documentos";

            try
            {
                if (!Directory.Exists(rutaDestino))
                {
                    Directory.CreateDirectory(rutaDestino);
                }

                FUNCTIONS.DirectoryCopy(_cIniServidor + PathDocumentos(), rutaDestino, true);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                Continuar = false;
            }

            return Continuar;
        }

        public bool Restauracion()
        {
            bool Continuar = true;
            var rutaOrigen = _cRutaLocal + @"\MODULOS\gestdoc\Documentos";

            try
            {
                // A missing local folder means there is nothing to restore, and the method still
                // returns true.
                if(Directory.Exists(rutaOrigen)) 
                {
                    FUNCTIONS.DirectoryCopy(rutaOrigen, _cIniServidor + PathDocumentos(), true);
                }


            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
                String cNotificacion = "Se ha producido un error en la restauración de la carpetas Documentos de gestión documental";
                FUNCTIONS._Notificacion("Copia de seguridad", "Restauración de documentos de gestión documental", cNotificacion, "", "brinoria.objetos", "Notificador", "warning", false);
                Continuar = false;
            }

            return Continuar;
        }

        private string PathDocumentos()
        {
            var gruposActuales = FUNCTIONS._Grupo_Actual(); ;  
            // For example, a current group of "01" gives \MODULOS\gestdoc\Docs01\Documentos.
            return @"\MODULOS\gestdoc\Docs" + gruposActuales + @"\Documentos";
        }
    }
}
