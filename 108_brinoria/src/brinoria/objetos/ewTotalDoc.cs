/*
 * A Windows Forms user control that shows a document's total in one right-aligned label. The host
 * sets _Documento and then calls _Refresh, which takes the amount format from the document's
 * currency when one is set. It then binds the label to the footer total, or blanks the label when
 * amounts are hidden.
 */
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
	public class ewTotalDoc : UserControl, IPreferredSize, IObjetoDocumento, IObjetoRefresh
	{
		private object _oDocumento;

		private Font _oFont;

		private IContainer components;

		private ewlabel ewLBLImporte;

		/// <summary>
		/// Default mask; _Refresh overwrites it from the currency, and the new mask stays for later
		/// refreshes.
		/// </summary>
		private ewMascara _oMascaraImport = new ewMascara("9,999,999.99");

		private bool _lAplicarEstilos = true;

		private Color _oForeColor = SystemColors.ControlText;

		private Color _oBackColor = SystemColors.Control;

		[Category("Varios_Apariencia")]
		[DefaultValue(true)]
		[Description("Aplicar estilos visuales al control.")]
		[DisplayName("Aplicar estilos")]
		public bool _AplicarEstilos
		{
			get
			{
				return _lAplicarEstilos;
			}
			set
			{
				_lAplicarEstilos = value;
				ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
			}
		}

		public void _Refresh()
		{
			// Members are resolved at run time, so _Documento must be set before this is called.
			dynamic documento = _oDocumento;
			if (!string.IsNullOrWhiteSpace(documento._Cabecera._Divisa))
			{
				ewMascara ewMascara = _oMascaraImport;
				ewMascara._Mascara_VFP = Convert.ToString(documento._Cabecera._oDivisa._Campo("GRANTOTAL"));
			}
			if (_Mostrar_Importes())
			{
				// Dropping the old binding keeps a single binding on the label, which the
				// FormatString assignment at index 0 relies on.
				if (ewLBLImporte.DataBindings.Count > 0)
				{
					ewLBLImporte.DataBindings.RemoveAt(0);
				}
				// The last argument turns formatting on; without it the FormatString would be
				// ignored.
				ewLBLImporte.DataBindings.Add("Text", documento._Pie, "_TotalDocumento", true);
				ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
			}
			else
			{
				ewLBLImporte.Text = "";
			}
		}

		private bool _Mostrar_Importes()
		{
			bool flag = true;
			// Only purchase documents can hide amounts, when the user's option "0041" is on; all
			// other documents show them.
			if (FUNCTIONS._Es_Documento_Compra((dynamic)_Documento) == true)
			{
				flag = !Usuario._This._Opcesp("0041");
			}
			return flag;
		}

		public ewTotalDoc()
		{
			InitializeComponent();
		}

		public object _Documento
		{
			get
			{
				return _oDocumento;
			}
			set
			{
				_oDocumento = value;
			}
		}

		public Font _Font
		{
			get
			{
				return _oFont;
			}
			set
			{
				// A null font is ignored, and the previous font stays.
				if (value != null)
				{
					Font value2 = value;
					if (value2 != null)
					{
						ewLBLImporte.Font = value2;
						_oFont = value2;
					}
				}
			}
		}

		[Bindable(false)]
		[Category("Varios_Apariencia")]
		[DefaultValue(typeof(Color), "ControlText")]
		[Description("Obtiene o establece el color de la letra.")]
		[DisplayName("Color de la letra")]
		[Localizable(false)]
		[Browsable(true)]
		public Color _ForeColor
		{
			get
			{
				return _oForeColor;
			}
			set
			{
				ewLBLImporte.ForeColor = value;
				_oForeColor = value;
			}
		}

		[Bindable(false)]
		[Category("Varios_Apariencia")]
		[DefaultValue(typeof(Color), "Control")]
		[Description("Obtiene o establece el color de fondo del control.")]
		[DisplayName("Color del fondo")]
		[Localizable(false)]
		[Browsable(true)]
		public Color _BackColor
		{
			get
			{
				return _oBackColor;
			}
			set
			{
				base.BackColor = value;
				_oBackColor = value;
			}
		}

		public void _PreferredSize()
		{
			// Sizes the label to its preferred size, using the control's current size as the
			// constraint.
			ewLBLImporte.Size = ewLBLImporte.GetPreferredSize(Size);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ewLBLImporte = new ewlabel();
			SuspendLayout();
			ewLBLImporte.Dock = System.Windows.Forms.DockStyle.Top;
			ewLBLImporte.Font = new System.Drawing.Font("Arial", 9.5f);
			ewLBLImporte.Location = new System.Drawing.Point(0, 0);
			ewLBLImporte.Name = "ewLBLImporte";
			ewLBLImporte.Size = new System.Drawing.Size(131, 22);
			ewLBLImporte.TabIndex = 0;
			ewLBLImporte.Text = "ewTotalDoc";
			ewLBLImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(ewLBLImporte);
			Name = "ewTotalDoc";
			Size = new System.Drawing.Size(131, 22);
			ResumeLayout(false);
		}
	}
}
