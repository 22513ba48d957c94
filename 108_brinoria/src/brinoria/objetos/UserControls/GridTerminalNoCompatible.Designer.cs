namespace brinoria.objetos.UserControls
{
    partial class gridTerminalNoCompatible
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben 
        /// eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador. 
        /// No se puede modificar el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewPanelTituloTerminalNoCompatible = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgTerminalNoCompatible = new brinoria.objetos.UserControls.Mantegrid();
            this.ewInfoOrdNOCom = new brinoria.objetos.ewlabel();
            this.ewpanel1.SuspendLayout();
            this.ewPanelTituloTerminalNoCompatible.SuspendLayout();
            this._Mantegrid.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewPanelTituloTerminalNoCompatible);
            this.ewpanel1.Controls.Add(this.mtgTerminalNoCompatible);
            this.ewpanel1.Controls.Add(this.ewInfoOrdNOCom);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(368, 328);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewPanelTituloTerminalNoCompatible._Panel
            // 
            this.ewPanelTituloTerminalNoCompatible._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTerminalNoCompatible._Panel.Name = "_Panel";
            this.ewPanelTituloTerminalNoCompatible._Panel.Size = new System.Drawing.Size(200, 208);
            this.ewPanelTituloTerminalNoCompatible._Panel.TabIndex = 1;
            this.ewPanelTituloTerminalNoCompatible._Titulo = "Ordenadores no compatibles";
            // 
            // ewPanelTituloTerminalNoCompatible
            // 
            this.ewPanelTituloTerminalNoCompatible.AllowDrop = true;
            this.ewPanelTituloTerminalNoCompatible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTerminalNoCompatible.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTerminalNoCompatible.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTerminalNoCompatible.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTerminalNoCompatible.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTerminalNoCompatible.Name = "ewPanelTituloTerminalNoCompatible";
            this.ewPanelTituloTerminalNoCompatible.Size = new System.Drawing.Size(367, 30);
            this.ewPanelTituloTerminalNoCompatible.TabIndex = 29;
            // 
            // mtgTerminalNoCompatible
            // 
            this.mtgTerminalNoCompatible._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgTerminalNoCompatible._Anadir_Text = "Añadir";
            this.mtgTerminalNoCompatible._Anadir_Tooltip = "Añadir terminal";
            this.mtgTerminalNoCompatible._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgTerminalNoCompatible._Borrar_Text = "Borrar ";
            this.mtgTerminalNoCompatible._Borrar_Tooltip = "Borrar terminal";
            this.mtgTerminalNoCompatible._CurrentCel = null;
            this.mtgTerminalNoCompatible._Insertar_Text = "Insertar";
            this.mtgTerminalNoCompatible._Insertar_Tooltip = "";
            this.mtgTerminalNoCompatible._InsertarConIntro = true;
            this.mtgTerminalNoCompatible._ManteTRel = null;
            this.mtgTerminalNoCompatible._MostrarBrowMante = false;
            this.mtgTerminalNoCompatible._ReadOnly = false;
            this.mtgTerminalNoCompatible._RecuadroVisible = false;
            this.mtgTerminalNoCompatible._Tactil = false;
            this.mtgTerminalNoCompatible._Texto_Borrar_Registro = "¿ Desea eliminar el terminal seleccionado ?";
            this.mtgTerminalNoCompatible.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgTerminalNoCompatible.Location = new System.Drawing.Point(0, 5);
            this.mtgTerminalNoCompatible.Name = "mtgTerminalNoCompatible";
            this.mtgTerminalNoCompatible.TabIndex = 0;
            this.mtgTerminalNoCompatible.Visible = true;
            // 
            // ewInfoOrdNOCom
            // 
            this.ewInfoOrdNOCom._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInfoOrdNOCom.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInfoOrdNOCom.Location = new System.Drawing.Point(5, 860);
            this.ewInfoOrdNOCom.Name = "ewInfoOrdNOCom";
            this.ewInfoOrdNOCom.Size = new System.Drawing.Size(713, 39);
            this.ewInfoOrdNOCom.TabIndex = 1;
            // 
            // gridTerminalNoCompatible
            // 
            this._Mantegrid.Name = "gridTermNoComp";
            this.ewpanel1.ResumeLayout(false);
            this.ewPanelTituloTerminalNoCompatible.ResumeLayout(false);
            this._Mantegrid.ResumeLayout(false);

        }

        #endregion
        private ewpanel ewpanel1;
        private brinoria.objetos.UserControls.Mantegrid mtgTerminalNoCompatible;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloTerminalNoCompatible;
        private ewlabel ewInfoOrdNOCom;
    }
}
