// Written from the callers of frmSubfamilias: its controls, laid out as the family screen's
// (frmFamilias.Designer.cs).
namespace brinoria.articulo.Forms
{
    partial class frmSubfamilias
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
            this.ewlabelFamilia = new brinoria.objetos.ewlabel();
            this.txtFamilia = new brinoria.txtbox.UserControls.txtFamilia();
            this._oFlowPanel = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelApariencia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this._oSelApariencia = new brinoria.objetos.UserControls.SelectorApariencia();
            this.ewPanelPropiedades = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.configuracionTarifasAutomaticas = new brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas();
            this.tpDescuentos = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTituloDescuentos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDescuentos = new brinoria.objetos.UserControls.Mantegrid();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewTabModulos = new brinoria.objetos.ewtabcontrol();
            this.tpTpv = new System.Windows.Forms.TabPage();
            this.ewPanelTituloTPV = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelSelFichero = new brinoria.objetos.ewpanel();
            this.ewchkVetTpv = new brinoria.objetos.ewcheckbox();
            this.ewlblFoto = new brinoria.objetos.ewlabel();
            this.txtSelFichero1 = new brinoria.txtbox.UserControls.txtSelFichero();
            this.ewpanelImagen = new brinoria.objetos.ewpanel();
            this.imgArticuloItem1 = new brinoria.objetos.UserControls.imgArticuloItem();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oFlowPanel.SuspendLayout();
            this.tpDescuentos.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.ewTabModulos.SuspendLayout();
            this.tpTpv.SuspendLayout();
            this.ewPanelTituloTPV._Panel.SuspendLayout();
            this.ewPanelTituloTPV.SuspendLayout();
            this.ewpanelSelFichero.SuspendLayout();
            this.ewpanelImagen.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelFamilia
            // 
            this.ewlabelFamilia.AutoSize = true;
            this.ewlabelFamilia.Location = new System.Drawing.Point(18, 70);
            this.ewlabelFamilia.Name = "ewlabelFamilia";
            this.ewlabelFamilia.Text = "Familia:";
            // 
            // txtFamilia
            // 
            this.txtFamilia.Location = new System.Drawing.Point(88, 66);
            this.txtFamilia.Name = "txtFamilia";
            this.txtFamilia.Size = new System.Drawing.Size(400, 24);
            this.txtFamilia.TabIndex = 3;
            this.tabPageCodigoNombre.Controls.Add(this.ewlabelFamilia);
            this.tabPageCodigoNombre.Controls.Add(this.txtFamilia);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas.Controls.Add(this.tpDescuentos);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDescuentos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this._oFlowPanel);
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(0);
            this.tpGeneral.Text = "General";
            // 
            // _oFlowPanel
            // 
            this._oFlowPanel.Controls.Add(this.ewPanelApariencia);
            this._oFlowPanel.Controls.Add(this._oSelApariencia);
            this._oFlowPanel.Controls.Add(this.ewPanelPropiedades);
            this._oFlowPanel.Controls.Add(this.configuracionTarifasAutomaticas);
            this._oFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this._oFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            this._oFlowPanel.Name = "_oFlowPanel";
            this._oFlowPanel.TabIndex = 0;
            // 
            // ewPanelApariencia
            // 
            this.ewPanelApariencia._Titulo = "Apariencia";
            this.ewPanelApariencia.Name = "ewPanelApariencia";
            this.ewPanelApariencia.Size = new System.Drawing.Size(694, 32);
            this.ewPanelApariencia.TabIndex = 0;
            // 
            // _oSelApariencia
            // 
            this._oSelApariencia._FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this._oSelApariencia._Usar_Fichero = false;
            this._oSelApariencia.AutoSize = true;
            this._oSelApariencia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oSelApariencia.MaximumSize = new System.Drawing.Size(635, 0);
            this._oSelApariencia.Name = "_oSelApariencia";
            this._oSelApariencia.Size = new System.Drawing.Size(631, 69);
            this._oSelApariencia.TabIndex = 1;
            // 
            // ewPanelPropiedades
            // 
            this.ewPanelPropiedades._Titulo = "Propiedades";
            this.ewPanelPropiedades.Name = "ewPanelPropiedades";
            this.ewPanelPropiedades.Size = new System.Drawing.Size(694, 32);
            this.ewPanelPropiedades.TabIndex = 2;
            // 
            // configuracionTarifasAutomaticas
            // 
            this.configuracionTarifasAutomaticas.Margin = new System.Windows.Forms.Padding(0);
            this.configuracionTarifasAutomaticas.Name = "configuracionTarifasAutomaticas";
            this.configuracionTarifasAutomaticas.Size = new System.Drawing.Size(694, 106);
            this.configuracionTarifasAutomaticas.TabIndex = 3;
            // 
            // tpDescuentos
            // 
            this.tpDescuentos.BackColor = System.Drawing.SystemColors.Control;
            this.tpDescuentos.Controls.Add(this.ewtablelayoutpanel1);
            this.tpDescuentos.Name = "tpDescuentos";
            this.tpDescuentos.Padding = new System.Windows.Forms.Padding(3);
            this.tpDescuentos.TabIndex = 1;
            this.tpDescuentos.Text = "Descuentos";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.mtgDescuentos, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTituloDescuentos, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewPanelTituloDescuentos
            // 
            this.ewPanelTituloDescuentos._Titulo = "Descuentos";
            this.ewPanelTituloDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDescuentos.Name = "ewPanelTituloDescuentos";
            this.ewPanelTituloDescuentos.TabIndex = 0;
            // 
            // mtgDescuentos
            // 
            this.mtgDescuentos._Anadir_Text = "&Añadir";
            this.mtgDescuentos._Borrar_Text = "&Borrar";
            this.mtgDescuentos._Insertar_Text = "Insertar";
            this.mtgDescuentos._InsertarConIntro = true;
            this.mtgDescuentos._Texto_Borrar_Registro = "¿Seguro que desea borrar la línea seleccionada?";
            this.mtgDescuentos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgDescuentos.Name = "mtgDescuentos";
            this.mtgDescuentos.TabIndex = 1;
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewTabModulos);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Padding = new System.Windows.Forms.Padding(3);
            this.tpModulos.TabIndex = 2;
            this.tpModulos.Text = "Módulos";
            // 
            // ewTabModulos
            // 
            this.ewTabModulos.Controls.Add(this.tpTpv);
            this.ewTabModulos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabModulos.Name = "ewTabModulos";
            this.ewTabModulos.TabIndex = 0;
            // 
            // tpTpv
            // 
            this.tpTpv.BackColor = System.Drawing.SystemColors.Control;
            this.tpTpv.Controls.Add(this.ewPanelTituloTPV);
            this.tpTpv.Name = "tpTpv";
            this.tpTpv.Padding = new System.Windows.Forms.Padding(3);
            this.tpTpv.TabIndex = 0;
            this.tpTpv.Text = "Sage TPV Extra";
            // 
            // ewPanelTituloTPV
            // 
            this.ewPanelTituloTPV._Panel.Controls.Add(this.ewpanelImagen);
            this.ewPanelTituloTPV._Panel.Controls.Add(this.ewpanelSelFichero);
            this.ewPanelTituloTPV._Titulo = "TPV";
            this.ewPanelTituloTPV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTPV.Name = "ewPanelTituloTPV";
            this.ewPanelTituloTPV.TabIndex = 0;
            // 
            // ewpanelSelFichero
            // 
            this.ewpanelSelFichero.AutoSize = true;
            this.ewpanelSelFichero.Controls.Add(this.ewchkVetTpv);
            this.ewpanelSelFichero.Controls.Add(this.ewlblFoto);
            this.ewpanelSelFichero.Controls.Add(this.txtSelFichero1);
            this.ewpanelSelFichero.Location = new System.Drawing.Point(0, 30);
            this.ewpanelSelFichero.Name = "ewpanelSelFichero";
            this.ewpanelSelFichero.Size = new System.Drawing.Size(546, 36);
            this.ewpanelSelFichero.TabIndex = 0;
            // 
            // ewchkVetTpv
            // 
            this.ewchkVetTpv.AutoSize = true;
            this.ewchkVetTpv.Location = new System.Drawing.Point(3, 6);
            this.ewchkVetTpv.Name = "ewchkVetTpv";
            this.ewchkVetTpv.TabIndex = 0;
            this.ewchkVetTpv.Text = "Ver en TPV";
            // 
            // ewlblFoto
            // 
            this.ewlblFoto.AutoSize = true;
            this.ewlblFoto.Location = new System.Drawing.Point(136, 7);
            this.ewlblFoto.Name = "ewlblFoto";
            this.ewlblFoto.TabIndex = 1;
            this.ewlblFoto.Text = "Foto:";
            // 
            // txtSelFichero1
            // 
            this.txtSelFichero1._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
            this.txtSelFichero1._TipoDialog = brinoria.txtbox.UserControls.txtSelFichero.eTiposDialog.Open;
            this.txtSelFichero1.Location = new System.Drawing.Point(182, 4);
            this.txtSelFichero1.Name = "txtSelFichero1";
            this.txtSelFichero1.Size = new System.Drawing.Size(358, 26);
            this.txtSelFichero1.TabIndex = 2;
            // 
            // ewpanelImagen
            // 
            this.ewpanelImagen.Controls.Add(this.imgArticuloItem1);
            this.ewpanelImagen.Location = new System.Drawing.Point(3, 71);
            this.ewpanelImagen.Name = "ewpanelImagen";
            this.ewpanelImagen.Size = new System.Drawing.Size(230, 230);
            this.ewpanelImagen.TabIndex = 1;
            // 
            // imgArticuloItem1
            // 
            this.imgArticuloItem1._Alto = 230;
            this.imgArticuloItem1._Ancho = 230;
            this.imgArticuloItem1._AutoLoad = true;
            this.imgArticuloItem1._SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgArticuloItem1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imgArticuloItem1.Name = "imgArticuloItem1";
            this.imgArticuloItem1.TabIndex = 0;
            // 
            // frmSubfamilias
            // 
            this.Name = "frmSubfamilias";
            this.Text = "Subfamilias";
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oFlowPanel.ResumeLayout(false);
            this._oFlowPanel.PerformLayout();
            this.tpDescuentos.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.ewTabModulos.ResumeLayout(false);
            this.tpTpv.ResumeLayout(false);
            this.ewPanelTituloTPV._Panel.ResumeLayout(false);
            this.ewPanelTituloTPV.ResumeLayout(false);
            this.ewpanelSelFichero.ResumeLayout(false);
            this.ewpanelSelFichero.PerformLayout();
            this.ewpanelImagen.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelFamilia;
        private brinoria.txtbox.UserControls.txtFamilia txtFamilia;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowPanel;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelApariencia;
        private brinoria.objetos.UserControls.SelectorApariencia _oSelApariencia;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPropiedades;
        private brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas configuracionTarifasAutomaticas;
        private System.Windows.Forms.TabPage tpDescuentos;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDescuentos;
        private brinoria.objetos.UserControls.Mantegrid mtgDescuentos;
        private System.Windows.Forms.TabPage tpModulos;
        private brinoria.objetos.ewtabcontrol ewTabModulos;
        private System.Windows.Forms.TabPage tpTpv;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTPV;
        private brinoria.objetos.ewpanel ewpanelSelFichero;
        private brinoria.objetos.ewcheckbox ewchkVetTpv;
        private brinoria.objetos.ewlabel ewlblFoto;
        private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero1;
        private brinoria.objetos.ewpanel ewpanelImagen;
        private brinoria.objetos.UserControls.imgArticuloItem imgArticuloItem1;
    }
}
