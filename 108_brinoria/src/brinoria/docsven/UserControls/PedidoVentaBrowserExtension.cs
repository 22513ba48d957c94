/*
 * Supplies the sales-order parts of a document browser extension: an SQL summary of one order and
 * a destination-document lookup that chains two transfer checks.
 */
using System.Windows.Forms;
using System.Data;

using brinoria.objetos;
using brinoria.db;

namespace brinoria.docsven.UserControls
{
	public partial class PedidoVentaBrowserExtension : brinoria.docsven.UserControls.DocsVentaBrowserExtension
	{
		public PedidoVentaBrowserExtension()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Returns one row per order with unit totals and the pending amount, which is the line
		/// unit price times the unserved units (10 units, importe 50, 4 served gives 30). nullif
		/// turns zero-unit lines into null, and coalesce turns a null sum into 0. The row also
		/// carries the header's cancelado and traspasado flags.
		/// </summary>
		protected internal override string _GetSqlPorTipoDocumento(string empresa, string numero, string letra)
		{
			return "Select sum(d.unidades) as unidades,"
				+" sum(d.servidas) as servidas,"
				+" coalesce(sum((d.importe / nullif(d.unidades,0)) * (d.unidades - d.servidas)),0) as imppendiente,"
				+" max(d.doc) as doc, max(d.doc_num) as doc_num,"
				+" c.cancelado, c.traspasado"
				+" From "+DB.SQLDatabase("c_pedive")+" c"
					+" Inner Join "+DB.SQLDatabase("d_pedive")+" d on c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra"
				+" Where c.empresa = "+DB.SQLString(empresa)
					+" and c.letra = "+DB.SQLString(letra)
					+" and c.numero = "+DB.SQLString(numero)
				+"Group by c.empresa, c.letra, c.numero, c.cancelado, c.traspasado";
		}
		
		/// <summary>
		/// Each check receives the result of the one before it, and the value returned by the
		/// deposit check, which runs second, is what the caller gets.
		/// </summary>
		protected internal override System.Data.DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero, string letra)
		{
			System.Data.DataRow drResultado = null;

			drResultado = _TraspasadoAAlbaran(empresa, numero, letra, 1, drResultado);

			drResultado = _TraspasadoADeposito(empresa, numero, letra, 1, drResultado);
			
			return drResultado;
		}
	}
}
