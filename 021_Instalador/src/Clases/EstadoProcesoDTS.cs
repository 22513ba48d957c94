/*
 * Holds one result reported by a validation: its category, its severity and its message text, plus
 * a database name and a selection flag that the shown code never sets. The three-argument
 * constructor copies the category from the validation that reports the result. Each validation
 * passes such an object to its controller's _AddEstadoProceso.
 */
using Instalador.Forms;
using System.CodeDom;
using System.Windows.Forms;

namespace Instalador.Clases
{
    public class EstadoProcesoDTS
    {
        public EstadoValidacion _EstadoValidacion
        {
            get { return _eEstadoValidacion; }
            set { _eEstadoValidacion = value; }
        }
        public string _BD { get; set; }
        public TiposCategoriaDTS _TipoCategoria { get; set; }
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }
        public bool _Seleccion { get; set; }
        public string _Proceso { get; }

        private string _cDescripcion = string.Empty;
        /// <summary>
        /// Objects built with the parameterless constructor start as Ok with an empty description.
        /// </summary>
        private EstadoValidacion _eEstadoValidacion = EstadoValidacion.Ok;

        public EstadoProcesoDTS()
        {}
        
        public EstadoProcesoDTS(ProcesoDTSValidacionBase toProcesoActuaDTSBase, EstadoValidacion toEstado, string tcDescripcion)
        {
            _TipoCategoria = toProcesoActuaDTSBase._TipoCategoria;
            _eEstadoValidacion = toEstado;
            _Descripcion = tcDescripcion;
        }
   }

}
