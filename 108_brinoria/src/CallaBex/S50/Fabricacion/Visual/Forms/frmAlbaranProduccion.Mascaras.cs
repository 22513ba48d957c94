/*
 * Declares three static masks, each built once from the global mask returned for its dictionary
 * key and shared by all instances of this form.
 */
using brinoria.ewbase;
using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
	public partial class frmAlbaranProduccion : brinoria.formul.FormBaseDocumento
	{
		#region Variables Privadas

		/// <summary>
		/// The cost mask is built from the wc_precioven key, not from a cost-specific key.
		/// </summary>
		private static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
		private static ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
		private static ewMascara _oMascaraTpc = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
		
		#endregion
	}
}
