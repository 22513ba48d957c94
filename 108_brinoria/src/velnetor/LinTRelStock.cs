using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.articulo;
using brinoria.@global;

using brinoria;

namespace velnetor
{
    /// <summary>
    /// Clase que implementa las líneas de agrupación. Estas líneas de base de datos deben implementar
    /// métodos y funciones útiles para comunicar los resultados de agrupación con los datos de los
    /// documentos.
    /// </summary>
    public class LinTRelStock : LinTRelBase
    {
        /// <summary>
        /// Campo del registro que contiene su número de documento origen de donde vienen sus datos
        /// </summary>
        public string _Documento { get; }

        /// <summary>
        /// Campo del registro que contiene los datos de su escandallo. 
        /// </summary>
        public string _Escandal { get; }

        /// <summary>
        /// Campo del registro que contiene el número de línea del documento origen de donde vienen sus datos.
        /// </summary>
        public int _Linea { get; set; }

        /// <summary> 
        /// Campo del registro que contiene la serie de donde pertenece el documento origen de donde vienen
        /// sus datos.
        /// </summary>
        public string _Letra { get; }
    }
}
