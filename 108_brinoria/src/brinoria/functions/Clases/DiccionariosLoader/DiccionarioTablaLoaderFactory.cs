/*
 * Maps a table identifier to the loader class for that table and passes the company key to the
 * constructor. Callers use the returned `IDiccionarioTablaLoader` through `LoadInGlobal`. The
 * order in which callers load tables matters: the factory itself does not enforce it, but some
 * loaders read globals that other loaders write.
 */
using brinoria.global.Diccionarios;
using brinoria.interficies.Diccionario;

namespace brinoria.functions.Clases.DiccionariosLoader
{
    public class DiccionarioTablaLoaderFactory
    {
        public static IDiccionarioTablaLoader CreateDiccionarioLoader(DiccionarioTablaFactory.KeyDiccionarioTabla keyDiccionario, string key)
        {
            // Stays null for any enum value without a case below, so callers receive null for an
            // unmapped table.
            IDiccionarioTablaLoader ret = null;
            switch (keyDiccionario)
            {
                case DiccionarioTablaFactory.KeyDiccionarioTabla.FactuCnf:
                    ret = new DiccionarioTablaFactuCnfLoader(key);
                    break;
                case  DiccionarioTablaFactory.KeyDiccionarioTabla.ContaCnf:
                    ret = new DiccionarioTablaContaCnfLoader(key);
                    break;
                case  DiccionarioTablaFactory.KeyDiccionarioTabla.Empresa:
                    ret = new DiccionarioTablaEmpresaLoader(key);
                    break;
                case  DiccionarioTablaFactory.KeyDiccionarioTabla.CfgFact:
                    ret = new DiccionarioTablaCfgFactLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.Codigos:
                    ret = new DiccionarioTablaCodigosLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.Flags:
                    ret = new DiccionarioTablaFlagsLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.Moneda:
                    ret = new DiccionarioTablaMonedaLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.Contador:
                    ret = new DiccionarioTablaContadorLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.CodCom:
                    // This loader is built without the key, unlike every other case here.
                    ret = new DiccionarioTablaCodComLoader();
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.ModConfi:
                    ret = new DiccionarioTablaModConfiLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.OtrosCfg:
                    ret = new DiccionarioTablaOtrosCfgLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.ConfTpv:
                    ret = new DiccionarioTablaConfTpvLoader(key);
                    break;
                case DiccionarioTablaFactory.KeyDiccionarioTabla.Cajas:
                    ret = new DiccionarioTablaCajaLoader(key);
                    break;
            }
            return ret;
        }
    }
}
