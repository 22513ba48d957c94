/*
 * Sets the limits and decimal places of the freight amount and kilometre inputs from the
 * grand-total mask, then decides whether to show a second amount in the sale document's currency.
 * That currency field appears only when the option is on, a document with a currency is attached,
 * and that currency differs from _lcMoneda; then both labels show currency symbols and the local
 * amount is locked.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.UserControls
{
	public partial class PortesDoc : UserControl, IObjetoDocumento
	{
		#region Propiedades
		/// <summary>
		/// Configura los controles de importes
		/// </summary>
		private void ConfigurarControlesImportes()
		{
			// One grand-total mask feeds all four inputs, but the kilometre fields take only its
			// range and keep their own decimal places.
			var mascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

			new ewMascara(Convert.ToString(new Divisa(this._oDocVentaRef._Cabecera._Divisa)._Campo("grantotal")));

			ewTxtImporte.Maximum = mascara._Rango_Max;
			ewTxtImporte.Minimum = mascara._Rango_Min;
			ewTxtImporte.DecimalPlaces = mascara._Num_Decimales;
			ewTxtGastosNF.Maximum = mascara._Rango_Max;
			ewTxtGastosNF.Minimum = mascara._Rango_Min;
			ewTxtGastosNF.DecimalPlaces = mascara._Num_Decimales;
			ewTxtKmDestino.Maximum = mascara._Rango_Max;
			ewTxtKmDestino.Minimum = mascara._Rango_Min;
			ewTxtKmFrontera.Maximum = mascara._Rango_Max;
			ewTxtKmFrontera.Minimum = mascara._Rango_Min;

			//Grupo Importe
			bool llVerDivisa = (this._llDivisaVenta) && (this._oDocVentaRef != null) && !string.IsNullOrWhiteSpace(this._oDocVentaRef._Cabecera._Divisa) && (this._oDocVentaRef._Cabecera._Divisa != this._lcMoneda);

			ewLblImporteDiv.Visible = llVerDivisa;
			ewTxtDivisa.Visible = llVerDivisa;


            if (!llVerDivisa && (this._oDocVentaRef._TipoDocumento == eTipoDocumento.FacturaVenta))
            {
                // For sales invoices with no foreign currency, column 1 of the amounts table is
                // collapsed to zero width.
                ewtablelayoutpanelImportes.ColumnStyles[1].Width = 0;
            }

            if (llVerDivisa)
			{
				ewLblImporte.Text = "Importe (" + Divisa._ObtenerSimboloDivisa(_loDivMonedaEmpresa._Codigo) + "):";
				ewLblImporteDiv.Text = "Importe (" + Divisa._ObtenerSimboloDivisa(this._oDocVentaRef._Cabecera._oDivisa._Codigo) + "):";
				// The currency field takes its limits and decimals from the document currency's
				// own amount mask, not the grand-total mask.
				ewTxtDivisa.Maximum = this._oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Rango_Max;
				ewTxtDivisa.Minimum = this._oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Rango_Min;
				ewTxtDivisa.DecimalPlaces = this._oDocVentaRef._Cabecera._oDivisa._MascaraImporte._Num_Decimales;
				// While the currency amount is shown, the local amount is disabled and skipped by
				// the Tab key.
				ewTxtImporte.Enabled = false;
				ewTxtImporte.TabStop = false;
			}
		}
		#endregion
	}
}
