/*
 * Sets up the albaranes grid: an optional Serie column, an albarán column that fills spare width,
 * and a portes amount in the company currency, plus a second amount column when the reference sale
 * uses another currency. It then binds the portes table, subscribes the grid events and refreshes
 * the total.
 */
#nullable disable
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.docsven.UserControls;

public partial class PortesDoc : UserControl, IObjetoDocumento
{
	private void Configurar_Grid_AlbaranesFactura()
	{
		// True only when _llDivisaVenta is set and the reference document has a non-blank currency
		// that differs from _lcMoneda.
		bool divisaDistinta = _llDivisaVenta && _oDocVentaRef != null && !string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Divisa) && _oDocVentaRef._Cabecera._Divisa != _lcMoneda;
		ewgridAlbaranes.AutoGenerateColumns = false;
		ewgridAlbaranes.AllowUserToOrderColumns = false;
		ewgridAlbaranes.AllowUserToResizeColumns = true;
		ewgridAlbaranes.AllowUserToResizeRows = false;
		ewgridAlbaranes.AllowUserToAddRows = false;
		if (_llFactser)
		{
			ewgridAlbaranes.AddTextBoxColumn("Letra", "Serie", "letra", DataGridViewContentAlignment.MiddleRight, 40, tlReadOnly: true, tlVisible: true);
		}
		DataGridViewColumn columnaAlbaran = ewgridAlbaranes.AddTextBoxColumn("Numero", "Albarán", "numero", DataGridViewContentAlignment.MiddleRight, 125, tlReadOnly: true, tlVisible: true);
		columnaAlbaran.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		string titulo = "Importe portes";
		if (divisaDistinta)
		{
			titulo = titulo + " (" + Divisa._ObtenerSimboloDivisa(_loDivMonedaEmpresa._Codigo) + ") ";
		}
		// Amounts are locked if the reference document is read-only or has a non-blank _Asi.
		bool soloLectura = _oDocVentaRef._Solo_Lectura || !string.IsNullOrWhiteSpace(_oDocVentaRef._Asi);
		// For example, with two currencies each amount column is 160 wide; with one it is 180.
		int imporPortesWidth = ((!divisaDistinta) ? 180 : 160);
		// With differing currencies this column is always read-only.
		ewgridAlbaranes.AddTextNumericUpDownColumn("Importe", titulo, "importe", _loDivMonedaEmpresa._MascaraImporte, DataGridViewContentAlignment.MiddleRight, imporPortesWidth, soloLectura || divisaDistinta, true, false, 1, true);
		if (divisaDistinta)
		{
			titulo = "Importe portes  (" + Divisa._ObtenerSimboloDivisa(_oDocVentaRef._Cabecera._oDivisa._Codigo) + ") ";
			ewgridAlbaranes.AddTextNumericUpDownColumn("ImporteDiv", titulo, "importediv", (ewMascara)_oDocVentaRef._Cabecera._oDivisa._MascaraImporte, DataGridViewContentAlignment.MiddleRight, imporPortesWidth, soloLectura, true, false, 1, true);
		}
		ewgridAlbaranes.DataSource = ((ewPortesVenta)_Portes)._DatatablePortes;
		SubscripcionEventosGridAlbaranes();
		RefrescarTotalPortes();
	}
}
