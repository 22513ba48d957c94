/*
 * Plain settings holder kept in public mutable fields, pairing a line number with table, field and
 * column values.
 */
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_d_Config
    {
        public int _Linea;
        public string _Codigo = string.Empty;
        public int _IdTabla;
        public int _IdCampo;
        /// <summary>
        /// The column is stored as a string, not an index.
        /// </summary>
        public string _Columna = string.Empty;
        /// <summary>
        /// The three flags start false and the two integer identifiers start at zero.
        /// </summary>
        public bool _Auto;
        public bool _Detalle;
        public string _Val_Def = string.Empty;
        public bool _Inf_Adi;
        public string _Id_rela = string.Empty;
        public string _Titulo = string.Empty;
    }
}
