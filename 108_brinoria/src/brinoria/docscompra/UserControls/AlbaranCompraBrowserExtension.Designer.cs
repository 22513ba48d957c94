namespace brinoria.docscompra.UserControls
{
    partial class AlbaranCompraBrowserExtension
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewlabelAlmacenNombre = new brinoria.objetos.ewlabel();
            this.ewlabelAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.lblAlmacenCodigo = new brinoria.objetos.ewlabel();
            this.ewlabelAgenciaNombre = new brinoria.objetos.ewlabel();
            this.ewlabelAgenciaCodigo = new brinoria.objetos.ewlabel();
            this.lblAgenciaNombre = new brinoria.objetos.ewlabel();
            this.lblAgenciaCodigo = new brinoria.objetos.ewlabel();
            this.lblAlmacenNombre = new brinoria.objetos.ewlabel();
            this.ewRecuadroFactura = new brinoria.objetos.ewRecuadro();
            this.ewbuttonVerFactura = new brinoria.objetos.ewbutton();
            this.ewlabelFactura = new brinoria.objetos.ewlabel();
            this.lblFactura = new brinoria.objetos.ewlabel();
            this.ewbuttonVerDocumento = new brinoria.objetos.ewbutton();
            this.ewlabelNumDocOrigen = new brinoria.objetos.ewlabel();
            this.lblNumeroDoc = new brinoria.objetos.ewlabel();
            this.ewRecuadroDocOrigen = new brinoria.objetos.ewRecuadro();
            this.ewlabelTipoDocOrigen = new brinoria.objetos.ewlabel();
            this.ewRecuadroAlmacen = new brinoria.objetos.ewRecuadro();
            this.ewRecuadroAgencia = new brinoria.objetos.ewRecuadro();
            this.ewRecuadroFactura.SuspendLayout();
            this.ewRecuadroDocOrigen.SuspendLayout();
            this.ewRecuadroAlmacen.SuspendLayout();
            this.ewRecuadroAgencia.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelAlmacenNombre
            // 
            this.ewlabelAlmacenNombre.AutoSize = true;
            this.ewlabelAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenNombre.Location = new System.Drawing.Point(66, 41);
            this.ewlabelAlmacenNombre.Name = "ewlabelAlmacenNombre";
            this.ewlabelAlmacenNombre.Size = new System.Drawing.Size(98, 15);
            this.ewlabelAlmacenNombre.TabIndex = 4;
            this.ewlabelAlmacenNombre.Text = "AlmacenNombre";
            // 
            // ewlabelAlmacenCodigo
            // 
            this.ewlabelAlmacenCodigo.AutoSize = true;
            this.ewlabelAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAlmacenCodigo.Location = new System.Drawing.Point(66, 20);
            this.ewlabelAlmacenCodigo.Name = "ewlabelAlmacenCodigo";
            this.ewlabelAlmacenCodigo.Size = new System.Drawing.Size(93, 15);
            this.ewlabelAlmacenCodigo.TabIndex = 3;
            this.ewlabelAlmacenCodigo.Text = "AlmacenCodigo";
            // 
            // lblAlmacenCodigo
            // 
            this.lblAlmacenCodigo.AutoSize = true;
            this.lblAlmacenCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenCodigo.Location = new System.Drawing.Point(6, 20);
            this.lblAlmacenCodigo.Name = "lblAlmacenCodigo";
            this.lblAlmacenCodigo.Size = new System.Drawing.Size(49, 15);
            this.lblAlmacenCodigo.TabIndex = 0;
            this.lblAlmacenCodigo.Text = "Código:";
            // 
            // ewlabelAgenciaNombre
            // 
            this.ewlabelAgenciaNombre.AutoSize = true;
            this.ewlabelAgenciaNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAgenciaNombre.Location = new System.Drawing.Point(66, 41);
            this.ewlabelAgenciaNombre.Name = "ewlabelAgenciaNombre";
            this.ewlabelAgenciaNombre.Size = new System.Drawing.Size(94, 15);
            this.ewlabelAgenciaNombre.TabIndex = 6;
            this.ewlabelAgenciaNombre.Text = "AgenciaNombre";
            // 
            // ewlabelAgenciaCodigo
            // 
            this.ewlabelAgenciaCodigo.AutoSize = true;
            this.ewlabelAgenciaCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelAgenciaCodigo.Location = new System.Drawing.Point(66, 20);
            this.ewlabelAgenciaCodigo.Name = "ewlabelAgenciaCodigo";
            this.ewlabelAgenciaCodigo.Size = new System.Drawing.Size(89, 15);
            this.ewlabelAgenciaCodigo.TabIndex = 5;
            this.ewlabelAgenciaCodigo.Text = "AgenciaCodigo";
            // 
            // lblAgenciaNombre
            // 
            this.lblAgenciaNombre.AutoSize = true;
            this.lblAgenciaNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAgenciaNombre.Location = new System.Drawing.Point(6, 41);
            this.lblAgenciaNombre.Name = "lblAgenciaNombre";
            this.lblAgenciaNombre.Size = new System.Drawing.Size(54, 15);
            this.lblAgenciaNombre.TabIndex = 1;
            this.lblAgenciaNombre.Text = "Nombre:";
            // 
            // lblAgenciaCodigo
            // 
            this.lblAgenciaCodigo.AutoSize = true;
            this.lblAgenciaCodigo.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAgenciaCodigo.Location = new System.Drawing.Point(6, 20);
            this.lblAgenciaCodigo.Name = "lblAgenciaCodigo";
            this.lblAgenciaCodigo.Size = new System.Drawing.Size(49, 15);
            this.lblAgenciaCodigo.TabIndex = 0;
            this.lblAgenciaCodigo.Text = "Código:";
            // 
            // lblAlmacenNombre
            // 
            this.lblAlmacenNombre.AutoSize = true;
            this.lblAlmacenNombre.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblAlmacenNombre.Location = new System.Drawing.Point(6, 41);
            this.lblAlmacenNombre.Name = "lblAlmacenNombre";
            this.lblAlmacenNombre.Size = new System.Drawing.Size(54, 15);
            this.lblAlmacenNombre.TabIndex = 1;
            this.lblAlmacenNombre.Text = "Nombre:";
            // 
            // ewRecuadroFactura
            // 
            this.ewRecuadroFactura.Controls.Add(this.ewbuttonVerFactura);
            this.ewRecuadroFactura.Controls.Add(this.ewlabelFactura);
            this.ewRecuadroFactura.Controls.Add(this.lblFactura);
            this.ewRecuadroFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroFactura.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroFactura.Location = new System.Drawing.Point(686, 0);
            this.ewRecuadroFactura.Name = "ewRecuadroFactura";
            this.ewRecuadroFactura.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroFactura.TabIndex = 7;
            this.ewRecuadroFactura.TabStop = false;
            this.ewRecuadroFactura.Text = "Factura";
            // 
            // ewbuttonVerFactura
            // 
            this.ewbuttonVerFactura._Tooltip = "";
            this.ewbuttonVerFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerFactura.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerFactura.Name = "ewbuttonVerFactura";
            this.ewbuttonVerFactura.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerFactura.TabIndex = 4;
            this.ewbuttonVerFactura.Text = "Ver factura";
            this.ewbuttonVerFactura.UseVisualStyleBackColor = true;
            this.ewbuttonVerFactura.Click += new System.EventHandler(this.ewbuttonVerFactura_Click);
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelFactura.Location = new System.Drawing.Point(66, 20);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(46, 15);
            this.ewlabelFactura.TabIndex = 2;
            this.ewlabelFactura.Text = "Factura";
            // 
            // lblFactura
            // 
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblFactura.Location = new System.Drawing.Point(6, 20);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(54, 15);
            this.lblFactura.TabIndex = 1;
            this.lblFactura.Text = "Número:";
            // 
            // ewbuttonVerDocumento
            // 
            this.ewbuttonVerDocumento._Tooltip = "";
            this.ewbuttonVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewbuttonVerDocumento.Location = new System.Drawing.Point(9, 64);
            this.ewbuttonVerDocumento.Name = "ewbuttonVerDocumento";
            this.ewbuttonVerDocumento.Size = new System.Drawing.Size(108, 26);
            this.ewbuttonVerDocumento.TabIndex = 3;
            this.ewbuttonVerDocumento.Text = "Ver documento";
            this.ewbuttonVerDocumento.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumento.Click += new System.EventHandler(this.ewbuttonVerDocumento_Click);
            // 
            // ewlabelNumDocOrigen
            // 
            this.ewlabelNumDocOrigen.AutoSize = true;
            this.ewlabelNumDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelNumDocOrigen.Location = new System.Drawing.Point(85, 41);
            this.ewlabelNumDocOrigen.Name = "ewlabelNumDocOrigen";
            this.ewlabelNumDocOrigen.Size = new System.Drawing.Size(91, 15);
            this.ewlabelNumDocOrigen.TabIndex = 2;
            this.ewlabelNumDocOrigen.Text = "NumDocOrigen";
            // 
            // lblNumeroDoc
            // 
            this.lblNumeroDoc.AutoSize = true;
            this.lblNumeroDoc.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.lblNumeroDoc.Location = new System.Drawing.Point(6, 41);
            this.lblNumeroDoc.Name = "lblNumeroDoc";
            this.lblNumeroDoc.Size = new System.Drawing.Size(73, 15);
            this.lblNumeroDoc.TabIndex = 1;
            this.lblNumeroDoc.Text = "Documento:";
            // 
            // ewRecuadroDocOrigen
            // 
            this.ewRecuadroDocOrigen.Controls.Add(this.ewbuttonVerDocumento);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelNumDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.lblNumeroDoc);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelTipoDocOrigen);
            this.ewRecuadroDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroDocOrigen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroDocOrigen.Location = new System.Drawing.Point(459, 0);
            this.ewRecuadroDocOrigen.Name = "ewRecuadroDocOrigen";
            this.ewRecuadroDocOrigen.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroDocOrigen.TabIndex = 6;
            this.ewRecuadroDocOrigen.TabStop = false;
            this.ewRecuadroDocOrigen.Text = "Documento origen";
            // 
            // ewlabelTipoDocOrigen
            // 
            this.ewlabelTipoDocOrigen.AutoSize = true;
            this.ewlabelTipoDocOrigen.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTipoDocOrigen.Location = new System.Drawing.Point(6, 20);
            this.ewlabelTipoDocOrigen.Name = "ewlabelTipoDocOrigen";
            this.ewlabelTipoDocOrigen.Size = new System.Drawing.Size(64, 15);
            this.ewlabelTipoDocOrigen.TabIndex = 0;
            this.ewlabelTipoDocOrigen.Text = "DocOrigen";
            // 
            // ewRecuadroAlmacen
            // 
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.ewlabelAlmacenCodigo);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenNombre);
            this.ewRecuadroAlmacen.Controls.Add(this.lblAlmacenCodigo);
            this.ewRecuadroAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroAlmacen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroAlmacen.Location = new System.Drawing.Point(5, 0);
            this.ewRecuadroAlmacen.Name = "ewRecuadroAlmacen";
            this.ewRecuadroAlmacen.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroAlmacen.TabIndex = 4;
            this.ewRecuadroAlmacen.TabStop = false;
            this.ewRecuadroAlmacen.Text = "Almacén";
            // 
            // ewRecuadroAgencia
            // 
            this.ewRecuadroAgencia.Controls.Add(this.ewlabelAgenciaNombre);
            this.ewRecuadroAgencia.Controls.Add(this.ewlabelAgenciaCodigo);
            this.ewRecuadroAgencia.Controls.Add(this.lblAgenciaNombre);
            this.ewRecuadroAgencia.Controls.Add(this.lblAgenciaCodigo);
            this.ewRecuadroAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRecuadroAgencia.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecuadroAgencia.Location = new System.Drawing.Point(232, 0);
            this.ewRecuadroAgencia.Name = "ewRecuadroAgencia";
            this.ewRecuadroAgencia.Size = new System.Drawing.Size(221, 97);
            this.ewRecuadroAgencia.TabIndex = 5;
            this.ewRecuadroAgencia.TabStop = false;
            this.ewRecuadroAgencia.Text = "Agencia";
            // 
            // AlbaranCompraBrowserExtension
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewRecuadroFactura);
            this.Controls.Add(this.ewRecuadroDocOrigen);
            this.Controls.Add(this.ewRecuadroAlmacen);
            this.Controls.Add(this.ewRecuadroAgencia);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "AlbaranCompraBrowserExtension";
            this.Size = new System.Drawing.Size(912, 103);
            this.Resize += new System.EventHandler(this.AlbaranCompraBrowserExtension_Resize);
            this.ewRecuadroFactura.ResumeLayout(false);
            this.ewRecuadroFactura.PerformLayout();
            this.ewRecuadroDocOrigen.ResumeLayout(false);
            this.ewRecuadroDocOrigen.PerformLayout();
            this.ewRecuadroAlmacen.ResumeLayout(false);
            this.ewRecuadroAlmacen.PerformLayout();
            this.ewRecuadroAgencia.ResumeLayout(false);
            this.ewRecuadroAgencia.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewlabel ewlabelAlmacenNombre;
        private brinoria.objetos.ewlabel ewlabelAlmacenCodigo;
        private brinoria.objetos.ewlabel lblAlmacenCodigo;
        private brinoria.objetos.ewlabel ewlabelAgenciaNombre;
        private brinoria.objetos.ewlabel ewlabelAgenciaCodigo;
        private brinoria.objetos.ewlabel lblAgenciaNombre;
        private brinoria.objetos.ewlabel lblAgenciaCodigo;
        private brinoria.objetos.ewlabel lblAlmacenNombre;
        private brinoria.objetos.ewRecuadro ewRecuadroFactura;
        private brinoria.objetos.ewbutton ewbuttonVerFactura;
        private brinoria.objetos.ewlabel ewlabelFactura;
        private brinoria.objetos.ewlabel lblFactura;
        private brinoria.objetos.ewbutton ewbuttonVerDocumento;
        private brinoria.objetos.ewlabel ewlabelNumDocOrigen;
        private brinoria.objetos.ewlabel lblNumeroDoc;
        private brinoria.objetos.ewRecuadro ewRecuadroDocOrigen;
        private brinoria.objetos.ewlabel ewlabelTipoDocOrigen;
        private brinoria.objetos.ewRecuadro ewRecuadroAlmacen;
        private brinoria.objetos.ewRecuadro ewRecuadroAgencia;
    }
}
