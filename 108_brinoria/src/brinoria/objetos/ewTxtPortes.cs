using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.objetos
{
	#region Class "ewTxtPortes".
	/// <summary>
	/// Clase que representa el control para visualizar y editar los portes de un documento de
	/// venta o compra.
	/// </summary>
	public class ewTxtPortes : System.Windows.Forms.UserControl, interficies.IObjetoDocumento, interficies.IObjetoRefresh
	{
		#region Definición de propiedades del control.
		/// <summary>
    /// Obtiene o establece si se deben mostrar los estilos visuales del control (Fuente, color de fondo).
    /// </summary>
    [Category("Varios_Apariencia"),
    DefaultValue(true),
    Description("Aplicar estilos visuales al control."),
    DisplayName("Aplicar estilos")]
		public bool _AplicarEstilos
		{
      // This value is passed on to the label and the button, so both follow the control's setting.
      get { return _lAplicarEstilos; }
      set
			{
        _lAplicarEstilos = value;
        ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
        ewBtShowPortes._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
      }
		}
		#endregion

		#region Conversiones de mascaras.
		/// <summary>
		/// This is the default amount mask. _Refresh replaces it when the document has a currency.
		/// </summary>
		ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara("9,999,999.99");
		#endregion
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public ewTxtPortes()
		{
			InitializeComponent();
		}
		#region Definición de propiedades del formulario o información del documento.
    /// <summary>
    /// Determina si usamos o no divisas
    /// </summary>
    protected internal bool usarDivisa = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_divisa"));
    /// <summary>
    /// Determina si usamos o no divisas en las compras
    /// </summary>
    protected internal bool usarDivisaEnCompras = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_divisacompra"));
    /// <summary>
    /// Determina si usamos o no divisas en las ventas
    /// </summary>
    protected internal bool usarDivisaEnVentas = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_divisaventa"));
    /// <summary>
    /// Obtiene el codigo de la moneda de la empresa
    /// </summary>
    protected internal string codigoMonedaEmpresa = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));
    #endregion
    #region Definición de propiedades personalizadas para la clase.
    /// <summary>
		/// Obtiene o establece la fuente de la letra del importe total mostrado en el control.
		/// </summary>
		public Font _Font
		{
			get
			{
				return ewLBLImporte.Font;
			}
			set
			{
				ewLBLImporte.Font = value;
				// The control's width is sized to the widest value the mask allows, plus 5 pixels
				// of gap before the button and 5 after it. The height is set to the text height.
				SizeF oTamaño = TextRenderer.MeasureText(this._oMascaraImport._Mascara_VFP, ewLBLImporte.Font);
        Width = ewLBLImporte.Left + Convert.ToInt32(Math.Truncate(Convert.ToDecimal(oTamaño.Width))) + 5 + ewBtShowPortes.Width + 5;
        Height = Convert.ToInt32(Math.Truncate(Convert.ToDecimal(oTamaño.Height)));
			}
		}

    bool _lAplicarEstilos = true;

    private Color _oForeColor = SystemColors.ControlText;
    /// <summary>
    /// Obtiene o establece el color de la letra.
    /// </summary>
    [Bindable(false),
    Browsable(true),
    Category("Varios_Apariencia"),
    DefaultValue(typeof(Color), "ControlText"),
    Description("Obtiene o establece el color de la letra."),
    DisplayName("Color de la letra"),
    Localizable(false)]
    public Color _ForeColor
    {
      get { return _oForeColor; }
      set
      {
        ewBtShowPortes.ForeColor = ewLBLImporte.ForeColor = value;
        _oForeColor = value;
      }
    }

    private Color _oBackColor = SystemColors.Control;
    /// <summary>
    /// Obtiene o establece el color de fondo del control.
    /// </summary>
    [Bindable(false),
    Browsable(true),
    Category("Varios_Apariencia"),
    DefaultValue(typeof(Color), "Control"),
    Description("Obtiene o establece el color de fondo del control."),
    DisplayName("Color del fondo"),
    Localizable(false)]
    public Color _BackColor
    {
      get { return _oBackColor; }
      set
      {
        this.BackColor = value;
        _oBackColor = value;
      }
    }
    /// <summary>
		/// Obtiene o establece si el control debe mostrarse sólo de lectura.
		/// </summary>
		public bool _ReadOnly
		{
			get
			{
				return this._bReadOnly;
			}
			set
			{
				// The button's state is changed only when the value actually changes.
				if(this._bReadOnly != value)
				{
					this._bReadOnly = value;
					this.ewBtShowPortes.Enabled = (this._bReadOnly == false);
				}
			}
		}
		private bool _bReadOnly = false;
		/// <summary>
		/// Obtiene o establece el documento al que pertenece este control.
		/// </summary>
		public dynamic _Documento
		{
			get
			{
				return this._oDocumento;
			}
			set
			{
				this._oDocumento = value;
			}
		}
		private object _oDocumento = null;
		/// <summary>
		/// Obtiene o establece el objeto con la información de los portes.
		/// </summary>
		public brinoria.interficies.IPortes _Portes
		{
			get
			{
				return this._oPortes;
			}
			set
			{
				// Assigning the same object again does not trigger a refresh.
				if(this._oPortes != value)
				{
					this._oPortes = value;
					this._Refresh();
				}
			}
		}
		/// <summary>
		/// Obtiene o establece el título para los mensajes emergentes y los diálogos.
		/// </summary>
		public string _Titulo
		{
			set
			{
				this._cTitulo = value;
			}
		}
		protected internal string _cTitulo;
		protected internal brinoria.interficies.IPortes _oPortes;
		#endregion
		#region Controles del formulario
		private System.ComponentModel.IContainer components = null;
		private ewlabel ewLBLImporte;
		private ewbutton ewBtShowPortes;
		#endregion
		#region Métodos para el control del botón que muestra el formulario de edición
		/// <summary>
		/// Muestro el formulario de edición de portes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ewBtShowPortes_Click(object sender, EventArgs e)
		{
			#region Compruebo que haya portes
			brinoria.interficies.IPortes oPortes = (_Documento != null) ? this.getObjetoPortes() : null;
			// The button works only when the document has both a company and a number. With no
			// document, the click does nothing at all, and no message is shown.
			bool bHayDocumento = ((_Documento != null) && (!string.IsNullOrWhiteSpace(_Documento._Empresa)) && (!string.IsNullOrWhiteSpace(_Documento._Numero)));
			if(bHayDocumento)
      {
        // Tickets are refused only for sales documents whose _TipoDoc and header _Tipo_Doc are
        // both 1.
        if (esUnDocumentoDeVenta() && _Documento._TipoDoc == 1 && _Documento._Cabecera._Tipo_Doc == 1)
        {
					_Documento._MessageBox("Opción no operativa en tipo de documento TICKET.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
					return;
        }
      }
			bool bHayPortes = (bHayDocumento && (oPortes != null) && (!string.IsNullOrWhiteSpace(oPortes._Empresa)) && (!string.IsNullOrWhiteSpace(oPortes._Numero)));
			// For purchase documents, the charges also need a supplier code before they count as
			// present.
			if(bHayPortes && esUnDocumentoDeCompra())
				bHayPortes = !string.IsNullOrWhiteSpace(oPortes._Proveedor);
			#endregion
			#region Compruebo que el documento tenga líneas de detalle
			if(bHayDocumento)
			{
				// A single line counts only if its _Definicion has text. One blank line is treated
				// as an empty document, so the user gets the "no lines" message instead of the
				// editor.
				if(bHayPortes && ((_Documento._Lineas.Count > 1) || ((_Documento._Lineas.Count == 1) && (!string.IsNullOrWhiteSpace(this._Documento._Lineas[0]._Definicion)))))
				{
					if(elDocumentoEsUnaFactura())
					{
						// An invoice is saved before editing when its charges are not yet included
						// or their amount is zero. This lets the charges editor work on a document
						// that has been saved.
						if((oPortes._Incluir_EnFactura == false) || (oPortes._Importe == 0))
							_Documento._Save();
					}
					// With no charges assigned through _Portes, the footer's charges object loads
					// and shows itself. In that case there is no clone and nothing to restore on
					// cancel. Only assigned charges go through FormularioPortes.
					if(this._Portes == null)
					{
						oPortes._Load();
						oPortes._Show();
					}
					else
						this.FormularioPortes();
					this._Refresh();
				}
				else
				{
					_Documento._MessageBox("Todavía no ha entrado ninguna linea en el documento.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
				}
			}
			#endregion
		}
		#endregion
		#region Métodos generales para el manejo del formulario.
		/// <summary>
		/// Método general para abrir el formulario de edición de portes.
		/// </summary>
		private void FormularioPortes()
		{
			#region Creación de la instancia de la clase Portes y muestro los datos.
			// The clone is taken before the dialog opens, because the editor gets the live _Portes
			// object and changes it in place. If the dialog ends with anything other than OK, the
			// clone is put back through the _Portes setter, which also calls _Refresh.
			brinoria.interficies.IPortes oPortes = this._Portes._Clonar(this._Documento);
			brinoria.docsven.Forms.Portes oFormulario = new brinoria.docsven.Forms.Portes(this._Portes, this._Documento);
			oFormulario._Titulo = this._cTitulo;
			oFormulario._MostrarDocOrigen = false;
			oFormulario._ShowDialog();
			if(oFormulario.DialogResult != System.Windows.Forms.DialogResult.OK)
                this._Portes = oPortes;
			#endregion
		}
		/// <summary>
		/// Obtiene el objeto con la información de los portes activos.
		/// </summary>
		/// <returns>Objeto con la información de los portes asociados al documento actual.</returns>
		private interficies.IPortes getObjetoPortes()
		{
			// This prefers the charges assigned through _Portes. It falls back to the document
			// footer's charges only when none were assigned. It reads _Documento._Pie with no null
			// check, so the document must already be set.
			return (interficies.IPortes)((_Portes == null && _Documento._Pie._Portes != null) ? _Documento._Pie._Portes : _Portes);
		}
		/// <summary>
		/// Implementación de la interface IObjetoRefresh.
		/// Refresca la información que se muestra en el control.
		/// </summary>
		public void _Refresh()
		{
			// Corrijo posibles errores.
			if(_Documento == null)
                return;
            // Obtengo los portes.
            brinoria.interficies.IPortes oPortes = this.getObjetoPortes();
			// Asigno la mascara de importe.
			decimal nImporte = 0.00M;
			int nDecimales = 0;
			// The mask from the document currency's TOTAL field replaces the default one. It stays
			// in _oMascaraImport afterwards, so a later refresh of a document with no currency
			// keeps the last mask.
			if(!string.IsNullOrWhiteSpace(_Documento._Cabecera._Divisa))
            {
                this._oMascaraImport._Mascara_VFP = Convert.ToString(_Documento._Cabecera._oDivisa._Campo("TOTAL"));
            }
			// Cargo la fuente de datos.
			if(ewLBLImporte.DataBindings.Count > 0)
        ewLBLImporte.DataBindings.RemoveAt(0);
      // For purchase documents, when the user has special option "0041", the amount is left blank.
      // The binding was already removed above, so no amount is shown at all.
      if (esUnDocumentoDeCompra() && brinoria.usuario.Usuario._This._Opcesp("0041"))
      {
        ewLBLImporte.Text = "";
      }
      else if(oPortes != null && (oPortes._Incluir_EnFactura || string.IsNullOrWhiteSpace(oPortes._Numero)))
			{
				// Si la divisa del documento no es la de la empresa y se usan divisas en compras o ventas, se muestra el importe en divisa.
				if ((_Documento._Cabecera._Divisa != codigoMonedaEmpresa) && ((esUnDocumentoDeCompra() && usarDivisaEnCompras) || (esUnDocumentoDeVenta() && usarDivisaEnVentas)))
				{
					// The document-currency amount is shown only when the header currency differs
					// from the company currency and currencies are enabled for this kind of
					// document. In every other case the company-currency amount is bound.
					ewLBLImporte.DataBindings.Add("Text", oPortes, "_ImporteDivisa", true);
				}
				else
				{
					ewLBLImporte.DataBindings.Add("Text", oPortes, "_Importe", true);
				}
				((System.Windows.Forms.Binding)(ewLBLImporte.DataBindings[0])).FormatString = _oMascaraImport._Mascara_Net;
			}
			else
			{
				// Charges that have a number but are not included in the invoice show zero,
				// formatted with the mask's decimals. For example, with 2 decimals the format is
				// "N2" and the label shows 0.00 in the current culture.
				nDecimales = this._oMascaraImport._Num_Decimales;
				this.ewLBLImporte.Text = nImporte.ToString("N" + nDecimales.ToString().Trim());
			}
            #region Muestro el botón en función del modo de trabajo
            // A sales invoice always keeps the button enabled. Any other document locks it while
            // _Documento_Vacio() is true. _Documento cannot be null here because of the check at
            // the start of this method.
            if (this.ParentForm != null)
                this._ReadOnly = _Documento._TipoDocumento == docsven.eTipoDocumento.FacturaVenta ? false : (_Documento != null ? (bool)_Documento._Documento_Vacio() : (bool)((dynamic)this.ParentForm)._Controles_En_Formulario_De_Solo_Lectura());
            #endregion
        }
        #endregion
        #region Métodos de validación de documentos
        /// <summary>
        /// Valida si el documento, de la línea de edición especificada, es un documento de compra.
        /// </summary>
        /// <returns>Devuelve True si el documento es del tipo Compras. FALSE si no lo Es.</returns>
        private dynamic esUnDocumentoDeCompra()
		{
			return this._Documento._TipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Compras;
		}

		/// <summary>
		/// Valida si el documento, de la línea de edición especificada, es un documento de venta.
		/// </summary>
		/// <returns>Devuelve True si el documento es del tipo Ventas. FALSE si no lo Es.</returns>
		private dynamic esUnDocumentoDeVenta()
		{
      return this._Documento._TipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Ventas;
    }
		/// <summary>
		/// Valida si el documento es una factura de compra, o de venta.
		/// </summary>
		/// <returns>Devuelve verdadero si el documento actual es una factura de compra, o de venta.</returns>
		private bool elDocumentoEsUnaFactura()
		{
			return this._Documento._TipoDocumento == docsven.eTipoDocumento.FacturaCompra || this._Documento._TipoDocumento == docsven.eTipoDocumento.FacturaVenta;
		}
		#endregion
		#region Diseño del control
		/// <summary>
		/// Libera los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Inicializa los controles del control de usuario.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewLBLImporte = new ewlabel();
			this.ewBtShowPortes = new ewbutton();
			this.SuspendLayout();
			// 
			// ewLBLImporte
			// 
			this.ewLBLImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewLBLImporte.Location = new System.Drawing.Point(0, 0);
			this.ewLBLImporte.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.ewLBLImporte.Name = "ewLBLImporte";
			this.ewLBLImporte.Size = new System.Drawing.Size(137, 27);
			this.ewLBLImporte.TabIndex = 1;
			this.ewLBLImporte.Text = "0,00";
			this.ewLBLImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ewBtShowPortes
			// 
			this.ewBtShowPortes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.ewBtShowPortes.Location = new System.Drawing.Point(142, 1);
			this.ewBtShowPortes.Name = "ewBtShowPortes";
			this.ewBtShowPortes.Size = new System.Drawing.Size(28, 25);
			this.ewBtShowPortes.TabIndex = 2;
			this.ewBtShowPortes.Text = "...";
			this.ewBtShowPortes.UseVisualStyleBackColor = true;
			this.ewBtShowPortes.Click += new System.EventHandler(this.ewBtShowPortes_Click);
			// 
			// ewTxtPortes
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewBtShowPortes);
			this.Controls.Add(this.ewLBLImporte);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "ewTxtPortes";
			this.Size = new System.Drawing.Size(173, 27);
			this.ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
