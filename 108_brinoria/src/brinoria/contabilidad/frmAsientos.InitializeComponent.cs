/*
 * Creates the form's controls, suspends layout on their containers, sets properties and handlers,
 * nests controls into inherited panels, then resumes layout.
 */
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.objetos.ewgrid;

namespace brinoria.contabilidad
{
    /// <summary>
    /// asientos
    /// </summary>	
    public partial class frmAsientos : brinoria.formul.FormBaseDocumento
    {
        #region Variables
        #endregion Variables

        #region Controles
        /// <summary>
        /// Inherited controls such as btNuevo and txtFecha are only adjusted here, so the base form
        /// must already have created them; each SetChildIndex(…, 0) brings a control to the front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientos));
            this.ewlabelNumero = new brinoria.objetos.ewlabel();
            this.ewlabelNombre = new brinoria.objetos.ewlabel();
            this.ewtextboxNombre = new brinoria.objetos.ewtextbox();
            this.ewtextboxSaldo = new brinoria.objetos.ewtextbox();
            this.ewlabelSaldo = new brinoria.objetos.ewlabel();
            this.ewtextboxDescuadre = new brinoria.objetos.ewtextbox();
            this.ewlabelDescuadre = new brinoria.objetos.ewlabel();
            this.ewpanelTotales = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelTotales = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtextboxTotalDebe = new brinoria.objetos.ewtextbox();
            this.ewtextboxTotalHaber = new brinoria.objetos.ewtextbox();
            this.ewlabelImporteDivisa = new brinoria.objetos.ewlabel();
            this.ewpanelSecundarias = new brinoria.objetos.ewpanel();
            this.ewpanelGridIva = new brinoria.objetos.ewpanel();
            this.gridIvaAsientos = new brinoria.contabilidad.gridIvaAsientos();
            this.ewbtVentas = new brinoria.objetos.ewbutton();
            this.ewbtCompras = new brinoria.objetos.ewbutton();
            this.ewbtPagos = new brinoria.objetos.ewbutton();
            this.ewbtCobros = new brinoria.objetos.ewbutton();
            this.ewbtPredefinidos = new brinoria.objetos.ewbutton();
            this.ewFlowLayoutPanelBotonCabecera = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewbtBusquedaImportes = new brinoria.objetos.ewbutton();
            this.ewbtExtracto = new brinoria.objetos.ewbutton();
            this.ewbtPrevisiones = new brinoria.objetos.ewbutton();
            this.ewbtDuplicar = new brinoria.objetos.ewbutton();
            this.ewbtOpciones = new brinoria.objetos.ewbutton();
            this.ewlblOperacion = new brinoria.objetos.ewlabel();
            this.ewlblReferencia = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelOperacion = new brinoria.objetos.ewtablelayoutpanel();
            this.txtOperacion = new brinoria.txtbox.UserControls.txtOperacion();
            this.ewbtReferenciaMod347i = new brinoria.objetos.ewbutton();
            this.ewlabelDocumento = new brinoria.objetos.ewlabel();
            this.ewPanelTituloSecundarias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.lblEstadoSII = new brinoria.objetos.lblEstadoSII();
            this.divisaDocumentos = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewchkCuadrar = new brinoria.objetos.ewcheckbox();
            this.AsientoBloqueadoFacturas = new brinoria.objetos.AsientoBloqueadoFacturas();
            this.lblPredefinido = new brinoria.objetos.ewlabel();
            this.ewFlowPredefinidos = new brinoria.objetos.ewFlowLayoutPanel();
            this.txtAsientoPredefinido1 = new brinoria.txtbox.UserControls.txtAsientoPredefinido();
            this.ewErrorToolTip1 = new brinoria.objetos.ewErrorToolTip();
            this.chkUltimaFecha = new brinoria.objetos.ewcheckbox();
            this.btBrowAsientos1 = new brinoria.botones.btBrowAsientos();
            this.buttonTelefonosCtaContable = new brinoria.botones.buttonTelefonosCtaContable();
            this.mensajeAsiento = new brinoria.contabilidad.UserControls.MensajeAsiento();
            this.ucDocumentoAsociado = new brinoria.contabilidad.UserControls.ucDocumentoAsociado();
            this.txtNumero = new brinoria.contabilidad.txtNumAsiento();
            this.txtReferenciaAsiento = new brinoria.contabilidad.txtReferenciaAsiento();
            this.gridSecundariasAsiento = new brinoria.contabilidad.UserControls.gridSecundariasAsiento();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelTotales.SuspendLayout();
            this.ewtablelayoutpanelTotales.SuspendLayout();
            this.ewpanelGridIva.SuspendLayout();
            this.ewFlowLayoutPanelBotonCabecera.SuspendLayout();
            this.ewtablelayoutpanelOperacion.SuspendLayout();
            this.ewPanelTituloSecundarias.SuspendLayout();
            this.ewFlowPredefinidos.SuspendLayout();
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
            this.btNuevo.Size = new System.Drawing.Size(55, 55);
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            this.btBorrar.Location = new System.Drawing.Point(61, 2);
            this.btBorrar.Size = new System.Drawing.Size(55, 55);
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            this.btImprimir.Location = new System.Drawing.Point(119, 2);
            this.btImprimir.Size = new System.Drawing.Size(57, 55);
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.TabIndex = 7;
            this.btSalir.Text = "Salir";
            // 
            // btNavegacion
            // 
            this.btNavegacion.TabIndex = 6;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(995, 106);
            this.ewPanelBorderCabecera.Location = new System.Drawing.Point(3, 88);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(997, 108);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.mensajeAsiento);
            this.ewPanelContenido.Controls.Add(this.btBrowAsientos1);
            this.ewPanelContenido.Controls.Add(this.ewFlowPredefinidos);
            this.ewPanelContenido.Controls.Add(this.AsientoBloqueadoFacturas);
            this.ewPanelContenido.Controls.Add(this.lblEstadoSII);
            this.ewPanelContenido.Controls.Add(this.ewlabelDocumento);
            this.ewPanelContenido.Controls.Add(this.chkUltimaFecha);
            this.ewPanelContenido.Controls.Add(this.ucDocumentoAsociado);
            this.ewPanelContenido.Controls.Add(this.ewtablelayoutpanelOperacion);
            this.ewPanelContenido.Controls.Add(this.buttonTelefonosCtaContable);
            this.ewPanelContenido.Controls.Add(this.ewlblOperacion);
            this.ewPanelContenido.Controls.Add(this.ewlabelNombre);
            this.ewPanelContenido.Controls.Add(this.ewtextboxDescuadre);
            this.ewPanelContenido.Controls.Add(this.ewtextboxNombre);
            this.ewPanelContenido.Controls.Add(this.ewtextboxSaldo);
            this.ewPanelContenido.Controls.Add(this.ewlabelSaldo);
            this.ewPanelContenido.Controls.Add(this.ewlabelDescuadre);
            this.ewPanelContenido.Controls.Add(this.txtNumero);
            this.ewPanelContenido.Controls.Add(this.ewlabelNumero);
            this.ewPanelContenido.Controls.Add(this.ewlblReferencia);
            this.ewPanelContenido.Controls.Add(this.txtReferenciaAsiento);
            this.ewPanelContenido.Size = new System.Drawing.Size(995, 106);
            this.ewPanelContenido.TabIndex = 0;
            this.ewPanelContenido.Controls.SetChildIndex(this.txtReferenciaAsiento, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblReferencia, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelDescuadre, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelSaldo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxSaldo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxDescuadre, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.buttonTelefonosCtaContable, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtablelayoutpanelOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ucDocumentoAsociado, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.chkUltimaFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelDocumento, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lblEstadoSII, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.AsientoBloqueadoFacturas, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewFlowPredefinidos, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.btBrowAsientos1, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.mensajeAsiento, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbEnUso.Location = new System.Drawing.Point(739, 13);
            this.lbEnUso.Size = new System.Drawing.Size(65, 25);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(80, 14);
            this.txtFecha.Size = new System.Drawing.Size(110, 24);
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(6, 18);
            this.ewlabelFecha.Text = "&Fecha:";
            // 
            // mantegridLinies
            // 
            this.mantegridLinies._MostrarBrowMante = true;
            this.mantegridLinies.Location = new System.Drawing.Point(0, 2);
            this.mantegridLinies.Size = new System.Drawing.Size(548, 322);
            this.mantegridLinies.TabIndex = 1;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Location = new System.Drawing.Point(4, 203);
            this.ewpanelLineas.Size = new System.Drawing.Size(995, 471);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Controls.Add(this.divisaDocumentos);
            this.ewpanelLineasInterior.Controls.Add(this.ewchkCuadrar);
            this.ewpanelLineasInterior.Controls.Add(this.ewPanelTituloSecundarias);
            this.ewpanelLineasInterior.Controls.Add(this.gridSecundariasAsiento);
            this.ewpanelLineasInterior.Controls.Add(this.ewpanelTotales);
            this.ewpanelLineasInterior.Controls.Add(this.ewpanelGridIva);
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(993, 469);
            this.ewpanelLineasInterior.TabIndex = 2;
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.mantegridLinies, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewtabcontrolLineas, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewpanelGridIva, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewpanelTotales, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.gridSecundariasAsiento, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewPanelTituloSecundarias, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.ewchkCuadrar, 0);
            this.ewpanelLineasInterior.Controls.SetChildIndex(this.divisaDocumentos, 0);
            // 
            // ewpanelCabecera
            // 
            this.ewpanelCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCabecera.Controls.Add(this.ewFlowLayoutPanelBotonCabecera);
            this.ewpanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelCabecera.Size = new System.Drawing.Size(699, 60);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btNuevo, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btBorrar, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.btImprimir, 0);
            this.ewpanelCabecera.Controls.SetChildIndex(this.ewFlowLayoutPanelBotonCabecera, 0);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewlabelNumero
            // 
            this.ewlabelNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNumero.AutoSize = true;
            this.ewlabelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNumero.Location = new System.Drawing.Point(221, 17);
            this.ewlabelNumero.Name = "ewlabelNumero";
            this.ewlabelNumero.Size = new System.Drawing.Size(54, 17);
            this.ewlabelNumero.TabIndex = 2;
            this.ewlabelNumero.Text = "&Asiento:";
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNombre.AutoSize = true;
            this.ewlabelNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNombre.Location = new System.Drawing.Point(6, 79);
            this.ewlabelNombre.Name = "ewlabelNombre";
            this.ewlabelNombre.Size = new System.Drawing.Size(60, 17);
            this.ewlabelNombre.TabIndex = 27;
            this.ewlabelNombre.Text = "Nombre:";
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._CanChangeStyle = false;
            this.ewtextboxNombre._DescripcionError = "";
            this.ewtextboxNombre._DescripcionOpcional = null;
            this.ewtextboxNombre._EditMode = false;
            this.ewtextboxNombre._ErrorValidation = false;
            this.ewtextboxNombre._EsOpcionalConfigUser = false;
            this.ewtextboxNombre._NoMostrarTecladoTactil = false;
            this.ewtextboxNombre._PasswordChar = '\0';
            this.ewtextboxNombre._PermitirConfigUser = true;
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre._SoloNumeros = false;
            this.ewtextboxNombre._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombre._Tooltip = "";
            this.ewtextboxNombre._UsuarioPermiteConfigUser = false;
            this.ewtextboxNombre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxNombre.Location = new System.Drawing.Point(80, 75);
            this.ewtextboxNombre.Name = "ewtextboxNombre";
            this.ewtextboxNombre.ReadOnly = true;
            this.ewtextboxNombre.Size = new System.Drawing.Size(414, 25);
            this.ewtextboxNombre.TabIndex = 28;
            this.ewtextboxNombre.TabStop = false;
            // 
            // ewtextboxSaldo
            // 
            this.ewtextboxSaldo._CanChangeStyle = false;
            this.ewtextboxSaldo._DescripcionError = "";
            this.ewtextboxSaldo._DescripcionOpcional = null;
            this.ewtextboxSaldo._EditMode = false;
            this.ewtextboxSaldo._ErrorValidation = false;
            this.ewtextboxSaldo._EsOpcionalConfigUser = false;
            this.ewtextboxSaldo._NoMostrarTecladoTactil = false;
            this.ewtextboxSaldo._PasswordChar = '\0';
            this.ewtextboxSaldo._PermitirConfigUser = true;
            this.ewtextboxSaldo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxSaldo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxSaldo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxSaldo._SoloNumeros = false;
            this.ewtextboxSaldo._Tactil_Teclat_Numeric = false;
            this.ewtextboxSaldo._Tooltip = "";
            this.ewtextboxSaldo._UsuarioPermiteConfigUser = false;
            this.ewtextboxSaldo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxSaldo.Location = new System.Drawing.Point(581, 75);
            this.ewtextboxSaldo.Name = "ewtextboxSaldo";
            this.ewtextboxSaldo.ReadOnly = true;
            this.ewtextboxSaldo.Size = new System.Drawing.Size(150, 25);
            this.ewtextboxSaldo.TabIndex = 30;
            this.ewtextboxSaldo.TabStop = false;
            this.ewtextboxSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelSaldo
            // 
            this.ewlabelSaldo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelSaldo.AutoSize = true;
            this.ewlabelSaldo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSaldo.Location = new System.Drawing.Point(531, 79);
            this.ewlabelSaldo.Name = "ewlabelSaldo";
            this.ewlabelSaldo.Size = new System.Drawing.Size(44, 17);
            this.ewlabelSaldo.TabIndex = 29;
            this.ewlabelSaldo.Text = "Saldo:";
            // 
            // ewtextboxDescuadre
            // 
            this.ewtextboxDescuadre._CanChangeStyle = false;
            this.ewtextboxDescuadre._DescripcionError = "";
            this.ewtextboxDescuadre._DescripcionOpcional = null;
            this.ewtextboxDescuadre._EditMode = false;
            this.ewtextboxDescuadre._ErrorValidation = false;
            this.ewtextboxDescuadre._EsOpcionalConfigUser = false;
            this.ewtextboxDescuadre._NoMostrarTecladoTactil = false;
            this.ewtextboxDescuadre._PasswordChar = '\0';
            this.ewtextboxDescuadre._PermitirConfigUser = true;
            this.ewtextboxDescuadre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxDescuadre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxDescuadre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxDescuadre._SoloNumeros = false;
            this.ewtextboxDescuadre._Tactil_Teclat_Numeric = false;
            this.ewtextboxDescuadre._Tooltip = "";
            this.ewtextboxDescuadre._UsuarioPermiteConfigUser = false;
            this.ewtextboxDescuadre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxDescuadre.Location = new System.Drawing.Point(811, 75);
            this.ewtextboxDescuadre.Name = "ewtextboxDescuadre";
            this.ewtextboxDescuadre.ReadOnly = true;
            this.ewtextboxDescuadre.Size = new System.Drawing.Size(180, 25);
            this.ewtextboxDescuadre.TabIndex = 33;
            this.ewtextboxDescuadre.TabStop = false;
            this.ewtextboxDescuadre.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelDescuadre
            // 
            this.ewlabelDescuadre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDescuadre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelDescuadre.AutoSize = true;
            this.ewlabelDescuadre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDescuadre.Location = new System.Drawing.Point(739, 79);
            this.ewlabelDescuadre.Name = "ewlabelDescuadre";
            this.ewlabelDescuadre.Size = new System.Drawing.Size(73, 17);
            this.ewlabelDescuadre.TabIndex = 32;
            this.ewlabelDescuadre.Text = "Descuadre:";
            // 
            // ewpanelTotales
            // 
            this.ewpanelTotales.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right))));
            this.ewpanelTotales.BackColor = System.Drawing.Color.White;
            this.ewpanelTotales.Controls.Add(this.ewtablelayoutpanelTotales);
            this.ewpanelTotales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelTotales.Location = new System.Drawing.Point(234, 323);
            this.ewpanelTotales.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTotales.Name = "ewpanelTotales";
            this.ewpanelTotales.Size = new System.Drawing.Size(217, 30);
            this.ewpanelTotales.TabIndex = 90;
            // 
            // ewtablelayoutpanelTotales
            // 
            this.ewtablelayoutpanelTotales.BackColor = System.Drawing.Color.White;
            this.ewtablelayoutpanelTotales.ColumnCount = 3;
            this.ewtablelayoutpanelTotales.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelTotales.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ewtablelayoutpanelTotales.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.ewtablelayoutpanelTotales.Controls.Add(this.ewtextboxTotalDebe, 0, 0);
            this.ewtablelayoutpanelTotales.Controls.Add(this.ewtextboxTotalHaber, 1, 0);
            this.ewtablelayoutpanelTotales.Controls.Add(this.ewlabelImporteDivisa, 2, 0);
            this.ewtablelayoutpanelTotales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelTotales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanelTotales.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelTotales.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelTotales.Name = "ewtablelayoutpanelTotales";
            this.ewtablelayoutpanelTotales.RowCount = 1;
            this.ewtablelayoutpanelTotales.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelTotales.Size = new System.Drawing.Size(217, 30);
            this.ewtablelayoutpanelTotales.TabIndex = 36;
            // 
            // ewtextboxTotalDebe
            // 
            this.ewtextboxTotalDebe._CanChangeStyle = false;
            this.ewtextboxTotalDebe._DescripcionError = "";
            this.ewtextboxTotalDebe._DescripcionOpcional = null;
            this.ewtextboxTotalDebe._EditMode = false;
            this.ewtextboxTotalDebe._ErrorValidation = false;
            this.ewtextboxTotalDebe._EsOpcionalConfigUser = false;
            this.ewtextboxTotalDebe._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalDebe._PasswordChar = '\0';
            this.ewtextboxTotalDebe._PermitirConfigUser = true;
            this.ewtextboxTotalDebe._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxTotalDebe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalDebe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalDebe._SoloNumeros = false;
            this.ewtextboxTotalDebe._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalDebe._Tooltip = "";
            this.ewtextboxTotalDebe._UsuarioPermiteConfigUser = false;
            this.ewtextboxTotalDebe.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxTotalDebe.Location = new System.Drawing.Point(3, 3);
            this.ewtextboxTotalDebe.Margin = new System.Windows.Forms.Padding(3, 3, 2, 3);
            this.ewtextboxTotalDebe.Name = "ewtextboxTotalDebe";
            this.ewtextboxTotalDebe.ReadOnly = true;
            this.ewtextboxTotalDebe.Size = new System.Drawing.Size(86, 25);
            this.ewtextboxTotalDebe.TabIndex = 35;
            this.ewtextboxTotalDebe.TabStop = false;
            this.ewtextboxTotalDebe.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewtextboxTotalHaber
            // 
            this.ewtextboxTotalHaber._CanChangeStyle = false;
            this.ewtextboxTotalHaber._DescripcionError = "";
            this.ewtextboxTotalHaber._DescripcionOpcional = null;
            this.ewtextboxTotalHaber._EditMode = false;
            this.ewtextboxTotalHaber._ErrorValidation = false;
            this.ewtextboxTotalHaber._EsOpcionalConfigUser = false;
            this.ewtextboxTotalHaber._NoMostrarTecladoTactil = false;
            this.ewtextboxTotalHaber._PasswordChar = '\0';
            this.ewtextboxTotalHaber._PermitirConfigUser = true;
            this.ewtextboxTotalHaber._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxTotalHaber._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxTotalHaber._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxTotalHaber._SoloNumeros = false;
            this.ewtextboxTotalHaber._Tactil_Teclat_Numeric = false;
            this.ewtextboxTotalHaber._Tooltip = "";
            this.ewtextboxTotalHaber._UsuarioPermiteConfigUser = false;
            this.ewtextboxTotalHaber.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxTotalHaber.Location = new System.Drawing.Point(93, 3);
            this.ewtextboxTotalHaber.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
            this.ewtextboxTotalHaber.Name = "ewtextboxTotalHaber";
            this.ewtextboxTotalHaber.ReadOnly = true;
            this.ewtextboxTotalHaber.Size = new System.Drawing.Size(86, 25);
            this.ewtextboxTotalHaber.TabIndex = 34;
            this.ewtextboxTotalHaber.TabStop = false;
            this.ewtextboxTotalHaber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelImporteDivisa
            // 
            this.ewlabelImporteDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelImporteDivisa.AutoSize = true;
            this.ewlabelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporteDivisa.Location = new System.Drawing.Point(182, 8);
            this.ewlabelImporteDivisa.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.ewlabelImporteDivisa.Name = "ewlabelImporteDivisa";
            this.ewlabelImporteDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelImporteDivisa.TabIndex = 36;
            this.ewlabelImporteDivisa.Text = "(€)";
            this.ewlabelImporteDivisa.Visible = false;
            // 
            // ewpanelSecundarias
            // 
            this.ewpanelSecundarias.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ewpanelSecundarias.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelSecundarias.Location = new System.Drawing.Point(810, 51);
            this.ewpanelSecundarias.Name = "ewpanelSecundarias";
            this.ewpanelSecundarias.Size = new System.Drawing.Size(183, 318);
            this.ewpanelSecundarias.TabIndex = 0;
            // 
            // ewpanelGridIva
            // 
            this.ewpanelGridIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelGridIva.Controls.Add(this.gridIvaAsientos);
            this.ewpanelGridIva.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelGridIva.Location = new System.Drawing.Point(8, 361);
            this.ewpanelGridIva.Name = "ewpanelGridIva";
            this.ewpanelGridIva.Size = new System.Drawing.Size(975, 103);
            this.ewpanelGridIva.TabIndex = 91;
            // 
            // gridIvaAsientos
            // 
            this.gridIvaAsientos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIvaAsientos.Location = new System.Drawing.Point(0, 0);
            this.gridIvaAsientos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridIvaAsientos.Name = "gridIvaAsientos";
            this.gridIvaAsientos.Size = new System.Drawing.Size(975, 103);
            this.gridIvaAsientos.TabIndex = 0;
            // 
            // ewbtVentas
            // 
            this.ewbtVentas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtVentas._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtVentas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtVentas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtVentas._Tooltip = "";
            this.ewbtVentas.FlatAppearance.BorderSize = 0;
            this.ewbtVentas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtVentas.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtVentas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtVentas.Location = new System.Drawing.Point(3, 3);
            this.ewbtVentas.Name = "ewbtVentas";
            this.ewbtVentas.Size = new System.Drawing.Size(55, 55);
            this.ewbtVentas.TabIndex = 0;
            this.ewbtVentas.Text = "Ventas";
            this.ewbtVentas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtVentas.UseVisualStyleBackColor = true;
            // 
            // ewbtCompras
            // 
            this.ewbtCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCompras._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtCompras._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtCompras._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtCompras._Tooltip = "";
            this.ewbtCompras.FlatAppearance.BorderSize = 0;
            this.ewbtCompras.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtCompras.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtCompras.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtCompras.Location = new System.Drawing.Point(64, 3);
            this.ewbtCompras.Name = "ewbtCompras";
            this.ewbtCompras.Size = new System.Drawing.Size(60, 55);
            this.ewbtCompras.TabIndex = 1;
            this.ewbtCompras.Text = "Compras";
            this.ewbtCompras.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtCompras.UseVisualStyleBackColor = true;
            // 
            // ewbtPagos
            // 
            this.ewbtPagos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtPagos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtPagos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtPagos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtPagos._Tooltip = "";
            this.ewbtPagos.FlatAppearance.BorderSize = 0;
            this.ewbtPagos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtPagos.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtPagos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtPagos.Location = new System.Drawing.Point(191, 3);
            this.ewbtPagos.Name = "ewbtPagos";
            this.ewbtPagos.Size = new System.Drawing.Size(55, 55);
            this.ewbtPagos.TabIndex = 3;
            this.ewbtPagos.Text = "Pagos";
            this.ewbtPagos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtPagos.UseVisualStyleBackColor = true;
            // 
            // ewbtCobros
            // 
            this.ewbtCobros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCobros._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtCobros._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtCobros._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtCobros._Tooltip = "";
            this.ewbtCobros.FlatAppearance.BorderSize = 0;
            this.ewbtCobros.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtCobros.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtCobros.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtCobros.Location = new System.Drawing.Point(130, 3);
            this.ewbtCobros.Name = "ewbtCobros";
            this.ewbtCobros.Size = new System.Drawing.Size(55, 55);
            this.ewbtCobros.TabIndex = 2;
            this.ewbtCobros.Text = "Cobros";
            this.ewbtCobros.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtCobros.UseVisualStyleBackColor = true;
            // 
            // ewbtPredefinidos
            // 
            this.ewbtPredefinidos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtPredefinidos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtPredefinidos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtPredefinidos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtPredefinidos._Tooltip = "";
            this.ewbtPredefinidos.FlatAppearance.BorderSize = 0;
            this.ewbtPredefinidos.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtPredefinidos.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtPredefinidos.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtPredefinidos.Location = new System.Drawing.Point(252, 3);
            this.ewbtPredefinidos.Name = "ewbtPredefinidos";
            this.ewbtPredefinidos.Size = new System.Drawing.Size(55, 55);
            this.ewbtPredefinidos.TabIndex = 4;
            this.ewbtPredefinidos.Text = "Predef.";
            this.ewbtPredefinidos.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtPredefinidos.UseVisualStyleBackColor = true;
            // 
            // ewFlowLayoutPanelBotonCabecera
            // 
            this.ewFlowLayoutPanelBotonCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtVentas);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtCompras);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtCobros);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtPagos);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtPredefinidos);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtBusquedaImportes);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtExtracto);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtPrevisiones);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtDuplicar);
            this.ewFlowLayoutPanelBotonCabecera.Controls.Add(this.ewbtOpciones);
            this.ewFlowLayoutPanelBotonCabecera.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewFlowLayoutPanelBotonCabecera.Location = new System.Drawing.Point(177, 0);
            this.ewFlowLayoutPanelBotonCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanelBotonCabecera.Name = "ewFlowLayoutPanelBotonCabecera";
            this.ewFlowLayoutPanelBotonCabecera.Size = new System.Drawing.Size(523, 60);
            this.ewFlowLayoutPanelBotonCabecera.TabIndex = 5;
            // 
            // ewbtBusquedaImportes
            // 
            this.ewbtBusquedaImportes._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtBusquedaImportes._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtBusquedaImportes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtBusquedaImportes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtBusquedaImportes._Tooltip = "";
            this.ewbtBusquedaImportes.FlatAppearance.BorderSize = 0;
            this.ewbtBusquedaImportes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtBusquedaImportes.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtBusquedaImportes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtBusquedaImportes.Location = new System.Drawing.Point(313, 3);
            this.ewbtBusquedaImportes.Name = "ewbtBusquedaImportes";
            this.ewbtBusquedaImportes.Size = new System.Drawing.Size(60, 55);
            this.ewbtBusquedaImportes.TabIndex = 5;
            this.ewbtBusquedaImportes.Text = "Importes";
            this.ewbtBusquedaImportes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtBusquedaImportes.UseVisualStyleBackColor = true;
            // 
            // ewbtExtracto
            // 
            this.ewbtExtracto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtExtracto._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtExtracto._Tooltip = "";
            this.ewbtExtracto.FlatAppearance.BorderSize = 0;
            this.ewbtExtracto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtExtracto.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtExtracto.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtExtracto.Location = new System.Drawing.Point(379, 3);
            this.ewbtExtracto.Name = "ewbtExtracto";
            this.ewbtExtracto.Size = new System.Drawing.Size(58, 55);
            this.ewbtExtracto.TabIndex = 6;
            this.ewbtExtracto.Text = "Extracto";
            this.ewbtExtracto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtExtracto.UseVisualStyleBackColor = true;
            // 
            // ewbtPrevisiones
            // 
            this.ewbtPrevisiones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtPrevisiones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtPrevisiones._Tooltip = "";
            this.ewbtPrevisiones.FlatAppearance.BorderSize = 0;
            this.ewbtPrevisiones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtPrevisiones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtPrevisiones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtPrevisiones.Location = new System.Drawing.Point(443, 3);
            this.ewbtPrevisiones.Name = "ewbtPrevisiones";
            this.ewbtPrevisiones.Size = new System.Drawing.Size(58, 55);
            this.ewbtPrevisiones.TabIndex = 7;
            this.ewbtPrevisiones.Text = "Previs.";
            this.ewbtPrevisiones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtPrevisiones.UseVisualStyleBackColor = true;
            // 
            // ewbtDuplicar
            // 
            this.ewbtDuplicar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtDuplicar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtDuplicar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtDuplicar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtDuplicar._Tooltip = "";
            this.ewbtDuplicar.FlatAppearance.BorderSize = 0;
            this.ewbtDuplicar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtDuplicar.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtDuplicar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtDuplicar.Location = new System.Drawing.Point(3, 64);
            this.ewbtDuplicar.Name = "ewbtDuplicar";
            this.ewbtDuplicar.Size = new System.Drawing.Size(60, 55);
            this.ewbtDuplicar.TabIndex = 8;
            this.ewbtDuplicar.Text = "Duplicar";
            this.ewbtDuplicar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtDuplicar.UseVisualStyleBackColor = true;
            // 
            // ewbtOpciones
            // 
            this.ewbtOpciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewbtOpciones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtOpciones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtOpciones._Tooltip = "";
            this.ewbtOpciones.FlatAppearance.BorderSize = 0;
            this.ewbtOpciones.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbtOpciones.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ewbtOpciones.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.ewbtOpciones.Location = new System.Drawing.Point(69, 64);
            this.ewbtOpciones.Name = "ewbtOpciones";
            this.ewbtOpciones.Size = new System.Drawing.Size(66, 55);
            this.ewbtOpciones.TabIndex = 7;
            this.ewbtOpciones.Text = "Opciones";
            this.ewbtOpciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ewbtOpciones.UseVisualStyleBackColor = true;
            // 
            // ewlblOperacion
            // 
            this.ewlblOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblOperacion.AutoSize = true;
            this.ewlblOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblOperacion.Location = new System.Drawing.Point(6, 48);
            this.ewlblOperacion.Name = "ewlblOperacion";
            this.ewlblOperacion.Size = new System.Drawing.Size(72, 17);
            this.ewlblOperacion.TabIndex = 6;
            this.ewlblOperacion.Text = "&Operación:";
            // 
            // ewlblReferencia
            // 
            this.ewlblReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblReferencia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblReferencia.AutoSize = true;
            this.ewlblReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblReferencia.Location = new System.Drawing.Point(739, 45);
            this.ewlblReferencia.Name = "ewlblReferencia";
            this.ewlblReferencia.Size = new System.Drawing.Size(72, 17);
            this.ewlblReferencia.TabIndex = 4;
            this.ewlblReferencia.Text = "&Referencia:";
            this.ewlblReferencia.Visible = false;
            // 
            // ewtablelayoutpanelOperacion
            // 
            this.ewtablelayoutpanelOperacion.ColumnCount = 2;
            this.ewtablelayoutpanelOperacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelOperacion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanelOperacion.Controls.Add(this.txtOperacion, 0, 0);
            this.ewtablelayoutpanelOperacion.Controls.Add(this.ewbtReferenciaMod347i, 1, 0);
            this.ewtablelayoutpanelOperacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtablelayoutpanelOperacion.Location = new System.Drawing.Point(78, 43);
            this.ewtablelayoutpanelOperacion.Name = "ewtablelayoutpanelOperacion";
            this.ewtablelayoutpanelOperacion.RowCount = 1;
            this.ewtablelayoutpanelOperacion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelOperacion.Size = new System.Drawing.Size(301, 29);
            this.ewtablelayoutpanelOperacion.TabIndex = 7;
            // 
            // txtOperacion
            // 
            this.txtOperacion._Alto_Despleg_Combo = 106;
            this.txtOperacion._Ancho_Despleg_Combo = 400;
            this.txtOperacion._AnchoCombo = 0;
            this.txtOperacion._Autoload_Mante_FirstValue = false;
            this.txtOperacion._CaracterAncho = ' ';
            this.txtOperacion._Clave = "codigo";
            this.txtOperacion._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtOperacion._ColumnasMultiLine")));
            this.txtOperacion._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperacion._CrearManteSiCodigoNoExiste = true;
            this.txtOperacion._DesactivarRespuestasAutomaticas = false;
            this.txtOperacion._DescripcionError = "";
            this.txtOperacion._DescripcionOpcional = null;
            this.txtOperacion._EditMode = false;
            this.txtOperacion._EsOpcionalConfigUser = false;
            this.txtOperacion._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacion._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperacion._ListaTodosCodigos")));
            this.txtOperacion._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperacion._Mostrar_Mante = false;
            this.txtOperacion._Mostrar_Mensaje = true;
            this.txtOperacion._PermitirConfigUser = true;
            this.txtOperacion._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperacion._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtOperacion._UsuarioPermiteConfigUser = false;
            this.txtOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperacion.Location = new System.Drawing.Point(2, 2);
            this.txtOperacion.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperacion.Name = "txtOperacion";
            this.txtOperacion.Size = new System.Drawing.Size(267, 25);
            this.txtOperacion.TabIndex = 3;
            this.txtOperacion.TabStop = false;
            // 
            // ewbtReferenciaMod347i
            // 
            this.ewbtReferenciaMod347i._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtReferenciaMod347i._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtReferenciaMod347i._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtReferenciaMod347i._Tooltip = "";
            this.ewbtReferenciaMod347i.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbtReferenciaMod347i.Location = new System.Drawing.Point(272, 1);
            this.ewbtReferenciaMod347i.Margin = new System.Windows.Forms.Padding(1);
            this.ewbtReferenciaMod347i.Name = "ewbtReferenciaMod347i";
            this.ewbtReferenciaMod347i.Size = new System.Drawing.Size(26, 26);
            this.ewbtReferenciaMod347i.TabIndex = 4;
            this.ewbtReferenciaMod347i.UseVisualStyleBackColor = true;
            // 
            // ewlabelDocumento
            // 
            this.ewlabelDocumento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelDocumento.AutoSize = true;
            this.ewlabelDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDocumento.Location = new System.Drawing.Point(402, 48);
            this.ewlabelDocumento.Name = "ewlabelDocumento";
            this.ewlabelDocumento.Size = new System.Drawing.Size(78, 17);
            this.ewlabelDocumento.TabIndex = 8;
            this.ewlabelDocumento.Text = "&Documento:";
            // 
            // ewPanelTituloSecundarias
            // 
            this.ewPanelTituloSecundarias._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloSecundarias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSecundarias._Panel.Name = "_Panel";
            this.ewPanelTituloSecundarias._Panel.Size = new System.Drawing.Size(198, 25);
            this.ewPanelTituloSecundarias._Panel.TabIndex = 1;
            this.ewPanelTituloSecundarias._Titulo = "Niveles analíticos";
            this.ewPanelTituloSecundarias.AllowDrop = true;
            this.ewPanelTituloSecundarias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSecundarias.Location = new System.Drawing.Point(754, 8);
            this.ewPanelTituloSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSecundarias.Name = "ewPanelTituloSecundarias";
            this.ewPanelTituloSecundarias.Size = new System.Drawing.Size(198, 25);
            this.ewPanelTituloSecundarias.TabIndex = 93;
            this.ewPanelTituloSecundarias.TabStop = false;
            this.ewPanelTituloSecundarias.Visible = false;
            // 
            // lblEstadoSII
            // 
            this.lblEstadoSII._Documento = null;
            this.lblEstadoSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstadoSII.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEstadoSII.BackColor = System.Drawing.Color.Salmon;
            this.lblEstadoSII.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEstadoSII.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEstadoSII.Location = new System.Drawing.Point(805, 13);
            this.lblEstadoSII.Name = "lblEstadoSII";
            this.lblEstadoSII.Size = new System.Drawing.Size(186, 25);
            this.lblEstadoSII.TabIndex = 81;
            this.lblEstadoSII.Text = "Pendiente de envío AEAT";
            this.lblEstadoSII.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEstadoSII.Visible = false;
            // 
            // divisaDocumentos
            // 
            this.divisaDocumentos._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.divisaDocumentos._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.divisaDocumentos._Browser_Condicion = "";
            this.divisaDocumentos._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaDocumentos._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaDocumentos._DescripcionError = null;
            this.divisaDocumentos._DescripcionOpcional = "";
            this.divisaDocumentos._Divisa = "";
            this.divisaDocumentos._Documento = null;
            this.divisaDocumentos._EditMode = false;
            this.divisaDocumentos._EsOpcionalConfigUser = false;
            this.divisaDocumentos._Fecha = new System.DateTime(2024, 10, 11, 0, 0, 0, 0);
            this.divisaDocumentos._Mensaje_Info_Cambio = "";
            this.divisaDocumentos._PermitirConfigUser = false;
            this.divisaDocumentos._ReadOnly = false;
            this.divisaDocumentos._ReadOnlybtCotiza = false;
            this.divisaDocumentos._ReadOnlyoCmbDivisa = false;
            this.divisaDocumentos._ReadOnlyoNudCotiza = false;
            this.divisaDocumentos._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.divisaDocumentos._TooltipCambio = "";
            this.divisaDocumentos._UsuarioPermiteConfigUser = false;
            this.divisaDocumentos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisaDocumentos.Location = new System.Drawing.Point(237, 4);
            this.divisaDocumentos.Name = "divisaDocumentos";
            this.divisaDocumentos.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.divisaDocumentos.Size = new System.Drawing.Size(274, 31);
            this.divisaDocumentos.TabIndex = 82;
            // 
            // ewchkCuadrar
            // 
            this.ewchkCuadrar._DescripcionError = "";
            this.ewchkCuadrar._DescripcionOpcional = null;
            this.ewchkCuadrar._EditMode = false;
            this.ewchkCuadrar._EsOpcionalConfigUser = false;
            this.ewchkCuadrar._GuardarEnSettings = false;
            this.ewchkCuadrar._OpcionConfiguracion = "";
            this.ewchkCuadrar._PermitirConfigUser = true;
            this.ewchkCuadrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkCuadrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkCuadrar._UsuarioPermiteConfigUser = false;
            this.ewchkCuadrar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.ewchkCuadrar.AutoSize = true;
            this.ewchkCuadrar.Font = new System.Drawing.Font("Arial", 8.5F);
            this.ewchkCuadrar.Location = new System.Drawing.Point(8, 330);
            this.ewchkCuadrar.Name = "ewchkCuadrar";
            this.ewchkCuadrar.Size = new System.Drawing.Size(226, 19);
            this.ewchkCuadrar.TabIndex = 94;
            this.ewchkCuadrar.Text = "Conversión automática entre divisas";
            this.ewchkCuadrar.UseVisualStyleBackColor = true;
            this.ewchkCuadrar.Visible = false;
            // 
            // AsientoBloqueadoFacturas
            // 
            this.AsientoBloqueadoFacturas._Asiento = null;
            this.AsientoBloqueadoFacturas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.AsientoBloqueadoFacturas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.AsientoBloqueadoFacturas.BackColor = System.Drawing.Color.Salmon;
            this.AsientoBloqueadoFacturas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AsientoBloqueadoFacturas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.AsientoBloqueadoFacturas.ForeColor = System.Drawing.Color.White;
            this.AsientoBloqueadoFacturas.Location = new System.Drawing.Point(461, 13);
            this.AsientoBloqueadoFacturas.Name = "AsientoBloqueadoFacturas";
            this.AsientoBloqueadoFacturas.Size = new System.Drawing.Size(270, 25);
            this.AsientoBloqueadoFacturas.TabIndex = 95;
            this.AsientoBloqueadoFacturas.Text = "Asiento bloqueado con más de una factura";
            this.AsientoBloqueadoFacturas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.AsientoBloqueadoFacturas.Visible = false;
            // 
            // lblPredefinido
            // 
            this.lblPredefinido._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblPredefinido.AutoSize = true;
            this.lblPredefinido.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblPredefinido.Location = new System.Drawing.Point(0, 6);
            this.lblPredefinido.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblPredefinido.Name = "lblPredefinido";
            this.lblPredefinido.Padding = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.lblPredefinido.Size = new System.Drawing.Size(84, 17);
            this.lblPredefinido.TabIndex = 84;
            this.lblPredefinido.Text = "Predefinido:";
            // 
            // ewFlowPredefinidos
            // 
            this.ewFlowPredefinidos.Controls.Add(this.lblPredefinido);
            this.ewFlowPredefinidos.Controls.Add(this.txtAsientoPredefinido1);
            this.ewFlowPredefinidos.Location = new System.Drawing.Point(402, 9);
            this.ewFlowPredefinidos.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPredefinidos.Name = "ewFlowPredefinidos";
            this.ewFlowPredefinidos.Size = new System.Drawing.Size(333, 34);
            this.ewFlowPredefinidos.TabIndex = 4;
            // 
            // txtAsientoPredefinido1
            // 
            this.txtAsientoPredefinido1._Alto_Despleg_Combo = 106;
            this.txtAsientoPredefinido1._Ancho_Despleg_Combo = 197;
            this.txtAsientoPredefinido1._AnchoCombo = 0;
            this.txtAsientoPredefinido1._Autoload_Mante_FirstValue = false;
            this.txtAsientoPredefinido1._CaracterAncho = ' ';
            this.txtAsientoPredefinido1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAsientoPredefinido1._ColumnasMultiLine")));
            this.txtAsientoPredefinido1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAsientoPredefinido1._CrearManteSiCodigoNoExiste = true;
            this.txtAsientoPredefinido1._DesactivarRespuestasAutomaticas = false;
            this.txtAsientoPredefinido1._DescripcionError = "";
            this.txtAsientoPredefinido1._DescripcionOpcional = null;
            this.txtAsientoPredefinido1._EditMode = false;
            this.txtAsientoPredefinido1._Esconder_Label = true;
            this.txtAsientoPredefinido1._EsOpcionalConfigUser = false;
            this.txtAsientoPredefinido1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinido1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAsientoPredefinido1._ListaTodosCodigos")));
            this.txtAsientoPredefinido1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAsientoPredefinido1._Mostrar_Mensaje = true;
            this.txtAsientoPredefinido1._PermitirConfigUser = true;
            this.txtAsientoPredefinido1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAsientoPredefinido1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAsientoPredefinido1._UsuarioPermiteConfigUser = false;
            this.txtAsientoPredefinido1.AutoSize = true;
            this.txtAsientoPredefinido1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.txtAsientoPredefinido1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAsientoPredefinido1.Location = new System.Drawing.Point(84, 5);
            this.txtAsientoPredefinido1.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.txtAsientoPredefinido1.Name = "txtAsientoPredefinido1";
            this.txtAsientoPredefinido1.Size = new System.Drawing.Size(89, 25);
            this.txtAsientoPredefinido1.TabIndex = 1;
            // 
            // ewErrorToolTip1
            // 
            this.ewErrorToolTip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewErrorToolTip1.ForeColor = System.Drawing.Color.White;
            this.ewErrorToolTip1.OwnerDraw = true;
            // 
            // chkUltimaFecha
            // 
            this.chkUltimaFecha._DescripcionError = "";
            this.chkUltimaFecha._DescripcionOpcional = null;
            this.chkUltimaFecha._EditMode = false;
            this.chkUltimaFecha._EsOpcionalConfigUser = false;
            this.chkUltimaFecha._GuardarEnSettings = false;
            this.chkUltimaFecha._OpcionConfiguracion = "";
            this.chkUltimaFecha._PermitirConfigUser = true;
            this.chkUltimaFecha._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkUltimaFecha._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkUltimaFecha._UsuarioPermiteConfigUser = false;
            this.chkUltimaFecha.FlatAppearance.BorderSize = 0;
            this.chkUltimaFecha.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.chkUltimaFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkUltimaFecha.Location = new System.Drawing.Point(195, 20);
            this.chkUltimaFecha.Name = "chkUltimaFecha";
            this.chkUltimaFecha.Size = new System.Drawing.Size(15, 14);
            this.chkUltimaFecha.TabIndex = 0;
            this.chkUltimaFecha.TabStop = false;
            this.chkUltimaFecha.UseVisualStyleBackColor = true;
            this.chkUltimaFecha.CheckedChanged += new System.EventHandler(this.chkUltimaFecha_CheckedChanged);
            // 
            // btBrowAsientos1
            // 
            this.btBrowAsientos1._AbrirConTeclaF4 = true;
            this.btBrowAsientos1._CampoCondicionAutomatica = null;
            this.btBrowAsientos1._ColumnasMultiLine = null;
            this.btBrowAsientos1._GestionarValoresPreseleccionados = true;
            this.btBrowAsientos1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowAsientos1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowAsientos1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowAsientos1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowAsientos1._TeclaFuncion = brinoria.formul.TeclasFuncion.F4;
            this.btBrowAsientos1._Tooltip = "Buscar asiento";
            this.btBrowAsientos1.FlatAppearance.BorderSize = 0;
            this.btBrowAsientos1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowAsientos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowAsientos1.Image = ((System.Drawing.Image)(resources.GetObject("btBrowAsientos1.Image")));
            this.btBrowAsientos1.Location = new System.Drawing.Point(370, 12);
            this.btBrowAsientos1.Name = "btBrowAsientos1";
            this.btBrowAsientos1.NombreMantenimiento = "";
            this.btBrowAsientos1.Size = new System.Drawing.Size(27, 27);
            this.btBrowAsientos1.TabIndex = 96;
            this.btBrowAsientos1.TabStop = false;
            this.btBrowAsientos1.UseVisualStyleBackColor = true;
            this.btBrowAsientos1._Click_Before += new brinoria.botones.btBrowser._Click_Before_Handler(this.btBrowAsientos1__Click_Before);
            this.btBrowAsientos1._Click_After += new brinoria.botones.btBrowser._Click_After_Handler(this.btBrowAsientos1__Click_After);
            // 
            // buttonTelefonosCtaContable
            // 
            this.buttonTelefonosCtaContable._Documento = null;
            this.buttonTelefonosCtaContable._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.buttonTelefonosCtaContable._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.buttonTelefonosCtaContable._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.buttonTelefonosCtaContable._Tooltip = "";
            this.buttonTelefonosCtaContable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonTelefonosCtaContable.BackgroundImage")));
            this.buttonTelefonosCtaContable.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.buttonTelefonosCtaContable.CuentaContable = "";
            this.buttonTelefonosCtaContable.Enabled = false;
            this.buttonTelefonosCtaContable.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTelefonosCtaContable.Image = ((System.Drawing.Image)(resources.GetObject("buttonTelefonosCtaContable.Image")));
            this.buttonTelefonosCtaContable.Location = new System.Drawing.Point(497, 74);
            this.buttonTelefonosCtaContable.Name = "buttonTelefonosCtaContable";
            this.buttonTelefonosCtaContable.Size = new System.Drawing.Size(27, 27);
            this.buttonTelefonosCtaContable.TabIndex = 10;
            this.buttonTelefonosCtaContable.UseVisualStyleBackColor = true;
            // 
            // mensajeAsiento
            // 
            this.mensajeAsiento._Asiento = null;
            this.mensajeAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mensajeAsiento.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mensajeAsiento.Location = new System.Drawing.Point(740, 41);
            this.mensajeAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.mensajeAsiento.Name = "mensajeAsiento";
            this.mensajeAsiento.Size = new System.Drawing.Size(249, 28);
            this.mensajeAsiento.TabIndex = 97;
            // 
            // ucDocumentoAsociado
            // 
            this.ucDocumentoAsociado._DocumentoAsociado = "";
            this.ucDocumentoAsociado._Enabled = false;
            this.ucDocumentoAsociado._SoloVisualizar = false;
            this.ucDocumentoAsociado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucDocumentoAsociado.Location = new System.Drawing.Point(483, 41);
            this.ucDocumentoAsociado.Margin = new System.Windows.Forms.Padding(0);
            this.ucDocumentoAsociado.Name = "ucDocumentoAsociado";
            this.ucDocumentoAsociado.Size = new System.Drawing.Size(251, 31);
            this.ucDocumentoAsociado.TabIndex = 9;
            // 
            // txtNumero
            // 
            this.txtNumero._AplicarEstilos = false;
            this.txtNumero._Asiento = null;
            this.txtNumero._ReadOnly = false;
            this.txtNumero._SoloLectura = false;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumero.Location = new System.Drawing.Point(276, 13);
            this.txtNumero.Margin = new System.Windows.Forms.Padding(0);
            this.txtNumero.MinimumSize = new System.Drawing.Size(0, 25);
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(95, 25);
            this.txtNumero.TabIndex = 3;
            // 
            // txtReferenciaAsiento
            // 
            this.txtReferenciaAsiento._Asiento = null;
            this.txtReferenciaAsiento._Codigo = "";
            this.txtReferenciaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtReferenciaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferenciaAsiento.Location = new System.Drawing.Point(814, 43);
            this.txtReferenciaAsiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReferenciaAsiento.Name = "txtReferenciaAsiento";
            this.txtReferenciaAsiento.Size = new System.Drawing.Size(178, 25);
            this.txtReferenciaAsiento.TabIndex = 5;
            this.txtReferenciaAsiento.Visible = false;
            // 
            // gridSecundariasAsiento
            // 
            this.gridSecundariasAsiento._ReadOnly = false;
            this.gridSecundariasAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSecundariasAsiento.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSecundariasAsiento.Location = new System.Drawing.Point(541, 1);
            this.gridSecundariasAsiento.Name = "gridSecundariasAsiento";
            this.gridSecundariasAsiento.Size = new System.Drawing.Size(450, 354);
            this.gridSecundariasAsiento.TabIndex = 92;
            // 
            // frmAsientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1005, 682);
            this.MinimumSize = new System.Drawing.Size(1021, 720);
            this.Name = "frmAsientos";
            this.ShowIcon = false;
            this.Text = "Asientos contables";
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelLineasInterior.PerformLayout();
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelTotales.ResumeLayout(false);
            this.ewtablelayoutpanelTotales.ResumeLayout(false);
            this.ewtablelayoutpanelTotales.PerformLayout();
            this.ewpanelGridIva.ResumeLayout(false);
            this.ewFlowLayoutPanelBotonCabecera.ResumeLayout(false);
            this.ewtablelayoutpanelOperacion.ResumeLayout(false);
            this.ewPanelTituloSecundarias.ResumeLayout(false);
            this.ewFlowPredefinidos.ResumeLayout(false);
            this.ewFlowPredefinidos.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Controles
    }
}
