namespace brinoria.clientes.UserControls
{
    partial class GirosMante
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.mantegridGiros = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelOpciones = new brinoria.objetos.ewpanel();
            this.ewchMesesCompletos = new brinoria.objetos.ewcheckbox();
            this.btInfo = new brinoria.botones.UserControls.btInfo();
            this.ewbtReparto = new brinoria.objetos.ewbutton();
            this.ewpanelOpciones.SuspendLayout();
            this.SuspendLayout();
            // 
            // mantegridGiros
            // 
            this.mantegridGiros._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridGiros._Anadir_Text = "Añadir";
            this.mantegridGiros._Anadir_Tooltip = "";
            this.mantegridGiros._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridGiros._Borrar_Text = "Borrar";
            this.mantegridGiros._Borrar_Tooltip = "Eliminar el giro seleccionado";
            this.mantegridGiros._CurrentCel = null;
            this.mantegridGiros._Insertar_Text = "Insertar";
            this.mantegridGiros._Insertar_Tooltip = "Añadir un nuevo giro";
            this.mantegridGiros._InsertarConIntro = false;
            this.mantegridGiros._ManteTRel = null;
            this.mantegridGiros._MostrarBrowMante = false;
            this.mantegridGiros._PrintTitle = null;
            this.mantegridGiros._ReadOnly = false;
            this.mantegridGiros._RecuadroVisible = true;
            this.mantegridGiros._Tactil = false;
            this.mantegridGiros._Texto_Borrar_Registro = "¿ Desea borrar el registro del giro ?";
            this.mantegridGiros.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mantegridGiros.Location = new System.Drawing.Point(0, 0);
            this.mantegridGiros.Name = "mantegridGiros";
            this.mantegridGiros.Size = new System.Drawing.Size(350, 223);
            this.mantegridGiros.TabIndex = 0;
            // 
            // ewpanelOpciones
            // 
            this.ewpanelOpciones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewpanelOpciones.Controls.Add(this.ewchMesesCompletos);
            this.ewpanelOpciones.Controls.Add(this.btInfo);
            this.ewpanelOpciones.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelOpciones.Location = new System.Drawing.Point(0, 223);
            this.ewpanelOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelOpciones.Name = "ewpanelOpciones";
            this.ewpanelOpciones.Size = new System.Drawing.Size(350, 27);
            this.ewpanelOpciones.TabIndex = 92;
            // 
            // ewchMesesCompletos
            // 
            this.ewchMesesCompletos._DescripcionError = "";
            this.ewchMesesCompletos._DescripcionOpcional = null;
            this.ewchMesesCompletos._EditMode = false;
            this.ewchMesesCompletos._EsOpcionalConfigUser = false;
            this.ewchMesesCompletos._GuardarEnSettings = false;
            this.ewchMesesCompletos._OpcionConfiguracion = "";
            this.ewchMesesCompletos._PermitirConfigUser = true;
            this.ewchMesesCompletos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchMesesCompletos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchMesesCompletos._UsuarioPermiteConfigUser = false;
            this.ewchMesesCompletos.AutoSize = true;
            this.ewchMesesCompletos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchMesesCompletos.Location = new System.Drawing.Point(7, 3);
            this.ewchMesesCompletos.Name = "ewchMesesCompletos";
            this.ewchMesesCompletos.Size = new System.Drawing.Size(130, 21);
            this.ewchMesesCompletos.TabIndex = 3;
            this.ewchMesesCompletos.Text = "Meses completos";
            this.ewchMesesCompletos.UseVisualStyleBackColor = true;
            // 
            // btInfo
            // 
            this.btInfo._NavegadorExterno = false;
            this.btInfo._UrlMasInformacion = null;
            this.btInfo._UrlWeb = null;
            this.btInfo.Location = new System.Drawing.Point(140, 1);
            this.btInfo.Margin = new System.Windows.Forms.Padding(0);
            this.btInfo.Name = "btInfo";
            this.btInfo.Size = new System.Drawing.Size(27, 27);
            this.btInfo.TabIndex = 4;
            // 
            // ewbtReparto
            // 
            this.ewbtReparto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtReparto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtReparto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtReparto._Tooltip = "Repartir proporcionalmente % entre todos los registros";
            this.ewbtReparto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtReparto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtReparto.Location = new System.Drawing.Point(256, 4);
            this.ewbtReparto.Name = "ewbtReparto";
            this.ewbtReparto.Size = new System.Drawing.Size(92, 25);
            this.ewbtReparto.TabIndex = 1;
            this.ewbtReparto.Text = "Repartir %";
            this.ewbtReparto.UseVisualStyleBackColor = true;
            // 
            // GirosMante
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewbtReparto);
            this.Controls.Add(this.mantegridGiros);
            this.Controls.Add(this.ewpanelOpciones);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "GirosMante";
            this.Size = new System.Drawing.Size(350, 254);
            this.ewpanelOpciones.ResumeLayout(false);
            this.ewpanelOpciones.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.UserControls.Mantegrid mantegridGiros;
        private brinoria.objetos.ewbutton ewbtReparto;
        private brinoria.objetos.ewpanel ewpanelOpciones;
        private brinoria.objetos.ewcheckbox ewchMesesCompletos;
        private brinoria.botones.UserControls.btInfo btInfo;
    }
}
