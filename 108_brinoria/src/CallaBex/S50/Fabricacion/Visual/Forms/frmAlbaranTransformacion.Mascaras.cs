/*
 * Adds three static ewMascara formats to the frmAlbaranTransformacion partial class, each built
 * from an entry in the global mask dictionary.
 */
namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    using brinoria.@global;
    using brinoria.ewbase;
    using brinoria.formul;

    public partial class frmAlbaranTransformacion : FormBaseDocumento
    {
        /// <summary>
        /// Static, so built once on first use and shared by every form instance; it reads the
        /// wc_precioven mask.
        /// </summary>
        private static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private static ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        /// <summary>
        /// Reads the wc_tpc mask.
        /// </summary>
        private static ewMascara _oMascaraTpc = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
    }
}
