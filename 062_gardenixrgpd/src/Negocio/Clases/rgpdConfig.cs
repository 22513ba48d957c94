/*
 * Module configuration whose only step is pointing the inherited _DataBase setting at the rgpd
 * database.
 */
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace gardenix.rgpd.Negocio.Clases
{
    public class rgpdConfig : ConfigModulo
    {
        public rgpdConfig()
        {
            _DataBase = "rgpd";
        }
    }
}
