namespace brinoria.docsven.Forms
{
	using CallaBex.Controls;

	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

    partial class frmCertifObra
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCertifObra));
            this.ewlabelLetra = new brinoria.objetos.ewlabel();
            this.txtLetra = new brinoria.txtbox.UserControls.txtSerie();
            this.ewtextboxPresuven = new brinoria.objetos.ewtextbox();
            this.ewlabelObra = new brinoria.objetos.ewlabel();
            this.txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.ewcheckboxIncluirComentarios = new brinoria.objetos.ewcheckbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewgridTotals = new brinoria.objetos.ewgrid();
            this.ewbuttonGenerar = new brinoria.objetos.ewbutton();
            this.ewbuttonPrevision = new brinoria.objetos.ewbutton();
            this.ewbuttonVerAlbaran = new brinoria.objetos.ewbutton();
            this.btBrowPresupuestoVenta1 = new brinoria.botones.btBrowPresupuestoVenta();
            this.ewlabelInfoCertificado = new brinoria.objetos.ewlabel();
            this.txtClienteDocVen1 = new brinoria.docsven.UserControls.txtClienteDocVen();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotals)).BeginInit();
            this.SuspendLayout();
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            this.btBorrar.Visible = false;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.Location = new System.Drawing.Point(76, 2);
            this.btImprimir.TabIndex = 1;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.TabIndex = 1;
            // 
            // btNavegacion
            // 
            this.btNavegacion.TabIndex = 0;
            this.btNavegacion._Click_Before += new brinoria.botones.UserControls.btNavegacion._Click_Before_Handler(this.btNavegacion__Click_Before);
            // 
            // ewPanelBorderCabecera._Panel
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(616, 149);
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(618, 151);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewlabelInfoCertificado);
            this.ewPanelContenido.Controls.Add(this.btBrowPresupuestoVenta1);
            this.ewPanelContenido.Controls.Add(this.ewcheckboxIncluirComentarios);
            this.ewPanelContenido.Controls.Add(this.ewlabelLetra);
            this.ewPanelContenido.Controls.Add(this.txtLetra);
            this.ewPanelContenido.Controls.Add(this.ewtextboxPresuven);
            this.ewPanelContenido.Controls.Add(this.ewlabelObra);
            this.ewPanelContenido.Controls.Add(this.txtObra);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Size = new System.Drawing.Size(616, 149);
            this.ewPanelContenido.Paint += new System.Windows.Forms.PaintEventHandler(this.ewPanelContenido_Paint);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelObra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxPresuven, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtLetra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelLetra, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewcheckboxIncluirComentarios, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.btBrowPresupuestoVenta1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelInfoCertificado, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(512, 3);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(510, 37);
            this.txtFecha.Size = new System.Drawing.Size(92, 24);
            this.txtFecha.Visible = false;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(507, 37);
            this.ewlabelFecha.Visible = false;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._Anadir_Visible = false;
            this.mantegridLinies._Borrar_Visible = false;
            this.mantegridLinies._InsertarConIntro = false;
            this.mantegridLinies.Location = new System.Drawing.Point(1, 2);
            this.mantegridLinies.Size = new System.Drawing.Size(982, 370);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 248);
            this.ewpanelLineas.Size = new System.Drawing.Size(996, 408);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(0, 0);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(994, 406);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add(this.ewbuttonVerAlbaran);
            this.ewpanelCabecera.Controls.Add(this.ewbuttonPrevision);
            this.ewpanelCabecera.Controls.Add(this.ewbuttonGenerar);
            this.ewpanelCabecera.Controls.Add(this.btOpciones);
            this.ewpanelCabecera.Location = new System.Drawing.Point(11, 8);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btOpciones, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbuttonGenerar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbuttonPrevision, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbuttonVerAlbaran, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrolLineas.Size = new System.Drawing.Size(992, 402);
            // 
            // tabPageLineas
            // 
            this.tabPageLineas.Size = new System.Drawing.Size(984, 373);
            // 
            // ewlabelLetra
            // 
            this.ewlabelLetra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelLetra.AutoSize = true;
            this.ewlabelLetra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelLetra.Location = new System.Drawing.Point(14, 54);
            this.ewlabelLetra.Name = "ewlabelLetra";
            this.ewlabelLetra.Size = new System.Drawing.Size(83, 17);
            this.ewlabelLetra.TabIndex = 2;
            this.ewlabelLetra.Text = "Presupuesto:";
            // 
            // txtLetra
            // 
            this.txtLetra._Alto_Despleg_Combo = 106;
            this.txtLetra._Ancho_Despleg_Combo = 197;
            this.txtLetra._AnchoCombo = 0;
            this.txtLetra._Autoload_Mante_FirstValue = false;
            this.txtLetra._CaracterAncho = ' ';
            this.txtLetra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtLetra._CrearManteSiCodigoNoExiste = true;
            this.txtLetra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLetra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtLetra._ListaTodosCodigos")));
            this.txtLetra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtLetra._Mostrar_Mante = false;
            this.txtLetra._Mostrar_Mensaje = true;
            this.txtLetra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtLetra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtLetra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtLetra.Location = new System.Drawing.Point(104, 51);
            this.txtLetra.Margin = new System.Windows.Forms.Padding(2);
            this.txtLetra.Name = "txtLetra";
            this.txtLetra.Size = new System.Drawing.Size(50, 25);
            this.txtLetra.TabIndex = 3;
            // 
            // ewtextboxPresuven
            // 
            this.ewtextboxPresuven._CanChangeStyle = false;
            this.ewtextboxPresuven._ErrorValidation = false;
            this.ewtextboxPresuven._NoMostrarTecladoTactil = false;
            this.ewtextboxPresuven._PasswordChar = '\0';
            this.ewtextboxPresuven._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxPresuven._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxPresuven._SoloNumeros = false;
            this.ewtextboxPresuven._Tactil_Teclat_Numeric = false;
            this.ewtextboxPresuven._Tooltip = "";
            this.ewtextboxPresuven.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxPresuven.Location = new System.Drawing.Point(159, 51);
            this.ewtextboxPresuven.MaxLength = 0;
            this.ewtextboxPresuven.Name = "ewtextboxPresuven";
            this.ewtextboxPresuven.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxPresuven.TabIndex = 4;
            this.ewtextboxPresuven.TextChanged += new System.EventHandler(this.ewtextboxPresuven_TextChanged);
            // 
            // ewlabelObra
            // 
            this.ewlabelObra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelObra.AutoSize = true;
            this.ewlabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelObra.Location = new System.Drawing.Point(14, 17);
            this.ewlabelObra.Name = "ewlabelObra";
            this.ewlabelObra.Size = new System.Drawing.Size(41, 17);
            this.ewlabelObra.TabIndex = 0;
            this.ewlabelObra.Text = "Obra:";
            // 
            // txtObra
            // 
            this.txtObra._Alto_Despleg_Combo = 106;
            this.txtObra._Ancho_Despleg_Combo = 197;
            this.txtObra._AnchoCombo = 0;
            this.txtObra._Autoload_Mante_FirstValue = false;
            this.txtObra._CaracterAncho = ' ';
            this.txtObra._Cliente = "";
            this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObra._CrearManteSiCodigoNoExiste = true;
            this.txtObra._Documento = null;
            this.txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObra._ListaTodosCodigos")));
            this.txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtObra._Mostrar_Mensaje = true;
            this.txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObra.Location = new System.Drawing.Point(104, 14);
            this.txtObra.Margin = new System.Windows.Forms.Padding(2);
            this.txtObra.Name = "txtObra";
            this.txtObra.Size = new System.Drawing.Size(367, 25);
            this.txtObra.TabIndex = 1;
            this.txtObra.Visible = false;
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(14, 111);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(74, 17);
            this.ewlabelNumero.TabIndex = 6;
            this.ewlabelNumero.Text = "Certificado:";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxNumero.Location = new System.Drawing.Point(104, 108);
            this.ewtextboxNumero.MaxLength = 0;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
            this.ewtextboxNumero.TabIndex = 7;
            // 
            // btOpciones
            // 
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btOpciones._Tooltip = "";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.btOpciones.Image = ((System.Drawing.Image)(resources.GetObject("btOpciones.Image")));
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point(375, 2);
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size(70, 55);
            this.btOpciones.TabIndex = 5;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            this.btOpciones.Visible = false;
            this.btOpciones.Click += new System.EventHandler(this.btOpciones_Click);
            // 
            // ewcheckboxIncluirComentarios
            // 
            this.ewcheckboxIncluirComentarios._GuardarEnSettings = false;
            this.ewcheckboxIncluirComentarios._OpcionConfiguracion = "";
            this.ewcheckboxIncluirComentarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckboxIncluirComentarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckboxIncluirComentarios.AutoSize = true;
            this.ewcheckboxIncluirComentarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckboxIncluirComentarios.Location = new System.Drawing.Point(104, 78);
            this.ewcheckboxIncluirComentarios.Name = "ewcheckboxIncluirComentarios";
            this.ewcheckboxIncluirComentarios.Size = new System.Drawing.Size(137, 21);
            this.ewcheckboxIncluirComentarios.TabIndex = 5;
            this.ewcheckboxIncluirComentarios.Text = "Incluir comentarios";
            this.ewcheckboxIncluirComentarios.UseVisualStyleBackColor = true;
            this.ewcheckboxIncluirComentarios.CheckedChanged += new System.EventHandler(this.ewcheckboxIncluirComentarios_CheckedChanged);
            // 
            // ewpanel1
            // 
            this.ewpanel1.BackColor = System.Drawing.Color.White;
            this.ewpanel1.Controls.Add(this.ewgridTotals);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 665);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1013, 53);
            this.ewpanel1.TabIndex = 87;
            // 
            // ewgridTotals
            // 
            this.ewgridTotals._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTotals.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridTotals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewgridTotals.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridTotals.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridTotals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridTotals.EnableHeadersVisualStyles = false;
            this.ewgridTotals.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridTotals.Location = new System.Drawing.Point(0, 0);
            this.ewgridTotals.Name = "ewgridTotals";
            this.ewgridTotals.RowHeadersVisible = false;
            this.ewgridTotals.Size = new System.Drawing.Size(1013, 53);
            this.ewgridTotals.TabIndex = 20;
            // 
            // ewbuttonGenerar
            // 
            this.ewbuttonGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonGenerar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonGenerar._Tooltip = "";
            this.ewbuttonGenerar.BackColor = System.Drawing.Color.White;
            this.ewbuttonGenerar.FlatAppearance.BorderSize = 0;
            this.ewbuttonGenerar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonGenerar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbuttonGenerar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonGenerar.Location = new System.Drawing.Point(149, 2);
            this.ewbuttonGenerar.Name = "ewbuttonGenerar";
            this.ewbuttonGenerar.Size = new System.Drawing.Size(70, 55);
            this.ewbuttonGenerar.TabIndex = 2;
            this.ewbuttonGenerar.Text = "Generar";
            this.ewbuttonGenerar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbuttonGenerar.UseVisualStyleBackColor = true;
            this.ewbuttonGenerar.Click += new System.EventHandler(this.ewbuttonGenerar_Click);
            // 
            // ewbuttonPrevision
            // 
            this.ewbuttonPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonPrevision._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonPrevision._Tooltip = "";
            this.ewbuttonPrevision.BackColor = System.Drawing.Color.White;
            this.ewbuttonPrevision.FlatAppearance.BorderSize = 0;
            this.ewbuttonPrevision.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonPrevision.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbuttonPrevision.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonPrevision.Location = new System.Drawing.Point(222, 2);
            this.ewbuttonPrevision.Name = "ewbuttonPrevision";
            this.ewbuttonPrevision.Size = new System.Drawing.Size(73, 55);
            this.ewbuttonPrevision.TabIndex = 3;
            this.ewbuttonPrevision.Text = "Previsión";
            this.ewbuttonPrevision.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbuttonPrevision.UseVisualStyleBackColor = true;
            this.ewbuttonPrevision.Click += new System.EventHandler(this.ewbuttonPrevision_Click);
            // 
            // ewbuttonVerAlbaran
            // 
            this.ewbuttonVerAlbaran._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonVerAlbaran._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbuttonVerAlbaran._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonVerAlbaran._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonVerAlbaran._Tooltip = "";
            this.ewbuttonVerAlbaran.BackColor = System.Drawing.Color.White;
            this.ewbuttonVerAlbaran.FlatAppearance.BorderSize = 0;
            this.ewbuttonVerAlbaran.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonVerAlbaran.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbuttonVerAlbaran.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbuttonVerAlbaran.Location = new System.Drawing.Point(298, 2);
            this.ewbuttonVerAlbaran.Name = "ewbuttonVerAlbaran";
            this.ewbuttonVerAlbaran.Size = new System.Drawing.Size(74, 55);
            this.ewbuttonVerAlbaran.TabIndex = 4;
            this.ewbuttonVerAlbaran.Text = "Ver albarán";
            this.ewbuttonVerAlbaran.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbuttonVerAlbaran.UseVisualStyleBackColor = true;
            this.ewbuttonVerAlbaran.Click += new System.EventHandler(this.ewbuttonAlbaran_Click);
            // 
            // btBrowPresupuestoVenta1
            // 
            this.btBrowPresupuestoVenta1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowPresupuestoVenta1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowPresupuestoVenta1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowPresupuestoVenta1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowPresupuestoVenta1._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowPresupuestoVenta1._Tooltip = "";
            this.btBrowPresupuestoVenta1.FlatAppearance.BorderSize = 0;
            this.btBrowPresupuestoVenta1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowPresupuestoVenta1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowPresupuestoVenta1.Image = ((System.Drawing.Image)(resources.GetObject("btBrowPresupuestoVenta1.Image")));
            this.btBrowPresupuestoVenta1.Location = new System.Drawing.Point(263, 50);
            this.btBrowPresupuestoVenta1.Name = "btBrowPresupuestoVenta1";
            this.btBrowPresupuestoVenta1.NombreMantenimiento = "";
            this.btBrowPresupuestoVenta1.Size = new System.Drawing.Size(26, 26);
            this.btBrowPresupuestoVenta1.TabIndex = 83;
            this.btBrowPresupuestoVenta1.UseVisualStyleBackColor = true;
            this.btBrowPresupuestoVenta1._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(this.btBrowPresupuestoVenta1__Click_Before);
            this.btBrowPresupuestoVenta1._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowPresupuestoVenta1__Click_After);
            // 
            // ewlabelInfoCertificado
            // 
            this.ewlabelInfoCertificado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelInfoCertificado.AutoSize = true;
            this.ewlabelInfoCertificado.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Italic);
            this.ewlabelInfoCertificado.Location = new System.Drawing.Point(207, 111);
            this.ewlabelInfoCertificado.Name = "ewlabelInfoCertificado";
            this.ewlabelInfoCertificado.Size = new System.Drawing.Size(180, 17);
            this.ewlabelInfoCertificado.TabIndex = 84;
            this.ewlabelInfoCertificado.Text = "Pulse intro para nº automático";
            // 
            // txtClienteDocVen1
            // 
            this.txtClienteDocVen1._BackColor = System.Drawing.Color.White;
            this.txtClienteDocVen1._Bloqueado = false;
            this.txtClienteDocVen1._Oferta = false;
            this.txtClienteDocVen1._ReadOnly = true;
            this.txtClienteDocVen1._Separacion = 3;
            this.txtClienteDocVen1._Tactil = false;
            this.txtClienteDocVen1._TextoOferta = " CLIENTE CON OFERTAS ";
            this.txtClienteDocVen1._ToolTipOferta = "";
            this.txtClienteDocVen1._Visible_CIF = true;
            this.txtClienteDocVen1._Visible_CPostal = true;
            this.txtClienteDocVen1._Visible_Direccion = true;
            this.txtClienteDocVen1._Visible_Email = false;
            this.txtClienteDocVen1._Visible_Poblacion = true;
            this.txtClienteDocVen1._Visible_Provincia = true;
            this.txtClienteDocVen1._Visible_Telefono = true;
            this.txtClienteDocVen1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtClienteDocVen1.BackColor = System.Drawing.Color.White;
            this.txtClienteDocVen1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtClienteDocVen1.Location = new System.Drawing.Point(633, 88);
            this.txtClienteDocVen1.Margin = new System.Windows.Forms.Padding(0);
            this.txtClienteDocVen1.MinimumSize = new System.Drawing.Size(300, 150);
            this.txtClienteDocVen1.Name = "txtClienteDocVen1";
            this.txtClienteDocVen1.Size = new System.Drawing.Size(371, 150);
            this.txtClienteDocVen1.TabIndex = 81;
            this.txtClienteDocVen1.TabStop = false;
            // 
            // frmCertifObra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1013, 718);
            this.Controls.Add(this.ewpanel1);
            this.Controls.Add(this.txtClienteDocVen1);
            this.MinimumSize = new System.Drawing.Size(1021, 720);
            this.Name = "frmCertifObra";
            this.ShowIcon = false;
            this.Text = "Certificados de obra";
            this.Shown += new System.EventHandler(this.frmServeis_Shown);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.txtClienteDocVen1, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridTotals)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
