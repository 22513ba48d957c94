namespace brinoria.tpv.Forms
{
    partial class frmArqueo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmArqueo));
            this.txtFecha = new brinoria.objetos.ewdatetime();
            this.ewtblPrincipal = new brinoria.objetos.ewtablelayoutpanel();
            this.btCalcular = new brinoria.objetos.ewbutton();
            this.ewImagen = new brinoria.objetos.ewImagen();
            this.gridCierreCaja = new brinoria.objetos.ewgrid();
            this.btObservaciones = new brinoria.objetos.ewbutton();
            this.btArqueoCaja = new brinoria.objetos.ewbutton();
            this.txtImporteRetirado = new brinoria.objetos.txtImporte();
            this.txtImporteTecleado = new brinoria.objetos.txtImporte();
            this.txtImporteReposicion = new brinoria.objetos.txtImporte();
            this.txtCaja = new brinoria.txtbox.UserControls.txtCajasTpv();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.ewCmbTipoArqueo = new brinoria.objetos.ewcombobox();
            ((System.ComponentModel.ISupportInitialize)(this.gridCierreCaja)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFecha
            // 
            this.txtFecha.CalendarFont = new System.Drawing.Font("Segoe UI", 11F);
            resources.ApplyResources(this.txtFecha, "txtFecha");
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtFecha.Name = "txtFecha";
            // 
            // ewtblPrincipal
            // 
            resources.ApplyResources(this.ewtblPrincipal, "ewtblPrincipal");
            this.ewtblPrincipal.Name = "ewtblPrincipal";
            // 
            // btCalcular
            // 
            this.btCalcular.BackColor = System.Drawing.SystemColors.Control;
            this.btCalcular.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCalcular, "btCalcular");
            this.btCalcular.Name = "btCalcular";
            this.btCalcular.UseVisualStyleBackColor = false;
            // 
            // ewImagen
            // 
            resources.ApplyResources(this.ewImagen, "ewImagen");
            this.ewImagen.Image = global::brinoria.images.Properties.Resources.Casio_animado;
            this.ewImagen.Name = "ewImagen";
            this.ewImagen.TabStop = false;
            // 
            // gridCierreCaja
            // 
            this.gridCierreCaja.AllowUserToAddRows = false;
            this.gridCierreCaja.AllowUserToDeleteRows = false;
            this.gridCierreCaja.AllowUserToOrderColumns = false;
            this.gridCierreCaja.AllowUserToResizeRows = false;
            this.gridCierreCaja.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.gridCierreCaja.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.gridCierreCaja, "gridCierreCaja");
            this.gridCierreCaja.GridColor = System.Drawing.Color.LightGray;
            this.gridCierreCaja.MultiSelect = false;
            this.gridCierreCaja.Name = "gridCierreCaja";
            this.gridCierreCaja.ReadOnly = true;
            this.gridCierreCaja.RowHeadersVisible = false;
            this.gridCierreCaja.RowHeadersWidth = 20;
            this.gridCierreCaja.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.ButtonFace;
            this.gridCierreCaja.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.gridCierreCaja.RowTemplate.Height = 21;
            this.gridCierreCaja.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCierreCaja.ShowCellToolTips = false;
            // 
            // btObservaciones
            // 
            this.btObservaciones.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btObservaciones, "btObservaciones");
            this.btObservaciones.Name = "btObservaciones";
            // 
            // btArqueoCaja
            // 
            this.btArqueoCaja.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btArqueoCaja, "btArqueoCaja");
            this.btArqueoCaja.Name = "btArqueoCaja";
            this.btArqueoCaja.UseVisualStyleBackColor = false;
            // 
            // txtImporteRetirado
            // 
            this.txtImporteRetirado.AllowDrop = false;
            this.txtImporteRetirado.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtImporteRetirado.DecimalPlaces = 2;
            this.txtImporteRetirado.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteRetirado.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteRetirado, "txtImporteRetirado");
            this.txtImporteRetirado.Name = "txtImporteRetirado";
            // 
            // txtImporteTecleado
            // 
            this.txtImporteTecleado.AllowDrop = false;
            this.txtImporteTecleado.DecimalPlaces = 2;
            this.txtImporteTecleado.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteTecleado.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteTecleado, "txtImporteTecleado");
            this.txtImporteTecleado.Name = "txtImporteTecleado";
            // 
            // txtImporteReposicion
            // 
            this.txtImporteReposicion.AllowDrop = false;
            this.txtImporteReposicion.DecimalPlaces = 2;
            this.txtImporteReposicion.Maximum = new decimal(new int[] {
            1661992959,
            1808227885,
            5,
            0});
            this.txtImporteReposicion.Minimum = new decimal(new int[] {
            1661992960,
            1808227885,
            5,
            -2147483648});
            resources.ApplyResources(this.txtImporteReposicion, "txtImporteReposicion");
            this.txtImporteReposicion.Name = "txtImporteReposicion";
            // 
            // txtCaja
            // 
            this.txtCaja._Codigo = "";
            this.txtCaja._ReadOnly = false;
            resources.ApplyResources(this.txtCaja, "txtCaja");
            this.txtCaja.Name = "txtCaja";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            // 
            // ewCmbTipoArqueo
            // 
            this.ewCmbTipoArqueo.DisplayMember = "Text";
            this.ewCmbTipoArqueo.DropDownHeight = 20;
            this.ewCmbTipoArqueo.FormattingEnabled = true;
            this.ewCmbTipoArqueo.Items.AddRange(new object[] {
            resources.GetString("ewCmbTipoArqueo.Items"),
            resources.GetString("ewCmbTipoArqueo.Items1"),
            resources.GetString("ewCmbTipoArqueo.Items2")});
            resources.ApplyResources(this.ewCmbTipoArqueo, "ewCmbTipoArqueo");
            this.ewCmbTipoArqueo.Name = "ewCmbTipoArqueo";
            // 
            // frmArqueo
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ewImagen);
            this.Controls.Add(this.txtFecha);
            this.Controls.Add(this.gridCierreCaja);
            this.Controls.Add(this.ewtblPrincipal);
            this.Controls.Add(this.btObservaciones);
            this.Controls.Add(this.txtCaja);
            this.Controls.Add(this.btArqueoCaja);
            this.Controls.Add(this.ewCmbTipoArqueo);
            this.Controls.Add(this.btCalcular);
            this.Controls.Add(this.txtImporteRetirado);
            this.Controls.Add(this.txtImporteTecleado);
            this.Controls.Add(this.txtImporteReposicion);
            this.Name = "frmArqueo";
            this._Listados = false;
            this.Load += new System.EventHandler(this.frmArqueo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridCierreCaja)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewdatetime txtFecha;
        private brinoria.objetos.ewbutton btArqueoCaja;
        private brinoria.objetos.txtImporte txtImporteRetirado;
        private brinoria.objetos.txtImporte txtImporteTecleado;
        private brinoria.objetos.txtImporte txtImporteReposicion;
        private brinoria.objetos.ewgrid gridCierreCaja;
        private brinoria.objetos.ewImagen ewImagen;
        private brinoria.txtbox.UserControls.txtCajasTpv txtCaja;
        private brinoria.objetos.ewtablelayoutpanel ewtblPrincipal;
        private brinoria.objetos.ewbutton btObservaciones;
        private brinoria.objetos.ewbutton btCalcular;
        private brinoria.objetos.ewcombobox ewCmbTipoArqueo;





    }
}
