/*
 * Draws a notice bar with an icon cell and a message label above a link, whose background and icon
 * images follow the chosen TipoAviso. Setting _TipoAviso stores the value and calls _ChangeStyle,
 * which swaps both images and hides the control for Ninguno. A click on the link is forwarded to
 * the virtual _Click, which is empty here, so subclasses supply the action. Subclasses reach the
 * icon panel and the link through protected properties.
 */
using System;

using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul.Forms;
using brinoria.images.Properties;

namespace sage._50.UserControls
{
    public class PanelAviso : System.Windows.Forms.UserControl
    {
        public enum TipoAviso
        {
            Ninguno,
            Warning, 
            Error,
            Info,
            OK
        }

        /// <summary>
        /// One tooltip instance serves the control, the label and the link; the _ToolTipText setter
        /// registers the same text on all three, so hovering anywhere on the bar shows it.
        /// </summary>
        ewToolTip _oToolTip = new ewToolTip();
        private string _cToolTipText;

        public string _Text
        {
            get
            {
                return ewlabel1.Text;
            }
            set
            {
                ewlabel1.Text = value;
            }
        }
        /// <summary>
        /// Write-only: sets the font on the label and the link but not on the container, whose own
        /// Font stays as it was.
        /// </summary>
        public Font _Font
        {
            set
            {
                ewlabel1.Font = value;
                linkLabel1.Font = value;
            }
        }
        public string _ToolTipText
        {
            get
            {
                return _cToolTipText;
            }
            set
            {
                _cToolTipText = value;
                this._oToolTip.SetToolTip(this, this._cToolTipText);
                this._oToolTip.SetToolTip(this.ewlabel1, this._cToolTipText);
                this._oToolTip.SetToolTip(this.linkLabel1, this._cToolTipText);
            }
        }

        private TipoAviso _oTipoAviso;

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewpanel ewPanelDerecho;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private brinoria.objetos.ewpanel ewPanelIzq;
        private brinoria.objetos.ewlabel ewlabel1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private brinoria.objetos.ewpanel ewpanel3;

        protected ewpanel _ewPanelDerecho
        {
            get
            {
                return this.ewPanelDerecho;
            }
        }

        public string _linkLabel1_Text
        {
            set
            {
                linkLabel1.Text = value;
            }
        }
        protected LinkLabel _linkLabel1
        {
            get
            {
                return this.linkLabel1;
            }
        } 
        
        
        /// <summary>
        /// _oTipoAviso still holds its default, Ninguno, so a panel built this way starts hidden
        /// with no images until _TipoAviso is assigned.
        /// </summary>
        public PanelAviso()
        {
            InitializeComponent();
            this._ChangeStyle(this._oTipoAviso);
        }

        /// <summary>
        /// Goes through the property rather than the field, so the style and visibility are applied
        /// immediately.
        /// </summary>
        protected PanelAviso(TipoAviso toTipo)
        {
            InitializeComponent();
            this._TipoAviso = toTipo;
        }


        public TipoAviso _TipoAviso
        {
            get
            {
                return this._oTipoAviso;
            }
            set
            {
                this._oTipoAviso = value;
                this._ChangeStyle(this._oTipoAviso);
            }
        }

        /// <summary>
        /// Ninguno matches no case, so both images stay null: the designer-loaded images are
        /// cleared and Visible becomes false. Every other value sets both images and makes the
        /// control visible.
        /// </summary>
        private void _ChangeStyle(TipoAviso toTipoAviso)
        {
            Image backImage = null;
            Image other = null;
            switch (toTipoAviso)
            {
                case TipoAviso.Warning:
                    other = brinoria.images.Properties.Resources.logo_label_aviso;
                    backImage = brinoria.images.Properties.Resources.fondo_label_aviso;
                    break;
                case TipoAviso.Error:
                    other = brinoria.images.Properties.Resources.logo_label_error;
                    backImage = brinoria.images.Properties.Resources.fondo_label_error;
                    break;
                case TipoAviso.Info:
                    other = brinoria.images.Properties.Resources.logo_label_informacion;
                    backImage = brinoria.images.Properties.Resources.fondo_label_informacion;
                    break;
                case TipoAviso.OK:
                    other = brinoria.images.Properties.Resources.logo_label_ok;
                    backImage = brinoria.images.Properties.Resources.fondo_label_ok;
                    break;
            }

            this.BackgroundImage = backImage;
            this.ewPanelDerecho.BackgroundImage = other;
            this.Visible = toTipoAviso != TipoAviso.Ninguno;

        }
        
        /// <summary>
        /// Empty hook reached from linkLabel1_LinkClicked; override it to react to the link.
        /// </summary>
        protected virtual void _Click(object sender, EventArgs e)
        {
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this._Click(sender, e);
        }
        #region Código generado por el Diseñador de componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null) 
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #endregion
        /// <summary>
        /// Builds a single row with three columns: the 24x40 icon panel ewPanelDerecho on the left,
        /// the auto-sizing text stack in the middle (label above, link below), and a fixed 10-pixel
        /// column holding ewPanelIzq. The whole control grows and shrinks with that row.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelAviso));
            this.ewPanelDerecho = new brinoria.objetos.ewpanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewPanelIzq = new brinoria.objetos.ewpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDerecho
            // 
            this.ewPanelDerecho.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ewPanelDerecho.BackgroundImage")));
            this.ewPanelDerecho.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ewPanelDerecho.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDerecho.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDerecho.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDerecho.Name = "ewPanelDerecho";
            this.ewPanelDerecho.Size = new System.Drawing.Size(24, 40);
            this.ewPanelDerecho.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.ewPanelIzq, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewpanel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewPanelDerecho, 0, 0);
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(232, 40);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ewPanelIzq
            // 
            this.ewPanelIzq.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ewPanelIzq.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIzq.Location = new System.Drawing.Point(222, 0);
            this.ewPanelIzq.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIzq.Name = "ewPanelIzq";
            this.ewPanelIzq.Size = new System.Drawing.Size(5, 40);
            this.ewPanelIzq.TabIndex = 3;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.tableLayoutPanel4);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(24, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.ewpanel1.Size = new System.Drawing.Size(198, 40);
            this.ewpanel1.TabIndex = 1;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.ewpanel2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.ewpanel3, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(2, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(196, 40);
            this.tableLayoutPanel4.TabIndex = 2;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.linkLabel1);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 20);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.MinimumSize = new System.Drawing.Size(100, 20);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(110, 20);
            this.ewpanel2.TabIndex = 0;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.linkLabel1.Location = new System.Drawing.Point(0, 0);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(106, 17);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Más información";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewlabel1);
            this.ewpanel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 0);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Size = new System.Drawing.Size(196, 20);
            this.ewpanel3.TabIndex = 1;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.25F);
            this.ewlabel1.Location = new System.Drawing.Point(0, 0);
            this.ewlabel1.MinimumSize = new System.Drawing.Size(100, 20);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(193, 20);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Versión windows no compatible";
            this.ewlabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // PanelAviso
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PanelAviso";
            this.Size = new System.Drawing.Size(232, 40);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
