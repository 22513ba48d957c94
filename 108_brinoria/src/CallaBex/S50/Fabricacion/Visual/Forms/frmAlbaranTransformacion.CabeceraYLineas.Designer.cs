namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    partial class frmAlbaranTransformacion
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAlbaranTransformacion));
            btNavegacionOrden1 = new brinoria.botones.UserControls.btNavegacionOrden();
            btPartesCostes = new brinoria.objetos.ewbutton();
            btOpciones = new brinoria.objetos.ewbutton();
            btComponentes = new brinoria.objetos.ewbutton();
            btPropiedad = new brinoria.objetos.ewbutton();
            btObserva = new brinoria.objetos.ewbutton();
            btAbrirCerrar = new brinoria.objetos.ewbutton();
            btTransformaciones = new brinoria.objetos.ewbutton();
            labelTransformacionDetalle = new CallaBex.S50.Fabricacion.Visual.UserControls.LabelTransformacionDetalle();
            ewPanelArticulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewnumericupdownCosteUnitario = new brinoria.txtbox.ewTxtPrecio();
            ewlabelCoste = new brinoria.objetos.ewlabel();
            ewlabelPorcentaje = new brinoria.objetos.ewlabel();
            ewnumericupdownRendimiento = new brinoria.objetos.ewTpc();
            ewlabelRendimiento = new brinoria.objetos.ewlabel();
            ewnumericupdownPrevistas = new brinoria.objetos.txtUnidades();
            ewlabelPrevistas = new brinoria.objetos.ewlabel();
            txtColor = new brinoria.txtbox.UserControls.txtColor();
            ewlabelColor = new brinoria.objetos.ewlabel();
            ewlabelEntrada = new brinoria.objetos.ewlabel();
            labelTransformacionCabecera = new brinoria.formul.UserControls.LabelTransformacionCabecera();
            txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            btConsultarAsignacion = new brinoria.objetos.ewbutton();
            ewlabelArticulo = new brinoria.objetos.ewlabel();
            ewnumericupdownPeso = new brinoria.txtbox.ewTxtPeso();
            ewnumericupdownEntrada = new brinoria.objetos.txtUnidades();
            ewlabelTalla = new brinoria.objetos.ewlabel();
            ewlabelPeso = new brinoria.objetos.ewlabel();
            txtTalla = new brinoria.txtbox.UserControls.txtTalla();
            ewpanelPie = new brinoria.objetos.ewpanel();
            ewPanelTituloPieEstructura = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewTxtCosteEstructura = new brinoria.txtbox.ewTxtPeso();
            ewlabeltpc_estructura = new brinoria.objetos.ewlabel();
            ewPanelTituloPieTotal = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabelTotalEstructura = new brinoria.objetos.ewlabel();
            ewlabelTotalArticuloTransformar = new brinoria.objetos.ewlabel();
            ewlabelTotalPartes = new brinoria.objetos.ewlabel();
            ewlabelTotalCoste = new brinoria.objetos.ewlabel();
            ewlabelTotalEstructuraValor = new brinoria.objetos.ewlabel();
            ewlabelTotalArticuloTransformarValor = new brinoria.objetos.ewlabel();
            ewlabelTotalPartesValor = new brinoria.objetos.ewlabel();
            ewlabelTotalCosteValor = new brinoria.objetos.ewlabel();
            ewPanelTransformacion = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewlabelOperario = new brinoria.objetos.ewlabel();
            txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            ewlabelReferencia = new brinoria.objetos.ewlabel();
            ewtextboxReferencia = new brinoria.objetos.ewtextbox();
            ewlabelObra = new brinoria.objetos.ewlabel();
            txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
            ewlabelNumero = new brinoria.objetos.ewlabel();
            ewtextboxNumero = new brinoria.objetos.ewtextbox();
            ewlabelF_Acabado = new brinoria.objetos.ewlabel();
            ewdatetimeF_Acabado = new brinoria.objetos.ewdatetime();
            ewlabelAlmacen = new brinoria.objetos.ewlabel();
            txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            btBrowAlbaranTransformacion = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranTransformacion();
            tabPagePartes = new System.Windows.Forms.TabPage();
            manteTransformacionPartes = new CallaBex.S50.Fabricacion.Visual.UserControls.manteTransformacionPartes();
            btRepartir = new brinoria.objetos.ewbutton();
            ewPanelBorderCabecera._Panel.SuspendLayout();
            ewPanelContenido.SuspendLayout();
            ewpanelLineas.SuspendLayout();
            ewpanelLineasInterior.SuspendLayout();
            ewpanelCabecera.SuspendLayout();
            ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            ewPanelArticulo._Panel.SuspendLayout();
            ewPanelArticulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownCosteUnitario).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownRendimiento).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownPrevistas).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownPeso).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownEntrada).BeginInit();
            ewpanelPie.SuspendLayout();
            ewPanelTituloPieEstructura._Panel.SuspendLayout();
            ewPanelTituloPieEstructura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ewTxtCosteEstructura).BeginInit();
            ewPanelTituloPieTotal._Panel.SuspendLayout();
            ewPanelTituloPieTotal.SuspendLayout();
            ewPanelTransformacion._Panel.SuspendLayout();
            ewPanelTransformacion.SuspendLayout();
            tabPagePartes.SuspendLayout();
            SuspendLayout();
            // 
            // btNuevo
            // 
            btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btSalir.FlatAppearance.BorderSize = 0;
            btSalir.Location = new System.Drawing.Point(195, 2);
            btSalir.Size = new System.Drawing.Size(70, 55);
            btSalir.TabIndex = 1;
            // 
            // btNavegacion
            // 
            btNavegacion.Location = new System.Drawing.Point(3, 2);
            btNavegacion.Size = new System.Drawing.Size(189, 32);
            btNavegacion.TabIndex = 0;
            // 
            // ewPanelBorderCabecera._Panel
            // 
            ewPanelBorderCabecera._Panel.Dock = System.Windows.Forms.DockStyle.None;
            ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(1230, 198);
            ewPanelBorderCabecera.Size = new System.Drawing.Size(1232, 200);
            // 
            // ewPanelContenido
            // 
            ewPanelContenido.Controls.Add(ewPanelArticulo);
            ewPanelContenido.Controls.Add(ewPanelTransformacion);
            ewPanelContenido.Size = new System.Drawing.Size(1230, 198);
            ewPanelContenido.TabIndex = 0;
            ewPanelContenido.Controls.SetChildIndex(ewPanelTransformacion, 0);
            ewPanelContenido.Controls.SetChildIndex(ewlabelFecha, 0);
            ewPanelContenido.Controls.SetChildIndex(txtFecha, 0);
            ewPanelContenido.Controls.SetChildIndex(lbEnUso, 0);
            ewPanelContenido.Controls.SetChildIndex(ewPanelArticulo, 0);
            // 
            // lbEnUso
            // 
            lbEnUso.Location = new System.Drawing.Point(1122, 0);
            // 
            // txtFecha
            // 
            txtFecha.Location = new System.Drawing.Point(301, 40);
            txtFecha.Size = new System.Drawing.Size(107, 24);
            // 
            // ewlabelFecha
            // 
            ewlabelFecha.Location = new System.Drawing.Point(250, 42);
            // 
            // mantegridLinies
            // 
            mantegridLinies.Size = new System.Drawing.Size(1211, 327);
            mantegridLinies.TabIndex = 0;
            // 
            // ewpanelLineas
            // 
            ewpanelLineas.Location = new System.Drawing.Point(9, 295);
            ewpanelLineas.Size = new System.Drawing.Size(1232, 332);
            // 
            // ewpanelLineasInterior
            // 
            ewpanelLineasInterior.Controls.Add(labelTransformacionDetalle);
            ewpanelLineasInterior.Size = new System.Drawing.Size(1230, 330);
            ewpanelLineasInterior.TabIndex = 0;
            ewpanelLineasInterior.Controls.SetChildIndex(ewtabcontrolLineas, 0);
            ewpanelLineasInterior.Controls.SetChildIndex(mantegridLinies, 0);
            ewpanelLineasInterior.Controls.SetChildIndex(labelTransformacionDetalle, 0);
            // 
            // ewpanelCabecera
            // 
            ewpanelCabecera.Controls.Add(btRepartir);
            ewpanelCabecera.Controls.Add(btPartesCostes);
            ewpanelCabecera.Controls.Add(btOpciones);
            ewpanelCabecera.Controls.Add(btComponentes);
            ewpanelCabecera.Controls.Add(btPropiedad);
            ewpanelCabecera.Controls.Add(btObserva);
            ewpanelCabecera.Controls.Add(btAbrirCerrar);
            ewpanelCabecera.Controls.Add(btTransformaciones);
            ewpanelCabecera.Size = new System.Drawing.Size(856, 60);
            ewpanelCabecera.TabIndex = 0;
            ewpanelCabecera.Controls.SetChildIndex(btNuevo, 0);
            ewpanelCabecera.Controls.SetChildIndex(btBorrar, 0);
            ewpanelCabecera.Controls.SetChildIndex(btImprimir, 0);
            ewpanelCabecera.Controls.SetChildIndex(btTransformaciones, 0);
            ewpanelCabecera.Controls.SetChildIndex(btAbrirCerrar, 0);
            ewpanelCabecera.Controls.SetChildIndex(btObserva, 0);
            ewpanelCabecera.Controls.SetChildIndex(btPropiedad, 0);
            ewpanelCabecera.Controls.SetChildIndex(btComponentes, 0);
            ewpanelCabecera.Controls.SetChildIndex(btOpciones, 0);
            ewpanelCabecera.Controls.SetChildIndex(btPartesCostes, 0);
            ewpanelCabecera.Controls.SetChildIndex(btRepartir, 0);
            // 
            // ewtabcontrolLineas
            // 
            ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtabcontrolLineas.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewtabcontrolLineas.Controls.Add(tabPagePartes);
            ewtabcontrolLineas.Size = new System.Drawing.Size(1222, 324);
            ewtabcontrolLineas.Controls.SetChildIndex(tabPagePartes, 0);
            ewtabcontrolLineas.Controls.SetChildIndex(tabPageLineas, 0);
            // 
            // tabPageLineas
            // 
            tabPageLineas.Size = new System.Drawing.Size(1214, 295);
            tabPageLineas.Text = "Componentes";
            // 
            // btNavegacionOrden1
            // 
            btNavegacionOrden1._BackColor = System.Drawing.Color.White;
            btNavegacionOrden1._BackColorBotones = System.Drawing.SystemColors.Control;
            btNavegacionOrden1._Documento = null;
            btNavegacionOrden1._ForeColor = System.Drawing.SystemColors.ControlText;
            btNavegacionOrden1._ReadOnly = false;
            btNavegacionOrden1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            btNavegacionOrden1.BackColor = System.Drawing.Color.White;
            btNavegacionOrden1.Location = new System.Drawing.Point(972, 40);
            btNavegacionOrden1.Name = "btNavegacionOrden1";
            btNavegacionOrden1.Size = new System.Drawing.Size(189, 31);
            btNavegacionOrden1.TabIndex = 0;
            // 
            //
