using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.nortatro.UserControls
{
    partial class UserControlWalktrhoughsNoticia
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private IContainer components = null;

        private bool _disposed;

        private objetos.ewtablelayoutpanel tableLayoutPanel;
        private objetos.ewpanel ewpanelMarcarLeido;
        private objetos.ewtablelayoutpanel ewtablelayoutpanelValorarNoticia;
        private objetos.ewpanel ewpanelRate;
        private objetos.ewpanel ewpanelPregunta;
        private objetos.ewlabel ewlabelPregunta;
        private CallaBex.Onboarding.UserControls.UserRateNoticia userRateNoticia;
        private CallaBex.Onboarding.UserControls.ButtonRemember buttonRecordarMasTarde;
        private CallaBex.Onboarding.UserControls.ButtonOnBoardingLeida buttonLeida;
        private objetos.ewpanel ewPanelBolitas;
        private objetos.ewFlowLayoutPanel ewFlowLayoutPasos;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                CancelarSubscripcionEventos();
                _oOnBoardingController = null;
                _oAyudaContextual = null;
                _oNoticia = null;
                _oNoticiaGuia = null;
                _oWebBrowser?.Dispose();
                _oWebBrowser = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
            _disposed = true;
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelMarcarLeido = new brinoria.objetos.ewpanel();
            this.buttonRecordarMasTarde = new CallaBex.Onboarding.UserControls.ButtonRemember();
            this.buttonLeida = new CallaBex.Onboarding.UserControls.ButtonOnBoardingLeida();
            this.ewtablelayoutpanelValorarNoticia = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelRate = new brinoria.objetos.ewpanel();
            this.userRateNoticia = new CallaBex.Onboarding.UserControls.UserRateNoticia();
            this.ewpanelPregunta = new brinoria.objetos.ewpanel();
            this.ewlabelPregunta = new brinoria.objetos.ewlabel();
            this.ewPanelBolitas = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPasos = new brinoria.objetos.ewFlowLayoutPanel();
            this.tableLayoutPanel.SuspendLayout();
            this.ewpanelMarcarLeido.SuspendLayout();
            this.ewtablelayoutpanelValorarNoticia.SuspendLayout();
            this.ewpanelRate.SuspendLayout();
            this.ewpanelPregunta.SuspendLayout();
            this.ewPanelBolitas.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.ewpanelMarcarLeido, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.ewPanelBolitas, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 3;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(699, 532);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // ewpanelMarcarLeido
            // 
            this.ewpanelMarcarLeido.Controls.Add(this.buttonRecordarMasTarde);
            this.ewpanelMarcarLeido.Controls.Add(this.buttonLeida);
            this.ewpanelMarcarLeido.Controls.Add(this.ewtablelayoutpanelValorarNoticia);
            this.ewpanelMarcarLeido.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelMarcarLeido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMarcarLeido.Location = new System.Drawing.Point(0, 482);
            this.ewpanelMarcarLeido.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelMarcarLeido.Name = "ewpanelMarcarLeido";
            this.ewpanelMarcarLeido.Size = new System.Drawing.Size(699, 50);
            this.ewpanelMarcarLeido.TabIndex = 1;
            // 
            // buttonRecordarMasTarde
            // 
            this.buttonRecordarMasTarde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRecordarMasTarde.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(126)))), ((int)(((byte)(69)))));
            this.buttonRecordarMasTarde.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRecordarMasTarde.ForeColor = System.Drawing.Color.White;
            this.buttonRecordarMasTarde.Location = new System.Drawing.Point(539, 11);
            this.buttonRecordarMasTarde.Margin = new System.Windows.Forms.Padding(0);
            this.buttonRecordarMasTarde.Name = "buttonRecordarMasTarde";
            this.buttonRecordarMasTarde.Size = new System.Drawing.Size(150, 30);
            this.buttonRecordarMasTarde.TabIndex = 2;
            this.buttonRecordarMasTarde.Text = "Recordar más tarde";
            this.buttonRecordarMasTarde.UseVisualStyleBackColor = false;
            // 
            // buttonLeida
            // 
            this.buttonLeida.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLeida.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.buttonLeida.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLeida.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(126)))), ((int)(((byte)(69)))));
            this.buttonLeida.Location = new System.Drawing.Point(386, 11);
            this.buttonLeida.Margin = new System.Windows.Forms.Padding(0);
            this.buttonLeida.Name = "buttonLeida";
            this.buttonLeida.Size = new System.Drawing.Size(150, 30);
            this.buttonLeida.TabIndex = 3;
            this.buttonLeida.Text = "Marcar como leída";
            this.buttonLeida.UseVisualStyleBackColor = false;
            // 
            // ewtablelayoutpanelValorarNoticia
            // 
            this.ewtablelayoutpanelValorarNoticia.ColumnCount = 2;
            this.ewtablelayoutpanelValorarNoticia.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.ewtablelayoutpanelValorarNoticia.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ewtablelayoutpanelValorarNoticia.Controls.Add(this.ewpanelRate, 1, 0);
            this.ewtablelayoutpanelValorarNoticia.Controls.Add(this.ewpanelPregunta, 0, 0);
            this.ewtablelayoutpanelValorarNoticia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelValorarNoticia.Location = new System.Drawing.Point(-22, 9);
            this.ewtablelayoutpanelValorarNoticia.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelValorarNoticia.Name = "ewtablelayoutpanelValorarNoticia";
            this.ewtablelayoutpanelValorarNoticia.RowCount = 1;
            this.ewtablelayoutpanelValorarNoticia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelValorarNoticia.Size = new System.Drawing.Size(325, 35);
            this.ewtablelayoutpanelValorarNoticia.TabIndex = 1;
            // 
            // ewpanelRate
            // 
            this.ewpanelRate.Controls.Add(this.userRateNoticia);
            this.ewpanelRate.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRate.Location = new System.Drawing.Point(200, 0);
            this.ewpanelRate.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRate.Name = "ewpanelRate";
            this.ewpanelRate.Size = new System.Drawing.Size(130, 35);
            this.ewpanelRate.TabIndex = 1;
            // 
            // userRateNoticia
            // 
            this.userRateNoticia.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.userRateNoticia.Location = new System.Drawing.Point(2, 4);
            this.userRateNoticia.Margin = new System.Windows.Forms.Padding(0);
            this.userRateNoticia.Name = "userRateNoticia";
            this.userRateNoticia.Size = new System.Drawing.Size(119, 27);
            this.userRateNoticia.TabIndex = 0;
            // 
            // ewpanelPregunta
            // 
            this.ewpanelPregunta.Controls.Add(this.ewlabelPregunta);
            this.ewpanelPregunta.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPregunta.Location = new System.Drawing.Point(0, 0);
            this.ewpanelPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPregunta.Name = "ewpanelPregunta";
            this.ewpanelPregunta.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ewpanelPregunta.Size = new System.Drawing.Size(200, 35);
            this.ewpanelPregunta.TabIndex = 0;
            // 
            // ewlabelPregunta
            // 
            this.ewlabelPregunta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPregunta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelPregunta.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabelPregunta.Location = new System.Drawing.Point(30, 7);
            this.ewlabelPregunta.Name = "ewlabelPregunta";
            this.ewlabelPregunta.Size = new System.Drawing.Size(170, 21);
            this.ewlabelPregunta.TabIndex = 0;
            this.ewlabelPregunta.Text = "¿Te ha resultado útil?";
            this.ewlabelPregunta.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewPanelBolitas
            // 
            this.ewPanelBolitas.Controls.Add(this.ewFlowLayoutPasos);
            this.ewPanelBolitas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBolitas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBolitas.Location = new System.Drawing.Point(0, 447);
            this.ewPanelBolitas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBolitas.Name = "ewPanelBolitas";
            this.ewPanelBolitas.Size = new System.Drawing.Size(699, 35);
            this.ewPanelBolitas.TabIndex = 3;
            // 
            // ewFlowLayoutPasos
            // 
            this.ewFlowLayoutPasos.Location = new System.Drawing.Point(334, 9);
            this.ewFlowLayoutPasos.Name = "ewFlowLayoutPasos";
            this.ewFlowLayoutPasos.Size = new System.Drawing.Size(21, 23);
            this.ewFlowLayoutPasos.TabIndex = 7;
            // 
            // UserControlWalktrhoughsNoticia
            // 
            this._Size = new System.Drawing.Size(699, 532);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "UserControlWalktrhoughsNoticia";
            this.Size = new System.Drawing.Size(699, 532);
            this.tableLayoutPanel.ResumeLayout(false);
            this.ewpanelMarcarLeido.ResumeLayout(false);
            this.ewtablelayoutpanelValorarNoticia.ResumeLayout(false);
            this.ewpanelRate.ResumeLayout(false);
            this.ewpanelPregunta.ResumeLayout(false);
            this.ewPanelBolitas.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
