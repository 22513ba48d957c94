using brinoria.enumerations;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase Base para las implementaciones de las incidencias
    /// </summary>
    public class IncidenciaBase
    {
        #region Propiedades

        /// <summary>
        /// Starts as Ok, so a new incidence reports no problem until a validation sets a type.
        /// </summary>
        TipoValidacion _eTipoValidacion = TipoValidacion.Ok;
        /// <summary>
        /// Código de Incidencia informado al validar
        /// </summary>
        public TipoValidacion _TipoIncidencia
        {
            get { return _eTipoValidacion; }
            set { _eTipoValidacion = value; }
        }

        string _cDescripcion = string.Empty;
        /// <summary>
        /// Descripción de la incidencia
        /// </summary>
        public string _Descripcion
        {
            get { return _cDescripcion; }
            set { _cDescripcion = value; }
        }
        #endregion
    }
}
