/*
 * Shows a tree breakdown of accounting data in a `tvPlanesContables` control, with an optional
 * filter row above it. Each public property stores its code and also tells the tree which kind of
 * breakdown to build and for which code. When the form is shown, the tree loads, and then either
 * the account or the warehouse selector is revealed, if that code is set. Otherwise the filter row
 * is hidden. Changing a selector's code goes back through the matching property, which
 * reconfigures the tree before it reloads.
 */
using System;

namespace brinoria.contabilidad
{
	/// <summary>
	/// Muestra árbol de cuentas de un plan contable.
	/// </summary>
	public class frmArbolPlanesContables : brinoria.formul.Forms.FormSalir
	{
		#region Variables

		/// <summary>
		/// Backing fields for the properties below, all but the account code starting empty;
		/// `_cCuentaContable` starts null, which the Shown handler treats the same as empty.
		/// </summary>
		private string _cPlanContable = string.Empty;
		private string _cCuentaContable;
		private string _cAlmacen = string.Empty;
		private string _cPresupuestaria = string.Empty;
		private string _cPartidaInventario = string.Empty;
		private string _cPredefinido = string.Empty;
		private string _cPredefinidoCuenta = string.Empty;
		private string _cFacturaVenta = string.Empty;
		private string _cFacturaCompra = string.Empty;

		private System.ComponentModel.IContainer components;
		private brinoria.objetos.ewlabel lblTipoDesglose;
		private brinoria.txtbox.UserControls.txtCuenta txtCuenta;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
		private brinoria.contabilidad.UserControls.tvPlanesContables tvPlanesContables;
		private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
		private brinoria.objetos.ewpanel ewpanel1;
		private brinoria.objetos.ewpanel ewpanel2;

		#endregion

		#region Constructor y Destructor
		public frmArbolPlanesContables()
		{
			InitializeComponent();
			_Pantalla = "ARBOLPLANESCONTABLES";
		}
		#endregion

		#region Propiedades
		/// <summary>
		/// Each setter overwrites the tree's `_TipoArbol`, so when several properties are set, the
		/// last one assigned decides the breakdown type.
		/// </summary>
		public string _PlanContable
		{
			get
			{ return _cPlanContable; }
			set
			{
				_cPlanContable = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.Plan;
				tvPlanesContables._CodigoDesgloseArbol = _PlanContable;
			}
		}
		public string _CuentaContable
		{
			get { return _cCuentaContable; }
			set
			{
				_cCuentaContable = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.CuentaContable;
				tvPlanesContables._CodigoDesgloseArbol = _CuentaContable;
			}
		}
		public string _Almacen
		{
			get
			{ return _cAlmacen; }
			set
			{
				_cAlmacen = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.Almacen;
				tvPlanesContables._CodigoDesgloseArbol = _Almacen;
			}
		}
		public string _Presupuestaria
		{
			get
			{ return _cPresupuestaria; }
			set
			{
				_cPresupuestaria = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.Presupuestaria;
				tvPlanesContables._CodigoDesgloseArbol = _Presupuestaria;
			}
		}

		public string _PartidaInventario
		{
			get
			{ return _cPartidaInventario; }
			set
			{
				_cPartidaInventario = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.PartidaInventario;
				tvPlanesContables._CodigoDesgloseArbol = _PartidaInventario;
			}
		}

		public string _Predefinido
		{
			get
			{ return _cPredefinido; }
			set
			{
				_cPredefinido = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.Predefinidos;
				tvPlanesContables._CodigoDesgloseArbol = _cPredefinido;
			}
		}

		/// <summary>
		/// Unlike the other setters, this one fills the tree's alternative code and leaves
		/// `_CodigoDesgloseArbol` as it was, so it combines with `_Predefinido` rather than
		/// replacing it.
		/// </summary>
		public string _PredefinidoCuenta
		{
			get
			{ return _cPredefinidoCuenta; }
			set
			{
				_cPredefinidoCuenta = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.Predefinidos;
				tvPlanesContables._CodigoDesgloseArbolAlternativo = _cPredefinidoCuenta;
			}
		}
		public string _FacturaVenta
		{
			get
			{ return _cFacturaVenta; }
			set
			{
				_cFacturaVenta = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.FacturaVenta;
				tvPlanesContables._CodigoDesgloseArbol = _cFacturaVenta;
			}
		}
		public string _FacturaCompra
		{
			get
			{ return _cFacturaCompra; }
			set
			{
				_cFacturaCompra = value;
				tvPlanesContables._TipoArbol = TipoDesglosePlan.FacturaCompra;
				tvPlanesContables._CodigoDesgloseArbol = _cFacturaCompra;
			}
		}
		#endregion

