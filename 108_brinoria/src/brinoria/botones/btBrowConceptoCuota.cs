/*
 * Sets inherited btBrowser fields so the browser lists the code and name of quota concepts from
 * table CONCEP in COMUNES, keyed on CODIGO.
 */
namespace brinoria.botones
{
    /// <summary>
    /// Browser de campo consuota
    /// </summary>
    public class btBrowConceptoCuota : btBrowser
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowConceptoCuota()
        {
            // NOMBRE is one of the two listed columns.
            _Campo_Predet = "NOMBRE";
            _Campos = "CODIGO,NOMBRE";
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "CONCEP";
            _Titulo = "Listado de conceptos de cuota";
            _Titulos_Campos = "Código,Nombre";
            _Campo_Imagen = "";
            _Codigo = "";
        }
    }
}
