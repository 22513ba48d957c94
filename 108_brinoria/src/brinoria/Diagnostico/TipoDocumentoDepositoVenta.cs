/*
 * Configures the shared sales-document base with tables C_ALBDEP and D_ALBDEP, the DEPOVEN in-use
 * type and the label depósito, inheriting its query unchanged.
 */
using brinoria.DiagnosticoAutomatico;
using static brinoria.ewbase.Clases.EnUso;
using brinoria.formul.Forms;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.Clases;
using brinoria.db;

namespace brinoria.Diagnostico
{
	public class TipoDocumentoDepositoVenta : TipoDocumentoVenta
	{
		public TipoDocumentoDepositoVenta()
			: base("C_ALBDEP", "D_ALBDEP", TiposEnUso.DEPOVEN.ToString(), "depósito")
		{}
	}
}
