/*
 * Overrides two base-class switches so that each takes its value directly from a flag held in the
 * shared _oLotesConfig object.
 */
using DocumentFormat.OpenXml;
using brinoria.interficies;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
	public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
	{
		/// <summary>
		/// A true _SinMov_Ltdepve flag yields true here, which disables stock control.
		/// </summary>
		public override bool _Desactivar_Control_Stock()
		{
			return _oLotesConfig._SinMov_Ltdepve;
		}

		protected override bool _Autoasignacion()
		{
			return _oLotesConfig._Auto_Venta;
		}
	}
}
