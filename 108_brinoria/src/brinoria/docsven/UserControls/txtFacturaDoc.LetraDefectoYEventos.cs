/*
 * Part of an input control that pairs a series combo with a document-number textbox. Setting the
 * default letter stores it and pushes it into the combo. Reading it walks a fallback chain that
 * can also overwrite the combo's code. The combo's before-change event is passed on to subscribers
 * of _onLetraCambiadoBefore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using global::brinoria.cliente;
using global::brinoria.@global;
using global::brinoria.interficies;
using global::brinoria.objetos;
using global::brinoria.txtbox;
using global::brinoria.txtbox.UserControls;

namespace brinoria.docsven.UserControls
{
	/// <summary>
	/// Descripción breve de txtFacturaDoc.
	/// </summary>
	public partial class txtFacturaDoc : UserControl, IObjetoDocumento, IObjetoRefresh
	{
		/// <summary>
		/// Evento se lanza cuando cambiamos un valor.
		/// </summary>

		public delegate void _Factura_Changed_Handler(object sender, EventArgs e);

		public delegate void _SumaNumeroBeforeHandler(object sender, KeyPressEventArgs e);

        public delegate void _onLetraCambiadoBeforeHandler(object sender, string tcValorCandidato, ref bool tlOk);

		public void _LetraDefecto(string tcLetra)
		{
			_cLetraDefecto = tcLetra;
			cmbFacturaDocSerie._Codigo = tcLetra;
		}

		/// <summary>
		/// The order is the client's default series, then global wc_letratpv, then wc_letra, then
		/// the codigo of the combo table's first row, else empty. Only the last three branches
		/// write the combo. Example: with no client series and wc_letratpv "B", it returns "B" and
		/// sets the combo to "B".
		/// </summary>
		public string _LetraDefecto()
		{
			string result = string.Empty;

			if (!string.IsNullOrEmpty(_SerieDefectoCliente))
			{
				result = _SerieDefectoCliente;
			}
			else if (!string.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv")).Trim()))
			{
				result = cmbFacturaDocSerie._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv"));
			}
			else if (!string.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"))))
			{
				result = cmbFacturaDocSerie._Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
			}
			else
			{
				if (this.cmbFacturaDocSerie._DataTable.Rows.Count > 0
					&& this.cmbFacturaDocSerie._DataTable.Columns.Contains("codigo"))
				{
					result = this.cmbFacturaDocSerie._Codigo = Convert.ToString(this.cmbFacturaDocSerie._DataTable.Rows[0]["codigo"]);
				}
			}
			return result;
		}
		/// <summary>
		/// This returns false without touching the text when the box cannot take focus.
		/// Whitespace-only text is cleared before focusing.
		/// </summary>
		public bool _Pasar_Foco_Numero()
		{
			if (txtFacturaDocNum.CanFocus)
			{
				if (string.IsNullOrEmpty(txtFacturaDocNum.Text.Trim()))
				{
					txtFacturaDocNum.Text = "";
				}
				txtFacturaDocNum.Focus();
				return true;
			}
			return false;

		}

		private void cmbFacturaDocSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
		{
			// tlOk is passed by reference, so a subscriber's change to it reaches the combo that
			// raised the event.
			if (_onLetraCambiadoBefore != null)
			{
				_onLetraCambiadoBefore(sender, tcValorCandidato, ref tlOk);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The combo sits in an auto-sized column 0, and the number box fills the 100% column.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(txtFacturaDoc));
			this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
			this.cmbFacturaDocSerie = new txtComboSerieDocumentosVenta();
			this.txtFacturaDocNum = new ewtextbox();
			this.ewtablelayoutpanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 2;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle());
			this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Controls.Add(this.cmbFacturaDocSerie, 0, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.txtFacturaDocNum, 1, 0);
			this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 1;
			this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
			this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 31F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(210, 28);
			this.ewtablelayoutpanel1.TabIndex = 0;
			// 
			// cmbFacturaDocSerie
			// 
			this.cmbFacturaDocSerie._Alto_Despleg_Combo = 106;
			this.cmbFacturaDocSerie._Alto_Filas = 4;
			this.cmbFacturaDocSerie._Ancho_Despleg_Combo = 49;
			this.cmbFacturaDocSerie._AnchoCombo = 0;
			this.cmbFacturaDocSerie._Autoload_Mante_FirstValue = false;
			this.cmbFacturaDocSerie._CaracterAncho = ' ';
			this.cmbFacturaDocSerie._Consultar_Usuario_Seleccion_Multiple = true;
			this.cmbFacturaDocSerie._CrearManteSiCodigoNoExiste = true;
			this.cmbFacturaDocSerie._DescripcionError = "";
			this.cmbFacturaDocSerie._DescripcionOpcional = null;
			this.cmbFacturaDocSerie._EditMode = false;
			this.cmbFacturaDocSerie._EsOpcionalConfigUser = false;
			this.cmbFacturaDocSerie._Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbFacturaDocSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbFacturaDocSerie._ListaTodosCodigos")));
			this.cmbFacturaDocSerie._MensajeNoSePuedeCrear = "El código no es válido.";
			this.cmbFacturaDocSerie._Mostrar_Mante = false;
			this.cmbFacturaDocSerie._Mostrar_Mensaje = true;
			this.cmbFacturaDocSerie._PermitirConfigUser = true;
			this.cmbFacturaDocSerie._PermitirFiltradoAutomaticoTextoParcial = true;
			this.cmbFacturaDocSerie._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Combo;
			this.cmbFacturaDocSerie._UsuarioPermiteConfigUser = false;
			this.cmbFacturaDocSerie.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
									| AnchorStyles.Right)));
			this.cmbFacturaDocSerie.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbFacturaDocSerie.LiteralValorVacio = "      SIN SERIE";
			this.cmbFacturaDocSerie.Location = new System.Drawing.Point(3, 3);
			this.cmbFacturaDocSerie.Margin = new Padding(3, 3, 1, 3);
			this.cmbFacturaDocSerie.Name = "cmbFacturaDocSerie";
			this.cmbFacturaDocSerie.RightToLeft = RightToLeft.No;
			this.cmbFacturaDocSerie.Size = new System.Drawing.Size(51, 25);
			this.cmbFacturaDocSerie.TabIndex = 2;
			this.cmbFacturaDocSerie.TabStop = false;
			this.cmbFacturaDocSerie._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.cmbFacturaDocSerie__Codigo_Cambiado_Before_Extended);
			// 
			// txtFacturaDocNum
			// 
			this.txtFacturaDocNum._CanChangeStyle = false;
			this.txtFacturaDocNum._DescripcionError = "";
			this.txtFacturaDocNum._DescripcionOpcional = null;
			this.txtFacturaDocNum._EditMode = false;
			this.txtFacturaDocNum._ErrorValidation = false;
			this.txtFacturaDocNum._EsOpcionalConfigUser = false;
			this.txtFacturaDocNum._NoMostrarTecladoTactil = false;
			this.txtFacturaDocNum._PasswordChar = '\0';
			this.txtFacturaDocNum._PermitirConfigUser = true;
			this.txtFacturaDocNum._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
			this.txtFacturaDocNum._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.txtFacturaDocNum._SoloNumeros = false;
			this.txtFacturaDocNum._Tactil_Teclat_Numeric = false;
			this.txtFacturaDocNum._Tooltip = "";
			this.txtFacturaDocNum._UsuarioPermiteConfigUser = false;
			this.txtFacturaDocNum.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
									| AnchorStyles.Right)));
			this.txtFacturaDocNum.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFacturaDocNum.Location = new System.Drawing.Point(56, 2);
			this.txtFacturaDocNum.Margin = new Padding(1, 2, 2, 3);
			this.txtFacturaDocNum.MaxLength = 10;
			this.txtFacturaDocNum.Name = "txtFacturaDocNum";
			this.txtFacturaDocNum.RightToLeft = RightToLeft.No;
			this.txtFacturaDocNum.Size = new System.Drawing.Size(152, 25);
			this.txtFacturaDocNum.TabIndex = 3;
			this.txtFacturaDocNum.TextAlign = HorizontalAlignment.Right;
			// 
			// txtFacturaDoc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.ewtablelayoutpanel1);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new Padding(3, 4, 3, 4);
			this.MinimumSize = new System.Drawing.Size(0, 26);
			this.Name = "txtFacturaDoc";
			this.RightToLeft = RightToLeft.No;
			this.Size = new System.Drawing.Size(210, 28);
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewtablelayoutpanel1.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
