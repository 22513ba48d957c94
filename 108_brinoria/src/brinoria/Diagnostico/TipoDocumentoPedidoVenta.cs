/*
 * Configures the shared sales-document base with tables C_PEDIVE and D_PEDIVE, the PEDIVEN in-use
 * type and label pedido, inheriting its query.
 */
using brinoria.DiagnosticoAutomatico;
using static brinoria.ewbase.Clases.EnUso;
using brinoria.formul.Forms;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.Clases;
using brinoria.db;

namespace brinoria.Diagnostico
{
	public class TipoDocumentoPedidoVenta : TipoDocumentoVenta
	{
		public TipoDocumentoPedidoVenta()
			: base("C_PEDIVE", "D_PEDIVE", TiposEnUso.PEDIVEN.ToString(), "pedido")
		{}
	}
}
