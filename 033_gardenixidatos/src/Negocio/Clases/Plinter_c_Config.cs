/*
 * Plain settings holder kept in public mutable fields, with no behaviour of its own.
 */
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_c_Config
    {
        public int _Modo;
        public int _Tipo;
        /// <summary>
        /// String fields start as string.Empty rather than null; int fields start at zero.
        /// </summary>
        public string _Codigo = string.Empty;
        public string _Nombre = string.Empty;
        public int _Solucion;
        public string _Formato = string.Empty;
        public string _Guid_id = string.Empty;

    }
}
