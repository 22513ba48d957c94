// Written from its callers: the controls that frmVentaSeries, frmVentaSeriesMontajes and
// frmServiceSeries use and set up in their own designer code.
namespace brinoria.serie.Forms
{
    partial class frmVentaSeriesBase
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.mantegrid1 = new brinoria.objetos.UserControls.Mantegrid();
            this.lblarticulo = new brinoria.objetos.ewlabel();
            this.lbldefinicion = new brinoria.objetos.ewlabel();
            this.lblunidades = new brinoria.objetos.ewlabel();
            this.lblpendientes = new brinoria.objetos.ewlabel();
            this.ewtxtboxArticulo = new brinoria.objetos.ewtextbox();
            this.ewtxtboxDefinicion = new brinoria.objetos.ewtextbox();
            this.ewchkCerrar = new brinoria.objetos.ewcheckbox();
            this.ewpicturebox1 = new brinoria.objetos.ewpicturebox();
            this.ewTxtUnidades1 = new brinoria.txtbox.ewTxtUnidades();
            this.ewTxtPendientes = new brinoria.txtbox.ewTxtUnidades();
            this._oPanelSerieIni = new brinoria.objetos.ewpanel();
            this.lblSerieIni = new brinoria.objetos.ewlabel();
            this.ewtxtserieini = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this._oPanelSerieFin = new brinoria.objetos.ewpanel();
            this.lblSerieFin = new brinoria.objetos.ewlabel();
            this.ewtxtseriefin = new brinoria.txtbox.UserControls.ewtxtcodlabel();
            this._btBrowSeries = new brinoria.botones.btBrowser();
            this._oFlowOperaciones = new System.Windows.Forms.FlowLayoutPanel();
            this.ewbtautomaticas = new brinoria.objetos.ewbutton();
            this.ewbtborrar = new brinoria.objetos.ewbutton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ewRecuadro1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).BeginInit();
            this._oPanelSerieIni.SuspendLayout();
            this._oPanelSerieFin.SuspendLayout();
            this._oFlowOperaciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro1.Controls.Add(this.mantegrid1);
            this.ewRecuadro1.Controls.Add(this.lblarticulo);
            this.ewRecuadro1.Controls.Add(this.lbldefinicion);
            this.ewRecuadro1.Controls.Add(this.lblpendientes);
            this.ewRecuadro1.Controls.Add(this.lblunidades);
            this.ewRecuadro1.Controls.Add(this.ewtxtboxArticulo);
            this.ewRecuadro1.Controls.Add(this.ewtxtboxDefinicion);
            this.ewRecuadro1.Controls.Add(this.ewchkCerrar);
            this.ewRecuadro1.Controls.Add(this.ewpicturebox1);
            this.ewRecuadro1.Controls.Add(this.ewTxtUnidades1);
            this.ewRecuadro1.Controls.Add(this.ewTxtPendientes);
            this.ewRecuadro1.Controls.Add(this._oPanelSerieFin);
            this.ewRecuadro1.Controls.Add(this._oPanelSerieIni);
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 6);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(956, 454);
            this.ewRecuadro1.TabIndex = 0;
            this.ewRecuadro1.TabStop = false;
            // 
            // lblarticulo
            // 
            this.lblarticulo.AutoSize = true;
            this.lblarticulo.Location = new System.Drawing.Point(12, 18);
            this.lblarticulo.Name = "lblarticulo";
            this.lblarticulo.Text = "Artículo";
            // 
            // ewtxtboxArticulo
            // 
            this.ewtxtboxArticulo.Location = new System.Drawing.Point(90, 15);
            this.ewtxtboxArticulo.Name = "ewtxtboxArticulo";
            this.ewtxtboxArticulo.Size = new System.Drawing.Size(140, 24);
            this.ewtxtboxArticulo.TabIndex = 1;
            // 
            // lblunidades
            // 
            this.lblunidades.AutoSize = true;
            this.lblunidades.Location = new System.Drawing.Point(390, 18);
            this.lblunidades.Name = "lblunidades";
            this.lblunidades.Text = "Unidades";
            // 
            // ewTxtUnidades1
            // 
            this.ewTxtUnidades1.Location = new System.Drawing.Point(460, 16);
            this.ewTxtUnidades1.Name = "ewTxtUnidades1";
            this.ewTxtUnidades1.Size = new System.Drawing.Size(80, 24);
            this.ewTxtUnidades1.TabIndex = 3;
            // 
            // lblpendientes
            // 
            this.lblpendientes.AutoSize = true;
            this.lblpendientes.Location = new System.Drawing.Point(560, 18);
            this.lblpendientes.Name = "lblpendientes";
            this.lblpendientes.Text = "Pendientes";
            // 
            // ewTxtPendientes
            // 
            this.ewTxtPendientes.Location = new System.Drawing.Point(650, 16);
            this.ewTxtPendientes.Name = "ewTxtPendientes";
            this.ewTxtPendientes.Size = new System.Drawing.Size(80, 24);
            this.ewTxtPendientes.TabIndex = 4;
            // 
            // lbldefinicion
            // 
            this.lbldefinicion.AutoSize = true;
            this.lbldefinicion.Location = new System.Drawing.Point(12, 50);
            this.lbldefinicion.Name = "lbldefinicion";
            this.lbldefinicion.Text = "Definición";
            // 
            // ewtxtboxDefinicion
            // 
            this.ewtxtboxDefinicion.Location = new System.Drawing.Point(90, 47);
            this.ewtxtboxDefinicion.Name = "ewtxtboxDefinicion";
            this.ewtxtboxDefinicion.Size = new System.Drawing.Size(640, 24);
            this.ewtxtboxDefinicion.TabIndex = 2;
            // 
            // ewpicturebox1
            // 
            this.ewpicturebox1.Location = new System.Drawing.Point(794, 15);
            this.ewpicturebox1.Name = "ewpicturebox1";
            this.ewpicturebox1.Size = new System.Drawing.Size(150, 80);
            this.ewpicturebox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ewpicturebox1.TabStop = false;
            // 
            // _oPanelSerieIni
            // 
            this._oPanelSerieIni.Controls.Add(this.lblSerieIni);
            this._oPanelSerieIni.Controls.Add(this.ewtxtserieini);
            this._oPanelSerieIni.Location = new System.Drawing.Point(6, 78);
            this._oPanelSerieIni.Name = "_oPanelSerieIni";
            this._oPanelSerieIni.Size = new System.Drawing.Size(380, 30);
            this._oPanelSerieIni.TabIndex = 5;
            // 
            // lblSerieIni
            // 
            this.lblSerieIni.AutoSize = true;
            this.lblSerieIni.Location = new System.Drawing.Point(6, 7);
            this.lblSerieIni.Name = "lblSerieIni";
            this.lblSerieIni.Text = "Serie &Inicial";
            // 
            // ewtxtserieini
            // 
            this.ewtxtserieini.Location = new System.Drawing.Point(110, 3);
            this.ewtxtserieini.Name = "ewtxtserieini";
            this.ewtxtserieini.Size = new System.Drawing.Size(260, 24);
            this.ewtxtserieini.TabIndex = 0;
            // 
            // _oPanelSerieFin
            // 
            this._oPanelSerieFin.Controls.Add(this.lblSerieFin);
            this._oPanelSerieFin.Controls.Add(this.ewtxtseriefin);
            this._oPanelSerieFin.Location = new System.Drawing.Point(392, 78);
            this._oPanelSerieFin.Name = "_oPanelSerieFin";
            this._oPanelSerieFin.Size = new System.Drawing.Size(380, 30);
            this._oPanelSerieFin.TabIndex = 6;
            // 
            // lblSerieFin
            // 
            this.lblSerieFin.AutoSize = true;
            this.lblSerieFin.Location = new System.Drawing.Point(6, 7);
            this.lblSerieFin.Name = "lblSerieFin";
            this.lblSerieFin.Text = "Serie Fi&nal";
            // 
            // ewtxtseriefin
            // 
            this.ewtxtseriefin.Location = new System.Drawing.Point(110, 3);
            this.ewtxtseriefin.Name = "ewtxtseriefin";
            this.ewtxtseriefin.Size = new System.Drawing.Size(260, 24);
            this.ewtxtseriefin.TabIndex = 0;
            // 
            // mantegrid1
            // 
            this.mantegrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegrid1.Location = new System.Drawing.Point(12, 132);
            this.mantegrid1.Name = "mantegrid1";
            this.mantegrid1.Size = new System.Drawing.Size(932, 290);
            this.mantegrid1.TabIndex = 7;
            // 
            // ewchkCerrar
            // 
            this.ewchkCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkCerrar.AutoSize = true;
            this.ewchkCerrar.Location = new System.Drawing.Point(12, 428);
            this.ewchkCerrar.Name = "ewchkCerrar";
            this.ewchkCerrar.TabIndex = 8;
            this.ewchkCerrar.Text = "Cerrar el formulario al completar las series";
            this.ewchkCerrar.UseVisualStyleBackColor = true;
            // 
            // _btBrowSeries
            // 
            this._btBrowSeries.Name = "_btBrowSeries";
            this._btBrowSeries.Size = new System.Drawing.Size(24, 24);
            this._btBrowSeries.Visible = false;
            // 
            // _oFlowOperaciones
            // 
            this._oFlowOperaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._oFlowOperaciones.Controls.Add(this.ewbtautomaticas);
            this._oFlowOperaciones.Location = new System.Drawing.Point(12, 466);
            this._oFlowOperaciones.Name = "_oFlowOperaciones";
            this._oFlowOperaciones.Size = new System.Drawing.Size(280, 56);
            this._oFlowOperaciones.TabIndex = 1;
            // 
            // ewbtautomaticas
            // 
            this.ewbtautomaticas.Name = "ewbtautomaticas";
            this.ewbtautomaticas.Size = new System.Drawing.Size(133, 50);
            this.ewbtautomaticas.TabIndex = 0;
            this.ewbtautomaticas.Text = "Automáticas";
            this.toolTip1.SetToolTip(this.ewbtautomaticas, "Rellena de forma automática las series.");
            this.ewbtautomaticas.UseVisualStyleBackColor = true;
            // 
            // ewbtborrar
            // 
            this.ewbtborrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewbtborrar.Location = new System.Drawing.Point(155, 466);
            this.ewbtborrar.Name = "ewbtborrar";
            this.ewbtborrar.Size = new System.Drawing.Size(133, 50);
            this.ewbtborrar.TabIndex = 2;
            this.ewbtborrar.Text = "Borrar";
            this.toolTip1.SetToolTip(this.ewbtborrar, "Elimina la línea seleccionada. Solo en caso de excedente de series");
            this.ewbtborrar.UseVisualStyleBackColor = true;
            // 
            // frmVentaSeriesBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(980, 530);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this._oFlowOperaciones);
            this.Controls.Add(this.ewbtborrar);
            this.Controls.Add(this._btBrowSeries);
            this.Name = "frmVentaSeriesBase";
            this.Text = "Selección de series";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewpicturebox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnidades1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPendientes)).EndInit();
            this._oPanelSerieIni.ResumeLayout(false);
            this._oPanelSerieIni.PerformLayout();
            this._oPanelSerieFin.ResumeLayout(false);
            this._oPanelSerieFin.PerformLayout();
            this._oFlowOperaciones.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected brinoria.objetos.ewRecuadro ewRecuadro1;
        protected brinoria.objetos.UserControls.Mantegrid mantegrid1;
        protected brinoria.objetos.ewlabel lblarticulo;
        protected brinoria.objetos.ewlabel lbldefinicion;
        protected brinoria.objetos.ewlabel lblunidades;
        protected brinoria.objetos.ewlabel lblpendientes;
        protected brinoria.objetos.ewtextbox ewtxtboxArticulo;
        protected brinoria.objetos.ewtextbox ewtxtboxDefinicion;
        protected brinoria.objetos.ewcheckbox ewchkCerrar;
        protected brinoria.objetos.ewpicturebox ewpicturebox1;
        protected brinoria.txtbox.ewTxtUnidades ewTxtUnidades1;
        protected brinoria.txtbox.ewTxtUnidades ewTxtPendientes;
        protected brinoria.objetos.ewpanel _oPanelSerieIni;
        protected brinoria.objetos.ewlabel lblSerieIni;
        protected brinoria.txtbox.UserControls.ewtxtcodlabel ewtxtserieini;
        protected brinoria.objetos.ewpanel _oPanelSerieFin;
        protected brinoria.objetos.ewlabel lblSerieFin;
        protected brinoria.txtbox.UserControls.ewtxtcodlabel ewtxtseriefin;
        protected brinoria.botones.btBrowser _btBrowSeries;
        protected System.Windows.Forms.FlowLayoutPanel _oFlowOperaciones;
        protected brinoria.objetos.ewbutton ewbtautomaticas;
        protected brinoria.objetos.ewbutton ewbtborrar;
        protected System.Windows.Forms.ToolTip toolTip1;
    }
}
