/*
 * Sets inherited btBrowser fields so the browser lists code and name from the COMUNES
 * conciliation-concept table, keyed on CODIGO.
 */
namespace brinoria.botones
{
    /// <summary>
    /// Browser de campo conciliacion
    /// </summary>
    public class btBrowConceptoConciliacion : btBrowser
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowConceptoConciliacion()
        {
            _Campo_Predet = "NOMBRE";
            // The column names here and the headings in _Titulos_Campos are given in the same
            // order.
            _Campos = "CODIGO,NOMBRE";
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "CLASCONCIL ";
            _Titulo = "Listado de conceptos de conciliación";
            _Titulos_Campos = "Código,Nombre";
            _Campo_Imagen = "";
            _Codigo = "";
        }
    }
}
