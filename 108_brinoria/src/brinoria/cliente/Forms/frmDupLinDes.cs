/*
 * Duplicates an existing discount line under a new code. The caller must set _LineaDescuento to
 * the source line before the dialog runs. On load, the code box is sized from the configured code
 * length. When the code box is validated, the source's own code is rejected, an existing code gets
 * an error icon, and a new code unlocks the name box. Accept asks before overwriting an existing
 * code, clones the source under the new code and saves it. It may then close with OK, with
 * _LineaDescuento._Codigo switched to the new code.
 */
using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.formul.Forms;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.cliente.Forms
{
    public class frmDupLinDes : FormDialog
    {
        private IContainer components;
        private ewlabel lblCodigo;
        private ewtextbox txtCodigo;
        private ewtextbox ewtxtNombre;
        private ewlabel lblNombre;
        private ewPanelTitulo ewPanelTitulo1;

        /// <summary>
        /// The default matches the designer MaxLength of 2 and is replaced on load by the
        /// configured field length.
        /// </summary>
        private int _lnLenLinDesc = 2;

        /// <summary>
        /// The source line to copy; when the user asks to view the copy, its _Codigo is overwritten
        /// with the new code for the caller to read.
        /// </summary>
        public LineaDescuento _LineaDescuento = new LineaDescuento();

        public frmDupLinDes()
        {
            InitializeComponent();
            _Pantalla = "DUPLINDESC";
            // With no accept button, pressing Enter does not click any button.
            this.AcceptButton = null;
        }
        #region "Events:"
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            bool lbOk = true;
            if (string.IsNullOrWhiteSpace(this.txtCodigo.Text))
            {
                _MessageBox("No se ha entrado el código de línea de descuento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
                lbOk = false;
            }
            if (lbOk)
            {
                LineaDescuento loTmp = new LineaDescuento()
                {
                    _Codigo = txtCodigo.Text,
                };
                // The existence check runs again here because Validating only shows an error icon
                // and does not stop the user from continuing.
                if (loTmp._Existe_Registro())
                {
                    lbOk = _MessageBox("La línea de descuento con el código '" + txtCodigo.Text + "' ya existe. " + Environment.NewLine +
                        "Se eliminarán los descuentos actuales y serán reemplazados con los descuentos de la línea de descuento actual. " + Environment.NewLine +
                        "¿Desea continuar?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes;
                }
            }

            if (lbOk)
            {
                LineaDescuento loLdNueva = this._LineaDescuento._Clonar(this.txtCodigo.Text);
                // The typed name is used only when Validating unlocked the box for a new code;
                // otherwise the clone keeps the name _Clonar gave it.
                if (!this.ewtxtNombre.ReadOnly)
                {
                    loLdNueva._Nombre = this.ewtxtNombre.Text;
                }
                loLdNueva._Save();
                String lsMensaje = "Se ha creado la línea de descuento  " + txtCodigo.Text + ".";
                // The missing setting defaults to false, so the question is asked; answering No
                // leaves DialogResult as No.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_LISTASPREVM", false)))
                {
                    lsMensaje += Environment.NewLine + "¿Desea ver la línea de descuento duplicado? ";
                    this.DialogResult = FUNCTIONS._MessageBox(lsMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "");
                    if (this.DialogResult == DialogResult.Yes)
                    {
                        this.DialogResult = DialogResult.OK;
                        this._LineaDescuento._Codigo = this.txtCodigo.Text;
                        return;
                    }
                }
            }
            else
            {
                // None keeps the dialog open and clears the code so it can be entered again.
                this.DialogResult = DialogResult.None;
                this.txtCodigo.Text = "";
                this.txtCodigo.Select();
            }
        }

        /// <summary>
        /// Builds the overwrite warning; without the flag it omits the closing question, as used
        /// for the error icon tooltip.
        /// </summary>
        private string prepararMensaje(bool tlMessagebox = false)
        {
            string lsMsj = "La línea de descuento con el código '" + txtCodigo.Text + "' ya existe. " + Environment.NewLine +
                "Se eliminarán los descuentos actuales y serán reemplazados con los descuentos de la línea de descuento actual. ";
            if (tlMessagebox)
            {
                lsMsj += Environment.NewLine +
                "¿Desea continuar?";
            }
            return lsMsj;
        }

        private void txtCodigo_Validating(object sender, CancelEventArgs e)
        {
            bool lbOk = true;
            LineaDescuento loTmp = new LineaDescuento();
            loTmp._Codigo = this.txtCodigo.Text;
            // Clears any earlier error before the code is checked again.
            this._ControlError(txtCodigo, "", ErrorIconAlignment.MiddleLeft);
            if (this._LineaDescuento._Codigo == this.txtCodigo.Text)
            {
                lbOk = false;
                _MessageBox("No se puede crear un línea de descuento con el mismo código de la línea origen.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.No);
            }
            if (lbOk)
            {
                if (loTmp._Existe_Registro())
                {
                    this._ControlError(txtCodigo, prepararMensaje(), ErrorIconAlignment.MiddleRight);
                }
                else
                {
                    // The name becomes editable only for a code that does not exist yet.
                    this.ewtxtNombre.ReadOnly = false;
                }
            }
            if (!lbOk)
            {
                this.ewtxtNombre.Text = "";
                this.txtCodigo.Text = "";
                this.txtCodigo.Select();
            }
            else
            {
                // Shows loTmp._Nombre as it stands after the existence check.
                this.ewtxtNombre.Text = loTmp._Nombre;
            }
        }
        #endregion "Events:"

        private void frmDupLinDes_Load(object sender, EventArgs e)
        {

            this._lnLenLinDesc = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_lindesc));
            txtCodigo.MaxLength = this._lnLenLinDesc;
            // Allows 11 pixels per character with a 26-pixel minimum, e.g. length 2 gives 22, so
            // 26 is used; length 6 gives 66.
            int tlWidth = 11 * this._lnLenLinDesc;
            this.txtCodigo.Width = tlWidth > 26 ? tlWidth : 26;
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
        /// Lays out the controls and wires the Click, Validating and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDupLinDes));
            this.ewtxtNombre = new ewtextbox();
            this.lblNombre = new ewlabel();
            this.txtCodigo = new ewtextbox();
            this.lblCodigo = new ewlabel();
            this.ewPanelTitulo1 = new ewPanelTitulo();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new Point(321, 106);
            this.btDocCancelar1.TabIndex = 2;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new Point(379, 253);
            this.btSalir1.Size = new Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new Point(194, 106);
            this.btDocAceptar1.TabIndex = 1;
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // ewtxtNombre
            // 
            this.ewtxtNombre._CanChangeStyle = false;
            this.ewtxtNombre._DescripcionError = "";
            this.ewtxtNombre._DescripcionOpcional = null;
            this.ewtxtNombre._EditMode = false;
            this.ewtxtNombre._ErrorValidation = false;
            this.ewtxtNombre._EsOpcionalConfigUser = false;
            this.ewtxtNombre._NoMostrarTecladoTactil = false;
            this.ewtxtNombre._PasswordChar = '\0';
            this.ewtxtNombre._PermitirConfigUser = true;
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNombre._SoloNumeros = false;
            this.ewtxtNombre._Tactil_Teclat_Numeric = false;
            this.ewtxtNombre._Tooltip = "";
            this.ewtxtNombre._UsuarioPermiteConfigUser = false;
            this.ewtxtNombre.Font = new Font("Arial", 9.5F);
            this.ewtxtNombre.Location = new Point(75, 62);
            this.ewtxtNombre.MaxLength = 30;
            this.ewtxtNombre.Name = "ewtxtNombre";
            this.ewtxtNombre.ReadOnly = true;
            this.ewtxtNombre.Size = new Size(339, 22);
            this.ewtxtNombre.TabIndex = 3;
            // 
            // lblNombre
            // 
            this.lblNombre._Localizacion = LocalizacionOpcion.Bottom;
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new Font("Arial", 9.5F);
            this.lblNombre.Location = new Point(13, 65);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new Size(57, 16);
            this.lblNombre.TabIndex = 2;
            this.lblNombre.Text = "Nombre:";
            // 
            // txtCodigo
            // 
            this.txtCodigo._CanChangeStyle = false;
            this.txtCodigo._DescripcionError = "";
            this.txtCodigo._DescripcionOpcional = null;
            this.txtCodigo._EditMode = false;
            this.txtCodigo._ErrorValidation = false;
            this.txtCodigo._EsOpcionalConfigUser = false;
            this.txtCodigo._NoMostrarTecladoTactil = false;
            this.txtCodigo._PasswordChar = '\0';
            this.txtCodigo._PermitirConfigUser = true;
            this.txtCodigo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.txtCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.txtCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.txtCodigo._SoloNumeros = false;
            this.txtCodigo._Tactil_Teclat_Numeric = false;
            this.txtCodigo._Tooltip = "";
            this.txtCodigo._UsuarioPermiteConfigUser = false;
            this.txtCodigo.Font = new Font("Arial", 9.5F);
            this.txtCodigo.Location = new Point(75, 34);
            this.txtCodigo.MaxLength = 2;
            this.txtCodigo.Name = "txtCodigo";
            this.txtCodigo.Size = new Size(29, 22);
            this.txtCodigo.TabIndex = 1;
            this.txtCodigo.Validating += new CancelEventHandler(this.txtCodigo_Validating);
            // 
            // lblCodigo
            // 
            this.lblCodigo._Localizacion = LocalizacionOpcion.Bottom;
            this.lblCodigo.AutoSize = true;
            this.lblCodigo.Font = new Font("Arial", 9.5F);
            this.lblCodigo.Location = new Point(18, 37);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new Size(52, 16);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.Text = "Código:";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewtxtNombre);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblNombre);
            this.ewPanelTitulo1._Panel.Controls.Add(this.lblCodigo);
            this.ewPanelTitulo1._Panel.Controls.Add(this.txtCodigo);
            this.ewPanelTitulo1._Panel.Dock = DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new Size(449, 94);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Nueva línea de descuento";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = SystemColors.Control;
            this.ewPanelTitulo1.Dock = DockStyle.Top;
            this.ewPanelTitulo1.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new Point(0, 5);
            this.ewPanelTitulo1.Margin = new Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new Size(449, 94);
            this.ewPanelTitulo1.TabIndex = 3;
            // 
            // frmDupLinDes
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(449, 158);
            this.Controls.Add(this.ewPanelTitulo1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "frmDupLinDes";
            this.Padding = new Padding(0, 5, 0, 0);
            this.Text = "Duplicar línea de descuento";
            this.Load += new EventHandler(this.frmDupLinDes_Load);
            this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.PerformLayout();
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
