/*
 * Shows a small form holding a single step-based progress bar. Setting _ValorMaximo reconfigures
 * the bar to run from zero up to that maximum with a step of 1, and each _PerformStep call
 * advances it by one step. When the form loads, _SoloBarraProgreso hides the window border;
 * otherwise the border captured at construction is kept.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmProgreso : FormBase
    {
        /// <summary>
        /// Returned by _ValorMaximo before any set; the bar itself is only configured when the
        /// setter runs.
        /// </summary>
        private int _nValormaximo = 1;

        public string _CaptionProgreso
        {
            set
            {
                this.Text = value;
            }
        }

        public int _ValorMaximo
        {
            get
            {
                return this._nValormaximo;
            }

            set
            {
                // Every set restarts the bar at 0; with a maximum of 4, four _PerformStep calls
                // fill it.
                this._nValormaximo = value;
                ConfigureProgressbar();
            }
        }

        public ewprogressbar _ewprogressbar
        {
            get
            {
                return ewprogressbar;
            }
        }

        public bool _SoloBarraProgreso
        {
            set
            {
                // Only read in OnLoad, so it must be set before the form is shown to take effect.
                _lSoloBarraProgreso = value;
            }
        }

        private bool _lSoloBarraProgreso = false;
        private FormBorderStyle loValorIniBorder = FormBorderStyle.Sizable;

        public frmProgreso()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            _MostrarAyudaF1 = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            _MenuOpcionesBoton = false;
            // Keeps the border style from InitializeComponent so ConfigureBorder can restore it
            // when the border flag is off.
            loValorIniBorder = FormBorderStyle;
        }

        public void _PerformStep()
        {
            this.ewprogressbar.PerformStep();
        }

        private void ConfigureProgressbar()
        {
            this.ewprogressbar.Visible = true;
            this.ewprogressbar.Minimum = 0;
            this.ewprogressbar.Maximum = _nValormaximo;
            this.ewprogressbar.Step = 1;
            this.ewprogressbar.Value = 0;
        }

        private void ConfigureBorder()
        {
            if (_lSoloBarraProgreso)
                this.FormBorderStyle = FormBorderStyle.None;
            else
                this.FormBorderStyle = loValorIniBorder;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
                return;
            ConfigureBorder();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ewprogressbar?.Dispose();
                // Clearing the field means a repeated Dispose call skips the bar through the
                // null-conditional check.
                ewprogressbar = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewprogressbar ewprogressbar;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewprogressbar = new brinoria.objetos.ewprogressbar();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewprogressbar
            // 
            this.ewprogressbar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewprogressbar.Location = new System.Drawing.Point(2, 2);
            this.ewprogressbar.Name = "ewprogressbar";
            this.ewprogressbar.Size = new System.Drawing.Size(423, 23);
            this.ewprogressbar.TabIndex = 1;
            // 
            // frmProgreso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 27);
            this.ControlBox = false;
            this.Controls.Add(this.ewprogressbar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgreso";
            this.ShowIcon = false;
            this.Text = "Progreso";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
