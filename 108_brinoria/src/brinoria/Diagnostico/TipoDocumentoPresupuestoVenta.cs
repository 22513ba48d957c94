/*
 * Configures the shared sales-document base with tables C_PRESUV and D_PRESUV, the PRESUVEN in-use
 * type and the label presupuesto, inheriting its query.
 */
using brinoria.DiagnosticoAutomatico;
using static brinoria.ewbase.Clases.EnUso;
using brinoria.formul.Forms;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using brinoria.ewbase.Clases;
using brinoria.db;

namespace brinoria.Diagnostico
{
	public class TipoDocumentoPresupuestoVenta : TipoDocumentoVenta
	{
		public TipoDocumentoPresupuestoVenta()
			: base("C_PRESUV", "D_PRESUV", TiposEnUso.PRESUVEN.ToString(), "presupuesto")
		{}
	}
}