// btPartesCostes
// 
            btPartesCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btPartesCostes._PropiedadesDeEstilos._AplicarEstilos = false;
            btPartesCostes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btPartesCostes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btPartesCostes._Tooltip = "Partes de costes";
            btPartesCostes.BackColor = System.Drawing.Color.White;
            btPartesCostes.FlatAppearance.BorderSize = 0;
            btPartesCostes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btPartesCostes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btPartesCostes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btPartesCostes.Location = new System.Drawing.Point(587, 2);
            btPartesCostes.Name = "btPartesCostes";
            btPartesCostes.Size = new System.Drawing.Size(70, 55);
            btPartesCostes.TabIndex = 7;
            btPartesCostes.Text = "Partes";
            btPartesCostes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btPartesCostes.UseVisualStyleBackColor = true;
            // 
            // btOpciones
            // 
            btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btOpciones._Tooltip = "Mostrar opciones";
            btOpciones.BackColor = System.Drawing.Color.White;
            btOpciones.FlatAppearance.BorderSize = 0;
            btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btOpciones.Location = new System.Drawing.Point(441, 2);
            btOpciones.Name = "btOpciones";
            btOpciones.Size = new System.Drawing.Size(70, 55);
            btOpciones.TabIndex = 6;
            btOpciones.Text = "Opciones";
            btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btOpciones.UseVisualStyleBackColor = true;
            // 
            // btComponentes
            // 
            btComponentes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btComponentes._PropiedadesDeEstilos._AplicarEstilos = false;
            btComponentes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btComponentes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btComponentes._Tooltip = "Las unidades previstas se copiarán a las unidades de entrada siempre que las unidades de entrada sean cero";
            btComponentes.BackColor = System.Drawing.Color.White;
            btComponentes.FlatAppearance.BorderSize = 0;
            btComponentes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btComponentes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btComponentes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btComponentes.Location = new System.Drawing.Point(733, 2);
            btComponentes.Name = "btComponentes";
            btComponentes.Size = new System.Drawing.Size(70, 55);
            btComponentes.TabIndex = 9;
            btComponentes.Text = "Compon.";
            btComponentes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btComponentes.UseVisualStyleBackColor = true;
            // 
            // btPropiedad
            // 
            btPropiedad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btPropiedad._PropiedadesDeEstilos._AplicarEstilos = false;
            btPropiedad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btPropiedad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btPropiedad._Tooltip = "Captura de series o lotes";
            btPropiedad.BackColor = System.Drawing.Color.White;
            btPropiedad.FlatAppearance.BorderSize = 0;
            btPropiedad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btPropiedad.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btPropiedad.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btPropiedad.Location = new System.Drawing.Point(660, 2);
            btPropiedad.Name = "btPropiedad";
            btPropiedad.Size = new System.Drawing.Size(70, 55);
            btPropiedad.TabIndex = 8;
            btPropiedad.Text = "Propiedad";
            btPropiedad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btPropiedad.UseVisualStyleBackColor = true;
            // 
            // btObserva
            // 
            btObserva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btObserva._PropiedadesDeEstilos._AplicarEstilos = false;
            btObserva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btObserva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btObserva._Tooltip = "Observaciones";
            btObserva.BackColor = System.Drawing.Color.White;
            btObserva.FlatAppearance.BorderSize = 0;
            btObserva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btObserva.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btObserva.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btObserva.Location = new System.Drawing.Point(222, 2);
            btObserva.Name = "btObserva";
            btObserva.Size = new System.Drawing.Size(70, 55);
            btObserva.TabIndex = 3;
            btObserva.Text = "Observ.";
            btObserva.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btObserva.UseVisualStyleBackColor = true;
            btObserva.Click += btObserva_Click;
            // 
            // btAbrirCerrar
            // 
            btAbrirCerrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btAbrirCerrar._PropiedadesDeEstilos._AplicarEstilos = false;
            btAbrirCerrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btAbrirCerrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btAbrirCerrar._Tooltip = "Dar por acabado el albarán de transformación";
            btAbrirCerrar.BackColor = System.Drawing.Color.White;
            btAbrirCerrar.FlatAppearance.BorderSize = 0;
            btAbrirCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btAbrirCerrar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btAbrirCerrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btAbrirCerrar.Location = new System.Drawing.Point(295, 2);
            btAbrirCerrar.Name = "btAbrirCerrar";
            btAbrirCerrar.Size = new System.Drawing.Size(70, 55);
            btAbrirCerrar.TabIndex = 4;
            btAbrirCerrar.Text = "Acabar";
            btAbrirCerrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btAbrirCerrar.UseVisualStyleBackColor = true;
            // 
            // btTransformaciones
            // 
            btTransformaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btTransformaciones._PropiedadesDeEstilos._AplicarEstilos = false;
            btTransformaciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btTransformaciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btTransformaciones._Tooltip = "Últimos albaranes de transformación para duplicar";
            btTransformaciones.BackColor = System.Drawing.Color.White;
            btTransformaciones.FlatAppearance.BorderSize = 0;
            btTransformaciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btTransformaciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btTransformaciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btTransformaciones.Location = new System.Drawing.Point(368, 2);
            btTransformaciones.Name = "btTransformaciones";
            btTransformaciones.Size = new System.Drawing.Size(70, 55);
            btTransformaciones.TabIndex = 5;
            btTransformaciones.Text = "Trans.";
            btTransformaciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btTransformaciones.UseVisualStyleBackColor = true;
            // 
            // labelTransformacionDetalle
            // 
            labelTransformacionDetalle._BackColorNegativo = System.Drawing.Color.Salmon;
            labelTransformacionDetalle._BackColorPositivo = System.Drawing.Color.FromArgb(65, 169, 64);
            labelTransformacionDetalle._Documento = null;
            labelTransformacionDetalle._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            labelTransformacionDetalle._ForeColorNegativo = System.Drawing.Color.White;
            labelTransformacionDetalle._ForeColorPositivo = System.Drawing.Color.White;
            labelTransformacionDetalle._Linea = null;
            labelTransformacionDetalle.BackColor = System.Drawing.Color.LemonChiffon;
            labelTransformacionDetalle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelTransformacionDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            labelTransformacionDetalle.Location = new System.Drawing.Point(506, 7);
            labelTransformacionDetalle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            labelTransformacionDetalle.Name = "labelTransformacionDetalle";
            labelTransformacionDetalle.Size = new System.Drawing.Size(700, 20);
            labelTransformacionDetalle.TabIndex = 1;
            // 
            // ewPanelArticulo
            // 
            ewPanelArticulo._Panel.Controls.Add(ewnumericupdownCosteUnitario);
            ewPanelArticulo._Panel.Controls.Add(ewlabelCoste);
            ewPanelArticulo._Panel.Controls.Add(ewlabelPorcentaje);
            ewPanelArticulo._Panel.Controls.Add(ewnumericupdownRendimiento);
            ewPanelArticulo._Panel.Controls.Add(ewlabelRendimiento);
            ewPanelArticulo._Panel.Controls.Add(ewnumericupdownPrevistas);
            ewPanelArticulo._Panel.Controls.Add(ewlabelPrevistas);
            ewPanelArticulo._Panel.Controls.Add(txtColor);
            ewPanelArticulo._Panel.Controls.Add(ewlabelColor);
            ewPanelArticulo._Panel.Controls.Add(ewlabelEntrada);
            ewPanelArticulo._Panel.Controls.Add(labelTransformacionCabecera);
            ewPanelArticulo._Panel.Controls.Add(txtArticulo);
            ewPanelArticulo._Panel.Controls.Add(btConsultarAsignacion);
            ewPanelArticulo._Panel.Controls.Add(ewlabelArticulo);
            ewPanelArticulo._Panel.Controls.Add(ewnumericupdownPeso);
            ewPanelArticulo._Panel.Controls.Add(ewnumericupdownEntrada);
            ewPanelArticulo._Panel.Controls.Add(ewlabelTalla);
            ewPanelArticulo._Panel.Controls.Add(ewlabelPeso);
            ewPanelArticulo._Panel.Controls.Add(txtTalla);
            ewPanelArticulo._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelArticulo._Panel.Name = "_Panel";
            ewPanelArticulo._Panel.Size = new System.Drawing.Size(600, 180);
            ewPanelArticulo._Panel.TabIndex = 1;
            ewPanelArticulo._Titulo = "Artículo a transformar";
            ewPanelArticulo.AllowDrop = true;
            ewPanelArticulo.BackColor = System.Drawing.SystemColors.Control;
            ewPanelArticulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelArticulo.Location = new System.Drawing.Point(626, 7);
            ewPanelArticulo.Margin = new System.Windows.Forms.Padding(0);
            ewPanelArticulo.Name = "ewPanelArticulo";
            ewPanelArticulo.Size = new System.Drawing.Size(600, 180);
            ewPanelArticulo.TabIndex = 3;
            // 
            // ewnumericupdownCosteUnitario
            // 
            ewnumericupdownCosteUnitario._DescripcionError = "";
            ewnumericupdownCosteUnitario._DescripcionOpcional = null;
            ewnumericupdownCosteUnitario._Divisa = "";
            ewnumericupdownCosteUnitario._EditMode = false;
            ewnumericupdownCosteUnitario._ErrorValidation = false;
            ewnumericupdownCosteUnitario._EsOpcionalConfigUser = false;
            ewnumericupdownCosteUnitario._PermitirConfigUser = true;
            ewnumericupdownCosteUnitario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewnumericupdownCosteUnitario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewnumericupdownCosteUnitario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewnumericupdownCosteUnitario._ReadOnly = false;
            ewnumericupdownCosteUnitario._SelectOnEntry = false;
            ewnumericupdownCosteUnitario._Tooltip = "";
            ewnumericupdownCosteUnitario._UsuarioPermiteConfigUser = false;
            ewnumericupdownCosteUnitario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewnumericupdownCosteUnitario.Location = new System.Drawing.Point(113, 133);
            ewnumericupdownCosteUnitario.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            ewnumericupdownCosteUnitario.Minimum = new decimal(new int[] { -727379969, 232, 0, int.MinValue });
            ewnumericupdownCosteUnitario.Name = "ewnumericupdownCosteUnitario";
            ewnumericupdownCosteUnitario.Size = new System.Drawing.Size(120, 24);
            ewnumericupdownCosteUnitario.TabIndex = 17;
            ewnumericupdownCosteUnitario.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewnumericupdownCosteUnitario.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelCoste
            // 
            ewlabelCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelCoste.AutoSize = true;
            ewlabelCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelCoste.Location = new System.Drawing.Point(13, 136);
            ewlabelCoste.Name = "ewlabelCoste";
            ewlabelCoste.Size = new System.Drawing.Size(92, 17);
            ewlabelCoste.TabIndex = 16;
            ewlabelCoste.Text = "Coste unitario:";
            // 
            // ewlabelPorcentaje
            // 
            ewlabelPorcentaje._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPorcentaje.AutoSize = true;
            ewlabelPorcentaje.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelPorcentaje.Location = new System.Drawing.Point(540, 109);
            ewlabelPorcentaje.Name = "ewlabelPorcentaje";
            ewlabelPorcentaje.Size = new System.Drawing.Size(19, 17);
            ewlabelPorcentaje.TabIndex = 15;
            ewlabelPorcentaje.Text = "%";
            // 
            // ewnumericupdownRendimiento
            // 
            ewnumericupdownRendimiento._DescripcionError = "";
            ewnumericupdownRendimiento._DescripcionOpcional = null;
            ewnumericupdownRendimiento._EditMode = false;
            ewnumericupdownRendimiento._ErrorValidation = false;
            ewnumericupdownRendimiento._EsOpcionalConfigUser = false;
            ewnumericupdownRendimiento._PermitirConfigUser = true;
            ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewnumericupdownRendimiento._ReadOnly = false;
            ewnumericupdownRendimiento._SelectOnEntry = false;
            ewnumericupdownRendimiento._Tooltip = "";
            ewnumericupdownRendimiento._UsuarioPermiteConfigUser = false;
            ewnumericupdownRendimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewnumericupdownRendimiento.Location = new System.Drawing.Point(404, 106);
            ewnumericupdownRendimiento.Name = "ewnumericupdownRendimiento";
            ewnumericupdownRendimiento.Size = new System.Drawing.Size(120, 24);
            ewnumericupdownRendimiento.TabIndex = 14;
            ewnumericupdownRendimiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewnumericupdownRendimiento.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelRendimiento
            // 
            ewlabelRendimiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelRendimiento.AutoSize = true;
            ewlabelRendimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelRendimiento.Location = new System.Drawing.Point(305, 109);
            ewlabelRendimiento.Name = "ewlabelRendimiento";
            ewlabelRendimiento.Size = new System.Drawing.Size(84, 17);
            ewlabelRendimiento.TabIndex = 13;
            ewlabelRendimiento.Text = "Rendimiento:";
            // 
            // ewnumericupdownPrevistas
            // 
            ewnumericupdownPrevistas._DescripcionError = "";
            ewnumericupdownPrevistas._DescripcionOpcional = null;
            ewnumericupdownPrevistas._EditMode = false;
            ewnumericupdownPrevistas._ErrorValidation = false;
            ewnumericupdownPrevistas._EsOpcionalConfigUser = false;
            ewnumericupdownPrevistas._PermitirConfigUser = true;
            ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewnumericupdownPrevistas._ReadOnly = false;
            ewnumericupdownPrevistas._SelectOnEntry = false;
            ewnumericupdownPrevistas._Tooltip = "";
            ewnumericupdownPrevistas._UsuarioPermiteConfigUser = false;
            ewnumericupdownPrevistas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewnumericupdownPrevistas.Location = new System.Drawing.Point(404, 79);
            ewnumericupdownPrevistas.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            ewnumericupdownPrevistas.Name = "ewnumericupdownPrevistas";
            ewnumericupdownPrevistas.Size = new System.Drawing.Size(120, 24);
            ewnumericupdownPrevistas.TabIndex = 10;
            ewnumericupdownPrevistas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewnumericupdownPrevistas.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelPrevistas
            // 
            ewlabelPrevistas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPrevistas.AutoSize = true;
            ewlabelPrevistas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelPrevistas.Location = new System.Drawing.Point(305, 83);
            ewlabelPrevistas.Name = "ewlabelPrevistas";
            ewlabelPrevistas.Size = new System.Drawing.Size(56, 17);
            ewlabelPrevistas.TabIndex = 9;
            ewlabelPrevistas.Text = "Iniciales:";
            // 
            // txtColor
            // 
            txtColor._Alto_Despleg_Combo = 106;
            txtColor._Ancho_Despleg_Combo = 197;
            txtColor._AnchoCombo = 0;
            txtColor._Autoload_Mante_FirstValue = false;
            txtColor._CaracterAncho = ' ';
            txtColor._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtColor._ColumnasMultiLine");
            txtColor._Consultar_Usuario_Seleccion_Multiple = true;
            txtColor._CrearManteSiCodigoNoExiste = true;
            txtColor._DescripcionError = "";
            txtColor._DescripcionOpcional = null;
            txtColor._EditMode = false;
            txtColor._EsOpcionalConfigUser = false;
            txtColor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtColor._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtColor._ListaTodosCodigos");
            txtColor._MensajeNoSePuedeCrear = "El código no es válido.";
            txtColor._Mostrar_Mensaje = true;
            txtColor._PermitirConfigUser = true;
            txtColor._PermitirFiltradoAutomaticoTextoParcial = true;
            txtColor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtColor._UsuarioPermiteConfigUser = false;
            txtColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtColor.Location = new System.Drawing.Point(404, 53);
            txtColor.Margin = new System.Windows.Forms.Padding(2);
            txtColor.Name = "txtColor";
            txtColor.Size = new System.Drawing.Size(161, 25);
            txtColor.TabIndex = 5;
            // 
            // ewlabelColor
            // 
            ewlabelColor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelColor.AutoSize = true;
            ewlabelColor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelColor.Location = new System.Drawing.Point(305, 56);
            ewlabelColor.Name = "ewlabelColor";
            ewlabelColor.Size = new System.Drawing.Size(43, 17);
            ewlabelColor.TabIndex = 4;
            ewlabelColor.Text = "Color:";
            // 
            // ewlabelEntrada
            // 
            ewlabelEntrada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelEntrada.AutoSize = true;
            ewlabelEntrada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelEntrada.Location = new System.Drawing.Point(13, 82);
            ewlabelEntrada.Name = "ewlabelEntrada";
            ewlabelEntrada.Size = new System.Drawing.Size(66, 17);
            ewlabelEntrada.TabIndex = 6;
            ewlabelEntrada.Text = "Unidades:";
            // 
            // labelTransformacionCabecera
            // 
            labelTransformacionCabecera._BackColorNegativo = System.Drawing.Color.Salmon;
            labelTransformacionCabecera._BackColorPositivo = System.Drawing.Color.FromArgb(65, 169, 64);
            labelTransformacionCabecera._Documento = null;
            labelTransformacionCabecera._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            labelTransformacionCabecera._ForeColorNegativo = System.Drawing.Color.White;
            labelTransformacionCabecera._ForeColorPositivo = System.Drawing.Color.White;
            labelTransformacionCabecera.BackColor = System.Drawing.Color.LemonChiffon;
            labelTransformacionCabecera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            labelTransformacionCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelTransformacionCabecera.Location = new System.Drawing.Point(16, 158);
            labelTransformacionCabecera.Name = "labelTransformacionCabecera";
            labelTransformacionCabecera.Size = new System.Drawing.Size(560, 20);
            labelTransformacionCabecera.TabIndex = 18;
            // 
            // txtArticulo
            // 
            txtArticulo._Alto_Despleg_Combo = 106;
            txtArticulo._Ancho_Despleg_Combo = 197;
            txtArticulo._AnchoCombo = 0;
            txtArticulo._Autoload_Mante_FirstValue = false;
            txtArticulo._Browser_Titulo = "Listado de artículos";
            txtArticulo._CaracterAncho = ' ';
            txtArticulo._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtArticulo._ColumnasMultiLine");
            txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            txtArticulo._CrearManteSiCodigoNoExiste = true;
            txtArticulo._DescripcionError = "";
            txtArticulo._DescripcionOpcional = null;
            txtArticulo._EditMode = false;
            txtArticulo._EsOpcionalConfigUser = false;
            txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtArticulo._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtArticulo._ListaTodosCodigos");
            txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            txtArticulo._Mostrar_Mensaje = true;
            txtArticulo._PermitirConfigUser = true;
            txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtArticulo._UsuarioPermiteConfigUser = false;
            txtArticulo._Valor_Vacio = true;
            txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtArticulo.Location = new System.Drawing.Point(113, 27);
            txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            txtArticulo.Name = "txtArticulo";
            txtArticulo.Size = new System.Drawing.Size(452, 25);
            txtArticulo.TabIndex = 1;
            // 
            // btConsultarAsignacion
            // 
            btConsultarAsignacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btConsultarAsignacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btConsultarAsignacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btConsultarAsignacion._Tooltip = "Consultar asignación";
            btConsultarAsignacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btConsultarAsignacion.Location = new System.Drawing.Point(239, 78);
            btConsultarAsignacion.Name = "btConsultarAsignacion";
            btConsultarAsignacion.Size = new System.Drawing.Size(24, 24);
            btConsultarAsignacion.TabIndex = 8;
            btConsultarAsignacion.UseVisualStyleBackColor = true;
            // 
            // ewlabelArticulo
            // 
            ewlabelArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelArticulo.AutoSize = true;
            ewlabelArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelArticulo.Location = new System.Drawing.Point(13, 30);
            ewlabelArticulo.Name = "ewlabelArticulo";
            ewlabelArticulo.Size = new System.Drawing.Size(55, 17);
            ewlabelArticulo.TabIndex = 0;
            ewlabelArticulo.Text = "Artículo:";
            // 
            // ewnumericupdownPeso
            // 
            ewnumericupdownPeso._DescripcionError = "";
            ewnumericupdownPeso._DescripcionOpcional = null;
            ewnumericupdownPeso._EditMode = false;
            ewnumericupdownPeso._ErrorValidation = false;
            ewnumericupdownPeso._EsOpcionalConfigUser = false;
            ewnumericupdownPeso._PermitirConfigUser = true;
            ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewnumericupdownPeso._ReadOnly = false;
            ewnumericupdownPeso._SelectOnEntry = false;
            ewnumericupdownPeso._Tooltip = "";
            ewnumericupdownPeso._UsuarioPermiteConfigUser = false;
            ewnumericupdownPeso.DecimalPlaces = 2;
            ewnumericupdownPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewnumericupdownPeso.Location = new System.Drawing.Point(113, 106);
            ewnumericupdownPeso.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            ewnumericupdownPeso.Minimum = new decimal(new int[] { -727379969, 232, 0, int.MinValue });
            ewnumericupdownPeso.Name = "ewnumericupdownPeso";
            ewnumericupdownPeso.Size = new System.Drawing.Size(120, 24);
            ewnumericupdownPeso.TabIndex = 12;
            ewnumericupdownPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewnumericupdownPeso.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewnumericupdownEntrada
            // 
            ewnumericupdownEntrada._DescripcionError = "";
            ewnumericupdownEntrada._DescripcionOpcional = null;
            ewnumericupdownEntrada._EditMode = false;
            ewnumericupdownEntrada._ErrorValidation = false;
            ewnumericupdownEntrada._EsOpcionalConfigUser = false;
            ewnumericupdownEntrada._PermitirConfigUser = true;
            ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewnumericupdownEntrada._ReadOnly = false;
            ewnumericupdownEntrada._SelectOnEntry = false;
            ewnumericupdownEntrada._Tooltip = "";
            ewnumericupdownEntrada._UsuarioPermiteConfigUser = false;
            ewnumericupdownEntrada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewnumericupdownEntrada.Location = new System.Drawing.Point(113, 79);
            ewnumericupdownEntrada.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            ewnumericupdownEntrada.Name = "ewnumericupdownEntrada";
            ewnumericupdownEntrada.Size = new System.Drawing.Size(120, 24);
            ewnumericupdownEntrada.TabIndex = 7;
            ewnumericupdownEntrada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewnumericupdownEntrada.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelTalla
            // 
            ewlabelTalla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTalla.AutoSize = true;
            ewlabelTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTalla.Location = new System.Drawing.Point(13, 56);
            ewlabelTalla.Name = "ewlabelTalla";
            ewlabelTalla.Size = new System.Drawing.Size(37, 17);
            ewlabelTalla.TabIndex = 2;
            ewlabelTalla.Text = "Talla:";
            // 
            // ewlabelPeso
            // 
            ewlabelPeso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelPeso.AutoSize = true;
            ewlabelPeso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelPeso.Location = new System.Drawing.Point(13, 109);
            ewlabelPeso.Name = "ewlabelPeso";
            ewlabelPeso.Size = new System.Drawing.Size(39, 17);
            ewlabelPeso.TabIndex = 11;
            ewlabelPeso.Text = "Peso:";
            // 
            // txtTalla
            // 
            txtTalla._Alto_Despleg_Combo = 106;
            txtTalla._Ancho_Despleg_Combo = 197;
            txtTalla._AnchoCombo = 0;
            txtTalla._Autoload_Mante_FirstValue = false;
            txtTalla._CaracterAncho = ' ';
            txtTalla._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtTalla._ColumnasMultiLine");
            txtTalla._Consultar_Usuario_Seleccion_Multiple = true;
            txtTalla._CrearManteSiCodigoNoExiste = true;
            txtTalla._DescripcionError = "";
            txtTalla._DescripcionOpcional = null;
            txtTalla._EditMode = false;
            txtTalla._EsOpcionalConfigUser = false;
            txtTalla._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTalla._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtTalla._ListaTodosCodigos");
            txtTalla._MensajeNoSePuedeCrear = "El código no es válido.";
            txtTalla._Mostrar_Mensaje = true;
            txtTalla._PermitirConfigUser = true;
            txtTalla._PermitirFiltradoAutomaticoTextoParcial = true;
            txtTalla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtTalla._UsuarioPermiteConfigUser = false;
            txtTalla.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtTalla.Location = new System.Drawing.Point(113, 53);
            txtTalla.Margin = new System.Windows.Forms.Padding(2);
            txtTalla.Name = "txtTalla";
            txtTalla.Size = new System.Drawing.Size(176, 25);
            txtTalla.TabIndex = 3;
            // 
            // ewpanelPie
            // 
            ewpanelPie._BorderColor = System.Drawing.Color.FromArgb(203, 203, 201);
            ewpanelPie._ShowBorder = true;
            ewpanelPie.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            ewpanelPie.Controls.Add(ewPanelTituloPieEstructura);
            ewpanelPie.Controls.Add(ewPanelTituloPieTotal);
            ewpanelPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewpanelPie.Location = new System.Drawing.Point(8, 631);
            ewpanelPie.Name = "ewpanelPie";
            ewpanelPie.Size = new System.Drawing.Size(1233, 116);
            ewpanelPie.TabIndex = 1;
            // 
            // ewPanelTituloPieEstructura
            // 
            // 
            // ewPanelTituloPieEstructura._Panel
            // 
            ewPanelTituloPieEstructura._Panel.AllowDrop = true;
            ewPanelTituloPieEstructura._Panel.Controls.Add(ewTxtCosteEstructura);
            ewPanelTituloPieEstructura._Panel.Controls.Add(ewlabeltpc_estructura);
            ewPanelTituloPieEstructura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloPieEstructura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTituloPieEstructura._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloPieEstructura._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTituloPieEstructura._Panel.Name = "_Panel";
            ewPanelTituloPieEstructura._Panel.Size = new System.Drawing.Size(400, 109);
            ewPanelTituloPieEstructura._Panel.TabIndex = 1;
            ewPanelTituloPieEstructura._Titulo = "Estructura";
            ewPanelTituloPieEstructura.AllowDrop = true;
            ewPanelTituloPieEstructura.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloPieEstructura.Font = new System.Drawing.Font("Arial", 9.75F);
            ewPanelTituloPieEstructura.Location = new System.Drawing.Point(10, 2);
            ewPanelTituloPieEstructura.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloPieEstructura.Name = "ewPanelTituloPieEstructura";
            ewPanelTituloPieEstructura.Size = new System.Drawing.Size(400, 109);
            ewPanelTituloPieEstructura.TabIndex = 0;
            // 
            // ewTxtCosteEstructura
            // 
            ewTxtCosteEstructura._DescripcionError = "";
            ewTxtCosteEstructura._DescripcionOpcional = null;
            ewTxtCosteEstructura._EditMode = false;
            ewTxtCosteEstructura._ErrorValidation = false;
            ewTxtCosteEstructura._EsOpcionalConfigUser = false;
            ewTxtCosteEstructura._PermitirConfigUser = true;
            ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewTxtCosteEstructura._ReadOnly = false;
            ewTxtCosteEstructura._SelectOnEntry = false;
            ewTxtCosteEstructura._Tooltip = "";
            ewTxtCosteEstructura._UsuarioPermiteConfigUser = false;
            ewTxtCosteEstructura.DecimalPlaces = 2;
            ewTxtCosteEstructura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewTxtCosteEstructura.Location = new System.Drawing.Point(240, 25);
            ewTxtCosteEstructura.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            ewTxtCosteEstructura.Minimum = new decimal(new int[] { -727379969, 232, 0, int.MinValue });
            ewTxtCosteEstructura.Name = "ewTxtCosteEstructura";
            ewTxtCosteEstructura.Size = new System.Drawing.Size(61, 24);
            ewTxtCosteEstructura.TabIndex = 1;
            ewTxtCosteEstructura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            ewTxtCosteEstructura.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabeltpc_estructura
            // 
            ewlabeltpc_estructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabeltpc_estructura.AutoSize = true;
            ewlabeltpc_estructura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabeltpc_estructura.Location = new System.Drawing.Point(40, 27);
            ewlabeltpc_estructura.Name = "ewlabeltpc_estructura";
            ewlabeltpc_estructura.Size = new System.Drawing.Size(140, 17);
            ewlabeltpc_estructura.TabIndex = 0;
            ewlabeltpc_estructura.Text = "% Coste de estructura:";
            // 
            // ewPanelTituloPieTotal
            // 
            // 
            // ewPanelTituloPieTotal._Panel
            // 
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalEstructura);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalArticuloTransformar);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalPartes);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalCoste);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalEstructuraValor);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalArticuloTransformarValor);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalPartesValor);
            ewPanelTituloPieTotal._Panel.Controls.Add(ewlabelTotalCosteValor);
            ewPanelTituloPieTotal._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTituloPieTotal._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTituloPieTotal._Panel.Name = "_Panel";
            ewPanelTituloPieTotal._Panel.Size = new System.Drawing.Size(400, 109);
            ewPanelTituloPieTotal._Panel.TabIndex = 1;
            ewPanelTituloPieTotal._Titulo = "Total costes transformación";
            ewPanelTituloPieTotal.AllowDrop = true;
            ewPanelTituloPieTotal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            ewPanelTituloPieTotal.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTituloPieTotal.Font = new System.Drawing.Font("Arial", 9.75F);
            ewPanelTituloPieTotal.Location = new System.Drawing.Point(830, 2);
            ewPanelTituloPieTotal.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTituloPieTotal.Name = "ewPanelTituloPieTotal";
            ewPanelTituloPieTotal.Size = new System.Drawing.Size(400, 109);
            ewPanelTituloPieTotal.TabIndex = 1;
            // 
            // ewlabelTotalEstructura
            // 
            ewlabelTotalEstructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalEstructura._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalEstructura.AutoSize = true;
            ewlabelTotalEstructura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalEstructura.Location = new System.Drawing.Point(40, 27);
            ewlabelTotalEstructura.Name = "ewlabelTotalEstructura";
            ewlabelTotalEstructura.Size = new System.Drawing.Size(69, 17);
            ewlabelTotalEstructura.TabIndex = 0;
            ewlabelTotalEstructura.Text = "Estructura:";
            // 
            // ewlabelTotalArticuloTransformar
            // 
            ewlabelTotalArticuloTransformar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalArticuloTransformar._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalArticuloTransformar.AutoSize = true;
            ewlabelTotalArticuloTransformar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalArticuloTransformar.Location = new System.Drawing.Point(40, 47);
            ewlabelTotalArticuloTransformar.Name = "ewlabelTotalArticuloTransformar";
            ewlabelTotalArticuloTransformar.Size = new System.Drawing.Size(139, 17);
            ewlabelTotalArticuloTransformar.TabIndex = 2;
            ewlabelTotalArticuloTransformar.Text = "Artículo a transformar:";
            // 
            // ewlabelTotalPartes
            // 
            ewlabelTotalPartes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalPartes._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalPartes.AutoSize = true;
            ewlabelTotalPartes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalPartes.Location = new System.Drawing.Point(40, 67);
            ewlabelTotalPartes.Name = "ewlabelTotalPartes";
            ewlabelTotalPartes.Size = new System.Drawing.Size(101, 17);
            ewlabelTotalPartes.TabIndex = 4;
            ewlabelTotalPartes.Text = "Partes de coste:";
            // 
            // ewlabelTotalCoste
            // 
            ewlabelTotalCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalCoste._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalCoste.AutoSize = true;
            ewlabelTotalCoste.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            ewlabelTotalCoste.Location = new System.Drawing.Point(40, 87);
            ewlabelTotalCoste.Name = "ewlabelTotalCoste";
            ewlabelTotalCoste.Size = new System.Drawing.Size(79, 17);
            ewlabelTotalCoste.TabIndex = 6;
            ewlabelTotalCoste.Text = "Total coste:";
            // 
            // ewlabelTotalEstructuraValor
            // 
            ewlabelTotalEstructuraValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalEstructuraValor._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalEstructuraValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalEstructuraValor.Location = new System.Drawing.Point(240, 27);
            ewlabelTotalEstructuraValor.Name = "ewlabelTotalEstructuraValor";
            ewlabelTotalEstructuraValor.Size = new System.Drawing.Size(100, 17);
            ewlabelTotalEstructuraValor.TabIndex = 1;
            ewlabelTotalEstructuraValor.Text = "0.00";
            ewlabelTotalEstructuraValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalArticuloTransformarValor
            // 
            ewlabelTotalArticuloTransformarValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalArticuloTransformarValor._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalArticuloTransformarValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalArticuloTransformarValor.Location = new System.Drawing.Point(240, 47);
            ewlabelTotalArticuloTransformarValor.Name = "ewlabelTotalArticuloTransformarValor";
            ewlabelTotalArticuloTransformarValor.Size = new System.Drawing.Size(100, 17);
            ewlabelTotalArticuloTransformarValor.TabIndex = 3;
            ewlabelTotalArticuloTransformarValor.Text = "0.00";
            ewlabelTotalArticuloTransformarValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalPartesValor
            // 
            ewlabelTotalPartesValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalPartesValor._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalPartesValor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelTotalPartesValor.Location = new System.Drawing.Point(240, 67);
            ewlabelTotalPartesValor.Name = "ewlabelTotalPartesValor";
            ewlabelTotalPartesValor.Size = new System.Drawing.Size(100, 17);
            ewlabelTotalPartesValor.TabIndex = 5;
            ewlabelTotalPartesValor.Text = "0.00";
            ewlabelTotalPartesValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalCosteValor
            // 
            ewlabelTotalCosteValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelTotalCosteValor._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelTotalCosteValor.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            ewlabelTotalCosteValor.Location = new System.Drawing.Point(240, 87);
            ewlabelTotalCosteValor.Name = "ewlabelTotalCosteValor";
            ewlabelTotalCosteValor.Size = new System.Drawing.Size(100, 17);
            ewlabelTotalCosteValor.TabIndex = 7;
            ewlabelTotalCosteValor.Text = "0.00";
            ewlabelTotalCosteValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewPanelTransformacion
            // 
            // 
            // ewPanelTransformacion._Panel
            // 
            ewPanelTransformacion._Panel.AllowDrop = true;
            ewPanelTransformacion._Panel.Controls.Add(ewlabelOperario);
            ewPanelTransformacion._Panel.Controls.Add(txtOperario);
            ewPanelTransformacion._Panel.Controls.Add(ewlabelReferencia);
            ewPanelTransformacion._Panel.Controls.Add(ewtextboxReferencia);
            ewPanelTransformacion._Panel.Controls.Add(ewlabelObra);
            ewPanelTransformacion._Panel.Controls.Add(txtObra);
            ewPanelTransformacion._Panel.Controls.Add(ewlabelNumero);
            ewPanelTransformacion._Panel.Controls.Add(ewtextboxNumero);
            ewPanelTransformacion._Panel.Controls.Add(ewlabelF_Acabado);
            ewPanelTransformacion._Panel.Controls.Add(ewdatetimeF_Acabado);
            ewPanelTransformacion._Panel.Controls.Add(ewlabelAlmacen);
            ewPanelTransformacion._Panel.Controls.Add(txtAlmacen);
            ewPanelTransformacion._Panel.Controls.Add(btBrowAlbaranTransformacion);
            ewPanelTransformacion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            ewPanelTransformacion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTransformacion._Panel.Location = new System.Drawing.Point(0, 0);
            ewPanelTransformacion._Panel.Margin = new System.Windows.Forms.Padding(4);
            ewPanelTransformacion._Panel.Name = "_Panel";
            ewPanelTransformacion._Panel.Size = new System.Drawing.Size(600, 180);
            ewPanelTransformacion._Panel.TabIndex = 1;
            ewPanelTransformacion._Titulo = "Transformación";
            ewPanelTransformacion.AllowDrop = true;
            ewPanelTransformacion.BackColor = System.Drawing.SystemColors.Control;
            ewPanelTransformacion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ewPanelTransformacion.Location = new System.Drawing.Point(9, 7);
            ewPanelTransformacion.Margin = new System.Windows.Forms.Padding(0);
            ewPanelTransformacion.Name = "ewPanelTransformacion";
            ewPanelTransformacion.Size = new System.Drawing.Size(600, 180);
            ewPanelTransformacion.TabIndex = 0;
            // 
            // ewlabelOperario
            // 
            ewlabelOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelOperario.AutoSize = true;
            ewlabelOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelOperario.Location = new System.Drawing.Point(26, 126);
            ewlabelOperario.Name = "ewlabelOperario";
            ewlabelOperario.Size = new System.Drawing.Size(64, 17);
            ewlabelOperario.TabIndex = 9;
            ewlabelOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            txtOperario._Alto_Despleg_Combo = 106;
            txtOperario._Ancho_Despleg_Combo = 197;
            txtOperario._AnchoCombo = 0;
            txtOperario._Autoload_Mante_FirstValue = false;
            txtOperario._CaracterAncho = ' ';
            txtOperario._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtOperario._ColumnasMultiLine");
            txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            txtOperario._CrearManteSiCodigoNoExiste = true;
            txtOperario._DescripcionError = "";
            txtOperario._DescripcionOpcional = null;
            txtOperario._Documento = null;
            txtOperario._EditMode = false;
            txtOperario._EsOpcionalConfigUser = false;
            txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtOperario._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtOperario._ListaTodosCodigos");
            txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            txtOperario._Mostrar_Mensaje = true;
            txtOperario._PermitirConfigUser = true;
            txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtOperario._UsuarioPermiteConfigUser = false;
            txtOperario._ValidarClaveOperario = false;
            txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtOperario.Location = new System.Drawing.Point(103, 123);
            txtOperario.Margin = new System.Windows.Forms.Padding(2);
            txtOperario.Name = "txtOperario";
            txtOperario.Size = new System.Drawing.Size(494, 25);
            txtOperario.TabIndex = 10;
            // 
            // ewlabelReferencia
            // 
            ewlabelReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelReferencia.AutoSize = true;
            ewlabelReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelReferencia.Location = new System.Drawing.Point(26, 66);
            ewlabelReferencia.Name = "ewlabelReferencia";
            ewlabelReferencia.Size = new System.Drawing.Size(72, 17);
            ewlabelReferencia.TabIndex = 5;
            ewlabelReferencia.Text = "Referencia:";
            // 
            // ewtextboxReferencia
            // 
            ewtextboxReferencia._CanChangeStyle = false;
            ewtextboxReferencia._DescripcionError = "";
            ewtextboxReferencia._DescripcionOpcional = null;
            ewtextboxReferencia._EditMode = false;
            ewtextboxReferencia._ErrorValidation = false;
            ewtextboxReferencia._EsOpcionalConfigUser = false;
            ewtextboxReferencia._NoMostrarTecladoTactil = false;
            ewtextboxReferencia._PasswordChar = '\0';
            ewtextboxReferencia._PermitirConfigUser = true;
            ewtextboxReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtextboxReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtextboxReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtextboxReferencia._SoloNumeros = false;
            ewtextboxReferencia._Tactil_Teclat_Numeric = false;
            ewtextboxReferencia._Tooltip = "";
            ewtextboxReferencia._UsuarioPermiteConfigUser = false;
            ewtextboxReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtextboxReferencia.Location = new System.Drawing.Point(103, 63);
            ewtextboxReferencia.MaxLength = 0;
            ewtextboxReferencia.Name = "ewtextboxReferencia";
            ewtextboxReferencia.Size = new System.Drawing.Size(296, 24);
            ewtextboxReferencia.TabIndex = 6;
            // 
            // ewlabelObra
            // 
            ewlabelObra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelObra.AutoSize = true;
            ewlabelObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelObra.Location = new System.Drawing.Point(26, 156);
            ewlabelObra.Name = "ewlabelObra";
            ewlabelObra.Size = new System.Drawing.Size(41, 17);
            ewlabelObra.TabIndex = 11;
            ewlabelObra.Text = "Obra:";
            // 
            // txtObra
            // 
            txtObra._Alto_Despleg_Combo = 106;
            txtObra._Ancho_Despleg_Combo = 197;
            txtObra._AnchoCombo = 0;
            txtObra._Autoload_Mante_FirstValue = false;
            txtObra._CaracterAncho = ' ';
            txtObra._Cliente = "";
            txtObra._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtObra._ColumnasMultiLine");
            txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            txtObra._CrearManteSiCodigoNoExiste = true;
            txtObra._DescripcionError = "";
            txtObra._DescripcionOpcional = null;
            txtObra._Documento = null;
            txtObra._EditMode = false;
            txtObra._EsOpcionalConfigUser = false;
            txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtObra._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtObra._ListaTodosCodigos");
            txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
            txtObra._Mostrar_Mensaje = true;
            txtObra._PermitirConfigUser = true;
            txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
            txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtObra._UsuarioPermiteConfigUser = false;
            txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtObra.Location = new System.Drawing.Point(103, 153);
            txtObra.Margin = new System.Windows.Forms.Padding(2);
            txtObra.Name = "txtObra";
            txtObra.Size = new System.Drawing.Size(494, 25);
            txtObra.TabIndex = 12;
            txtObra.Visible = false;
            // 
            // ewlabelNumero
            // 
            ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelNumero.AutoSize = true;
            ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelNumero.Location = new System.Drawing.Point(26, 36);
            ewlabelNumero.Name = "ewlabelNumero";
            ewlabelNumero.Size = new System.Drawing.Size(59, 17);
            ewlabelNumero.TabIndex = 0;
            ewlabelNumero.Text = "Número:";
            // 
            // ewtextboxNumero
            // 
            ewtextboxNumero._CanChangeStyle = false;
            ewtextboxNumero._DescripcionError = "";
            ewtextboxNumero._DescripcionOpcional = null;
            ewtextboxNumero._EditMode = false;
            ewtextboxNumero._ErrorValidation = false;
            ewtextboxNumero._EsOpcionalConfigUser = false;
            ewtextboxNumero._NoMostrarTecladoTactil = false;
            ewtextboxNumero._PasswordChar = '\0';
            ewtextboxNumero._PermitirConfigUser = true;
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            ewtextboxNumero._SoloNumeros = false;
            ewtextboxNumero._Tactil_Teclat_Numeric = false;
            ewtextboxNumero._Tooltip = "";
            ewtextboxNumero._UsuarioPermiteConfigUser = false;
            ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewtextboxNumero.Location = new System.Drawing.Point(103, 33);
            ewtextboxNumero.MaxLength = 0;
            ewtextboxNumero.Name = "ewtextboxNumero";
            ewtextboxNumero.Size = new System.Drawing.Size(100, 24);
            ewtextboxNumero.TabIndex = 1;
            // 
            // ewlabelF_Acabado
            // 
            ewlabelF_Acabado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelF_Acabado.AutoSize = true;
            ewlabelF_Acabado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelF_Acabado.Location = new System.Drawing.Point(405, 36);
            ewlabelF_Acabado.Name = "ewlabelF_Acabado";
            ewlabelF_Acabado.Size = new System.Drawing.Size(76, 17);
            ewlabelF_Acabado.TabIndex = 3;
            ewlabelF_Acabado.Text = "F. Acabado:";
            // 
            // ewdatetimeF_Acabado
            // 
            ewdatetimeF_Acabado._ErrorValidation = false;
            ewdatetimeF_Acabado.CustomFormat = "dd'/'MM'/'yyyy";
            ewdatetimeF_Acabado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewdatetimeF_Acabado.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            ewdatetimeF_Acabado.Location = new System.Drawing.Point(486, 33);
            ewdatetimeF_Acabado.MinDate = new System.DateTime(2020, 1, 1, 0, 0, 0, 0);
            ewdatetimeF_Acabado.Name = "ewdatetimeF_Acabado";
            ewdatetimeF_Acabado.Size = new System.Drawing.Size(107, 24);
            ewdatetimeF_Acabado.TabIndex = 4;
            // 
            // ewlabelAlmacen
            // 
            ewlabelAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabelAlmacen.AutoSize = true;
            ewlabelAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabelAlmacen.Location = new System.Drawing.Point(26, 96);
            ewlabelAlmacen.Name = "ewlabelAlmacen";
            ewlabelAlmacen.Size = new System.Drawing.Size(60, 17);
            ewlabelAlmacen.TabIndex = 7;
            ewlabelAlmacen.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            txtAlmacen._Alto_Despleg_Combo = 106;
            txtAlmacen._Ancho_Despleg_Combo = 197;
            txtAlmacen._AnchoCombo = 0;
            txtAlmacen._Autoload_Mante_FirstValue = false;
            txtAlmacen._CaracterAncho = ' ';
            txtAlmacen._ColumnasMultiLine = (System.Collections.Generic.Dictionary<string, int>)resources.GetObject("txtAlmacen._ColumnasMultiLine");
            txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            txtAlmacen._CrearManteSiCodigoNoExiste = true;
            txtAlmacen._Delegacion = "";
            txtAlmacen._DescripcionError = "";
            txtAlmacen._DescripcionOpcional = null;
            txtAlmacen._Documento = null;
            txtAlmacen._EditMode = false;
            txtAlmacen._EsOpcionalConfigUser = false;
            txtAlmacen._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtAlmacen._ListaTodosCodigos = (System.Collections.Generic.List<string>)resources.GetObject("txtAlmacen._ListaTodosCodigos");
            txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            txtAlmacen._Mostrar_Mensaje = true;
            txtAlmacen._PermitirConfigUser = true;
            txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            txtAlmacen._UsuarioPermiteConfigUser = false;
            txtAlmacen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            txtAlmacen.Location = new System.Drawing.Point(103, 93);
            txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            txtAlmacen.Name = "txtAlmacen";
            txtAlmacen.Size = new System.Drawing.Size(494, 25);
            txtAlmacen.TabIndex = 8;
            // 
            // btBrowAlbaranTransformacion
            // 
            btBrowAlbaranTransformacion._AbrirConTeclaF4 = true;
            btBrowAlbaranTransformacion._CampoCondicionAutomatica = null;
            btBrowAlbaranTransformacion._ColumnasMultiLine = null;
            btBrowAlbaranTransformacion._GestionarValoresPreseleccionados = true;
            btBrowAlbaranTransformacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btBrowAlbaranTransformacion._PropiedadesDeEstilos._AplicarEstilos = false;
            btBrowAlbaranTransformacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btBrowAlbaranTransformacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btBrowAlbaranTransformacion._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            btBrowAlbaranTransformacion._Tooltip = "";
            btBrowAlbaranTransformacion.FlatAppearance.BorderSize = 0;
            btBrowAlbaranTransformacion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btBrowAlbaranTransformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btBrowAlbaranTransformacion.Image = (System.Drawing.Image)resources.GetObject("btBrowAlbaranTransformacion.Image");
            btBrowAlbaranTransformacion.Location = new System.Drawing.Point(207, 32);
            btBrowAlbaranTransformacion.Name = "btBrowAlbaranTransformacion";
            btBrowAlbaranTransformacion.NombreMantenimiento = "";
            btBrowAlbaranTransformacion.Size = new System.Drawing.Size(24, 24);
            btBrowAlbaranTransformacion.TabIndex = 2;
            // 
            // tabPagePartes
            // 
            tabPagePartes.BackColor = System.Drawing.SystemColors.Control;
            tabPagePartes.Controls.Add(manteTransformacionPartes);
            tabPagePartes.Location = new System.Drawing.Point(4, 25);
            tabPagePartes.Name = "tabPagePartes";
            tabPagePartes.Padding = new System.Windows.Forms.Padding(3);
            tabPagePartes.Size = new System.Drawing.Size(979, 377);
            tabPagePartes.TabIndex = 1;
            tabPagePartes.Text = "Partes de coste";
            tabPagePartes.Enter += tabPagePartes_Enter;
            // 
            // manteTransformacionPartes
            // 
            manteTransformacionPartes._ewMante = null;
            manteTransformacionPartes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            manteTransformacionPartes.Location = new System.Drawing.Point(0, 0);
            manteTransformacionPartes.Name = "manteTransformacionPartes";
            manteTransformacionPartes.Size = new System.Drawing.Size(965, 382);
            manteTransformacionPartes.TabIndex = 31;
            // 
            //
