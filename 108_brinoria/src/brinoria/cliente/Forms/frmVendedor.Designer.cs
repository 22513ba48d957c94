#region Using...
using brinoria.@global;
using brinoria.objetos;
#endregion

namespace brinoria.cliente.Forms
{
    partial class frmVendedor
    {

        //Control overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private ewbutton btShowImg;
        private ewtextbox txtClavePedidoOnline;
        private ewlabel lblClavePedidoOnline;



        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVendedor));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.txtFoto = new brinoria.objetos.ewtextbox();
            this.ewImage = new brinoria.objetos.ewpicturebox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.btFileOpen = new brinoria.objetos.ewbutton();
            this.txtDireccion = new brinoria.objetos.ewtextbox();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.txtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.txtProvincia = new brinoria.objetos.ewtextbox();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.txtPaises = new brinoria.txtbox.UserControls.txtPaises();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.txtMovil = new brinoria.objetos.ewtextbox();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.txtTelefono = new brinoria.objetos.ewtextbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.txtFAX = new brinoria.objetos.ewtextbox();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.txtDNI = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.txtEmpresa = new brinoria.objetos.ewtextbox();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.txtMatricula = new brinoria.objetos.ewtextbox();
            this.ewlabel13 = new brinoria.objetos.ewlabel();
            this.ckRepercusion = new brinoria.objetos.ewcheckbox();
            this.ckVentas0 = new brinoria.objetos.ewcheckbox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btShowImg = new brinoria.objetos.ewbutton();
            this.lblClavePedidoOnline = new brinoria.objetos.ewlabel();
            this.txtClavePedidoOnline = new brinoria.objetos.ewtextbox();
            this.txtComision = new brinoria.objetos.ewTpc();
            this.ewlabel15 = new brinoria.objetos.ewlabel();
            this.cmbProvincia = new brinoria.txtbox.UserControls.txtProvincia();
            this.cmbPoblacion = new brinoria.txtbox.UserControls.txtMunicipio();
            this.tpPagina2 = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.txtObservaciones = new brinoria.objetos.ewtextbox();
            this.tpComisiones = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.mtgComisiones = new brinoria.objetos.UserControls.Mantegrid();
            this.lblEmail = new brinoria.objetos.ewlabel();
            this.txtEmail = new brinoria.objetos.ewtextbox();
            this.tpModulos = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComision)).BeginInit();
            this.tpPagina2.SuspendLayout();
            this.ewPanelTitulo2._Panel.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.tpComisiones.SuspendLayout();
            this.ewPanelTitulo1._Panel.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.Validating += new System.ComponentModel.CancelEventHandler(this.ewtextboxCodigo_Validating);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(725, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(717, 88);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpComisiones);
            this.ewtcPaginas.Controls.Add(this.tpPagina2);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new System.Drawing.Size(725, 456);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpPagina2, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpComisiones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.txtEmail);
            this.tpGeneral.Controls.Add(this.lblEmail);
            this.tpGeneral.Controls.Add(this.txtComision);
            this.tpGeneral.Controls.Add(this.txtClavePedidoOnline);
            this.tpGeneral.Controls.Add(this.lblClavePedidoOnline);
            this.tpGeneral.Controls.Add(this.btShowImg);
            this.tpGeneral.Controls.Add(this.ewImage);
            this.tpGeneral.Controls.Add(this.ckVentas0);
            this.tpGeneral.Controls.Add(this.ckRepercusion);
            this.tpGeneral.Controls.Add(this.txtMatricula);
            this.tpGeneral.Controls.Add(this.ewlabel13);
            this.tpGeneral.Controls.Add(this.txtEmpresa);
            this.tpGeneral.Controls.Add(this.ewlabel12);
            this.tpGeneral.Controls.Add(this.txtFAX);
            this.tpGeneral.Controls.Add(this.ewlabel10);
            this.tpGeneral.Controls.Add(this.txtDNI);
            this.tpGeneral.Controls.Add(this.ewlabel11);
            this.tpGeneral.Controls.Add(this.txtMovil);
            this.tpGeneral.Controls.Add(this.ewlabel8);
            this.tpGeneral.Controls.Add(this.txtTelefono);
            this.tpGeneral.Controls.Add(this.ewlabel9);
            this.tpGeneral.Controls.Add(this.ewlabel7);
            this.tpGeneral.Controls.Add(this.txtPaises);
            this.tpGeneral.Controls.Add(this.ewlabel6);
            this.tpGeneral.Controls.Add(this.ewlabel5);
            this.tpGeneral.Controls.Add(this.ewlabel4);
            this.tpGeneral.Controls.Add(this.txtCodPos);
            this.tpGeneral.Controls.Add(this.txtDireccion);
            this.tpGeneral.Controls.Add(this.ewlabel3);
            this.tpGeneral.Controls.Add(this.btFileOpen);
            this.tpGeneral.Controls.Add(this.ewlabel2);
            this.tpGeneral.Controls.Add(this.txtFoto);
            this.tpGeneral.Controls.Add(this.ewlabel1);
            this.tpGeneral.Controls.Add(this.cmbProvincia);
            this.tpGeneral.Controls.Add(this.txtProvincia);
            this.tpGeneral.Controls.Add(this.cmbPoblacion);
            this.tpGeneral.Controls.Add(this.txtPoblacion);
            this.tpGeneral.Size = new System.Drawing.Size(717, 424);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(725, 628);
            this._oToolStripContainer.Size = new System.Drawing.Size(725, 653);
            this._oToolStripContainer.TopToolStripPanelVisible = true;
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(711, 22);
            this.ewPanelTituloLineaDetalles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(711, 22);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(1077, 1);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(18, 21);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(37, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Foto:";
            // 
            // txtFoto
            // 
            this.txtFoto._CanChangeStyle = false;
            this.txtFoto._DescripcionError = "";
            this.txtFoto._DescripcionOpcional = null;
            this.txtFoto._EditMode = false;
            this.txtFoto._ErrorValidation = false;
            this.txtFoto._EsOpcionalConfigUser = false;
            this.txtFoto._NoMostrarTecladoTactil = false;
            this.txtFoto._PasswordChar = '\0';
            this.txtFoto._PermitirConfigUser = true;
            this.txtFoto._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFoto._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFoto._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFoto._SoloNumeros = false;
            this.txtFoto._Tactil_Teclat_Numeric = false;
            this.txtFoto._Tooltip = "";
            this.txtFoto._UsuarioPermiteConfigUser = false;
            this.txtFoto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFoto.Location = new System.Drawing.Point(102, 18);
            this.txtFoto.Name = "txtFoto";
            this.txtFoto.Size = new System.Drawing.Size(394, 24);
            this.txtFoto.TabIndex = 3;
            this.txtFoto.TextChanged += new System.EventHandler(this.txtFoto_TextChanged);
            // 
            // ewImage
            // 
            this.ewImage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImage.Location = new System.Drawing.Point(579, 16);
            this.ewImage.Name = "ewImage";
            this.ewImage.Size = new System.Drawing.Size(123, 130);
            this.ewImage.TabIndex = 2;
            this.ewImage.TabStop = false;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(18, 56);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(80, 17);
            this.ewlabel2.TabIndex = 3;
            this.ewlabel2.Text = "% Comisión:";
            // 
            // btFileOpen
            // 
            this.btFileOpen._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btFileOpen._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btFileOpen._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btFileOpen._Tooltip = "";
            this.btFileOpen.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btFileOpen.Location = new System.Drawing.Point(505, 16);
            this.btFileOpen.Name = "btFileOpen";
            this.btFileOpen.Size = new System.Drawing.Size(28, 28);
            this.btFileOpen.TabIndex = 4;
            this.btFileOpen.TabStop = false;
            this.btFileOpen.Text = "...";
            this.btFileOpen.UseVisualStyleBackColor = true;
            this.btFileOpen.Click += new System.EventHandler(this.btFileOpen_Click);
            // 
            // txtDireccion
            // 
            this.txtDireccion._CanChangeStyle = false;
            this.txtDireccion._DescripcionError = "";
            this.txtDireccion._DescripcionOpcional = null;
            this.txtDireccion._EditMode = false;
            this.txtDireccion._ErrorValidation = false;
            this.txtDireccion._EsOpcionalConfigUser = false;
            this.txtDireccion._NoMostrarTecladoTactil = false;
            this.txtDireccion._PasswordChar = '\0';
            this.txtDireccion._PermitirConfigUser = true;
            this.txtDireccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDireccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDireccion._SoloNumeros = false;
            this.txtDireccion._Tactil_Teclat_Numeric = false;
            this.txtDireccion._Tooltip = "";
            this.txtDireccion._UsuarioPermiteConfigUser = false;
            this.txtDireccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDireccion.Location = new System.Drawing.Point(103, 88);
            this.txtDireccion.MaxLength = 30;
            this.txtDireccion.Name = "txtDireccion";
            this.txtDireccion.Size = new System.Drawing.Size(458, 24);
            this.txtDireccion.TabIndex = 7;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(18, 91);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(65, 17);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Dirección:";
            // 
            // txtCodPos
            // 
            this.txtCodPos._Alto_Despleg_Combo = 106;
            this.txtCodPos._Ancho_Despleg_Combo = 197;
            this.txtCodPos._AnchoCombo = 0;
            this.txtCodPos._Autoload_Mante_FirstValue = false;
            this.txtCodPos._Browser_Campo_Predet = "poblacion";
            this.txtCodPos._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPos._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPos._Browser_Tabla = "codpos";
            this.txtCodPos._Browser_Titulo = "Listado de códigos postales";
            this.txtCodPos._Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            this.txtCodPos._CaracterAncho = ' ';
            this.txtCodPos._Clave = "codigo";
            this.txtCodPos._CodigosDiccionarioBrowser = false;
            this.txtCodPos._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPos._ColumnasMultiLine")));
            this.txtCodPos._Concepto = "poblacion";
            this.txtCodPos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPos._CrearManteSiCodigoNoExiste = true;
            this.txtCodPos._Database = "gestion";
            this.txtCodPos._DescripcionError = "";
            this.txtCodPos._DescripcionOpcional = null;
            this.txtCodPos._EditMode = false;
            this.txtCodPos._Esconder_Label = true;
            this.txtCodPos._EsOpcionalConfigUser = false;
            this.txtCodPos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos._Len = 10;
            this.txtCodPos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPos._ListaTodosCodigos")));
            this.txtCodPos._Mante = "codpos";
            this.txtCodPos._Mensaje_No_Existe = "El código postal no existe";
            this.txtCodPos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPos._Mostrar_Mensaje = true;
            this.txtCodPos._Nombre = "poblacion";
            this.txtCodPos._PermitirConfigUser = true;
            this.txtCodPos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPos._Tabla = "codpos";
            this.txtCodPos._TextBoxFixedWidth = 0;
            this.txtCodPos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPos._UsuarioPermiteConfigUser = false;
            this.txtCodPos._Valor_Vacio = true;
            this.txtCodPos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPos.Location = new System.Drawing.Point(102, 123);
            this.txtCodPos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPos.Name = "txtCodPos";
            this.txtCodPos.Size = new System.Drawing.Size(330, 25);
            this.txtCodPos.TabIndex = 8;
            this.txtCodPos._Browser_Click_After += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Browser_After(this.txtCodPos__Browser_Click_After);
            this.txtCodPos._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCodPos__Codigo_Cambiado);
            this.txtCodPos._CodigoDiccionario_Establecido += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_CodigoDiccionario_Establecido(this.txtCodPos__CodigoDiccionario_Establecido);
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(18, 126);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(61, 17);
            this.ewlabel4.TabIndex = 11;
            this.ewlabel4.Text = "C. Postal:";
            // 
            // txtPoblacion
            // 
            this.txtPoblacion._CanChangeStyle = false;
            this.txtPoblacion._DescripcionError = "";
            this.txtPoblacion._DescripcionOpcional = null;
            this.txtPoblacion._EditMode = false;
            this.txtPoblacion._ErrorValidation = false;
            this.txtPoblacion._EsOpcionalConfigUser = false;
            this.txtPoblacion._NoMostrarTecladoTactil = false;
            this.txtPoblacion._PasswordChar = '\0';
            this.txtPoblacion._PermitirConfigUser = true;
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPoblacion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPoblacion._SoloNumeros = false;
            this.txtPoblacion._Tactil_Teclat_Numeric = false;
            this.txtPoblacion._Tooltip = "";
            this.txtPoblacion._UsuarioPermiteConfigUser = false;
            this.txtPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPoblacion.Location = new System.Drawing.Point(102, 158);
            this.txtPoblacion.Name = "txtPoblacion";
            this.txtPoblacion.Size = new System.Drawing.Size(204, 24);
            this.txtPoblacion.TabIndex = 10;
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new System.Drawing.Point(18, 161);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(68, 17);
            this.ewlabel5.TabIndex = 12;
            this.ewlabel5.Text = "Población:";
            // 
            // txtProvincia
            // 
            this.txtProvincia._CanChangeStyle = false;
            this.txtProvincia._DescripcionError = "";
            this.txtProvincia._DescripcionOpcional = null;
            this.txtProvincia._EditMode = false;
            this.txtProvincia._ErrorValidation = false;
            this.txtProvincia._EsOpcionalConfigUser = false;
            this.txtProvincia._NoMostrarTecladoTactil = false;
            this.txtProvincia._PasswordChar = '\0';
            this.txtProvincia._PermitirConfigUser = true;
            this.txtProvincia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtProvincia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtProvincia._SoloNumeros = false;
            this.txtProvincia._Tactil_Teclat_Numeric = false;
            this.txtProvincia._Tooltip = "";
            this.txtProvincia._UsuarioPermiteConfigUser = false;
            this.txtProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProvincia.Location = new System.Drawing.Point(408, 158);
            this.txtProvincia.Name = "txtProvincia";
            this.txtProvincia.Size = new System.Drawing.Size(204, 24);
            this.txtProvincia.TabIndex = 12;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new System.Drawing.Point(334, 161);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(63, 17);
            this.ewlabel6.TabIndex = 14;
            this.ewlabel6.Text = "Provincia:";
            // 
            // txtPaises
            // 
            this.txtPaises._Alto_Despleg_Combo = 106;
            this.txtPaises._Ancho_Despleg_Combo = 197;
            this.txtPaises._AnchoCombo = 0;
            this.txtPaises._Autoload_Mante_FirstValue = false;
            this.txtPaises._Browser_Campo_Predet = "NOMBRE";
            this.txtPaises._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPaises._Browser_Clave = "CODIGO";
            this.txtPaises._Browser_Database = "COMUNES";
            this.txtPaises._Browser_Tabla = "PAISES";
            this.txtPaises._Browser_Titulo = "Listado de paises";
            this.txtPaises._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPaises._CaracterAncho = ' ';
            this.txtPaises._Clave = "CODIGO";
            this.txtPaises._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPaises._ColumnasMultiLine")));
            this.txtPaises._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaises._CrearManteSiCodigoNoExiste = true;
            this.txtPaises._Database = "COMUNES";
            this.txtPaises._DescripcionError = "";
            this.txtPaises._DescripcionOpcional = null;
            this.txtPaises._EditMode = false;
            this.txtPaises._EsOpcionalConfigUser = false;
            this.txtPaises._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises._Len = 3;
            this.txtPaises._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises._ListaTodosCodigos")));
            this.txtPaises._Mante = "PAISES";
            this.txtPaises._Mensaje_No_Existe = "El código de país no existe";
            this.txtPaises._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPaises._Mostrar_Mensaje = true;
            this.txtPaises._Nombre = "NOMBRE";
            this.txtPaises._PermitirConfigUser = true;
            this.txtPaises._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPaises._Relleno = '0';
            this.txtPaises._Tabla = "PAISES";
            this.txtPaises._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaises._UsuarioPermiteConfigUser = false;
            this.txtPaises._Valor_Vacio = true;
            this.txtPaises.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises.Location = new System.Drawing.Point(380, 230);
            this.txtPaises.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaises.Name = "txtPaises";
            this.txtPaises.Size = new System.Drawing.Size(321, 25);
            this.txtPaises.TabIndex = 17;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new System.Drawing.Point(339, 233);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new System.Drawing.Size(34, 17);
            this.ewlabel7.TabIndex = 17;
            this.ewlabel7.Text = "País:";
            // 
            // txtMovil
            // 
            this.txtMovil._CanChangeStyle = false;
            this.txtMovil._DescripcionError = "";
            this.txtMovil._DescripcionOpcional = null;
            this.txtMovil._EditMode = false;
            this.txtMovil._ErrorValidation = false;
            this.txtMovil._EsOpcionalConfigUser = false;
            this.txtMovil._NoMostrarTecladoTactil = false;
            this.txtMovil._PasswordChar = '\0';
            this.txtMovil._PermitirConfigUser = true;
            this.txtMovil._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtMovil._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMovil._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMovil._SoloNumeros = false;
            this.txtMovil._Tactil_Teclat_Numeric = false;
            this.txtMovil._Tooltip = "";
            this.txtMovil._UsuarioPermiteConfigUser = false;
            this.txtMovil.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMovil.Location = new System.Drawing.Point(325, 194);
            this.txtMovil.Name = "txtMovil";
            this.txtMovil.Size = new System.Drawing.Size(166, 24);
            this.txtMovil.TabIndex = 14;
            // 
            // ewlabel8
            // 
            this.ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel8.AutoSize = true;
            this.ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel8.Location = new System.Drawing.Point(275, 197);
            this.ewlabel8.Name = "ewlabel8";
            this.ewlabel8.Size = new System.Drawing.Size(43, 17);
            this.ewlabel8.TabIndex = 20;
            this.ewlabel8.Text = "Móvil:";
            // 
            // txtTelefono
            // 
            this.txtTelefono._CanChangeStyle = false;
            this.txtTelefono._DescripcionError = "";
            this.txtTelefono._DescripcionOpcional = null;
            this.txtTelefono._EditMode = false;
            this.txtTelefono._ErrorValidation = false;
            this.txtTelefono._EsOpcionalConfigUser = false;
            this.txtTelefono._NoMostrarTecladoTactil = false;
            this.txtTelefono._PasswordChar = '\0';
            this.txtTelefono._PermitirConfigUser = true;
            this.txtTelefono._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTelefono._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTelefono._SoloNumeros = false;
            this.txtTelefono._Tactil_Teclat_Numeric = false;
            this.txtTelefono._Tooltip = "";
            this.txtTelefono._UsuarioPermiteConfigUser = false;
            this.txtTelefono.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTelefono.Location = new System.Drawing.Point(102, 194);
            this.txtTelefono.Name = "txtTelefono";
            this.txtTelefono.Size = new System.Drawing.Size(166, 24);
            this.txtTelefono.TabIndex = 13;
            // 
            // ewlabel9
            // 
            this.ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel9.AutoSize = true;
            this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel9.Location = new System.Drawing.Point(18, 197);
            this.ewlabel9.Name = "ewlabel9";
            this.ewlabel9.Size = new System.Drawing.Size(61, 17);
            this.ewlabel9.TabIndex = 18;
            this.ewlabel9.Text = "Teléfono:";
            // 
            // txtFAX
            // 
            this.txtFAX._CanChangeStyle = false;
            this.txtFAX._DescripcionError = "";
            this.txtFAX._DescripcionOpcional = null;
            this.txtFAX._EditMode = false;
            this.txtFAX._ErrorValidation = false;
            this.txtFAX._EsOpcionalConfigUser = false;
            this.txtFAX._NoMostrarTecladoTactil = false;
            this.txtFAX._PasswordChar = '\0';
            this.txtFAX._PermitirConfigUser = true;
            this.txtFAX._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtFAX._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtFAX._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtFAX._SoloNumeros = false;
            this.txtFAX._Tactil_Teclat_Numeric = false;
            this.txtFAX._Tooltip = "";
            this.txtFAX._UsuarioPermiteConfigUser = false;
            this.txtFAX.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFAX.Location = new System.Drawing.Point(535, 194);
            this.txtFAX.Name = "txtFAX";
            this.txtFAX.Size = new System.Drawing.Size(166, 24);
            this.txtFAX.TabIndex = 15;
            // 
            // ewlabel10
            // 
            this.ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel10.AutoSize = true;
            this.ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel10.Location = new System.Drawing.Point(498, 197);
            this.ewlabel10.Name = "ewlabel10";
            this.ewlabel10.Size = new System.Drawing.Size(30, 17);
            this.ewlabel10.TabIndex = 24;
            this.ewlabel10.Text = "Fax:";
            // 
            // txtDNI
            // 
            this.txtDNI._CanChangeStyle = false;
            this.txtDNI._DescripcionError = "";
            this.txtDNI._DescripcionOpcional = null;
            this.txtDNI._EditMode = false;
            this.txtDNI._ErrorValidation = false;
            this.txtDNI._EsOpcionalConfigUser = false;
            this.txtDNI._NoMostrarTecladoTactil = false;
            this.txtDNI._PasswordChar = '\0';
            this.txtDNI._PermitirConfigUser = true;
            this.txtDNI._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDNI._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDNI._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDNI._SoloNumeros = false;
            this.txtDNI._Tactil_Teclat_Numeric = false;
            this.txtDNI._Tooltip = "";
            this.txtDNI._UsuarioPermiteConfigUser = false;
            this.txtDNI._Validacion = true;
            this.txtDNI.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDNI.Location = new System.Drawing.Point(102, 230);
            this.txtDNI.Name = "txtDNI";
            this.txtDNI.Size = new System.Drawing.Size(227, 24);
            this.txtDNI.TabIndex = 16;
            // 
            // ewlabel11
            // 
            this.ewlabel11._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel11.AutoSize = true;
            this.ewlabel11.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel11.Location = new System.Drawing.Point(18, 233);
            this.ewlabel11.Name = "ewlabel11";
            this.ewlabel11.Size = new System.Drawing.Size(33, 17);
            this.ewlabel11.TabIndex = 22;
            this.ewlabel11.Text = "DNI:";
            // 
            // txtEmpresa
            // 
            this.txtEmpresa._CanChangeStyle = false;
            this.txtEmpresa._DescripcionError = "";
            this.txtEmpresa._DescripcionOpcional = null;
            this.txtEmpresa._EditMode = false;
            this.txtEmpresa._ErrorValidation = false;
            this.txtEmpresa._EsOpcionalConfigUser = false;
            this.txtEmpresa._NoMostrarTecladoTactil = false;
            this.txtEmpresa._PasswordChar = '\0';
            this.txtEmpresa._PermitirConfigUser = true;
            this.txtEmpresa._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEmpresa._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEmpresa._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEmpresa._SoloNumeros = false;
            this.txtEmpresa._Tactil_Teclat_Numeric = false;
            this.txtEmpresa._Tooltip = "";
            this.txtEmpresa._UsuarioPermiteConfigUser = false;
            this.txtEmpresa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmpresa.Location = new System.Drawing.Point(102, 266);
            this.txtEmpresa.MaxLength = 30;
            this.txtEmpresa.Name = "txtEmpresa";
            this.txtEmpresa.Size = new System.Drawing.Size(601, 24);
            this.txtEmpresa.TabIndex = 18;
            // 
            // ewlabel12
            // 
            this.ewlabel12._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel12.AutoSize = true;
            this.ewlabel12.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel12.Location = new System.Drawing.Point(18, 269);
            this.ewlabel12.Name = "ewlabel12";
            this.ewlabel12.Size = new System.Drawing.Size(62, 17);
            this.ewlabel12.TabIndex = 26;
            this.ewlabel12.Text = "Empresa:";
            // 
            // txtMatricula
            // 
            this.txtMatricula._CanChangeStyle = false;
            this.txtMatricula._DescripcionError = "";
            this.txtMatricula._DescripcionOpcional = null;
            this.txtMatricula._EditMode = false;
            this.txtMatricula._ErrorValidation = false;
            this.txtMatricula._EsOpcionalConfigUser = false;
            this.txtMatricula._NoMostrarTecladoTactil = false;
            this.txtMatricula._PasswordChar = '\0';
            this.txtMatricula._PermitirConfigUser = true;
            this.txtMatricula._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtMatricula._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtMatricula._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtMatricula._SoloNumeros = false;
            this.txtMatricula._Tactil_Teclat_Numeric = false;
            this.txtMatricula._Tooltip = "";
            this.txtMatricula._UsuarioPermiteConfigUser = false;
            this.txtMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMatricula.Location = new System.Drawing.Point(102, 305);
            this.txtMatricula.MaxLength = 10;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(227, 24);
            this.txtMatricula.TabIndex = 19;
            // 
            // ewlabel13
            // 
            this.ewlabel13._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel13.AutoSize = true;
            this.ewlabel13.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel13.Location = new System.Drawing.Point(18, 305);
            this.ewlabel13.Name = "ewlabel13";
            this.ewlabel13.Size = new System.Drawing.Size(65, 17);
            this.ewlabel13.TabIndex = 28;
            this.ewlabel13.Text = "Matrícula:";
            // 
            // ckRepercusion
            // 
            this.ckRepercusion._DescripcionError = "";
            this.ckRepercusion._DescripcionOpcional = null;
            this.ckRepercusion._EditMode = false;
            this.ckRepercusion._EsOpcionalConfigUser = false;
            this.ckRepercusion._GuardarEnSettings = false;
            this.ckRepercusion._OpcionConfiguracion = "";
            this.ckRepercusion._PermitirConfigUser = true;
            this.ckRepercusion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckRepercusion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckRepercusion._UsuarioPermiteConfigUser = false;
            this.ckRepercusion.AutoSize = true;
            this.ckRepercusion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckRepercusion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckRepercusion.Location = new System.Drawing.Point(21, 376);
            this.ckRepercusion.Name = "ckRepercusion";
            this.ckRepercusion.Size = new System.Drawing.Size(275, 21);
            this.ckRepercusion.TabIndex = 36;
            this.ckRepercusion.Text = "Repercusión de descuentos en comisiones";
            this.ckRepercusion.UseVisualStyleBackColor = true;
            // 
            // ckVentas0
            // 
            this.ckVentas0._DescripcionError = "";
            this.ckVentas0._DescripcionOpcional = null;
            this.ckVentas0._EditMode = false;
            this.ckVentas0._EsOpcionalConfigUser = false;
            this.ckVentas0._GuardarEnSettings = false;
            this.ckVentas0._OpcionConfiguracion = "";
            this.ckVentas0._PermitirConfigUser = true;
            this.ckVentas0._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ckVentas0._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ckVentas0._UsuarioPermiteConfigUser = false;
            this.ckVentas0.AutoSize = true;
            this.ckVentas0.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ckVentas0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ckVentas0.Location = new System.Drawing.Point(21, 402);
            this.ckVentas0.Name = "ckVentas0";
            this.ckVentas0.Size = new System.Drawing.Size(232, 21);
            this.ckVentas0.TabIndex = 37;
            this.ckVentas0.Text = "Guardar comisión en las ventas a 0";
            this.ckVentas0.UseVisualStyleBackColor = true;
            // 
            // openFileDialog
            // 
            this.openFileDialog.Title = "Seleccione ";
            // 
            // btShowImg
            // 
            this.btShowImg._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btShowImg._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btShowImg._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btShowImg._Tooltip = "";
            this.btShowImg.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btShowImg.Location = new System.Drawing.Point(537, 16);
            this.btShowImg.Name = "btShowImg";
            this.btShowImg.Size = new System.Drawing.Size(28, 28);
            this.btShowImg.TabIndex = 5;
            this.btShowImg.TabStop = false;
            this.btShowImg.UseVisualStyleBackColor = true;
            this.btShowImg.Click += new System.EventHandler(this.ewShowImage_Click);
            // 
            // lblClavePedidoOnline
            // 
            this.lblClavePedidoOnline._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblClavePedidoOnline.AutoSize = true;
            this.lblClavePedidoOnline.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblClavePedidoOnline.Location = new System.Drawing.Point(336, 309);
            this.lblClavePedidoOnline.Name = "lblClavePedidoOnline";
            this.lblClavePedidoOnline.Size = new System.Drawing.Size(128, 17);
            this.lblClavePedidoOnline.TabIndex = 33;
            this.lblClavePedidoOnline.Text = "Clave Pedido Online:";
            // 
            // txtClavePedidoOnline
            // 
            this.txtClavePedidoOnline._CanChangeStyle = false;
            this.txtClavePedidoOnline._DescripcionError = "";
            this.txtClavePedidoOnline._DescripcionOpcional = null;
            this.txtClavePedidoOnline._EditMode = false;
            this.txtClavePedidoOnline._ErrorValidation = false;
            this.txtClavePedidoOnline._EsOpcionalConfigUser = false;
            this.txtClavePedidoOnline._NoMostrarTecladoTactil = false;
            this.txtClavePedidoOnline._PasswordChar = '\0';
            this.txtClavePedidoOnline._PermitirConfigUser = true;
            this.txtClavePedidoOnline._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtClavePedidoOnline._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtClavePedidoOnline._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtClavePedidoOnline._SoloNumeros = false;
            this.txtClavePedidoOnline._Tactil_Teclat_Numeric = false;
            this.txtClavePedidoOnline._Tooltip = "";
            this.txtClavePedidoOnline._UsuarioPermiteConfigUser = false;
            this.txtClavePedidoOnline.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClavePedidoOnline.Location = new System.Drawing.Point(474, 305);
            this.txtClavePedidoOnline.Name = "txtClavePedidoOnline";
            this.txtClavePedidoOnline.Size = new System.Drawing.Size(227, 24);
            this.txtClavePedidoOnline.TabIndex = 20;
            // 
            // txtComision
            // 
            this.txtComision._DescripcionError = "";
            this.txtComision._DescripcionOpcional = null;
            this.txtComision._EditMode = false;
            this.txtComision._ErrorValidation = false;
            this.txtComision._EsOpcionalConfigUser = false;
            this.txtComision._PermitirConfigUser = true;
            this.txtComision._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtComision._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtComision._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtComision._ReadOnly = false;
            this.txtComision._SelectOnEntry = false;
            this.txtComision._Tooltip = "";
            this.txtComision._UsuarioPermiteConfigUser = false;
            this.txtComision.BackColor = System.Drawing.SystemColors.Window;
            this.txtComision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtComision.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtComision.Location = new System.Drawing.Point(102, 54);
            this.txtComision.Name = "txtComision";
            this.txtComision.Size = new System.Drawing.Size(105, 24);
            this.txtComision.TabIndex = 6;
            this.txtComision.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtComision.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabel15
            // 
            this.ewlabel15._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel15.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel15.Location = new System.Drawing.Point(0, 0);
            this.ewlabel15.Name = "ewlabel15";
            this.ewlabel15.Size = new System.Drawing.Size(100, 23);
            this.ewlabel15.TabIndex = 0;
            // 
            // cmbProvincia
            // 
            this.cmbProvincia._Alto_Despleg_Combo = 106;
            this.cmbProvincia._Ancho_Despleg_Combo = 197;
            this.cmbProvincia._AnchoCombo = 0;
            this.cmbProvincia._Autoload_Mante_FirstValue = false;
            this.cmbProvincia._Browser_Campo_Predet = "nombre";
            this.cmbProvincia._Browser_Campos = "codigo,nombre";
            this.cmbProvincia._Browser_Clave = "CODIGO";
            this.cmbProvincia._Browser_Database = "comunes";
            this.cmbProvincia._Browser_Tabla = "provincias";
            this.cmbProvincia._Browser_Titulo = "Listado de provincia";
            this.cmbProvincia._Browser_Titulos_Campos = "Código,Nombre";
            this.cmbProvincia._CaracterAncho = ' ';
            this.cmbProvincia._Clave = "codigo";
            this.cmbProvincia._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbProvincia._ColumnasMultiLine")));
            this.cmbProvincia._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbProvincia._CrearManteSiCodigoNoExiste = true;
            this.cmbProvincia._Database = "comunes";
            this.cmbProvincia._DescripcionError = "";
            this.cmbProvincia._DescripcionOpcional = null;
            this.cmbProvincia._EditMode = false;
            this.cmbProvincia._EsOpcionalConfigUser = false;
            this.cmbProvincia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbProvincia._Len = 2;
            this.cmbProvincia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbProvincia._ListaTodosCodigos")));
            this.cmbProvincia._Mensaje_No_Existe = "El código de la provincia no existe";
            this.cmbProvincia._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbProvincia._Mostrar_Mante = false;
            this.cmbProvincia._Mostrar_Mensaje = true;
            this.cmbProvincia._Nombre = "nombre";
            this.cmbProvincia._PermitirConfigUser = true;
            this.cmbProvincia._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbProvincia._Tabla = "provincias";
            this.cmbProvincia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.cmbProvincia._UsuarioPermiteConfigUser = false;
            this.cmbProvincia._Valor_Vacio = true;
            this.cmbProvincia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbProvincia.Location = new System.Drawing.Point(399, 158);
            this.cmbProvincia.Margin = new System.Windows.Forms.Padding(2);
            this.cmbProvincia.Name = "cmbProvincia";
            this.cmbProvincia.Size = new System.Drawing.Size(216, 25);
            this.cmbProvincia.TabIndex = 11;
            // 
            // cmbPoblacion
            // 
            this.cmbPoblacion._Alto_Despleg_Combo = 106;
            this.cmbPoblacion._Ancho_Despleg_Combo = 197;
            this.cmbPoblacion._AnchoCombo = 0;
            this.cmbPoblacion._Autoload_Mante_FirstValue = false;
            this.cmbPoblacion._Browser_Campo_Predet = "nombre";
            this.cmbPoblacion._Browser_Campos = "codigo,nombre";
            this.cmbPoblacion._Browser_Clave = "CODIGO";
            this.cmbPoblacion._Browser_Database = "comunes";
            this.cmbPoblacion._Browser_Tabla = "municipios";
            this.cmbPoblacion._Browser_Titulo = "Listado de provincia";
            this.cmbPoblacion._Browser_Titulos_Campos = "Código,Nombre";
            this.cmbPoblacion._CaracterAncho = ' ';
            this.cmbPoblacion._Clave = "codigo";
            this.cmbPoblacion._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbPoblacion._ColumnasMultiLine")));
            this.cmbPoblacion._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbPoblacion._CrearManteSiCodigoNoExiste = true;
            this.cmbPoblacion._Database = "comunes";
            this.cmbPoblacion._DescripcionError = "";
            this.cmbPoblacion._DescripcionOpcional = null;
            this.cmbPoblacion._EditMode = false;
            this.cmbPoblacion._EsOpcionalConfigUser = false;
            this.cmbPoblacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbPoblacion._Len = 5;
            this.cmbPoblacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbPoblacion._ListaTodosCodigos")));
            this.cmbPoblacion._Mensaje_No_Existe = "El código de la provincia no existe";
            this.cmbPoblacion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbPoblacion._Mostrar_Mante = false;
            this.cmbPoblacion._Mostrar_Mensaje = true;
            this.cmbPoblacion._Nombre = "nombre";
            this.cmbPoblacion._PermitirConfigUser = true;
            this.cmbPoblacion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbPoblacion._Tabla = "municipios";
            this.cmbPoblacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.cmbPoblacion._UsuarioPermiteConfigUser = false;
            this.cmbPoblacion._Valor_Vacio = true;
            this.cmbPoblacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbPoblacion.Location = new System.Drawing.Point(103, 158);
            this.cmbPoblacion.Margin = new System.Windows.Forms.Padding(2);
            this.cmbPoblacion.Name = "cmbPoblacion";
            this.cmbPoblacion.Size = new System.Drawing.Size(226, 25);
            this.cmbPoblacion.TabIndex = 9;
            this.cmbPoblacion._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.cmbPoblacion__Codigo_Cambiado);
            // 
            // tpPagina2
            // 
            this.tpPagina2.BackColor = System.Drawing.SystemColors.Control;
            this.tpPagina2.Controls.Add(this.ewPanelTitulo2);
            this.tpPagina2.Location = new System.Drawing.Point(4, 28);
            this.tpPagina2.Name = "tpPagina2";
            this.tpPagina2.Size = new System.Drawing.Size(717, 424);
            this.tpPagina2.TabIndex = 1;
            this.tpPagina2.Text = "Observaciones";
            // 
            // ewPanelTitulo2
            // 
            // 
            // ewPanelTitulo2._Panel
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Controls.Add(this.ewpanel2);
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(717, 424);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Observaciones";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(717, 424);
            this.ewPanelTitulo2.TabIndex = 12;
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.txtObservaciones);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Padding = new System.Windows.Forms.Padding(10, 35, 10, 10);
            this.ewpanel2.Size = new System.Drawing.Size(717, 424);
            this.ewpanel2.TabIndex = 12;
            // 
            // txtObservaciones
            // 
            this.txtObservaciones._CanChangeStyle = false;
            this.txtObservaciones._DescripcionError = "";
            this.txtObservaciones._DescripcionOpcional = null;
            this.txtObservaciones._EditMode = false;
            this.txtObservaciones._ErrorValidation = false;
            this.txtObservaciones._EsOpcionalConfigUser = false;
            this.txtObservaciones._NoMostrarTecladoTactil = false;
            this.txtObservaciones._PasswordChar = '\0';
            this.txtObservaciones._PermitirConfigUser = true;
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtObservaciones._SoloNumeros = false;
            this.txtObservaciones._Tactil_Teclat_Numeric = false;
            this.txtObservaciones._Tooltip = "";
            this.txtObservaciones._UsuarioPermiteConfigUser = false;
            this.txtObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObservaciones.Location = new System.Drawing.Point(10, 35);
            this.txtObservaciones.Multiline = true;
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtObservaciones.Size = new System.Drawing.Size(697, 379);
            this.txtObservaciones.TabIndex = 11;
            // 
            // tpComisiones
            // 
            this.tpComisiones.BackColor = System.Drawing.SystemColors.Control;
            this.tpComisiones.Controls.Add(this.ewPanelTitulo1);
            this.tpComisiones.Location = new System.Drawing.Point(4, 28);
            this.tpComisiones.Name = "tpComisiones";
            this.tpComisiones.Size = new System.Drawing.Size(717, 424);
            this.tpComisiones.TabIndex = 2;
            this.tpComisiones.Text = "Comisiones";
            // 
            // ewPanelTitulo1
            // 
            // 
            // ewPanelTitulo1._Panel
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Controls.Add(this.ewpanel1);
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(717, 424);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Comisiones";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(717, 424);
            this.ewPanelTitulo1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.mtgComisiones);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10, 53, 10, 17);
            this.ewpanel1.Size = new System.Drawing.Size(717, 424);
            this.ewpanel1.TabIndex = 3;
            // 
            // mtgComisiones
            // 
            this.mtgComisiones._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgComisiones._Anadir_Text = "&Añadir";
            this.mtgComisiones._Anadir_Tooltip = "";
            this.mtgComisiones._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgComisiones._Borrar_Text = "&Borrar";
            this.mtgComisiones._Borrar_Tooltip = "";
            this.mtgComisiones._CurrentCel = null;
            this.mtgComisiones._Insertar_Text = "Insertar";
            this.mtgComisiones._Insertar_Tooltip = "";
            this.mtgComisiones._InsertarConIntro = true;
            this.mtgComisiones._ManteTRel = null;
            this.mtgComisiones._MostrarBrowMante = false;
            this.mtgComisiones._PrintTitle = null;
            this.mtgComisiones._ReadOnly = false;
            this.mtgComisiones._RecuadroVisible = false;
            this.mtgComisiones._Tactil = false;
            this.mtgComisiones._Texto_Borrar_Registro = "¿Seguro que desea borrar la línea seleccionada?";
            this.mtgComisiones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgComisiones.Location = new System.Drawing.Point(10, 53);
            this.mtgComisiones.Name = "mtgComisiones";
            this.mtgComisiones.Size = new System.Drawing.Size(697, 354);
            this.mtgComisiones.TabIndex = 0;
            // 
            // lblEmail
            // 
            this.lblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEmail.Location = new System.Drawing.Point(18, 344);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(42, 17);
            this.lblEmail.TabIndex = 34;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail._CanChangeStyle = false;
            this.txtEmail._DescripcionError = "";
            this.txtEmail._DescripcionOpcional = null;
            this.txtEmail._EditMode = false;
            this.txtEmail._ErrorValidation = false;
            this.txtEmail._EsOpcionalConfigUser = false;
            this.txtEmail._NoMostrarTecladoTactil = false;
            this.txtEmail._PasswordChar = '\0';
            this.txtEmail._PermitirConfigUser = true;
            this.txtEmail._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtEmail._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtEmail._SoloNumeros = false;
            this.txtEmail._Tactil_Teclat_Numeric = false;
            this.txtEmail._Tooltip = "";
            this.txtEmail._UsuarioPermiteConfigUser = false;
            this.txtEmail.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtEmail.Location = new System.Drawing.Point(102, 341);
            this.txtEmail.MaxLength = 150;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(599, 24);
            this.txtEmail.TabIndex = 35;
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = System.Drawing.SystemColors.Control;
            this.tpModulos.Location = new System.Drawing.Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new System.Drawing.Size(717, 424);
            this.tpModulos.TabIndex = 3;
            this.tpModulos.Text = "Add-ons";
            // 
            // frmVendedor
            // 
            this._Pantalla = "VENDEDOR";
            this._TituloCabecera = "Vendedores";
            this._TituloMenu = "Vendedor";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.ClientSize = new System.Drawing.Size(725, 686);
            this.Name = "frmVendedor";
            this.Text = "Mantenimiento de vendedores";
            this.Load += new System.EventHandler(this.frmVendedor_Load);
            this.Shown += new System.EventHandler(this.frmVendedor_Shown);
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComision)).EndInit();
            this.tpPagina2.ResumeLayout(false);
            this.ewPanelTitulo2._Panel.ResumeLayout(false);
            this.ewPanelTitulo2.ResumeLayout(false);
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.tpComisiones.ResumeLayout(false);
            this.ewPanelTitulo1._Panel.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private brinoria.objetos.ewtextbox txtFoto;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.txtbox.UserControls.txtCodPos txtCodPos;
        private brinoria.objetos.ewtextbox txtDireccion;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewbutton btFileOpen;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewpicturebox ewImage;
        private brinoria.objetos.ewcheckbox ckVentas0;
        private brinoria.objetos.ewcheckbox ckRepercusion;
        private brinoria.objetos.ewtextbox txtMatricula;
        private brinoria.objetos.ewlabel ewlabel13;
        private brinoria.objetos.ewtextbox txtEmpresa;
        private brinoria.objetos.ewlabel ewlabel12;
        private brinoria.objetos.ewtextbox txtFAX;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.txtbox.Clases.ewTxtCIF txtDNI;
        private brinoria.objetos.ewlabel ewlabel11;
        private brinoria.objetos.ewtextbox txtMovil;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewtextbox txtTelefono;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.txtbox.UserControls.txtPaises txtPaises;
        private brinoria.objetos.ewtextbox txtProvincia;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewtextbox txtPoblacion;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewTpc txtComision;
        private brinoria.objetos.ewlabel ewlabel15;
        private brinoria.txtbox.UserControls.txtMunicipio cmbPoblacion;
        private brinoria.txtbox.UserControls.txtProvincia cmbProvincia;
        private System.Windows.Forms.TabPage tpPagina2;
        private brinoria.objetos.ewtextbox txtObservaciones;
        private System.Windows.Forms.TabPage tpComisiones;
        private brinoria.objetos.UserControls.Mantegrid mtgComisiones;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
        private brinoria.objetos.ewtextbox txtEmail;
        private brinoria.objetos.ewlabel lblEmail;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo2;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewpanel ewpanel2;
        private System.Windows.Forms.TabPage tpModulos;
    }
}
