/*
 * Builds the production document form: header fields, toolbar buttons, a cost-parts tab and a cost
 * footer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : brinoria.formul.FormBaseDocumento
    {
        #region Diseño

        /// <summary>
        /// Suspends container layout before adding controls and resumes it once all are placed.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmAlbaranProduccion ) );
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewlabelF_Acabado = new brinoria.objetos.ewlabel();
            this.ewdatetimeF_Acabado = new brinoria.objetos.ewdatetime();
            this.ewlabelAlmacen = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabelOperario = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.ewlabelObra = new brinoria.objetos.ewlabel();
            this.txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            this.ewlabelEntrada = new brinoria.objetos.ewlabel();
            this.ewlabelTalla = new brinoria.objetos.ewlabel();
            this.txtTalla = new brinoria.txtbox.UserControls.txtTalla();
            this.ewlabelColor = new brinoria.objetos.ewlabel();
            this.txtColor = new brinoria.txtbox.UserControls.txtColor();
            this.ewlabelPeso = new brinoria.objetos.ewlabel();
            this.btProducciones = new brinoria.objetos.ewbutton();
            this.btAbrirCerrar = new brinoria.objetos.ewbutton();
            this.btObserva = new brinoria.objetos.ewbutton();
            this.ewlabelReferencia = new brinoria.objetos.ewlabel();
            this.ewtextboxReferencia = new brinoria.objetos.ewtextbox();
            this.tabPagePartes = new System.Windows.Forms.TabPage();
            this.manteProduccionPartes = new CallaBex.S50.Fabricacion.Visual.UserControls.manteProduccionPartes();
            this.btPropiedad = new brinoria.objetos.ewbutton();
            this.ewnumericupdownEntrada = new brinoria.objetos.txtUnidades();
            this.ewnumericupdownPeso = new brinoria.txtbox.ewTxtPeso();
            this.btConsultarAsignacion = new brinoria.objetos.ewbutton();
            this.ewpanelPie = new brinoria.objetos.ewpanel();
            this.ewPanelTituloPieEstructura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewTxtCosteEstructura = new brinoria.txtbox.ewTxtPeso();
            this.ewlabeltpc_estructura = new brinoria.objetos.ewlabel();
            this.ewPanelTituloPieUnitario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelUnitarioEstructura = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioComponentes = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioPartes = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioCoste = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioEstructuraValor = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioComponentesValor = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioPartesValor = new brinoria.objetos.ewlabel();
            this.ewlabelUnitarioCosteValor = new brinoria.objetos.ewlabel();
            this.ewPanelTituloPieTotal = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelTotalEstructura = new brinoria.objetos.ewlabel();
            this.ewlabelTotalComponentes = new brinoria.objetos.ewlabel();
            this.ewlabelTotalPartes = new brinoria.objetos.ewlabel();
            this.ewlabelTotalCoste = new brinoria.objetos.ewlabel();
            this.ewlabelTotalEstructuraValor = new brinoria.objetos.ewlabel();
            this.ewlabelTotalComponentesValor = new brinoria.objetos.ewlabel();
            this.ewlabelTotalPartesValor = new brinoria.objetos.ewlabel();
            this.ewlabelTotalCosteValor = new brinoria.objetos.ewlabel();
            this.ewlabelPrevistas = new brinoria.objetos.ewlabel();
            this.ewnumericupdownPrevistas = new brinoria.objetos.txtUnidades();
            this.ewlabelRendimiento = new brinoria.objetos.ewlabel();
            this.ewPanelProduccion = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btBrowAlbaranProduccion = new CallaBex.S50.Fabricacion.Visual.UserControls.btBrowAlbaranProduccion();
            this.ewPanelArticulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewnumericupdownRendimiento = new brinoria.objetos.ewTpc();
            this.ewlabelPorcentaje = new brinoria.objetos.ewlabel();
            this.btNavegacionOrden1 = new brinoria.botones.UserControls.btNavegacionOrden();
            this.labelProduccionCabecera = new brinoria.formul.UserControls.LabelProduccionCabecera();
            this.labelProduccionDetalle = new CallaBex.S50.Fabricacion.Visual.UserControls.LabelProduccionDetalle();
            this.btComponentes = new brinoria.objetos.ewbutton();
            this.btOpciones = new brinoria.objetos.ewbutton();
            this.btPartesCostes = new brinoria.objetos.ewbutton();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this._oErrorProvider ) ).BeginInit();
            this.tabPagePartes.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownEntrada ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownPeso ) ).BeginInit();
            this.ewpanelPie.SuspendLayout();
            this.ewPanelTituloPieEstructura._Panel.SuspendLayout();
            this.ewPanelTituloPieEstructura.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewTxtCosteEstructura ) ).BeginInit();
            this.ewPanelTituloPieUnitario._Panel.SuspendLayout();
            this.ewPanelTituloPieUnitario.SuspendLayout();
            this.ewPanelTituloPieTotal._Panel.SuspendLayout();
            this.ewPanelTituloPieTotal.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownPrevistas ) ).BeginInit();
            this.ewPanelProduccion._Panel.SuspendLayout();
            this.ewPanelProduccion.SuspendLayout();
            this.ewPanelArticulo.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownRendimiento ) ).BeginInit();
            this.SuspendLayout();
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.Location = new System.Drawing.Point( 195, 2 );
            this.btSalir.Size = new System.Drawing.Size( 70, 55 );
            // 
            // btNavegacion
            // 
            this.btNavegacion.Location = new System.Drawing.Point( 3, 2 );
            this.btNavegacion.Size = new System.Drawing.Size( 189, 32 );
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size( 1230, 198 );
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size( 1232, 200 );
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add( this.ewlabelPorcentaje );
            this.ewPanelContenido.Controls.Add( this.ewnumericupdownRendimiento );
            this.ewPanelContenido.Controls.Add( this.ewlabelRendimiento );
            this.ewPanelContenido.Controls.Add( this.ewnumericupdownPrevistas );
            this.ewPanelContenido.Controls.Add( this.ewlabelPrevistas );
            this.ewPanelContenido.Controls.Add( this.txtColor );
            this.ewPanelContenido.Controls.Add( this.ewlabelColor );
            this.ewPanelContenido.Controls.Add( this.ewlabelEntrada );
            this.ewPanelContenido.Controls.Add( this.labelProduccionCabecera );
            this.ewPanelContenido.Controls.Add( this.txtArticulo );
            this.ewPanelContenido.Controls.Add( this.btConsultarAsignacion );
            this.ewPanelContenido.Controls.Add( this.ewlabelReferencia );
            this.ewPanelContenido.Controls.Add( this.ewlabelArticulo );
            this.ewPanelContenido.Controls.Add( this.ewtextboxReferencia );
            this.ewPanelContenido.Controls.Add( this.ewnumericupdownPeso );
            this.ewPanelContenido.Controls.Add( this.ewnumericupdownEntrada );
            this.ewPanelContenido.Controls.Add( this.ewlabelTalla );
            this.ewPanelContenido.Controls.Add( this.ewlabelNumero );
            this.ewPanelContenido.Controls.Add( this.ewtextboxNumero );
            this.ewPanelContenido.Controls.Add( this.ewlabelPeso );
            this.ewPanelContenido.Controls.Add( this.ewlabelF_Acabado );
            this.ewPanelContenido.Controls.Add( this.ewdatetimeF_Acabado );
            this.ewPanelContenido.Controls.Add( this.txtTalla );
            this.ewPanelContenido.Controls.Add( this.ewlabelAlmacen );
            this.ewPanelContenido.Controls.Add( this.txtAlmacen );
            this.ewPanelContenido.Controls.Add( this.ewlabelOperario );
            this.ewPanelContenido.Controls.Add( this.txtOperario );
            this.ewPanelContenido.Controls.Add( this.ewlabelObra );
            this.ewPanelContenido.Controls.Add( this.txtObra );
            this.ewPanelContenido.Controls.Add( this.ewPanelProduccion );
            this.ewPanelContenido.Controls.Add( this.ewPanelArticulo );
            this.ewPanelContenido.Size = new System.Drawing.Size( 1230, 198 );
            this.ewPanelContenido.TabIndex = 0;
            this.ewPanelContenido.Controls.SetChildIndex( this.ewPanelArticulo, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewPanelProduccion, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtObra, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelObra, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtOperario, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelOperario, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtAlmacen, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelAlmacen, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtTalla, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewdatetimeF_Acabado, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelF_Acabado, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelPeso, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewtextboxNumero, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelNumero, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelTalla, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewnumericupdownEntrada, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewnumericupdownPeso, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewtextboxReferencia, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelArticulo, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelReferencia, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.btConsultarAsignacion, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtArticulo, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.labelProduccionCabecera, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelEntrada, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelColor, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtColor, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelFecha, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.txtFecha, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.lbEnUso, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelPrevistas, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewnumericupdownPrevistas, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelRendimiento, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewnumericupdownRendimiento, 0 );
            this.ewPanelContenido.Controls.SetChildIndex( this.ewlabelPorcentaje, 0 );
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point( 1122, 0 );
            // 
            // txtFecha
            // 
            this.txtFecha.Checked = false;
            this.txtFecha.Location = new System.Drawing.Point( 292, 33 );
            this.txtFecha.Size = new System.Drawing.Size( 107, 24 );
            this.txtFecha.TabIndex = 4;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point( 241, 36 );
            this.ewlabelFecha.TabIndex = 3;
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Size = new System.Drawing.Size( 1211, 327 );
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point( 9, 295 );
            this.ewpanelLineas.Size = new System.Drawing.Size( 1232, 332 );
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add( this.labelProduccionDetalle );
            this.ewpanelLineasInterior.Size = new System.Drawing.Size( 1230, 330 );
            this.ewpanelLineasInterior.Controls.SetChildIndex( this.ewtabcontrolLineas, 0 );
            this.ewpanelLineasInterior.Controls.SetChildIndex( this.mantegridLinies, 0 );
            this.ewpanelLineasInterior.Controls.SetChildIndex( this.labelProduccionDetalle, 0 );
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Controls.Add( this.btPartesCostes );
            this.ewpanelCabecera.Controls.Add( this.btOpciones );
            this.ewpanelCabecera.Controls.Add( this.btComponentes );
            this.ewpanelCabecera.Controls.Add( this.btPropiedad );
            this.ewpanelCabecera.Controls.Add( this.btObserva );
            this.ewpanelCabecera.Controls.Add( this.btAbrirCerrar );
            this.ewpanelCabecera.Controls.Add( this.btProducciones );
            this.ewpanelCabecera.Size = new System.Drawing.Size( 766, 60 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btNuevo, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btBorrar, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btImprimir, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btProducciones, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btAbrirCerrar, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btObserva, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btPropiedad, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btComponentes, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btOpciones, 0 );
            this.ewpanelCabecera.Controls.SetChildIndex( this.btPartesCostes, 0 );
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewtabcontrolLineas.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ewtabcontrolLineas.Controls.Add( this.tabPagePartes );
            this.ewtabcontrolLineas.Size = new System.Drawing.Size( 1222, 324 );
            this.ewtabcontrolLineas.Controls.SetChildIndex( this.tabPagePartes, 0 );
            this.ewtabcontrolLineas.Controls.SetChildIndex( this.tabPageLineas, 0 );
            // 
            // tabPageLineas
            // 
            this.tabPageLineas.Size = new System.Drawing.Size( 1214, 295 );
            this.tabPageLineas.Text = "Componentes";
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelNumero.Location = new System.Drawing.Point( 26, 36 );
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size( 59, 17 );
            this.ewlabelNumero.TabIndex = 1;
            this.ewlabelNumero.Text = "Número:";
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._CanChangeStyle = false;
            this.ewtextboxNumero._DescripcionError = "";
            this.ewtextboxNumero._DescripcionOpcional = null;
            this.ewtextboxNumero._EditMode = false;
            this.ewtextboxNumero._ErrorValidation = false;
            this.ewtextboxNumero._EsOpcionalConfigUser = false;
            this.ewtextboxNumero._NoMostrarTecladoTactil = false;
            this.ewtextboxNumero._PasswordChar = '\0';
            this.ewtextboxNumero._PermitirConfigUser = true;
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero._UsuarioPermiteConfigUser = false;
            this.ewtextboxNumero.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewtextboxNumero.Location = new System.Drawing.Point( 103, 33 );
            this.ewtextboxNumero.MaxLength = 0;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.Size = new System.Drawing.Size( 100, 24 );
            this.ewtextboxNumero.TabIndex = 2;
            // 
            // ewlabelF_Acabado
            // 
            this.ewlabelF_Acabado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelF_Acabado.AutoSize = true;
            this.ewlabelF_Acabado.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelF_Acabado.Location = new System.Drawing.Point( 411, 36 );
            this.ewlabelF_Acabado.Name = "ewlabelF_Acabado";
            this.ewlabelF_Acabado.Size = new System.Drawing.Size( 76, 17 );
            this.ewlabelF_Acabado.TabIndex = 5;
            this.ewlabelF_Acabado.Text = "F. Acabado:";
            // 
            // ewdatetimeF_Acabado
            // 
            this.ewdatetimeF_Acabado._ErrorValidation = false;
            this.ewdatetimeF_Acabado.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetimeF_Acabado.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewdatetimeF_Acabado.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetimeF_Acabado.Location = new System.Drawing.Point( 492, 33 );
            this.ewdatetimeF_Acabado.MinDate = new System.DateTime( 2020, 1, 1, 0, 0, 0, 0 );
            this.ewdatetimeF_Acabado.Name = "ewdatetimeF_Acabado";
            this.ewdatetimeF_Acabado.Size = new System.Drawing.Size( 107, 24 );
            this.ewdatetimeF_Acabado.TabIndex = 6;
            // 
            // ewlabelAlmacen
            // 
            this.ewlabelAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelAlmacen.AutoSize = true;
            this.ewlabelAlmacen.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelAlmacen.Location = new System.Drawing.Point( 26, 96 );
            this.ewlabelAlmacen.Name = "ewlabelAlmacen";
            this.ewlabelAlmacen.Size = new System.Drawing.Size( 60, 17 );
            this.ewlabelAlmacen.TabIndex = 9;
            this.ewlabelAlmacen.Text = "Almacén:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._AnchoCombo = 0;
            this.txtAlmacen._Autoload_Mante_FirstValue = false;
            this.txtAlmacen._CaracterAncho = ' ';
            this.txtAlmacen._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtAlmacen._ColumnasMultiLine" ) ) );
            this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
            this.txtAlmacen._Delegacion = "";
            this.txtAlmacen._DescripcionError = "";
            this.txtAlmacen._DescripcionOpcional = null;
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._EditMode = false;
            this.txtAlmacen._EsOpcionalConfigUser = false;
            this.txtAlmacen._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtAlmacen._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtAlmacen._ListaTodosCodigos" ) ) );
            this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._PermitirConfigUser = true;
            this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._UsuarioPermiteConfigUser = false;
            this.txtAlmacen.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtAlmacen.Location = new System.Drawing.Point( 103, 93 );
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size( 494, 25 );
            this.txtAlmacen.TabIndex = 10;
            // 
            // ewlabelOperario
            // 
            this.ewlabelOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelOperario.AutoSize = true;
            this.ewlabelOperario.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelOperario.Location = new System.Drawing.Point( 26, 126 );
            this.ewlabelOperario.Name = "ewlabelOperario";
            this.ewlabelOperario.Size = new System.Drawing.Size( 64, 17 );
            this.ewlabelOperario.TabIndex = 11;
            this.ewlabelOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtOperario._ColumnasMultiLine" ) ) );
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._DescripcionError = "";
            this.txtOperario._DescripcionOpcional = null;
            this.txtOperario._Documento = null;
            this.txtOperario._EditMode = false;
            this.txtOperario._EsOpcionalConfigUser = false;
            this.txtOperario._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtOperario._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtOperario._ListaTodosCodigos" ) ) );
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._PermitirConfigUser = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._UsuarioPermiteConfigUser = false;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtOperario.Location = new System.Drawing.Point( 103, 123 );
            this.txtOperario.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size( 494, 25 );
            this.txtOperario.TabIndex = 12;
            // 
            // ewlabelObra
            // 
            this.ewlabelObra._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelObra.AutoSize = true;
            this.ewlabelObra.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelObra.Location = new System.Drawing.Point( 26, 156 );
            this.ewlabelObra.Name = "ewlabelObra";
            this.ewlabelObra.Size = new System.Drawing.Size( 41, 17 );
            this.ewlabelObra.TabIndex = 13;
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
            this.txtObra._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtObra._ColumnasMultiLine" ) ) );
            this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtObra._CrearManteSiCodigoNoExiste = true;
            this.txtObra._DescripcionError = "";
            this.txtObra._DescripcionOpcional = null;
            this.txtObra._Documento = null;
            this.txtObra._EditMode = false;
            this.txtObra._EsOpcionalConfigUser = false;
            this.txtObra._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtObra._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtObra._ListaTodosCodigos" ) ) );
            this.txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtObra._Mostrar_Mensaje = true;
            this.txtObra._PermitirConfigUser = true;
            this.txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtObra._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtObra._UsuarioPermiteConfigUser = false;
            this.txtObra.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtObra.Location = new System.Drawing.Point( 103, 153 );
            this.txtObra.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtObra.Name = "txtObra";
            this.txtObra.Size = new System.Drawing.Size( 494, 25 );
            this.txtObra.TabIndex = 14;
            this.txtObra.Visible = false;
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelArticulo.Location = new System.Drawing.Point( 647, 36 );
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size( 55, 17 );
            this.ewlabelArticulo.TabIndex = 15;
            this.ewlabelArticulo.Text = "Artículo:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._AnchoCombo = 0;
            this.txtArticulo._Autoload_Mante_FirstValue = false;
            this.txtArticulo._Browser_Titulo = "Listado de artículos";
            this.txtArticulo._CaracterAncho = ' ';
            this.txtArticulo._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtArticulo._ColumnasMultiLine" ) ) );
            this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtArticulo._CrearManteSiCodigoNoExiste = true;
            this.txtArticulo._DescripcionError = "";
            this.txtArticulo._DescripcionOpcional = null;
            this.txtArticulo._EditMode = false;
            this.txtArticulo._EsOpcionalConfigUser = false;
            this.txtArticulo._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtArticulo._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtArticulo._ListaTodosCodigos" ) ) );
            this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._PermitirConfigUser = true;
            this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._UsuarioPermiteConfigUser = false;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtArticulo.Location = new System.Drawing.Point( 747, 33 );
            this.txtArticulo.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size( 452, 25 );
            this.txtArticulo.TabIndex = 16;
            // 
            // ewlabelEntrada
            // 
            this.ewlabelEntrada._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEntrada.AutoSize = true;
            this.ewlabelEntrada.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelEntrada.Location = new System.Drawing.Point( 647, 96 );
            this.ewlabelEntrada.Name = "ewlabelEntrada";
            this.ewlabelEntrada.Size = new System.Drawing.Size( 66, 17 );
            this.ewlabelEntrada.TabIndex = 21;
            this.ewlabelEntrada.Text = "Unidades:";
            // 
            // ewlabelTalla
            // 
            this.ewlabelTalla._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTalla.AutoSize = true;
            this.ewlabelTalla.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTalla.Location = new System.Drawing.Point( 647, 66 );
            this.ewlabelTalla.Name = "ewlabelTalla";
            this.ewlabelTalla.Size = new System.Drawing.Size( 37, 17 );
            this.ewlabelTalla.TabIndex = 17;
            this.ewlabelTalla.Text = "Talla:";
            // 
            // txtTalla
            // 
            this.txtTalla._Alto_Despleg_Combo = 106;
            this.txtTalla._Ancho_Despleg_Combo = 197;
            this.txtTalla._AnchoCombo = 0;
            this.txtTalla._Autoload_Mante_FirstValue = false;
            this.txtTalla._CaracterAncho = ' ';
            this.txtTalla._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtTalla._ColumnasMultiLine" ) ) );
            this.txtTalla._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTalla._CrearManteSiCodigoNoExiste = true;
            this.txtTalla._DescripcionError = "";
            this.txtTalla._DescripcionOpcional = null;
            this.txtTalla._EditMode = false;
            this.txtTalla._EsOpcionalConfigUser = false;
            this.txtTalla._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtTalla._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtTalla._ListaTodosCodigos" ) ) );
            this.txtTalla._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTalla._Mostrar_Mensaje = true;
            this.txtTalla._PermitirConfigUser = true;
            this.txtTalla._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTalla._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTalla._UsuarioPermiteConfigUser = false;
            this.txtTalla.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtTalla.Location = new System.Drawing.Point( 747, 63 );
            this.txtTalla.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtTalla.Name = "txtTalla";
            this.txtTalla.Size = new System.Drawing.Size( 176, 25 );
            this.txtTalla.TabIndex = 18;
            // 
            // ewlabelColor
            // 
            this.ewlabelColor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelColor.AutoSize = true;
            this.ewlabelColor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelColor.Location = new System.Drawing.Point( 938, 66 );
            this.ewlabelColor.Name = "ewlabelColor";
            this.ewlabelColor.Size = new System.Drawing.Size( 43, 17 );
            this.ewlabelColor.TabIndex = 19;
            this.ewlabelColor.Text = "Color:";
            // 
            // txtColor
            // 
            this.txtColor._Alto_Despleg_Combo = 106;
            this.txtColor._Ancho_Despleg_Combo = 197;
            this.txtColor._AnchoCombo = 0;
            this.txtColor._Autoload_Mante_FirstValue = false;
            this.txtColor._CaracterAncho = ' ';
            this.txtColor._ColumnasMultiLine = ( ( System.Collections.Generic.Dictionary<string, int> )( resources.GetObject( "txtColor._ColumnasMultiLine" ) ) );
            this.txtColor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtColor._CrearManteSiCodigoNoExiste = true;
            this.txtColor._DescripcionError = "";
            this.txtColor._DescripcionOpcional = null;
            this.txtColor._EditMode = false;
            this.txtColor._EsOpcionalConfigUser = false;
            this.txtColor._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtColor._ListaTodosCodigos = ( ( System.Collections.Generic.List<string> )( resources.GetObject( "txtColor._ListaTodosCodigos" ) ) );
            this.txtColor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtColor._Mostrar_Mensaje = true;
            this.txtColor._PermitirConfigUser = true;
            this.txtColor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtColor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtColor._UsuarioPermiteConfigUser = false;
            this.txtColor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.txtColor.Location = new System.Drawing.Point( 1038, 63 );
            this.txtColor.Margin = new System.Windows.Forms.Padding( 2 );
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size( 161, 25 );
            this.txtColor.TabIndex = 20;
            // 
            // ewlabelPeso
            // 
            this.ewlabelPeso._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPeso.AutoSize = true;
            this.ewlabelPeso.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelPeso.Location = new System.Drawing.Point( 647, 126 );
            this.ewlabelPeso.Name = "ewlabelPeso";
            this.ewlabelPeso.Size = new System.Drawing.Size( 39, 17 );
            this.ewlabelPeso.TabIndex = 26;
            this.ewlabelPeso.Text = "Peso:";
            // 
            // btProducciones
            // 
            this.btProducciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btProducciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btProducciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btProducciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btProducciones._Tooltip = "Últimos albaranes de producción para duplicar";
            this.btProducciones.BackColor = System.Drawing.Color.White;
            this.btProducciones.FlatAppearance.BorderSize = 0;
            this.btProducciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btProducciones.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btProducciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btProducciones.Location = new System.Drawing.Point( 368, 2 );
            this.btProducciones.Name = "btProducciones";
            this.btProducciones.Size = new System.Drawing.Size( 70, 55 );
            this.btProducciones.TabIndex = 7;
            this.btProducciones.Text = "Produc.";
            this.btProducciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btProducciones.UseVisualStyleBackColor = true;
            // 
            // btAbrirCerrar
            // 
            this.btAbrirCerrar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btAbrirCerrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btAbrirCerrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btAbrirCerrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btAbrirCerrar._Tooltip = "Dar por acabado el albarán de produccion";
            this.btAbrirCerrar.BackColor = System.Drawing.Color.White;
            this.btAbrirCerrar.FlatAppearance.BorderSize = 0;
            this.btAbrirCerrar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAbrirCerrar.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btAbrirCerrar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btAbrirCerrar.Location = new System.Drawing.Point( 295, 2 );
            this.btAbrirCerrar.Name = "btAbrirCerrar";
            this.btAbrirCerrar.Size = new System.Drawing.Size( 70, 55 );
            this.btAbrirCerrar.TabIndex = 8;
            this.btAbrirCerrar.Text = "Acabar";
            this.btAbrirCerrar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btAbrirCerrar.UseVisualStyleBackColor = true;
            // 
            // btObserva
            // 
            this.btObserva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btObserva._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btObserva._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btObserva._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btObserva._Tooltip = "Observaciones";
            this.btObserva.BackColor = System.Drawing.Color.White;
            this.btObserva.FlatAppearance.BorderSize = 0;
            this.btObserva.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btObserva.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btObserva.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btObserva.Location = new System.Drawing.Point( 222, 2 );
            this.btObserva.Name = "btObserva";
            this.btObserva.Size = new System.Drawing.Size( 70, 55 );
            this.btObserva.TabIndex = 9;
            this.btObserva.Text = "Observ.";
            this.btObserva.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btObserva.UseVisualStyleBackColor = true;
            this.btObserva.Click += new System.EventHandler( this.btObserva_Click );
            // 
            // ewlabelReferencia
            // 
            this.ewlabelReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelReferencia.AutoSize = true;
            this.ewlabelReferencia.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelReferencia.Location = new System.Drawing.Point( 26, 66 );
            this.ewlabelReferencia.Name = "ewlabelReferencia";
            this.ewlabelReferencia.Size = new System.Drawing.Size( 72, 17 );
            this.ewlabelReferencia.TabIndex = 7;
            this.ewlabelReferencia.Text = "Referencia:";
            // 
            // ewtextboxReferencia
            // 
            this.ewtextboxReferencia._CanChangeStyle = false;
            this.ewtextboxReferencia._DescripcionError = "";
            this.ewtextboxReferencia._DescripcionOpcional = null;
            this.ewtextboxReferencia._EditMode = false;
            this.ewtextboxReferencia._ErrorValidation = false;
            this.ewtextboxReferencia._EsOpcionalConfigUser = false;
            this.ewtextboxReferencia._NoMostrarTecladoTactil = false;
            this.ewtextboxReferencia._PasswordChar = '\0';
            this.ewtextboxReferencia._PermitirConfigUser = true;
            this.ewtextboxReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewtextboxReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewtextboxReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewtextboxReferencia._SoloNumeros = false;
            this.ewtextboxReferencia._Tactil_Teclat_Numeric = false;
            this.ewtextboxReferencia._Tooltip = "";
            this.ewtextboxReferencia._UsuarioPermiteConfigUser = false;
            this.ewtextboxReferencia.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewtextboxReferencia.Location = new System.Drawing.Point( 103, 63 );
            this.ewtextboxReferencia.MaxLength = 0;
            this.ewtextboxReferencia.Name = "ewtextboxReferencia";
            this.ewtextboxReferencia.Size = new System.Drawing.Size( 296, 24 );
            this.ewtextboxReferencia.TabIndex = 8;
            // 
            // tabPagePartes
            // 
            this.tabPagePartes.BackColor = System.Drawing.SystemColors.Control;
            this.tabPagePartes.Controls.Add( this.manteProduccionPartes );
            this.tabPagePartes.Location = new System.Drawing.Point( 4, 25 );
            this.tabPagePartes.Name = "tabPagePartes";
            this.tabPagePartes.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPagePartes.Size = new System.Drawing.Size( 979, 377 );
            this.tabPagePartes.TabIndex = 1;
            this.tabPagePartes.Text = "Partes de coste";
            this.tabPagePartes.Enter += new System.EventHandler( this.tabPagePartes_Enter );
            // 
            // manteProduccionPartes
            // 
            this.manteProduccionPartes._ewMante = null;
            this.manteProduccionPartes.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.manteProduccionPartes.Location = new System.Drawing.Point( 0, 0 );
            this.manteProduccionPartes.Name = "manteProduccionPartes";
            this.manteProduccionPartes.Size = new System.Drawing.Size( 965, 382 );
            this.manteProduccionPartes.TabIndex = 30;
            // 
            // btPropiedad
            // 
            this.btPropiedad._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPropiedad._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btPropiedad._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btPropiedad._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btPropiedad._Tooltip = "Captura de series o lotes";
            this.btPropiedad.BackColor = System.Drawing.Color.White;
            this.btPropiedad.FlatAppearance.BorderSize = 0;
            this.btPropiedad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPropiedad.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btPropiedad.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btPropiedad.Location = new System.Drawing.Point( 587, 2 );
            this.btPropiedad.Name = "btPropiedad";
            this.btPropiedad.Size = new System.Drawing.Size( 70, 55 );
            this.btPropiedad.TabIndex = 10;
            this.btPropiedad.Text = "Propiedad";
            this.btPropiedad.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPropiedad.UseVisualStyleBackColor = true;
            // 
            // ewnumericupdownEntrada
            // 
            this.ewnumericupdownEntrada._DescripcionError = "";
            this.ewnumericupdownEntrada._DescripcionOpcional = null;
            this.ewnumericupdownEntrada._EditMode = false;
            this.ewnumericupdownEntrada._ErrorValidation = false;
            this.ewnumericupdownEntrada._EsOpcionalConfigUser = false;
            this.ewnumericupdownEntrada._PermitirConfigUser = true;
            this.ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewnumericupdownEntrada._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewnumericupdownEntrada._ReadOnly = false;
            this.ewnumericupdownEntrada._SelectOnEntry = false;
            this.ewnumericupdownEntrada._Tooltip = "";
            this.ewnumericupdownEntrada._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownEntrada.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewnumericupdownEntrada.Location = new System.Drawing.Point( 747, 93 );
            this.ewnumericupdownEntrada.Maximum = new decimal( new int[] { 999999999, 0, 0, 0 } );
            this.ewnumericupdownEntrada.Name = "ewnumericupdownEntrada";
            this.ewnumericupdownEntrada.Size = new System.Drawing.Size( 120, 24 );
            this.ewnumericupdownEntrada.TabIndex = 22;
            this.ewnumericupdownEntrada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownEntrada.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            // 
            // ewnumericupdownPeso
            // 
            this.ewnumericupdownPeso._DescripcionError = "";
            this.ewnumericupdownPeso._DescripcionOpcional = null;
            this.ewnumericupdownPeso._EditMode = false;
            this.ewnumericupdownPeso._ErrorValidation = false;
            this.ewnumericupdownPeso._EsOpcionalConfigUser = false;
            this.ewnumericupdownPeso._PermitirConfigUser = true;
            this.ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewnumericupdownPeso._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewnumericupdownPeso._ReadOnly = false;
            this.ewnumericupdownPeso._SelectOnEntry = false;
            this.ewnumericupdownPeso._Tooltip = "";
            this.ewnumericupdownPeso._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownPeso.DecimalPlaces = 2;
            this.ewnumericupdownPeso.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewnumericupdownPeso.Location = new System.Drawing.Point( 747, 123 );
            this.ewnumericupdownPeso.Maximum = new decimal( new int[] { 999999999, 0, 0, 0 } );
            this.ewnumericupdownPeso.Minimum = new decimal( new int[] { -727379969, 232, 0, -2147483648 } );
            this.ewnumericupdownPeso.Name = "ewnumericupdownPeso";
            this.ewnumericupdownPeso.Size = new System.Drawing.Size( 120, 24 );
            this.ewnumericupdownPeso.TabIndex = 27;
            this.ewnumericupdownPeso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownPeso.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            // 
            // btConsultarAsignacion
            // 
            this.btConsultarAsignacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btConsultarAsignacion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btConsultarAsignacion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btConsultarAsignacion._Tooltip = "Consultar asignación";
            this.btConsultarAsignacion.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.btConsultarAsignacion.Location = new System.Drawing.Point( 873, 92 );
            this.btConsultarAsignacion.Name = "btConsultarAsignacion";
            this.btConsultarAsignacion.Size = new System.Drawing.Size( 24, 24 );
            this.btConsultarAsignacion.TabIndex = 23;
            this.btConsultarAsignacion.UseVisualStyleBackColor = true;
            // 
            // ewpanelPie
            // 
            this.ewpanelPie._BorderColor = System.Drawing.Color.FromArgb( 203, 203, 201 );
            this.ewpanelPie._ShowBorder = true;
            this.ewpanelPie.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ewpanelPie.Controls.Add( this.ewPanelTituloPieEstructura );
            this.ewpanelPie.Controls.Add( this.ewPanelTituloPieUnitario );
            this.ewpanelPie.Controls.Add( this.ewPanelTituloPieTotal );
            this.ewpanelPie.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewpanelPie.Location = new System.Drawing.Point( 8, 631 );
            this.ewpanelPie.Name = "ewpanelPie";
            this.ewpanelPie.Size = new System.Drawing.Size( 1233, 116 );
            this.ewpanelPie.TabIndex = 87;
            // 
            // ewPanelTituloPieEstructura
            // 
            this.ewPanelTituloPieEstructura._Panel.AllowDrop = true;
            this.ewPanelTituloPieEstructura._Panel.Controls.Add( this.ewTxtCosteEstructura );
            this.ewPanelTituloPieEstructura._Panel.Controls.Add( this.ewlabeltpc_estructura );
            this.ewPanelTituloPieEstructura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPieEstructura._Panel.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelTituloPieEstructura._Panel.Location = new System.Drawing.Point( 0, 0 );
            this.ewPanelTituloPieEstructura._Panel.Margin = new System.Windows.Forms.Padding( 4 );
            this.ewPanelTituloPieEstructura._Panel.Name = "_Panel";
            this.ewPanelTituloPieEstructura._Panel.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieEstructura._Panel.TabIndex = 1;
            this.ewPanelTituloPieEstructura._Titulo = "Estructura";
            this.ewPanelTituloPieEstructura.AllowDrop = true;
            this.ewPanelTituloPieEstructura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPieEstructura.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.ewPanelTituloPieEstructura.Location = new System.Drawing.Point( 10, 2 );
            this.ewPanelTituloPieEstructura.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewPanelTituloPieEstructura.Name = "ewPanelTituloPieEstructura";
            this.ewPanelTituloPieEstructura.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieEstructura.TabIndex = 0;
            // 
            // ewTxtCosteEstructura
            // 
            this.ewTxtCosteEstructura._DescripcionError = "";
            this.ewTxtCosteEstructura._DescripcionOpcional = null;
            this.ewTxtCosteEstructura._EditMode = false;
            this.ewTxtCosteEstructura._ErrorValidation = false;
            this.ewTxtCosteEstructura._EsOpcionalConfigUser = false;
            this.ewTxtCosteEstructura._PermitirConfigUser = true;
            this.ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewTxtCosteEstructura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewTxtCosteEstructura._ReadOnly = false;
            this.ewTxtCosteEstructura._SelectOnEntry = false;
            this.ewTxtCosteEstructura._Tooltip = "";
            this.ewTxtCosteEstructura._UsuarioPermiteConfigUser = false;
            this.ewTxtCosteEstructura.DecimalPlaces = 2;
            this.ewTxtCosteEstructura.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewTxtCosteEstructura.Location = new System.Drawing.Point( 240, 25 );
            this.ewTxtCosteEstructura.Maximum = new decimal( new int[] { 999999999, 0, 0, 0 } );
            this.ewTxtCosteEstructura.Minimum = new decimal( new int[] { -727379969, 232, 0, -2147483648 } );
            this.ewTxtCosteEstructura.Name = "ewTxtCosteEstructura";
            this.ewTxtCosteEstructura.Size = new System.Drawing.Size( 61, 24 );
            this.ewTxtCosteEstructura.TabIndex = 21;
            this.ewTxtCosteEstructura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtCosteEstructura.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            // 
            // ewlabeltpc_estructura
            // 
            this.ewlabeltpc_estructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabeltpc_estructura.AutoSize = true;
            this.ewlabeltpc_estructura.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabeltpc_estructura.Location = new System.Drawing.Point( 40, 27 );
            this.ewlabeltpc_estructura.Name = "ewlabeltpc_estructura";
            this.ewlabeltpc_estructura.Size = new System.Drawing.Size( 140, 17 );
            this.ewlabeltpc_estructura.TabIndex = 20;
            this.ewlabeltpc_estructura.Text = "% Coste de estructura:";
            // 
            // ewPanelTituloPieUnitario
            // 
            this.ewPanelTituloPieUnitario._Panel.AllowDrop = true;
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioEstructura );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioComponentes );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioPartes );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioCoste );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioEstructuraValor );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioComponentesValor );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioPartesValor );
            this.ewPanelTituloPieUnitario._Panel.Controls.Add( this.ewlabelUnitarioCosteValor );
            this.ewPanelTituloPieUnitario._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPieUnitario._Panel.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelTituloPieUnitario._Panel.Location = new System.Drawing.Point( 0, 0 );
            this.ewPanelTituloPieUnitario._Panel.Margin = new System.Windows.Forms.Padding( 4 );
            this.ewPanelTituloPieUnitario._Panel.Name = "_Panel";
            this.ewPanelTituloPieUnitario._Panel.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieUnitario._Panel.TabIndex = 1;
            this.ewPanelTituloPieUnitario._Titulo = "Total coste unitario producción";
            this.ewPanelTituloPieUnitario.AllowDrop = true;
            this.ewPanelTituloPieUnitario.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ewPanelTituloPieUnitario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPieUnitario.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.ewPanelTituloPieUnitario.Location = new System.Drawing.Point( 420, 2 );
            this.ewPanelTituloPieUnitario.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewPanelTituloPieUnitario.Name = "ewPanelTituloPieUnitario";
            this.ewPanelTituloPieUnitario.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieUnitario.TabIndex = 1;
            // 
            // ewlabelUnitarioEstructura
            // 
            this.ewlabelUnitarioEstructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioEstructura.AutoSize = true;
            this.ewlabelUnitarioEstructura.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioEstructura.Location = new System.Drawing.Point( 40, 27 );
            this.ewlabelUnitarioEstructura.Name = "ewlabelUnitarioEstructura";
            this.ewlabelUnitarioEstructura.Size = new System.Drawing.Size( 69, 17 );
            this.ewlabelUnitarioEstructura.TabIndex = 21;
            this.ewlabelUnitarioEstructura.Text = "Estructura:";
            // 
            // ewlabelUnitarioComponentes
            // 
            this.ewlabelUnitarioComponentes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioComponentes.AutoSize = true;
            this.ewlabelUnitarioComponentes.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioComponentes.Location = new System.Drawing.Point( 40, 47 );
            this.ewlabelUnitarioComponentes.Name = "ewlabelUnitarioComponentes";
            this.ewlabelUnitarioComponentes.Size = new System.Drawing.Size( 92, 17 );
            this.ewlabelUnitarioComponentes.TabIndex = 22;
            this.ewlabelUnitarioComponentes.Text = "Componentes:";
            // 
            // ewlabelUnitarioPartes
            // 
            this.ewlabelUnitarioPartes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioPartes.AutoSize = true;
            this.ewlabelUnitarioPartes.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioPartes.Location = new System.Drawing.Point( 40, 67 );
            this.ewlabelUnitarioPartes.Name = "ewlabelUnitarioPartes";
            this.ewlabelUnitarioPartes.Size = new System.Drawing.Size( 101, 17 );
            this.ewlabelUnitarioPartes.TabIndex = 23;
            this.ewlabelUnitarioPartes.Text = "Partes de coste:";
            // 
            // ewlabelUnitarioCoste
            // 
            this.ewlabelUnitarioCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioCoste.AutoSize = true;
            this.ewlabelUnitarioCoste.Font = new System.Drawing.Font( "Segoe UI", 9.5F, System.Drawing.FontStyle.Bold );
            this.ewlabelUnitarioCoste.Location = new System.Drawing.Point( 40, 87 );
            this.ewlabelUnitarioCoste.Name = "ewlabelUnitarioCoste";
            this.ewlabelUnitarioCoste.Size = new System.Drawing.Size( 132, 17 );
            this.ewlabelUnitarioCoste.TabIndex = 24;
            this.ewlabelUnitarioCoste.Text = "Total coste unitario:";
            // 
            // ewlabelUnitarioEstructuraValor
            // 
            this.ewlabelUnitarioEstructuraValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioEstructuraValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioEstructuraValor.Location = new System.Drawing.Point( 240, 27 );
            this.ewlabelUnitarioEstructuraValor.Name = "ewlabelUnitarioEstructuraValor";
            this.ewlabelUnitarioEstructuraValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelUnitarioEstructuraValor.TabIndex = 25;
            this.ewlabelUnitarioEstructuraValor.Text = "0.00";
            this.ewlabelUnitarioEstructuraValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelUnitarioComponentesValor
            // 
            this.ewlabelUnitarioComponentesValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioComponentesValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioComponentesValor.Location = new System.Drawing.Point( 240, 47 );
            this.ewlabelUnitarioComponentesValor.Name = "ewlabelUnitarioComponentesValor";
            this.ewlabelUnitarioComponentesValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelUnitarioComponentesValor.TabIndex = 26;
            this.ewlabelUnitarioComponentesValor.Text = "0.00";
            this.ewlabelUnitarioComponentesValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelUnitarioPartesValor
            // 
            this.ewlabelUnitarioPartesValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioPartesValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelUnitarioPartesValor.Location = new System.Drawing.Point( 240, 67 );
            this.ewlabelUnitarioPartesValor.Name = "ewlabelUnitarioPartesValor";
            this.ewlabelUnitarioPartesValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelUnitarioPartesValor.TabIndex = 27;
            this.ewlabelUnitarioPartesValor.Text = "0.00";
            this.ewlabelUnitarioPartesValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelUnitarioCosteValor
            // 
            this.ewlabelUnitarioCosteValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelUnitarioCosteValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F, System.Drawing.FontStyle.Bold );
            this.ewlabelUnitarioCosteValor.Location = new System.Drawing.Point( 240, 87 );
            this.ewlabelUnitarioCosteValor.Name = "ewlabelUnitarioCosteValor";
            this.ewlabelUnitarioCosteValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelUnitarioCosteValor.TabIndex = 28;
            this.ewlabelUnitarioCosteValor.Text = "0.00";
            this.ewlabelUnitarioCosteValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewPanelTituloPieTotal
            // 
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalEstructura );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalComponentes );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalPartes );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalCoste );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalEstructuraValor );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalComponentesValor );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalPartesValor );
            this.ewPanelTituloPieTotal._Panel.Controls.Add( this.ewlabelTotalCosteValor );
            this.ewPanelTituloPieTotal._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloPieTotal._Panel.Location = new System.Drawing.Point( 0, 0 );
            this.ewPanelTituloPieTotal._Panel.Name = "_Panel";
            this.ewPanelTituloPieTotal._Panel.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieTotal._Panel.TabIndex = 1;
            this.ewPanelTituloPieTotal._Titulo = "Total costes producción";
            this.ewPanelTituloPieTotal.AllowDrop = true;
            this.ewPanelTituloPieTotal.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.ewPanelTituloPieTotal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloPieTotal.Font = new System.Drawing.Font( "Arial", 9.75F );
            this.ewPanelTituloPieTotal.Location = new System.Drawing.Point( 830, 2 );
            this.ewPanelTituloPieTotal.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewPanelTituloPieTotal.Name = "ewPanelTituloPieTotal";
            this.ewPanelTituloPieTotal.Size = new System.Drawing.Size( 400, 109 );
            this.ewPanelTituloPieTotal.TabIndex = 29;
            // 
            // ewlabelTotalEstructura
            // 
            this.ewlabelTotalEstructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalEstructura._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalEstructura.AutoSize = true;
            this.ewlabelTotalEstructura.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalEstructura.Location = new System.Drawing.Point( 40, 27 );
            this.ewlabelTotalEstructura.Name = "ewlabelTotalEstructura";
            this.ewlabelTotalEstructura.Size = new System.Drawing.Size( 69, 17 );
            this.ewlabelTotalEstructura.TabIndex = 30;
            this.ewlabelTotalEstructura.Text = "Estructura:";
            // 
            // ewlabelTotalComponentes
            // 
            this.ewlabelTotalComponentes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalComponentes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalComponentes.AutoSize = true;
            this.ewlabelTotalComponentes.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalComponentes.Location = new System.Drawing.Point( 40, 47 );
            this.ewlabelTotalComponentes.Name = "ewlabelTotalComponentes";
            this.ewlabelTotalComponentes.Size = new System.Drawing.Size( 92, 17 );
            this.ewlabelTotalComponentes.TabIndex = 31;
            this.ewlabelTotalComponentes.Text = "Componentes:";
            // 
            // ewlabelTotalPartes
            // 
            this.ewlabelTotalPartes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalPartes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalPartes.AutoSize = true;
            this.ewlabelTotalPartes.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalPartes.Location = new System.Drawing.Point( 40, 67 );
            this.ewlabelTotalPartes.Name = "ewlabelTotalPartes";
            this.ewlabelTotalPartes.Size = new System.Drawing.Size( 101, 17 );
            this.ewlabelTotalPartes.TabIndex = 32;
            this.ewlabelTotalPartes.Text = "Partes de coste:";
            // 
            // ewlabelTotalCoste
            // 
            this.ewlabelTotalCoste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalCoste._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalCoste.AutoSize = true;
            this.ewlabelTotalCoste.Font = new System.Drawing.Font( "Segoe UI", 9.5F, System.Drawing.FontStyle.Bold );
            this.ewlabelTotalCoste.Location = new System.Drawing.Point( 40, 87 );
            this.ewlabelTotalCoste.Name = "ewlabelTotalCoste";
            this.ewlabelTotalCoste.Size = new System.Drawing.Size( 79, 17 );
            this.ewlabelTotalCoste.TabIndex = 33;
            this.ewlabelTotalCoste.Text = "Total coste:";
            // 
            // ewlabelTotalEstructuraValor
            // 
            this.ewlabelTotalEstructuraValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalEstructuraValor._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalEstructuraValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalEstructuraValor.Location = new System.Drawing.Point( 240, 27 );
            this.ewlabelTotalEstructuraValor.Name = "ewlabelTotalEstructuraValor";
            this.ewlabelTotalEstructuraValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelTotalEstructuraValor.TabIndex = 34;
            this.ewlabelTotalEstructuraValor.Text = "0.00";
            this.ewlabelTotalEstructuraValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalComponentesValor
            // 
            this.ewlabelTotalComponentesValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalComponentesValor._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalComponentesValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalComponentesValor.Location = new System.Drawing.Point( 240, 47 );
            this.ewlabelTotalComponentesValor.Name = "ewlabelTotalComponentesValor";
            this.ewlabelTotalComponentesValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelTotalComponentesValor.TabIndex = 35;
            this.ewlabelTotalComponentesValor.Text = "0.00";
            this.ewlabelTotalComponentesValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalPartesValor
            // 
            this.ewlabelTotalPartesValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalPartesValor._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalPartesValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelTotalPartesValor.Location = new System.Drawing.Point( 240, 67 );
            this.ewlabelTotalPartesValor.Name = "ewlabelTotalPartesValor";
            this.ewlabelTotalPartesValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelTotalPartesValor.TabIndex = 36;
            this.ewlabelTotalPartesValor.Text = "0.00";
            this.ewlabelTotalPartesValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelTotalCosteValor
            // 
            this.ewlabelTotalCosteValor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTotalCosteValor._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelTotalCosteValor.Font = new System.Drawing.Font( "Segoe UI", 9.5F, System.Drawing.FontStyle.Bold );
            this.ewlabelTotalCosteValor.Location = new System.Drawing.Point( 240, 87 );
            this.ewlabelTotalCosteValor.Name = "ewlabelTotalCosteValor";
            this.ewlabelTotalCosteValor.Size = new System.Drawing.Size( 100, 17 );
            this.ewlabelTotalCosteValor.TabIndex = 37;
            this.ewlabelTotalCosteValor.Text = "0.00";
            this.ewlabelTotalCosteValor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelPrevistas
            // 
            this.ewlabelPrevistas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPrevistas.AutoSize = true;
            this.ewlabelPrevistas.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelPrevistas.Location = new System.Drawing.Point( 939, 97 );
            this.ewlabelPrevistas.Name = "ewlabelPrevistas";
            this.ewlabelPrevistas.Size = new System.Drawing.Size( 56, 17 );
            this.ewlabelPrevistas.TabIndex = 24;
            this.ewlabelPrevistas.Text = "Iniciales:";
            // 
            // ewnumericupdownPrevistas
            // 
            this.ewnumericupdownPrevistas._DescripcionError = "";
            this.ewnumericupdownPrevistas._DescripcionOpcional = null;
            this.ewnumericupdownPrevistas._EditMode = false;
            this.ewnumericupdownPrevistas._ErrorValidation = false;
            this.ewnumericupdownPrevistas._EsOpcionalConfigUser = false;
            this.ewnumericupdownPrevistas._PermitirConfigUser = true;
            this.ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewnumericupdownPrevistas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewnumericupdownPrevistas._ReadOnly = false;
            this.ewnumericupdownPrevistas._SelectOnEntry = false;
            this.ewnumericupdownPrevistas._Tooltip = "";
            this.ewnumericupdownPrevistas._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownPrevistas.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewnumericupdownPrevistas.Location = new System.Drawing.Point( 1038, 93 );
            this.ewnumericupdownPrevistas.Maximum = new decimal( new int[] { 999999999, 0, 0, 0 } );
            this.ewnumericupdownPrevistas.Name = "ewnumericupdownPrevistas";
            this.ewnumericupdownPrevistas.Size = new System.Drawing.Size( 120, 24 );
            this.ewnumericupdownPrevistas.TabIndex = 25;
            this.ewnumericupdownPrevistas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownPrevistas.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            // 
            // ewlabelRendimiento
            // 
            this.ewlabelRendimiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRendimiento.AutoSize = true;
            this.ewlabelRendimiento.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelRendimiento.Location = new System.Drawing.Point( 939, 126 );
            this.ewlabelRendimiento.Name = "ewlabelRendimiento";
            this.ewlabelRendimiento.Size = new System.Drawing.Size( 84, 17 );
            this.ewlabelRendimiento.TabIndex = 28;
            this.ewlabelRendimiento.Text = "Rendimiento:";
            // 
            // ewPanelProduccion
            // 
            this.ewPanelProduccion._Panel.AllowDrop = true;
            this.ewPanelProduccion._Panel.Controls.Add( this.btBrowAlbaranProduccion );
            this.ewPanelProduccion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelProduccion._Panel.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelProduccion._Panel.Location = new System.Drawing.Point( 0, 0 );
            this.ewPanelProduccion._Panel.Margin = new System.Windows.Forms.Padding( 4 );
            this.ewPanelProduccion._Panel.Name = "_Panel";
            this.ewPanelProduccion._Panel.Size = new System.Drawing.Size( 600, 180 );
            this.ewPanelProduccion._Panel.TabIndex = 1;
            this.ewPanelProduccion._Titulo = "Producción";
            this.ewPanelProduccion.AllowDrop = true;
            this.ewPanelProduccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelProduccion.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelProduccion.Location = new System.Drawing.Point( 7, 7 );
            this.ewPanelProduccion.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewPanelProduccion.Name = "ewPanelProduccion";
            this.ewPanelProduccion.Size = new System.Drawing.Size( 600, 180 );
            this.ewPanelProduccion.TabIndex = 0;
            // 
            // btBrowAlbaranProduccion
            // 
            this.btBrowAlbaranProduccion._AbrirConTeclaF4 = true;
            this.btBrowAlbaranProduccion._CampoCondicionAutomatica = null;
            this.btBrowAlbaranProduccion._ColumnasMultiLine = null;
            this.btBrowAlbaranProduccion._GestionarValoresPreseleccionados = true;
            this.btBrowAlbaranProduccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowAlbaranProduccion._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowAlbaranProduccion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btBrowAlbaranProduccion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btBrowAlbaranProduccion._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowAlbaranProduccion._Tooltip = "";
            this.btBrowAlbaranProduccion.FlatAppearance.BorderSize = 0;
            this.btBrowAlbaranProduccion.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowAlbaranProduccion.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.btBrowAlbaranProduccion.Image = ( ( System.Drawing.Image )( resources.GetObject( "btBrowAlbaranProduccion.Image" ) ) );
            this.btBrowAlbaranProduccion.Location = new System.Drawing.Point( 202, 24 );
            this.btBrowAlbaranProduccion.Name = "btBrowAlbaranProduccion";
            this.btBrowAlbaranProduccion.NombreMantenimiento = "";
            this.btBrowAlbaranProduccion.Size = new System.Drawing.Size( 24, 24 );
            this.btBrowAlbaranProduccion.TabIndex = 0;
            // 
            // ewPanelArticulo
            // 
            this.ewPanelArticulo._Panel.AllowDrop = true;
            this.ewPanelArticulo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelArticulo._Panel.Font = new System.Drawing.Font( "Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelArticulo._Panel.Location = new System.Drawing.Point( 0, 0 );
            this.ewPanelArticulo._Panel.Margin = new System.Windows.Forms.Padding( 4 );
            this.ewPanelArticulo._Panel.Name = "_Panel";
            this.ewPanelArticulo._Panel.Size = new System.Drawing.Size( 600, 180 );
            this.ewPanelArticulo._Panel.TabIndex = 1;
            this.ewPanelArticulo._Titulo = "Artículo a producir";
            this.ewPanelArticulo.AllowDrop = true;
            this.ewPanelArticulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelArticulo.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.ewPanelArticulo.Location = new System.Drawing.Point( 626, 7 );
            this.ewPanelArticulo.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewPanelArticulo.Name = "ewPanelArticulo";
            this.ewPanelArticulo.Size = new System.Drawing.Size( 600, 180 );
            this.ewPanelArticulo.TabIndex = 90;
            // 
            // ewnumericupdownRendimiento
            // 
            this.ewnumericupdownRendimiento._DescripcionError = "";
            this.ewnumericupdownRendimiento._DescripcionOpcional = null;
            this.ewnumericupdownRendimiento._EditMode = false;
            this.ewnumericupdownRendimiento._ErrorValidation = false;
            this.ewnumericupdownRendimiento._EsOpcionalConfigUser = false;
            this.ewnumericupdownRendimiento._PermitirConfigUser = true;
            this.ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb( 102, 132, 148 );
            this.ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb( 199, 56, 79 );
            this.ewnumericupdownRendimiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.ewnumericupdownRendimiento._ReadOnly = false;
            this.ewnumericupdownRendimiento._SelectOnEntry = false;
            this.ewnumericupdownRendimiento._Tooltip = "";
            this.ewnumericupdownRendimiento._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownRendimiento.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewnumericupdownRendimiento.Location = new System.Drawing.Point( 1038, 123 );
            this.ewnumericupdownRendimiento.Name = "ewnumericupdownRendimiento";
            this.ewnumericupdownRendimiento.Size = new System.Drawing.Size( 120, 24 );
            this.ewnumericupdownRendimiento.TabIndex = 29;
            this.ewnumericupdownRendimiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownRendimiento.Value = new decimal( new int[] { 0, 0, 0, 0 } );
            // 
            // ewlabelPorcentaje
            // 
            this.ewlabelPorcentaje._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelPorcentaje.AutoSize = true;
            this.ewlabelPorcentaje.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabelPorcentaje.Location = new System.Drawing.Point( 1174, 126 );
            this.ewlabelPorcentaje.Name = "ewlabelPorcentaje";
            this.ewlabelPorcentaje.Size = new System.Drawing.Size( 19, 17 );
            this.ewlabelPorcentaje.TabIndex = 30;
            this.ewlabelPorcentaje.Text = "%";
            // 
            // btNavegacionOrden1
            // 
            this.btNavegacionOrden1._BackColor = System.Drawing.Color.White;
            this.btNavegacionOrden1._BackColorBotones = System.Drawing.SystemColors.Control;
            this.btNavegacionOrden1._Documento = null;
            this.btNavegacionOrden1._ForeColor = System.Drawing.SystemColors.ControlText;
            this.btNavegacionOrden1._ReadOnly = false;
            this.btNavegacionOrden1.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.btNavegacionOrden1.BackColor = System.Drawing.Color.White;
            this.btNavegacionOrden1.Location = new System.Drawing.Point( 972, 40 );
            this.btNavegacionOrden1.Name = "btNavegacionOrden1";
            this.btNavegacionOrden1.Size = new System.Drawing.Size( 189, 31 );
            this.btNavegacionOrden1.TabIndex = 88;
            // 
            // labelProduccionCabecera
            // 
            this.labelProduccionCabecera._BackColorNegativo = System.Drawing.Color.Salmon;
            this.labelProduccionCabecera._BackColorPositivo = System.Drawing.Color.FromArgb( 65, 169, 64 );
            this.labelProduccionCabecera._Documento = null;
            this.labelProduccionCabecera._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.labelProduccionCabecera._ForeColorNegativo = System.Drawing.Color.White;
            this.labelProduccionCabecera._ForeColorPositivo = System.Drawing.Color.White;
            this.labelProduccionCabecera.BackColor = System.Drawing.Color.LemonChiffon;
            this.labelProduccionCabecera.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelProduccionCabecera.Font = new System.Drawing.Font( "Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte )( 0 ) ) );
            this.labelProduccionCabecera.Location = new System.Drawing.Point( 647, 156 );
            this.labelProduccionCabecera.Name = "labelProduccionCabecera";
            this.labelProduccionCabecera.Size = new System.Drawing.Size( 550, 20 );
            this.labelProduccionCabecera.TabIndex = 31;
            // 
            // labelProduccionDetalle
            // 
            this.labelProduccionDetalle._BackColorNegativo = System.Drawing.Color.Salmon;
            this.labelProduccionDetalle._BackColorPositivo = System.Drawing.Color.FromArgb( 65, 169, 64 );
            this.labelProduccionDetalle._Documento = null;
            this.labelProduccionDetalle._Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.labelProduccionDetalle._ForeColorNegativo = System.Drawing.Color.White;
            this.labelProduccionDetalle._ForeColorPositivo = System.Drawing.Color.White;
            this.labelProduccionDetalle._Linea = null;
            this.labelProduccionDetalle.BackColor = System.Drawing.Color.LemonChiffon;
            this.labelProduccionDetalle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelProduccionDetalle.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.labelProduccionDetalle.Location = new System.Drawing.Point( 506, 7 );
            this.labelProduccionDetalle.Name = "labelProduccionDetalle";
            this.labelProduccionDetalle.Size = new System.Drawing.Size( 700, 20 );
            this.labelProduccionDetalle.TabIndex = 29;
            // 
            // btComponentes
            // 
            this.btComponentes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btComponentes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btComponentes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btComponentes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btComponentes._Tooltip = "Las unidades previstas se copiarán a las unidades de salida siempre que las unidades de salida sean cero";
            this.btComponentes.BackColor = System.Drawing.Color.White;
            this.btComponentes.FlatAppearance.BorderSize = 0;
            this.btComponentes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btComponentes.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btComponentes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btComponentes.Location = new System.Drawing.Point( 660, 2 );
            this.btComponentes.Name = "btComponentes";
            this.btComponentes.Size = new System.Drawing.Size( 70, 55 );
            this.btComponentes.TabIndex = 11;
            this.btComponentes.Text = "Compon.";
            this.btComponentes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btComponentes.UseVisualStyleBackColor = true;
            // 
            // btOpciones
            // 
            this.btOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btOpciones._Tooltip = "Mostrar opciones";
            this.btOpciones.BackColor = System.Drawing.Color.White;
            this.btOpciones.FlatAppearance.BorderSize = 0;
            this.btOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btOpciones.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btOpciones.Location = new System.Drawing.Point( 441, 2 );
            this.btOpciones.Name = "btOpciones";
            this.btOpciones.Size = new System.Drawing.Size( 70, 55 );
            this.btOpciones.TabIndex = 12;
            this.btOpciones.Text = "Opciones";
            this.btOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btOpciones.UseVisualStyleBackColor = true;
            // 
            // btPartesCostes
            // 
            this.btPartesCostes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPartesCostes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btPartesCostes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( 88, 192, 163 );
            this.btPartesCostes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( 0, 130, 0 );
            this.btPartesCostes._Tooltip = "Partes de costes";
            this.btPartesCostes.BackColor = System.Drawing.Color.White;
            this.btPartesCostes.FlatAppearance.BorderSize = 0;
            this.btPartesCostes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPartesCostes.Font = new System.Drawing.Font( "Segoe UI", 8.25F );
            this.btPartesCostes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btPartesCostes.Location = new System.Drawing.Point( 514, 2 );
            this.btPartesCostes.Name = "btPartesCostes";
            this.btPartesCostes.Size = new System.Drawing.Size( 70, 55 );
            this.btPartesCostes.TabIndex = 13;
            this.btPartesCostes.Text = "Partes";
            this.btPartesCostes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btPartesCostes.UseVisualStyleBackColor = true;
            // 
            // frmAlbaranProduccion
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size( 1249, 754 );
            this.Controls.Add( this.btNavegacionOrden1 );
            this.Controls.Add( this.ewpanelPie );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmAlbaranProduccion";
            this.ShowIcon = false;
            this.Text = "Albarán de producción";
            this.Shown += new System.EventHandler( this.frmAlbaranesProduccion_Shown );
            this.Controls.SetChildIndex( this.ewPanelBorderCabecera, 0 );
            this.Controls.SetChildIndex( this.ewpanelLineas, 0 );
            this.Controls.SetChildIndex( this.ewpanelPie, 0 );
            this.Controls.SetChildIndex( this.btNavegacionOrden1, 0 );
            this.ewPanelBorderCabecera._Panel.ResumeLayout( false );
            this.ewPanelContenido.ResumeLayout( false );
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout( false );
            this.ewpanelLineasInterior.ResumeLayout( false );
            this.ewpanelCabecera.ResumeLayout( false );
            this.ewtabcontrolLineas.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this._oErrorProvider ) ).EndInit();
            this.tabPagePartes.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownEntrada ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownPeso ) ).EndInit();
            this.ewpanelPie.ResumeLayout( false );
            this.ewPanelTituloPieEstructura._Panel.ResumeLayout( false );
            this.ewPanelTituloPieEstructura._Panel.PerformLayout();
            this.ewPanelTituloPieEstructura.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.ewTxtCosteEstructura ) ).EndInit();
            this.ewPanelTituloPieUnitario._Panel.ResumeLayout( false );
            this.ewPanelTituloPieUnitario._Panel.PerformLayout();
            this.ewPanelTituloPieUnitario.ResumeLayout( false );
            this.ewPanelTituloPieTotal._Panel.ResumeLayout( false );
            this.ewPanelTituloPieTotal._Panel.PerformLayout();
            this.ewPanelTituloPieTotal.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownPrevistas ) ).EndInit();
            this.ewPanelProduccion._Panel.ResumeLayout( false );
            this.ewPanelProduccion.ResumeLayout( false );
            this.ewPanelArticulo.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.ewnumericupdownRendimiento ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion
    }
}
