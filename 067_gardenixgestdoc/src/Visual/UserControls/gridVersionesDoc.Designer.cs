namespace gardenix.gestdoc.Visual.UserControls
{
    partial class gridVersionesDoc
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

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewsplitcontainer1 = new brinoria.objetos.ewsplitcontainer();
            this.ewPanelTituloVersiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgVersionesDoc = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloObservVersion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtxtVersionObserv = new brinoria.objetos.ewtextbox();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).BeginInit();
            this.ewsplitcontainer1.Panel1.SuspendLayout();
            this.ewsplitcontainer1.Panel2.SuspendLayout();
            this.ewsplitcontainer1.SuspendLayout();
            this.ewPanelTituloVersiones.SuspendLayout();
            this.ewPanelTituloObservVersion.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewsplitcontainer1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(368, 328);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewsplitcontainer1
            // 
            this.ewsplitcontainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewsplitcontainer1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewsplitcontainer1.Location = new System.Drawing.Point(0, 0);
            this.ewsplitcontainer1.Margin = new System.Windows.Forms.Padding(0);
            this.ewsplitcontainer1.Name = "ewsplitcontainer1";
            this.ewsplitcontainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // ewsplitcontainer1.Panel1
            // 
            this.ewsplitcontainer1.Panel1.Controls.Add(this.ewPanelTituloVersiones);
            this.ewsplitcontainer1.Panel1.Controls.Add(this.mtgVersionesDoc);
            // 
            // ewsplitcontainer1.Panel2
            // 
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewPanelTituloObservVersion);
            this.ewsplitcontainer1.Panel2.Controls.Add(this.ewtxtVersionObserv);
            this.ewsplitcontainer1.Panel2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewsplitcontainer1.Size = new System.Drawing.Size(368, 328);
            this.ewsplitcontainer1.SplitterDistance = 164;
            this.ewsplitcontainer1.TabIndex = 30;
            // 
            // ewPanelTituloVersiones
            // 
            // 
            // ewPanelTituloVersiones._Panel
            // 
            this.ewPanelTituloVersiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVersiones._Panel.Name = "_Panel";
            this.ewPanelTituloVersiones._Panel.Size = new System.Drawing.Size(200, 153);
            this.ewPanelTituloVersiones._Panel.TabIndex = 1;
            this.ewPanelTituloVersiones._Titulo = "Versiones del documento";
            this.ewPanelTituloVersiones.AllowDrop = true;
            this.ewPanelTituloVersiones.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloVersiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloVersiones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloVersiones.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloVersiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloVersiones.Name = "ewPanelTituloVersiones";
            this.ewPanelTituloVersiones.Size = new System.Drawing.Size(367, 30);
            this.ewPanelTituloVersiones.TabIndex = 30;
            // 
            // mtgVersionesDoc
            // 
            this.mtgVersionesDoc._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgVersionesDoc._Anadir_Text = "Añadir";
            this.mtgVersionesDoc._Anadir_Tooltip = "";
            this.mtgVersionesDoc._Anadir_Visible = false;
            this.mtgVersionesDoc._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgVersionesDoc._Borrar_Text = "Borrar ";
            this.mtgVersionesDoc._Borrar_Tooltip = "Borrar versión de documento";
            this.mtgVersionesDoc._Borrar_Visible = false;
            this.mtgVersionesDoc._CurrentCel = null;
            this.mtgVersionesDoc._Insertar_Text = "Insertar";
            this.mtgVersionesDoc._Insertar_Tooltip = "";
            this.mtgVersionesDoc._InsertarConIntro = true;
            this.mtgVersionesDoc._ManteTRel = null;
            this.mtgVersionesDoc._MostrarBrowMante = false;
            this.mtgVersionesDoc._ReadOnly = false;
            this.mtgVersionesDoc._RecuadroVisible = false;
            this.mtgVersionesDoc._Tactil = false;
            this.mtgVersionesDoc._Texto_Borrar_Registro = "¿ Desea eliminar la versión seleccionada ?";
            this.mtgVersionesDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgVersionesDoc.Location = new System.Drawing.Point(0, 30);
            this.mtgVersionesDoc.Name = "mtgVersionesDoc";
            this.mtgVersionesDoc.Size = new System.Drawing.Size(367, 131);
            this.mtgVersionesDoc.TabIndex = 1;
            // 
            // ewPanelTituloObservVersion
            // 
            // 
            // ewPanelTituloObservVersion._Panel
            // 
            this.ewPanelTituloObservVersion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservVersion._Panel.Name = "_Panel";
            this.ewPanelTituloObservVersion._Panel.Size = new System.Drawing.Size(737, 42);
            this.ewPanelTituloObservVersion._Panel.TabIndex = 1;
            this.ewPanelTituloObservVersion._Titulo = "Observaciones de la versión del documento";
            this.ewPanelTituloObservVersion.AllowDrop = true;
            this.ewPanelTituloObservVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloObservVersion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloObservVersion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloObservVersion.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloObservVersion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloObservVersion.Name = "ewPanelTituloObservVersion";
            this.ewPanelTituloObservVersion.Size = new System.Drawing.Size(367, 30);
            this.ewPanelTituloObservVersion.TabIndex = 31;
            // 
            // ewtxtVersionObserv
            // 
            this.ewtxtVersionObserv._CanChangeStyle = false;
            this.ewtxtVersionObserv._NoMostrarTecladoTactil = false;
            this.ewtxtVersionObserv._PasswordChar = '\0';
            this.ewtxtVersionObserv._SoloNumeros = false;
            this.ewtxtVersionObserv._Tactil_Teclat_Numeric = false;
            this.ewtxtVersionObserv._Tooltip = "";
            this.ewtxtVersionObserv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtxtVersionObserv.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtVersionObserv.Location = new System.Drawing.Point(5, 30);
            this.ewtxtVersionObserv.Multiline = true;
            this.ewtxtVersionObserv.Name = "ewtxtVersionObserv";
            this.ewtxtVersionObserv.ReadOnly = true;
            this.ewtxtVersionObserv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ewtxtVersionObserv.Size = new System.Drawing.Size(357, 125);
            this.ewtxtVersionObserv.TabIndex = 0;
            // 
            // gridVersionesDoc
            // 
            this.Controls.Add(this.ewpanel1);
            this.Name = "gridVersionesDoc";
            this.Size = new System.Drawing.Size(368, 328);
            this.ewpanel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel1.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.ResumeLayout(false);
            this.ewsplitcontainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewsplitcontainer1)).EndInit();
            this.ewsplitcontainer1.ResumeLayout(false);
            this.ewPanelTituloVersiones.ResumeLayout(false);
            this.ewPanelTituloObservVersion.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewsplitcontainer ewsplitcontainer1;
        private brinoria.objetos.UserControls.Mantegrid mtgVersionesDoc;
        private brinoria.objetos.ewtextbox ewtxtVersionObserv;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloVersiones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloObservVersion;
    }
}
