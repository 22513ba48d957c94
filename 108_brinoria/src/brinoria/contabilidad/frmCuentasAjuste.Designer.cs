namespace brinoria.contabilidad
{
    partial class frmCuentasAjuste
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasAjuste));
            this.mantegridAjuste = new brinoria.objetos.UserControls.Mantegrid();
            this.ewcmbFiltro = new brinoria.objetos.ewcombobox();
            this.ewPanelTituloFiltros = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloAjuste = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFilros = new brinoria.objetos.ewpanel();
            this.mantegridFiltros = new brinoria.objetos.UserControls.Mantegrid();
            brinoria.objetos.ewlabel lblAsignadas = new brinoria.objetos.ewlabel();
            brinoria.objetos.ewpanel ewpanelAjuste = new brinoria.objetos.ewpanel();
            brinoria.objetos.ewlabel ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ewpanelAjuste.SuspendLayout();
            this.ewPanelTituloFiltros.SuspendLayout();
            this.ewPanelTituloAjuste.SuspendLayout();
            this.ewpanelFilros.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(735, 650);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(244, 469);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(609, 651);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblAsignadas
            // 
            lblAsignadas.AutoSize = true;
            lblAsignadas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            lblAsignadas.Location = new System.Drawing.Point(4, 186);
            lblAsignadas.Name = "lblAsignadas";
            lblAsignadas.Size = new System.Drawing.Size(54, 17);
            lblAsignadas.TabIndex = 6;
            lblAsignadas.Text = "Cuentas";
            //
            // ewpanelAjuste
            // 
            ewpanelAjuste.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            ewpanelAjuste.Controls.Add(this.mantegridAjuste);
            ewpanelAjuste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelAjuste.Location = new System.Drawing.Point(13, 298);
            ewpanelAjuste.Name = "ewpanelAjuste";
            ewpanelAjuste.Size = new System.Drawing.Size(845, 349);
            ewpanelAjuste.TabIndex = 10;
            // 
            // mantegridAjuste
            // 
            this.mantegridAjuste._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridAjuste._Anadir_Text = "Añadir";
            this.mantegridAjuste._Anadir_Tooltip = "";
            this.mantegridAjuste._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridAjuste._Borrar_Text = "Borrar";
            this.mantegridAjuste._Borrar_Tooltip = "";
            this.mantegridAjuste._CurrentCel = null;
            this.mantegridAjuste._Insertar_Text = "Insertar";
            this.mantegridAjuste._Insertar_Tooltip = "";
            this.mantegridAjuste._InsertarConIntro = true;
            this.mantegridAjuste._ManteTRel = null;
            this.mantegridAjuste._MostrarBrowMante = false;
            this.mantegridAjuste._ReadOnly = false;
            this.mantegridAjuste._RecuadroVisible = true;
            this.mantegridAjuste._Tactil = false;
            this.mantegridAjuste._Texto_Borrar_Registro = "";
            this.mantegridAjuste.Location = new System.Drawing.Point(5, 10);
            this.mantegridAjuste.Name = "mantegridAjuste";
            this.mantegridAjuste.Size = new System.Drawing.Size(834, 334);
            this.mantegridAjuste.TabIndex = 2;
            // 
            // ewcmbFiltro
            // 
            this.ewcmbFiltro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbFiltro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.ewcmbFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcmbFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewcmbFiltro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcmbFiltro.FormattingEnabled = true;
            this.ewcmbFiltro.Location = new System.Drawing.Point(77, 184);
            this.ewcmbFiltro.Name = "ewcmbFiltro";
            this.ewcmbFiltro.Size = new System.Drawing.Size(121, 24);
            this.ewcmbFiltro.TabIndex = 5;
            this.ewcmbFiltro.SelectedIndexChanged += new System.EventHandler(this.ewcombobox1_SelectedIndexChanged);
            // 
            // ewPanelTituloFiltros
            // 
            this.ewPanelTituloFiltros._Panel.AllowDrop = true;
            this.ewPanelTituloFiltros._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloFiltros._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltros._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFiltros._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloFiltros._Panel.Name = "_Panel";
            this.ewPanelTituloFiltros._Panel.Size = new System.Drawing.Size(847, 32);
            this.ewPanelTituloFiltros._Panel.TabIndex = 1;
            this.ewPanelTituloFiltros._Titulo = "Filtros";
            this.ewPanelTituloFiltros.AllowDrop = true;
            this.ewPanelTituloFiltros.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFiltros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFiltros.Location = new System.Drawing.Point(13, 4);
            this.ewPanelTituloFiltros.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFiltros.Name = "ewPanelTituloFiltros";
            this.ewPanelTituloFiltros.Size = new System.Drawing.Size(847, 32);
            this.ewPanelTituloFiltros.TabIndex = 11;
            // 
            // ewPanelTituloAjuste
            // 
            this.ewPanelTituloAjuste._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAjuste._Panel.Name = "_Panel";
            this.ewPanelTituloAjuste._Panel.Size = new System.Drawing.Size(200, 29);
            this.ewPanelTituloAjuste._Panel.TabIndex = 1;
            this.ewPanelTituloAjuste._Titulo = "Cuentas ajuste";
            this.ewPanelTituloAjuste.AllowDrop = true;
            this.ewPanelTituloAjuste.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAjuste.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAjuste.Location = new System.Drawing.Point(13, 272);
            this.ewPanelTituloAjuste.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAjuste.Name = "ewPanelTituloAjuste";
            this.ewPanelTituloAjuste.Size = new System.Drawing.Size(848, 35);
            this.ewPanelTituloAjuste.TabIndex = 12;
            // 
            // ewpanelFilros
            // 
            this.ewpanelFilros.Controls.Add(this.mantegridFiltros);
            this.ewpanelFilros.Controls.Add(this.ewcmbFiltro);
            this.ewpanelFilros.Controls.Add(lblAsignadas);
            this.ewpanelFilros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFilros.Location = new System.Drawing.Point(13, 61);
            this.ewpanelFilros.Name = "ewpanelFilros";
            this.ewpanelFilros.Size = new System.Drawing.Size(842, 207);
            this.ewpanelFilros.TabIndex = 13;
            // 
            // mantegridFiltros
            // 
            this.mantegridFiltros._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridFiltros._Anadir_Text = "Añadir";
            this.mantegridFiltros._Anadir_Tooltip = "";
            this.mantegridFiltros._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridFiltros._Borrar_Text = "Borrar";
            this.mantegridFiltros._Borrar_Tooltip = "";
            this.mantegridFiltros._CurrentCel = null;
            this.mantegridFiltros._Insertar_Text = "Insertar";
            this.mantegridFiltros._Insertar_Tooltip = "";
            this.mantegridFiltros._InsertarConIntro = true;
            this.mantegridFiltros._ManteTRel = null;
            this.mantegridFiltros._MostrarBrowMante = false;
            this.mantegridFiltros._ReadOnly = false;
            this.mantegridFiltros._RecuadroVisible = true;
            this.mantegridFiltros._Tactil = false;
            this.mantegridFiltros._Texto_Borrar_Registro = "";
            this.mantegridFiltros.Location = new System.Drawing.Point(5, 2);
            this.mantegridFiltros.Name = "mantegridFiltros";
            this.mantegridFiltros.Size = new System.Drawing.Size(834, 176);
            this.mantegridFiltros.TabIndex = 13;
            this.mantegridFiltros._Row_Delete_Before += new brinoria.objetos.UserControls.Mantegrid._Row_Delete_Before_Handler(this.mantegridFiltros__Row_Delete_Before);
            // 
            // ewlabel1
            // 
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel1.Location = new System.Drawing.Point(16, 38);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new System.Drawing.Size(469, 17);
            ewlabel1.TabIndex = 16;
            ewlabel1.Text = "Introduce las cuentas de nivel 2 para filtrar en la columna de cuentas de ajuste.";
            // 
            // frmCuentasAjuste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 699);
            this.Controls.Add(ewlabel1);
            this.Controls.Add(ewpanelAjuste);
            this.Controls.Add(this.ewpanelFilros);
            this.Controls.Add(this.ewPanelTituloAjuste);
            this.Controls.Add(this.ewPanelTituloFiltros);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCuentasAjuste";
            this.Text = "Asignación cuentas ajuste grupo 8 y 9";
            this.Load += new System.EventHandler(this.frmCuentasAjuste_Load);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFiltros, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloAjuste, 0);
            this.Controls.SetChildIndex(this.ewpanelFilros, 0);
            this.Controls.SetChildIndex(ewpanelAjuste, 0);
            this.Controls.SetChildIndex(ewlabel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ewpanelAjuste.ResumeLayout(false);
            this.ewPanelTituloFiltros.ResumeLayout(false);
            this.ewPanelTituloAjuste.ResumeLayout(false);
            this.ewpanelFilros.ResumeLayout(false);
            this.ewpanelFilros.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private brinoria.objetos.ewcombobox ewcmbFiltro;
        private brinoria.objetos.UserControls.Mantegrid mantegridAjuste;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloFiltros;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAjuste;
        private brinoria.objetos.ewpanel ewpanelFilros;
        private brinoria.objetos.UserControls.Mantegrid mantegridFiltros;
    }
}
