/*
 * Builds the line grid and layout of the transfer dialog from the loaded document.
 * PrepararFormulario returns early when there is no document. Otherwise it works out whether order
 * amounts include VAT and adds a fixed sequence of columns whose visibility and editability depend
 * on the form's flags: llVerTodo, TrabajaConPeso, TrabajaConCajas, EsUnTorbetro,
 * _lConvertirEnVenta, _UsarDivisa and the global wl_color. It binds the grid to the document's
 * lines by column name and caches each column's index in the _nIndexCol fields. It then applies
 * touch or standard styling to the optional header controls, locks detail rows and sets the
 * window's sizing and status bar.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
	{
		/// <summary>
		/// Runs once per grid setup because every column is appended with Columns.Add and none are
		/// cleared first, so a second call would add a second copy of each column. The order of
		/// steps matters: columns are created, then the DataSource is set, then each
		/// DataPropertyName is set, then indices are looked up by name, and the marking helpers run
		/// only after that. Changing a column name, or moving a lookup before its column is added,
		/// makes the lookup fail.
		/// </summary>
		private void PrepararFormulario()
		{
			// Without a document there are no lines to bind and no header to read, so the grid
			// keeps whatever columns it already has and none of the index fields are set.
			if (_oDocumento == null)
			{
				return;
			}
			// In conversion into a sale the present option is hidden. Several columns below are
			// also hidden or made read-only in this mode, so the dialog only reviews the lines
			// there.
			if (_lConvertirEnVenta)
			{
				chkOpPresentar.Visible = false;
			}
			// The label, the total box and the per-line transfer amount column all follow
			// llVisibleImporte together. The total box is read-only, so it only shows a figure and
			// never takes typed input.
			lblImporte.Visible = llVisibleImporte;
			ewTxtImporte1.Visible = llVisibleImporte;
			ewTxtImporte1._ReadOnly = true;
			// Reset before the check so that a non-order origin, conversion into a sale, or a null
			// header all leave the flag false instead of carrying over an earlier value.
			_lIvaIncluido = false;
			if ((_TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoVenta || _TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoCompra) && !_lConvertirEnVenta && _oDocumento._Cabecera != null)
			{
				// The header is read through dynamic, so _IvaInc is resolved at run time. A header
				// type without that member fails here rather than at compile time.
				dynamic oCabecera = _oDocumento._Cabecera;
				_lIvaIncluido = oCabecera._IvaInc;
			}
			// AutoGenerateColumns is off, so only the columns defined below appear even though the
			// bound line objects may expose more properties. Blocking row add and delete keeps
			// every grid row tied to an existing document line, which the row indexes used further
			// down depend on.
			ewgridDetalle.AutoGenerateColumns = false;
			ewgridDetalle.RowHeadersVisible = false;
			ewgridDetalle.AllowUserToAddRows = false;
			ewgridDetalle.AllowUserToDeleteRows = false;
			// The box title comes from a global setting, except in the EsUnTorbetro case where it is
			// fixed; it is reused in several headers below, such as the served boxes and the
			// transfer boxes.
			string cTituloCajas = (EsUnTorbetro ? "Nº agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas")).Trim());
			// The units title is reused in the units, served units and units-to-transfer headers
			// and tooltips, so changing the global setting relabels all three consistently.
			string cTituloUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();
			// The selection checkbox is added first, so it is column 0. Its index is still looked
			// up by name later, like every other column.
			using (ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn = new ewDataGridViewCheckBoxColumn())
			{
				ewDataGridViewCheckBoxColumn.Name = NomColsLinea._TraspasarLinea.ToString();
				ewDataGridViewCheckBoxColumn.HeaderText = "Sel.";
				ewDataGridViewCheckBoxColumn.ValueType = typeof(bool);
				ewDataGridViewCheckBoxColumn.Visible = true;
				ewDataGridViewCheckBoxColumn._NoParar = true;
				ewDataGridViewCheckBoxColumn.Width = 50;
				ewDataGridViewCheckBoxColumn.ToolTipText = "Sirve para seleccionar los elementos con los que operar";
				ewgridDetalle.Columns.Add(ewDataGridViewCheckBoxColumn);
			}
			// Article code is read-only; only the transfer quantity columns further on are left
			// editable.
			using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = NomColsLinea._Articulo.ToString();
				ewDataGridViewTextBoxColumn.HeaderText = "Artículo";
				ewDataGridViewTextBoxColumn.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn.Width = 100;
				ewDataGridViewTextBoxColumn.Visible = true;
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				ewDataGridViewTextBoxColumn.ToolTipText = "Código del artículo";
				ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			// This is the only column that fills the spare width. The minimum of 300 is larger
			// than its width of 200, so it never shrinks below 300 when the grid is narrow.
			using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = NomColsLinea._Definicion.ToString();
				ewDataGridViewTextBoxColumn.HeaderText = "Definición";
				ewDataGridViewTextBoxColumn.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn.Width = 200;
				ewDataGridViewTextBoxColumn.Visible = true;
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				ewDataGridViewTextBoxColumn.ToolTipText = "Definición del artículo";
				ewDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
				ewDataGridViewTextBoxColumn.MinimumWidth = 300;
				ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			// Size and colour columns exist only when the wl_color setting is on. When they are
			// added, every later column shifts two positions to the right, which is why all
			// indices are looked up by name afterwards instead of being fixed numbers.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
			{
				using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
				{
					ewDataGridViewTextBoxColumn.Name = NomColsLinea._Talla.ToString();
					ewDataGridViewTextBoxColumn.HeaderText = "Talla";
					ewDataGridViewTextBoxColumn.ValueType = typeof(string);
					ewDataGridViewTextBoxColumn.Width = 50;
					ewDataGridViewTextBoxColumn.Visible = true;
					ewDataGridViewTextBoxColumn._NoParar = true;
					ewDataGridViewTextBoxColumn.ReadOnly = true;
					ewDataGridViewTextBoxColumn.ToolTipText = "Talla";
					ewDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
				}
				using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
				{
					ewDataGridViewTextBoxColumn.Name = NomColsLinea._Color.ToString();
					ewDataGridViewTextBoxColumn.HeaderText = "Color";
					ewDataGridViewTextBoxColumn.ValueType = typeof(string);
					ewDataGridViewTextBoxColumn.Width = 50;
					ewDataGridViewTextBoxColumn.Visible = true;
					ewDataGridViewTextBoxColumn._NoParar = true;
					ewDataGridViewTextBoxColumn.ReadOnly = true;
					ewDataGridViewTextBoxColumn.ToolTipText = "Color";
					ewDataGridViewTextBoxColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
					ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
				}
			}
			// The order's weight shows only when the installation works with weight. Its display
			// format, decimals and allowed range all come from the weight mask, so a mask with two
			// decimals shows 12.5 as 12.50.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Peso.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Peso";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 70;
				dataGridViewNumericUpDownColumn.Visible = TrabajaConPeso;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Peso del pedido";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraPeso._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraPeso._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraPeso._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The per-unit weight ratio is always created so its index can be cached, but it is
			// only visible with llVerTodo.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._RatioPesoUnidades.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Peso unitario";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 100;
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Ratio de peso de las unidades";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Weight to transfer shows only when working with weight outside sale conversion. For
			// example, TrabajaConPeso true with _lConvertirEnVenta true hides it. _NoParar follows
			// !TrabajaConPeso, and ReadOnly is left at its default.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Traspasar_Peso.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Traspaso Peso";
				dataGridViewNumericUpDownColumn.ValueType = typeof(string);
				dataGridViewNumericUpDownColumn.Width = 75;
				dataGridViewNumericUpDownColumn.Visible = TrabajaConPeso && !_lConvertirEnVenta;
				dataGridViewNumericUpDownColumn._NoParar = !TrabajaConPeso;
				dataGridViewNumericUpDownColumn.ToolTipText = "Peso a traspasar";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraPeso._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraPeso._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraPeso._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The grouping column is added only for EsUnTorbetro with boxes; no index is stored for
			// it, so nothing below depends on it existing.
			if (EsUnTorbetro && TrabajaConCajas)
			{
				using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
				{
					ewDataGridViewTextBoxColumn.Name = NomColsLinea._Agrupacion.ToString();
					ewDataGridViewTextBoxColumn.ValueType = typeof(string);
					ewDataGridViewTextBoxColumn.HeaderText = "Agrupación";
					ewDataGridViewTextBoxColumn.MaxInputLength = 10;
					ewDataGridViewTextBoxColumn.Width = 80;
					ewDataGridViewTextBoxColumn._NoParar = true;
					ewDataGridViewTextBoxColumn.ReadOnly = true;
					ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
				}
			}
			// The box count of the order uses cTituloCajas as its header, so in the EsUnTorbetro
			// case it reads as the grouping number. It is visible only when the installation works
			// with boxes.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Cajas.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = cTituloCajas;
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 70;
				dataGridViewNumericUpDownColumn.Visible = TrabajaConCajas;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = cTituloCajas + " del pedido";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraCajas._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._RatioUnidadesCaja.ToString();
				// The header and tooltip switch to grouping wording in the EsUnTorbetro case,
				// matching the fixed title chosen for cTituloCajas.
				dataGridViewNumericUpDownColumn.HeaderText = (EsUnTorbetro ? "Uds. agrup." : "Uds./Caja");
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 85;
				dataGridViewNumericUpDownColumn.Visible = false;
				// In the EsUnTorbetro case with boxes the units-per-grouping ratio is always shown,
				// since that is how the grouping column is read; otherwise it shows only with
				// llVerTodo.
				if (llVerTodo || (EsUnTorbetro && TrabajaConCajas))
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = (EsUnTorbetro ? "Unidades agrupación del pedido" : "Ratio de unidades por caja del pedido");
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Remaining units is a read-only helper column shown only with llVerTodo. Like the
			// other hidden columns, it still exists so its index can be cached.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._RestoUnidades.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Resto Uds";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 85;
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Resto unidades";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Ordered units are always visible. Unlike most numeric columns here, only the display
			// format is set from the units mask; decimals, range and increment are left unset.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Unidades.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = cTituloUnidades;
				dataGridViewNumericUpDownColumn.Width = 80;
				dataGridViewNumericUpDownColumn.Visible = true;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = cTituloUnidades + " del artículo en el pedido";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Served boxes are shown only when boxes are in use and the dialog is not converting
			// into a sale. The header is built from the box title, for example the box title
			// followed by "servidas".
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._CajaServ.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = cTituloCajas + " servidas";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.Width = 80;
				dataGridViewNumericUpDownColumn.Visible = TrabajaConCajas && !_lConvertirEnVenta;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = cTituloCajas + " servidas del pedido";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Already transferred units are hidden during conversion into a sale and shown in
			// every other mode.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Servidas.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = cTituloUnidades + " servidas";
				dataGridViewNumericUpDownColumn.Width = 80;
				dataGridViewNumericUpDownColumn.Visible = !_lConvertirEnVenta;
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = cTituloUnidades + " ya traspasadas";
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Boxes to transfer are visible when boxes are in use or when llVerTodo is on. For
			// example, TrabajaConCajas false with llVerTodo true still shows the column.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Traspasar_Cajas.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Traspaso " + cTituloCajas;
				dataGridViewNumericUpDownColumn.Width = 80;
				dataGridViewNumericUpDownColumn.Visible = TrabajaConCajas;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				// Editable except in conversion into a sale, where the quantities are fixed.
				// _NoParar is false here, as it is on the units to transfer and the transfer
				// amount columns.
				dataGridViewNumericUpDownColumn.ReadOnly = _lConvertirEnVenta;
				dataGridViewNumericUpDownColumn._NoParar = false;
				dataGridViewNumericUpDownColumn.ToolTipText = "Cantidad a traspasar";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Units to transfer are always visible, and editable unless converting into a sale.
			// Range and decimals come from the units mask, the same as the box transfer column.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Traspasar_Unidades.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Traspaso " + cTituloUnidades;
				dataGridViewNumericUpDownColumn.Width = 80;
				dataGridViewNumericUpDownColumn.Visible = true;
				dataGridViewNumericUpDownColumn.ReadOnly = _lConvertirEnVenta;
				dataGridViewNumericUpDownColumn._NoParar = false;
				dataGridViewNumericUpDownColumn.ToolTipText = cTituloUnidades + " a traspasar";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
				dataGridViewNumericUpDownColumn.DecimalPlaces = loMascaraUnidades._Num_Decimales;
				dataGridViewNumericUpDownColumn.Maximum = loMascaraUnidades._Rango_Max;
				dataGridViewNumericUpDownColumn.Minimum = loMascaraUnidades._Rango_Min;
				dataGridViewNumericUpDownColumn.Increment = decimal.One;
				dataGridViewNumericUpDownColumn.ThousandsSeparator = false;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The header is chosen in priority order: currency first, then VAT-included, then
			// plain. With both _UsarDivisa and _lIvaIncluido true, the currency header wins. The
			// same order decides which source amount column _nIndexColImporte points to further
			// down.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._ImporteTraspaso.ToString();
				if (_UsarDivisa)
				{
					dataGridViewNumericUpDownColumn.HeaderText = "Importe " + ObtenerSimboloDivisa();
					dataGridViewNumericUpDownColumn.Width = 90;
					dataGridViewNumericUpDownColumn.ToolTipText = "Importe del traspaso en divisa";
				}
				else if (_lIvaIncluido)
				{
					dataGridViewNumericUpDownColumn.HeaderText = "Importe " + _cTituloIva;
					dataGridViewNumericUpDownColumn.Width = 90;
					dataGridViewNumericUpDownColumn.ToolTipText = "Importe " + _cTituloIva + " del traspaso";
				}
				else
				{
					dataGridViewNumericUpDownColumn.HeaderText = "Importe";
					dataGridViewNumericUpDownColumn.Width = 80;
					dataGridViewNumericUpDownColumn.ToolTipText = "Importe del traspaso";
				}
				// The transfer amount column follows llVisibleImporte like the total box, and
				// stays read-only in every mode.
				dataGridViewNumericUpDownColumn.Visible = llVisibleImporte;
				dataGridViewNumericUpDownColumn._NoParar = false;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Location is shown to every user and is read-only.
			using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = NomColsLinea._Localizacion.ToString();
				ewDataGridViewTextBoxColumn.HeaderText = "Localización";
				ewDataGridViewTextBoxColumn.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn.Width = 100;
				ewDataGridViewTextBoxColumn.Visible = true;
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				ewDataGridViewTextBoxColumn.ToolTipText = "Localización del artículo";
				ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			// The line number is typed as int, unlike the decimal quantity columns, and is visible
			// only with llVerTodo.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Linea.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Linia";
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ValueType = typeof(int);
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The order's amount without VAT is always created, because it is the fallback source
			// for _nIndexColImporte when neither currency nor VAT-included applies.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._Importe.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Importe Pedido";
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Importe de las unidades del pedido";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The currency amount column is created even when _UsarDivisa is off, so its header
			// still calls ObtenerSimboloDivisa in every mode.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._ImporteDivisa.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Importe " + ObtenerSimboloDivisa();
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Importe de las unidades en divisa";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The VAT-inclusive amount exists only for order origins. The later lookup of this
			// column is guarded by the same origin check, so it is never searched for when absent.
			if ((_TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoVenta || _TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoCompra))
			{
				using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
				{
					dataGridViewNumericUpDownColumn.Name = NomColsLinea._ImporteIVA.ToString();
					dataGridViewNumericUpDownColumn.HeaderText = "Importe " + _cTituloIva + " Pedido";
					dataGridViewNumericUpDownColumn.Visible = false;
					if (llVerTodo)
					{
						dataGridViewNumericUpDownColumn.Visible = true;
					}
					dataGridViewNumericUpDownColumn._NoParar = true;
					dataGridViewNumericUpDownColumn.ReadOnly = true;
					dataGridViewNumericUpDownColumn.ToolTipText = "Importe con " + _cTituloIva + " de las unidades del pedido";
					dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
					dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
					ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
				}
			}
			// VAT type is a hidden, read-only helper column; the _cTituloIva text is used in both
			// its header and its tooltip.
			using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = NomColsLinea._TipoIva.ToString();
				ewDataGridViewTextBoxColumn.HeaderText = "Tipo " + _cTituloIva;
				ewDataGridViewTextBoxColumn.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn.Visible = false;
				if (llVerTodo)
				{
					ewDataGridViewTextBoxColumn.Visible = true;
				}
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				ewDataGridViewTextBoxColumn.ToolTipText = "Tipo de " + _cTituloIva;
				ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			// Work unit is kept as a hidden text column, visible only with llVerTodo.
			using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
			{
				ewDataGridViewTextBoxColumn.Name = NomColsLinea._UdsTrabajo.ToString();
				ewDataGridViewTextBoxColumn.HeaderText = "Unidad de trabajo";
				ewDataGridViewTextBoxColumn.ValueType = typeof(string);
				ewDataGridViewTextBoxColumn.Visible = false;
				if (llVerTodo)
				{
					ewDataGridViewTextBoxColumn.Visible = true;
				}
				ewDataGridViewTextBoxColumn._NoParar = true;
				ewDataGridViewTextBoxColumn.ReadOnly = true;
				ewDataGridViewTextBoxColumn.ToolTipText = "Unidad de trabajo del artículo";
				ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
			}
			// The maximum box and unit limits per line are read-only, hidden unless llVerTodo is
			// on, and formatted with the amount mask.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._TraspasoMaximoCajas.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Traspaso máximo cajas";
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Cantidad máxima a traspasar";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._TraspasoMaximoUnidades.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Traspaso máximo unidades";
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Cantidad máxima a traspasar";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// Excess over the maximum transfer is another read-only helper column; its index is
			// cached below as _nIndexColExceso.
			using (DataGridViewNumericUpDownColumn dataGridViewNumericUpDownColumn = new DataGridViewNumericUpDownColumn())
			{
				dataGridViewNumericUpDownColumn.Name = NomColsLinea._ExcesoTraspaso.ToString();
				dataGridViewNumericUpDownColumn.HeaderText = "Exceso";
				dataGridViewNumericUpDownColumn.Visible = false;
				if (llVerTodo)
				{
					dataGridViewNumericUpDownColumn.Visible = true;
				}
				dataGridViewNumericUpDownColumn._NoParar = true;
				dataGridViewNumericUpDownColumn.ReadOnly = true;
				dataGridViewNumericUpDownColumn.ToolTipText = "Exceso del máximo a traspasar";
				dataGridViewNumericUpDownColumn.ValueType = typeof(decimal);
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				dataGridViewNumericUpDownColumn.DefaultCellStyle.Format = loMascaraImport._Mascara_Net;
				ewgridDetalle.Columns.Add(dataGridViewNumericUpDownColumn);
			}
			// The sale delivery-note column exists only in conversion into a sale, and its index
			// lookup below is under the same condition.
			if (_lConvertirEnVenta)
			{
				using (ewDataGridViewTextBoxColumn ewDataGridViewTextBoxColumn = new ewDataGridViewTextBoxColumn())
				{
					ewDataGridViewTextBoxColumn.Name = NomColsLinea._AlbaranVenta.ToString();
					ewDataGridViewTextBoxColumn.HeaderText = "Albarán venta";
					ewDataGridViewTextBoxColumn.ValueType = typeof(string);
					ewDataGridViewTextBoxColumn.Width = 200;
					ewDataGridViewTextBoxColumn.Visible = false;
					if (llVerTodo)
					{
						ewDataGridViewTextBoxColumn.Visible = true;
					}
					ewDataGridViewTextBoxColumn._NoParar = true;
					ewDataGridViewTextBoxColumn.ReadOnly = true;
					ewDataGridViewTextBoxColumn.ToolTipText = "Albarán venta";
					ewDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					ewgridDetalle.Columns.Add(ewDataGridViewTextBoxColumn);
				}
			}
			// Binding happens only after all columns exist. Each column is then matched to a line
			// property through its DataPropertyName.
			ewgridDetalle.DataSource = _oDocumento._Lineas;
			// Each column's data property is its own name. A NomColsLinea member therefore has to
			// match a property of the line objects, or that column shows no values.
			foreach (DataGridViewColumn add in ewgridDetalle.Columns)
			{
				add.DataPropertyName = add.Name;
			}
			// Runs after binding and before any index is cached.
			AddonsVincularGridTraspaso();
			// The size and colour lookups repeat the wl_color check used when the columns were
			// created. Without this guard the lookup would return null for a missing column and
			// fail on .Index.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
			{
				_nIndexColTalla = ewgridDetalle.Columns[NomColsLinea._Talla.ToString()].Index;
				_nIndexColColor = ewgridDetalle.Columns[NomColsLinea._Color.ToString()].Index;
			}
			// These columns are created in every mode, so their lookups need no guard. The indices
			// reflect whichever optional columns were inserted earlier.
			_nIndexColUnidades = ewgridDetalle.Columns[NomColsLinea._Unidades.ToString()].Index;
			_nIndexColServidas = ewgridDetalle.Columns[NomColsLinea._Servidas.ToString()].Index;
			_nIndexColUnidadesTraspaso = ewgridDetalle.Columns[NomColsLinea._Traspasar_Unidades.ToString()].Index;
			_nIndexColSeleccionada = ewgridDetalle.Columns[NomColsLinea._TraspasarLinea.ToString()].Index;
			// Currency takes priority, then the VAT-inclusive column for order origins when VAT is
			// included, otherwise the plain amount.
			if (_UsarDivisa)
			{
				_nIndexColImporte = ewgridDetalle.Columns[NomColsLinea._ImporteDivisa.ToString()].Index;
			}
			else if ((_TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoVenta || _TipoDocOrigen == brinoria.docsven.eTipoDocumento.PedidoCompra) && _lIvaIncluido)
			{
				_nIndexColImporte = ewgridDetalle.Columns[NomColsLinea._ImporteIVA.ToString()].Index;
			}
			else
			{
				_nIndexColImporte = ewgridDetalle.Columns[NomColsLinea._Importe.ToString()].Index;
			}
			_nIndexColImporteTraspaso = ewgridDetalle.Columns[NomColsLinea._ImporteTraspaso.ToString()].Index;
			_nIndexColArticulo = ewgridDetalle.Columns[NomColsLinea._Articulo.ToString()].Index;
			_nIndexColPeso = ewgridDetalle.Columns[NomColsLinea._Peso.ToString()].Index;
			_nIndexColPesoTraspaso = ewgridDetalle.Columns[NomColsLinea._Traspasar_Peso.ToString()].Index;
			_nIndexColRatioPeso = ewgridDetalle.Columns[NomColsLinea._RatioPesoUnidades.ToString()].Index;
			_nIndexColCajas = ewgridDetalle.Columns[NomColsLinea._Cajas.ToString()].Index;
			_nIndexColCajasTraspaso = ewgridDetalle.Columns[NomColsLinea._Traspasar_Cajas.ToString()].Index;
			_nIndexColRatioCajas = ewgridDetalle.Columns[NomColsLinea._RatioUnidadesCaja.ToString()].Index;
			_nIndexColCajasServidas = ewgridDetalle.Columns[NomColsLinea._CajaServ.ToString()].Index;
			_nIndexColUnidadTrabajo = ewgridDetalle.Columns[NomColsLinea._UdsTrabajo.ToString()].Index;
			_nIndexColMaximoCajas = ewgridDetalle.Columns[NomColsLinea._TraspasoMaximoCajas.ToString()].Index;
			_nIndexColExceso = ewgridDetalle.Columns[NomColsLinea._ExcesoTraspaso.ToString()].Index;
			// Guarded by the same condition that created the delivery-note column;
			// _nIndexColAlbaranVenta is not assigned in other modes.
			if (_lConvertirEnVenta)
			{
				_nIndexColAlbaranVenta = ewgridDetalle.Columns[NomColsLinea._AlbaranVenta.ToString()].Index;
			}
			_nIndexColMaximoUnidades = ewgridDetalle.Columns[NomColsLinea._TraspasoMaximoUnidades.ToString()].Index;
			_nIndexColRestoUnidades = ewgridDetalle.Columns[NomColsLinea._RestoUnidades.ToString()].Index;
			// Reads the first row's colour as the default; an empty grid has no row 0, so it
			// falls back to an empty colour.
			_oColorPerDefecte = (ewgridDetalle.Rows.Count > 0 ? ewgridDetalle.Rows[0].DefaultCellStyle.BackColor : Color.Empty);
			brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales tipos_Visuales;
			bool flag;
			// Touch mode doubles the row height, for example from 20 to 40, and switches the code
			// boxes to the hybrid visual type. Standard mode keeps the height and uses the
			// standard type.
			if (_TipoFormulario == _TiposFormulario.Tactil)
			{
				tipos_Visuales = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Hibrido;
				flag = true;
				ewgridDetalle._AlturaFila *= 2;
				ewtxtNumAlb._Tactil = true;
			}
			else
			{
				tipos_Visuales = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
				flag = false;
				ewtxtNumAlb._Tactil = false;
			}
			// The touch flag and visual type are applied only to controls enabled in
			// _ConfTraspaso; disabled controls keep their existing settings.
			if (_ConfTraspaso._Control_Operario)
			{
				txtOperario1._Tactil = flag;
				txtOperario1._Tipo_Visual = tipos_Visuales;
			}
			if (_ConfTraspaso._Control_Almacen)
			{
				txtAlmacen1._Tactil = flag;
				txtAlmacen1._Tipo_Visual = tipos_Visuales;
			}
			if (_ConfTraspaso._Control_Vendedor)
			{
				txtVendedor1._Tactil = flag;
				txtVendedor1._Tipo_Visual = tipos_Visuales;
			}
			if (_ConfTraspaso._Control_FormaPago)
			{
				txtFormaPago1._Tactil = flag;
				txtFormaPago1._Tipo_Visual = tipos_Visuales;
			}
			if (_ConfTraspaso._Control_TraspSoloUnidStock)
			{
				txtAlmacenStock._Tactil = flag;
				txtAlmacenStock._Tipo_Visual = tipos_Visuales;
			}
			// These helpers run after binding and after every index field is assigned.
			calcularColumnasAuxiliares();
			_BloquearCompletos();
			_MarcarUnidades();
			_MarcarComentarios();
			// Each detail line's _IndiceLinea is used directly as a grid row index, so it must
			// match that line's row position. The row is locked both through the grid's ReadOnly
			// property and through establecerReadOnlyFilaA.
			if (_oTraspaso._ContieneLineasConDetalle())
			{
				_oTraspaso._ObtenerLineasDetalle().ForEach(delegate(OperacionTraspasoLinea lolineaDetalle)
				{
					ewgridDetalle.Rows[lolineaDetalle._IndiceLinea].ReadOnly = true;
					establecerReadOnlyFilaA(lolineaDetalle._IndiceLinea, tlReadOnly: true);
				});
			}
			// In sale conversion without currency, the second tab page is removed, so the tab
			// control must have at least two pages at this point.
			if (_lConvertirEnVenta && !_UsarDivisa)
			{
				ewtabcontrol1.TabPages.Remove(ewtabcontrol1.TabPages[1]);
			}
			MaximizeBox = true;
			MinimizeBox = true;
			// For sale documents the expand icon is set and the button is clicked in code, so its
			// click handler runs now. Other documents only get the collapse icon.
			if (EsUnDocumentoDeVenta())
			{
				btOpciones.Image = brinoria.images.Properties.Resources.expand_16;
				btOpciones.PerformClick();
			}
			else
			{
				btOpciones.Image = brinoria.images.Properties.Resources.collapse_16;
			}
			// Both heights are captured after the options button may have been clicked, so they
			// record the layout as it stands after that toggle.
			_nAltoFormOriginal = Height;
			_nAltoRecuadroLinOriginal = ewPanelTituloLin.Height;
			// A fixed minimum window size of 948 by 606 pixels stops the window being shrunk below
			// that.
			MinimumSize = new Size(948, 606);
			// The lot and serial assignment button shows when the installation uses either lots or
			// serial numbers.
			btConsultarAsignacion.Visible = InstalacionConLotes() || IntalacionConSeries();
			btConsultarAsignacion.Image = brinoria.images.Properties.Resources.codebar;
			// The status bar is set to auto-size with a bottom margin of 15 and the same back
			// colour as the header panel, then hidden.
			_oStatusBar.SizingGrip = false;
			_oStatusBar.AutoSize = true;
			_oStatusBar.Margin = new Padding(0, 0, 0, 15);
			_oStatusBar.BackColor = _oFlowDatosCabecera.BackColor;
			_oStatusBar.Visible = false;
		}
	}
}
