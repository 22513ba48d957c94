// Written from its callers: the export log listing (ListadoRegistroExpPortalcli) reads the kind,
// format and state codes of reg_proceso under these names, and the wizard and the companies page
// refresh the portal's desktop widget after a change.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;

namespace gardenix.portalcli
{
    public static partial class PORTALCLI
    {
        /// <summary>
        /// Kind of process in reg_proceso: RegistroProceso stores 2 for the exports it records.
        /// </summary>
        public enum _Tipo
        {
            Exportacion = 2
        }

        /// <summary>
        /// Format of the file in reg_proceso: RegistroProceso stores 2 for the JSON exports.
        /// </summary>
        public enum _Formato
        {
            Json = 2
        }

        /// <summary>
        /// State codes of reg_proceso, the numbers RegistroProceso stores from EstadoEnvio (the texts
        /// the listing shows for each are EstadoEnvio's descriptions).
        /// </summary>
        public enum _Estado
        {
            ErrorFichero = 1,
            ErrorPingSftp = 2,
            ConectandoSftp = 3,
            ProcesoSftp = 4,
            FinProcesoSftp = 5,
            Procesado = 6,
            ErrorDescarga = 7,
            Descargado = 8,
            Cargando = 9,
            IncorporacionCorrecta = 10,
            IncorporadoInconsistencias = 11,
            Incorporado = 12,
            IncorporadoAntes = 13
        }

        /// <summary>
        /// Refreshes the portal's desktop widget, as the other add-ons with a desktop page do; with
        /// no desktop controller registered it does nothing.
        /// </summary>
        public static void _RefreshDesktop()
        {
            ControladorDesktop oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            if (oControlador != null)
            {
                List<Control> lstControl = oControlador._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(brinoria.objetos.DesktopPortal)).ToList();
                if (lstControl.Count > 0)
                    ((brinoria.objetos.DesktopPortal)lstControl[0])._OnRefresh();
            }
        }
    }
}
