namespace brinoria.usuario.Forms
{
    partial class frmAddonsPostLogin
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private brinoria.objetos.ewpanel panelTodo;
        private brinoria.objetos.WebView webViewAyuda;
        private brinoria.objetos.ewbutton btnSalir;



        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTodo = new brinoria.objetos.ewpanel();
            this.webViewAyuda = new brinoria.objetos.WebView();
            this.btnSalir = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelTodo.SuspendLayout();
            this.SuspendLayout();
            // panelTodo
            // 
            this.panelTodo.BackColor = System.Drawing.Color.Black;
            this.panelTodo.Controls.Add(this.webViewAyuda);
            this.panelTodo.Controls.Add(this.btnSalir);
            this.panelTodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTodo.Location = new System.Drawing.Point(0, 0);
            this.panelTodo.Name = "panelTodo";
            this.panelTodo.Size = new System.Drawing.Size(750, 729);
            this.panelTodo.TabIndex = 2;
            // 
            // webViewAyuda
            // 
            this.webViewAyuda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.webViewAyuda.Location = new System.Drawing.Point(3, 0);
            this.webViewAyuda.Name = "webViewAyuda";
            this.webViewAyuda.Size = new System.Drawing.Size(747, 628);
            this.webViewAyuda.TabIndex = 3;
            // 
            // btnSalir
            // 
            this.btnSalir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btnSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btnSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btnSalir._Tooltip = "";
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnSalir.Location = new System.Drawing.Point(663, 677);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 40);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // frmAddonsPostLogin
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarAcronimo = false;
            this._MostrarAyudaF1 = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this._MostrarSufijo = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(750, 729);
            this.Controls.Add(this.panelTodo);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddonsPostLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelTodo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
