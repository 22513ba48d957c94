/*
 * Base class for pre-migration validations. Each subclass names its check and category and
 * implements _Validate. It reports results by calling _AddEstadoProceso on the shared controller
 * passed to the constructor.
 */
using System.Collections.Generic;

namespace Instalador.Clases
{
    public abstract class ProcesoDTSValidacionBase
    {
        /// <summary>
        /// Every subclass uses this controller to record results and to read shared settings such
        /// as the common database name.
        /// </summary>
        protected internal ProcesosActuaDTSController _oProcesosActuaDTS;
        public abstract string _Proceso {get;}
        public string _RutaServidor = string.Empty;
        public abstract TiposCategoriaDTS _TipoCategoria { get; }        
        public List<EstadoProcesoDTS> _Procesos = new List<EstadoProcesoDTS>();
        public ProcesoDTSValidacionBase(ProcesosActuaDTSController toProcesosActuaDTS)
        {
            _oProcesosActuaDTS = toProcesosActuaDTS;
        }
        public abstract bool _Validate();
    }
}
