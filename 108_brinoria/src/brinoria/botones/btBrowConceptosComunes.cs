/*
 * Configures a code-and-name listing of the concepcomu table in COMUNES through inherited
 * btBrowser fields, keyed on Codigo.
 */
namespace brinoria.botones
{
    /// <summary>
    /// Browser de campo concepcomun
    /// </summary>
    public class btBrowConceptosComunes : btBrowser
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowConceptosComunes()
        {
            // Unlike the two browsers above, this one leaves _Campo_Imagen and _Codigo unassigned.
            _Campos = "Codigo,Nombre";
            _Campo_Predet = "Nombre";
            _Clave = "Codigo";
            _DataBase = "COMUNES";
            _Tabla = "concepcomu";
            _Titulo = "Listado de mantenimiento de conceptos comunes";
            _Titulos_Campos = "Código,Nombre";
        }
    }
}
