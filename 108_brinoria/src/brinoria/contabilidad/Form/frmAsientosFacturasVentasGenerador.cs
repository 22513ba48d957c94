using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.botones.Clases;
using brinoria.objetos;
using brinoria.cliente;
using brinoria.usuario;
using brinoria.contabilidad;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad.Form
{
	
	public class frmAsientosFacturasVentasGenerador : frmAsientosFacturasGenerador
	{
		/// <summary>
		/// Set when leaving the invoice box fills the first VAT line with the customer's default
		/// VAT type. txtReferencia_Leave reads it once to send two Tab keys, then always resets it.
		/// </summary>
		private bool _lTabularBase;
		private System.ComponentModel.IContainer components;
		private txtNumfactVentaAsiento txtFacturaVenta;
		private ewpanel ewpanelRecFinan;
		private ewlabel ewlblRecargoFinan;
		private ewnumericupdown ewnumPrcRecFinan;
		private ewlabel ewblbPrcRecFinan;
		private ewtextbox ewnumTotalRecFinan;
		
		public frmAsientosFacturasVentasGenerador()
		{
			this.InitializeComponent();
			if (!this.DesignMode)
			{
				// _Pantalla is the screen key that GetOpcionesGenerales stores with a newly
				// created options entry.
				this._llDivisa = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_divisaventa"));
				this._llEntFac = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_entfac"));
				this._Pantalla = "ASIGEN_FACVEN";
				this.KeyPreview = true;
			}
		}

		protected override void Configurar_Formulario()
		{
			// A generator set earlier is kept, and only a newly created one gets _LinkForm. The
			// casts in this class to AsientosFacturasVentaGenerador rely on it being that type.
			if (this._oAsiFactGen == null)
			{
				this._oAsiFactGen = new AsientosFacturasVentaGenerador();
				this._oAsiFactGen._LinkForm = true;
			}
			this.ewLblCliPro.Text = "Cliente:";
			this.ewchkContabilizarCobroPago.Text = "Contabilizar cobro";
			this.ewchkGenerarPrevisiones.Text = "Generar previsiones de cobro";
			System.Data.DataTable dtPrefijos = CONTABILIDAD._PrefijosClientes();
			if (dtPrefijos.Rows.Count == 0)
			{
				this.txtCliPro._Browser_Condicion = " ( codigo like '" + this._lcCuentaCli.Trim().Substring(0, 2) + "%' ) ";
			}
			else
			{
				string text = "";
				List<System.Data.DataRow> list = System.Data.DataTableExtensions.AsEnumerable(dtPrefijos).ToList<System.Data.DataRow>();
				foreach (System.Data.DataRow dataRow in list)
				{
					text = text + " codigo like '" + System.Convert.ToString(dataRow["codigo"]).Trim() + "%' or ";
				}
				if (!string.IsNullOrWhiteSpace(text))
				{
					text = text.Substring(0, text.Length - 3);
				}
				this.txtCliPro._Browser_Condicion = " ( " + text + " ) ";
			}
			this.txtCliPro._Mensaje_No_Existe = "Esta cuenta de cliente no existe.";
			this.txtCliPro._MostrarMenuContextual = false;
			base.Configurar_Formulario();
			// The suplido checkbox column is added only when the company works with suplidos. It
			// binds to the _Suplido property of the contrapartida rows.
			if (((dynamic)brinoria.@global.EW_GLOBAL._Empresa)._TrabajaSuplidos)
			{
				ewDataGridViewCheckBoxColumn ewDataGridViewCheckBoxColumn = new ewDataGridViewCheckBoxColumn();
				ewDataGridViewCheckBoxColumn.Name = "_Suplido";
				ewDataGridViewCheckBoxColumn.DataPropertyName = "_Suplido";
				ewDataGridViewCheckBoxColumn.HeaderText = "Sup.";
				ewDataGridViewCheckBoxColumn.ToolTipText = "Suplido";
				ewDataGridViewCheckBoxColumn.ValueType = typeof(bool);
				ewDataGridViewCheckBoxColumn.Width = 40;
				ewDataGridViewCheckBoxColumn.Visible = true;
				ewDataGridViewCheckBoxColumn._NoParar = true;
				ewDataGridViewCheckBoxColumn.ReadOnly = false;
				ewDataGridViewCheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
				this.mtgContrapartidas._Grid.Columns.Add(ewDataGridViewCheckBoxColumn);
			}
			// The VAT type assistant button goes into the VAT grid's extra buttons under an empty
			// key.
			this.mtgTiposIva._BotonesAdicionales.Add("", new System.Collections.Generic.List<ewbutton>
			{
				new btAsistenteTipoIVA()
			});
			this.mtgTiposIva._MostrarBotonesAdicionales = true;
		}

		protected override void Eventos_Controles()
		{
			// Every handler added here must also be removed in Cancelar_Eventos_Controles. If the
			// two lists drift apart, handlers pile up or stay attached.
			base.Eventos_Controles();
			this.ewdateFechaAsiento.Enter += new System.EventHandler(this.ewdateFechaAsiento_Enter);
			this.txtCliPro._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCliPro__Codigo_Cambiado);
			this.txtCliPro._Codigo_Cambiado_Before += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.txtCliPro__Codigo_Cambiado_Before);
			this.txtFacturaVenta.Leave += new System.EventHandler(this.txtFacturaVenta_Leave);
			this.txtReferencia.Leave += new System.EventHandler(this.txtReferencia_Leave);
			this.ewdateFechaFactura.ValueChanged += new System.EventHandler(this.ewdateFechaFactura_ValueChanged);
		}

		protected override void Cancelar_Eventos_Controles()
		{
			base.Cancelar_Eventos_Controles();
			this.ewdateFechaAsiento.Enter -= new System.EventHandler(this.ewdateFechaAsiento_Enter);
			this.txtCliPro._Codigo_Cambiado -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCliPro__Codigo_Cambiado);
			this.txtCliPro._Codigo_Cambiado_Before -= new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado_Before(this.txtCliPro__Codigo_Cambiado_Before);
			this.txtFacturaVenta.Leave -= new System.EventHandler(this.txtFacturaVenta_Leave);
			this.txtReferencia.Leave -= new System.EventHandler(this.txtReferencia_Leave);
			this.ewdateFechaFactura.ValueChanged -= new System.EventHandler(this.ewdateFechaFactura_ValueChanged);
		}

		protected override void CambiarMascarasImporte_Divisa()
		{
			base.CambiarMascarasImporte_Divisa();
			// Only runs with sales currency enabled. It swaps the format of the surcharge total's
			// binding for the current currency's amount mask.
			if (!this._llDivisa)
			{
				return;
			}
			if (this.ewnumTotalRecFinan.DataBindings.Count > 0)
			{
				this.ewnumTotalRecFinan.DataBindings[0].FormatString = this._oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net;
			}
		}

		protected override void Establecer_Bindings()
		{
			base.Establecer_Bindings();
			// Each binding is cleared before it is added. WinForms throws if a second binding
			// targets the same control property, so this makes repeated calls safe.
			this.txtCliPro.DataBindings.Clear();
			this.txtCliPro.DataBindings.Add("_Codigo", this._oAsiFactGen, "_CliPro", true);
			this.ewnumPrcRecFinan.DataBindings.Clear();
			this.ewnumPrcRecFinan.DataBindings.Add("Value", this._oAsiFactGen, "_PrcRecFinan", true);
			this.ewnumTotalRecFinan.DataBindings.Clear();
			// The total pushes on every property change, shows 0 for a null value, and starts with
			// the currency mask that CambiarMascarasImporte_Divisa later replaces.
			this.ewnumTotalRecFinan.DataBindings.Add("Text", this._oAsiFactGen, "_TotalRecFinan", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged, 0, this._oAsiFactGen._oDivisa._MascaraImporte._Mascara_Net);
			this.txtFacturaVenta.DataBindings.Clear();
			this.txtFacturaVenta.DataBindings.Add("_Factura", this._oAsiFactGen, "_Factura", true);
		}

		protected override void Configurar_Visibilidad_Controles()
		{
			base.Configurar_Visibilidad_Controles();
			// The customer code length is _lnDigitos, the same minimum that
			// txtCliPro__Codigo_Cambiado_Before requires of typed text.
			this.txtCliPro._Len = this._lnDigitos;
			this.ewchkRecc.Visible = this._llRecc;
			// Decimal places come from the wc_tpc mask and override the designer's value of 2.
			ewMascara ewMascara = new ewMascara(KeyDiccionarioMascara.wc_tpc);
			this.ewnumPrcRecFinan.DecimalPlaces = ewMascara._Num_Decimales;
			// The registration date panel is hidden and its width is reclaimed. num widens both
			// definition boxes so the Debe box reaches 356 px. For example, a 200 px Debe box
			// gives num 156: the Debe panel and box grow by 156, the Haber box by 156 and the
			// Haber panel by 166.
			this.ewpanelFechaRegistro.Visible = false;
			this.ewpanelDefiDebe.Left -= this.ewpanelFechaRegistro.Width;
			int num = 356 - this.ewtxtDefinDebe.Width;
			this.ewpanelDefiDebe.Width += num;
			this.ewtxtDefinDebe.Width += num;
			this.ewlblDefinDebe.Left -= 3;
			this.ewtxtDefinDebe.Left -= 2;
			this.ewpanelDefiHaber.Left = this.ewpanelDivisa.Left - 15;
			this.ewpanelDefiHaber.Width += num + 10;
			this.ewtxtDefinHaber.Width += num;
			this.ewtxtDefinHaber.Left += 13;
		}

		protected override void FrmGenerar_Retroceso_Contador_Facturas()
		{
			// A number goes back to the counter only when an invoice is set and the box's counter
			// was automatic. txtCliPro__Codigo_Cambiado calls this before clearing the invoice.
			if (!string.IsNullOrWhiteSpace(this._oAsiFactGen._Factura) && this.txtFacturaVenta._ContadorAutomatico)
			{
				CONTABILIDAD._Resta_Numero_Factura_Venta(this._lcEmpresa, this._oAsiFactGen._Factura);
			}
		}

		protected override void CambiarEstadoEdicion(frmAsientosFacturasGenerador.EstadosEdicion teEstadoEdicion)
		{
			// The base adjusts its controls first. In every state the customer box is then
			// editable and the surcharge total read-only.
			base.CambiarEstadoEdicion(teEstadoEdicion);
			this.txtCliPro._ReadOnly = false;
			this.txtCliPro.Enabled = true;
			this.ewnumTotalRecFinan.ReadOnly = true;
			switch (teEstadoEdicion)
			{
			case frmAsientosFacturasGenerador.EstadosEdicion.Inicial:
			case frmAsientosFacturasGenerador.EstadosEdicion.InicialFactura:
				this.txtFacturaVenta._ContadorAutomatico = false;
				// In Inicial the invoice box is locked. In InicialFactura, after a customer is
				// chosen, it is open for entry. The surcharge percentage is disabled in both.
				this.txtFacturaVenta._ReadOnly = (teEstadoEdicion == frmAsientosFacturasGenerador.EstadosEdicion.Inicial);
				this.txtFacturaVenta.Enabled = !this.txtFacturaVenta._ReadOnly;
				this.ewnumPrcRecFinan._ReadOnly = true;
				this.ewnumPrcRecFinan.Enabled = false;
				break;
			case frmAsientosFacturasGenerador.EstadosEdicion.TodoSinContraPartidas:
			case frmAsientosFacturasGenerador.EstadosEdicion.TodoConContraPartidas:
			case frmAsientosFacturasGenerador.EstadosEdicion.Modificacion:
			{
				this.mtgTiposIva._Grid.Columns["_PrcRecEquiv"].ReadOnly = true;
				this.mtgTiposIva._Grid.Columns["_TotalRecEquiv"].ReadOnly = !this._oAsiFactGen._RecEquiv;
				// The retention checkbox, both radio buttons and the percentage follow the
				// customer's _RetencionFiscal flag.
				bool flag = ((AsientosFacturasVentaGenerador)this._oAsiFactGen)._oCliente._RetencionFiscal;
				this.ewchkReten.Enabled = flag;
				this.ewRdbRetenSobreBase.Enabled = flag;
				this.ewRdbRetenSobreFra.Enabled = flag;
				this.ewnumPrcReten._ReadOnly = !flag;
				this.ewnumPrcReten.Enabled = flag;
				this.ewnumPrcReten.TabStop = flag;
				this.ewnumPrcRecFinan._ReadOnly = false;
				this.ewnumPrcRecFinan.Enabled = true;
				this.txtFacturaVenta._ReadOnly = true;
				this.txtFacturaVenta.Enabled = false;
				// With _llRecc on, the RECC checkbox is enabled only for national customers.
				if (this._llRecc)
				{
					if (((AsientosFacturasVentaGenerador)this._oAsiFactGen)._oCliente._TipoCliente == Cliente.TipoCliente.Nacional)
					{
						this.ewchkRecc.Enabled = true;
					}
					else
					{
						this.ewchkRecc.Enabled = false;
					}
				}
				break;
			}
			default:
				break;
			}
			// The state is stored after all adjustments. txtFacturaVenta_Leave reads it to decide
			// whether to advance.
			this._eEstadoEdicion = teEstadoEdicion;
		}

		public override void SetOpcionesGenerales()
		{
			// Expects at least one options entry and reads only the first. A value counts as true
			// only when it is exactly ".T.", and unknown keys are skipped. The key
			// "ewchkContabilizarCobro" maps to the ewchkContabilizarCobroPago checkbox.
			foreach (UserGeneralesOpcion userGeneralesOpcion in this._OpcionesGenerales[0]._Opciones)
			{
				string text = userGeneralesOpcion._Texto;
				if (text != null)
				{
					if (!(text == "ewchkPresentarAsiento"))
					{
						if (!(text == "ewchkContabilizarCobro"))
						{
							if (text == "ewchkGenerarPrevisiones")
							{
								this.ewchkGenerarPrevisiones.Checked = (userGeneralesOpcion._Valor == ".T.");
								this._oAsiFactGen._GenerarPrev = (userGeneralesOpcion._Valor == ".T.");
							}
						}
						else
						{
							this.ewchkContabilizarCobroPago.Checked = (userGeneralesOpcion._Valor == ".T.");
							this._oAsiFactGen._ContabilizarCobroPago = (userGeneralesOpcion._Valor == ".T.");
						}
					}
					else
					{
						this.ewchkPresentarAsiento.Checked = (userGeneralesOpcion._Valor == ".T.");
						this._oAsiFactGen._PresentarAsiento = (userGeneralesOpcion._Valor == ".T.");
					}
				}
			}
		}

		public override bool GetOpcionesGenerales()
		{
			brinoria.ewbase.interficies.IUserGeneralesOpcion item = new UserGeneralesOpcion
			{
				_Texto = "ewchkPresentarAsiento",
				_Valor = (this.ewchkPresentarAsiento.Checked ? ".T." : ".F.")
			};
			System.ComponentModel.BindingList<brinoria.ewbase.interficies.IUserGeneralesOpcion> bindingList = new System.ComponentModel.BindingList<brinoria.ewbase.interficies.IUserGeneralesOpcion>();
			bindingList.Add(item);
			item = new UserGeneralesOpcion
			{
				_Texto = "ewchkContabilizarCobro",
				_Valor = (this.ewchkContabilizarCobroPago.Checked ? ".T." : ".F.")
			};
			bindingList.Add(item);
			item = new UserGeneralesOpcion
			{
				_Texto = "ewchkGenerarPrevisiones",
				_Valor = (this.ewchkGenerarPrevisiones.Checked ? ".T." : ".F.")
			};
			bindingList.Add(item);
			// With no saved entry, one is created for the current user and this screen, but only
			// for a unified user. Options are written only when exactly one entry exists. The
			// method returns false when there is none, and then nothing is saved.
			if (this._OpcionesGenerales.Count == 0 && new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
			{
				this._OpcionesGenerales.Add(new UserGenerales
				{
					_Usuario = Usuario._This._Codigo,
					_Pantalla = this._Pantalla
				});
			}
			if (this._OpcionesGenerales.Count == 1)
			{
				// The cast holds because every item added above is a UserGeneralesOpcion.
				this._OpcionesGenerales[0]._Opciones = new System.ComponentModel.BindingList<UserGeneralesOpcion>(bindingList.Cast<UserGeneralesOpcion>().ToList<UserGeneralesOpcion>());
			}
			return this._OpcionesGenerales.Count > 0;
		}

		private void txtReferencia_Leave(object sender, System.EventArgs e)
		{
			// After the reference, if an invoice number exists and a VAT code was auto-filled,
			// focus jumps two fields ahead. Because the flag is reset either way, this happens
			// once per fill.
			if (!string.IsNullOrWhiteSpace(this.txtFacturaVenta._Numero) && this._lTabularBase)
			{
				System.Windows.Forms.SendKeys.Send("{TAB}");
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			this._lTabularBase = false;
		}

		private void ewdateFechaFactura_ValueChanged(object sender, System.EventArgs e)
		{
			ewdatetime ewdatetime = sender as ewdatetime;
			if (ewdatetime == null)
			{
				return;
			}
			// Changes made while neither date field has focus are ignored, so only user edits can
			// raise the question.
			if (!this.ewdateFechaAsiento.Focused && !this.ewdateFechaFactura.Focused)
			{
				return;
			}
			System.DateTime value = ewdatetime.Value;
			string text = "";
			// With invoice series, the letter comes from the invoice box, falling back to the
			// default letter. Without series an empty letter is passed.
			if (this._llSerFact)
			{
				text = this.txtFacturaVenta._Letra;
				text = (string.IsNullOrWhiteSpace(text) ? this._lcLetraDefecto : text);
			}
			if (CONTABILIDAD._Facturas_Posteriores_Fecha(value, text))
			{
				// The default answer is No. On No, the date resets to today, is written straight
				// into the generator, and the field keeps focus. On Yes, Tab moves on.
				if (this._MessageBox("Hay facturas entradas posteriores a la fecha " + value.ToString("dd/MM/yy") + System.Environment.NewLine + System.Environment.NewLine + "¿Desea continuar con esta fecha factura?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No) == System.Windows.Forms.DialogResult.No)
				{
					ewdatetime.Value = System.DateTime.Today;
					this._oAsiFactGen._Fecha_Factura = ewdatetime.Value;
					ewdatetime.Focus();
					return;
				}
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}

		private void ewdateFechaAsiento_Enter(object sender, System.EventArgs e)
		{
			// Re-reads the invoice box from the generator, so it shows any value the generator now
			// holds.
			if (this.txtFacturaVenta.DataBindings.Count > 0)
			{
				this.txtFacturaVenta.DataBindings[0].ReadValue();
			}
		}

		private void txtFacturaVenta_Leave(object sender, System.EventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(this.txtFacturaVenta._Numero))
			{
				// The first VAT line is added only when the list is empty, so leaving the box
				// again adds no more lines.
				if (this._oAsiFactGen._TipoIvaLineas.Count == 0)
				{
					this._oAsiFactGen._TipoIvaLineas.Add(new AsientosFacturasGenerador.TipoIvaLinea(this._oAsiFactGen));
					string lcTipoIVA = ((AsientosFacturasVentaGenerador)this._oAsiFactGen)._oCliente._TipoIVA;
					this.mtgTiposIva._ReadOnly = false;
					if (this.mtgTiposIva._Grid.Rows.Count > 0)
					{
						// Moves row 0's current cell to the next column, or to column 0 from the
						// last one, then back. With 5 columns and column 4 current, it goes to 0
						// and returns to 4.
						int columnIndex = this.mtgTiposIva._Grid.CurrentCell.ColumnIndex;
						int num = (columnIndex < this.mtgTiposIva._Grid.ColumnCount - 1) ? (columnIndex + 1) : 0;
						this.mtgTiposIva._Grid.CurrentCell = this.mtgTiposIva._Grid.Rows[0].Cells[num];
						this.mtgTiposIva._Grid.CurrentCell = this.mtgTiposIva._Grid.Rows[0].Cells[columnIndex];
					}
					if (!string.IsNullOrWhiteSpace(lcTipoIVA))
					{
						// The invoice value is saved before assigning the VAT code and written
						// back after it, so the box keeps the same invoice.
						string lcFactura = this.txtFacturaVenta._Factura;
						this._oAsiFactGen._TipoIvaLineas[0]._Codigo = lcTipoIVA;
						this.txtFacturaVenta._Factura = lcFactura;
						this._lTabularBase = true;
					}
				}
				if (this._eEstadoEdicion == frmAsientosFacturasGenerador.EstadosEdicion.InicialFactura)
				{
					if (this._oAsiFactGen._TipoIvaLineas.Where(delegate(AsientosFacturasGenerador.TipoIvaLinea x)
					{
						return !string.IsNullOrWhiteSpace(x._Codigo);
					}).Count<AsientosFacturasGenerador.TipoIvaLinea>() == 0)
					{
						this.CambiarEstadoEdicion(frmAsientosFacturasGenerador.EstadosEdicion.TodoSinContraPartidas);
						return;
					}
					this.CambiarEstadoEdicion(frmAsientosFacturasGenerador.EstadosEdicion.TodoConContraPartidas);
				}
			}
		}

		private void txtCliPro__Codigo_Cambiado()
		{
			// An empty code does nothing. Otherwise any assigned invoice number is returned,
			// cleared and re-read into the box, and the form goes back to InicialFactura for a new
			// invoice.
			if (!string.IsNullOrWhiteSpace(this.txtCliPro._Codigo))
			{
				if (!string.IsNullOrWhiteSpace(this._oAsiFactGen._Factura))
				{
					this.FrmGenerar_Retroceso_Contador_Facturas();
					this.txtFacturaVenta._ContadorAutomatico = false;
					this._oAsiFactGen._Factura = "";
					if (this.txtFacturaVenta.DataBindings.Count > 0)
					{
						this.txtFacturaVenta.DataBindings[0].ReadValue();
					}
				}
				this.mtgTiposIva._Grid.Columns["_PrcRecEquiv"].ReadOnly = true;
				this.mtgTiposIva._Grid.Columns["_TotalRecEquiv"].ReadOnly = !this._oAsiFactGen._RecEquiv;
				this.CambiarEstadoEdicion(frmAsientosFacturasGenerador.EstadosEdicion.InicialFactura);
			}
		}

		private void txtCliPro__Codigo_Cambiado_Before(ref bool tlOk)
		{
			// Checks the raw typed text before the code is accepted, and setting tlOk false
			// rejects it. Empty text passes. The text must be at least _lnDigitos long. Without
			// prefix rows its first two characters must match _lcCuentaCli; otherwise its first
			// three must equal a prefix code. With _lnDigitos 10 and prefix "430", "4300000001"
			// passes and "4400000001" fails.
			string text = this.txtCliPro._GetTextBox().Text;
			tlOk = true;
			if (!string.IsNullOrWhiteSpace(text))
			{
				if (text.Trim().Length < this._lnDigitos)
				{
					this._MessageBox("No ha introducido una cuenta válida de cliente.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No);
					tlOk = false;
					return;
				}
				System.Data.DataTable dataTable = CONTABILIDAD._PrefijosClientes();
				if (dataTable.Rows.Count == 0)
				{
					if (text.Substring(0, 2) != this._lcCuentaCli.Substring(0, 2))
					{
						this._MessageBox("No ha introducido una cuenta válida de cliente.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No);
						tlOk = false;
						return;
					}
				}
				else if (dataTable.Select("codigo = '" + text.Substring(0, 3) + "'").Count<System.Data.DataRow>() == 0)
				{
					this._MessageBox("No ha introducido una cuenta válida de cliente.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No);
					tlOk = false;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer component container before the base form's own disposal.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the surcharge panel with its label, percentage box, percent sign and read-only
		/// total. It adds the panel to the base footer line and the sales invoice box to the base
		/// invoice panel, inside the base panels' suspended layout.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosFacturasVentasGenerador));
			this.ewpanelRecFinan = new brinoria.objetos.ewpanel();
			this.ewlblRecargoFinan = new brinoria.objetos.ewlabel();
			this.ewnumPrcRecFinan = new brinoria.objetos.ewnumericupdown();
			this.ewblbPrcRecFinan = new brinoria.objetos.ewlabel();
			this.ewnumTotalRecFinan = new brinoria.objetos.ewtextbox();
			this.txtFacturaVenta = new brinoria.contabilidad.txtNumfactVentaAsiento();
			base.ewPanelTituloTipoBorrado.SuspendLayout();
			base.ewPanelTituloDatosFactura.SuspendLayout();
			base.ewpanelFechaAsiento.SuspendLayout();
			base.ewpanelCliPro.SuspendLayout();
			base.ewpanelFechaFactura.SuspendLayout();
			base.ewpanelFactura.SuspendLayout();
			base.ewpanelDefiDebe.SuspendLayout();
			base.ewpanelDefiHaber.SuspendLayout();
			base.ewPanelTituloTiposIva.SuspendLayout();
			base.ewPanelAsocTiposIva.SuspendLayout();
			base.ewPanelTituloDatosPie.SuspendLayout();
			base.ewPanelTituloContrapartidas.SuspendLayout();
			base.ewpanelAsocContrapartidas.SuspendLayout();
			base.ewPanelTituloSecundarias.SuspendLayout();
			base.ewpanelAsocSecund.SuspendLayout();
			base.ewpanelDivisa.SuspendLayout();
			base.ewpanelRetencion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcReten).BeginInit();
			base.ewpanelDtoPP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcDtoPP).BeginInit();
			base.ewpanelLineaDatosPie.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumTotalFac).BeginInit();
			base.ewpanelTotalFactura.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
			this.ewpanelRecFinan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcRecFinan).BeginInit();
			base.SuspendLayout();
			base.ewPanelTituloTipoBorrado._Panel.Size = new System.Drawing.Size(479, 31);
			base.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(1002, 25);
			base.ewpanelFactura.Controls.Add(this.txtFacturaVenta);
			base.ewpanelFactura.Controls.SetChildIndex(this.txtFacturaVenta, 0);
			base.ewpanelFactura.Controls.SetChildIndex(this.ewlblFactura, 0);
			base.ewPanelTituloTiposIva._Panel.Size = new System.Drawing.Size(1002, 25);
			base.ewPanelTituloDatosPie._Panel.Size = new System.Drawing.Size(1002, 25);
			base.ewPanelTituloContrapartidas._Panel.Size = new System.Drawing.Size(497, 25);
			base.ewPanelTituloSecundarias._Panel.Size = new System.Drawing.Size(506, 25);
			base.ewpanelLineaDatosPie.Controls.Add(this.ewpanelRecFinan);
			base.ewpanelLineaDatosPie.Controls.SetChildIndex(this.ewpanelRecFinan, 0);
			base.ewpanelLineaDatosPie.Controls.SetChildIndex(this.ewpanelRetencion, 0);
			base.ewpanelLineaDatosPie.Controls.SetChildIndex(this.ewpanelDtoPP, 0);
			this._btBrowTipoIva._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowTipoIva.FlatAppearance.BorderSize = 0;
			this._btManteTipoIva._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btManteTipoIva.FlatAppearance.BorderSize = 0;
			this._btBrowCuenta._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowCuenta.FlatAppearance.BorderSize = 0;
			this._btManteCuentas._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btManteCuentas.FlatAppearance.BorderSize = 0;
			this._btBrowPlan._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btBrowPlan.FlatAppearance.BorderSize = 0;
			this._btMantePlan._PropiedadesDeEstilos._AplicarEstilos = false;
			this._btMantePlan.FlatAppearance.BorderSize = 0;
			this.btSalir1.Location = new System.Drawing.Point(900, 680);
			this.ewpanelRecFinan.Controls.Add(this.ewlblRecargoFinan);
			this.ewpanelRecFinan.Controls.Add(this.ewnumPrcRecFinan);
			this.ewpanelRecFinan.Controls.Add(this.ewblbPrcRecFinan);
			this.ewpanelRecFinan.Controls.Add(this.ewnumTotalRecFinan);
			this.ewpanelRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewpanelRecFinan.Location = new System.Drawing.Point(695, 0);
			this.ewpanelRecFinan.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanelRecFinan.Name = "ewpanelRecFinan";
			this.ewpanelRecFinan.Size = new System.Drawing.Size(310, 35);
			this.ewpanelRecFinan.TabIndex = 2;
			this.ewpanelRecFinan.TabStop = true;
			this.ewlblRecargoFinan.AutoSize = true;
			this.ewlblRecargoFinan.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewlblRecargoFinan.Location = new System.Drawing.Point(26, 10);
			this.ewlblRecargoFinan.Name = "ewlblRecargoFinan";
			this.ewlblRecargoFinan.Size = new System.Drawing.Size(96, 17);
			this.ewlblRecargoFinan.TabIndex = 0;
			this.ewlblRecargoFinan.Text = "Rec. financiero:";
			this.ewnumPrcRecFinan._ReadOnly = false;
			this.ewnumPrcRecFinan._SelectOnEntry = true;
			this.ewnumPrcRecFinan.DecimalPlaces = 2;
			this.ewnumPrcRecFinan.Enabled = false;
			this.ewnumPrcRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewnumPrcRecFinan.Location = new System.Drawing.Point(125, 6);
			this.ewnumPrcRecFinan.Maximum = new decimal(new int[]
			{
				99,
				0,
				0,
				0
			});
			this.ewnumPrcRecFinan.Minimum = new decimal(new int[]
			{
				99,
				0,
				0,
				-2147483648
			});
			this.ewnumPrcRecFinan.Name = "ewnumPrcRecFinan";
			this.ewnumPrcRecFinan.Size = new System.Drawing.Size(68, 24);
			this.ewnumPrcRecFinan.TabIndex = 1;
			this.ewnumPrcRecFinan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ewnumPrcRecFinan.Value = new decimal(new int[]
			{
				0,
				0,
				0,
				0
			});
			this.ewblbPrcRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewblbPrcRecFinan.Location = new System.Drawing.Point(196, 10);
			this.ewblbPrcRecFinan.Name = "ewblbPrcRecFinan";
			this.ewblbPrcRecFinan.Size = new System.Drawing.Size(14, 17);
			this.ewblbPrcRecFinan.TabIndex = 2;
			this.ewblbPrcRecFinan.Text = "%";
			this.ewnumTotalRecFinan._CanChangeStyle = false;
			this.ewnumTotalRecFinan._NoMostrarTecladoTactil = false;
			this.ewnumTotalRecFinan._PasswordChar = '\0';
			this.ewnumTotalRecFinan._SoloNumeros = false;
			this.ewnumTotalRecFinan._Tactil_Teclat_Numeric = false;
			this.ewnumTotalRecFinan.Font = new System.Drawing.Font("Segoe UI", 9.5f);
			this.ewnumTotalRecFinan.Location = new System.Drawing.Point(215, 6);
			this.ewnumTotalRecFinan.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.ewnumTotalRecFinan.Name = "ewnumTotalRecFinan";
			this.ewnumTotalRecFinan.Size = new System.Drawing.Size(90, 24);
			this.ewnumTotalRecFinan.TabIndex = 3;
			this.ewnumTotalRecFinan.TabStop = false;
			this.ewnumTotalRecFinan.Text = "0";
			this.ewnumTotalRecFinan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtFacturaVenta._Documento = null;
			this.txtFacturaVenta._Factura = "";
			this.txtFacturaVenta._Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtFacturaVenta._Letra = "";
			this.txtFacturaVenta._Numero = "";
			this.txtFacturaVenta._ReadOnly = false;
			this.txtFacturaVenta._Valor_Vacio = false;
			this.txtFacturaVenta.Enabled = false;
			this.txtFacturaVenta.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.txtFacturaVenta.Location = new System.Drawing.Point(83, 2);
			this.txtFacturaVenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.txtFacturaVenta.MinimumSize = new System.Drawing.Size(0, 26);
			this.txtFacturaVenta.Name = "txtFacturaVenta";
			this.txtFacturaVenta.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFacturaVenta.Size = new System.Drawing.Size(148, 28);
			this.txtFacturaVenta.TabIndex = 55;
			base.ClientSize = new System.Drawing.Size(1008, 729);
			this.Name = "frmAsientosFacturasVentasGenerador";
			this.Text = "Generador de asientos de facturas de venta";
			base.ewPanelTituloTipoBorrado.ResumeLayout(false);
			base.ewPanelTituloDatosFactura.ResumeLayout(false);
			base.ewpanelFechaAsiento.ResumeLayout(false);
			base.ewpanelFechaAsiento.PerformLayout();
			base.ewpanelCliPro.ResumeLayout(false);
			base.ewpanelCliPro.PerformLayout();
			base.ewpanelFechaFactura.ResumeLayout(false);
			base.ewpanelFechaFactura.PerformLayout();
			base.ewpanelFactura.ResumeLayout(false);
			base.ewpanelFactura.PerformLayout();
			base.ewpanelDefiDebe.ResumeLayout(false);
			base.ewpanelDefiDebe.PerformLayout();
			base.ewpanelDefiHaber.ResumeLayout(false);
			base.ewpanelDefiHaber.PerformLayout();
			base.ewPanelTituloTiposIva.ResumeLayout(false);
			base.ewPanelAsocTiposIva.ResumeLayout(false);
			base.ewPanelAsocTiposIva.PerformLayout();
			base.ewPanelTituloDatosPie.ResumeLayout(false);
			base.ewPanelTituloContrapartidas.ResumeLayout(false);
			base.ewpanelAsocContrapartidas.ResumeLayout(false);
			base.ewpanelAsocContrapartidas.PerformLayout();
			base.ewPanelTituloSecundarias.ResumeLayout(false);
			base.ewpanelAsocSecund.ResumeLayout(false);
			base.ewpanelAsocSecund.PerformLayout();
			base.ewpanelDivisa.ResumeLayout(false);
			base.ewpanelDivisa.PerformLayout();
			base.ewpanelRetencion.ResumeLayout(false);
			base.ewpanelRetencion.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcReten).EndInit();
			base.ewpanelDtoPP.ResumeLayout(false);
			base.ewpanelDtoPP.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcDtoPP).EndInit();
			base.ewpanelLineaDatosPie.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.ewnumTotalFac).EndInit();
			base.ewpanelTotalFactura.ResumeLayout(false);
			base.ewpanelTotalFactura.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this._oErrorProvider).EndInit();
			this.ewpanelRecFinan.ResumeLayout(false);
			this.ewpanelRecFinan.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.ewnumPrcRecFinan).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
    }
}
