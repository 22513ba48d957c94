/*
 * Shows a document's base total in a right-aligned label. The caller sets _Documento and then
 * calls _Refresh. _Refresh binds the label's Text to the _TotalBase property of the document's
 * _Pie object and formats it with a number mask, which is replaced by the currency's own mask when
 * the document has one. The style, font and colour properties pass their values straight to the
 * inner label or to the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
namespace brinoria.objetos
{       
         ///<summary>
         ///Clase de tipo 'UserControl' que muestra el total de la base de un documento e implementa las interfaces 'IObjetoDocumento' e 'IObjetoRefresh'.
         ///</summary>
         public class ewTotalBaseDoc : System.Windows.Forms.UserControl,brinoria.interficies.IObjetoDocumento,brinoria.interficies.IObjetoRefresh
          {
			object _oDocumento;
			/// <summary>
			/// Default mask, used until _Refresh finds a document with a currency.
			/// </summary>
			brinoria.ewbase.ewMascara _oMascaraImport= new brinoria.ewbase.ewMascara("9,999,999.99");
	
			System.Drawing.Font _oFont;
			[System.ComponentModel.Category("Varios_Apariencia"),Description("Aplicar estilos visuales al control."),DisplayName("Aplicar estilos"), System.ComponentModel.DefaultValue(true)]
			public bool _AplicarEstilos
			{ 
				set 
				{ 
					_lAplicarEstilos = value;
                    ewLBLImporte._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
				}
				get{ return _lAplicarEstilos; } 
			}

			bool _lAplicarEstilos=true;

			Color _oForeColor = System.Drawing.SystemColors.ControlText;
			Color _oBackColor = System.Drawing.SystemColors.Control;

			public ewTotalBaseDoc()
				{
				// Llamada necesaria para el diseñador.
				InitializeComponent();
				}

            public void _Refresh()
            {
                // _Documento must be set before calling _Refresh, since it is accessed dynamically
                // and has no null check.
                if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Cabecera._Divisa))
                {
                    // The currency's TOTAL field becomes the VFP-style mask, and its .NET form is
                    // later used as the label's FormatString.
                    _oMascaraImport._Mascara_VFP = Convert.ToString(((dynamic)_Documento)._Cabecera._oDivisa._Campo("TOTAL"));
                }
               
                if (_Mostrar_Importes())
                {
                    // vaciar el dataBinding si tiene, para evitar duplicados.

                    if (this.ewLBLImporte.DataBindings.Count > 0)
                    {
                        // Only _Refresh adds bindings, and it first removes any existing one, so
                        // the label never holds more than one binding and removing index 0 empties
                        // it.
                        this.ewLBLImporte.DataBindings.RemoveAt(0);
                    }

                    // formattingEnabled is true so FormatString is applied. The _Pie object is
                    // read at this moment, so a replaced footer needs another _Refresh.
                    this.ewLBLImporte.DataBindings.Add("Text", ((dynamic)_Documento)._Pie, "_TotalBase", true);
                    this.ewLBLImporte.DataBindings[0].FormatString = _oMascaraImport._Mascara_Net;
                }
                else
                {
                    // Hidden amounts are shown as an empty label.
                    this.ewLBLImporte.Text = "";
                }
            }

		   	private bool _Mostrar_Importes()
			{
				// Defaults to showing. Only purchase documents are checked against the user's
				// special option, so any other document always shows its amount.
				bool volver_mostrar = true;
				if (functions.FUNCTIONS._Es_Documento_Compra((dynamic)_Documento) == true)
				{
					// si el usuario tiene prohibido ver los importes de compras, no muestra el importe de una compra.
					if (brinoria.usuario.Usuario._This._Opcesp("0041")) volver_mostrar = false;
				}

				return volver_mostrar;
			}

            public object _Documento
			{
				get{ return _oDocumento; }
				set{ _oDocumento = value; }
			}
			
			public Font _Font
			{ 
				set
				{
					// A null font is ignored, and the label keeps its current font.
					if (value != null)
					{
						ewLBLImporte.Font = value;
						_oFont = value;
					}
				}
				get{ return _oFont; } 
			}
			
			[
			Bindable(false),
			Category("Varios_Apariencia"),
			DefaultValue(typeof(System.Drawing.Color), "ControlText"),
			Description("Obtiene o establece el color de la letra."),
			Localizable(false),
			Browsable(true),
			DisplayName("Color de la letra")
			]
			public Color _ForeColor
			{ 
				set
				{
					ewLBLImporte.ForeColor = value;
					_oForeColor = value;
				}
				get{ return _oForeColor; } 
			}
			
			[
			Bindable(false),
			Category("Varios_Apariencia"),
			DefaultValue(typeof(System.Drawing.Color), "Control"),
			Description("Obtiene o establece el color de fondo del control."),
			Localizable(false),
			Browsable(true),
			DisplayName("Color del fondo")
			]
			public Color _BackColor
			{ 
				set
				{
					// Sets the control's own background; the label is not given a colour here.
					BackColor = value;
					_oBackColor = value;
				}
				get{ return _oBackColor; } 
			}
			

			#region Código generado por el Diseñador de Windows Forms
			private System.ComponentModel.IContainer components;

			#endregion
			
				private void ewTotalBaseDoc_Load(object sender, System.EventArgs e)
				{
				
				}

			/// <summary> 
			/// Limpiar los recursos que se estén utilizando.
			/// </summary>
			protected override void Dispose( bool disposing )
				{
				// Contained components are released only on an explicit Dispose, not during
				// finalization.
				if( disposing )
					{
					if(components != null)
						{
						components.Dispose();
						}
					}
				base.Dispose( disposing );
				}

			#region Código generado por el Diseñador de componentes 

			private void InitializeComponent()
			{
                this.ewLBLImporte = new ewlabel();
                this.SuspendLayout();
                // 
                // ewLBLImporte
                // 
                this.ewLBLImporte.Dock = System.Windows.Forms.DockStyle.Top;
                this.ewLBLImporte.Font = new System.Drawing.Font("Arial", 9.5F);
                this.ewLBLImporte.Location = new System.Drawing.Point(0, 0);
                this.ewLBLImporte.Name = "ewLBLImporte";
                this.ewLBLImporte.Size = new System.Drawing.Size(131, 22);
                this.ewLBLImporte.TabIndex = 1;
                this.ewLBLImporte.Text = "ewBaseDoc";
                this.ewLBLImporte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                // 
                // ewTotalBaseDoc
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.ewLBLImporte);
                this.Name = "ewTotalBaseDoc";
                this.Size = new System.Drawing.Size(131, 22);
                this.Load += new System.EventHandler(this.ewTotalBaseDoc_Load);
                this.ResumeLayout(false);

			}
			#endregion

            private ewlabel ewLBLImporte;
        }
}
