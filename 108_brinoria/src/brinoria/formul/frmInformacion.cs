// Written from its callers (frmPlantillasResultadosGeneracion, frmPlanificacionesDocGenerados:
// Text, Informacion, MostarToolTip, _ReadOnly, _ShowDialog) in the style of the FormSalir screens
// beside it: no file of the first commit held this form.
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;

namespace brinoria.formul
{
    /// <summary>
    /// Shows a text in full (a warning that a grid cell may cut short), with an exit button.
    /// </summary>
    public class frmInformacion : FormSalir
    {
        private IContainer components = null;
        private ewtextbox ewtxtInformacion;
        private ToolTip _oToolTipInformacion;

        public frmInformacion()
        {
            InitializeComponent();

            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = false;
        }

        /// <summary>
        /// Text shown.
        /// </summary>
        public string Informacion
        {
            get { return ewtxtInformacion.Text; }
            set
            {
                ewtxtInformacion.Text = value;
                _oToolTipInformacion.SetToolTip(ewtxtInformacion, MostarToolTip ? value : null);
            }
        }

        private bool _lMostrarToolTip = true;

        /// <summary>
        /// When true the text is also offered as the tooltip of the box.
        /// </summary>
        public bool MostarToolTip
        {
            get { return _lMostrarToolTip; }
            set
            {
                _lMostrarToolTip = value;
                _oToolTipInformacion.SetToolTip(ewtxtInformacion, value ? ewtxtInformacion.Text : null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ewtxtInformacion = new brinoria.objetos.ewtextbox();
            this._oToolTipInformacion = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Location = new System.Drawing.Point(433, 263);
            // 
            // ewtxtInformacion
            // 
            this.ewtxtInformacion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtInformacion.Location = new System.Drawing.Point(12, 12);
            this.ewtxtInformacion.Multiline = true;
            this.ewtxtInformacion.Name = "ewtxtInformacion";
            this.ewtxtInformacion.ReadOnly = true;
            this.ewtxtInformacion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtInformacion.Size = new System.Drawing.Size(511, 240);
            this.ewtxtInformacion.TabIndex = 0;
            // 
            // frmInformacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 316);
            this.Controls.Add(this.ewtxtInformacion);
            this.Name = "frmInformacion";
            this.Text = "Información";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewtxtInformacion, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
