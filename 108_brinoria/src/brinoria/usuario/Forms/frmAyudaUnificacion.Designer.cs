namespace brinoria.usuario.Forms
{
    partial class frmAyudaUnificacion
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Código generado por el Diseñador de Windows Forms

        /// <summary> 
        /// Método necesario para admitir el Designer. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTodo = new brinoria.objetos.ewpanel();
            this.btnCuentaSageDespues = new brinoria.objetos.ewbutton();
            this.lblConfigurarCuentaSage = new brinoria.objetos.ewlabel();
            this.btnCuentaSage = new brinoria.objetos.ewbutton();
            this.webViewAyuda = new brinoria.objetos.WebView();
            this.btnSalir = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.panelTodo.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTodo
            // 
            this.panelTodo.BackColor = System.Drawing.Color.Black;
            this.panelTodo.Controls.Add(this.btnCuentaSageDespues);
            this.panelTodo.Controls.Add(this.lblConfigurarCuentaSage);
            this.panelTodo.Controls.Add(this.btnCuentaSage);
            this.panelTodo.Controls.Add(this.webViewAyuda);
            this.panelTodo.Controls.Add(this.btnSalir);
            this.panelTodo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTodo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelTodo.Location = new System.Drawing.Point(0, 0);
            this.panelTodo.Name = "panelTodo";
            this.panelTodo.Size = new System.Drawing.Size(750, 709);
            this.panelTodo.TabIndex = 2;
            // 
            // btnCuentaSageDespues
            // 
            this.btnCuentaSageDespues._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnCuentaSageDespues._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btnCuentaSageDespues._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCuentaSageDespues._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCuentaSageDespues._Tooltip = "";
            this.btnCuentaSageDespues.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCuentaSageDespues.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnCuentaSageDespues.Location = new System.Drawing.Point(380, 657);
            this.btnCuentaSageDespues.Name = "btnCuentaSageDespues";
            this.btnCuentaSageDespues.Size = new System.Drawing.Size(238, 40);
            this.btnCuentaSageDespues.TabIndex = 6;
            this.btnCuentaSageDespues.Text = "Usar Cuenta Sage más adelante";
            this.btnCuentaSageDespues.UseVisualStyleBackColor = true;
            this.btnCuentaSageDespues.Click += new System.EventHandler(this.btnCuentaSageDespues_Click);
            // 
            // lblConfigurarCuentaSage
            // 
            this.lblConfigurarCuentaSage._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblConfigurarCuentaSage._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.lblConfigurarCuentaSage.AutoSize = true;
            this.lblConfigurarCuentaSage.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurarCuentaSage.Location = new System.Drawing.Point(49, 622);
            this.lblConfigurarCuentaSage.Name = "lblConfigurarCuentaSage";
            this.lblConfigurarCuentaSage.Size = new System.Drawing.Size(644, 25);
            this.lblConfigurarCuentaSage.TabIndex = 5;
            this.lblConfigurarCuentaSage.Text = "Debes configurar tu Cuenta Sage, faltan X días para que sea obligatoria";
            // 
            // btnCuentaSage
            // 
            this.btnCuentaSage._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnCuentaSage._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btnCuentaSage._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnCuentaSage._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnCuentaSage._Tooltip = "";
            this.btnCuentaSage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCuentaSage.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnCuentaSage.Location = new System.Drawing.Point(136, 657);
            this.btnCuentaSage.Name = "btnCuentaSage";
            this.btnCuentaSage.Size = new System.Drawing.Size(238, 40);
            this.btnCuentaSage.TabIndex = 4;
            this.btnCuentaSage.Text = "Empezar a usar Cuenta Sage";
            this.btnCuentaSage.UseVisualStyleBackColor = true;
            this.btnCuentaSage.Click += new System.EventHandler(this.btnCuentaSage_Click);
            // 
            // webViewAyuda
            // 
            this.webViewAyuda.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.webViewAyuda.Location = new System.Drawing.Point(3, 0);
            this.webViewAyuda.Name = "webViewAyuda";
            this.webViewAyuda.Size = new System.Drawing.Size(747, 608);
            this.webViewAyuda.TabIndex = 3;
            // 
            // btnSalir
            // 
            this.btnSalir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btnSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnSalir._Tooltip = "";
            this.btnSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSalir.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.btnSalir.Location = new System.Drawing.Point(663, 657);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 40);
            this.btnSalir.TabIndex = 2;
            this.btnSalir.Text = "Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // frmAyudaUnificacion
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
            this.ClientSize = new System.Drawing.Size(750, 709);
            this.Controls.Add(this.panelTodo);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAyudaUnificacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.panelTodo.ResumeLayout(false);
            this.panelTodo.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private objetos.ewpanel panelTodo;
        private objetos.ewbutton btnSalir;
        private objetos.WebView webViewAyuda;
        private objetos.ewbutton btnCuentaSage;
        private objetos.ewlabel lblConfigurarCuentaSage;
        private objetos.ewbutton btnCuentaSageDespues;
    }
}
