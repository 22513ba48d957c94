using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    partial class ewPanelColapsable
    {
        private System.ComponentModel.IContainer components = null;
        private ToolTip toolTipPanelColapsible;
        private ewpanel _oPanelTitulo;
        private ewlabel lblTitulo;
        private ewpicturebox _oPictureBoxColapsar;
        private ewcheckbox ewCheckTitulo;
        protected internal ewtablelayoutpanel _oTableLayout;
        public ewsplitcontainer _oSplitBase;
        private ewLine ewLine1;

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipPanelColapsible = new ToolTip(this.components);
            this._oSplitBase = new ewsplitcontainer();
            this._oPanelTitulo = new ewpanel();
            this.ewLine1 = new ewLine();
            this.ewCheckTitulo = new ewcheckbox();
            this.lblTitulo = new ewlabel();
            this._oPictureBoxColapsar = new ewpicturebox();
            this._oTableLayout = new ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oSplitBase)).BeginInit();
            this._oSplitBase.Panel1.SuspendLayout();
            this._oSplitBase.Panel2.SuspendLayout();
            this._oSplitBase.SuspendLayout();
            this._oPanelTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBoxColapsar)).BeginInit();
            this.SuspendLayout();
            // 
            // _oSplitBase
            // 
            this._oSplitBase.Dock = DockStyle.Fill;
            this._oSplitBase.FixedPanel = FixedPanel.Panel1;
            this._oSplitBase.IsSplitterFixed = true;
            this._oSplitBase.Location = new Point(0, 0);
            this._oSplitBase.Margin = new Padding(0);
            this._oSplitBase.MinimumSize = new Size(291, 64);
            this._oSplitBase.Name = "_oSplitBase";
            this._oSplitBase.Orientation = Orientation.Horizontal;
            this._oSplitBase.Panel1.Controls.Add(this._oPanelTitulo);
            this._oSplitBase.Panel2.AutoScroll = true;
            this._oSplitBase.Panel2.Controls.Add(this._oTableLayout);
            this._oSplitBase.Size = new Size(300, 67);
            this._oSplitBase.SplitterDistance = 30;
            this._oSplitBase.SplitterWidth = 1;
            this._oSplitBase.TabIndex = 0;
            // 
            // _oPanelTitulo
            // 
            this._oPanelTitulo.Controls.Add(this.ewLine1);
            this._oPanelTitulo.Controls.Add(this.ewCheckTitulo);
            this._oPanelTitulo.Controls.Add(this.lblTitulo);
            this._oPanelTitulo.Controls.Add(this._oPictureBoxColapsar);
            this._oPanelTitulo.Dock = DockStyle.Fill;
            this._oPanelTitulo.Font = new Font("Segoe UI", 9.5F);
            this._oPanelTitulo.Location = new Point(0, 0);
            this._oPanelTitulo.Margin = new Padding(0);
            this._oPanelTitulo.Name = "_oPanelTitulo";
            this._oPanelTitulo.Size = new Size(300, 30);
            this._oPanelTitulo.TabIndex = 0;
            this._oPanelTitulo.DoubleClick += new System.EventHandler(this.Evento_oPanelTitulo_DoubleClick);
            this._oPanelTitulo.Layout += new LayoutEventHandler(this._oPanelTitulo_Resize);
            // 
            // ewLine1
            // 
            this.ewLine1.BackColor = Color.Gainsboro;
            this.ewLine1.Location = new Point(67, 15);
            this.ewLine1.Name = "ewLine1";
            this.ewLine1.Size = new Size(201, 1);
            this.ewLine1.TabIndex = 4;
            this.ewLine1.Visible = false;
            // 
            // ewCheckTitulo
            // 
            this.ewCheckTitulo._GuardarEnSettings = false;
            this.ewCheckTitulo._OpcionConfiguracion = "";
            this.ewCheckTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewCheckTitulo.AutoSize = true;
            this.ewCheckTitulo.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            this.ewCheckTitulo.ForeColor = SystemColors.ControlText;
            this.ewCheckTitulo.Location = new Point(3, 5);
            this.ewCheckTitulo.Name = "ewCheckTitulo";
            this.ewCheckTitulo.Size = new Size(63, 20);
            this.ewCheckTitulo.TabIndex = 3;
            this.ewCheckTitulo.Text = "Titulo";
            this.ewCheckTitulo.UseVisualStyleBackColor = true;
            this.ewCheckTitulo.Visible = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
            this.lblTitulo.ForeColor = SystemColors.ControlText;
            this.lblTitulo.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitulo.Location = new Point(5, 6);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(44, 16);
            this.lblTitulo.TabIndex = 2;
            this.lblTitulo.Text = "Titulo";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // _oPictureBoxColapsar
            // 
            this._oPictureBoxColapsar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this._oPictureBoxColapsar.Font = new Font("Segoe UI", 9.5F);
            this._oPictureBoxColapsar.Location = new Point(277, 7);
            this._oPictureBoxColapsar.Name = "_oPictureBoxColapsar";
            this._oPictureBoxColapsar.Size = new Size(18, 18);
            this._oPictureBoxColapsar.TabIndex = 1;
            this._oPictureBoxColapsar.TabStop = false;
            this._oPictureBoxColapsar.Click += new System.EventHandler(this.Evento_btColapsar_Click);
            // 
            // _oTableLayout
            // 
            this._oTableLayout.ColumnCount = 1;
            this._oTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this._oTableLayout.Dock = DockStyle.Top;
            this._oTableLayout.Font = new Font("Segoe UI", 9.5F);
            this._oTableLayout.Location = new Point(0, 0);
            this._oTableLayout.Margin = new Padding(0);
            this._oTableLayout.MinimumSize = new Size(291, 33);
            this._oTableLayout.Name = "_oTableLayout";
            this._oTableLayout.RowCount = 1;
            this._oTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this._oTableLayout.Size = new Size(300, 33);
            this._oTableLayout.TabIndex = 2;
            // 
            // ewPanelColapsable
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this._oSplitBase);
            this.Margin = new Padding(0);
            this.Name = "ewPanelColapsable";
            this.Size = new Size(300, 67);
            this._oSplitBase.Panel1.ResumeLayout(false);
            this._oSplitBase.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oSplitBase)).EndInit();
            this._oSplitBase.ResumeLayout(false);
            this._oPanelTitulo.ResumeLayout(false);
            this._oPanelTitulo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oPictureBoxColapsar)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
