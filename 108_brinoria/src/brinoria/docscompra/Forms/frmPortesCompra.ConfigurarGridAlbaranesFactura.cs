/*
 * Builds the delivery-note grid of the purchase freight form for an invoice. It always adds a
 * read-only number column and a freight amount column in the company currency, plus a second
 * amount column when the document's currency differs. The amount columns are editable unless the
 * document is read-only or has a non-blank _Asi. Only after the columns exist is the grid bound to
 * the invoice's delivery-note list, then event handlers are subscribed and the freight total is
 * refreshed.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;


namespace brinoria.docscompra.Forms
{
	public partial class frmPortesCompra : FormDialog
	{
		#region Prefacturas

		private void Configurar_Grid_AlbaranesFactura()
		{
			// True unless all of these hold: currency handling is on, a reference document exists,
			// its currency is non-blank, and that currency differs from _lcMoneda. If all four
			// hold it is false and a second amount column is added.
			Boolean lbIsMonedaIndividual = !(_llDivisaCompras && _oDocCompraRef != null && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) && _oDocCompraRef._Cabecera._Divisa != _lcMoneda);

			Boolean lbSoloLectura = _oDocCompraRef._Solo_Lectura || !string.IsNullOrWhiteSpace(_oDocCompraRef._Asi);

			// Forzamos pintar la tabla siempre por delante de la subscripción de los eventos
			ewgridAlbaranes.AutoGenerateColumns = false;
			ewgridAlbaranes.AllowUserToOrderColumns = false;
			ewgridAlbaranes.AllowUserToResizeColumns = true;
			ewgridAlbaranes.AllowUserToResizeRows = false;
			ewgridAlbaranes.AllowUserToAddRows = false;

			//Columna del número de albarán
			var datagridvKey = new ewDataGridViewTextBoxColumn();
			datagridvKey.Name = "_Numero";
			datagridvKey.HeaderText = "Nº Albarán";
			datagridvKey.ValueType = typeof(String);
			// Widths depend on the mode. With one currency the number column is 175 wide and the
			// amount column fills the rest. With two currencies they are 125 and 140, and the
			// second amount column fills the rest.
			datagridvKey.Width = lbIsMonedaIndividual ? 175 : 125;
			datagridvKey.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			datagridvKey.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			datagridvKey.ReadOnly = true;
			datagridvKey.Visible = true;
			datagridvKey._NoParar = false;
			ewgridAlbaranes.Columns.Add(datagridvKey);


			//Columna del importe de portes
			var refValue = new DataGridViewNumericUpDownColumn();
			refValue.Name = "_Portesc_Importe";
			if (lbIsMonedaIndividual)
				refValue.HeaderText = "Importe portes ";
			else
				refValue.HeaderText = $"Importe portes ({(!string.IsNullOrWhiteSpace(_loDivMonedaEmpresa._Simbolo) ? _loDivMonedaEmpresa._Simbolo : _loDivMonedaEmpresa._Abrev)}) ";
			refValue.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			refValue.Width = lbIsMonedaIndividual ? 175 : 140;
			refValue.Visible = true;
			refValue._NoParar = false;
			refValue.ValueType = typeof(Decimal);
			refValue.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			// The format, decimal places and min/max range all come from the company currency's
			// amount mask, so edited values are limited to what that currency allows.
			refValue.DefaultCellStyle.Format = _loDivMonedaEmpresa._MascaraImporte._Mascara_Net;
			refValue.DecimalPlaces = _loDivMonedaEmpresa._MascaraImporte._Num_Decimales;
			refValue.Maximum = _loDivMonedaEmpresa._MascaraImporte._Rango_Max;
			refValue.Minimum = _loDivMonedaEmpresa._MascaraImporte._Rango_Min;
			refValue.ReadOnly = lbSoloLectura;
			refValue.Increment = decimal.One;
			refValue.ThousandsSeparator = true;
			if (lbIsMonedaIndividual)
				refValue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			ewgridAlbaranes.Columns.Add(refValue);

			// Se agrega una columna adicional en caso de que la divisa del documento sea diferente con respecto a la divisa origen
			if (!lbIsMonedaIndividual)
			{
				var refValue2 = new DataGridViewNumericUpDownColumn();
				refValue2.Name = "_Portesc_ImporteDiv";
				refValue2.HeaderText = "Importe portes (" + (!string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._oDivisa._Simbolo) ? _oDocCompraRef._Cabecera._oDivisa._Simbolo : _oDocCompraRef._Cabecera._oDivisa._Abrev) + ") ";
				refValue2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
				refValue2.Width = lbIsMonedaIndividual ? 175 : 140;
				refValue2.Visible = true;
				refValue2._NoParar = false;
				refValue2.ValueType = typeof(Decimal);
				refValue2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				// This column takes its format and limits from the document's currency mask, not
				// the company one.
				refValue2.DefaultCellStyle.Format = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Mascara_Net;
				refValue2.DecimalPlaces = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Num_Decimales;
				refValue2.Maximum = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Rango_Max;
				refValue2.Minimum = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Rango_Min;
				refValue2.ReadOnly = lbSoloLectura;
				refValue2.Increment = decimal.One;
				refValue2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				refValue2.ThousandsSeparator = true;
				ewgridAlbaranes.Columns.Add(refValue2);
			}


			//Column linked values
			ewgridAlbaranes.DataSource = ((ewDocCompraFACTURA)_oDocCompraRef)._AlbaranesCompraFactura;

			// Each column is bound to the data property whose name equals the column name, so
			// renaming a column breaks its binding.
			foreach (DataGridViewColumn column in ewgridAlbaranes.Columns)
				column.DataPropertyName = column.Name;

			SubscripcionEventosGridAlbaranes();
			// The total is computed last, once the grid holds the bound rows.
			RefrescarTotalPortes();
		}

		#endregion
	}
}