		#region Eventos
		/// <summary>
		/// The tree loads before the selectors are shown. The account code takes priority over the
		/// warehouse code when both are set.
		/// </summary>
		private void frmArbolPlanesContables_Shown(object sender, System.EventArgs e)
		{
			tvPlanesContables._Load();

			if (!string.IsNullOrWhiteSpace(_CuentaContable))
			{
				lblTipoDesglose.Text = "Cuenta contable";
				lblTipoDesglose.Visible = true;
				txtCuenta.Visible = true;
				txtCuenta._Codigo = _CuentaContable;
			}
			else if (!string.IsNullOrWhiteSpace(_Almacen))
			{
				lblTipoDesglose.Text = "Almacén";
				lblTipoDesglose.Visible = true;
				txtAlmacen.Visible = true;
				txtAlmacen._Codigo = _Almacen;
			}
			else
			{
				// With no filter, the 60 pixels of the filter row are taken off the form and given
				// to the tree panel, which moves to the top.
				Height -= 60;
				ewpanel1.Visible = false;
				ewpanel2.Top = 0;
				ewpanel2.Height += 60;
			}
		}

		/// <summary>
		/// Reassigning through the property resets the tree to the warehouse breakdown for the new
		/// code, so `_Load` must come after it.
		/// </summary>
		private void txtAlmacen__Codigo_Cambiado()
		{
			_Almacen = txtAlmacen._Codigo;
			tvPlanesContables._Load();
		}

