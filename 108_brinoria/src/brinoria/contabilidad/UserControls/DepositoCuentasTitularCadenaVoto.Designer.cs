namespace brinoria.contabilidad.UserControls
{
    partial class DepositoCuentasTitularCadenaVoto
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            this.panelDetalleSociedadesVoto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDetalleIntervinientes = new brinoria.objetos.UserControls.Mantegrid();
            this.lblControlParticipacionVoto = new brinoria.objetos.ewlabel();
            this.panelDetalleParticipada = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.mtgDetalleParticipada = new brinoria.objetos.UserControls.Mantegrid();
            this.lblControlParticipacionCapitalB = new brinoria.objetos.ewlabel();
            this.panelDetalleSociedadesVoto._Panel.SuspendLayout();
            this.panelDetalleSociedadesVoto.SuspendLayout();
            this.panelDetalleParticipada._Panel.SuspendLayout();
            this.panelDetalleParticipada.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDetalleSociedadesVoto._Panel
            // 
            this.panelDetalleSociedadesVoto._Panel.AllowDrop = true;
            this.panelDetalleSociedadesVoto._Panel.Controls.Add(this.mtgDetalleIntervinientes);
            this.panelDetalleSociedadesVoto._Panel.Controls.Add(this.lblControlParticipacionVoto);
            this.panelDetalleSociedadesVoto._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetalleSociedadesVoto._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleSociedadesVoto._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleSociedadesVoto._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelDetalleSociedadesVoto._Panel.Name = "_Panel";
            this.panelDetalleSociedadesVoto._Panel.Size = new System.Drawing.Size(1000, 269);
            this.panelDetalleSociedadesVoto._Panel.TabIndex = 1;
            this.panelDetalleSociedadesVoto._Titulo = "III.b Control a través de derechos de voto";
            // 
            // panelDetalleSociedadesVoto
            // 
            this.panelDetalleSociedadesVoto.AllowDrop = true;
            this.panelDetalleSociedadesVoto.BackColor = System.Drawing.SystemColors.Control;
            this.panelDetalleSociedadesVoto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleSociedadesVoto.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleSociedadesVoto.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalleSociedadesVoto.Name = "panelDetalleSociedadesVoto";
            this.panelDetalleSociedadesVoto.Size = new System.Drawing.Size(1000, 269);
            this.panelDetalleSociedadesVoto.TabIndex = 0;
            // 
            // mtgDetalleIntervinientes
            // 
            this.mtgDetalleIntervinientes._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDetalleIntervinientes._Anadir_Text = "Añadir";
            this.mtgDetalleIntervinientes._Anadir_Tooltip = "";
            this.mtgDetalleIntervinientes._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDetalleIntervinientes._Borrar_Text = "Borrar";
            this.mtgDetalleIntervinientes._Borrar_Tooltip = "";
            this.mtgDetalleIntervinientes._CurrentCel = null;
            this.mtgDetalleIntervinientes._Insertar_Text = "Insertar";
            this.mtgDetalleIntervinientes._Insertar_Tooltip = "";
            this.mtgDetalleIntervinientes._InsertarConIntro = true;
            this.mtgDetalleIntervinientes._ManteTRel = null;
            this.mtgDetalleIntervinientes._MostrarBrowMante = false;
            this.mtgDetalleIntervinientes._PrintTitle = null;
            this.mtgDetalleIntervinientes._ReadOnly = false;
            this.mtgDetalleIntervinientes._RecuadroVisible = true;
            this.mtgDetalleIntervinientes._Tactil = false;
            this.mtgDetalleIntervinientes._Texto_Borrar_Registro = "";
            this.mtgDetalleIntervinientes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDetalleIntervinientes.AutoSize = true;
            this.mtgDetalleIntervinientes.Location = new System.Drawing.Point(0, 63);
            this.mtgDetalleIntervinientes.Name = "mtgDetalleIntervinientes";
            this.mtgDetalleIntervinientes.Size = new System.Drawing.Size(996, 175);
            this.mtgDetalleIntervinientes.TabIndex = 5;
            // 
            // lblControlParticipacionVoto
            // 
            this.lblControlParticipacionVoto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblControlParticipacionVoto.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblControlParticipacionVoto.Location = new System.Drawing.Point(13, 28);
            this.lblControlParticipacionVoto.Name = "lblControlParticipacionVoto";
            this.lblControlParticipacionVoto.Size = new System.Drawing.Size(831, 32);
            this.lblControlParticipacionVoto.TabIndex = 4;
            this.lblControlParticipacionVoto.Text = "Detalle de las sociedades que intervienen en la cadena de control para cada titul" +
    "ar cumplimentado en la tabla I.b de la pestaña: Persona física % > 25% con participación indirecta";
            // 
            // panelDetalleParticipada._Panel
            // 
            this.panelDetalleParticipada._Panel.AllowDrop = true;
            this.panelDetalleParticipada._Panel.Controls.Add(this.mtgDetalleParticipada);
            this.panelDetalleParticipada._Panel.Controls.Add(this.lblControlParticipacionCapitalB);
            this.panelDetalleParticipada._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDetalleParticipada._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleParticipada._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelDetalleParticipada._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.panelDetalleParticipada._Panel.Name = "_Panel";
            this.panelDetalleParticipada._Panel.Size = new System.Drawing.Size(1000, 231);
            this.panelDetalleParticipada._Panel.TabIndex = 1;
            this.panelDetalleParticipada._Titulo = "IV.b Control a través de derechos de voto";
            // 
            // panelDetalleParticipada
            // 
            this.panelDetalleParticipada.AllowDrop = true;
            this.panelDetalleParticipada.BackColor = System.Drawing.SystemColors.Control;
            this.panelDetalleParticipada.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelDetalleParticipada.Location = new System.Drawing.Point(0, 242);
            this.panelDetalleParticipada.Margin = new System.Windows.Forms.Padding(0);
            this.panelDetalleParticipada.Name = "panelDetalleParticipada";
            this.panelDetalleParticipada.Size = new System.Drawing.Size(1000, 231);
            this.panelDetalleParticipada.TabIndex = 5;
            // 
            // mtgDetalleParticipada
            // 
            this.mtgDetalleParticipada._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgDetalleParticipada._Anadir_Text = "Añadir";
            this.mtgDetalleParticipada._Anadir_Tooltip = "";
            this.mtgDetalleParticipada._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgDetalleParticipada._Borrar_Text = "Borrar";
            this.mtgDetalleParticipada._Borrar_Tooltip = "";
            this.mtgDetalleParticipada._CurrentCel = null;
            this.mtgDetalleParticipada._Insertar_Text = "Insertar";
            this.mtgDetalleParticipada._Insertar_Tooltip = "";
            this.mtgDetalleParticipada._InsertarConIntro = true;
            this.mtgDetalleParticipada._ManteTRel = null;
            this.mtgDetalleParticipada._MostrarBrowMante = false;
            this.mtgDetalleParticipada._PrintTitle = null;
            this.mtgDetalleParticipada._ReadOnly = false;
            this.mtgDetalleParticipada._RecuadroVisible = true;
            this.mtgDetalleParticipada._Tactil = false;
            this.mtgDetalleParticipada._Texto_Borrar_Registro = "";
            this.mtgDetalleParticipada.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgDetalleParticipada.Location = new System.Drawing.Point(3, 54);
            this.mtgDetalleParticipada.Name = "mtgDetalleParticipada";
            this.mtgDetalleParticipada.Size = new System.Drawing.Size(996, 175);
            this.mtgDetalleParticipada.TabIndex = 5;
            // 
            // lblControlParticipacionCapitalB
            // 
            this.lblControlParticipacionCapitalB._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblControlParticipacionCapitalB.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.lblControlParticipacionCapitalB.Location = new System.Drawing.Point(13, 32);
            this.lblControlParticipacionCapitalB.Name = "lblControlParticipacionCapitalB";
            this.lblControlParticipacionCapitalB.Size = new System.Drawing.Size(831, 19);
            this.lblControlParticipacionCapitalB.TabIndex = 4;
            this.lblControlParticipacionCapitalB.Text = "Detalle de las sociedades que intervienen en la cadena de control, tabla III.b, el " + 
    "% de participación directa del participante en la participada";
            // 
            // DepositoCuentasTitularCadenaVoto
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelDetalleParticipada);
            this.Controls.Add(this.panelDetalleSociedadesVoto);
            this.Name = "DepositoCuentasTitularCadenaVoto";
            this.Size = new System.Drawing.Size(1010, 550);
            this.panelDetalleSociedadesVoto._Panel.ResumeLayout(false);
            this.panelDetalleSociedadesVoto._Panel.PerformLayout();
            this.panelDetalleSociedadesVoto.ResumeLayout(false);
            this.panelDetalleParticipada._Panel.ResumeLayout(false);
            this.panelDetalleParticipada.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private brinoria.objetos.UserControls.ewPanelTitulo panelDetalleSociedadesVoto;
        private brinoria.objetos.ewlabel lblControlParticipacionVoto;
        private brinoria.objetos.UserControls.Mantegrid mtgDetalleIntervinientes;
        private brinoria.objetos.UserControls.ewPanelTitulo panelDetalleParticipada;
        private brinoria.objetos.UserControls.Mantegrid mtgDetalleParticipada;
        private brinoria.objetos.ewlabel lblControlParticipacionCapitalB;
    }
}
