/*
 * Fails the update when Functions._RequisitivoVersionMinimaWindows reports that the minimum
 * Windows version is not met, and adds an error state to the controller.
 */
using System.Management;

namespace Instalador.Clases
{
    public class ProcesoDTSVersionWindows : ProcesoDTSValidacionBase
    {
        public override string _Proceso
        {
            get { return "Validación de la versión mínima de Windows"; }
        }

        public override TiposCategoriaDTS _TipoCategoria => TiposCategoriaDTS.RequisitosMinimos;

        public override bool _Validate()
        {
            bool lValida = false;

            if (!Functions._RequisitivoVersionMinimaWindows())
            {
                var oEstadoProceso = new EstadoProcesoDTS(this, EstadoValidacion.Error, "Para poder actualizar a " + Params._NombreProducto + " deberá tener instalado un Windows 10 o superior.");
                // The state's _BD is emptied before it is added, so the error carries no database
                // value.
                oEstadoProceso._BD = string.Empty;
                _oProcesosActuaDTS._AddEstadoProceso(oEstadoProceso);
            }

            return lValida;
        }

      public ProcesoDTSVersionWindows(ProcesosActuaDTSController toProcesosActuaDTS) : base(toProcesosActuaDTS)
        { }
    }
}
