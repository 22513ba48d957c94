/*
 * Shows a small progress window with a message label and a status strip holding a status label, a
 * progress bar and an operation label. Every public property finds its strip item by its Name and
 * casts it, so the Names set in InitializeComponent must match the keys used here. A caller
 * usually runs _Iniciar_Progreso, then _Establecer_Progeso as work advances, and
 * _Completar_Progreso, which closes the window.
 */
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    public class frmNotificadorProgreso :
        FormBase,
        INotificadorProgreso
    {
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewToolStripContainer _oToolStripContainer;
        internal brinoria.objetos.ewstatusstrip _oStatusStrip;
        private ToolStripStatusLabel _oStatusLabel;
        private ToolStripProgressBar _oProgressBar;
        private ToolStripStatusLabel _oOperationLabel;
        private brinoria.objetos.ewlabel lblMensaje;
        /// <summary>
        /// Fallback status text, used only by _Restablecer_Progreso. Setting it through
        /// _Texto_Estado does not change the label.
        /// </summary>
        private string _cTexto_Estado = "";

        public frmNotificadorProgreso()
        {
            InitializeComponent();
            // The progress bar and operation label stay hidden, as the designer leaves them.
            this.lblMensaje.Text = "";
            this._Pantalla = "PROGRESO";
            this._MenuOpcionesBoton = false;
        }

        public frmNotificadorProgreso(string tcMensaje)
        {
            InitializeComponent();
            this._Pantalla = "PROGRESO";
            this._MenuOpcionesBoton = false;
            this.lblMensaje.Text = tcMensaje;
            // With a message, both the operation label and the progress bar start visible.
            this._Operacion_visible = true;
            this._Progreso_visible = true;
        }

        public string _Estado
        {
            get
            {
                // An unknown key makes the indexer return null and the cast stays null, so reading
                // Text throws NullReferenceException.
                return ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Text;
            }

            set
            {
                ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Text = value;
            }
        }

        public bool _EstadoVisible
        {
            get
            {
                return ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Visible;
            }

            set
            {
                ((ToolStripStatusLabel)_oStatusStrip.Items["_oStatusLabel"]).Visible = value;
            }
        }

        public string _Operacion
        {
            get
            {
                return ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Text;
            }

            set
            {
                ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Text = value;
            }
        }

        public bool _Operacion_visible
        {
            get
            {
                return ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Visible;
            }

            set
            {
                ((ToolStripStatusLabel)_oStatusStrip.Items["_oOperationLabel"]).Visible = value;
            }
        }

        public int _Progreso
        {
            get
            {
                // The bar keeps its default range of 0 to 100. Values outside that range make the
                // setter throw ArgumentOutOfRangeException.
                return ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value;
            }

            set
            {
                ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value = value;
            }
        }

        public bool _Progreso_visible
        {
            get
            {
                return ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).Visible;
            }

            set
            {
                ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).Visible = value;
            }
        }

        public void _Restablecer_Progreso()
        {
            // Restores the fallback text and hides both items, but leaves the progress value as it
            // was.
            this._Estado = this._cTexto_Estado;
            this._Progreso_visible = false;
            this._Operacion_visible = false;
        }

        public void _Establecer_Progeso(string tcEstado, int tnProgreso, string tcOperacion = "")
        {
            // Visibility is not changed here; an omitted operation leaves its label empty.
            this._Estado = tcEstado;
            this._Progreso = tnProgreso;
            this._Operacion = tcOperacion;
        }

        public void _Iniciar_Progreso(string tcEstado, bool tlProgreso = true, bool tlOperacion = false)
        {
            // The reset runs first, so the fallback text it writes is replaced at once by
            // tcEstado.
            this._Restablecer_Progreso();
            this._Estado = tcEstado;
            this._Progreso_visible = tlProgreso;
            this._Operacion_visible = tlOperacion;
        }

        public void _Completar_Progreso()
        {
            this._Estado = "Completado";
            // Uses 100, the bar's maximum, just before the window closes.
            this._Progreso = 100;
            this.Close();
        }

        public string _Texto_Estado
        {
            get
            {
                return this._cTexto_Estado;
            }

            set
            {
                this._cTexto_Estado = value;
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
        /// Docks the strip in the container's bottom panel and the message in its content panel;
        /// the items' Names are the lookup keys the properties depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this._oToolStripContainer = new brinoria.objetos.ewToolStripContainer();
            this._oStatusStrip = new brinoria.objetos.ewstatusstrip();
            this._oStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._oProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this._oOperationLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMensaje = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oToolStripContainer.BottomToolStripPanel.SuspendLayout();
            this._oToolStripContainer.ContentPanel.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this._oStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this._oToolStripContainer.BottomToolStripPanel.Controls.Add(this._oStatusStrip);
            this._oToolStripContainer.ContentPanel.Controls.Add(this.lblMensaje);
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(597, 14);
            this._oToolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oToolStripContainer.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this._oToolStripContainer.Location = new System.Drawing.Point(0, 0);
            this._oToolStripContainer.Name = "_oToolStripContainer";
            this._oToolStripContainer.RightToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            this._oToolStripContainer.Size = new System.Drawing.Size(597, 61);
            this._oToolStripContainer.TabIndex = 1;
            this._oToolStripContainer.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            // 
            // _oStatusStrip
            // 
            this._oStatusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this._oStatusStrip.Dock = System.Windows.Forms.DockStyle.None;
            this._oStatusStrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oStatusStrip.ForeColor = System.Drawing.SystemColors.ControlText;
            this._oStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar,
            this._oOperationLabel});
            this._oStatusStrip.Location = new System.Drawing.Point(0, 0);
            this._oStatusStrip.Name = "_oStatusStrip";
            this._oStatusStrip.Size = new System.Drawing.Size(597, 22);
            this._oStatusStrip.SizingGrip = false;
            this._oStatusStrip.TabIndex = 1;
            // 
            // _oStatusLabel
            // 
            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Size = new System.Drawing.Size(32, 17);
            this._oStatusLabel.Text = "      ";
            this._oStatusLabel.ToolTipText = "Estado del mantenimiento";
            // 
            // _oProgressBar
            // 
            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(100, 16);
            this._oProgressBar.ToolTipText = "Progreso de la operación";
            this._oProgressBar.Visible = false;
            // 
            // _oOperationLabel
            // 
            this._oOperationLabel.Name = "_oOperationLabel";
            this._oOperationLabel.Size = new System.Drawing.Size(24, 17);
            this._oOperationLabel.Text = "    ";
            this._oOperationLabel.Visible = false;
            // 
            // lblMensaje
            // 
            this.lblMensaje._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblMensaje.AutoSize = true;
            this.lblMensaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblMensaje.Location = new System.Drawing.Point(12, 9);
            this.lblMensaje.Name = "lblMensaje";
            this.lblMensaje.Size = new System.Drawing.Size(118, 17);
            this.lblMensaje.TabIndex = 0;
            this.lblMensaje.Text = "Mensaje a mostrar";
            // 
            // frmNotificadorProgreso
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(597, 61);
            this.Controls.Add(this._oToolStripContainer);
            this.Name = "frmNotificadorProgreso";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this._oToolStripContainer.BottomToolStripPanel.PerformLayout();
            this._oToolStripContainer.ContentPanel.ResumeLayout(false);
            this._oToolStripContainer.ContentPanel.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this._oStatusStrip.ResumeLayout(false);
            this._oStatusStrip.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
