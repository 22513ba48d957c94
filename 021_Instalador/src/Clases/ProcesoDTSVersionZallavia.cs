/*
 * Requires zallavia.exe in the terminal folder to have a specific file version before an update is
 * allowed. The file version is read from the executable's version resource. A missing file fails
 * the check, and any failure adds an error state to the controller.
 */
using System.IO;
using System.Diagnostics;

namespace Instalador.Clases
{
    public class ProcesoDTSVersionZallavia : ProcesoDTSValidacionBase
    {
        public override string _Proceso
        {
            get { return "Validación de la última versión de Zallavia Estandar"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.RequisitosMinimos;

        public override bool _Validate()
        {
            bool lValida = ValidateZallavia();

            if (!lValida)
            {
                _oProcesosActuaDTS._AddEstadoProceso(new EstadoProcesoDTS(this, EstadoValidacion.Error, "Para poder actualizar a " + Params._NombreProducto + " antes deberá actualizar a la última versión de Zallavia."));
            }

            return lValida;
        }

        private bool ValidateZallavia()
        {
            bool lValida = false;

            // The path uses Params._Rutaterminal, the terminal folder, not the server path the
            // other checks use.
            string lcZallavia = Path.Combine(Params._Rutaterminal, "zallavia.exe");

            if (File.Exists(lcZallavia))
            {
                FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(lcZallavia);
                // The major part must be exactly 9 and the build part exactly 7502, so both newer
                // and older builds fail. The minor and private parts are not checked.
                lValida = (myFileVersionInfo.FileMajorPart == 9 && myFileVersionInfo.FileBuildPart == 7502);
            }

            return lValida;
        }

        public ProcesoDTSVersionZallavia(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }
    }
}
