/*
 * Shows a message in a label, with either a single exit button or an accept and cancel pair, and
 * sizes the form around that content. Both constructors run the same setup, which moves the
 * inherited buttons into a right-to-left flow panel and turns on auto-sizing. The button choice is
 * stored at construction and applied only in OnShown.
 */
using brinoria.images;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// 
    /// </summary>
    public class frmInfoMsj : FormSatelite
    {
        /// <summary>
        /// 
        /// </summary>
        private bool _lSoloBotonSalir;

        /// <summary>
        /// 
        /// </summary>
        private string _cMsj;

        /// <summary>
        /// 
        /// </summary>
        public string _Msj
        {
            get
            {
                // Reading also writes the stored message back into the label. Before any set, that
                // stored value is null, so a read replaces the design-time text.
                return ewlabel1.Text = _cMsj;
            }
            set
            {
                ewlabel1.Text = _cMsj = value;
            }
        }

        #region Components
        /// <summary>
        /// 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 
        /// </summary>
        private ewFlowLayoutPanel _oFlowPpal;

        /// <summary>
        /// 
        /// </summary>
        private ewFlowLayoutPanel _oFlowBotones;

        /// <summary>
        /// 
        /// </summary>
        private ewpanel _oPanelBotones;

        /// <summary>
        /// 
        /// </summary>
        private ewpanel _oPanelBrowser;

        /// <summary>
        /// 
        /// </summary>
        private ewlabel ewlabel1;
        #endregion

        #region Constructores
        /// <summary>
        /// 
        /// </summary>
        public frmInfoMsj()
        {
            InitializeComponent();

            // The flag keeps its default of false here, so accept and cancel are shown.
            Preparar_Formulario();
        }
        /// <summary>
        /// 
        /// </summary>
        public frmInfoMsj(bool tlSalir = false)
        {
            InitializeComponent();

            Preparar_Formulario();

            _lSoloBotonSalir = tlSalir;
        }
        #endregion

        #region Metodos
        /// <summary>
        /// 
        /// </summary>
        private void Preparar_Formulario()
        {
            // The designer clears this image, so it is set again here.
            this.btSalir1.Image = brinoria.images.Properties.Resources.salir;

            // With right-to-left flow, the first button added sits rightmost: exit, then cancel,
            // then accept.
            this._oFlowBotones.Controls.Add(this.btSalir1);
            this._oFlowBotones.Controls.Add(this.btDocCancelar1);
            this._oFlowBotones.Controls.Add(this.btDocAceptar1);

            // Grow-and-shrink lets the form fit the main flow panel in both directions.
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            AutoSize = true;

            MaximizeBox = false;
            MinimizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            _MenuOpcionesBoton = false;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// 
        /// </summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);

            // The two sets are exclusive: exit alone, or accept with cancel.
            btSalir1.Visible = _lSoloBotonSalir;
            btDocCancelar1.Visible = btDocAceptar1.Visible = !_lSoloBotonSalir;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            this._oFlowPpal = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelBotones = new brinoria.objetos.ewpanel();
            this._oFlowBotones = new brinoria.objetos.ewFlowLayoutPanel();
            this._oPanelBrowser = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this._oFlowPpal.SuspendLayout();
            this._oPanelBotones.SuspendLayout();
            this._oPanelBrowser.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(559, 364);
            this.btDocCancelar1.Size = new System.Drawing.Size(120, 44);
            // 
            // btSalir1
            // 
            this.btSalir1.Image = null;
            this.btSalir1.Location = new System.Drawing.Point(580, 364);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(19, 272);
            this.btDocAceptar1.Size = new System.Drawing.Size(120, 44);
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._oFlowPpal.AutoSize = true;
            this._oFlowPpal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowPpal.Controls.Add(this._oPanelBrowser);
            this._oFlowPpal.Controls.Add(this._oPanelBotones);
            this._oFlowPpal.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPpal.Location = new System.Drawing.Point(8, 13);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.Size = new System.Drawing.Size(685, 229);
            this._oFlowPpal.TabIndex = 3;
            // 
            // _oPanelBotones
            // 
            this._oPanelBotones.Controls.Add(this._oFlowBotones);
            this._oPanelBotones.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelBotones.Location = new System.Drawing.Point(3, 159);
            this._oPanelBotones.Name = "_oPanelBotones";
            this._oPanelBotones.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this._oPanelBotones.Size = new System.Drawing.Size(679, 67);
            this._oPanelBotones.TabIndex = 1;
            // 
            // _oFlowBotones
            // 
            this._oFlowBotones.Dock = System.Windows.Forms.DockStyle.Right;
            this._oFlowBotones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowBotones.Location = new System.Drawing.Point(251, 10);
            this._oFlowBotones.Name = "_oFlowBotones";
            this._oFlowBotones.Size = new System.Drawing.Size(428, 57);
            this._oFlowBotones.TabIndex = 0;
            // 
            // _oPanelBrowser
            // 
            this._oPanelBrowser.Controls.Add(this.ewlabel1);
            this._oPanelBrowser.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelBrowser.Location = new System.Drawing.Point(3, 3);
            this._oPanelBrowser.Name = "_oPanelBrowser";
            this._oPanelBrowser.Size = new System.Drawing.Size(679, 150);
            this._oPanelBrowser.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(39, 34);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(600, 100);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Texto a mostrar";
            // 
            // frmInfoMsj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(702, 255);
            this.Controls.Add(this._oFlowPpal);
            this.Name = "frmInfoMsj";
            this.Padding = new System.Windows.Forms.Padding(5, 10, 5, 5);
            this.Text = "Información";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this._oFlowPpal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this._oFlowPpal.ResumeLayout(false);
            this._oPanelBotones.ResumeLayout(false);
            this._oPanelBrowser.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
