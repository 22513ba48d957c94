using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.contabilidad.Form
{
    public partial class frmLegalizacionLibros : brinoria.formul.FormBaseDocumento
    {
        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLegalizacionLibros));
            this.ewLblFicherosPendiCrear = new brinoria.objetos.ewlabel();
            this.ewlblNumL = new brinoria.objetos.ewlabel();
            this.ewlblNumLibros = new brinoria.objetos.ewlabel();
            this.ewchkSolicitarRetencion = new brinoria.objetos.ewcheckbox();
            this.ewlblRutaDestinoFicheros = new brinoria.objetos.ewlabel();
            this.txtRutaDestinoFicheros = new brinoria.txtbox.UserControls.txtSelDirectorio();
            this.ewtabcontrol1 = new brinoria.objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewPanelTituloDatosEmpresario = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEmpresario = new brinoria.objetos.ewpanel();
            this.ewtxtCifEmpresario = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewtxtFaxEmpresario = new brinoria.objetos.ewtextbox();
            this.ewtxtTelefonoEmpresario = new brinoria.objetos.ewtextbox();
            this.ewtxtDireccionEmpresario = new brinoria.objetos.ewtextbox();
            this.ewtxtProvinciaEmpresario = new brinoria.objetos.ewtextbox();
            this.ewtxtCiudadEmpresario = new brinoria.objetos.ewtextbox();
            this.ewtxtApellido2Empresario = new brinoria.objetos.ewtextbox();
            this.ewtxtApellido1Empresario = new brinoria.objetos.ewtextbox();
            this.ewtxtNombreEmpresario = new brinoria.objetos.ewtextbox();
            this.ewLblFaxEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblTelefonoEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblProvinciaEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblCiudadEmpresario = new brinoria.objetos.ewlabel();
            this.txtCodPosEmpresario = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblCodposEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblDireccionEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblNifEmpresario = new brinoria.objetos.ewlabel();
            this.ewlblApellido2Empresario = new brinoria.objetos.ewlabel();
            this.ewLblApellido1Empresario = new brinoria.objetos.ewlabel();
            this.ewlblNombreEmpresario = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosPresentador = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelPresentador = new brinoria.objetos.ewpanel();
            this.txtCodPosPresentador = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewtxtEmailPresentador = new brinoria.objetos.ewtextbox();
            this.ewLblEmail = new brinoria.objetos.ewlabel();
            this.ewtxtCifPresentador = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewtxtFaxPresentador = new brinoria.objetos.ewtextbox();
            this.ewtxtTelefonoPresentador = new brinoria.objetos.ewtextbox();
            this.ewtxtDireccionPresentador = new brinoria.objetos.ewtextbox();
            this.ewtxtProvinciaPresentador = new brinoria.objetos.ewtextbox();
            this.ewtxtCiudadPresentador = new brinoria.objetos.ewtextbox();
            this.ewtxtApellido2Presentador = new brinoria.objetos.ewtextbox();
            this.ewtxtApellido1Presentador = new brinoria.objetos.ewtextbox();
            this.ewtxtNombrePresentador = new brinoria.objetos.ewtextbox();
            this.ewLblFaxPresentador = new brinoria.objetos.ewlabel();
            this.ewlblTelefonoPresentador = new brinoria.objetos.ewlabel();
            this.ewlblProvinciaPresentador = new brinoria.objetos.ewlabel();
            this.ewlblCiudadPresentador = new brinoria.objetos.ewlabel();
            this.ewlblCodposPresentador = new brinoria.objetos.ewlabel();
            this.ewlblDireccionPresentador = new brinoria.objetos.ewlabel();
            this.ewlblNifPresentador = new brinoria.objetos.ewlabel();
            this.ewLblApellido2Presentador = new brinoria.objetos.ewlabel();
            this.ewLbApellido1Presentador = new brinoria.objetos.ewlabel();
            this.ewLblNombrePresentador = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosRegistrales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosRegistrales = new brinoria.objetos.ewpanel();
            this.txtIRUS = new brinoria.objetos.ewtextbox();
            this.lblIRUS = new brinoria.objetos.ewlabel();
            this.ewtxtRegistroMercantil = new brinoria.objetos.ewtextbox();
            this.ewtxtRegistroOtros = new brinoria.objetos.ewtextbox();
            this.ewtxtTipoRegistro = new brinoria.objetos.ewtextbox();
            this.ewtxtNumHoja = new brinoria.objetos.ewtextbox();
            this.ewtxtNumFolio = new brinoria.objetos.ewtextbox();
            this.ewtxtNumSeccion = new brinoria.objetos.ewtextbox();
            this.ewtxtNumLibro = new brinoria.objetos.ewtextbox();
            this.ewtxtNumTomo = new brinoria.objetos.ewtextbox();
            this.ewtxtCodigoRegistro = new brinoria.objetos.ewtextboxModelos();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLblCodigoRegistro = new brinoria.objetos.ewlabel();
            this.ewlblOtros = new brinoria.objetos.ewlabel();
            this.ewLblNumTomo = new brinoria.objetos.ewlabel();
            this.ewLblTipoRegistroPublico = new brinoria.objetos.ewlabel();
            this.ewLblNumLibro = new brinoria.objetos.ewlabel();
            this.ewLblNumHoja = new brinoria.objetos.ewlabel();
            this.ewlblNumSeccion = new brinoria.objetos.ewlabel();
            this.ewLblNumFolio = new brinoria.objetos.ewlabel();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.mtgLibros = new brinoria.objetos.UserControls.Mantegrid();
            this.ewbtCargarDatos = new brinoria.objetos.ewbutton();
            this.ewbtImportarFichero = new brinoria.objetos.ewbutton();
            this.ewbtCrearFicheros = new brinoria.objetos.ewbutton();
            this.ewlblEjercicio = new brinoria.objetos.ewlabel();
            this.ewtextboxNumero = new brinoria.objetos.ewtextbox();
            this.ewpanelBotonesPaginas = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelPaginas = new brinoria.objetos.ewtablelayoutpanelPages();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewPanelTituloDatosEmpresario.SuspendLayout();
            this.ewpanelEmpresario.SuspendLayout();
            this.ewPanelTituloDatosPresentador.SuspendLayout();
            this.ewpanelPresentador.SuspendLayout();
            this.ewPanelTituloDatosRegistrales.SuspendLayout();
            this.ewpanelDatosRegistrales.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.ewpanelBotonesPaginas.SuspendLayout();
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
            this.btNuevo.Location = new System.Drawing.Point(467, 2);
            this.btNuevo.Visible = false;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            this.btBorrar.Location = new System.Drawing.Point(543, 2);
            this.btBorrar.Visible = false;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.Location = new System.Drawing.Point(200, 2);
            this.btImprimir.Size = new System.Drawing.Size(85, 55);
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.Location = new System.Drawing.Point(203, 2);
            this.btSalir.Size = new System.Drawing.Size(64, 55);
            // 
            // btNavegacion
            // 
            this.btNavegacion.Visible = false;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(988, 113);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(9, 75);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(990, 115);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewlblEjercicio);
            this.ewPanelContenido.Controls.Add(this.txtRutaDestinoFicheros);
            this.ewPanelContenido.Controls.Add(this.ewlblRutaDestinoFicheros);
            this.ewPanelContenido.Controls.Add(this.ewchkSolicitarRetencion);
            this.ewPanelContenido.Controls.Add(this.ewlblNumLibros);
            this.ewPanelContenido.Controls.Add(this.ewlblNumL);
            this.ewPanelContenido.Controls.Add(this.ewLblFicherosPendiCrear);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNumero);
            this.ewPanelContenido.Size = new System.Drawing.Size(988, 113);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblFicherosPendiCrear, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumL, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumLibros, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewchkSolicitarRetencion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblRutaDestinoFicheros, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtRutaDestinoFicheros, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblEjercicio, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.lbEnUso.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.lbEnUso.Location = new System.Drawing.Point(388, 9);
            this.lbEnUso.Size = new System.Drawing.Size(85, 27);
            this.txtFecha.Location = new System.Drawing.Point(156, 46);
            this.txtFecha.Size = new System.Drawing.Size(118, 24);
            this.ewlabelFecha.Location = new System.Drawing.Point(20, 49);
            this.ewlabelFecha.Size = new System.Drawing.Size(115, 17);
            this.ewlabelFecha.TabIndex = 3;
            this.ewlabelFecha.Text = "Fecha de solicitud:";
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._Anadir_Tooltip = "Añadir previsión a la remesa";
            this.mantegridLinies._Borrar_Tooltip = "Eliminar previsión de la remesa";
            this.mantegridLinies.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left))));
            this.mantegridLinies.Dock = DockStyle.Fill;
            this.mantegridLinies.Location = new System.Drawing.Point(5, 5);
            this.mantegridLinies.Margin = new System.Windows.Forms.Padding(0);
            this.mantegridLinies.Padding = new System.Windows.Forms.Padding(0);
            this.mantegridLinies.Size = new System.Drawing.Size(978, 506);
            this.mantegridLinies.Visible = false;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewpanelLineas._ShowBorder = true;
            this.ewpanelLineas.BackColor = System.Drawing.Color.White;
            this.ewpanelLineas.Controls.Add(this.ewpanelBotonesPaginas);
            this.ewpanelLineas.Location = new System.Drawing.Point(8, 200);
            this.ewpanelLineas.Size = new System.Drawing.Size(991, 518);
            this.ewpanelLineas.Controls.SetChildIndex(this.ewpanelLineasInterior, 0);
            this.ewpanelLineas.Controls.SetChildIndex(this.ewpanelBotonesPaginas, 0);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.ewtabcontrol1);
            this.ewpanelLineasInterior.Location = new System.Drawing.Point(3, 3);
            this.ewpanelLineasInterior.Padding = new System.Windows.Forms.Padding(5, 5, 2, 1);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(985, 512);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewtabcontrolLineas, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridLinies, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewtabcontrol1, 0);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewpanelCabecera.Controls.Add(this.ewbtCrearFicheros);
            this.ewpanelCabecera.Controls.Add(this.ewbtImportarFichero);
            this.ewpanelCabecera.Controls.Add(this.ewbtCargarDatos);
            this.ewpanelCabecera.Location = new System.Drawing.Point(0, 8);
            this.ewpanelCabecera.Size = new System.Drawing.Size(234, 60);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbtCargarDatos, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbtImportarFichero, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewbtCrearFicheros, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewLblFicherosPendiCrear
            // 
            this.ewLblFicherosPendiCrear._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFicherosPendiCrear._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Red;
            this.ewLblFicherosPendiCrear.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ewLblFicherosPendiCrear.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblFicherosPendiCrear.ForeColor = System.Drawing.Color.Red;
            this.ewLblFicherosPendiCrear.Location = new System.Drawing.Point(498, 4);
            this.ewLblFicherosPendiCrear.Name = "ewLblFicherosPendiCrear";
            this.ewLblFicherosPendiCrear.Size = new System.Drawing.Size(481, 30);
            this.ewLblFicherosPendiCrear.TabIndex = 91;
            this.ewLblFicherosPendiCrear.Text = "Pendiente crear ficheros y firmas";
            this.ewLblFicherosPendiCrear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlblNumL
            // 
            this.ewlblNumL._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ewlblNumL.AutoSize = true;
            this.ewlblNumL.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumL.Location = new System.Drawing.Point(734, 44);
            this.ewlblNumL.Name = "ewlblNumL";
            this.ewlblNumL.Size = new System.Drawing.Size(135, 21);
            this.ewlblNumL.TabIndex = 92;
            this.ewlblNumL.Text = "Número de libros:";
            // 
            // ewlblNumLibros
            // 
            this.ewlblNumLibros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumLibros.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ewlblNumLibros.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumLibros.Location = new System.Drawing.Point(904, 42);
            this.ewlblNumLibros.Name = "ewlblNumLibros";
            this.ewlblNumLibros.Size = new System.Drawing.Size(70, 25);
            this.ewlblNumLibros.TabIndex = 93;
            this.ewlblNumLibros.Text = "0";
            this.ewlblNumLibros.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewchkSolicitarRetencion
            // 
            this.ewchkSolicitarRetencion._DescripcionError = "";
            this.ewchkSolicitarRetencion._DescripcionOpcional = null;
            this.ewchkSolicitarRetencion._EditMode = false;
            this.ewchkSolicitarRetencion._EsOpcionalConfigUser = false;
            this.ewchkSolicitarRetencion._GuardarEnSettings = false;
            this.ewchkSolicitarRetencion._OpcionConfiguracion = "";
            this.ewchkSolicitarRetencion._PermitirConfigUser = true;
            this.ewchkSolicitarRetencion._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkSolicitarRetencion._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkSolicitarRetencion._UsuarioPermiteConfigUser = false;
            this.ewchkSolicitarRetencion.AutoSize = true;
            this.ewchkSolicitarRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkSolicitarRetencion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchkSolicitarRetencion.Location = new System.Drawing.Point(23, 80);
            this.ewchkSolicitarRetencion.Name = "ewchkSolicitarRetencion";
            this.ewchkSolicitarRetencion.Size = new System.Drawing.Size(178, 21);
            this.ewchkSolicitarRetencion.TabIndex = 2;
            this.ewchkSolicitarRetencion.Text = "Solicitar retención de IRPF";
            this.ewchkSolicitarRetencion.UseVisualStyleBackColor = true;
            // 
            // ewlblRutaDestinoFicheros
            // 
            this.ewlblRutaDestinoFicheros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRutaDestinoFicheros.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.ewlblRutaDestinoFicheros.AutoSize = true;
            this.ewlblRutaDestinoFicheros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblRutaDestinoFicheros.Location = new System.Drawing.Point(286, 82);
            this.ewlblRutaDestinoFicheros.Name = "ewlblRutaDestinoFicheros";
            this.ewlblRutaDestinoFicheros.Size = new System.Drawing.Size(174, 17);
            this.ewlblRutaDestinoFicheros.TabIndex = 92;
            this.ewlblRutaDestinoFicheros.Text = "Ruta destino de los ficheros:";
            // 
            // txtRutaDestinoFicheros
            // 
            this.txtRutaDestinoFicheros._MaxLength = 250;
            this.txtRutaDestinoFicheros._Titulo = "Ruta destino ficheros";
            this.txtRutaDestinoFicheros.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.txtRutaDestinoFicheros.AutoSize = true;
            this.txtRutaDestinoFicheros.Location = new System.Drawing.Point(462, 77);
            this.txtRutaDestinoFicheros.Margin = new System.Windows.Forms.Padding(0);
            this.txtRutaDestinoFicheros.Name = "txtRutaDestinoFicheros";
            this.txtRutaDestinoFicheros.Padding = new System.Windows.Forms.Padding(2);
            this.txtRutaDestinoFicheros.Size = new System.Drawing.Size(514, 30);
            this.txtRutaDestinoFicheros.TabIndex = 3;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtabcontrol1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(5, 50);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrol1.Multiline = true;
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.Padding = new System.Drawing.Point(0, 0);
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(978, 465);
            this.ewtabcontrol1.TabIndex = 28;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewPanelTituloDatosEmpresario);
            this.tabPage1.Controls.Add(this.ewpanelEmpresario);
            this.tabPage1.Controls.Add(this.ewPanelTituloDatosPresentador);
            this.tabPage1.Controls.Add(this.ewpanelPresentador);
            this.tabPage1.Controls.Add(this.ewPanelTituloDatosRegistrales);
            this.tabPage1.Controls.Add(this.ewpanelDatosRegistrales);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(970, 436);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Datos de presentación";
            // 
            // ewPanelTituloDatosEmpresario
            // 
            this.ewPanelTituloDatosEmpresario._Panel.AllowDrop = true;
            this.ewPanelTituloDatosEmpresario._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosEmpresario._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosEmpresario._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosEmpresario._Panel.Name = "_Panel";
            this.ewPanelTituloDatosEmpresario._Panel.Size = new System.Drawing.Size(955, 2379);
            this.ewPanelTituloDatosEmpresario._Panel.TabIndex = 1;
            this.ewPanelTituloDatosEmpresario._Titulo = "Datos empresario";
            this.ewPanelTituloDatosEmpresario.AllowDrop = true;
            this.ewPanelTituloDatosEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewPanelTituloDatosEmpresario.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosEmpresario.Location = new System.Drawing.Point(8, 4);
            this.ewPanelTituloDatosEmpresario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosEmpresario.Name = "ewPanelTituloDatosEmpresario";
            this.ewPanelTituloDatosEmpresario.Size = new System.Drawing.Size(955, 21);
            this.ewPanelTituloDatosEmpresario.TabIndex = 0;
            this.ewPanelTituloDatosEmpresario.TabStop = false;
            // 
            // ewpanelEmpresario
            // 
            this.ewpanelEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewpanelEmpresario.Controls.Add(this.ewtxtCifEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtFaxEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtTelefonoEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtDireccionEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtProvinciaEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtCiudadEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtApellido2Empresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtApellido1Empresario);
            this.ewpanelEmpresario.Controls.Add(this.ewtxtNombreEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewLblFaxEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblTelefonoEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblProvinciaEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblCiudadEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.txtCodPosEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblCodposEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblDireccionEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblNifEmpresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblApellido2Empresario);
            this.ewpanelEmpresario.Controls.Add(this.ewLblApellido1Empresario);
            this.ewpanelEmpresario.Controls.Add(this.ewlblNombreEmpresario);
            this.ewpanelEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEmpresario.Location = new System.Drawing.Point(8, 29);
            this.ewpanelEmpresario.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEmpresario.Name = "ewpanelEmpresario";
            this.ewpanelEmpresario.Size = new System.Drawing.Size(958, 130);
            this.ewpanelEmpresario.TabIndex = 0;
            this.ewpanelEmpresario.TabStop = true;
            // 
            // ewtxtCifEmpresario
            // 
            this.ewtxtCifEmpresario._CanChangeStyle = false;
            this.ewtxtCifEmpresario._DescripcionError = "";
            this.ewtxtCifEmpresario._DescripcionOpcional = null;
            this.ewtxtCifEmpresario._EditMode = false;
            this.ewtxtCifEmpresario._ErrorValidation = false;
            this.ewtxtCifEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtCifEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtCifEmpresario._PasswordChar = '\0';
            this.ewtxtCifEmpresario._PermitirConfigUser = true;
            this.ewtxtCifEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCifEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCifEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCifEmpresario._SoloNumeros = false;
            this.ewtxtCifEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtCifEmpresario._Tooltip = "";
            this.ewtxtCifEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtCifEmpresario._Validacion = true;
            this.ewtxtCifEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCifEmpresario.Location = new System.Drawing.Point(72, 38);
            this.ewtxtCifEmpresario.MaxLength = 9;
            this.ewtxtCifEmpresario.Name = "ewtxtCifEmpresario";
            this.ewtxtCifEmpresario.Size = new System.Drawing.Size(129, 24);
            this.ewtxtCifEmpresario.TabIndex = 3;
            // 
            // ewtxtFaxEmpresario
            // 
            this.ewtxtFaxEmpresario._CanChangeStyle = false;
            this.ewtxtFaxEmpresario._DescripcionError = "";
            this.ewtxtFaxEmpresario._DescripcionOpcional = null;
            this.ewtxtFaxEmpresario._EditMode = false;
            this.ewtxtFaxEmpresario._ErrorValidation = false;
            this.ewtxtFaxEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtFaxEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtFaxEmpresario._PasswordChar = '\0';
            this.ewtxtFaxEmpresario._PermitirConfigUser = true;
            this.ewtxtFaxEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFaxEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFaxEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFaxEmpresario._SoloNumeros = false;
            this.ewtxtFaxEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtFaxEmpresario._Tooltip = "";
            this.ewtxtFaxEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtFaxEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtFaxEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtFaxEmpresario.Location = new System.Drawing.Point(319, 101);
            this.ewtxtFaxEmpresario.MaxLength = 10;
            this.ewtxtFaxEmpresario.Name = "ewtxtFaxEmpresario";
            this.ewtxtFaxEmpresario.Size = new System.Drawing.Size(200, 25);
            this.ewtxtFaxEmpresario.TabIndex = 9;
            // 
            // ewtxtTelefonoEmpresario
            // 
            this.ewtxtTelefonoEmpresario._CanChangeStyle = false;
            this.ewtxtTelefonoEmpresario._DescripcionError = "";
            this.ewtxtTelefonoEmpresario._DescripcionOpcional = null;
            this.ewtxtTelefonoEmpresario._EditMode = false;
            this.ewtxtTelefonoEmpresario._ErrorValidation = false;
            this.ewtxtTelefonoEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtTelefonoEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtTelefonoEmpresario._PasswordChar = '\0';
            this.ewtxtTelefonoEmpresario._PermitirConfigUser = true;
            this.ewtxtTelefonoEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTelefonoEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefonoEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefonoEmpresario._SoloNumeros = false;
            this.ewtxtTelefonoEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefonoEmpresario._Tooltip = "";
            this.ewtxtTelefonoEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefonoEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtTelefonoEmpresario.Location = new System.Drawing.Point(72, 101);
            this.ewtxtTelefonoEmpresario.MaxLength = 10;
            this.ewtxtTelefonoEmpresario.Name = "ewtxtTelefonoEmpresario";
            this.ewtxtTelefonoEmpresario.Size = new System.Drawing.Size(200, 25);
            this.ewtxtTelefonoEmpresario.TabIndex = 8;
            // 
            // ewtxtDireccionEmpresario
            // 
            this.ewtxtDireccionEmpresario._CanChangeStyle = false;
            this.ewtxtDireccionEmpresario._DescripcionError = "";
            this.ewtxtDireccionEmpresario._DescripcionOpcional = null;
            this.ewtxtDireccionEmpresario._EditMode = false;
            this.ewtxtDireccionEmpresario._ErrorValidation = false;
            this.ewtxtDireccionEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtDireccionEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtDireccionEmpresario._PasswordChar = '\0';
            this.ewtxtDireccionEmpresario._PermitirConfigUser = true;
            this.ewtxtDireccionEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtDireccionEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDireccionEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtDireccionEmpresario._SoloNumeros = false;
            this.ewtxtDireccionEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccionEmpresario._Tooltip = "";
            this.ewtxtDireccionEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtDireccionEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtDireccionEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtDireccionEmpresario.Location = new System.Drawing.Point(286, 38);
            this.ewtxtDireccionEmpresario.MaxLength = 32;
            this.ewtxtDireccionEmpresario.Name = "ewtxtDireccionEmpresario";
            this.ewtxtDireccionEmpresario.Size = new System.Drawing.Size(426, 25);
            this.ewtxtDireccionEmpresario.TabIndex = 4;
            // 
            // ewtxtProvinciaEmpresario
            // 
            this.ewtxtProvinciaEmpresario._CanChangeStyle = false;
            this.ewtxtProvinciaEmpresario._DescripcionError = "";
            this.ewtxtProvinciaEmpresario._DescripcionOpcional = null;
            this.ewtxtProvinciaEmpresario._EditMode = false;
            this.ewtxtProvinciaEmpresario._ErrorValidation = false;
            this.ewtxtProvinciaEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtProvinciaEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtProvinciaEmpresario._PasswordChar = '\0';
            this.ewtxtProvinciaEmpresario._PermitirConfigUser = true;
            this.ewtxtProvinciaEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtProvinciaEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtProvinciaEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtProvinciaEmpresario._SoloNumeros = false;
            this.ewtxtProvinciaEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtProvinciaEmpresario._Tooltip = "";
            this.ewtxtProvinciaEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtProvinciaEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtProvinciaEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtProvinciaEmpresario.Location = new System.Drawing.Point(431, 69);
            this.ewtxtProvinciaEmpresario.MaxLength = 32;
            this.ewtxtProvinciaEmpresario.Name = "ewtxtProvinciaEmpresario";
            this.ewtxtProvinciaEmpresario.Size = new System.Drawing.Size(281, 25);
            this.ewtxtProvinciaEmpresario.TabIndex = 7;
            // 
            // ewtxtCiudadEmpresario
            // 
            this.ewtxtCiudadEmpresario._CanChangeStyle = false;
            this.ewtxtCiudadEmpresario._DescripcionError = "";
            this.ewtxtCiudadEmpresario._DescripcionOpcional = null;
            this.ewtxtCiudadEmpresario._EditMode = false;
            this.ewtxtCiudadEmpresario._ErrorValidation = false;
            this.ewtxtCiudadEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtCiudadEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtCiudadEmpresario._PasswordChar = '\0';
            this.ewtxtCiudadEmpresario._PermitirConfigUser = true;
            this.ewtxtCiudadEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCiudadEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCiudadEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCiudadEmpresario._SoloNumeros = false;
            this.ewtxtCiudadEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtCiudadEmpresario._Tooltip = "";
            this.ewtxtCiudadEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtCiudadEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtCiudadEmpresario.Location = new System.Drawing.Point(72, 69);
            this.ewtxtCiudadEmpresario.MaxLength = 32;
            this.ewtxtCiudadEmpresario.Name = "ewtxtCiudadEmpresario";
            this.ewtxtCiudadEmpresario.Size = new System.Drawing.Size(281, 25);
            this.ewtxtCiudadEmpresario.TabIndex = 6;
            // 
            // ewtxtApellido2Empresario
            // 
            this.ewtxtApellido2Empresario._CanChangeStyle = false;
            this.ewtxtApellido2Empresario._DescripcionError = "";
            this.ewtxtApellido2Empresario._DescripcionOpcional = null;
            this.ewtxtApellido2Empresario._EditMode = false;
            this.ewtxtApellido2Empresario._ErrorValidation = false;
            this.ewtxtApellido2Empresario._EsOpcionalConfigUser = false;
            this.ewtxtApellido2Empresario._NoMostrarTecladoTactil = false;
            this.ewtxtApellido2Empresario._PasswordChar = '\0';
            this.ewtxtApellido2Empresario._PermitirConfigUser = true;
            this.ewtxtApellido2Empresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtApellido2Empresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtApellido2Empresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtApellido2Empresario._SoloNumeros = false;
            this.ewtxtApellido2Empresario._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido2Empresario._Tooltip = "";
            this.ewtxtApellido2Empresario._UsuarioPermiteConfigUser = false;
            this.ewtxtApellido2Empresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewtxtApellido2Empresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtApellido2Empresario.Location = new System.Drawing.Point(714, 6);
            this.ewtxtApellido2Empresario.MaxLength = 32;
            this.ewtxtApellido2Empresario.Name = "ewtxtApellido2Empresario";
            this.ewtxtApellido2Empresario.Size = new System.Drawing.Size(232, 25);
            this.ewtxtApellido2Empresario.TabIndex = 2;
            // 
            // ewtxtApellido1Empresario
            // 
            this.ewtxtApellido1Empresario._CanChangeStyle = false;
            this.ewtxtApellido1Empresario._DescripcionError = "";
            this.ewtxtApellido1Empresario._DescripcionOpcional = null;
            this.ewtxtApellido1Empresario._EditMode = false;
            this.ewtxtApellido1Empresario._ErrorValidation = false;
            this.ewtxtApellido1Empresario._EsOpcionalConfigUser = false;
            this.ewtxtApellido1Empresario._NoMostrarTecladoTactil = false;
            this.ewtxtApellido1Empresario._PasswordChar = '\0';
            this.ewtxtApellido1Empresario._PermitirConfigUser = true;
            this.ewtxtApellido1Empresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtApellido1Empresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtApellido1Empresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtApellido1Empresario._SoloNumeros = false;
            this.ewtxtApellido1Empresario._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido1Empresario._Tooltip = "";
            this.ewtxtApellido1Empresario._UsuarioPermiteConfigUser = false;
            this.ewtxtApellido1Empresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewtxtApellido1Empresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtApellido1Empresario.Location = new System.Drawing.Point(390, 6);
            this.ewtxtApellido1Empresario.MaxLength = 32;
            this.ewtxtApellido1Empresario.Name = "ewtxtApellido1Empresario";
            this.ewtxtApellido1Empresario.Size = new System.Drawing.Size(233, 25);
            this.ewtxtApellido1Empresario.TabIndex = 1;
            // 
            // ewtxtNombreEmpresario
            // 
            this.ewtxtNombreEmpresario._CanChangeStyle = false;
            this.ewtxtNombreEmpresario._DescripcionError = "";
            this.ewtxtNombreEmpresario._DescripcionOpcional = null;
            this.ewtxtNombreEmpresario._EditMode = false;
            this.ewtxtNombreEmpresario._ErrorValidation = false;
            this.ewtxtNombreEmpresario._EsOpcionalConfigUser = false;
            this.ewtxtNombreEmpresario._NoMostrarTecladoTactil = false;
            this.ewtxtNombreEmpresario._PasswordChar = '\0';
            this.ewtxtNombreEmpresario._PermitirConfigUser = true;
            this.ewtxtNombreEmpresario._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNombreEmpresario._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNombreEmpresario._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNombreEmpresario._SoloNumeros = false;
            this.ewtxtNombreEmpresario._Tactil_Teclat_Numeric = false;
            this.ewtxtNombreEmpresario._Tooltip = "";
            this.ewtxtNombreEmpresario._UsuarioPermiteConfigUser = false;
            this.ewtxtNombreEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtNombreEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNombreEmpresario.Location = new System.Drawing.Point(72, 6);
            this.ewtxtNombreEmpresario.MaxLength = 100;
            this.ewtxtNombreEmpresario.Name = "ewtxtNombreEmpresario";
            this.ewtxtNombreEmpresario.ScrollBars = ScrollBars.Horizontal;
            this.ewtxtNombreEmpresario.Size = new System.Drawing.Size(227, 25);
            this.ewtxtNombreEmpresario.TabIndex = 0;
            // 
            // ewLblFaxEmpresario
            // 
            this.ewLblFaxEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFaxEmpresario.AutoSize = true;
            this.ewLblFaxEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblFaxEmpresario.Location = new System.Drawing.Point(283, 105);
            this.ewLblFaxEmpresario.Name = "ewLblFaxEmpresario";
            this.ewLblFaxEmpresario.Size = new System.Drawing.Size(30, 17);
            this.ewLblFaxEmpresario.TabIndex = 128;
            this.ewLblFaxEmpresario.Text = "Fax:";
            // 
            // ewlblTelefonoEmpresario
            // 
            this.ewlblTelefonoEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelefonoEmpresario.AutoSize = true;
            this.ewlblTelefonoEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTelefonoEmpresario.Location = new System.Drawing.Point(10, 105);
            this.ewlblTelefonoEmpresario.Name = "ewlblTelefonoEmpresario";
            this.ewlblTelefonoEmpresario.Size = new System.Drawing.Size(61, 17);
            this.ewlblTelefonoEmpresario.TabIndex = 127;
            this.ewlblTelefonoEmpresario.Text = "Teléfono:";
            // 
            // ewlblProvinciaEmpresario
            // 
            this.ewlblProvinciaEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvinciaEmpresario.AutoSize = true;
            this.ewlblProvinciaEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblProvinciaEmpresario.Location = new System.Drawing.Point(364, 73);
            this.ewlblProvinciaEmpresario.Name = "ewlblProvinciaEmpresario";
            this.ewlblProvinciaEmpresario.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvinciaEmpresario.TabIndex = 126;
            this.ewlblProvinciaEmpresario.Text = "Provincia:";
            // 
            // ewlblCiudadEmpresario
            // 
            this.ewlblCiudadEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCiudadEmpresario.AutoSize = true;
            this.ewlblCiudadEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCiudadEmpresario.Location = new System.Drawing.Point(10, 73);
            this.ewlblCiudadEmpresario.Name = "ewlblCiudadEmpresario";
            this.ewlblCiudadEmpresario.Size = new System.Drawing.Size(52, 17);
            this.ewlblCiudadEmpresario.TabIndex = 125;
            this.ewlblCiudadEmpresario.Text = "Ciudad:";
            // 
            // txtCodPosEmpresario
            // 
            this.txtCodPosEmpresario._Alto_Despleg_Combo = 106;
            this.txtCodPosEmpresario._Ancho_Despleg_Combo = 197;
            this.txtCodPosEmpresario._AnchoCombo = 0;
            this.txtCodPosEmpresario._Autoload_Mante_FirstValue = false;
            this.txtCodPosEmpresario._Browser_Campo_Predet = "poblacion";
            this.txtCodPosEmpresario._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPosEmpresario._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPosEmpresario._CaracterAncho = ' ';
            this.txtCodPosEmpresario._Clave = "codigo";
            this.txtCodPosEmpresario._CodigosDiccionarioBrowser = false;
            this.txtCodPosEmpresario._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPosEmpresario._ColumnasMultiLine")));
            this.txtCodPosEmpresario._Concepto = "poblacion";
            this.txtCodPosEmpresario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPosEmpresario._CrearManteSiCodigoNoExiste = true;
            this.txtCodPosEmpresario._Database = "gestion";
            this.txtCodPosEmpresario._DesactivarRespuestasAutomaticas = false;
            this.txtCodPosEmpresario._DescripcionError = "";
            this.txtCodPosEmpresario._DescripcionOpcional = null;
            this.txtCodPosEmpresario._EditMode = false;
            this.txtCodPosEmpresario._EsOpcionalConfigUser = false;
            this.txtCodPosEmpresario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosEmpresario._Len = 5;
            this.txtCodPosEmpresario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPosEmpresario._ListaTodosCodigos")));
            this.txtCodPosEmpresario._Mante = "codpos";
            this.txtCodPosEmpresario._Mensaje_No_Existe = "El código postal introducido no existe.";
            this.txtCodPosEmpresario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPosEmpresario._Mostrar_Mensaje = true;
            this.txtCodPosEmpresario._PermitirConfigUser = true;
            this.txtCodPosEmpresario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPosEmpresario._Tabla = "codpos";
            this.txtCodPosEmpresario._TextBoxFixedWidth = 0;
            this.txtCodPosEmpresario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPosEmpresario._UsuarioPermiteConfigUser = false;
            this.txtCodPosEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.txtCodPosEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosEmpresario.Location = new System.Drawing.Point(821, 38);
            this.txtCodPosEmpresario.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPosEmpresario.Name = "txtCodPosEmpresario";
            this.txtCodPosEmpresario.Size = new System.Drawing.Size(125, 25);
            this.txtCodPosEmpresario.TabIndex = 5;
            // 
            // ewlblCodposEmpresario
            // 
            this.ewlblCodposEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodposEmpresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewlblCodposEmpresario.AutoSize = true;
            this.ewlblCodposEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCodposEmpresario.Location = new System.Drawing.Point(725, 42);
            this.ewlblCodposEmpresario.Name = "ewlblCodposEmpresario";
            this.ewlblCodposEmpresario.Size = new System.Drawing.Size(93, 17);
            this.ewlblCodposEmpresario.TabIndex = 123;
            this.ewlblCodposEmpresario.Text = "Código Postal:";
            // 
            // ewlblDireccionEmpresario
            // 
            this.ewlblDireccionEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDireccionEmpresario.AutoSize = true;
            this.ewlblDireccionEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblDireccionEmpresario.Location = new System.Drawing.Point(215, 42);
            this.ewlblDireccionEmpresario.Name = "ewlblDireccionEmpresario";
            this.ewlblDireccionEmpresario.Size = new System.Drawing.Size(65, 17);
            this.ewlblDireccionEmpresario.TabIndex = 122;
            this.ewlblDireccionEmpresario.Text = "Domicilio:";
            // 
            // ewlblNifEmpresario
            // 
            this.ewlblNifEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNifEmpresario.AutoSize = true;
            this.ewlblNifEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNifEmpresario.Location = new System.Drawing.Point(10, 42);
            this.ewlblNifEmpresario.Name = "ewlblNifEmpresario";
            this.ewlblNifEmpresario.Size = new System.Drawing.Size(30, 17);
            this.ewlblNifEmpresario.TabIndex = 121;
            this.ewlblNifEmpresario.Text = "NIF:";
            // 
            // ewlblApellido2Empresario
            // 
            this.ewlblApellido2Empresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblApellido2Empresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewlblApellido2Empresario.AutoSize = true;
            this.ewlblApellido2Empresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblApellido2Empresario.Location = new System.Drawing.Point(641, 10);
            this.ewlblApellido2Empresario.Name = "ewlblApellido2Empresario";
            this.ewlblApellido2Empresario.Size = new System.Drawing.Size(70, 17);
            this.ewlblApellido2Empresario.TabIndex = 120;
            this.ewlblApellido2Empresario.Text = "Apellido 2:";
            // 
            // ewLblApellido1Empresario
            // 
            this.ewLblApellido1Empresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblApellido1Empresario.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewLblApellido1Empresario.AutoSize = true;
            this.ewLblApellido1Empresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblApellido1Empresario.Location = new System.Drawing.Point(317, 10);
            this.ewLblApellido1Empresario.Name = "ewLblApellido1Empresario";
            this.ewLblApellido1Empresario.Size = new System.Drawing.Size(70, 17);
            this.ewLblApellido1Empresario.TabIndex = 119;
            this.ewLblApellido1Empresario.Text = "Apellido 1:";
            // 
            // ewlblNombreEmpresario
            // 
            this.ewlblNombreEmpresario._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNombreEmpresario.AutoSize = true;
            this.ewlblNombreEmpresario.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNombreEmpresario.Location = new System.Drawing.Point(10, 10);
            this.ewlblNombreEmpresario.Name = "ewlblNombreEmpresario";
            this.ewlblNombreEmpresario.Size = new System.Drawing.Size(60, 17);
            this.ewlblNombreEmpresario.TabIndex = 117;
            this.ewlblNombreEmpresario.Text = "Nombre:";
            // 
            // ewPanelTituloDatosPresentador
            // 
            this.ewPanelTituloDatosPresentador._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosPresentador._Panel.Name = "_Panel";
            this.ewPanelTituloDatosPresentador._Panel.Size = new System.Drawing.Size(955, 2379);
            this.ewPanelTituloDatosPresentador._Panel.TabIndex = 1;
            this.ewPanelTituloDatosPresentador._Titulo = "Datos presentador";
            this.ewPanelTituloDatosPresentador.AllowDrop = true;
            this.ewPanelTituloDatosPresentador.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.ewPanelTituloDatosPresentador.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosPresentador.Location = new System.Drawing.Point(8, 153);
            this.ewPanelTituloDatosPresentador.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosPresentador.Name = "ewPanelTituloDatosPresentador";
            this.ewPanelTituloDatosPresentador.Size = new System.Drawing.Size(955, 21);
            this.ewPanelTituloDatosPresentador.TabIndex = 2;
            this.ewPanelTituloDatosPresentador.TabStop = false;
            // 
            // ewpanelPresentador
            // 
            this.ewpanelPresentador.Anchor = ((AnchorStyles)((AnchorStyles.Left | AnchorStyles.Right)));
            this.ewpanelPresentador.Controls.Add(this.txtCodPosPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtEmailPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewLblEmail);
            this.ewpanelPresentador.Controls.Add(this.ewtxtCifPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtFaxPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtTelefonoPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtDireccionPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtProvinciaPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtCiudadPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtApellido2Presentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtApellido1Presentador);
            this.ewpanelPresentador.Controls.Add(this.ewtxtNombrePresentador);
            this.ewpanelPresentador.Controls.Add(this.ewLblFaxPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblTelefonoPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblProvinciaPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblCiudadPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblCodposPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblDireccionPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewlblNifPresentador);
            this.ewpanelPresentador.Controls.Add(this.ewLblApellido2Presentador);
            this.ewpanelPresentador.Controls.Add(this.ewLbApellido1Presentador);
            this.ewpanelPresentador.Controls.Add(this.ewLblNombrePresentador);
            this.ewpanelPresentador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPresentador.Location = new System.Drawing.Point(8, 180);
            this.ewpanelPresentador.Name = "ewpanelPresentador";
            this.ewpanelPresentador.Size = new System.Drawing.Size(958, 132);
            this.ewpanelPresentador.TabIndex = 1;
            this.ewpanelPresentador.TabStop = true;
            // 
            // txtCodPosPresentador
            // 
            this.txtCodPosPresentador._Alto_Despleg_Combo = 106;
            this.txtCodPosPresentador._Ancho_Despleg_Combo = 197;
            this.txtCodPosPresentador._AnchoCombo = 0;
            this.txtCodPosPresentador._Autoload_Mante_FirstValue = false;
            this.txtCodPosPresentador._Browser_Campo_Predet = "poblacion";
            this.txtCodPosPresentador._Browser_Campos = "codigo,linea,poblacion,provincia";
            this.txtCodPosPresentador._Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            this.txtCodPosPresentador._CaracterAncho = ' ';
            this.txtCodPosPresentador._Clave = "codigo";
            this.txtCodPosPresentador._CodigosDiccionarioBrowser = false;
            this.txtCodPosPresentador._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCodPosPresentador._ColumnasMultiLine")));
            this.txtCodPosPresentador._Concepto = "poblacion";
            this.txtCodPosPresentador._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCodPosPresentador._CrearManteSiCodigoNoExiste = true;
            this.txtCodPosPresentador._Database = "gestion";
            this.txtCodPosPresentador._DesactivarRespuestasAutomaticas = false;
            this.txtCodPosPresentador._DescripcionError = "";
            this.txtCodPosPresentador._DescripcionOpcional = null;
            this.txtCodPosPresentador._EditMode = false;
            this.txtCodPosPresentador._EsOpcionalConfigUser = false;
            this.txtCodPosPresentador._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosPresentador._Len = 5;
            this.txtCodPosPresentador._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCodPosPresentador._ListaTodosCodigos")));
            this.txtCodPosPresentador._Mante = "codpos";
            this.txtCodPosPresentador._Mensaje_No_Existe = "El código postal introducido no existe.";
            this.txtCodPosPresentador._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCodPosPresentador._Mostrar_Mensaje = true;
            this.txtCodPosPresentador._PermitirConfigUser = true;
            this.txtCodPosPresentador._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCodPosPresentador._Tabla = "codpos";
            this.txtCodPosPresentador._TextBoxFixedWidth = 0;
            this.txtCodPosPresentador._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCodPosPresentador._UsuarioPermiteConfigUser = false;
            this.txtCodPosPresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.txtCodPosPresentador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCodPosPresentador.Location = new System.Drawing.Point(821, 40);
            this.txtCodPosPresentador.Margin = new System.Windows.Forms.Padding(2);
            this.txtCodPosPresentador.Name = "txtCodPosPresentador";
            this.txtCodPosPresentador.Size = new System.Drawing.Size(125, 25);
            this.txtCodPosPresentador.TabIndex = 5;
            // 
            // ewtxtEmailPresentador
            // 
            this.ewtxtEmailPresentador._CanChangeStyle = false;
            this.ewtxtEmailPresentador._DescripcionError = "";
            this.ewtxtEmailPresentador._DescripcionOpcional = null;
            this.ewtxtEmailPresentador._EditMode = false;
            this.ewtxtEmailPresentador._ErrorValidation = false;
            this.ewtxtEmailPresentador._EsOpcionalConfigUser = false;
            this.ewtxtEmailPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtEmailPresentador._PasswordChar = '\0';
            this.ewtxtEmailPresentador._PermitirConfigUser = true;
            this.ewtxtEmailPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtEmailPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtEmailPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtEmailPresentador._SoloNumeros = false;
            this.ewtxtEmailPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtEmailPresentador._Tooltip = "";
            this.ewtxtEmailPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtEmailPresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtEmailPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtEmailPresentador.Location = new System.Drawing.Point(525, 101);
            this.ewtxtEmailPresentador.MaxLength = 60;
            this.ewtxtEmailPresentador.Name = "ewtxtEmailPresentador";
            this.ewtxtEmailPresentador.Size = new System.Drawing.Size(421, 25);
            this.ewtxtEmailPresentador.TabIndex = 129;
            // 
            // ewLblEmail
            // 
            this.ewLblEmail._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblEmail.AutoSize = true;
            this.ewLblEmail.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblEmail.Location = new System.Drawing.Point(477, 105);
            this.ewLblEmail.Name = "ewLblEmail";
            this.ewLblEmail.Size = new System.Drawing.Size(42, 17);
            this.ewLblEmail.TabIndex = 130;
            this.ewLblEmail.Text = "Email:";
            // 
            // ewtxtCifPresentador
            // 
            this.ewtxtCifPresentador._CanChangeStyle = false;
            this.ewtxtCifPresentador._DescripcionError = "";
            this.ewtxtCifPresentador._DescripcionOpcional = null;
            this.ewtxtCifPresentador._EditMode = false;
            this.ewtxtCifPresentador._ErrorValidation = false;
            this.ewtxtCifPresentador._EsOpcionalConfigUser = false;
            this.ewtxtCifPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtCifPresentador._PasswordChar = '\0';
            this.ewtxtCifPresentador._PermitirConfigUser = true;
            this.ewtxtCifPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCifPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCifPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCifPresentador._SoloNumeros = false;
            this.ewtxtCifPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtCifPresentador._Tooltip = "";
            this.ewtxtCifPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtCifPresentador._Validacion = true;
            this.ewtxtCifPresentador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtCifPresentador.Location = new System.Drawing.Point(72, 38);
            this.ewtxtCifPresentador.MaxLength = 9;
            this.ewtxtCifPresentador.Name = "ewtxtCifPresentador";
            this.ewtxtCifPresentador.Size = new System.Drawing.Size(129, 24);
            this.ewtxtCifPresentador.TabIndex = 3;
            // 
            // ewtxtFaxPresentador
            // 
            this.ewtxtFaxPresentador._CanChangeStyle = false;
            this.ewtxtFaxPresentador._DescripcionError = "";
            this.ewtxtFaxPresentador._DescripcionOpcional = null;
            this.ewtxtFaxPresentador._EditMode = false;
            this.ewtxtFaxPresentador._ErrorValidation = false;
            this.ewtxtFaxPresentador._EsOpcionalConfigUser = false;
            this.ewtxtFaxPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtFaxPresentador._PasswordChar = '\0';
            this.ewtxtFaxPresentador._PermitirConfigUser = true;
            this.ewtxtFaxPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFaxPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFaxPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFaxPresentador._SoloNumeros = false;
            this.ewtxtFaxPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtFaxPresentador._Tooltip = "";
            this.ewtxtFaxPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtFaxPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtFaxPresentador.Location = new System.Drawing.Point(291, 101);
            this.ewtxtFaxPresentador.MaxLength = 10;
            this.ewtxtFaxPresentador.Name = "ewtxtFaxPresentador";
            this.ewtxtFaxPresentador.Size = new System.Drawing.Size(157, 25);
            this.ewtxtFaxPresentador.TabIndex = 9;
            // 
            // ewtxtTelefonoPresentador
            // 
            this.ewtxtTelefonoPresentador._CanChangeStyle = false;
            this.ewtxtTelefonoPresentador._DescripcionError = "";
            this.ewtxtTelefonoPresentador._DescripcionOpcional = null;
            this.ewtxtTelefonoPresentador._EditMode = false;
            this.ewtxtTelefonoPresentador._ErrorValidation = false;
            this.ewtxtTelefonoPresentador._EsOpcionalConfigUser = false;
            this.ewtxtTelefonoPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtTelefonoPresentador._PasswordChar = '\0';
            this.ewtxtTelefonoPresentador._PermitirConfigUser = true;
            this.ewtxtTelefonoPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTelefonoPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTelefonoPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTelefonoPresentador._SoloNumeros = false;
            this.ewtxtTelefonoPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtTelefonoPresentador._Tooltip = "";
            this.ewtxtTelefonoPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtTelefonoPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtTelefonoPresentador.Location = new System.Drawing.Point(72, 101);
            this.ewtxtTelefonoPresentador.MaxLength = 10;
            this.ewtxtTelefonoPresentador.Name = "ewtxtTelefonoPresentador";
            this.ewtxtTelefonoPresentador.Size = new System.Drawing.Size(157, 25);
            this.ewtxtTelefonoPresentador.TabIndex = 8;
            // 
            // ewtxtDireccionPresentador
            // 
            this.ewtxtDireccionPresentador._CanChangeStyle = false;
            this.ewtxtDireccionPresentador._DescripcionError = "";
            this.ewtxtDireccionPresentador._DescripcionOpcional = null;
            this.ewtxtDireccionPresentador._EditMode = false;
            this.ewtxtDireccionPresentador._ErrorValidation = false;
            this.ewtxtDireccionPresentador._EsOpcionalConfigUser = false;
            this.ewtxtDireccionPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtDireccionPresentador._PasswordChar = '\0';
            this.ewtxtDireccionPresentador._PermitirConfigUser = true;
            this.ewtxtDireccionPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtDireccionPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDireccionPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtDireccionPresentador._SoloNumeros = false;
            this.ewtxtDireccionPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtDireccionPresentador._Tooltip = "";
            this.ewtxtDireccionPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtDireccionPresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtDireccionPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtDireccionPresentador.Location = new System.Drawing.Point(286, 38);
            this.ewtxtDireccionPresentador.MaxLength = 32;
            this.ewtxtDireccionPresentador.Name = "ewtxtDireccionPresentador";
            this.ewtxtDireccionPresentador.Size = new System.Drawing.Size(426, 25);
            this.ewtxtDireccionPresentador.TabIndex = 4;
            // 
            // ewtxtProvinciaPresentador
            // 
            this.ewtxtProvinciaPresentador._CanChangeStyle = false;
            this.ewtxtProvinciaPresentador._DescripcionError = "";
            this.ewtxtProvinciaPresentador._DescripcionOpcional = null;
            this.ewtxtProvinciaPresentador._EditMode = false;
            this.ewtxtProvinciaPresentador._ErrorValidation = false;
            this.ewtxtProvinciaPresentador._EsOpcionalConfigUser = false;
            this.ewtxtProvinciaPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtProvinciaPresentador._PasswordChar = '\0';
            this.ewtxtProvinciaPresentador._PermitirConfigUser = true;
            this.ewtxtProvinciaPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtProvinciaPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtProvinciaPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtProvinciaPresentador._SoloNumeros = false;
            this.ewtxtProvinciaPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtProvinciaPresentador._Tooltip = "";
            this.ewtxtProvinciaPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtProvinciaPresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtProvinciaPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtProvinciaPresentador.Location = new System.Drawing.Point(431, 69);
            this.ewtxtProvinciaPresentador.MaxLength = 32;
            this.ewtxtProvinciaPresentador.Name = "ewtxtProvinciaPresentador";
            this.ewtxtProvinciaPresentador.Size = new System.Drawing.Size(281, 25);
            this.ewtxtProvinciaPresentador.TabIndex = 7;
            // 
            // ewtxtCiudadPresentador
            // 
            this.ewtxtCiudadPresentador._CanChangeStyle = false;
            this.ewtxtCiudadPresentador._DescripcionError = "";
            this.ewtxtCiudadPresentador._DescripcionOpcional = null;
            this.ewtxtCiudadPresentador._EditMode = false;
            this.ewtxtCiudadPresentador._ErrorValidation = false;
            this.ewtxtCiudadPresentador._EsOpcionalConfigUser = false;
            this.ewtxtCiudadPresentador._NoMostrarTecladoTactil = false;
            this.ewtxtCiudadPresentador._PasswordChar = '\0';
            this.ewtxtCiudadPresentador._PermitirConfigUser = true;
            this.ewtxtCiudadPresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCiudadPresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCiudadPresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCiudadPresentador._SoloNumeros = false;
            this.ewtxtCiudadPresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtCiudadPresentador._Tooltip = "";
            this.ewtxtCiudadPresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtCiudadPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtCiudadPresentador.Location = new System.Drawing.Point(72, 69);
            this.ewtxtCiudadPresentador.MaxLength = 32;
            this.ewtxtCiudadPresentador.Name = "ewtxtCiudadPresentador";
            this.ewtxtCiudadPresentador.Size = new System.Drawing.Size(281, 25);
            this.ewtxtCiudadPresentador.TabIndex = 6;
            // 
            // ewtxtApellido2Presentador
            // 
            this.ewtxtApellido2Presentador._CanChangeStyle = false;
            this.ewtxtApellido2Presentador._DescripcionError = "";
            this.ewtxtApellido2Presentador._DescripcionOpcional = null;
            this.ewtxtApellido2Presentador._EditMode = false;
            this.ewtxtApellido2Presentador._ErrorValidation = false;
            this.ewtxtApellido2Presentador._EsOpcionalConfigUser = false;
            this.ewtxtApellido2Presentador._NoMostrarTecladoTactil = false;
            this.ewtxtApellido2Presentador._PasswordChar = '\0';
            this.ewtxtApellido2Presentador._PermitirConfigUser = true;
            this.ewtxtApellido2Presentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtApellido2Presentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtApellido2Presentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtApellido2Presentador._SoloNumeros = false;
            this.ewtxtApellido2Presentador._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido2Presentador._Tooltip = "";
            this.ewtxtApellido2Presentador._UsuarioPermiteConfigUser = false;
            this.ewtxtApellido2Presentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewtxtApellido2Presentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtApellido2Presentador.Location = new System.Drawing.Point(714, 6);
            this.ewtxtApellido2Presentador.MaxLength = 32;
            this.ewtxtApellido2Presentador.Name = "ewtxtApellido2Presentador";
            this.ewtxtApellido2Presentador.Size = new System.Drawing.Size(232, 25);
            this.ewtxtApellido2Presentador.TabIndex = 2;
            // 
            // ewtxtApellido1Presentador
            // 
            this.ewtxtApellido1Presentador._CanChangeStyle = false;
            this.ewtxtApellido1Presentador._DescripcionError = "";
            this.ewtxtApellido1Presentador._DescripcionOpcional = null;
            this.ewtxtApellido1Presentador._EditMode = false;
            this.ewtxtApellido1Presentador._ErrorValidation = false;
            this.ewtxtApellido1Presentador._EsOpcionalConfigUser = false;
            this.ewtxtApellido1Presentador._NoMostrarTecladoTactil = false;
            this.ewtxtApellido1Presentador._PasswordChar = '\0';
            this.ewtxtApellido1Presentador._PermitirConfigUser = true;
            this.ewtxtApellido1Presentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtApellido1Presentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtApellido1Presentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtApellido1Presentador._SoloNumeros = false;
            this.ewtxtApellido1Presentador._Tactil_Teclat_Numeric = false;
            this.ewtxtApellido1Presentador._Tooltip = "";
            this.ewtxtApellido1Presentador._UsuarioPermiteConfigUser = false;
            this.ewtxtApellido1Presentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewtxtApellido1Presentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtApellido1Presentador.Location = new System.Drawing.Point(390, 6);
            this.ewtxtApellido1Presentador.MaxLength = 32;
            this.ewtxtApellido1Presentador.Name = "ewtxtApellido1Presentador";
            this.ewtxtApellido1Presentador.Size = new System.Drawing.Size(233, 25);
            this.ewtxtApellido1Presentador.TabIndex = 1;
            // 
            // ewtxtNombrePresentador
            // 
            this.ewtxtNombrePresentador._CanChangeStyle = false;
            this.ewtxtNombrePresentador._DescripcionError = "";
            this.ewtxtNombrePresentador._DescripcionOpcional = null;
            this.ewtxtNombrePresentador._EditMode = false;
            this.ewtxtNombrePresentador._ErrorValidation = false;
            this.ewtxtNombrePresentador._EsOpcionalConfigUser = false;
            this.ewtxtNombrePresentador._NoMostrarTecladoTactil = false;
            this.ewtxtNombrePresentador._PasswordChar = '\0';
            this.ewtxtNombrePresentador._PermitirConfigUser = true;
            this.ewtxtNombrePresentador._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNombrePresentador._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNombrePresentador._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNombrePresentador._SoloNumeros = false;
            this.ewtxtNombrePresentador._Tactil_Teclat_Numeric = false;
            this.ewtxtNombrePresentador._Tooltip = "";
            this.ewtxtNombrePresentador._UsuarioPermiteConfigUser = false;
            this.ewtxtNombrePresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtNombrePresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNombrePresentador.Location = new System.Drawing.Point(72, 6);
            this.ewtxtNombrePresentador.MaxLength = 100;
            this.ewtxtNombrePresentador.Name = "ewtxtNombrePresentador";
            this.ewtxtNombrePresentador.ScrollBars = ScrollBars.Horizontal;
            this.ewtxtNombrePresentador.Size = new System.Drawing.Size(227, 25);
            this.ewtxtNombrePresentador.TabIndex = 0;
            // 
            // ewLblFaxPresentador
            // 
            this.ewLblFaxPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFaxPresentador.AutoSize = true;
            this.ewLblFaxPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblFaxPresentador.Location = new System.Drawing.Point(255, 105);
            this.ewLblFaxPresentador.Name = "ewLblFaxPresentador";
            this.ewLblFaxPresentador.Size = new System.Drawing.Size(30, 17);
            this.ewLblFaxPresentador.TabIndex = 128;
            this.ewLblFaxPresentador.Text = "Fax:";
            // 
            // ewlblTelefonoPresentador
            // 
            this.ewlblTelefonoPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelefonoPresentador.AutoSize = true;
            this.ewlblTelefonoPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTelefonoPresentador.Location = new System.Drawing.Point(10, 105);
            this.ewlblTelefonoPresentador.Name = "ewlblTelefonoPresentador";
            this.ewlblTelefonoPresentador.Size = new System.Drawing.Size(61, 17);
            this.ewlblTelefonoPresentador.TabIndex = 127;
            this.ewlblTelefonoPresentador.Text = "Teléfono:";
            // 
            // ewlblProvinciaPresentador
            // 
            this.ewlblProvinciaPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblProvinciaPresentador.AutoSize = true;
            this.ewlblProvinciaPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblProvinciaPresentador.Location = new System.Drawing.Point(364, 73);
            this.ewlblProvinciaPresentador.Name = "ewlblProvinciaPresentador";
            this.ewlblProvinciaPresentador.Size = new System.Drawing.Size(63, 17);
            this.ewlblProvinciaPresentador.TabIndex = 126;
            this.ewlblProvinciaPresentador.Text = "Provincia:";
            // 
            // ewlblCiudadPresentador
            // 
            this.ewlblCiudadPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCiudadPresentador.AutoSize = true;
            this.ewlblCiudadPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCiudadPresentador.Location = new System.Drawing.Point(10, 73);
            this.ewlblCiudadPresentador.Name = "ewlblCiudadPresentador";
            this.ewlblCiudadPresentador.Size = new System.Drawing.Size(52, 17);
            this.ewlblCiudadPresentador.TabIndex = 125;
            this.ewlblCiudadPresentador.Text = "Ciudad:";
            // 
            // ewlblCodposPresentador
            // 
            this.ewlblCodposPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCodposPresentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewlblCodposPresentador.AutoSize = true;
            this.ewlblCodposPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblCodposPresentador.Location = new System.Drawing.Point(725, 42);
            this.ewlblCodposPresentador.Name = "ewlblCodposPresentador";
            this.ewlblCodposPresentador.Size = new System.Drawing.Size(93, 17);
            this.ewlblCodposPresentador.TabIndex = 123;
            this.ewlblCodposPresentador.Text = "Código Postal:";
            // 
            // ewlblDireccionPresentador
            // 
            this.ewlblDireccionPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDireccionPresentador.AutoSize = true;
            this.ewlblDireccionPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblDireccionPresentador.Location = new System.Drawing.Point(215, 42);
            this.ewlblDireccionPresentador.Name = "ewlblDireccionPresentador";
            this.ewlblDireccionPresentador.Size = new System.Drawing.Size(65, 17);
            this.ewlblDireccionPresentador.TabIndex = 122;
            this.ewlblDireccionPresentador.Text = "Domicilio:";
            // 
            // ewlblNifPresentador
            // 
            this.ewlblNifPresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNifPresentador.AutoSize = true;
            this.ewlblNifPresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNifPresentador.Location = new System.Drawing.Point(10, 42);
            this.ewlblNifPresentador.Name = "ewlblNifPresentador";
            this.ewlblNifPresentador.Size = new System.Drawing.Size(30, 17);
            this.ewlblNifPresentador.TabIndex = 121;
            this.ewlblNifPresentador.Text = "NIF:";
            // 
            // ewLblApellido2Presentador
            // 
            this.ewLblApellido2Presentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblApellido2Presentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewLblApellido2Presentador.AutoSize = true;
            this.ewLblApellido2Presentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblApellido2Presentador.Location = new System.Drawing.Point(641, 10);
            this.ewLblApellido2Presentador.Name = "ewLblApellido2Presentador";
            this.ewLblApellido2Presentador.Size = new System.Drawing.Size(70, 17);
            this.ewLblApellido2Presentador.TabIndex = 120;
            this.ewLblApellido2Presentador.Text = "Apellido 2:";
            // 
            // ewLbApellido1Presentador
            // 
            this.ewLbApellido1Presentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLbApellido1Presentador.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Right))));
            this.ewLbApellido1Presentador.AutoSize = true;
            this.ewLbApellido1Presentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLbApellido1Presentador.Location = new System.Drawing.Point(317, 10);
            this.ewLbApellido1Presentador.Name = "ewLbApellido1Presentador";
            this.ewLbApellido1Presentador.Size = new System.Drawing.Size(70, 17);
            this.ewLbApellido1Presentador.TabIndex = 119;
            this.ewLbApellido1Presentador.Text = "Apellido 1:";
            // 
            // ewLblNombrePresentador
            // 
            this.ewLblNombrePresentador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNombrePresentador.AutoSize = true;
            this.ewLblNombrePresentador.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblNombrePresentador.Location = new System.Drawing.Point(10, 10);
            this.ewLblNombrePresentador.Name = "ewLblNombrePresentador";
            this.ewLblNombrePresentador.Size = new System.Drawing.Size(60, 17);
            this.ewLblNombrePresentador.TabIndex = 117;
            this.ewLblNombrePresentador.Text = "Nombre:";
            // 
            // ewPanelTituloDatosRegistrales
            // 
            this.ewPanelTituloDatosRegistrales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosRegistrales._Panel.Name = "_Panel";
            this.ewPanelTituloDatosRegistrales._Panel.Size = new System.Drawing.Size(955, 2379);
            this.ewPanelTituloDatosRegistrales._Panel.TabIndex = 1;
            this.ewPanelTituloDatosRegistrales._Titulo = "Datos registrales";
            this.ewPanelTituloDatosRegistrales.AllowDrop = true;
            this.ewPanelTituloDatosRegistrales.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewPanelTituloDatosRegistrales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosRegistrales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosRegistrales.Location = new System.Drawing.Point(8, 305);
            this.ewPanelTituloDatosRegistrales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosRegistrales.Name = "ewPanelTituloDatosRegistrales";
            this.ewPanelTituloDatosRegistrales.Size = new System.Drawing.Size(955, 21);
            this.ewPanelTituloDatosRegistrales.TabIndex = 3;
            this.ewPanelTituloDatosRegistrales.TabStop = false;
            // 
            // ewpanelDatosRegistrales
            // 
            this.ewpanelDatosRegistrales.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewpanelDatosRegistrales.Controls.Add(this.txtIRUS);
            this.ewpanelDatosRegistrales.Controls.Add(this.lblIRUS);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtRegistroMercantil);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtRegistroOtros);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtTipoRegistro);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtNumHoja);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtNumFolio);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtNumSeccion);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtNumLibro);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtNumTomo);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewtxtCodigoRegistro);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewlabel1);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblCodigoRegistro);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewlblOtros);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblNumTomo);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblTipoRegistroPublico);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblNumLibro);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblNumHoja);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewlblNumSeccion);
            this.ewpanelDatosRegistrales.Controls.Add(this.ewLblNumFolio);
            this.ewpanelDatosRegistrales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDatosRegistrales.Location = new System.Drawing.Point(8, 333);
            this.ewpanelDatosRegistrales.Name = "ewpanelDatosRegistrales";
            this.ewpanelDatosRegistrales.Size = new System.Drawing.Size(958, 97);
            this.ewpanelDatosRegistrales.TabIndex = 2;
            this.ewpanelDatosRegistrales.TabStop = true;
            // 
            // txtIRUS
            // 
            this.txtIRUS._CanChangeStyle = false;
            this.txtIRUS._DescripcionError = "";
            this.txtIRUS._DescripcionOpcional = null;
            this.txtIRUS._EditMode = false;
            this.txtIRUS._ErrorValidation = false;
            this.txtIRUS._EsOpcionalConfigUser = false;
            this.txtIRUS._NoMostrarTecladoTactil = false;
            this.txtIRUS._PasswordChar = '\0';
            this.txtIRUS._PermitirConfigUser = true;
            this.txtIRUS._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtIRUS._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtIRUS._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtIRUS._SoloNumeros = false;
            this.txtIRUS._Tactil_Teclat_Numeric = false;
            this.txtIRUS._Tooltip = "";
            this.txtIRUS._UsuarioPermiteConfigUser = false;
            this.txtIRUS.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtIRUS.Location = new System.Drawing.Point(324, 36);
            this.txtIRUS.MaxLength = 13;
            this.txtIRUS.Name = "txtIRUS";
            this.txtIRUS.Size = new System.Drawing.Size(285, 25);
            this.txtIRUS.TabIndex = 6;
            // 
            // lblIRUS
            // 
            this.lblIRUS._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblIRUS.AutoSize = true;
            this.lblIRUS.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIRUS.Location = new System.Drawing.Point(7, 40);
            this.lblIRUS.Name = "lblIRUS";
            this.lblIRUS.Size = new System.Drawing.Size(317, 17);
            this.lblIRUS.TabIndex = 139;
            this.lblIRUS.Text = "IRUS (Identificador de registro único de la sociedad):";
            // 
            // ewtxtRegistroMercantil
            // 
            this.ewtxtRegistroMercantil._CanChangeStyle = false;
            this.ewtxtRegistroMercantil._DescripcionError = "";
            this.ewtxtRegistroMercantil._DescripcionOpcional = null;
            this.ewtxtRegistroMercantil._EditMode = false;
            this.ewtxtRegistroMercantil._ErrorValidation = false;
            this.ewtxtRegistroMercantil._EsOpcionalConfigUser = false;
            this.ewtxtRegistroMercantil._NoMostrarTecladoTactil = false;
            this.ewtxtRegistroMercantil._PasswordChar = '\0';
            this.ewtxtRegistroMercantil._PermitirConfigUser = true;
            this.ewtxtRegistroMercantil._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtRegistroMercantil._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtRegistroMercantil._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtRegistroMercantil._SoloNumeros = false;
            this.ewtxtRegistroMercantil._Tactil_Teclat_Numeric = false;
            this.ewtxtRegistroMercantil._Tooltip = "";
            this.ewtxtRegistroMercantil._UsuarioPermiteConfigUser = false;
            this.ewtxtRegistroMercantil.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtRegistroMercantil.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtRegistroMercantil.Location = new System.Drawing.Point(582, 67);
            this.ewtxtRegistroMercantil.MaxLength = 32;
            this.ewtxtRegistroMercantil.Name = "ewtxtRegistroMercantil";
            this.ewtxtRegistroMercantil.Size = new System.Drawing.Size(365, 25);
            this.ewtxtRegistroMercantil.TabIndex = 9;
            // 
            // ewtxtRegistroOtros
            // 
            this.ewtxtRegistroOtros._CanChangeStyle = false;
            this.ewtxtRegistroOtros._DescripcionError = "";
            this.ewtxtRegistroOtros._DescripcionOpcional = null;
            this.ewtxtRegistroOtros._EditMode = false;
            this.ewtxtRegistroOtros._ErrorValidation = false;
            this.ewtxtRegistroOtros._EsOpcionalConfigUser = false;
            this.ewtxtRegistroOtros._NoMostrarTecladoTactil = false;
            this.ewtxtRegistroOtros._PasswordChar = '\0';
            this.ewtxtRegistroOtros._PermitirConfigUser = true;
            this.ewtxtRegistroOtros._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtRegistroOtros._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtRegistroOtros._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtRegistroOtros._SoloNumeros = false;
            this.ewtxtRegistroOtros._Tactil_Teclat_Numeric = false;
            this.ewtxtRegistroOtros._Tooltip = "";
            this.ewtxtRegistroOtros._UsuarioPermiteConfigUser = false;
            this.ewtxtRegistroOtros.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtRegistroOtros.Location = new System.Drawing.Point(50, 67);
            this.ewtxtRegistroOtros.MaxLength = 32;
            this.ewtxtRegistroOtros.Name = "ewtxtRegistroOtros";
            this.ewtxtRegistroOtros.Size = new System.Drawing.Size(380, 25);
            this.ewtxtRegistroOtros.TabIndex = 8;
            // 
            // ewtxtTipoRegistro
            // 
            this.ewtxtTipoRegistro._CanChangeStyle = false;
            this.ewtxtTipoRegistro._DescripcionError = "";
            this.ewtxtTipoRegistro._DescripcionOpcional = null;
            this.ewtxtTipoRegistro._EditMode = false;
            this.ewtxtTipoRegistro._ErrorValidation = false;
            this.ewtxtTipoRegistro._EsOpcionalConfigUser = false;
            this.ewtxtTipoRegistro._NoMostrarTecladoTactil = false;
            this.ewtxtTipoRegistro._PasswordChar = '\0';
            this.ewtxtTipoRegistro._PermitirConfigUser = true;
            this.ewtxtTipoRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoRegistro._SoloNumeros = false;
            this.ewtxtTipoRegistro._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoRegistro._Tooltip = "";
            this.ewtxtTipoRegistro._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoRegistro.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtTipoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtTipoRegistro.Location = new System.Drawing.Point(748, 36);
            this.ewtxtTipoRegistro.MaxLength = 32;
            this.ewtxtTipoRegistro.Name = "ewtxtTipoRegistro";
            this.ewtxtTipoRegistro.Size = new System.Drawing.Size(199, 25);
            this.ewtxtTipoRegistro.TabIndex = 7;
            // 
            // ewtxtNumHoja
            // 
            this.ewtxtNumHoja._CanChangeStyle = false;
            this.ewtxtNumHoja._DescripcionError = "";
            this.ewtxtNumHoja._DescripcionOpcional = null;
            this.ewtxtNumHoja._EditMode = false;
            this.ewtxtNumHoja._ErrorValidation = false;
            this.ewtxtNumHoja._EsOpcionalConfigUser = false;
            this.ewtxtNumHoja._NoMostrarTecladoTactil = false;
            this.ewtxtNumHoja._PasswordChar = '\0';
            this.ewtxtNumHoja._PermitirConfigUser = true;
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumHoja._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumHoja._SoloNumeros = false;
            this.ewtxtNumHoja._Tactil_Teclat_Numeric = false;
            this.ewtxtNumHoja._Tooltip = "";
            this.ewtxtNumHoja._UsuarioPermiteConfigUser = false;
            this.ewtxtNumHoja.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.ewtxtNumHoja.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNumHoja.Location = new System.Drawing.Point(852, 5);
            this.ewtxtNumHoja.MaxLength = 10;
            this.ewtxtNumHoja.Name = "ewtxtNumHoja";
            this.ewtxtNumHoja.Size = new System.Drawing.Size(95, 25);
            this.ewtxtNumHoja.TabIndex = 5;
            // 
            // ewtxtNumFolio
            // 
            this.ewtxtNumFolio._CanChangeStyle = false;
            this.ewtxtNumFolio._DescripcionError = "";
            this.ewtxtNumFolio._DescripcionOpcional = null;
            this.ewtxtNumFolio._EditMode = false;
            this.ewtxtNumFolio._ErrorValidation = false;
            this.ewtxtNumFolio._EsOpcionalConfigUser = false;
            this.ewtxtNumFolio._NoMostrarTecladoTactil = false;
            this.ewtxtNumFolio._PasswordChar = '\0';
            this.ewtxtNumFolio._PermitirConfigUser = true;
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumFolio._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumFolio._SoloNumeros = false;
            this.ewtxtNumFolio._Tactil_Teclat_Numeric = false;
            this.ewtxtNumFolio._Tooltip = "";
            this.ewtxtNumFolio._UsuarioPermiteConfigUser = false;
            this.ewtxtNumFolio.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNumFolio.Location = new System.Drawing.Point(717, 5);
            this.ewtxtNumFolio.MaxLength = 6;
            this.ewtxtNumFolio.Name = "ewtxtNumFolio";
            this.ewtxtNumFolio.Size = new System.Drawing.Size(67, 25);
            this.ewtxtNumFolio.TabIndex = 4;
            // 
            // ewtxtNumSeccion
            // 
            this.ewtxtNumSeccion._CanChangeStyle = false;
            this.ewtxtNumSeccion._DescripcionError = "";
            this.ewtxtNumSeccion._DescripcionOpcional = null;
            this.ewtxtNumSeccion._EditMode = false;
            this.ewtxtNumSeccion._ErrorValidation = false;
            this.ewtxtNumSeccion._EsOpcionalConfigUser = false;
            this.ewtxtNumSeccion._NoMostrarTecladoTactil = false;
            this.ewtxtNumSeccion._PasswordChar = '\0';
            this.ewtxtNumSeccion._PermitirConfigUser = true;
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumSeccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumSeccion._SoloNumeros = false;
            this.ewtxtNumSeccion._Tactil_Teclat_Numeric = false;
            this.ewtxtNumSeccion._Tooltip = "";
            this.ewtxtNumSeccion._UsuarioPermiteConfigUser = false;
            this.ewtxtNumSeccion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNumSeccion.Location = new System.Drawing.Point(577, 5);
            this.ewtxtNumSeccion.MaxLength = 6;
            this.ewtxtNumSeccion.Name = "ewtxtNumSeccion";
            this.ewtxtNumSeccion.Size = new System.Drawing.Size(67, 25);
            this.ewtxtNumSeccion.TabIndex = 3;
            // 
            // ewtxtNumLibro
            // 
            this.ewtxtNumLibro._CanChangeStyle = false;
            this.ewtxtNumLibro._DescripcionError = "";
            this.ewtxtNumLibro._DescripcionOpcional = null;
            this.ewtxtNumLibro._EditMode = false;
            this.ewtxtNumLibro._ErrorValidation = false;
            this.ewtxtNumLibro._EsOpcionalConfigUser = false;
            this.ewtxtNumLibro._NoMostrarTecladoTactil = false;
            this.ewtxtNumLibro._PasswordChar = '\0';
            this.ewtxtNumLibro._PermitirConfigUser = true;
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumLibro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumLibro._SoloNumeros = false;
            this.ewtxtNumLibro._Tactil_Teclat_Numeric = false;
            this.ewtxtNumLibro._Tooltip = "";
            this.ewtxtNumLibro._UsuarioPermiteConfigUser = false;
            this.ewtxtNumLibro.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNumLibro.Location = new System.Drawing.Point(420, 5);
            this.ewtxtNumLibro.MaxLength = 6;
            this.ewtxtNumLibro.Name = "ewtxtNumLibro";
            this.ewtxtNumLibro.Size = new System.Drawing.Size(67, 25);
            this.ewtxtNumLibro.TabIndex = 2;
            // 
            // ewtxtNumTomo
            // 
            this.ewtxtNumTomo._CanChangeStyle = false;
            this.ewtxtNumTomo._DescripcionError = "";
            this.ewtxtNumTomo._DescripcionOpcional = null;
            this.ewtxtNumTomo._EditMode = false;
            this.ewtxtNumTomo._ErrorValidation = false;
            this.ewtxtNumTomo._EsOpcionalConfigUser = false;
            this.ewtxtNumTomo._NoMostrarTecladoTactil = false;
            this.ewtxtNumTomo._PasswordChar = '\0';
            this.ewtxtNumTomo._PermitirConfigUser = true;
            this.ewtxtNumTomo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNumTomo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNumTomo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNumTomo._SoloNumeros = false;
            this.ewtxtNumTomo._Tactil_Teclat_Numeric = false;
            this.ewtxtNumTomo._Tooltip = "";
            this.ewtxtNumTomo._UsuarioPermiteConfigUser = false;
            this.ewtxtNumTomo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtNumTomo.Location = new System.Drawing.Point(288, 5);
            this.ewtxtNumTomo.MaxLength = 6;
            this.ewtxtNumTomo.Name = "ewtxtNumTomo";
            this.ewtxtNumTomo.Size = new System.Drawing.Size(67, 25);
            this.ewtxtNumTomo.TabIndex = 1;
            // 
            // ewtxtCodigoRegistro
            // 
            this.ewtxtCodigoRegistro._CanChangeStyle = false;
            this.ewtxtCodigoRegistro._DescripcionError = "";
            this.ewtxtCodigoRegistro._DescripcionOpcional = null;
            this.ewtxtCodigoRegistro._EditMode = false;
            this.ewtxtCodigoRegistro._ErrorValidation = false;
            this.ewtxtCodigoRegistro._EsOpcionalConfigUser = false;
            this.ewtxtCodigoRegistro._NoMostrarTecladoTactil = false;
            this.ewtxtCodigoRegistro._PasswordChar = '\0';
            this.ewtxtCodigoRegistro._PermitirConfigUser = true;
            this.ewtxtCodigoRegistro._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtCodigoRegistro._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtCodigoRegistro._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtCodigoRegistro._SoloNumeros = false;
            this.ewtxtCodigoRegistro._Tactil_Teclat_Numeric = false;
            this.ewtxtCodigoRegistro._Tooltip = "";
            this.ewtxtCodigoRegistro._UsuarioPermiteConfigUser = false;
            this.ewtxtCodigoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewtxtCodigoRegistro.Location = new System.Drawing.Point(143, 5);
            this.ewtxtCodigoRegistro.MaxLength = 5;
            this.ewtxtCodigoRegistro.Name = "ewtxtCodigoRegistro";
            this.ewtxtCodigoRegistro.Size = new System.Drawing.Size(67, 25);
            this.ewtxtCodigoRegistro.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlabel1.Location = new System.Drawing.Point(440, 70);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(136, 17);
            this.ewlabel1.TabIndex = 137;
            this.ewlabel1.Text = "Registro mercantil de:";
            // 
            // ewLblCodigoRegistro
            // 
            this.ewLblCodigoRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCodigoRegistro.AutoSize = true;
            this.ewLblCodigoRegistro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblCodigoRegistro.Location = new System.Drawing.Point(7, 8);
            this.ewLblCodigoRegistro.Name = "ewLblCodigoRegistro";
            this.ewLblCodigoRegistro.Size = new System.Drawing.Size(123, 17);
            this.ewLblCodigoRegistro.TabIndex = 129;
            this.ewLblCodigoRegistro.Text = "Código de registro:";
            // 
            // ewlblOtros
            // 
            this.ewlblOtros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblOtros.AutoSize = true;
            this.ewlblOtros.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblOtros.Location = new System.Drawing.Point(7, 70);
            this.ewlblOtros.Name = "ewlblOtros";
            this.ewlblOtros.Size = new System.Drawing.Size(44, 17);
            this.ewlblOtros.TabIndex = 136;
            this.ewlblOtros.Text = "Otros:";
            // 
            // ewLblNumTomo
            // 
            this.ewLblNumTomo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumTomo.AutoSize = true;
            this.ewLblNumTomo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblNumTomo.Location = new System.Drawing.Point(219, 8);
            this.ewLblNumTomo.Name = "ewLblNumTomo";
            this.ewLblNumTomo.Size = new System.Drawing.Size(62, 17);
            this.ewLblNumTomo.TabIndex = 130;
            this.ewLblNumTomo.Text = "Nº tomo:";
            // 
            // ewLblTipoRegistroPublico
            // 
            this.ewLblTipoRegistroPublico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTipoRegistroPublico.AutoSize = true;
            this.ewLblTipoRegistroPublico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblTipoRegistroPublico.Location = new System.Drawing.Point(615, 40);
            this.ewLblTipoRegistroPublico.Name = "ewLblTipoRegistroPublico";
            this.ewLblTipoRegistroPublico.Size = new System.Drawing.Size(134, 17);
            this.ewLblTipoRegistroPublico.TabIndex = 135;
            this.ewLblTipoRegistroPublico.Text = "Tipo registro público:";
            // 
            // ewLblNumLibro
            // 
            this.ewLblNumLibro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumLibro.AutoSize = true;
            this.ewLblNumLibro.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblNumLibro.Location = new System.Drawing.Point(358, 8);
            this.ewLblNumLibro.Name = "ewLblNumLibro";
            this.ewLblNumLibro.Size = new System.Drawing.Size(58, 17);
            this.ewLblNumLibro.TabIndex = 131;
            this.ewLblNumLibro.Text = "Nº libro:";
            // 
            // ewLblNumHoja
            // 
            this.ewLblNumHoja._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumHoja.AutoSize = true;
            this.ewLblNumHoja.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblNumHoja.Location = new System.Drawing.Point(793, 8);
            this.ewLblNumHoja.Name = "ewLblNumHoja";
            this.ewLblNumHoja.Size = new System.Drawing.Size(56, 17);
            this.ewLblNumHoja.TabIndex = 134;
            this.ewLblNumHoja.Text = "Nº hoja:";
            // 
            // ewlblNumSeccion
            // 
            this.ewlblNumSeccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNumSeccion.AutoSize = true;
            this.ewlblNumSeccion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblNumSeccion.Location = new System.Drawing.Point(498, 8);
            this.ewlblNumSeccion.Name = "ewlblNumSeccion";
            this.ewlblNumSeccion.Size = new System.Drawing.Size(74, 17);
            this.ewlblNumSeccion.TabIndex = 132;
            this.ewlblNumSeccion.Text = "Nº sección:";
            // 
            // ewLblNumFolio
            // 
            this.ewLblNumFolio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblNumFolio.AutoSize = true;
            this.ewLblNumFolio.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLblNumFolio.Location = new System.Drawing.Point(654, 8);
            this.ewLblNumFolio.Name = "ewLblNumFolio";
            this.ewLblNumFolio.Size = new System.Drawing.Size(57, 17);
            this.ewLblNumFolio.TabIndex = 133;
            this.ewLblNumFolio.Text = "Nº folio:";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.mtgLibros);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(970, 436);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Relación de libros";
            //
            // mtgLibros
            //
            this.mtgLibros._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgLibros._Anadir_Text = "Añadir";
            this.mtgLibros._Anadir_Tooltip = "Añadir un nuevo libro a la legalización";
            this.mtgLibros._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgLibros._Borrar_Text = "Borrar";
            this.mtgLibros._Borrar_Tooltip = "Eliminar libro de la legalización";
            this.mtgLibros._CurrentCel = null;
            this.mtgLibros._Insertar_Text = "Insertar";
            this.mtgLibros._Insertar_Tooltip = "";
            this.mtgLibros._InsertarConIntro = true;
            this.mtgLibros._ManteTRel = null;
            this.mtgLibros._MostrarBrowMante = false;
            this.mtgLibros._PrintTitle = null;
            this.mtgLibros._ReadOnly = false;
            this.mtgLibros._RecuadroVisible = false;
            this.mtgLibros._Tactil = false;
            this.mtgLibros._Texto_Borrar_Registro = "";
            this.mtgLibros.Dock = DockStyle.Fill;
            this.mtgLibros.Location = new System.Drawing.Point(3, 3);
            this.mtgLibros.Margin = new System.Windows.Forms.Padding(0);
            this.mtgLibros.Name = "mtgLibros";
            this.mtgLibros.Size = new System.Drawing.Size(964, 430);
            this.mtgLibros.TabIndex = 1;
            // 
            // ewbtCargarDatos
            // 
            this.ewbtCargarDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCargarDatos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtCargarDatos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtCargarDatos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtCargarDatos._Tooltip = "Buscar remesa";
            this.ewbtCargarDatos.FlatAppearance.BorderSize = 0;
            this.ewbtCargarDatos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtCargarDatos.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtCargarDatos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtCargarDatos.Location = new System.Drawing.Point(9, 2);
            this.ewbtCargarDatos.Name = "ewbtCargarDatos";
            this.ewbtCargarDatos.Size = new System.Drawing.Size(85, 55);
            this.ewbtCargarDatos.TabIndex = 31;
            this.ewbtCargarDatos.Text = "Cargar &datos";
            this.ewbtCargarDatos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtCargarDatos.UseVisualStyleBackColor = true;
            // 
            // ewbtImportarFichero
            // 
            this.ewbtImportarFichero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtImportarFichero._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtImportarFichero._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtImportarFichero._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtImportarFichero._Tooltip = "Importar fichero";
            this.ewbtImportarFichero.BackColor = System.Drawing.Color.White;
            this.ewbtImportarFichero.FlatAppearance.BorderSize = 0;
            this.ewbtImportarFichero.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtImportarFichero.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtImportarFichero.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtImportarFichero.Location = new System.Drawing.Point(97, 2);
            this.ewbtImportarFichero.Name = "ewbtImportarFichero";
            this.ewbtImportarFichero.Size = new System.Drawing.Size(100, 55);
            this.ewbtImportarFichero.TabIndex = 32;
            this.ewbtImportarFichero.Text = "Im&portar fichero";
            this.ewbtImportarFichero.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtImportarFichero.UseVisualStyleBackColor = true;
            // 
            // ewbtCrearFicheros
            // 
            this.ewbtCrearFicheros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCrearFicheros._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtCrearFicheros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtCrearFicheros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtCrearFicheros._Tooltip = "Creare ficheros";
            this.ewbtCrearFicheros.BackColor = System.Drawing.Color.White;
            this.ewbtCrearFicheros.FlatAppearance.BorderSize = 0;
            this.ewbtCrearFicheros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtCrearFicheros.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtCrearFicheros.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtCrearFicheros.Location = new System.Drawing.Point(288, 2);
            this.ewbtCrearFicheros.Name = "ewbtCrearFicheros";
            this.ewbtCrearFicheros.Size = new System.Drawing.Size(100, 55);
            this.ewbtCrearFicheros.TabIndex = 33;
            this.ewbtCrearFicheros.Text = "Crear &ficheros";
            this.ewbtCrearFicheros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtCrearFicheros.UseVisualStyleBackColor = true;
            // 
            // ewlblEjercicio
            // 
            this.ewlblEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEjercicio.AutoSize = true;
            this.ewlblEjercicio.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblEjercicio.Location = new System.Drawing.Point(21, 12);
            this.ewlblEjercicio.Name = "ewlblEjercicio";
            this.ewlblEjercicio.Size = new System.Drawing.Size(70, 21);
            this.ewlblEjercicio.TabIndex = 97;
            this.ewlblEjercicio.Text = "Ejercicio:";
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
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxNumero._SoloNumeros = false;
            this.ewtextboxNumero._Tactil_Teclat_Numeric = false;
            this.ewtextboxNumero._Tooltip = "";
            this.ewtextboxNumero._UsuarioPermiteConfigUser = false;
            this.ewtextboxNumero.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxNumero.Location = new System.Drawing.Point(156, 9);
            this.ewtextboxNumero.MaxLength = 4;
            this.ewtextboxNumero.Name = "ewtextboxNumero";
            this.ewtextboxNumero.ReadOnly = true;
            this.ewtextboxNumero.Size = new System.Drawing.Size(119, 29);
            this.ewtextboxNumero.TabIndex = 0;
            // 
            // ewpanelBotonesPaginas
            //
            this.ewpanelBotonesPaginas.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ewpanelBotonesPaginas.Controls.Add(this.ewtablelayoutpanelPaginas);
            this.ewpanelBotonesPaginas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelBotonesPaginas.Location = new System.Drawing.Point(8, 8);
            this.ewpanelBotonesPaginas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBotonesPaginas.Name = "ewpanelBotonesPaginas";
            this.ewpanelBotonesPaginas.Size = new System.Drawing.Size(975, 50);
            this.ewpanelBotonesPaginas.TabIndex = 87;
            // 
            // ewtablelayoutpanelPaginas
            // 
            this.ewtablelayoutpanelPaginas.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.ewtablelayoutpanelPaginas.ColumnCount = 1;
            this.ewtablelayoutpanelPaginas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Absolute, 737F));
            this.ewtablelayoutpanelPaginas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelPaginas.Location = new System.Drawing.Point(3, 0);
            this.ewtablelayoutpanelPaginas.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelPaginas.Name = "ewtablelayoutpanelPaginas";
            this.ewtablelayoutpanelPaginas.RowCount = 1;
            this.ewtablelayoutpanelPaginas.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanelPaginas.Size = new System.Drawing.Size(975, 50);
            this.ewtablelayoutpanelPaginas.TabIndex = 0;
            // 
            // frmLegalizacionLibros
            // 
            this._MostrarAccesoFavoritos = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmLegalizacionLibros";
            this.ShowIcon = false;
            this.Text = "Legalización de libros en Registro Mercantil";
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ewPanelTituloDatosEmpresario.ResumeLayout(false);
            this.ewpanelEmpresario.ResumeLayout(false);
            this.ewpanelEmpresario.PerformLayout();
            this.ewPanelTituloDatosPresentador.ResumeLayout(false);
            this.ewpanelPresentador.ResumeLayout(false);
            this.ewpanelPresentador.PerformLayout();
            this.ewPanelTituloDatosRegistrales.ResumeLayout(false);
            this.ewpanelDatosRegistrales.ResumeLayout(false);
            this.ewpanelDatosRegistrales.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ewpanelBotonesPaginas.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
