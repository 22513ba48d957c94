/*
 * SII issued-invoice operation kinds with display Descriptions; only Ninguna is set to 0 and the
 * rest count up implicitly.
 */
using System.ComponentModel;

namespace brinoria.contabilidad
{
    public enum eTipoOperacionEmitidasSII
    {
        [Description("Ninguna")]
        Ninguna = 0,
        [Description("Nacional sujeta no exenta")]
        NacionalSujetaNoExenta,
        [Description("Nacional sujeta exenta")]
        NacionalSujetaExenta,
        [Description("Nacional no sujeta")]
        NacionalNoSujeta,
        [Description("Comunitaria sujeta exenta")]
        ComunitariaSujetaExenta,
        [Description("Comunitaria no sujeta")]
        ComunitariaNoSujeta,
        [Description("Extracomunitaria sujeta exenta")]
        ExtracomunitariaSujetaExenta,
        /// <summary>
        /// Implicit numbering makes this 7; inserting a member above it shifts every later value.
        /// </summary>
        [Description("Extracomunitaria no sujeta")]
        ExtracomunitariaNoSujeta
    }    
}
