/*
 * A modal dialog asks for an invoice letter and number through a txtFacturaDoc control and hands
 * them back through _LetraFactura and _NumeroFactura. On accept, the number must pass
 * CONTABILIDAD's format check and must not already exist according to obveVanFRA. For rectifying
 * invoices it may get an "R" prefix. The dialog sets DialogResult to OK only when every check
 * passes. Two global flags, read once when the form is built, decide how both values are padded
 * and whether the letter is kept at all.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.@global;
using brinoria.contabilidad;

namespace brinoria.formul.Forms
{
	/// <summary>
	/// Descripción breve de frmNumeroFactura.
	/// </summary>
	public class frmNumeroFactura : FormDialog
	{
        private System.ComponentModel.IContainer components;
        private ewRecuadro ewRecuadro1;
        private ewlabel ewlblfecha;

        /// <summary>
        /// Read once per form instance, so changes to these global variables after construction do
        /// not affect this dialog.
        /// </summary>
        private bool ll_FactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        private bool ll_SerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        private string _cLetraFactura = "";
        public string _LetraFactura
        { get 
            {
                // The getter writes back to the field, so with the flags off the stored letter is
                // lost. With both flags on, "A" becomes "A " (two characters).
                if (ll_FactSer && ll_SerFact)
                {
                    _cLetraFactura = _cLetraFactura.Trim().PadRight(2);
                }
                else
                {
                    _cLetraFactura = "";
                }
                return _cLetraFactura; 
            }
          set {_cLetraFactura = value; }
        }

        private string _cNumeroFactura = "";
        public string _NumeroFactura
        {
            get
            {
                // A null number is returned unchanged. Otherwise "123" becomes eight characters
                // wide with both flags on and ten characters wide when either flag is off.
                if (_cNumeroFactura != null)
                {
                    if (ll_FactSer && ll_SerFact)
                    {
                        _cNumeroFactura = _cNumeroFactura.Trim().PadLeft(8);
                    }
                    else
                    {
                        _cNumeroFactura = _cNumeroFactura.Trim().PadLeft(10);
                    }
                }

                return _cNumeroFactura;
            }
            set { _cNumeroFactura = value; }
        }

        private bool _lRectificativa = false;
        public bool _FacturaRectificativa
        { get { return _lRectificativa; } set { _lRectificativa = value; } }

        private bool _lEnabledLetra = true;
        public bool _EnabledLetra
        {
            get { return _lEnabledLetra; } 
            set { _lEnabledLetra = value; 
            // Forwards to the input control, so it can only be set after InitializeComponent has
            // created txtFactura.
            txtFactura._EnabledLetra = value;
            }
        }

        private txtFacturaDoc txtFactura;

        public frmNumeroFactura()
		{
			InitializeComponent();
            ConfigurarFormulario();
		}

        public frmNumeroFactura(String tcLetra)
        {
            InitializeComponent();
            ConfigurarFormulario();
            // Preloads the letter in the control after the defaults set by InitializeComponent.
            txtFactura._Letra = tcLetra;
        }

        private void ConfigurarFormulario()
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
        }

        private void btDocAceptar1_Click(object sender , System.EventArgs e)
        {
            // Copying through the setters means every read below gets the padded or blanked values
            // from the getters.
            _LetraFactura = txtFactura._Letra;
            _NumeroFactura = txtFactura._Numero;
            
            if (! String.IsNullOrWhiteSpace(txtFactura._Numero))
            {
                string Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                // On a format error, the number is cleared and focus returns to it.
                // DialogResult.None keeps the dialog open for another attempt.
                if (!CONTABILIDAD._ComprobarFormatoFacturaVenta(Empresa, _LetraFactura, _NumeroFactura, false, ll_SerFact))
                {
                    _MessageBox(CONTABILIDAD._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    txtFactura._Numero = "";
                     txtFactura._Pasar_Foco_Numero();
                     DialogResult = DialogResult.None;
                     return;
                }

                // The "R" prefix is added only when a rectifying invoice was requested, wl_Factser
                // is on, wl_Serfact is off, and the user did not already type a leading R.
                bool lRectificativa = _lRectificativa && ll_FactSer && !ll_SerFact && !txtFactura._Numero.Trim().StartsWith("R");

                obveVanFRA oFactura = new obveVanFRA() 
                { 
                    _FacturaRectificativa = _lRectificativa 
                };
                // The existence check runs on the padded number without any "R" prefix.
                Boolean lExiste = oFactura._Existe(Empresa, _NumeroFactura, _LetraFactura, "");
                String Mensaje = oFactura._Mensaje_Error;

                if (lExiste)
                {
                    // Uses a non-short-circuit OR. The generic duplicate message replaces the
                    // object's message when that message is blank or the invoice is being
                    // prefixed.
                    if (String.IsNullOrWhiteSpace(Mensaje) | lRectificativa)
                    {
                        Mensaje = "Este número de factura ya existe.";
                    }
                    _MessageBox(Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    txtFactura._Numero = "";
                    txtFactura._Pasar_Foco_Numero();
                    DialogResult = DialogResult.None;
                    return;
                }
                else
                {
                    if (lRectificativa)
                    {
                        // For example, "45" becomes "R45", left-padded to ten characters. The
                        // getter keeps the width at ten because wl_Serfact is off on this path.
                        _NumeroFactura = ("R" + txtFactura._Numero.Trim()).PadLeft(10);
                    }
                }

                DialogResult = DialogResult.OK;
            }
            else
            {
                _MessageBox("Para poder continuar es necesario introducir número de factura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                txtFactura._Pasar_Foco_Numero();
                DialogResult = DialogResult.None;
                return;
            }
        }

        private void btDocCancelar1_Click(object sender , System.EventArgs e)
        {
            // Cancel blanks both results, so callers that ignore DialogResult still receive empty
            // values.
            _LetraFactura = "";
            _NumeroFactura = "";
            DialogResult = DialogResult.Cancel;
        }

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms

		private void InitializeComponent()
		{
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.ewlblfecha = new brinoria.objetos.ewlabel();
            this.txtFactura = new brinoria.docsven.UserControls.txtFacturaDoc();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(209, 89);
            this.btDocCancelar1.TabIndex = 2;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(84, 89);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.ewlblfecha);
            this.ewRecuadro1.Controls.Add(this.txtFactura);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadro1.Location = new System.Drawing.Point(10, 5);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(318, 72);
            this.ewRecuadro1.TabIndex = 22;
            this.ewRecuadro1.TabStop = false;
            // 
            // ewlblfecha
            // 
            this.ewlblfecha.AutoSize = true;
            this.ewlblfecha.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlblfecha.ForeColor = System.Drawing.Color.Black;
            this.ewlblfecha.Location = new System.Drawing.Point(4, 33);
            this.ewlblfecha.Name = "ewlblfecha";
            this.ewlblfecha.Size = new System.Drawing.Size(118, 16);
            this.ewlblfecha.TabIndex = 24;
            this.ewlblfecha.Text = "Número de factura:";
            // 
            // txtFactura
            // 
            this.txtFactura._Documento = null;
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtFactura._Letra = "";
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._Valor_Vacio = false;
            this.txtFactura.BackColor = System.Drawing.Color.Transparent;
            this.txtFactura.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(127, 27);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(183, 33);
            this.txtFactura.TabIndex = 0;
            // 
            // frmNumeroFactura
            // 
            this.ClientSize = new System.Drawing.Size(340, 142);
            this.Controls.Add(this.ewRecuadro1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmNumeroFactura";
            this.Text = "Entrada del número de factura";
            this.Shown += new System.EventHandler(this.frmNumeroFactura_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void frmNumeroFactura_Shown(object sender, EventArgs e)
        {
            // Puts the cursor in the number field once the dialog becomes visible.
            txtFactura._Pasar_Foco_Numero();
        }


    }
}
