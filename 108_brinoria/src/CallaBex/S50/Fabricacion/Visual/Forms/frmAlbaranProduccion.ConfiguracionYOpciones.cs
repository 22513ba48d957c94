/*
 * Prepares the production delivery note form and answers its header, grid and toolbar events.
 * _Configurar_Documento runs the base setup, chooses button images, attaches handlers to header
 * fields, the lines grid and the toolbar, and hides optional buttons while sliding later ones
 * left. The other handlers use the albaranProduccion document and the form flags (_lPeso, _lColor,
 * _lConPartes and the lot and series settings) to decide which inputs can be edited. The options
 * button opens a two-item menu: one item shows the article's price tariffs in a read-only dialog
 * and the other prints labels.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using brinoria.botones.Clases;
using brinoria.articulo;
using brinoria.formul;
using brinoria.objetos;
using brinoria.txtbox;
using System.Collections.Generic;
using CallaBex.S50.Fabricacion.Negocio.Documentos;


namespace CallaBex.S50.Fabricacion.Visual.Forms;

public partial class frmAlbaranProduccion : FormBaseDocumento
{
	protected override void _Configurar_Documento()
	{
		// The base setup runs first, so the fields and buttons adjusted below already exist in
		// their base state.
		base._Configurar_Documento();
		int num = 0;
		// The observations button shows a second icon when the document has non-blank
		// observations, and the first icon when it has none or there is no document.
		if (_oDocumento != null && !string.IsNullOrWhiteSpace(Convert.ToString(_oDocumento._Observa)))
		{
			btObserva.Image = brinoria.images.Properties.Resources.doc_observa_2;
		}
		else
		{
			btObserva.Image = brinoria.images.Properties.Resources.doc_observa_1;
		}
		if (albaranProduccion != null)
		{
			// The open and close state is refreshed only when a production note is loaded.
			refrescarAbrirCerrar();
		}
		_RemoveEvent(lbEnUso, "EventMouseClick");
		lbEnUso.MouseClick += lbEnUso_MouseClick;
		ewtextboxNumero.KeyPress += ewtextboxNumero_KeyPress;
		btNuevo.Click += btNuevo_Click;
		txtArticulo.Validated += TxtArticulo_Validated;
		txtTalla.Validated += TxtTalla_Validated;
		txtColor.Validated += TxtColor_Validated;
		txtTalla._Browser_Click_Before += TxtTalla__Browser_Click_Before;
		txtColor._Browser_Click_Before += TxtColor__Browser_Click_Before;
		txtArticulo._Codigo_Cambiado_Before_Extended += TxtArticulo__Codigo_Cambiado_Before_Extended;
		txtAlmacen.Validated += TxtAlmacen_Validated;
		ewnumericupdownEntrada.ValueChanged += EwnumericupdownEntrada_ValueChanged;
		btConsultarAsignacion.Click += BtConsultarAsignacion_Click;
		mantegridLinies._Grid.CellValueChanged += _Grid_CellValueChanged;
		mantegridLinies._Grid.CurrentCellChanged += _Grid_CurrentCellChanged;
		mantegridLinies._Grid.CellValidating += _Grid_CellValidating;
		mantegridLinies._Grid.CellClick += _Grid_CellClick;
		mantegridLinies._CellValidating += MantegridLinies__CellValidating;
		mantegridLinies._BeforeColChange += MantegridLinies__BeforeColChange;
		mantegridLinies._RowPrePaint += MantegridLinies__RowPrePaint;
		btAbrirCerrar.Image = brinoria.images.Properties.Resources._32_produccion_lock;
		btProducciones.Image = brinoria.images.Properties.Resources._32_produccion_capture;
		btOpciones.Image = brinoria.images.Properties.Resources.settings;
		btPartesCostes.Image = brinoria.images.Properties.Resources.partescostes;
		btPartesCostes.Visible = _lConPartes;
		// num adds 73 pixels for each hidden button so that later buttons close the gap. With no
		// parts but with lots, btPropiedad and btComponentes each move 73 pixels left. With
		// neither parts nor lots or series, btComponentes moves 146 pixels.
		btPartesCostes.Left -= num;
		num += (_lConPartes ? 0 : 73);
		btPropiedad.Visible = instalacionConLotes || instalacionConSeries;
		btPropiedad.Image = brinoria.images.Properties.Resources.codigos_barras;
		btPropiedad.Left -= num;
		num += ((instalacionConLotes || instalacionConSeries) ? 0 : 73);
		btComponentes.Visible = _lUtilizarPrevistas;
		btComponentes.Image = brinoria.images.Properties.Resources.icon_change_32x32;
		btComponentes.Left -= num;
		num += (_lUtilizarPrevistas ? 0 : 73);
		btConsultarAsignacion.Visible = instalacionConSeries || instalacionConLotes;
		btConsultarAsignacion.Image = brinoria.images.Properties.Resources.codebar;
		btProducciones.Click += BtProducciones_Click;
		btOpciones.Click += BtOpciones_Click;
		btPropiedad.Click += BtPropiedad_Click;
		btAbrirCerrar.Click += BtAcabada_Click;
		btComponentes.Click += BtComponentes_Click;
		btPartesCostes.Click += BtPartesCostes_Click;
		ewTxtCosteEstructura.ValueChanged += EwTxtCosteEstructura_ValueChanged;
		// The detail label is moved from the inner lines panel to the lines tab page and brought
		// to the front so it draws above that tab's other controls.
		ewpanelLineasInterior.Controls.Remove(labelProduccionDetalle);
		tabPageLineas.Controls.Add(labelProduccionDetalle);
		labelProduccionDetalle.BringToFront();
		// The parts tab is removed only when parts are off and the tab is still present.
		if (!_lConPartes && ewtabcontrolLineas.TabPages.Contains(tabPagePartes))
		{
			ewtabcontrolLineas.TabPages.Remove(tabPagePartes);
		}
		configurarSellos();
	}

	private void _Grid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		// The weight column is first made read-only, then opened again only if the current row's
		// article has _Con_Peso. The row comes from CurrentCell and indexes _Detalle._Items
		// directly, so grid rows must match detail items one to one.
		if (_lPeso && _Documento != null && e.ColumnIndex == mantegridLinies._Grid.Columns["_Peso"].Index)
		{
			mantegridLinies._Grid.Columns["_Peso"].ReadOnly = true;
			if (((Articulo)_oDocumento._Detalle._Items[mantegridLinies._Grid.CurrentCell.RowIndex]._oArticulo)._Con_Peso)
			{
				mantegridLinies._Grid.Columns["_Peso"].ReadOnly = false;
			}
		}
	}

	private void TxtArticulo_Validated(object sender, EventArgs e)
	{
		// Size and colour are enabled only when the colour option is on and the article uses sizes
		// and colours. Weight is enabled only when the weight option is on and the article has
		// weight. Both labels are then refreshed, and the detail label receives null.
		if (albaranProduccion._oArticulo != null)
		{
			txtTalla.Enabled = _lColor && albaranProduccion._oArticulo._Con_TallasyColores;
			txtColor.Enabled = _lColor && albaranProduccion._oArticulo._Con_TallasyColores;
			ewnumericupdownPeso.Enabled = _lPeso && albaranProduccion._oArticulo._Con_Peso;
			actualizarLabelProduccionCabecera();
			actualizarLabelProduccionDetalle(null);
		}
	}

	private bool AlbaranProduccion_DisplayMessageArticuloBaja(string message, string title)
	{
		// Returns true only when the user picks Yes. Button2 (No) is the default, so pressing
		// Enter declines.
		return brinoria.functions.FUNCTIONS._MessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, null) == DialogResult.Yes;
	}

	private void BtOpciones_Click(object sender, EventArgs e)
	{
		// Both menu entries need an article, so nothing is shown until one is entered.
		if (string.IsNullOrWhiteSpace(albaranProduccion._Articulo))
		{
			_MessageBox("Se debe informar primero el artículo a producir.", "Albarán de producción", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			return;
		}
		ewcontextmenustrip ewcontextmenustrip = new ewcontextmenustrip();
		// num holds the index of the item just added, so each Click handler attaches to its own
		// entry: tariffs at 0 and labels at 1.
		int num = 0;
		ewcontextmenustrip.Items.Clear();
		ewcontextmenustrip.Items.Add("Tarifas del artículo a producir");
		ewcontextmenustrip.Items[num].Click += InformacionPVP_Click;
		num++;
		ewcontextmenustrip.Items.Add("Imprimir etiquetas");
		ewcontextmenustrip.Items[num].Click += EtiquetasLotes_Click;
		ewcontextmenustrip.Show(Cursor.Position.X, Cursor.Position.Y);
	}

	private void EtiquetasLotes_Click(object sender, EventArgs e)
	{
		// A label-printing button is created for the current note and clicked in code, so its own
		// click logic does the printing.
		new btEtiquetasArticulo
		{
			_Documento = albaranProduccion,
			_DocLinea = (albaranProduccion)
		}.PerformClick();
	}

	private void InformacionPVP_Click(object sender, EventArgs e)
	{
		Seleccionar seleccionar = new Seleccionar();
		DataTable dataTable = new DataTable();
		// When _PreciosDistintos is 0, the general price list is shown without its TCP and date
		// columns. Otherwise the size-and-colour prices are filtered to the note's current size
		// and colour.
		if (albaranProduccion._oArticulo._PreciosDistintos == 0)
		{
			dataTable = albaranProduccion._oArticulo._Precios._ToDataTable();
			dataTable.Columns["_Margen"].Caption = "Margen (%)";
			dataTable.Columns.Remove("_TCP");
			dataTable.Columns.Remove("_Fecha_ini");
			dataTable.Columns.Remove("_Fecha_fin");
		}
		else
		{
			// An empty table with the same columns is used when no row matches the size and colour.
			DataTable preciosTyC = albaranProduccion._oArticulo._PreciosTyC._ToDataTable();
			DataRow[] filasTyC = preciosTyC.Select("_Talla = '" + albaranProduccion._Talla + "' AND _Color = '" + albaranProduccion._Color + "'");
			dataTable = filasTyC.Length > 0 ? filasTyC.CopyToDataTable() : preciosTyC.Clone();
			dataTable.Columns["_Talla"].Caption = "Talla";
			dataTable.Columns["_Color"].Caption = "Color";
		}
		dataTable.Columns["_Tarifa"].Caption = "Base Tarifa datos";
		dataTable.Columns["_Nombre"].Caption = "Nombre";
		dataTable.Columns["_DesTipoCalc"].Caption = "Cálculo precios";
		dataTable.Columns["_Moneda"].Caption = "Divisa";
		dataTable.Columns["_Pvp"].Caption = "Precio";
		// These four columns are removed only if present, because the two source tables can
		// differ. The removals that follow are unconditional, so those columns must exist in both
		// tables, or DataColumnCollection.Remove throws ArgumentException.
		if (dataTable.Columns.Contains("_Com_estado"))
		{
			dataTable.Columns.Remove("_Com_estado");
		}
		if (dataTable.Columns.Contains("_Com_fecha"))
		{
			dataTable.Columns.Remove("_Com_fecha");
		}
		if (dataTable.Columns.Contains("_Com_ini"))
		{
			dataTable.Columns.Remove("_Com_ini");
		}
		if (dataTable.Columns.Contains("_Sucursal"))
		{
			dataTable.Columns.Remove("_Sucursal");
		}
		dataTable.Columns.Remove("_Articulo");
		dataTable.Columns.Remove("_TipoCalc");
		dataTable.Columns.Remove("_Decimales");
		dataTable.Columns.Remove("_PvpIVA");
		dataTable.Columns.Remove("_Guid");
		dataTable.Columns.Remove("_Importar");
		seleccionar._DataTable = dataTable;
		seleccionar._Titulo = "Tarifas del artículo a producir";
		// The dialog is display only: it has no accept button, the grid is read-only, and the
		// cancel button is relabelled as Close.
		seleccionar._Boto_Aceptar = false;
		seleccionar._Solo_lectura = true;
		seleccionar._Texto_Cancelar = "&Cerrar";
		seleccionar.ShowDialog();
	}

	private void MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
	{
		int rowIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
		mantegridLinies._Grid["_Articulo", rowIndex].Value?.ToString();
		// Column setup is run again each time the current grid column is about to change. tlOk is
		// not changed here.
		_Configurar_Columnas();
	}
}
