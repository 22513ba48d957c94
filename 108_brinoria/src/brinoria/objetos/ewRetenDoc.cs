/*
 * Shows a document's withholding amount in a docked label and hides the control when that amount
 * is zero. The host sets the document through _Documento and then calls _Refresh. _Refresh toggles
 * visibility and updates a form-level label named "lblRetencion" with the withholding kind,
 * percentage and base flag. It then rebinds the inner label's Text to the footer's _RetencionDoc,
 * using a currency-dependent format. The styling properties forward their values either to the
 * inner label or to the control itself.
 */
namespace brinoria.objetos
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	
	#region brinoria.objetos.ewRetenDoc
	public class ewRetenDoc : System.Windows.Forms.UserControl, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
	{
		#region ewRetenDoc code
		/// <summary>
		/// Cached after the first successful lookup; if the form has no such control, the search
		/// runs again on every refresh.
		/// </summary>
		private System.Windows.Forms.Control ctrLblRetencion;

		public ewRetenDoc()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Needs _Documento to be set first: member access on the dynamic document is resolved at
		/// runtime, so a null document fails here.
		/// </summary>
		public void _Refresh()
		{
			//OCULTAMOS EL CONTROL SI NO TIENE VALOR EN LA PROPIEDAD *RetencionDoc* DEL DOCUMENTO
			this.Visible = (_oDocumento._Pie._RetencionDoc != 0);
			//AL OCULTAR EL CONTROL (LABEL) POR NO TENER VALOR EN LA RET.
			//ACTUALIZAMOS TEXTO DEL LABEL SI ESTA PRESENTE EN EL FORMULARIO
			//COMO VARIABLE GLOBAL (CONTROL MAESTRO SIEMPRE !!!)
			System.Windows.Forms.Form oForm = this.FindForm();
			if (oForm != null)
			{
				#region OBTENEMOS EL CONTROL [lblRetencion] PARA ACTUALIZAR SU TEXTO DE RETENCION
				// Find with true searches nested child controls too, and the first match is the
				// one kept.
				if (ctrLblRetencion == null)
				{
					System.Windows.Forms.Control[] oCtr = oForm.Controls.Find("lblRetencion", true);
					if (oCtr.Length > 0)
						ctrLblRetencion = oCtr[0];
				}

				oForm = null;
				#endregion
				#region ACTUALIZAMOS TEXTO DEL CONTROL lblRetencion
				if (ctrLblRetencion != null)
				{
					// Kept in step with this control's own visibility, so both appear or disappear
					// together.
					ctrLblRetencion.Visible = (_oDocumento._Pie._RetencionDoc != 0);
					if (ctrLblRetencion.Visible)
					{
						decimal xRet = _oDocumento._Pie._RetencionDocPorcen;
						bool xFiscal = true;

						// Only sales documents choose between fiscal and non-fiscal; every other
						// document type keeps the fiscal text.
						if (_oDocumento._Pie._TipoDocumentoGeneral == brinoria.global.eTipoDocumentoGeneral.Ventas)
							xFiscal = (_oDocumento._Pie._TipoRetFiscNoFisc == brinoria.docsven.TipoRetencionVentas.Fiscal);

						string sTexto = "";
						if (xFiscal) { sTexto = "Ret.Fiscal"; } else { sTexto = "Ret. No Fiscal"; };
						bool cSobreBase = _oDocumento._Pie._oRetencion._SobreBase;
						// The text is the kind, the percentage formatted by the mask, "%", then
						// "Sb" when _SobreBase is true or "St" otherwise, for example "Ret.Fiscal
						// <pct>% Sb".
						sTexto = sTexto + " " + xRet.ToString(new brinoria.ewbase.ewMascara("999.99")._Mascara_Net.Trim()) + "% " + (cSobreBase ? "Sb" : "St");
						ctrLblRetencion.Text = sTexto;
					}
				}
				#endregion
			}

			#region CONFIGURAMOS CONTROL DE IMPORTE
			//ASIGNAMOS FORMATO DE IMPORTE SEGÚN LA MONEDA DEL DOCUMENTO
			if (_oDocumento._Pie._RetencionDoc == 0) return;
			// The currency is chosen in order: the header's currency object when its code is not
			// blank, then the global currency, then a currency built from the "wc_moneda"
			// variable.
			brinoria.ewbase.Divisa oTDGV_Divisa;
			if (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Divisa))
				oTDGV_Divisa = _oDocumento._Cabecera._oDivisa;
			else
			{
				if (brinoria.global.EW_GLOBAL._Moneda != null)
					oTDGV_Divisa = brinoria.global.EW_GLOBAL._Moneda;
				else oTDGV_Divisa = new brinoria.ewbase.Divisa(System.Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_moneda")));
			};
			// The currency's GRANTOTAL field supplies the mask, and its .NET form becomes the
			// binding format string below.
			_oMascaraImport._Mascara_VFP = System.Convert.ToString(oTDGV_Divisa._Campo("GRANTOTAL"));

			//ASIGNAMOS FORMATO AL TEXTBOX CONTROLADO POR TODOS LOS EVENTOS QUE CONTROLAN LA INTRODUCCIÓN DE DATOS
			if (ewLBLRetenDoc.DataBindings.Count > 0) ewLBLRetenDoc.DataBindings.RemoveAt(0);
			// The earlier binding is removed first, so repeated refreshes do not bind Text twice.
			// Passing true enables formatting, which is what lets FormatString take effect.
			ewLBLRetenDoc.DataBindings.Add("Text", _oDocumento._Pie, "_RetencionDoc", true);
			ewLBLRetenDoc.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
			#endregion
		}

		/// <summary>
		/// Default amount mask, used until _Refresh replaces it with the currency's mask.
		/// </summary>
		private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara("9,999,999.99");
		public object _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}
		
		/// <summary>
		/// Typed as dynamic, so the footer and header members are only checked when they are used.
		/// </summary>
		private dynamic _oDocumento = null;
		public System.Drawing.Font _Font
		{
			get { return _oFont; }
			set
			{
				// A null font is ignored, so the previous font stays in place.
				if (value != null)
				{
					ewLBLRetenDoc.Font = value;
					_oFont = value;
				}
			}
		}

		private Font _oFont = null;
		#endregion

		#region propiedades generales
		[System.ComponentModel.Category("Varios_Apariencia")]
		[System.ComponentModel.DefaultValue(true)]
		[System.ComponentModel.Description("Aplicar estilos visuales al control.")]
		[System.ComponentModel.DisplayName("Aplicar estilos")]
		public bool _AplicarEstilos
		{
			get { return _lAplicarEstilos; }
			set
			{
				_lAplicarEstilos = value;
				// Forwards the setting to the inner label's style properties, where the styling is
				// applied.
				this.ewLBLRetenDoc._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			}
		}

		private bool _lAplicarEstilos = true;

		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios_Apariencia")]
		[System.ComponentModel.DefaultValue(typeof(Color), "ControlText")]
		[System.ComponentModel.Description("Obtiene o establece el color de la letra.")]
		[System.ComponentModel.DisplayName("Color de la letra")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		public System.Drawing.Color _ForeColor
		{
			get
			{
				return _oForeColor;
			}
			set
			{
				this.ewLBLRetenDoc.ForeColor = value;
				_oForeColor = value;
			}
		}

		private System.Drawing.Color _oForeColor = System.Drawing.SystemColors.ControlText;

		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios_Apariencia")]
		[System.ComponentModel.DefaultValue(typeof(Color), "Control")]
		[System.ComponentModel.Description("Obtiene o establece el color de fondo del control.")]
		[System.ComponentModel.DisplayName("Color del fondo")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		public System.Drawing.Color _BackColor
		{
			get
			{
				return _oBackColor;
			}
			set
			{
				// Unlike _ForeColor, this colours the user control itself rather than the inner
				// label.
				this.BackColor = value;
				_oBackColor = value;
			}
		}

		private System.Drawing.Color _oBackColor = System.Drawing.SystemColors.Control;
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ewLBLRetenDoc = new ewlabel();
            this.SuspendLayout();
            // 
            // ewLBLRetenDoc
            // 
            this.ewLBLRetenDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewLBLRetenDoc.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLBLRetenDoc.Location = new System.Drawing.Point(0, 0);
            this.ewLBLRetenDoc.Name = "ewLBLRetenDoc";
            this.ewLBLRetenDoc.Size = new System.Drawing.Size(150, 22);
            this.ewLBLRetenDoc.TabIndex = 1;
            this.ewLBLRetenDoc.Text = "ewRetenDoc";
            this.ewLBLRetenDoc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewRetenDoc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewLBLRetenDoc);
            this.Name = "ewRetenDoc";
            this.Size = new System.Drawing.Size(150, 27);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
        private ewlabel ewLBLRetenDoc;
    }
	#endregion
}
