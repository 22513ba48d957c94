/*
 * Plain settings holder kept in public fields, close in shape to Plinter_d1_Config.
 */
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class Plinter_d2_Config
    {
        public int _IdTabla;
        public int _IdCampo;
        public string _Codigo = string.Empty;
        public string _Id_d = string.Empty;
        /// <summary>
        /// Beyond Plinter_d1_Config's shape, it carries both _Id_d and _Id_d1 plus a _Guid_id
        /// string.
        /// </summary>
        public string _Id_d1 = string.Empty;
        public bool _Inf_Adi;
        public string _Val_Def = string.Empty;
        public string _Guid_id = string.Empty;
    }
}
