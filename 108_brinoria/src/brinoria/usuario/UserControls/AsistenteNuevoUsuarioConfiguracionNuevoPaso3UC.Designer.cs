namespace brinoria.usuario.UserControls
{
    partial class AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC));
            this.lblTitulo = new brinoria.objetos.ewlabel();
            this.lblDefinion = new brinoria.objetos.ewlabel();
            this.lblDefinicionCopiar = new brinoria.objetos.ewlabel();
            this.rbCopiarAccesos = new brinoria.objetos.ewradiobutton();
            this.rbDefinirAccesos = new brinoria.objetos.ewradiobutton();
            this.lblDefinicionPersonalizados = new brinoria.objetos.ewlabel();
            this.cmbUsuario = new brinoria.txtbox.UserControls.txtUsuario();
            this._oArbolAccesos = new brinoria.usuario.UserControls.ArbolAccesosUC();
            this.panelArbol = new brinoria.objetos.ewpanel();
            this.panelArbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new System.Drawing.Point(3, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(514, 32);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Definir accesos para el usuario XXXXXXXXXXXX";
            // 
            // lblDefinion
            // 
            this.lblDefinion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefinion.AutoSize = true;
            this.lblDefinion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinion.Location = new System.Drawing.Point(6, 46);
            this.lblDefinion.Name = "lblDefinion";
            this.lblDefinion.Size = new System.Drawing.Size(227, 17);
            this.lblDefinion.TabIndex = 1;
            this.lblDefinion.Text = "Define los accesos del nuevo usuario:";
            // 
            // lblDefinicionCopiar
            // 
            this.lblDefinicionCopiar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefinicionCopiar.AutoSize = true;
            this.lblDefinicionCopiar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinicionCopiar.Location = new System.Drawing.Point(61, 106);
            this.lblDefinicionCopiar.Name = "lblDefinicionCopiar";
            this.lblDefinicionCopiar.Size = new System.Drawing.Size(544, 17);
            this.lblDefinicionCopiar.TabIndex = 4;
            this.lblDefinicionCopiar.Text = "El nuevo usuario tendrá los mismos accesos que el usuario seleccionado en el desp" +
    "legable.";
            // 
            // rbCopiarAccesos
            // 
            this.rbCopiarAccesos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbCopiarAccesos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbCopiarAccesos.AutoSize = true;
            this.rbCopiarAccesos.Checked = true;
            this.rbCopiarAccesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbCopiarAccesos.Location = new System.Drawing.Point(46, 75);
            this.rbCopiarAccesos.Name = "rbCopiarAccesos";
            this.rbCopiarAccesos.Size = new System.Drawing.Size(272, 21);
            this.rbCopiarAccesos.TabIndex = 2;
            this.rbCopiarAccesos.TabStop = true;
            this.rbCopiarAccesos.Text = "Tener los mismos accesos que el usuario: ";
            this.rbCopiarAccesos.UseVisualStyleBackColor = true;
            // 
            // rbDefinirAccesos
            // 
            this.rbDefinirAccesos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.rbDefinirAccesos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.rbDefinirAccesos.AutoSize = true;
            this.rbDefinirAccesos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.rbDefinirAccesos.Location = new System.Drawing.Point(46, 130);
            this.rbDefinirAccesos.Name = "rbDefinirAccesos";
            this.rbDefinirAccesos.Size = new System.Drawing.Size(166, 21);
            this.rbDefinirAccesos.TabIndex = 5;
            this.rbDefinirAccesos.Text = "Accesos personalizados";
            this.rbDefinirAccesos.UseVisualStyleBackColor = true;
            // 
            // lblDefinicionPersonalizados
            // 
            this.lblDefinicionPersonalizados._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefinicionPersonalizados.AutoSize = true;
            this.lblDefinicionPersonalizados.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinicionPersonalizados.Location = new System.Drawing.Point(61, 154);
            this.lblDefinicionPersonalizados.Name = "lblDefinicionPersonalizados";
            this.lblDefinicionPersonalizados.Size = new System.Drawing.Size(635, 34);
            this.lblDefinicionPersonalizados.TabIndex = 6;
            this.lblDefinicionPersonalizados.Text = "Configura los permisos del usuario usando las diferentes opciones que tienes dispo" +
    "nibles pulsando botón \r\nderecho en cada nodo:";
            // 
            // cmbUsuario
            // 
            this.cmbUsuario._Alto_Despleg_Combo = 106;
            this.cmbUsuario._Ancho_Despleg_Combo = 222;
            this.cmbUsuario._AnchoCombo = 0;
            this.cmbUsuario._Autoload_Mante_FirstValue = false;
            this.cmbUsuario._CaracterAncho = ' ';
            this.cmbUsuario._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbUsuario._ColumnasMultiLine")));
            this.cmbUsuario._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbUsuario._CrearManteSiCodigoNoExiste = true;
            this.cmbUsuario._DescripcionError = "";
            this.cmbUsuario._DescripcionOpcional = null;
            this.cmbUsuario._EditMode = false;
            this.cmbUsuario._Esconder_Label = true;
            this.cmbUsuario._EsOpcionalConfigUser = false;
            this.cmbUsuario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbUsuario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbUsuario._ListaTodosCodigos")));
            this.cmbUsuario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbUsuario._Mostrar_Browser = false;
            this.cmbUsuario._Mostrar_Mante = false;
            this.cmbUsuario._Mostrar_Mensaje = true;
            this.cmbUsuario._NewBrand = false;
            this.cmbUsuario._PermitirConfigUser = true;
            this.cmbUsuario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbUsuario._SoloSupervisor = false;
            this.cmbUsuario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbUsuario._UsuarioPermiteConfigUser = false;
            this.cmbUsuario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbUsuario.Location = new System.Drawing.Point(318, 73);
            this.cmbUsuario.Margin = new System.Windows.Forms.Padding(2);
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new System.Drawing.Size(222, 25);
            this.cmbUsuario.TabIndex = 3;
            // 
            // _oArbolAccesos
            // 
            this._oArbolAccesos.BackColor = System.Drawing.Color.White;
            this._oArbolAccesos.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oArbolAccesos.Location = new System.Drawing.Point(0, 0);
            this._oArbolAccesos.Modo = brinoria.usuario.CentroUsuarios.ModoAgrupacion.Alta;
            this._oArbolAccesos.Name = "_oArbolAccesos";
            this._oArbolAccesos.SelectedNode = null;
            this._oArbolAccesos.SelectedNodoArbolAccesos = null;
            this._oArbolAccesos.Size = new System.Drawing.Size(514, 354);
            this._oArbolAccesos.TabIndex = 0;
            this._oArbolAccesos.TabStop = false;
            this._oArbolAccesos.Titulo = "Árbol de accesos";
            this._oArbolAccesos.UsuarioParaAlta = "";
            // 
            // panelArbol
            // 
            this.panelArbol.Controls.Add(this._oArbolAccesos);
            this.panelArbol.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.panelArbol.Location = new System.Drawing.Point(46, 200);
            this.panelArbol.Name = "panelArbol";
            this.panelArbol.Size = new System.Drawing.Size(514, 354);
            this.panelArbol.TabIndex = 11;
            // 
            // AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelArbol);
            this.Controls.Add(this.cmbUsuario);
            this.Controls.Add(this.lblDefinicionPersonalizados);
            this.Controls.Add(this.rbDefinirAccesos);
            this.Controls.Add(this.rbCopiarAccesos);
            this.Controls.Add(this.lblDefinicionCopiar);
            this.Controls.Add(this.lblDefinion);
            this.Controls.Add(this.lblTitulo);
            this.Name = "AsistenteNuevoUsuarioConfiguracionNuevoPaso3UC";
            this.Size = new System.Drawing.Size(725, 583);
            this.panelArbol.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewlabel lblTitulo;
        private brinoria.objetos.ewlabel lblDefinion;
        private brinoria.objetos.ewlabel lblDefinicionCopiar;
        private brinoria.objetos.ewradiobutton rbCopiarAccesos;
        private brinoria.objetos.ewradiobutton rbDefinirAccesos;
        private brinoria.objetos.ewlabel lblDefinicionPersonalizados;
        private ArbolAccesosUC _oArbolAccesos;
        private brinoria.txtbox.UserControls.txtUsuario cmbUsuario;
        private brinoria.objetos.ewpanel panelArbol;
    }
}
