/*
 * Dialog that collects the number, concept and date of a self-charged invoice. The caller sets
 * _FacturaInicial, _Concepto, _FechaFactura and _RepeticionFactura, and OnShown copies them into
 * the controls. The accept handler validates the number and only then writes _Factura, _Concepto
 * and _FechaFactura back and sets DialogResult OK. Every close attempt also runs that handler
 * through FormClosing.
 */
using System;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmNumIntra : brinoria.formul.Forms.FormDialog
    {
        [System.ComponentModel.DefaultValue("")]
        public string _FacturaInicial
        {
            get;
            set;
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Factura
        {
            get;
            set;
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Concepto
        {
            get;
            set;
        }

        public DateTime _FechaFactura
        {
            get;
            set;
        }

        /// <summary>
        /// When true, OnLoad disables the number and date fields, so only the concept can be
        /// edited.
        /// </summary>
        public bool _RepeticionFactura;
        public frmNumIntra()
        {
            InitializeComponent();
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            Int32 i = 0;
            string NumFactura = this.ewtxtFactura.Text;
            string Empresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            // Blank or whitespace-only input is rejected before trimming. Setting DialogResult
            // None keeps the dialog open, and the three checks below do the same.
            if (string.IsNullOrWhiteSpace(NumFactura))
            {
                _MessageBox("Es necesario declarar el nº de factura autorepercutida.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }
            NumFactura = NumFactura.Trim();
            bool SoloNumeros = true;
            // Every character must be a digit; for example "12A" stops the loop at index 2.
            for (i = 0; i < NumFactura.Length; i++)
            {
                if (!Char.IsDigit(NumFactura[i]))
                {
                    SoloNumeros = false;
                    break;
                }
            }
            if (!SoloNumeros)
            {
                _MessageBox("El número de factura debe ser numérico.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }
            else if (Convert.ToInt64(NumFactura) > Int32.MaxValue)
            {
                _MessageBox("El nº de factura autorepercutida no puede ser mayor a " + Int32.MaxValue.ToString() + "." + Environment.NewLine + Environment.NewLine + "Introduzca otro número.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The check is made for the company read from the global "wc_empresa" variable, using
            // the trimmed number.
            if (CONTABILIDAD._Existe_Numero_Orden_Soportado(Empresa, NumFactura, true))
            {
                _MessageBox("La factura introducida, ya existe.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK);
                this.DialogResult = DialogResult.None;
                return;
            }

            // Results are written only after all checks pass; _Concepto is overwritten with the
            // text box contents.
            _Factura = NumFactura;
            _Concepto = ewtxtConcepto.Text;
            _FechaFactura = ewFechaFactura.Value;
            this.DialogResult = DialogResult.OK;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Cancel is hidden and accept takes its position, leaving a single button.
            this.btDocCancelar1.Visible = false;
            this.btDocAceptar1.Left = this.btDocCancelar1.Left;

            if (_RepeticionFactura)
            {
                this.ewFechaFactura.Enabled = false;
                this.ewtxtFactura.Enabled = false;
            }

            this.FormClosing += new FormClosingEventHandler(frmNumIntra_FormClosing);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The text box is filled from _FacturaInicial rather than _Factura, so properties set
            // before Show appear when the form first opens.
            this.ewtxtFactura.Text = _FacturaInicial;
            this.ewtxtConcepto.Text = _Concepto;
            this.ewFechaFactura.Value = _FechaFactura;
        }

        private void frmNumIntra_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.btDocAceptar1.PerformClick();
        }
    }
}