		/// <summary>
		/// Same pattern as the warehouse handler: the property setter reconfigures the tree, then
		/// the tree is rebuilt.
		/// </summary>
		private void txtCuenta__Codigo_Cambiado()
		{
			_CuentaContable = txtCuenta._Codigo;
			tvPlanesContables._Load();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases the designer's component container before the base form disposes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Both selectors start hidden and read-only, and their `_Codigo_Cambiado` events are wired
		/// here to the handlers above, along with the form's Shown event.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArbolPlanesContables));
			this.lblTipoDesglose = new brinoria.objetos.ewlabel();
			this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
			this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
			this.ewpanel2 = new brinoria.objetos.ewpanel();
			this.tvPlanesContables = new brinoria.contabilidad.UserControls.tvPlanesContables();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.ewPanelTitulo1._Panel.SuspendLayout();
			this.ewPanelTitulo1.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.ewpanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(411, 668);
			this.btSalir1.Size = new System.Drawing.Size(99, 43);
			this.lblTipoDesglose._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
			this.lblTipoDesglose.AutoSize = true;
			this.lblTipoDesglose.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblTipoDesglose.Location = new System.Drawing.Point(3, 7);
			this.lblTipoDesglose.Name = "lblTipoDesglose";
			this.lblTipoDesglose.Size = new System.Drawing.Size(105, 17);
			this.lblTipoDesglose.TabIndex = 3;
			this.lblTipoDesglose.Text = "Cuenta contable:";
			this.lblTipoDesglose.Visible = false;
			// 
			// txtCuenta
			// 
			this.txtCuenta._Alto_Despleg_Combo = 106;
			this.txtCuenta._Ancho_Despleg_Combo = 197;
			this.txtCuenta._AnchoCombo = 0;
			this.txtCuenta._Autoload_Mante_FirstValue = false;
			this.txtCuenta._Browser_Campos = "CODIGO, NOMBRE ";
			this.txtCuenta._Browser_Titulos_Campos = "Código, Nombre ";
			this.txtCuenta._CaracterAncho = ' ';
			this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtCuenta._CrearManteSiCodigoNoExiste = true;
			this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
			this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtCuenta._Mostrar_Mensaje = true;
			this.txtCuenta._MostrarCif = false;
			this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtCuenta._ReadOnly = true;
			this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtCuenta.Location = new System.Drawing.Point(4, 8);
			this.txtCuenta.Margin = new System.Windows.Forms.Padding(2);
			this.txtCuenta.Name = "txtCuenta";
			this.txtCuenta.Size = new System.Drawing.Size(488, 25);
			this.txtCuenta.TabIndex = 4;
			this.txtCuenta.Visible = false;
			this.txtCuenta._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuenta__Codigo_Cambiado);
			// 
			// ewPanelTitulo1
			// 
			this.ewPanelTitulo1._Panel.AllowDrop = true;
			this.ewPanelTitulo1._Panel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
			this.ewPanelTitulo1._Panel.Controls.Add(this.lblTipoDesglose);
			this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel2);
			this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 25);
			this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTitulo1._Panel.Name = "_Panel";
			this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(510, 630);
			this.ewPanelTitulo1._Panel.TabIndex = 1;
			this.ewPanelTitulo1._Titulo = "Desglose de plan analítico";
			this.ewPanelTitulo1.AllowDrop = true;
			this.ewPanelTitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 9);
			this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTitulo1.Name = "ewPanelTitulo1";
			this.ewPanelTitulo1.Size = new System.Drawing.Size(510, 656);
			this.ewPanelTitulo1.TabIndex = 5;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewpanel1.AutoSize = true;
			this.ewpanel1.Controls.Add(this.txtCuenta);
			this.ewpanel1.Controls.Add(this.txtAlmacen);
			this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(6, 27);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(494, 35);
			this.ewpanel1.TabIndex = 6;
			// 
			// txtAlmacen
			// 
			this.txtAlmacen._Alto_Despleg_Combo = 106;
			this.txtAlmacen._Ancho_Despleg_Combo = 197;
			this.txtAlmacen._AnchoCombo = 0;
			this.txtAlmacen._Autoload_Mante_FirstValue = false;
			this.txtAlmacen._CaracterAncho = ' ';
			this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
			this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
			this.txtAlmacen._Delegacion = "";
			this.txtAlmacen._Documento = null;
			this.txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
			this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
			this.txtAlmacen._Mostrar_Mensaje = true;
			this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
			this.txtAlmacen._ReadOnly = true;
			this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
			this.txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtAlmacen.Location = new System.Drawing.Point(4, 8);
			this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
			this.txtAlmacen.Name = "txtAlmacen";
			this.txtAlmacen.Size = new System.Drawing.Size(485, 25);
			this.txtAlmacen.TabIndex = 5;
			this.txtAlmacen.Visible = false;
			this.txtAlmacen._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtAlmacen__Codigo_Cambiado);
			// 
			// ewpanel2
			// 
			this.ewpanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ewpanel2.Controls.Add(this.tvPlanesContables);
			this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewpanel2.Location = new System.Drawing.Point(0, 68);
			this.ewpanel2.Name = "ewpanel2";
			this.ewpanel2.Size = new System.Drawing.Size(510, 559);
			this.ewpanel2.TabIndex = 7;
			// 
			// tvPlanesContables
			// 
			this.tvPlanesContables._CodigoDesgloseArbol = "";
			this.tvPlanesContables._CodigoDesgloseArbolAlternativo = "";
			this.tvPlanesContables._PlanContable = "";
			this.tvPlanesContables.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tvPlanesContables.Location = new System.Drawing.Point(7, 0);
			this.tvPlanesContables.Margin = new System.Windows.Forms.Padding(3, 11, 3, 11);
			this.tvPlanesContables.Name = "tvPlanesContables";
			this.tvPlanesContables.Size = new System.Drawing.Size(491, 551);
			this.tvPlanesContables.TabIndex = 1;
			// 
			// NoPermitirMostrar accesos favoritos
			// 
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this._MostrarGestionAccesos = false;
			// 
			// frmArbolPlanesContables
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(514, 717);
			this.Controls.Add(this.ewPanelTitulo1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmArbolPlanesContables";
			this.Text = "Estructura analítica";
			this.Shown += new System.EventHandler(this.frmArbolPlanesContables_Shown);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ewPanelTitulo1._Panel.ResumeLayout(false);
			this.ewPanelTitulo1._Panel.PerformLayout();
			this.ewPanelTitulo1.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
