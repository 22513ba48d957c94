/*
 * Row dictionary for the cajas table in the TPV database, matched by codigo.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public class DiccionarioTablaCajas : DiccionarioTabla
    {
        public DiccionarioTablaCajas(string caja) : base("cajas", "codigo", caja, "TPV")
        {
        }
    }



}
