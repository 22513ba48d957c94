/*
 * Sets inherited btBrowser fields for a code-and-name listing of conciliation rules from the
 * reglas table in COMUNES, keyed on Codigo.
 */
namespace brinoria.botones
{
    /// <summary>
    /// Browser de campo reglas
    /// </summary>
    public class btBrowReglas: btBrowser
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowReglas()
        {
            // As in btBrowConceptosComunes, _Campo_Imagen and _Codigo are not assigned here.
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "COMUNES";
            _Tabla = "reglas";
            _Titulo = "Listado de mantenimiento de reglas de conciliación";
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