// btRepartir
// 
            btRepartir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btRepartir._PropiedadesDeEstilos._AplicarEstilos = false;
            btRepartir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btRepartir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btRepartir._Tooltip = "Repartir costes del producto a transformar a los componentes";
            btRepartir.BackColor = System.Drawing.Color.White;
            btRepartir.FlatAppearance.BorderSize = 0;
            btRepartir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btRepartir.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            btRepartir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            btRepartir.Location = new System.Drawing.Point(514, 2);
            btRepartir.Name = "btRepartir";
            btRepartir.Size = new System.Drawing.Size(70, 55);
            btRepartir.TabIndex = 10;
            btRepartir.Text = "Repartir";
            btRepartir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            btRepartir.UseVisualStyleBackColor = true;
            // 
            // frmAlbaranTransformacion
            // 
            _MostrarAccesoFavoritos = false;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(1249, 754);
            Controls.Add(btNavegacionOrden1);
            Controls.Add(ewpanelPie);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Name = "frmAlbaranTransformacion";
            ShowIcon = false;
            Text = "Albarán de transformación";
            Shown += frmAlbaranesTransformacion_Shown;
            Controls.SetChildIndex(ewPanelBorderCabecera, 0);
            Controls.SetChildIndex(ewpanelLineas, 0);
            Controls.SetChildIndex(ewpanelPie, 0);
            Controls.SetChildIndex(btNavegacionOrden1, 0);
            ewPanelBorderCabecera._Panel.ResumeLayout(false);
            ewPanelContenido.ResumeLayout(false);
            ewPanelContenido.PerformLayout();
            ewpanelLineas.ResumeLayout(false);
            ewpanelLineasInterior.ResumeLayout(false);
            ewpanelCabecera.ResumeLayout(false);
            ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            ewPanelArticulo._Panel.ResumeLayout(false);
            ewPanelArticulo._Panel.PerformLayout();
            ewPanelArticulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownCosteUnitario).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownRendimiento).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownPrevistas).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownPeso).EndInit();
            ((System.ComponentModel.ISupportInitialize)ewnumericupdownEntrada).EndInit();
            ewpanelPie.ResumeLayout(false);
            ewPanelTituloPieEstructura._Panel.ResumeLayout(false);
            ewPanelTituloPieEstructura._Panel.PerformLayout();
            ewPanelTituloPieEstructura.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ewTxtCosteEstructura).EndInit();
            ewPanelTituloPieTotal._Panel.ResumeLayout(false);
            ewPanelTituloPieTotal._Panel.PerformLayout();
            ewPanelTituloPieTotal.ResumeLayout(false);
            ewPanelTransformacion._Panel.ResumeLayout(false);
            ewPanelTransformacion._Panel.PerformLayout();
            ewPanelTransformacion.ResumeLayout(false);
            tabPagePartes.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
