namespace brinoria.tpv.UserControls
{
    partial class DatosConvertirTicketToFactura
    {
        /// <summary> 
        /// Variable del diseñador requerida.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosConvertirTicketToFactura));
            this.ewpanelInformacion = new brinoria.objetos.ewpanel();
            this.ewlabelInfo1 = new brinoria.objetos.ewlabel();
            this.panelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosTicket = new brinoria.objetos.ewpanel();
            this.ewlabelSerieTicket = new brinoria.objetos.ewlabel();
            this.txtSerieRectificativaTicket = new brinoria.txtbox.UserControls.txtSerieRectificativa();
            this.PanelTituloFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosFactura = new brinoria.objetos.ewpanel();
            this.ewcheckboxLineaComentario = new brinoria.objetos.ewcheckbox();
            this.ewlabelCliente = new brinoria.objetos.ewlabel();
            this.txtClienteFactura = new brinoria.txtbox.UserControls.txtCliente();
            this.ewlabelFechaFactura = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdate();
            this.ewlabelSerieFactura = new brinoria.objetos.ewlabel();
            this.txtSerieFactura = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtablelayoutpanelDatos = new brinoria.objetos.ewtablelayoutpanel();
            this.ewlabelInfo2 = new brinoria.objetos.ewlabel();
            this.ewpanelInformacion.SuspendLayout();
            this.panelTitulo.SuspendLayout();
            this.ewpanelDatosTicket.SuspendLayout();
            this.PanelTituloFactura.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewtablelayoutpanelDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelInformacion
            // 
            this.ewpanelInformacion.Controls.Add(this.ewlabelInfo2);
            this.ewpanelInformacion.Controls.Add(this.ewlabelInfo1);
            this.ewpanelInformacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelInformacion.Location = new System.Drawing.Point(0, 0);
            this.ewpanelInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelInformacion.Name = "ewpanelInformacion";
            this.ewpanelInformacion.Size = new System.Drawing.Size(477, 80);
            this.ewpanelInformacion.TabIndex = 4;
            // 
            // ewlabelInfo1
            // 
            this.ewlabelInfo1.AutoSize = true;
            this.ewlabelInfo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInfo1.Location = new System.Drawing.Point(16, 13);
            this.ewlabelInfo1.Name = "ewlabelInfo1";
            this.ewlabelInfo1.Size = new System.Drawing.Size(407, 17);
            this.ewlabelInfo1.TabIndex = 3;
            this.ewlabelInfo1.Text = "Para convertir un ticket en factura realizaremos los siguientes pasos:";
            this.ewlabelInfo1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // panelTitulo
            // 
            this.panelTitulo._Panel.Location = new System.Drawing.Point(0, 0);
            this.panelTitulo._Panel.Name = "_Panel";
            this.panelTitulo._Panel.Size = new System.Drawing.Size(200, 100);
            this.panelTitulo._Panel.TabIndex = 1;
            this.panelTitulo._Titulo = "Datos del ticket rectificativo";
            this.panelTitulo.AllowDrop = true;
            this.panelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.panelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.panelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelTitulo.Location = new System.Drawing.Point(0, 80);
            this.panelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.panelTitulo.Name = "panelTitulo";
            this.panelTitulo.Size = new System.Drawing.Size(477, 27);
            this.panelTitulo.TabIndex = 0;
            // 
            // ewpanelDatosTicket
            // 
            this.ewpanelDatosTicket.Controls.Add(this.ewlabelSerieTicket);
            this.ewpanelDatosTicket.Controls.Add(this.txtSerieRectificativaTicket);
            this.ewpanelDatosTicket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosTicket.Location = new System.Drawing.Point(0, 107);
            this.ewpanelDatosTicket.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosTicket.Name = "ewpanelDatosTicket";
            this.ewpanelDatosTicket.Size = new System.Drawing.Size(477, 50);
            this.ewpanelDatosTicket.TabIndex = 1;
            // 
            // ewlabelSerieTicket
            // 
            this.ewlabelSerieTicket.AutoSize = true;
            this.ewlabelSerieTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSerieTicket.Location = new System.Drawing.Point(16, 18);
            this.ewlabelSerieTicket.Name = "ewlabelSerieTicket";
            this.ewlabelSerieTicket.Size = new System.Drawing.Size(40, 17);
            this.ewlabelSerieTicket.TabIndex = 2;
            this.ewlabelSerieTicket.Text = "Serie:";
            this.ewlabelSerieTicket._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // txtSerieRectificativaTicket
            // 
            this.txtSerieRectificativaTicket._Alto_Despleg_Combo = 106;
            this.txtSerieRectificativaTicket._Ancho_Despleg_Combo = 339;
            this.txtSerieRectificativaTicket._AnchoCombo = 0;
            this.txtSerieRectificativaTicket._Autoload_Mante_FirstValue = false;
            this.txtSerieRectificativaTicket._CaracterAncho = ' ';
            this.txtSerieRectificativaTicket._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieRectificativaTicket._ColumnasMultiLine")));
            this.txtSerieRectificativaTicket._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieRectificativaTicket._CrearManteSiCodigoNoExiste = true;
            this.txtSerieRectificativaTicket._DescripcionError = "";
            this.txtSerieRectificativaTicket._DescripcionOpcional = null;
            this.txtSerieRectificativaTicket._EditMode = false;
            this.txtSerieRectificativaTicket._EsOpcionalConfigUser = false;
            this.txtSerieRectificativaTicket._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativaTicket._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieRectificativaTicket._ListaTodosCodigos")));
            this.txtSerieRectificativaTicket._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieRectificativaTicket._Mostrar_Mensaje = true;
            this.txtSerieRectificativaTicket._PermitirConfigUser = true;
            this.txtSerieRectificativaTicket._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieRectificativaTicket._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieRectificativaTicket._UsuarioPermiteConfigUser = false;
            this.txtSerieRectificativaTicket.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieRectificativaTicket.Location = new System.Drawing.Point(116, 14);
            this.txtSerieRectificativaTicket.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieRectificativaTicket.Name = "txtSerieRectificativaTicket";
            this.txtSerieRectificativaTicket.Size = new System.Drawing.Size(343, 25);
            this.txtSerieRectificativaTicket.TabIndex = 3;
            // 
            // PanelTituloFactura
            // 
            this.PanelTituloFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.PanelTituloFactura._Panel.Name = "_Panel";
            this.PanelTituloFactura._Panel.Size = new System.Drawing.Size(200, 100);
            this.PanelTituloFactura._Panel.TabIndex = 1;
            this.PanelTituloFactura._Titulo = "Datos de la factura";
            this.PanelTituloFactura.AllowDrop = true;
            this.PanelTituloFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.PanelTituloFactura.BackColor = System.Drawing.SystemColors.Control;
            this.PanelTituloFactura.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PanelTituloFactura.Location = new System.Drawing.Point(0, 157);
            this.PanelTituloFactura.Margin = new System.Windows.Forms.Padding(0);
            this.PanelTituloFactura.Name = "PanelTituloFactura";
            this.PanelTituloFactura.Size = new System.Drawing.Size(477, 27);
            this.PanelTituloFactura.TabIndex = 2;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Controls.Add(this.ewcheckboxLineaComentario);
            this.ewpanelDatosFactura.Controls.Add(this.ewlabelCliente);
            this.ewpanelDatosFactura.Controls.Add(this.txtClienteFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewlabelFechaFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelDatosFactura.Controls.Add(this.ewlabelSerieFactura);
            this.ewpanelDatosFactura.Controls.Add(this.txtSerieFactura);
            this.ewpanelDatosFactura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(0, 184);
            this.ewpanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(477, 193);
            this.ewpanelDatosFactura.TabIndex = 3;
            // 
            // ewcheckboxLineaComentario
            // 
            this.ewcheckboxLineaComentario._DescripcionError = "";
            this.ewcheckboxLineaComentario._DescripcionOpcional = null;
            this.ewcheckboxLineaComentario._EditMode = false;
            this.ewcheckboxLineaComentario._EsOpcionalConfigUser = false;
            this.ewcheckboxLineaComentario._GuardarEnSettings = false;
            this.ewcheckboxLineaComentario._OpcionConfiguracion = "";
            this.ewcheckboxLineaComentario._PermitirConfigUser = true;
            this.ewcheckboxLineaComentario._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxLineaComentario._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxLineaComentario._UsuarioPermiteConfigUser = false;
            this.ewcheckboxLineaComentario.AutoSize = true;
            this.ewcheckboxLineaComentario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxLineaComentario.Location = new System.Drawing.Point(15, 157);
            this.ewcheckboxLineaComentario.Name = "ewcheckboxLineaComentario";
            this.ewcheckboxLineaComentario.Size = new System.Drawing.Size(360, 21);
            this.ewcheckboxLineaComentario.TabIndex = 6;
            this.ewcheckboxLineaComentario.Text = "Insertar línea de comentario con número de ticket origen";
            this.ewcheckboxLineaComentario.UseVisualStyleBackColor = true;
            // 
            // ewlabelCliente
            // 
            this.ewlabelCliente.AutoSize = true;
            this.ewlabelCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCliente.Location = new System.Drawing.Point(12, 18);
            this.ewlabelCliente.Name = "ewlabelCliente";
            this.ewlabelCliente.Size = new System.Drawing.Size(50, 17);
            this.ewlabelCliente.TabIndex = 0;
            this.ewlabelCliente.Text = "Cliente:";
            this.ewlabelCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // txtClienteFactura
            // 
            this.txtClienteFactura._Alto_Despleg_Combo = 106;
            this.txtClienteFactura._Ancho_Despleg_Combo = 197;
            this.txtClienteFactura._AnchoCombo = 0;
            this.txtClienteFactura._Autoload_Mante_FirstValue = false;
            this.txtClienteFactura._CaracterAncho = ' ';
            this.txtClienteFactura._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtClienteFactura._ColumnasMultiLine")));
            this.txtClienteFactura._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClienteFactura._CrearManteSiCodigoNoExiste = true;
            this.txtClienteFactura._DescripcionError = "";
            this.txtClienteFactura._DescripcionOpcional = null;
            this.txtClienteFactura._Documento = null;
            this.txtClienteFactura._EditMode = false;
            this.txtClienteFactura._EsOpcionalConfigUser = false;
            this.txtClienteFactura._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFactura._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteFactura._ListaTodosCodigos")));
            this.txtClienteFactura._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtClienteFactura._Mostrar_Mensaje = true;
            this.txtClienteFactura._PermitirConfigUser = true;
            this.txtClienteFactura._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtClienteFactura._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtClienteFactura._UsuarioPermiteConfigUser = false;
            this.txtClienteFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteFactura.Location = new System.Drawing.Point(116, 17);
            this.txtClienteFactura.Margin = new System.Windows.Forms.Padding(2);
            this.txtClienteFactura.Name = "txtClienteFactura";
            this.txtClienteFactura.Size = new System.Drawing.Size(330, 25);
            this.txtClienteFactura.TabIndex = 1;
            // 
            // ewlabelFechaFactura
            // 
            this.ewlabelFechaFactura.AutoSize = true;
            this.ewlabelFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaFactura.Location = new System.Drawing.Point(12, 65);
            this.ewlabelFechaFactura.Name = "ewlabelFechaFactura";
            this.ewlabelFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.ewlabelFechaFactura.TabIndex = 2;
            this.ewlabelFechaFactura.Text = "Fecha factura:";
            this.ewlabelFechaFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaFactura._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaFactura._Intervalo_Ejercicio = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(116, 61);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(132, 24);
            this.ewdateFechaFactura.TabIndex = 3;
            // 
            // ewlabelSerieFactura
            // 
            this.ewlabelSerieFactura.AutoSize = true;
            this.ewlabelSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSerieFactura.Location = new System.Drawing.Point(12, 117);
            this.ewlabelSerieFactura.Name = "ewlabelSerieFactura";
            this.ewlabelSerieFactura.Size = new System.Drawing.Size(40, 17);
            this.ewlabelSerieFactura.TabIndex = 4;
            this.ewlabelSerieFactura.Text = "Serie:";
            this.ewlabelSerieFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // txtSerieFactura
            // 
            this.txtSerieFactura._Alto_Despleg_Combo = 106;
            this.txtSerieFactura._Ancho_Despleg_Combo = 339;
            this.txtSerieFactura._AnchoCombo = 0;
            this.txtSerieFactura._Autoload_Mante_FirstValue = false;
            this.txtSerieFactura._CaracterAncho = ' ';
            this.txtSerieFactura._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtSerieFactura._ColumnasMultiLine")));
            this.txtSerieFactura._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieFactura._CrearManteSiCodigoNoExiste = true;
            this.txtSerieFactura._DescripcionError = "";
            this.txtSerieFactura._DescripcionOpcional = null;
            this.txtSerieFactura._EditMode = false;
            this.txtSerieFactura._EsOpcionalConfigUser = false;
            this.txtSerieFactura._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieFactura._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerieFactura._ListaTodosCodigos")));
            this.txtSerieFactura._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieFactura._Mostrar_Mensaje = true;
            this.txtSerieFactura._PermitirConfigUser = true;
            this.txtSerieFactura._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieFactura._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtSerieFactura._UsuarioPermiteConfigUser = false;
            this.txtSerieFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerieFactura.Location = new System.Drawing.Point(116, 111);
            this.txtSerieFactura.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerieFactura.Name = "txtSerieFactura";
            this.txtSerieFactura.Size = new System.Drawing.Size(343, 25);
            this.txtSerieFactura.TabIndex = 5;
            // 
            // ewtablelayoutpanelDatos
            // 
            this.ewtablelayoutpanelDatos.ColumnCount = 1;
            this.ewtablelayoutpanelDatos.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewpanelDatosFactura, 0, 4);
            this.ewtablelayoutpanelDatos.Controls.Add(this.PanelTituloFactura, 0, 3);
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewpanelDatosTicket, 0, 2);
            this.ewtablelayoutpanelDatos.Controls.Add(this.panelTitulo, 0, 1);
            this.ewtablelayoutpanelDatos.Controls.Add(this.ewpanelInformacion, 0, 0);
            this.ewtablelayoutpanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelDatos.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelDatos.Name = "ewtablelayoutpanelDatos";
            this.ewtablelayoutpanelDatos.RowCount = 5;
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ewtablelayoutpanelDatos.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDatos.Size = new System.Drawing.Size(477, 377);
            this.ewtablelayoutpanelDatos.TabIndex = 0;
            // 
            // ewlabelInfo2
            // 
            this.ewlabelInfo2.AutoSize = true;
            this.ewlabelInfo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelInfo2.Location = new System.Drawing.Point(29, 36);
            this.ewlabelInfo2.MaximumSize = new System.Drawing.Size(480, 0);
            this.ewlabelInfo2.Name = "ewlabelInfo2";
            this.ewlabelInfo2.Size = new System.Drawing.Size(396, 34);
            this.ewlabelInfo2.TabIndex = 4;
            this.ewlabelInfo2.Text = "- Crearemos un ticket rectificativo automático que anulará el ticket.\r\n- Daremos " +
    "de alta una factura con los cobros del ticket original.";
            this.ewlabelInfo2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            // 
            // DatosConvertirTicketToFactura
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewtablelayoutpanelDatos);
            this.Name = "DatosConvertirTicketToFactura";
            this.Size = new System.Drawing.Size(477, 377);
            this.ewpanelInformacion.ResumeLayout(false);
            this.ewpanelInformacion.PerformLayout();
            this.panelTitulo.ResumeLayout(false);
            this.ewpanelDatosTicket.ResumeLayout(false);
            this.ewpanelDatosTicket.PerformLayout();
            this.PanelTituloFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelDatosFactura.PerformLayout();
            this.ewtablelayoutpanelDatos.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private brinoria.objetos.ewpanel ewpanelInformacion;
        private brinoria.objetos.ewlabel ewlabelInfo1;
        private brinoria.objetos.UserControls.ewPanelTitulo panelTitulo;
        private brinoria.objetos.ewpanel ewpanelDatosTicket;
        private brinoria.objetos.ewlabel ewlabelSerieTicket;
        private brinoria.txtbox.UserControls.txtSerieRectificativa txtSerieRectificativaTicket;
        private brinoria.objetos.UserControls.ewPanelTitulo PanelTituloFactura;
        private brinoria.objetos.ewpanel ewpanelDatosFactura;
        private brinoria.objetos.ewcheckbox ewcheckboxLineaComentario;
        private brinoria.objetos.ewlabel ewlabelCliente;
        private brinoria.txtbox.UserControls.txtCliente txtClienteFactura;
        private brinoria.objetos.ewlabel ewlabelFechaFactura;
        private brinoria.objetos.ewdate ewdateFechaFactura;
        private brinoria.objetos.ewlabel ewlabelSerieFactura;
        private brinoria.txtbox.UserControls.txtSerie txtSerieFactura;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelDatos;
        private brinoria.objetos.ewlabel ewlabelInfo2;
    }
}
