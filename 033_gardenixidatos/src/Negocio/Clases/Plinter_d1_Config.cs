/*
 * Plain settings holder kept in public fields, pairing integer table and field numbers with string
 * values.
 */
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_d1_Config
    {
        public int _IdTabla;
        public int _IdCampo;
        /// <summary>
        /// String fields start as string.Empty, so reads are non-null until a caller assigns null.
        /// </summary>
        public string _Codigo = string.Empty;
        public string _Id_d = string.Empty;
        public bool _Inf_Adi;
        public string _Val_Def = string.Empty;
        public string _Id_rela = string.Empty;
    }
}
