using DocumentFormat.OpenXml;
using brinoria.articulo.clases;
using brinoria.ayuda;
using brinoria.controles;
using brinoria.covertor;
using brinoria.db.clases;
using brinoria.devolCompra.clases;
using brinoria.estti.clases;
using brinoria.factura.Clases;
using brinoria.interficies;
using brinoria.lote.display;
using brinoria.lote.tarea;
using brinoria.lote.Tools;
using brinoria.logfile.File;
using brinoria.pagodevolcom.clases;
using brinoria.pagodevolven.Clases;
using brinoria.picking.clases;
using brinoria.presupcli.Clases;
using brinoria.presupcli.@interface;
using brinoria.presupcli.interficies.tools;
using brinoria.recibo.Clases;
using brinoria.reclamacion.clases;
using brinoria.s50.intersage.Tablet;
using brinoria.sanidad.clases;
using brinoria.tar.clases;
using brinoria.tarifas.Clases;
using brinoria.transp.clases;
using brinoria.trazabilidad.clases;
using brinoria.valcad.Clases;
using brinoria.valcomp.clases;
using brinoria.valdepta.clases;
using brinoria.valven.Clases;
using brinoria.vendedor_auto_pedido;
using brinoria.venpre.clases;
using s50StatusList.statusLib;
using System.Data.OleDb;
using System.Web.UI.WebControls;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
	public partial class LoteDocVentaDeposito : Lote, brinoria.interficies.IVentasExtendidas, ILinVenDetOperable
	{
		/// <summary>
		/// Deposit sales documents take their stock-control switch from the lot settings' deposit
		/// flag, not the general sales one. Returning true here turns off stock control for lots on
		/// these lines.
		/// </summary>
		public override bool _Desactivar_Control_Stock()
		{
			return _oLotesConfig._SinMov_Ltdepve;
		}

		/// <summary>
		/// Automatic lot assignment for deposit documents follows the ordinary sales setting, so
		/// switching auto-assignment for sales also changes deposit documents.
		/// </summary>
		protected override bool _Autoasignacion()
		{
			return _oLotesConfig._Auto_Venta;
		}
	}
}
