/*
 * Maintains budget templates in a WinForms screen. The template's lines appear in a grid; the
 * screen sets which cells can be edited as the user moves between columns and colours each row by
 * its kind. It also adds note lines and copies the template into the sales document it was opened
 * from. Assigning _ewMante reloads the template lines. OnLoad attaches those lines to the grid and
 * wires the grid events. The currency combo is bound to the template's _Divisa; changing it
 * reformats the price and amount columns. Capturing checks the document, compares document, tariff
 * and template currencies, then calls CapturarPlantillaADocumento.
 */
using brinoria.articulo;
using brinoria.docsven.UserControls;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.docsven.Forms
{
	public class frmPlantillasPresup : FormMante
	{
		/// <summary>
		/// Row styles keyed by name, filled in both constructors; Evento_Grid_RowPrePaint reads the
		/// "Comentario" entry for comment lines.
		/// </summary>
		private Dictionary<string, ewEstiloLineaVenta> estilo;

		private IContainer components;

		private Mantegrid mtgLineas;

		private ewbutton btnCapturar;

		private cmbDivisaVenta cmbDivisa;

		private ewlabel lblDivisa;

		/// <summary>
		/// The setter reloads the lines on every assignment, so a template passed to the second
		/// constructor gets its lines loaded just like a new one.
		/// </summary>
		public override ewMante _ewMante
		{
			get
			{
				return base._ewMante;
			}
			set
			{
				base._ewMante = value;
				((PlantillasPresup)_ewMante)._LoadLineas();
			}
		}

		private PlantillasPresup _oPlantilla => (PlantillasPresup)_ewMante;

		private ewbutton _btNotas = new ewbutton();

		private ewbutton _btCapturar = new ewbutton();

		/// <summary>
		/// Header for the box column: "Nº Agrup." when both wl_torbetro and wl_cajas are true,
		/// otherwise the trimmed wc_descajas variable, which has a default of "Cajas". It is read
		/// once, when the form instance is created.
		/// </summary>
		private string _cDesCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." : Convert.ToString(EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim();

		private string _cDesUnidades = Convert.ToString(EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

		/// <summary>
		/// Default currency code, used whenever the combo, the template or the client's tariff has
		/// no currency.
		/// </summary>
		private string _wcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

		public frmPlantillasPresup()
		{
			InitializeComponent();
			_ewMante = new PlantillasPresup();
			estilo = EstilosLineasVenta._EstilsLiniesVenda();
		}

		public frmPlantillasPresup(PlantillasPresup toPlantilla)
		{
			InitializeComponent();
			_ewMante = toPlantilla;
			estilo = EstilosLineasVenta._EstilsLiniesVenda();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (_ewMante != null)
			{
				PlantillasPresup.LineasPlantilla lineasPlantilla = _oPlantilla._Lineas;
				// The grid is attached only if the lines have none yet, so an existing grid link
				// is kept.
				if (lineasPlantilla._Grid == null)
				{
					lineasPlantilla._Grid = mtgLineas;
				}
			}
			if (mtgLineas._Grid != null)
			{
				mtgLineas._Grid.Columns["_Dto1"].HeaderText = "Dto. 1";
				mtgLineas._Grid.Columns["_Dto2"].HeaderText = "Dto. 2";
			}
			if (mtgLineas._Grid.Columns.Contains("_Unidades"))
			{
				mtgLineas._Grid.Columns["_Unidades"].HeaderText = _cDesUnidades;
			}
			if (mtgLineas._Grid.Columns.Contains("_Cajas"))
			{
				mtgLineas._Grid.Columns["_Cajas"].HeaderText = _cDesCajas;
			}
			if (mtgLineas._Grid.Columns.Contains("_Importe"))
			{
				mtgLineas._Grid.Columns["_Importe"].MinimumWidth = 100;
			}
			// The handlers are attached here rather than in InitializeComponent, after the grid
			// has its columns.
			mtgLineas._Grid.RowPrePaint += Evento_Grid_RowPrePaint;
			mtgLineas._ColChange += new Mantegrid._ColChange_Handler(Evento_Grid_ColChange);
			mtgLineas._BeforeColChange += new Mantegrid._BeforeColChange_Handler(Evento_Grid_BeforeColChange);
			// The designer button is hidden; capture is reached through the _btCapturar option
			// added in _AgregarBotonesOpciones, which calls the same handler.
			btnCapturar.Visible = false;
			// When wl_divisaventa is on, the combo is shown and an empty value is disallowed;
			// otherwise the template keeps whatever _Divisa it has.
			if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")))
			{
				cmbDivisa.Visible = true;
				cmbDivisa._Valor_Vacio = false;
			}
			else
			{
				cmbDivisa.Visible = false;
			}
		}

		protected override void _Binding()
		{
			base._Binding();
			// On a repeated binding pass, the existing binding is refreshed from the template
			// instead of being added again, because WinForms rejects a second binding for the same
			// property.
			if (cmbDivisa.DataBindings["_Codigo"] != null)
			{
				cmbDivisa.DataBindings[0].ReadValue();
			}
			else
			{
				cmbDivisa.DataBindings.Add("_Codigo", _ewMante, "_Divisa", true);
			}
			// A blank currency falls back to the default, e.g. a new template with no _Divisa
			// shows _wcMoneda.
			if (string.IsNullOrWhiteSpace(cmbDivisa._Codigo))
			{
				cmbDivisa._Codigo = _wcMoneda;
			}
		}

		/// <summary>
		/// Runs on column index 0 when the row has no article. It builds a temporary sales budget
		/// with one line and lets frmArticulosSinCodificar fill that line. On OK it copies the
		/// line's cost, VAT type and account into the template item at the grid's current row
		/// index.
		/// </summary>
		private void Evento_Grid_BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
		{
			if (tdgvCurrentCol.Index == 0 && !RowConArticuloInformado())
			{
				obveVanPRESUP obveVanPRESUP = new obveVanPRESUP();
				_ = obveVanPRESUP._Cabecera;
				_ = obveVanPRESUP._Pie;
				_ = obveVanPRESUP._Lineas;
				obveVanPRESUP._AddLinea(-1);
				frmArticulosSinCodificar obj = new frmArticulosSinCodificar
				{
					_Tipo_IVA_Cliente = "",
					_Tipo_IVA_ObraCliente = "",
					_DocVentaLin = obveVanPRESUP._Lineas[0]
				};
				obj._ShowDialog();
				if (obj.DialogResult == DialogResult.OK)
				{
					PlantillasPresup.LineasPlantilla lineasPlantilla = _oPlantilla._Lineas;
					lineasPlantilla._Items[mtgLineas._Grid.CurrentRow.Index]._Coste = obveVanPRESUP._Lineas[0]._Coste;
					lineasPlantilla._Items[mtgLineas._Grid.CurrentRow.Index]._TipoIva = obveVanPRESUP._Lineas[0]._TipoIva;
					lineasPlantilla._Items[mtgLineas._Grid.CurrentRow.Index]._Cuenta = obveVanPRESUP._Lineas[0]._Cuenta;
				}
			}
		}

		/// <summary>
		/// Decides ReadOnly for the current cell. The blocks run in order and later ones overwrite
		/// earlier ones, so for _Cajas and _Peso on a row with an article, the final state comes
		/// from the last two blocks.
		/// </summary>
		private void Evento_Grid_ColChange(DataGridViewCell tdgvCurrentCel)
		{
			if (tdgvCurrentCel == null)
			{
				return;
			}
			int index = mtgLineas._Grid.CurrentRow.Index;
			// True when the current line is a bill-of-materials component that may not be changed;
			// it locks quantity columns and sizes/colours, but not price or discounts.
			bool flag = DeterminarSiEsUnComponenteDeEscandalloNoModificable(index);
			if (EsLaColumnaDe("_Talla") || EsLaColumnaDe("_Color"))
			{
				if (RowConArticuloInformado())
				{
					// A new Articulo is built from the row's article code on every cell change to
					// read its size/colour setting.
					Articulo articulo = new Articulo(Convert.ToString(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value), "", "");
					if (!articulo._Con_TallasyColores)
					{
						mtgLineas._Grid.CurrentCell.ReadOnly = true;
					}
					else
					{
						mtgLineas._Grid.CurrentCell.ReadOnly = flag;
					}
				}
				else
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = true;
				}
			}
			if (EsLaColumnaDe("_Unidades") || EsLaColumnaDe("_Cajas") || EsLaColumnaDe("_Peso") || EsLaColumnaDe("_Precio") || EsLaColumnaDe("_Dto1") || EsLaColumnaDe("_Dto2"))
			{
				bool flag2 = EsLaColumnaDe("_Unidades") || EsLaColumnaDe("_Cajas") || EsLaColumnaDe("_Peso");
				PlantillasPresup.LineasPlantilla lineasPlantilla = _oPlantilla._Lineas;
				// A row with neither an article nor an account has no editable amounts. Otherwise
				// only quantity columns on a locked component become read-only, e.g. _Precio stays
				// editable even when flag is true.
				if (!RowConArticuloInformado() && string.IsNullOrWhiteSpace(lineasPlantilla._Items[mtgLineas._Grid.CurrentRow.Index]._Cuenta))
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = true;
				}
				else
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = (flag2 && flag);
				}
			}
			if (EsLaColumnaDe("_Cajas") && RowConArticuloInformado())
			{
				// An article with zero units per box cannot take boxes, so the cell is locked
				// regardless of the earlier result.
				if (new Articulo(Convert.ToString(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value), "", "")._Unicaja == decimal.Zero)
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = true;
				}
				else
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = flag;
				}
			}
			if (EsLaColumnaDe("_Peso") && RowConArticuloInformado())
			{
				// Likewise, an article with zero weight locks the weight cell.
				if (new Articulo(Convert.ToString(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value), "", "")._Peso == decimal.Zero)
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = true;
				}
				else
				{
					mtgLineas._Grid.CurrentCell.ReadOnly = flag;
				}
			}
		}

		private bool DeterminarSiEsUnComponenteDeEscandalloNoModificable(int rowIndex)
		{
			return _oPlantilla._Lineas._Items[rowIndex].EsUnComponenteDeEscandalloNoModificable();
		}

		private bool EsLaColumnaDe(string nombreColumna)
		{
			// Relies on the grid having a current cell; it compares that cell's column name.
			return mtgLineas._Grid.Columns[mtgLineas._Grid.CurrentCell.ColumnIndex].Name == nombreColumna;
		}

		private bool RowConArticuloInformado()
		{
			// Convert.ToString turns a null cell value into "", so null, empty and blank codes all
			// count as no article.
			return Convert.ToString(mtgLineas._Grid.Rows[mtgLineas._Grid.CurrentCell.RowIndex].Cells["_Articulo"].Value).Trim() != "";
		}

		/// <summary>
		/// Grid rows are matched to template items by the same index, so the rows must stay in the
		/// order of _Lineas._Items.
		/// </summary>
		private void Evento_Grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (e.RowIndex < 0)
			{
				return;
			}
			DataGridViewRow dataGridViewRow = mtgLineas._Grid.Rows[e.RowIndex];
			PlantillasPresup.LineasPlantilla.LineaPlantilla lineaPlantilla = _oPlantilla._Lineas._Items[e.RowIndex];
			// Lines with no article and no account turn blue italic, but only while the record is
			// being shown. While the record is new or being edited, they fall through to the other
			// two styles.
			if (string.IsNullOrWhiteSpace(Convert.ToString(dataGridViewRow.Cells["_Articulo"].Value)) && lineaPlantilla._Cuenta.Trim() == "" && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo && _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro)
			{
				Font font = new Font(mtgLineas._Grid.DefaultCellStyle.Font, FontStyle.Italic);
				dataGridViewRow.DefaultCellStyle.Font = font;
				dataGridViewRow.DefaultCellStyle.ForeColor = Color.Blue;
			}
			else if (!string.IsNullOrWhiteSpace(lineaPlantilla._Definicion) && string.IsNullOrWhiteSpace(lineaPlantilla._TipoIva))
			{
				Font font2 = new Font(mtgLineas._Grid.DefaultCellStyle.Font, FontStyle.Italic);
				dataGridViewRow.DefaultCellStyle.Font = font2;
				dataGridViewRow.DefaultCellStyle.ForeColor = estilo["Comentario"]._ColorFuente;
				dataGridViewRow.DefaultCellStyle.BackColor = estilo["Comentario"]._ColorFondo;
			}
			else
			{
				Font font3 = new Font(mtgLineas._Grid.DefaultCellStyle.Font, FontStyle.Regular);
				dataGridViewRow.DefaultCellStyle.Font = font3;
				dataGridViewRow.DefaultCellStyle.ForeColor = Color.Black;
			}
		}

		protected override void _BloquearControles()
		{
			base._BloquearControles();
			// Editing is allowed for SUPERVISOR, or for any user for whom special option "0078" is
			// off; otherwise the whole maintenance becomes read-only.
			bool flag = Usuario._This._Codigo == "SUPERVISOR" || !Usuario._This._Opcesp("0078");
			_ewMante._ReadOnly = !flag;
			// Only MostrandoRegistro locks the grid, the notes button and the currency combo; any
			// other state leaves them unlocked.
			bool flag2 = false;
			switch (_ewMante._Estado)
			{
			case ewMante._EstadosMantenimiento.EntrandoNuevo:
			case ewMante._EstadosMantenimiento.EditandoRegistro:
				flag2 = false;
				break;
			case ewMante._EstadosMantenimiento.MostrandoRegistro:
				flag2 = true;
				break;
			}
			mtgLineas._ReadOnly = flag2;
			_btNotas.Enabled = !flag2;
			cmbDivisa._ReadOnly = flag2;
		}

		/// <summary>
		/// Both buttons are added to the option bar, and capture there uses the same handler as the
		/// hidden designer button.
		/// </summary>
		protected override void _AgregarBotonesOpciones()
		{
			_btNotas.Text = "Notas";
			_btNotas._Tooltip = "Añadir notas";
			_btNotas.Click += Evento_btNotas_Click;
			_AgregarBoton("", "", 0, _btNotas, "", "", null);
			_btCapturar.Text = "Capturar";
			_btCapturar._Tooltip = "Capturar plantilla en el documento actual";
			_btCapturar.Click += BtnCapturar_Click;
			_AgregarBoton("", "", 0, _btCapturar, "", "", null);
		}

		private void Evento_btNotas_Click(object sender, EventArgs e)
		{
			if (_ReadOnly)
			{
				_MessageBox("No se puede ejecutar la acción ya que el mantenimiento es de \"Sólo lectura\".", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return;
			}
			frmNotas obj = new frmNotas();
			obj._ShowDialog();
			if (obj.DialogResult == DialogResult.OK && obj._ArrayNotas != null)
			{
				// Each selected note becomes a new line at the end, with its text and zero units.
				// The template is saved immediately, so the notes stay even if the user then
				// cancels.
				foreach (string observación in obj._ArrayNotas)
				{
					PlantillasPresup.LineasPlantilla.LineaPlantilla lineaPlantilla = ((PlantillasPresup)_ewMante)._Lineas._NewItem(-1);
					lineaPlantilla._Definicion = observación;
					lineaPlantilla._Unidades = decimal.Zero;
				}
				_oPlantilla._Save();
			}
		}

		/// <summary>
		/// _Documento is reached dynamically. Capture needs a document with a number and a client
		/// that is neither cancelled nor transferred. On success the form closes after copying.
		/// </summary>
		private void BtnCapturar_Click(object sender, EventArgs e)
		{
			if (_ewMante == null)
			{
				return;
			}
			if (((dynamic)_ewMante._Documento) != null && !string.IsNullOrWhiteSpace(((dynamic)_ewMante._Documento)._Numero))
			{
				if (!string.IsNullOrWhiteSpace(((dynamic)_ewMante._Documento)._Cabecera._Cliente))
				{
					if (((dynamic)_ewMante._Documento)._Cabecera._Cancelado || ((dynamic)_ewMante._Documento)._Cabecera._Traspasado)
					{
						FUNCTIONS._MessageBox("No se puede capturar la plantilla de presupuesto sobre un documento cancelado o traspasado", "Plantillas de presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					}
					else
					{
						CapturarADocumento();
						Close();
					}
				}
				else
				{
					FUNCTIONS._MessageBox("Debe especificar un código de cliente en el documento antes de capturar la plantilla", "Plantillas de presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				}
			}
			else
			{
				FUNCTIONS._MessageBox("Está opción sólo está disponible desde la pantalla de presupuesto de venta. Cree un presupuesto de venta y pulse la opción para capturar plantillas de presupuestos.", "Plantillas de presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}

		/// <summary>
		/// Chooses between asking and informing by comparing three currencies: the document's
		/// (Doc), the tariff's (Tar) and the template's (Pla). Example with default D:
		/// Doc=Tar=Pla=X asks the user. Doc=Y, Tar=X, Pla=X with Y or X equal to D also asks.
		/// Doc=Y, Tar=X, both different from D, only informs that no price is applied. Doc=D,
		/// Tar=D, Pla=X reaches the last branch.
		/// </summary>
		private void CapturarADocumento()
		{
			// A blank template currency is set to the default first, so the comparisons below
			// never see an empty value.
			if (string.IsNullOrWhiteSpace(((PlantillasPresup)_ewMante)._Divisa))
			{
				_oPlantilla._Divisa = _wcMoneda;
			}
			string monedaTarifa;
			// The tariff currency comes from the client's sales tariff and falls back to the
			// default when there is no tariff or it has no currency.
			if (!string.IsNullOrWhiteSpace(((dynamic)_ewMante._Documento)._Cabecera._oCliente._TarifaVenta))
			{
				Tarifa tarifa = new Tarifa(((dynamic)_ewMante._Documento)._Cabecera._oCliente._TarifaVenta);
				tarifa._Load();
				monedaTarifa = tarifa._Moneda;
				if (string.IsNullOrWhiteSpace(monedaTarifa))
				{
					monedaTarifa = _wcMoneda;
				}
			}
			else
			{
				monedaTarifa = _wcMoneda;
			}
			string value;
			bool flag;
			if ((((dynamic)_ewMante._Documento)._Divisa == monedaTarifa && monedaTarifa == _oPlantilla._Divisa) || (((dynamic)_ewMante._Documento)._Divisa != monedaTarifa && monedaTarifa == _oPlantilla._Divisa && (((dynamic)_ewMante._Documento)._Divisa == _wcMoneda || monedaTarifa == _wcMoneda)))
			{
				value = "¿Quiere actualizar automáticamente a los precios de la tarifa asignada?";
				flag = true;
			}
			else if (((dynamic)_ewMante._Documento)._Divisa != _wcMoneda && monedaTarifa != _wcMoneda && ((dynamic)_ewMante._Documento)._Divisa != monedaTarifa)
			{
				value = "No se puede aplicar el precio de la plantilla. Se insertarán las líneas en el documento sin precio.";
				flag = false;
			}
			else
			{
				value = "No se puede aplicar el precio de la plantilla. Se actualizará automáticamente a los precios de la tarifa asignada.";
				flag = false;
			}
			// The value passed to CapturarPlantillaADocumento is the user's Yes/No answer when
			// asked, and true whenever the user was only informed.
			bool value2 = false;
			if (flag)
			{
				if (DialogResult.Yes == FUNCTIONS._MessageBox(value, "Plantillas de presupuesto", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					value2 = true;
				}
				else
				{
					value2 = false;
				}
			}
			else
			{
				FUNCTIONS._MessageBox(value, "Plantillas de presupuesto", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				value2 = true;
			}
			_oPlantilla.CapturarPlantillaADocumento(value2);
		}

		/// <summary>
		/// For a foreign currency, the price and amount headers show its symbol and use its number
		/// mask and decimal places. For a blank or default currency, plain headers and the default
		/// currency's mask are restored.
		/// </summary>
		private void CmbDivisa__Codigo_Cambiado()
		{
			Divisa divisa;
			if (!string.IsNullOrWhiteSpace(cmbDivisa._Codigo) && cmbDivisa._Codigo != _wcMoneda)
			{
				string value = Divisa._ObtenerSimboloDivisa(cmbDivisa._Codigo);
				divisa = new Divisa(cmbDivisa._Codigo);
				if (mtgLineas._Grid.Columns.Contains("_Precio"))
				{
					mtgLineas._Grid.Columns["_Precio"].HeaderText = $"Precio ({value})";
					mtgLineas._Grid.Columns["_Precio"].DefaultCellStyle.Format = divisa._MascaraImporte._Mascara_Net;
					((Mantegrid.DataGridViewNumericUpDownColumn)mtgLineas._Grid.Columns["_Precio"]).DecimalPlaces = divisa._MascaraImporte._Num_Decimales;
				}
				if (mtgLineas._Grid.Columns.Contains("_Importe"))
				{
					mtgLineas._Grid.Columns["_Importe"].HeaderText = $"Importe ({value})";
					mtgLineas._Grid.Columns["_Importe"].DefaultCellStyle.Format = divisa._MascaraImporte._Mascara_Net;
					((Mantegrid.DataGridViewNumericUpDownColumn)mtgLineas._Grid.Columns["_Importe"]).DecimalPlaces = divisa._MascaraImporte._Num_Decimales;
				}
				return;
			}
			divisa = new Divisa(_wcMoneda);
			if (mtgLineas._Grid.Columns.Contains("_Precio"))
			{
				mtgLineas._Grid.Columns["_Precio"].HeaderText = "Precio";
				mtgLineas._Grid.Columns["_Precio"].DefaultCellStyle.Format = divisa._MascaraImporte._Mascara_Net;
			}
			if (mtgLineas._Grid.Columns.Contains("_Importe"))
			{
				mtgLineas._Grid.Columns["_Importe"].HeaderText = "Importe";
				mtgLineas._Grid.Columns["_Importe"].DefaultCellStyle.Format = divisa._MascaraImporte._Mascara_Net;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the currency combo starts hidden and allows an empty value until OnLoad
		/// changes both. The combo's change event and the hidden capture button are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlantillasPresup));
			mtgLineas = new brinoria.objetos.UserControls.Mantegrid();
			btnCapturar = new brinoria.objetos.ewbutton();
			cmbDivisa = new brinoria.txtbox.UserControls.cmbDivisaVenta();
			lblDivisa = new brinoria.objetos.ewlabel();
			ewtcCodigoNombre.SuspendLayout();
			tabPageCodigoNombre.SuspendLayout();
			ewtcPaginas.SuspendLayout();
			tpGeneral.SuspendLayout();
			_oToolStripContainer.SuspendLayout();
			ewPanelTituloLineaDetalles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
			SuspendLayout();
			_btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
			_btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			_btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			_btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
			_btBrowser.FlatAppearance.BorderSize = 0;
			ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
			ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
			ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
			ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewtcCodigoNombre.Size = new System.Drawing.Size(748, 120);
			tabPageCodigoNombre.Size = new System.Drawing.Size(740, 88);
			ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			ewtcPaginas.Size = new System.Drawing.Size(748, 303);
			tpGeneral.Controls.Add(lblDivisa);
			tpGeneral.Controls.Add(cmbDivisa);
			tpGeneral.Controls.Add(btnCapturar);
			tpGeneral.Controls.Add(mtgLineas);
			tpGeneral.Size = new System.Drawing.Size(740, 271);
			_oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(748, 475);
			_oToolStripContainer.Size = new System.Drawing.Size(748, 500);
			_oToolStripContainer.TopToolStripPanelVisible = true;
			ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(1067, 22);
			ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(1067, 22);
			ewLinea1.Size = new System.Drawing.Size(1192, 1);
			mtgLineas._Anadir_Location = new System.Drawing.Point(0, 0);
			mtgLineas._Anadir_Text = "&Añadir";
			mtgLineas._Anadir_Tooltip = "";
			mtgLineas._Borrar_Location = new System.Drawing.Point(82, 221);
			mtgLineas._Borrar_Text = "&Borrar";
			mtgLineas._Borrar_Tooltip = "";
			mtgLineas._CurrentCel = null;
			mtgLineas._Insertar_Text = "Insertar";
			mtgLineas._Insertar_Tooltip = "";
			mtgLineas._InsertarConIntro = true;
			mtgLineas._ManteTRel = null;
			mtgLineas._MostrarBrowMante = false;
			mtgLineas._PrintTitle = null;
			mtgLineas._ReadOnly = false;
			mtgLineas._RecuadroVisible = true;
			mtgLineas._Tactil = false;
			mtgLineas._Texto_Borrar_Registro = "¿Quiere borrar el registro actual?";
			mtgLineas.Location = new System.Drawing.Point(6, 8);
			mtgLineas.Name = "mtgLineas";
			mtgLineas.Size = new System.Drawing.Size(731, 227);
			mtgLineas.TabIndex = 0;
			btnCapturar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			btnCapturar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
			btnCapturar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
			btnCapturar._Tooltip = "";
			btnCapturar.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			btnCapturar.Location = new System.Drawing.Point(10, 241);
			btnCapturar.Name = "btnCapturar";
			btnCapturar.Size = new System.Drawing.Size(75, 27);
			btnCapturar.TabIndex = 1;
			btnCapturar.Text = "Capturar";
			btnCapturar.UseVisualStyleBackColor = true;
			btnCapturar.Click += new System.EventHandler(BtnCapturar_Click);
			cmbDivisa._Alto_Despleg_Combo = 106;
			cmbDivisa._Ancho_Despleg_Combo = 302;
			cmbDivisa._AnchoCombo = 0;
			cmbDivisa._Autoload_Mante_FirstValue = false;
			cmbDivisa._CaracterAncho = ' ';
			cmbDivisa._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("cmbDivisa._ColumnasMultiLine");
			cmbDivisa._Consultar_Usuario_Seleccion_Multiple = true;
			cmbDivisa._CrearManteSiCodigoNoExiste = true;
			cmbDivisa._DescripcionError = "";
			cmbDivisa._DescripcionOpcional = null;
			cmbDivisa._EditMode = false;
			cmbDivisa._EsOpcionalConfigUser = false;
			cmbDivisa._Font = new System.Drawing.Font("Segoe UI", 9.5f);
			cmbDivisa._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("cmbDivisa._ListaTodosCodigos");
			cmbDivisa._MensajeNoSePuedeCrear = "El código no es válido.";
			cmbDivisa._Mostrar_Mensaje = true;
			cmbDivisa._PermitirConfigUser = true;
			cmbDivisa._PermitirFiltradoAutomaticoTextoParcial = true;
			cmbDivisa._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
			cmbDivisa._UsuarioPermiteConfigUser = false;
			cmbDivisa._Valor_Vacio = true;
			cmbDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			cmbDivisa.Location = new System.Drawing.Point(403, 12);
			cmbDivisa.Margin = new System.Windows.Forms.Padding(2);
			cmbDivisa.Name = "cmbDivisa";
			cmbDivisa.Size = new System.Drawing.Size(330, 25);
			cmbDivisa.TabIndex = 2;
			cmbDivisa.Visible = false;
			cmbDivisa._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(CmbDivisa__Codigo_Cambiado);
			lblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			lblDivisa.AutoSize = true;
			lblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			lblDivisa.Location = new System.Drawing.Point(345, 15);
			lblDivisa.Name = "lblDivisa";
			lblDivisa.Size = new System.Drawing.Size(45, 17);
			lblDivisa.TabIndex = 3;
			lblDivisa.Text = "Divisa:";
			_Pantalla = "PLAPRES";
			_TituloCabecera = "Plantillas de presupuesto";
			_TituloMenu = "Plantilla";
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(748, 533);
			Name = "frmPlantillasPresup";
			Text = "Mantenimiento de plantillas de presupuestos";
			base.Controls.SetChildIndex(_oToolStripContainer, 0);
			ewtcCodigoNombre.ResumeLayout(false);
			tabPageCodigoNombre.ResumeLayout(false);
			tabPageCodigoNombre.PerformLayout();
			ewtcPaginas.ResumeLayout(false);
			tpGeneral.ResumeLayout(false);
			tpGeneral.PerformLayout();
			_oToolStripContainer.ResumeLayout(false);
			_oToolStripContainer.PerformLayout();
			ewPanelTituloLineaDetalles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
			ResumeLayout(false);
		}
	}
}
