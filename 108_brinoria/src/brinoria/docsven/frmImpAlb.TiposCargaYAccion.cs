using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.empresa;
using brinoria.db;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
	{
		/// <summary>
		/// Each value equals the member of the same name in InternalCargaTipoFormulario, so a cast
		/// between the two enums keeps the meaning.
		/// </summary>
		public enum CargaTipoFormulario
		{
			SegunDocumento,
			FacturaVentaTPV = 6,
			/// <summary>
			/// Takes 7 implicitly, following FacturaVentaTPV = 6.
			/// </summary>
			AlbaranVentaTPV,
			TicketVentaTPV = 9,
		}

		private enum InternalCargaTipoFormulario
		{
			SegunDocumento,
			ImpresionAlbaran,
			ImpresionFactura,
			ContabilizacionFactura = 4,
			FacturaVentaTPV = 6,
			AlbaranVentaTPV,
			TicketVentaTPV = 9
		}

		private enum TipoAccion
		{
			/// <summary>
			/// The Description text names the action, and Nada has an empty one.
			/// </summary>
			[Description("")]
			Nada,
			[Description("Imprimir")]
			Imprimir,
			[Description("Previa")]
			Previa,
			[Description("Exportar")]
			Exportar,
			[Description("Email")]
			Email
		}

		/// <summary>
		/// Written from its caller (cmbImprimirAgrupado_SelectedIndexChanged): the ids of the rows of
		/// the grouped-printing combo (frmImpAlb.CombosYBotonesFacturar.cs): 0 by article, 1 by family, 2 by delivery
		/// note, which is the grouping that leaves out series and lots.
		/// </summary>
		private enum eTipoAgrupadoVentasImprimir
		{
			Sin_agrupar = 0,
			Agrupado = 1,
			Agrupado_Plantilla = 2
		}
    }
}
