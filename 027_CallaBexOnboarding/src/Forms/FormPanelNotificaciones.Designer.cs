using System.ComponentModel;
using System.Windows.Forms;
using CallaBex.Onboarding.Properties;

namespace CallaBex.Onboarding.Forms
{
    partial class FormPanelNotificaciones
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private IContainer components = null;

        private bool _disposed = false;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                CancelarSubscripcionEventosUserPagesOnBoarding();
                CancelarSubscripcionEventos();
                _oOnBoardingController = null;
                if (_oUserPagesOnBoarding != null)
                {
                    _oUserPagesOnBoarding.Dispose();
                    _oUserPagesOnBoarding = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanelOnBoarding = new System.Windows.Forms.TableLayoutPanel();
            this.panelCabecera = new System.Windows.Forms.Panel();
            this.pictureBoxSaludo = new System.Windows.Forms.PictureBox();
            this.labelCaption = new System.Windows.Forms.Label();
            this.pictureBoxWindowState = new System.Windows.Forms.PictureBox();
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.pictureBoxReturn = new System.Windows.Forms.PictureBox();
            this.panelResizeTop = new System.Windows.Forms.Panel();
            this.panelResizeCornerTopLeft = new System.Windows.Forms.Panel();
            this.panelResizeCornerTopRight = new System.Windows.Forms.Panel();
            this.panelResizeCabeceraLeft = new System.Windows.Forms.Panel();
            this.panelResizeCabeceraRight = new System.Windows.Forms.Panel();
            this.panelDetalle = new System.Windows.Forms.Panel();
            this.tableLayoutPanelDetalle = new System.Windows.Forms.TableLayoutPanel();
            this.panelNodos = new System.Windows.Forms.Panel();
            this.panelResizeBottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
            this.panelResizeRight = new System.Windows.Forms.Panel();
            this.panelResizeCornerBottomRight = new System.Windows.Forms.Panel();
            this.tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
            this.panelResizeLeft = new System.Windows.Forms.Panel();
            this.panelResizeCornerBottomLeft = new System.Windows.Forms.Panel();
            this.toolTipAyuda = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanelOnBoarding.SuspendLayout();
            this.panelCabecera.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaludo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWindowState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReturn)).BeginInit();
            this.panelDetalle.SuspendLayout();
            this.tableLayoutPanelDetalle.SuspendLayout();
            this.tableLayoutPanelRight.SuspendLayout();
            this.tableLayoutPanelLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOnBoarding
            // 
            this.tableLayoutPanelOnBoarding.ColumnCount = 3;
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelCabecera, 1, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeTop, 1, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopLeft, 0, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCornerTopRight, 2, 0);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraLeft, 0, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelResizeCabeceraRight, 2, 1);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.panelDetalle, 1, 2);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.tableLayoutPanelRight, 2, 2);
            this.tableLayoutPanelOnBoarding.Controls.Add(this.tableLayoutPanelLeft, 0, 2);
            this.tableLayoutPanelOnBoarding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOnBoarding.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelOnBoarding.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelOnBoarding.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelOnBoarding.Name = "tableLayoutPanelOnBoarding";
            this.tableLayoutPanelOnBoarding.RowCount = 3;
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOnBoarding.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOnBoarding.Size = new System.Drawing.Size(400, 528);
            this.tableLayoutPanelOnBoarding.TabIndex = 1;
            // 
            // panelCabecera
            // 
            this.panelCabecera.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelCabecera.Controls.Add(this.pictureBoxSaludo);
            this.panelCabecera.Controls.Add(this.labelCaption);
            this.panelCabecera.Controls.Add(this.pictureBoxWindowState);
            this.panelCabecera.Controls.Add(this.pictureBoxClose);
            this.panelCabecera.Controls.Add(this.pictureBoxReturn);
            this.panelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCabecera.Location = new System.Drawing.Point(2, 3);
            this.panelCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.panelCabecera.Name = "panelCabecera";
            this.panelCabecera.Size = new System.Drawing.Size(396, 26);
            this.panelCabecera.TabIndex = 29;
            // 
            // pictureBoxSaludo
            // 
            this.pictureBoxSaludo.Location = new System.Drawing.Point(325, 2);
            this.pictureBoxSaludo.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxSaludo.Name = "pictureBoxSaludo";
            this.pictureBoxSaludo.Size = new System.Drawing.Size(24, 24);
            this.pictureBoxSaludo.TabIndex = 33;
            this.pictureBoxSaludo.TabStop = false;
            this.pictureBoxSaludo.Visible = false;
            // 
            // labelCaption
            // 
            this.labelCaption.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaption.ForeColor = System.Drawing.Color.White;
            this.labelCaption.Location = new System.Drawing.Point(7, 4);
            this.labelCaption.Margin = new System.Windows.Forms.Padding(0);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(341, 18);
            this.labelCaption.TabIndex = 30;
            this.labelCaption.Text = "Panel Sage";
            // 
            // pictureBoxWindowState
            // 
            this.pictureBoxWindowState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxWindowState.Location = new System.Drawing.Point(354, 5);
            this.pictureBoxWindowState.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxWindowState.Name = "pictureBoxWindowState";
            this.pictureBoxWindowState.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxWindowState.TabIndex = 31;
            this.pictureBoxWindowState.TabStop = false;
            this.pictureBoxWindowState.Visible = false;
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxClose.Location = new System.Drawing.Point(373, 5);
            this.pictureBoxClose.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxClose.TabIndex = 28;
            this.pictureBoxClose.TabStop = false;
            // 
            // pictureBoxReturn
            // 
            this.pictureBoxReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxReturn.Location = new System.Drawing.Point(373, 6);
            this.pictureBoxReturn.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxReturn.Name = "pictureBoxReturn";
            this.pictureBoxReturn.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxReturn.TabIndex = 30;
            this.pictureBoxReturn.TabStop = false;
            this.pictureBoxReturn.Visible = false;
            // 
            // panelResizeTop
            // 
            this.panelResizeTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelResizeTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeTop.Location = new System.Drawing.Point(2, 0);
            this.panelResizeTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeTop.Name = "panelResizeTop";
            this.panelResizeTop.Size = new System.Drawing.Size(396, 3);
            this.panelResizeTop.TabIndex = 31;
            // 
            // panelResizeCornerTopLeft
            // 
            this.panelResizeCornerTopLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelResizeCornerTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerTopLeft.Location = new System.Drawing.Point(0, 0);
            this.panelResizeCornerTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerTopLeft.Name = "panelResizeCornerTopLeft";
            this.panelResizeCornerTopLeft.Size = new System.Drawing.Size(2, 3);
            this.panelResizeCornerTopLeft.TabIndex = 34;
            // 
            // panelResizeCornerTopRight
            // 
            this.panelResizeCornerTopRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelResizeCornerTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerTopRight.Location = new System.Drawing.Point(398, 0);
            this.panelResizeCornerTopRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerTopRight.Name = "panelResizeCornerTopRight";
            this.panelResizeCornerTopRight.Size = new System.Drawing.Size(2, 3);
            this.panelResizeCornerTopRight.TabIndex = 35;
            // 
            // panelResizeCabeceraLeft
            // 
            this.panelResizeCabeceraLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelResizeCabeceraLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCabeceraLeft.Location = new System.Drawing.Point(0, 3);
            this.panelResizeCabeceraLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCabeceraLeft.Name = "panelResizeCabeceraLeft";
            this.panelResizeCabeceraLeft.Size = new System.Drawing.Size(2, 26);
            this.panelResizeCabeceraLeft.TabIndex = 38;
            // 
            // panelResizeCabeceraRight
            // 
            this.panelResizeCabeceraRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(162)))), ((int)(((byte)(206)))));
            this.panelResizeCabeceraRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCabeceraRight.Location = new System.Drawing.Point(398, 3);
            this.panelResizeCabeceraRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCabeceraRight.Name = "panelResizeCabeceraRight";
            this.panelResizeCabeceraRight.Size = new System.Drawing.Size(2, 26);
            this.panelResizeCabeceraRight.TabIndex = 39;
            // 
            // panelDetalle
            // 
            this.panelDetalle.BackColor = System.Drawing.Color.White;
            this.panelDetalle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDetalle.Controls.Add(this.tableLayoutPanelDetalle);
            this.panelDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetalle.Location = new System.Drawing.Point(2, 29);
            this.panelDetalle.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalle.Name = "panelDetalle";
            this.panelDetalle.Size = new System.Drawing.Size(396, 499);
            this.panelDetalle.TabIndex = 41;
            // 
            // tableLayoutPanelDetalle
            // 
            this.tableLayoutPanelDetalle.ColumnCount = 1;
            this.tableLayoutPanelDetalle.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetalle.Controls.Add(this.panelNodos, 0, 0);
            this.tableLayoutPanelDetalle.Controls.Add(this.panelResizeBottom, 0, 1);
            this.tableLayoutPanelDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelDetalle.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelDetalle.Name = "tableLayoutPanelDetalle";
            this.tableLayoutPanelDetalle.RowCount = 2;
            this.tableLayoutPanelDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetalle.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanelDetalle.Size = new System.Drawing.Size(394, 497);
            this.tableLayoutPanelDetalle.TabIndex = 40;
            // 
            // panelNodos
            // 
            this.panelNodos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNodos.Location = new System.Drawing.Point(0, 0);
            this.panelNodos.Margin = new System.Windows.Forms.Padding(0);
            this.panelNodos.Name = "panelNodos";
            this.panelNodos.Size = new System.Drawing.Size(394, 494);
            this.panelNodos.TabIndex = 0;
            // 
            // panelResizeBottom
            // 
            this.panelResizeBottom.BackColor = System.Drawing.Color.White;
            this.panelResizeBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeBottom.Location = new System.Drawing.Point(0, 494);
            this.panelResizeBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeBottom.Name = "panelResizeBottom";
            this.panelResizeBottom.Size = new System.Drawing.Size(394, 3);
            this.panelResizeBottom.TabIndex = 30;
            // 
            // tableLayoutPanelRight
            // 
            this.tableLayoutPanelRight.ColumnCount = 1;
            this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.Controls.Add(this.panelResizeRight, 0, 0);
            this.tableLayoutPanelRight.Controls.Add(this.panelResizeCornerBottomRight, 0, 1);
            this.tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRight.Location = new System.Drawing.Point(398, 29);
            this.tableLayoutPanelRight.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
            this.tableLayoutPanelRight.RowCount = 2;
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelRight.Size = new System.Drawing.Size(2, 499);
            this.tableLayoutPanelRight.TabIndex = 42;
            // 
            // panelResizeRight
            // 
            this.panelResizeRight.BackColor = System.Drawing.Color.Black;
            this.panelResizeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeRight.Location = new System.Drawing.Point(0, 0);
            this.panelResizeRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeRight.Name = "panelResizeRight";
            this.panelResizeRight.Size = new System.Drawing.Size(2, 489);
            this.panelResizeRight.TabIndex = 33;
            // 
            // panelResizeCornerBottomRight
            // 
            this.panelResizeCornerBottomRight.BackColor = System.Drawing.Color.Black;
            this.panelResizeCornerBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerBottomRight.Location = new System.Drawing.Point(0, 489);
            this.panelResizeCornerBottomRight.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerBottomRight.Name = "panelResizeCornerBottomRight";
            this.panelResizeCornerBottomRight.Size = new System.Drawing.Size(2, 10);
            this.panelResizeCornerBottomRight.TabIndex = 37;
            // 
            // tableLayoutPanelLeft
            // 
            this.tableLayoutPanelLeft.ColumnCount = 1;
            this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.Controls.Add(this.panelResizeLeft, 0, 0);
            this.tableLayoutPanelLeft.Controls.Add(this.panelResizeCornerBottomLeft, 0, 1);
            this.tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 29);
            this.tableLayoutPanelLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
            this.tableLayoutPanelLeft.RowCount = 2;
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelLeft.Size = new System.Drawing.Size(2, 499);
            this.tableLayoutPanelLeft.TabIndex = 43;
            // 
            // panelResizeLeft
            // 
            this.panelResizeLeft.BackColor = System.Drawing.Color.Black;
            this.panelResizeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeLeft.Location = new System.Drawing.Point(0, 0);
            this.panelResizeLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeLeft.Name = "panelResizeLeft";
            this.panelResizeLeft.Size = new System.Drawing.Size(2, 489);
            this.panelResizeLeft.TabIndex = 32;
            // 
            // panelResizeCornerBottomLeft
            // 
            this.panelResizeCornerBottomLeft.BackColor = System.Drawing.Color.Black;
            this.panelResizeCornerBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResizeCornerBottomLeft.Location = new System.Drawing.Point(0, 489);
            this.panelResizeCornerBottomLeft.Margin = new System.Windows.Forms.Padding(0);
            this.panelResizeCornerBottomLeft.Name = "panelResizeCornerBottomLeft";
            this.panelResizeCornerBottomLeft.Size = new System.Drawing.Size(2, 10);
            this.panelResizeCornerBottomLeft.TabIndex = 36;
            // 
            // toolTipAyuda
            // 
            this.toolTipAyuda.ShowAlways = true;
            // 
            // FormPanelNotificaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 528);
            this.Controls.Add(this.tableLayoutPanelOnBoarding);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 475);
            this.Name = "FormPanelNotificaciones";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "OnBoarding";
            this.tableLayoutPanelOnBoarding.ResumeLayout(false);
            this.panelCabecera.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSaludo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWindowState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReturn)).EndInit();
            this.panelDetalle.ResumeLayout(false);
            this.tableLayoutPanelDetalle.ResumeLayout(false);
            this.tableLayoutPanelRight.ResumeLayout(false);
            this.tableLayoutPanelLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelOnBoarding;
        protected System.Windows.Forms.Panel panelCabecera;
        protected System.Windows.Forms.PictureBox pictureBoxClose;
        protected System.Windows.Forms.Panel panelResizeBottom;
        protected System.Windows.Forms.PictureBox pictureBoxReturn;
        protected System.Windows.Forms.Panel panelNodos;
        protected System.Windows.Forms.Panel panelResizeTop;
        protected System.Windows.Forms.Panel panelResizeLeft;
        protected System.Windows.Forms.Panel panelResizeRight;
        protected System.Windows.Forms.Panel panelResizeCornerTopLeft;
        protected System.Windows.Forms.Panel panelResizeCornerTopRight;
        protected System.Windows.Forms.Panel panelResizeCabeceraLeft;
        protected System.Windows.Forms.Panel panelResizeCabeceraRight;
        protected System.Windows.Forms.PictureBox pictureBoxWindowState;
        protected System.Windows.Forms.Label labelCaption;
        protected System.Windows.Forms.PictureBox pictureBoxSaludo;
        protected ToolTip toolTipAyuda;
        protected System.Windows.Forms.Panel panelDetalle;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetalle;
        protected System.Windows.Forms.Panel panelResizeCornerBottomLeft;
        protected System.Windows.Forms.Panel panelResizeCornerBottomRight;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeft;
    }
}
