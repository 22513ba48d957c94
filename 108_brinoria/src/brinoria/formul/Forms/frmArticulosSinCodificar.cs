/*
 * Collects the cost, ledger account and tax type for a free-text concept on a sales or purchase
 * document line, then writes them back to that line. Before showing the form, the caller sets
 * _DocVentaLin or _DocCompraLin, and can also set _Proveedor and the _Tipo_IVA_* fields. Load
 * fills the fields, first from the line and then from fallbacks. Shown runs after Load and
 * replaces the literal "IVA" with the configured tax name. The accept button validates the fields
 * and then calls _AsignarValoresArticulosSinCodificar on the line.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.articulo;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.formul.Clases;
namespace brinoria.formul.Forms
{
	/// <summary>
	/// Descripción breve de ArticulosSinCodificar.
	/// </summary>
	public class frmArticulosSinCodificar : FormDialog
	{
		private brinoria.objetos.txtCoste txtCoste1;
		private System.ComponentModel.Container components = null;
		private brinoria.objetos.ewlabel ewlabelCoste;
		private brinoria.objetos.ewlabel ewlabelCuenta;
		private brinoria.txtbox.UserControls.txtCuenta txtCuenta1;
		private brinoria.txtbox.UserControls.txtTipoIva txtTipoIva1;
		private brinoria.objetos.ewlabel ewlabelTipoIva;
		private brinoria.objetos.ewlabel ewlabelInfo;
		private brinoria.objetos.ewRecuadro ewRecuadro1;
		private brinoria.docsven.Docsven.obveVanLin _oDocVentaLin;
		private brinoria.docscompra.DocsCompra.ewDocCompraLin _oDocCompraLin;
		private brinoria.docscompra.Proveedor _oProveedor;
		/// <summary>
		/// Tax name put into the info text that Load builds. During Load it still holds "IVA",
		/// because Shown only overwrites it afterwards; Shown's Replace of "IVA" relies on this.
		/// </summary>
		private string _lc_iva = "IVA";

		/// <summary>
		/// Indica el tipo de IVA asignado a la ficha del cliente o proveedor.
		/// </summary>
		public string _Tipo_IVA_Cliente = "", _Tipo_IVA_ObraCliente = "", _Tipo_IVA_Proveedor = "", _Tipo_IVA_ObraProveedor = "";

		public brinoria.docsven.Docsven.obveVanLin _DocVentaLin
		{
			get { return _oDocVentaLin; }
			set { _oDocVentaLin = value; }
		}

		public brinoria.docscompra.DocsCompra.ewDocCompraLin _DocCompraLin
		{
			get { return _oDocCompraLin; }
			set { _oDocCompraLin = value; }
		}

		public brinoria.docscompra.Proveedor _Proveedor
		{
			get { return _oProveedor; }
			set { _oProveedor = value; }
		}

		/// <summary>
		/// Read once when the form is constructed and used only in the purchase error message,
		/// whereas _lc_iva is updated by Shown.
		/// </summary>
		private string _lcIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));

		public frmArticulosSinCodificar()
		{
            //
            // Necesario para la compatibilidad del Diseñador de Windows Forms
            //
            InitializeComponent();
			_Pantalla = "PEDIART";
			_SaveReuseFormSettings = false;
        }

        private void ArticulosSinCodificar_Load(object sender, System.EventArgs e)
		{
			bool wl_obra = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_obra"));
			if (_oDocVentaLin != null || _oDocCompraLin != null)
			{
				if (_oDocCompraLin != null)
				{
					// Purchase lines carry no cost, so the cost field is hidden and disabled, and
					// the purchase write-back in Accept does not pass it.
					txtCoste1.Visible = false;
					txtCoste1.Enabled = false;
					ewlabelCoste.Visible = false;
				}

				if (_oDocVentaLin != null)
				{
					txtCoste1.Value = _oDocVentaLin._Coste;
					txtTipoIva1._Codigo = _oDocVentaLin._TipoIva;
					txtCuenta1._Codigo = _oDocVentaLin._Cuenta;
				}
				else if (_oDocCompraLin != null)
				{
					// For non-EU suppliers the tax type comes from the supplier record and its row
					// is hidden, so the user enters only the account.
					if (_oProveedor != null && _oProveedor._TipoProveedor == brinoria.docscompra.Proveedor.TipoProveedor.Extracomunitario)
					{
						txtTipoIva1._Codigo = _oProveedor._TipoIVA;

						txtTipoIva1.Visible = false;
						ewlabelTipoIva.Visible = false;
						ewlabelInfo.Text = "Por favor, entre la cuenta contable para el concepto vario.";
					}
					else
					{
						txtTipoIva1._Codigo = _oDocCompraLin._TipoIva;
						ewlabelInfo.Text = "Por favor, entre la cuenta contable y el tipo de " + _lc_iva + " para el concepto vario.";
					}

					txtCuenta1._Codigo = _oDocCompraLin._Cuenta;
				}

				// When the line gave no tax type, the fallback order is: company type, then the
				// customer or supplier type (the work-site one if wl_obra is set and it is
				// filled), then the global default. Example for a sales line: company empty,
				// wl_obra true, work-site type empty and _Tipo_IVA_Cliente "07" gives "07".
				if (string.IsNullOrWhiteSpace(txtTipoIva1._Codigo))
				{
					string tipoIva = "";

					tipoIva = ((brinoria.empresa.Empresa)brinoria.@global.EW_GLOBAL._Empresa)._TipoIVA;
					if (string.IsNullOrWhiteSpace(tipoIva))
					{
						if (_oDocVentaLin != null)
						{
							tipoIva = wl_obra && !string.IsNullOrWhiteSpace(_Tipo_IVA_ObraCliente) ? _Tipo_IVA_ObraCliente
								: _Tipo_IVA_Cliente;
						}
						else if (_oDocCompraLin != null)
						{
							tipoIva = wl_obra && !string.IsNullOrWhiteSpace(_Tipo_IVA_ObraProveedor) ? _Tipo_IVA_ObraProveedor
								: _Tipo_IVA_Proveedor;
						}
					}

					if (string.IsNullOrWhiteSpace(tipoIva))
					{
						if (_oDocVentaLin != null)
						{
							tipoIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_viva_dol"));
						}
						else if (_oDocCompraLin != null)
						{
							tipoIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_civa_dol"));
						}
					}

					txtTipoIva1._Codigo = tipoIva;
				}

				// An empty account falls back to the sales or purchase global default. It may
				// still end up empty, which Accept rejects unless wl_torbetro is set.
				if (string.IsNullOrWhiteSpace(txtCuenta1._Codigo))
				{
					string cuenta = string.Empty;

					if (_oDocVentaLin != null)
					{
						cuenta = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_vcta_dol"));
					}
					else if (_oDocCompraLin != null)
					{
						cuenta = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_ccta_dol"));
					}

					txtCuenta1._Codigo = cuenta;
				}

				// In wl_torbetro mode the hidden account row leaves a gap, so the tax type row moves
				// up to take its place.
				if (_oDocVentaLin != null && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")))
				{
					txtCuenta1.Visible = false;
					ewlabelCuenta.Visible = false;
					// Ajustamos posicion para que el tipo de IVA se vea mejor.
					ewlabelTipoIva.Top = 80;
					txtTipoIva1.Top = 76;
				}
			}
        }
        /// <summary>
        /// Each failed check shows a message and sets DialogResult to None so the dialog stays
        /// open. It then focuses the offending field and returns before anything is written to the
        /// line.
        /// </summary>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
		{
			string c_cuenta = txtCuenta1._Codigo;

			// When wl_torbetro is on the account may be empty, because Load hides the account field
			// for sales lines in that mode. The tax type is still required in every case.
			if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && string.IsNullOrWhiteSpace(txtCuenta1._Codigo))
			{
				_MessageBox("Debe indicar la cuenta contable.",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);

				DialogResult = DialogResult.None;
				txtCuenta1.Focus();
				return;
			}

			string c_impuesto = txtTipoIva1._Codigo;
			if (string.IsNullOrWhiteSpace(txtTipoIva1._Codigo))
			{
				_MessageBox("Debe indicar el tipo de IVA.",
									MessageBoxButtons.OK, MessageBoxIcon.Warning);

				DialogResult = DialogResult.None;
				txtTipoIva1.Focus();
				return;
			}

			if (_Proveedor != null)
			{
				brinoria.articulo.TipoIVA tipoIVA = new brinoria.articulo.TipoIVA();
				tipoIVA._Codigo = txtTipoIva1._Codigo;
				// On the purchase side, a tax code that is flagged exempt but has a percentage
				// above zero is refused.
				if (tipoIVA._IVA_Exento && tipoIVA._IVA > 0)
				{
					_MessageBox("El código de " + _lcIva.Trim().ToUpper() + " introducido no es posible utilizarlo en documentos de " +
					"compra, ya que se trata de un " + _lcIva.Trim().ToUpper() + " no sujeto con porcentaje mayor que cero.",
										MessageBoxButtons.OK, MessageBoxIcon.Error);

					DialogResult = DialogResult.None;
					txtTipoIva1.Focus();
					return;
				}
			}

			// Sales lines also receive the cost, while purchase lines get only the tax type and
			// account. The sales branch is checked first, so it is the one used if both lines are
			// set.
			if (_oDocVentaLin != null)
			{
				_oDocVentaLin._AsignarValoresArticulosSinCodificar(txtCoste1.Value, c_impuesto, c_cuenta);
			}
			else if (_oDocCompraLin != null)
			{
				_oDocCompraLin._AsignarValoresArticulosSinCodificar(c_impuesto, c_cuenta);
			}
		}

		private void frmArticulosSinCodificar_Shown(object sender, EventArgs e)
		{
			// With wl_torbetro on, the info text Load set is replaced by the wording that includes
			// cost, before the tax name substitution below.
			if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")))
			{
				ewlabelInfo.Text = "Indica el coste, la cuenta contable y el tipo de " + _lc_iva + " para el concepto vario.";
			}

			if (!DesignMode)
			{
				string lcIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));

				if (!string.IsNullOrWhiteSpace(lcIva))
				{
					lcIva = lcIva.Trim();
					ewlabelTipoIva.Text = "Tipo de " + lcIva + ":";
					// Replaces every "IVA" in the info text, so a configured name of "IGIC" turns
					// "tipo de IVA" into "tipo de IGIC".
					ewlabelInfo.Text = ewlabelInfo.Text.Replace("IVA", lcIva);
					_lc_iva = lcIva;
				}
			}
		}

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: the cost, account and tax rows sit inside ewRecuadro1 at tops 23, 52
		/// and 81. Load moves the tax row up when the account row is hidden. This method also wires
		/// the accept Click handler and the form's Load and Shown handlers.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArticulosSinCodificar));
			this.txtCoste1 = new brinoria.objetos.txtCoste();
			this.ewlabelCoste = new brinoria.objetos.ewlabel();
			this.ewlabelCuenta = new brinoria.objetos.ewlabel();
			this.txtCuenta1 = new brinoria.txtbox.UserControls.txtCuenta();
			this.txtTipoIva1 = new brinoria.txtbox.UserControls.txtTipoIva();
			this.ewlabelTipoIva = new brinoria.objetos.ewlabel();
			this.ewlabelInfo = new brinoria.objetos.ewlabel();
			this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCoste1)).BeginInit();
			this.ewRecuadro1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(414, 187);
			this.btDocCancelar1.TabIndex = 3;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(414, 187);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(291, 187);
			this.btDocAceptar1.TabIndex = 2;
			this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
			// 
			// txtCoste1
			// 
			this.txtCoste1._ErrorValidation = false;
			this.txtCoste1._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtCoste1._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtCoste1._ReadOnly = false;
			this.txtCoste1._SelectOnEntry = false;
			this.txtCoste1._Tooltip = "";
			this.txtCoste1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtCoste1.Location = new System.Drawing.Point(135, 23);
			this.txtCoste1.Name = "txtCoste1";
			this.txtCoste1.Size = new System.Drawing.Size(87, 22);
			this.txtCoste1.TabIndex = 1;
			this.txtCoste1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCoste1.Value = 0m;
			// 
			// ewlabelCoste
			// 
			this.ewlabelCoste.AutoSize = true;
			this.ewlabelCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCoste.Location = new System.Drawing.Point(21, 25);
			this.ewlabelCoste.Name = "ewlabelCoste";
			this.ewlabelCoste.Size = new System.Drawing.Size(44, 17);
			this.ewlabelCoste.TabIndex = 0;
			this.ewlabelCoste.Text = "Coste:";
			// 
			// ewlabelCuenta
			// 
			this.ewlabelCuenta.AutoSize = true;
			this.ewlabelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelCuenta.Location = new System.Drawing.Point(21, 55);
			this.ewlabelCuenta.Name = "ewlabelCuenta";
			this.ewlabelCuenta.Size = new System.Drawing.Size(105, 17);
			this.ewlabelCuenta.TabIndex = 2;
			this.ewlabelCuenta.Text = "Cuenta contable:";
			// 
			// txtCuenta1
			// 
			this.txtCuenta1._Alto_Despleg_Combo = 106;
			this.txtCuenta1._Ancho_Despleg_Combo = 197;
			this.txtCuenta1._AnchoCombo = 0;
			this.txtCuenta1._Autoload_Mante_FirstValue = false;
			this.txtCuenta1._Browser_Campo_Predet = "NOMBRE";
			this.txtCuenta1._Browser_Campos = "CODIGO,NOMBRE";
			this.txtCuenta1._Browser_Clave = "CODIGO";
			this.txtCuenta1._Browser_Database = "GESTION";
			this.txtCuenta1._Browser_Tabla = "CUENTAS";
			this.txtCuenta1._Browser_Titulo = "Listado de cuentas";
			this.txtCuenta1._Browser_Titulos_Campos = "Código,Nombre";
			this.txtCuenta1._CaracterAncho = ' ';
			this.txtCuenta1._Clave = "CODIGO";
			this.txtCuenta1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCuenta1._CrearManteSiCodigoNoExiste = true;
			this.txtCuenta1._Database = "GESTION";
			this.txtCuenta1._Expandir = true;
			this.txtCuenta1._Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtCuenta1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta1._ListaTodosCodigos")));
			this.txtCuenta1._Mante = "CUENTAS";
			this.txtCuenta1._Mensaje_No_Existe = "El código de la cuenta no existe.";
			this.txtCuenta1._Mostrar_Mensaje = true;
			this.txtCuenta1._Nombre = "NOMBRE";
			this.txtCuenta1._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCuenta1._Relleno = '0';
			this.txtCuenta1._Tabla = "CUENTAS";
			this.txtCuenta1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCuenta1._Valor_Vacio = true;
			this.txtCuenta1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtCuenta1.Location = new System.Drawing.Point(135, 52);
			this.txtCuenta1.Margin = new System.Windows.Forms.Padding(2);
			this.txtCuenta1.Name = "txtCuenta1";
			this.txtCuenta1.Size = new System.Drawing.Size(368, 23);
			this.txtCuenta1.TabIndex = 3;
			// 
			// txtTipoIva1
			// 
			this.txtTipoIva1._Alto_Despleg_Combo = 106;
			this.txtTipoIva1._Ancho_Despleg_Combo = 197;
			this.txtTipoIva1._AnchoCombo = 0;
			this.txtTipoIva1._Autoload_Mante_FirstValue = false;
			this.txtTipoIva1._Browser_Campo_Predet = "NOMBRE";
			this.txtTipoIva1._Browser_Campos = "CODIGO, NOMBRE, IVA, CTA_IV_SOP, CTA_IV_REP";
			this.txtTipoIva1._Browser_Titulos_Campos = "Código, Nombre,  % IVA, Cta. IVA soportado, Cta. IVA repercutido ";
			this.txtTipoIva1._Browser_Clave = "CODIGO";
			this.txtTipoIva1._Browser_Database = "GESTION";
			this.txtTipoIva1._Browser_Tabla = "TIPO_IVA";
			this.txtTipoIva1._CaracterAncho = ' ';
			this.txtTipoIva1._Clave = "CODIGO";
			this.txtTipoIva1._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtTipoIva1._CrearManteSiCodigoNoExiste = true;
			this.txtTipoIva1._Database = "GESTION";
			this.txtTipoIva1._Font = new System.Drawing.Font("Arial", 9.5F);
			this.txtTipoIva1._Len = 2;
			this.txtTipoIva1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva1._ListaTodosCodigos")));
			this.txtTipoIva1._Mante = "TIPO_IVA";
			this.txtTipoIva1._Mostrar_Mensaje = true;
			this.txtTipoIva1._MostrarBotonesAdicionales = true;
			this.txtTipoIva1._Nombre = "NOMBRE";
			this.txtTipoIva1._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtTipoIva1._Relleno = '0';
			this.txtTipoIva1._Tabla = "TIPO_IVA";
			this.txtTipoIva1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtTipoIva1._TooltipParaTextBox = null;
			this.txtTipoIva1._Valor_Vacio = true;
			this.txtTipoIva1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtTipoIva1.Location = new System.Drawing.Point(135, 81);
			this.txtTipoIva1.Margin = new System.Windows.Forms.Padding(2);
			this.txtTipoIva1.Name = "txtTipoIva1";
			this.txtTipoIva1.Size = new System.Drawing.Size(368, 23);
			this.txtTipoIva1.TabIndex = 5;
			// 
			// ewlabelTipoIva
			// 
			this.ewlabelTipoIva.AutoSize = true;
			this.ewlabelTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelTipoIva.Location = new System.Drawing.Point(21, 85);
			this.ewlabelTipoIva.Name = "ewlabelTipoIva";
			this.ewlabelTipoIva.Size = new System.Drawing.Size(79, 17);
			this.ewlabelTipoIva.TabIndex = 4;
			this.ewlabelTipoIva.Text = "Tipo de IVA:";
			// 
			// ewlabelInfo
			// 
			this.ewlabelInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewlabelInfo.Location = new System.Drawing.Point(11, 13);
			this.ewlabelInfo.Name = "ewlabelInfo";
			this.ewlabelInfo.Size = new System.Drawing.Size(522, 50);
			this.ewlabelInfo.TabIndex = 0;
			this.ewlabelInfo.Text = "Indica el coste, la cuenta contable y el tipo de IVA para el concepto vario.";
			// 
			// ewRecuadro1
			// 
			this.ewRecuadro1.Controls.Add(this.ewlabelTipoIva);
			this.ewRecuadro1.Controls.Add(this.txtTipoIva1);
			this.ewRecuadro1.Controls.Add(this.txtCuenta1);
			this.ewRecuadro1.Controls.Add(this.txtCoste1);
			this.ewRecuadro1.Controls.Add(this.ewlabelCuenta);
			this.ewRecuadro1.Controls.Add(this.ewlabelCoste);
			this.ewRecuadro1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.ewRecuadro1.Location = new System.Drawing.Point(11, 57);
			this.ewRecuadro1.Name = "ewRecuadro1";
			this.ewRecuadro1.Size = new System.Drawing.Size(522, 122);
			this.ewRecuadro1.TabIndex = 1;
			this.ewRecuadro1.TabStop = false;
			// 
			// frmArticulosSinCodificar
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this.AcceptButton = null;
			this.ClientSize = new System.Drawing.Size(541, 234);
			this.ControlBox = false;
			this.Controls.Add(this.ewRecuadro1);
			this.Controls.Add(this.ewlabelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmArticulosSinCodificar";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Conceptos varios";
			this.Load += new System.EventHandler(this.ArticulosSinCodificar_Load);
			this.Shown += new System.EventHandler(this.frmArticulosSinCodificar_Shown);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.ewlabelInfo, 0);
			this.Controls.SetChildIndex(this.ewRecuadro1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCoste1)).EndInit();
			this.ewRecuadro1.ResumeLayout(false);
			this.ewRecuadro1.PerformLayout();
			this.ResumeLayout(false);

		}
    }
}
