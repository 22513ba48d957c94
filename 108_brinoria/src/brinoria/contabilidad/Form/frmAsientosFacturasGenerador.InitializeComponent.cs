/*
 * Lays out the dialog that generates a journal entry from an invoice. It nests panels for the
 * invoice header, a VAT-type grid, footer discount and withholding fields, a counterpart grid, an
 * analytic-levels grid and option checkboxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.objetos;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.txtbox.UserControls;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using Newtonsoft.Json.Bson;
using brinoria.contabilidad.UserControls;
using System.Runtime.Remoting.Messaging;
using System.Linq.Expressions;

namespace brinoria.contabilidad.Form
{
    public partial class frmAsientosFacturasGenerador : FormDialog
    {        
        #region Windows Form Designer generated code

        /// <summary>
        /// Layout is suspended on each container before its children are set up and resumed at the
        /// end, so positions are computed once. Each SetChildIndex(…, 0) moves a control to the
        /// front, so the last call, ewchkGenerarPrevisiones, ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosFacturasGenerador));
            this.ewLblCliPro = new brinoria.objetos.ewlabel();
            this.ewPanelTituloDatosFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsocDatosFactura = new brinoria.objetos.ewpanel();
            this.ewFlowPanelDatosFactura = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelLinea1DatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFechaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblFechaAsiento = new brinoria.objetos.ewlabel();
            this.ewdateFechaAsiento = new brinoria.objetos.ewdateAsiento();
            this.ewpanelCliPro = new brinoria.objetos.ewpanel();
            this.txtCliPro = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelLinea2DatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFechaFactura = new brinoria.objetos.ewpanel();
            this.ewlblFechaFactura = new brinoria.objetos.ewlabel();
            this.ewdateFechaFactura = new brinoria.objetos.ewdatetime();
            this.ewpanelFactura = new brinoria.objetos.ewpanel();
            this.ewbtCifNomVarios = new brinoria.objetos.ewbutton();
            this.ewlblFactura = new brinoria.objetos.ewlabel();
            this.ewpanelDivisa = new brinoria.objetos.ewpanel();
            this.ewlblDivisa = new brinoria.objetos.ewlabel();
            this.divisaGenerador = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewpanelRecc = new brinoria.objetos.ewpanel();
            this.ewchkRecc = new brinoria.objetos.ewcheckbox();
            this.ewpanelLinea3DatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelTotalFactura = new brinoria.objetos.ewpanel();
            this.ewlblTotalFacTeorico = new brinoria.objetos.ewlabel();
            this.ewnumTotalFac = new brinoria.objetos.txtImporte();
            this.ewpanelReferencia = new brinoria.objetos.ewpanel();
            this.ewlblReferencia = new brinoria.objetos.ewlabel();
            this.txtReferencia = new brinoria.objetos.ewtextbox();
            this.ewpanelContrapartidaAsiento = new brinoria.objetos.ewpanel();
            this.ewlblContrapartidaAsiento = new brinoria.objetos.ewlabel();
            this.txtContrapartidaAsiento = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelLinea4DatosFactura = new brinoria.objetos.ewpanel();
            this.ewpanelFechaRegistro = new brinoria.objetos.ewpanel();
            this.ewllbFechaRegistro = new brinoria.objetos.ewlabel();
            this.ewdateFechaRegistro = new brinoria.objetos.ewdatetime();
            this.ewpanelDefiDebe = new brinoria.objetos.ewpanel();
            this.ewlblDefinDebe = new brinoria.objetos.ewlabel();
            this.ewtxtDefinDebe = new brinoria.objetos.ewtextbox();
            this.ewpanelDefiHaber = new brinoria.objetos.ewpanel();
            this.ewlblDefinHaber = new brinoria.objetos.ewlabel();
            this.ewtxtDefinHaber = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloTiposIva = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelAsocTiposIva = new brinoria.objetos.ewpanel();
            this.ewnumTotalAsiento = new brinoria.objetos.ewtextbox();
            this.ewlblTotalFacturaCalculado = new brinoria.objetos.ewlabel();
            this.mtgTiposIva = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloDatosPie = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloContrapartidas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsocContrapartidas = new brinoria.objetos.ewpanel();
            this.ewlblTotalContrapartidas = new brinoria.objetos.ewlabel();
            this.ewnumTotalContrapartidas = new brinoria.objetos.ewtextbox();
            this.mtgContrapartidas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewPanelTituloSecundarias = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelAsocSecund = new brinoria.objetos.ewpanel();
            this.gridSecundariasAsientoGen = new brinoria.contabilidad.UserControls.gridSecundariasAsiento();
            this.ewchkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.ewchkContabilizarCobroPago = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloTipoBorrado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.cmdGenerar = new brinoria.objetos.ewbutton();
            this.ewRdbRetenBase = new brinoria.objetos.ewradiobutton();
            this.ewRdbRetenFra = new brinoria.objetos.ewradiobutton();
            this.ewpanelRetencion = new brinoria.objetos.ewpanel();
            this.ewchkReten = new brinoria.objetos.ewcheckbox();
            this.ewRdbRetenSobreBase = new brinoria.objetos.ewradiobutton();
            this.ewRdbRetenSobreFra = new brinoria.objetos.ewradiobutton();
            this.ewnumPrcReten = new brinoria.objetos.ewnumericupdown();
            this.ewlblPrcReten = new brinoria.objetos.ewlabel();
            this.ewnumTotalReten = new brinoria.objetos.ewtextbox();
            this.ewpanelDtoPP = new brinoria.objetos.ewpanel();
            this.ewLblDtoPp = new brinoria.objetos.ewlabel();
            this.ewnumPrcDtoPP = new brinoria.objetos.ewnumericupdown();
            this.ewLblPrcPP = new brinoria.objetos.ewlabel();
            this.ewnumTotalDtoPP = new brinoria.objetos.ewtextbox();
            this.ewpanelLineaDatosPie = new brinoria.objetos.ewpanel();
            this.ewchkGenerarPrevisiones = new brinoria.objetos.ewcheckbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosFactura.SuspendLayout();
            this.ewpanelAsocDatosFactura.SuspendLayout();
            this.ewFlowPanelDatosFactura.SuspendLayout();
            this.ewpanelLinea1DatosFactura.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelCliPro.SuspendLayout();
            this.ewpanelLinea2DatosFactura.SuspendLayout();
            this.ewpanelFechaFactura.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            this.ewpanelDivisa.SuspendLayout();
            this.ewpanelRecc.SuspendLayout();
            this.ewpanelLinea3DatosFactura.SuspendLayout();
            this.ewpanelTotalFactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTotalFac)).BeginInit();
            this.ewpanelReferencia.SuspendLayout();
            this.ewpanelContrapartidaAsiento.SuspendLayout();
            this.ewpanelLinea4DatosFactura.SuspendLayout();
            this.ewpanelFechaRegistro.SuspendLayout();
            this.ewpanelDefiDebe.SuspendLayout();
            this.ewpanelDefiHaber.SuspendLayout();
            this.ewPanelTituloTiposIva.SuspendLayout();
            this.ewPanelAsocTiposIva.SuspendLayout();
            this.ewPanelTituloDatosPie.SuspendLayout();
            this.ewPanelTituloContrapartidas.SuspendLayout();
            this.ewpanelAsocContrapartidas.SuspendLayout();
            this.ewPanelTituloSecundarias.SuspendLayout();
            this.ewpanelAsocSecund.SuspendLayout();
            this.ewPanelTituloTipoBorrado.SuspendLayout();
            this.ewpanelRetencion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcReten)).BeginInit();
            this.ewpanelDtoPP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcDtoPP)).BeginInit();
            this.ewpanelLineaDatosPie.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1._Tooltip = "Abandonar generación de asiento contable";
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(879, 680);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1._Tooltip = "Abandonar pantalla";
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(879, 680);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 6;
            this.btSalir1.Text = "  &Salir";
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1._Tooltip = "Generar asiento contable";
            this.btDocAceptar1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(753, 680);
            this.btDocAceptar1.Text = "&Generar";
            // 
            // ewLblCliPro
            // 
            this.ewLblCliPro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCliPro.AutoSize = true;
            this.ewLblCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCliPro.Location = new System.Drawing.Point(11, 9);
            this.ewLblCliPro.Name = "ewLblCliPro";
            this.ewLblCliPro.Size = new System.Drawing.Size(56, 17);
            this.ewLblCliPro.TabIndex = 52;
            this.ewLblCliPro.Text = "Cli/Prov:";
            // 
            // ewPanelTituloDatosFactura
            // 
            // 
            // ewPanelTituloDatosFactura._Panel
            // 
            this.ewPanelTituloDatosFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosFactura._Panel.Name = "_Panel";
            this.ewPanelTituloDatosFactura._Panel.Size = new System.Drawing.Size(1007, 65535);
            this.ewPanelTituloDatosFactura._Panel.TabIndex = 1;
            this.ewPanelTituloDatosFactura._Titulo = "Datos factura";
            this.ewPanelTituloDatosFactura.AllowDrop = true;
            this.ewPanelTituloDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosFactura.Location = new System.Drawing.Point(5, 0);
            this.ewPanelTituloDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosFactura.Name = "ewPanelTituloDatosFactura";
            this.ewPanelTituloDatosFactura.Size = new System.Drawing.Size(1002, 25);
            this.ewPanelTituloDatosFactura.TabIndex = 42;
            this.ewPanelTituloDatosFactura.TabStop = false;
            // 
            // ewpanelAsocDatosFactura
            // 
            this.ewpanelAsocDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAsocDatosFactura.Controls.Add(this.ewFlowPanelDatosFactura);
            this.ewpanelAsocDatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAsocDatosFactura.Location = new System.Drawing.Point(0, 25);
            this.ewpanelAsocDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAsocDatosFactura.Name = "ewpanelAsocDatosFactura";
            this.ewpanelAsocDatosFactura.Size = new System.Drawing.Size(1007, 144);
            this.ewpanelAsocDatosFactura.TabIndex = 43;
            this.ewpanelAsocDatosFactura.TabStop = true;
            // 
            // ewFlowPanelDatosFactura
            // 
            this.ewFlowPanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewFlowPanelDatosFactura.Controls.Add(this.ewpanelLinea1DatosFactura);
            this.ewFlowPanelDatosFactura.Controls.Add(this.ewpanelLinea2DatosFactura);
            this.ewFlowPanelDatosFactura.Controls.Add(this.ewpanelLinea3DatosFactura);
            this.ewFlowPanelDatosFactura.Controls.Add(this.ewpanelLinea4DatosFactura);
            this.ewFlowPanelDatosFactura.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelDatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowPanelDatosFactura.Name = "ewFlowPanelDatosFactura";
            this.ewFlowPanelDatosFactura.Size = new System.Drawing.Size(1007, 144);
            this.ewFlowPanelDatosFactura.TabIndex = 44;
            // 
            // ewpanelLinea1DatosFactura
            // 
            this.ewpanelLinea1DatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLinea1DatosFactura.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelLinea1DatosFactura.Controls.Add(this.ewpanelCliPro);
            this.ewpanelLinea1DatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinea1DatosFactura.Location = new System.Drawing.Point(0, 0);
            this.ewpanelLinea1DatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLinea1DatosFactura.Name = "ewpanelLinea1DatosFactura";
            this.ewpanelLinea1DatosFactura.Size = new System.Drawing.Size(997, 35);
            this.ewpanelLinea1DatosFactura.TabIndex = 0;
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFechaAsiento);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaAsiento);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(5, 0);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(245, 35);
            this.ewpanelFechaAsiento.TabIndex = 0;
            // 
            // ewlblFechaAsiento
            // 
            this.ewlblFechaAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaAsiento.AutoSize = true;
            this.ewlblFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaAsiento.Location = new System.Drawing.Point(7, 9);
            this.ewlblFechaAsiento.Name = "ewlblFechaAsiento";
            this.ewlblFechaAsiento.Size = new System.Drawing.Size(90, 17);
            this.ewlblFechaAsiento.TabIndex = 13;
            this.ewlblFechaAsiento.Text = "Fecha asiento:";
            // 
            // ewdateFechaAsiento
            // 
            this.ewdateFechaAsiento._ErrorValidation = false;
            this.ewdateFechaAsiento._FechaFinIntervalo = new System.DateTime(0L);
            this.ewdateFechaAsiento._FechaIniIntervalo = new System.DateTime(0L);
            this.ewdateFechaAsiento._Intervalo_Ejercicio = false;
            this.ewdateFechaAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaAsiento.Location = new System.Drawing.Point(114, 6);
            this.ewdateFechaAsiento.Name = "ewdateFechaAsiento";
            this.ewdateFechaAsiento.Size = new System.Drawing.Size(116, 24);
            this.ewdateFechaAsiento.TabIndex = 0;
            // 
            // ewpanelCliPro
            // 
            this.ewpanelCliPro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCliPro.Controls.Add(this.ewLblCliPro);
            this.ewpanelCliPro.Controls.Add(this.txtCliPro);
            this.ewpanelCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCliPro.Location = new System.Drawing.Point(249, 0);
            this.ewpanelCliPro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCliPro.Name = "ewpanelCliPro";
            this.ewpanelCliPro.Size = new System.Drawing.Size(745, 35);
            this.ewpanelCliPro.TabIndex = 1;
            // 
            // txtCliPro
            // 
            this.txtCliPro._Alto_Despleg_Combo = 106;
            this.txtCliPro._Ancho_Despleg_Combo = 197;
            this.txtCliPro._AnchoCombo = 0;
            this.txtCliPro._Autoload_Mante_FirstValue = false;
            this.txtCliPro._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCliPro._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCliPro._CaracterAncho = ' ';
            this.txtCliPro._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCliPro._ColumnasMultiLine")));
            this.txtCliPro._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliPro._CrearManteSiCodigoNoExiste = true;
            this.txtCliPro._DescripcionError = "";
            this.txtCliPro._DescripcionOpcional = null;
            this.txtCliPro._EditMode = false;
            this.txtCliPro._EsOpcionalConfigUser = false;
            this.txtCliPro._Expandir = true;
            this.txtCliPro._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliPro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliPro._ListaTodosCodigos")));
            this.txtCliPro._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliPro._Mostrar_Mensaje = true;
            this.txtCliPro._MostrarCif = false;
            this.txtCliPro._PermitirConfigUser = true;
            this.txtCliPro._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliPro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliPro._UsuarioPermiteConfigUser = false;
            this.txtCliPro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCliPro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliPro.Location = new System.Drawing.Point(86, 5);
            this.txtCliPro.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliPro.Name = "txtCliPro";
            this.txtCliPro.Size = new System.Drawing.Size(641, 25);
            this.txtCliPro.TabIndex = 51;
            // 
            // ewpanelLinea2DatosFactura
            // 
            this.ewpanelLinea2DatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLinea2DatosFactura.Controls.Add(this.ewpanelFechaFactura);
            this.ewpanelLinea2DatosFactura.Controls.Add(this.ewpanelFactura);
            this.ewpanelLinea2DatosFactura.Controls.Add(this.ewpanelDivisa);
            this.ewpanelLinea2DatosFactura.Controls.Add(this.ewpanelRecc);
            this.ewpanelLinea2DatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinea2DatosFactura.Location = new System.Drawing.Point(0, 35);
            this.ewpanelLinea2DatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLinea2DatosFactura.Name = "ewpanelLinea2DatosFactura";
            this.ewpanelLinea2DatosFactura.Size = new System.Drawing.Size(1005, 35);
            this.ewpanelLinea2DatosFactura.TabIndex = 1;
            // 
            // ewpanelFechaFactura
            // 
            this.ewpanelFechaFactura.Controls.Add(this.ewlblFechaFactura);
            this.ewpanelFechaFactura.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaFactura.Location = new System.Drawing.Point(5, 0);
            this.ewpanelFechaFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaFactura.Name = "ewpanelFechaFactura";
            this.ewpanelFechaFactura.Size = new System.Drawing.Size(245, 35);
            this.ewpanelFechaFactura.TabIndex = 0;
            // 
            // ewlblFechaFactura
            // 
            this.ewlblFechaFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFechaFactura.AutoSize = true;
            this.ewlblFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFechaFactura.Location = new System.Drawing.Point(7, 9);
            this.ewlblFechaFactura.Name = "ewlblFechaFactura";
            this.ewlblFechaFactura.Size = new System.Drawing.Size(88, 17);
            this.ewlblFechaFactura.TabIndex = 0;
            this.ewlblFechaFactura.Text = "Fecha factura:";
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(114, 5);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(116, 24);
            this.ewdateFechaFactura.TabIndex = 1;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewbtCifNomVarios);
            this.ewpanelFactura.Controls.Add(this.ewlblFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(249, 0);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(265, 35);
            this.ewpanelFactura.TabIndex = 1;
            // 
            // ewbtCifNomVarios
            // 
            this.ewbtCifNomVarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtCifNomVarios._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtCifNomVarios._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtCifNomVarios._Tooltip = "Modificar el nombre y el CIF de la factura";
            this.ewbtCifNomVarios.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtCifNomVarios.Location = new System.Drawing.Point(236, 4);
            this.ewbtCifNomVarios.Name = "ewbtCifNomVarios";
            this.ewbtCifNomVarios.Size = new System.Drawing.Size(25, 27);
            this.ewbtCifNomVarios.TabIndex = 53;
            this.ewbtCifNomVarios.TabStop = false;
            this.ewbtCifNomVarios.UseVisualStyleBackColor = true;
            this.ewbtCifNomVarios.Click += new System.EventHandler(this.ewbtCifNomVarios_Click);
            // 
            // ewlblFactura
            // 
            this.ewlblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFactura.AutoSize = true;
            this.ewlblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFactura.Location = new System.Drawing.Point(11, 9);
            this.ewlblFactura.Name = "ewlblFactura";
            this.ewlblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlblFactura.TabIndex = 0;
            this.ewlblFactura.Text = "Factura:";
            // 
            // ewpanelDivisa
            // 
            this.ewpanelDivisa.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelDivisa.Controls.Add(this.ewlblDivisa);
            this.ewpanelDivisa.Controls.Add(this.divisaGenerador);
            this.ewpanelDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDivisa.Location = new System.Drawing.Point(514, 0);
            this.ewpanelDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDivisa.Name = "ewpanelDivisa";
            this.ewpanelDivisa.Size = new System.Drawing.Size(396, 35);
            this.ewpanelDivisa.TabIndex = 2;
            // 
            // ewlblDivisa
            // 
            this.ewlblDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDivisa.AutoSize = true;
            this.ewlblDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDivisa.Location = new System.Drawing.Point(48, 9);
            this.ewlblDivisa.Name = "ewlblDivisa";
            this.ewlblDivisa.Size = new System.Drawing.Size(45, 17);
            this.ewlblDivisa.TabIndex = 42;
            this.ewlblDivisa.Text = "Divisa:";
            // 
            // divisaGenerador
            // 
            this.divisaGenerador._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.divisaGenerador._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.divisaGenerador._Browser_Condicion = "";
            this.divisaGenerador._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaGenerador._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.divisaGenerador._DescripcionError = null;
            this.divisaGenerador._DescripcionOpcional = "";
            this.divisaGenerador._Divisa = "";
            this.divisaGenerador._Documento = null;
            this.divisaGenerador._EditMode = false;
            this.divisaGenerador._EsOpcionalConfigUser = false;
            this.divisaGenerador._Fecha = new System.DateTime(2023, 3, 30, 0, 0, 0, 0);
            this.divisaGenerador._Mensaje_Info_Cambio = "";
            this.divisaGenerador._PermitirConfigUser = false;
            this.divisaGenerador._ReadOnly = false;
            this.divisaGenerador._ReadOnlybtCotiza = false;
            this.divisaGenerador._ReadOnlyoCmbDivisa = false;
            this.divisaGenerador._ReadOnlyoNudCotiza = true;
            this.divisaGenerador._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.divisaGenerador._TooltipCambio = "";
            this.divisaGenerador._UsuarioPermiteConfigUser = false;
            this.divisaGenerador.Enabled = false;
            this.divisaGenerador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.divisaGenerador.Location = new System.Drawing.Point(121, 2);
            this.divisaGenerador.Name = "divisaGenerador";
            this.divisaGenerador.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.divisaGenerador.Size = new System.Drawing.Size(276, 31);
            this.divisaGenerador.TabIndex = 3;
            this.divisaGenerador.TabStop = false;
            // 
            // ewpanelRecc
            // 
            this.ewpanelRecc.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRecc.Controls.Add(this.ewchkRecc);
            this.ewpanelRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRecc.Location = new System.Drawing.Point(910, 0);
            this.ewpanelRecc.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecc.Name = "ewpanelRecc";
            this.ewpanelRecc.Size = new System.Drawing.Size(94, 35);
            this.ewpanelRecc.TabIndex = 4;
            // 
            // ewchkRecc
            // 
            this.ewchkRecc._DescripcionError = "";
            this.ewchkRecc._DescripcionOpcional = null;
            this.ewchkRecc._EditMode = false;
            this.ewchkRecc._EsOpcionalConfigUser = false;
            this.ewchkRecc._GuardarEnSettings = false;
            this.ewchkRecc._OpcionConfiguracion = "";
            this.ewchkRecc._PermitirConfigUser = true;
            this.ewchkRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkRecc._UsuarioPermiteConfigUser = false;
            this.ewchkRecc.Enabled = false;
            this.ewchkRecc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkRecc.Location = new System.Drawing.Point(8, 7);
            this.ewchkRecc.Margin = new System.Windows.Forms.Padding(0);
            this.ewchkRecc.Name = "ewchkRecc";
            this.ewchkRecc.Size = new System.Drawing.Size(58, 21);
            this.ewchkRecc.TabIndex = 4;
            this.ewchkRecc.TabStop = false;
            this.ewchkRecc.Text = "RECC";
            this.ewchkRecc.UseVisualStyleBackColor = true;
            // 
            // ewpanelLinea3DatosFactura
            // 
            this.ewpanelLinea3DatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLinea3DatosFactura.Controls.Add(this.ewpanelTotalFactura);
            this.ewpanelLinea3DatosFactura.Controls.Add(this.ewpanelReferencia);
            this.ewpanelLinea3DatosFactura.Controls.Add(this.ewpanelContrapartidaAsiento);
            this.ewpanelLinea3DatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinea3DatosFactura.Location = new System.Drawing.Point(0, 70);
            this.ewpanelLinea3DatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLinea3DatosFactura.Name = "ewpanelLinea3DatosFactura";
            this.ewpanelLinea3DatosFactura.Size = new System.Drawing.Size(1003, 35);
            this.ewpanelLinea3DatosFactura.TabIndex = 3;
            // 
            // ewpanelTotalFactura
            // 
            this.ewpanelTotalFactura.Controls.Add(this.ewlblTotalFacTeorico);
            this.ewpanelTotalFactura.Controls.Add(this.ewnumTotalFac);
            this.ewpanelTotalFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotalFactura.Location = new System.Drawing.Point(5, 0);
            this.ewpanelTotalFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTotalFactura.Name = "ewpanelTotalFactura";
            this.ewpanelTotalFactura.Size = new System.Drawing.Size(245, 35);
            this.ewpanelTotalFactura.TabIndex = 2;
            // 
            // ewlblTotalFacTeorico
            // 
            this.ewlblTotalFacTeorico._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalFacTeorico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewlblTotalFacTeorico.Location = new System.Drawing.Point(7, 9);
            this.ewlblTotalFacTeorico.Name = "ewlblTotalFacTeorico";
            this.ewlblTotalFacTeorico.Size = new System.Drawing.Size(100, 21);
            this.ewlblTotalFacTeorico.TabIndex = 52;
            this.ewlblTotalFacTeorico.Text = "Total factura:";
            // 
            // ewnumTotalFac
            // 
            this.ewnumTotalFac._DescripcionError = "";
            this.ewnumTotalFac._DescripcionOpcional = null;
            this.ewnumTotalFac._Divisa = "";
            this.ewnumTotalFac._EditMode = false;
            this.ewnumTotalFac._ErrorValidation = false;
            this.ewnumTotalFac._EsOpcionalConfigUser = false;
            this.ewnumTotalFac._PermitirConfigUser = true;
            this.ewnumTotalFac._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumTotalFac._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTotalFac._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumTotalFac._ReadOnly = false;
            this.ewnumTotalFac._SelectOnEntry = false;
            this.ewnumTotalFac._Tooltip = "";
            this.ewnumTotalFac._UsuarioPermiteConfigUser = false;
            this.ewnumTotalFac.BackColor = System.Drawing.SystemColors.Window;
            this.ewnumTotalFac.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumTotalFac.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewnumTotalFac.Location = new System.Drawing.Point(114, 5);
            this.ewnumTotalFac.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumTotalFac.Name = "ewnumTotalFac";
            this.ewnumTotalFac.Size = new System.Drawing.Size(116, 25);
            this.ewnumTotalFac.TabIndex = 53;
            this.ewnumTotalFac.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumTotalFac.ThousandsSeparator = true;
            this.ewnumTotalFac.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelReferencia
            // 
            this.ewpanelReferencia.Controls.Add(this.ewlblReferencia);
            this.ewpanelReferencia.Controls.Add(this.txtReferencia);
            this.ewpanelReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelReferencia.Location = new System.Drawing.Point(249, 1);
            this.ewpanelReferencia.Name = "ewpanelReferencia";
            this.ewpanelReferencia.Size = new System.Drawing.Size(265, 32);
            this.ewpanelReferencia.TabIndex = 3;
            // 
            // ewlblReferencia
            // 
            this.ewlblReferencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblReferencia.AutoSize = true;
            this.ewlblReferencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblReferencia.Location = new System.Drawing.Point(11, 9);
            this.ewlblReferencia.Name = "ewlblReferencia";
            this.ewlblReferencia.Size = new System.Drawing.Size(72, 17);
            this.ewlblReferencia.TabIndex = 6;
            this.ewlblReferencia.Text = "Referencia:";
            // 
            // txtReferencia
            // 
            this.txtReferencia._CanChangeStyle = false;
            this.txtReferencia._DescripcionError = "";
            this.txtReferencia._DescripcionOpcional = null;
            this.txtReferencia._EditMode = false;
            this.txtReferencia._ErrorValidation = false;
            this.txtReferencia._EsOpcionalConfigUser = false;
            this.txtReferencia._NoMostrarTecladoTactil = false;
            this.txtReferencia._PasswordChar = '\0';
            this.txtReferencia._PermitirConfigUser = true;
            this.txtReferencia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtReferencia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtReferencia._SoloNumeros = false;
            this.txtReferencia._Tactil_Teclat_Numeric = false;
            this.txtReferencia._Tooltip = "";
            this.txtReferencia._UsuarioPermiteConfigUser = false;
            this.txtReferencia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferencia.Location = new System.Drawing.Point(86, 4);
            this.txtReferencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtReferencia.MaxLength = 25;
            this.txtReferencia.Name = "txtReferencia";
            this.txtReferencia.Size = new System.Drawing.Size(176, 25);
            this.txtReferencia.TabIndex = 7;
            // 
            // ewpanelContrapartidaAsiento
            // 
            this.ewpanelContrapartidaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelContrapartidaAsiento.Controls.Add(this.ewlblContrapartidaAsiento);
            this.ewpanelContrapartidaAsiento.Controls.Add(this.txtContrapartidaAsiento);
            this.ewpanelContrapartidaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelContrapartidaAsiento.Location = new System.Drawing.Point(514, 1);
            this.ewpanelContrapartidaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelContrapartidaAsiento.Name = "ewpanelContrapartidaAsiento";
            this.ewpanelContrapartidaAsiento.Size = new System.Drawing.Size(485, 32);
            this.ewpanelContrapartidaAsiento.TabIndex = 4;
            this.ewpanelContrapartidaAsiento.Visible = false;
            // 
            // ewlblContrapartidaAsiento
            // 
            this.ewlblContrapartidaAsiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblContrapartidaAsiento.AutoSize = true;
            this.ewlblContrapartidaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblContrapartidaAsiento.Location = new System.Drawing.Point(12, 9);
            this.ewlblContrapartidaAsiento.Name = "ewlblContrapartidaAsiento";
            this.ewlblContrapartidaAsiento.Size = new System.Drawing.Size(65, 17);
            this.ewlblContrapartidaAsiento.TabIndex = 52;
            this.ewlblContrapartidaAsiento.Text = "C.Asiento:";
            // 
            // txtContrapartidaAsiento
            // 
            this.txtContrapartidaAsiento._Alto_Despleg_Combo = 106;
            this.txtContrapartidaAsiento._Ancho_Despleg_Combo = 197;
            this.txtContrapartidaAsiento._AnchoCombo = 0;
            this.txtContrapartidaAsiento._Autoload_Mante_FirstValue = false;
            this.txtContrapartidaAsiento._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtContrapartidaAsiento._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtContrapartidaAsiento._CaracterAncho = ' ';
            this.txtContrapartidaAsiento._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtContrapartidaAsiento._ColumnasMultiLine")));
            this.txtContrapartidaAsiento._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtContrapartidaAsiento._CrearManteSiCodigoNoExiste = true;
            this.txtContrapartidaAsiento._DescripcionError = "";
            this.txtContrapartidaAsiento._DescripcionOpcional = null;
            this.txtContrapartidaAsiento._EditMode = false;
            this.txtContrapartidaAsiento._EsOpcionalConfigUser = false;
            this.txtContrapartidaAsiento._Expandir = true;
            this.txtContrapartidaAsiento._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaAsiento._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtContrapartidaAsiento._ListaTodosCodigos")));
            this.txtContrapartidaAsiento._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtContrapartidaAsiento._Mostrar_Mensaje = true;
            this.txtContrapartidaAsiento._MostrarCif = false;
            this.txtContrapartidaAsiento._PermitirConfigUser = true;
            this.txtContrapartidaAsiento._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtContrapartidaAsiento._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtContrapartidaAsiento._UsuarioPermiteConfigUser = false;
            this.txtContrapartidaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContrapartidaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtContrapartidaAsiento.Location = new System.Drawing.Point(78, 4);
            this.txtContrapartidaAsiento.Margin = new System.Windows.Forms.Padding(2);
            this.txtContrapartidaAsiento.Name = "txtContrapartidaAsiento";
            this.txtContrapartidaAsiento.Size = new System.Drawing.Size(405, 25);
            this.txtContrapartidaAsiento.TabIndex = 51;
            this.txtContrapartidaAsiento.TabStop = false;
            // 
            // ewpanelLinea4DatosFactura
            // 
            this.ewpanelLinea4DatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLinea4DatosFactura.AutoSize = true;
            this.ewpanelLinea4DatosFactura.Controls.Add(this.ewpanelFechaRegistro);
            this.ewpanelLinea4DatosFactura.Controls.Add(this.ewpanelDefiDebe);
            this.ewpanelLinea4DatosFactura.Controls.Add(this.ewpanelDefiHaber);
            this.ewpanelLinea4DatosFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLinea4DatosFactura.Location = new System.Drawing.Point(0, 105);
            this.ewpanelLinea4DatosFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLinea4DatosFactura.Name = "ewpanelLinea4DatosFactura";
            this.ewpanelLinea4DatosFactura.Size = new System.Drawing.Size(1003, 35);
            this.ewpanelLinea4DatosFactura.TabIndex = 2;
            // 
            // ewpanelFechaRegistro
            // 
            this.ewpanelFechaRegistro.Controls.Add(this.ewllbFechaRegistro);
            this.ewpanelFechaRegistro.Controls.Add(this.ewdateFechaRegistro);
            this.ewpanelFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaRegistro.Location = new System.Drawing.Point(5, 0);
            this.ewpanelFechaRegistro.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaRegistro.Name = "ewpanelFechaRegistro";
            this.ewpanelFechaRegistro.Size = new System.Drawing.Size(245, 35);
            this.ewpanelFechaRegistro.TabIndex = 0;
            // 
            // ewllbFechaRegistro
            // 
            this.ewllbFechaRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbFechaRegistro.AutoSize = true;
            this.ewllbFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbFechaRegistro.Location = new System.Drawing.Point(7, 9);
            this.ewllbFechaRegistro.Name = "ewllbFechaRegistro";
            this.ewllbFechaRegistro.Size = new System.Drawing.Size(94, 17);
            this.ewllbFechaRegistro.TabIndex = 2;
            this.ewllbFechaRegistro.Text = "Fecha registro:";
            // 
            // ewdateFechaRegistro
            // 
            this.ewdateFechaRegistro._ErrorValidation = false;
            this.ewdateFechaRegistro.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaRegistro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaRegistro.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaRegistro.Location = new System.Drawing.Point(114, 5);
            this.ewdateFechaRegistro.Name = "ewdateFechaRegistro";
            this.ewdateFechaRegistro.Size = new System.Drawing.Size(116, 24);
            this.ewdateFechaRegistro.TabIndex = 3;
            this.ewdateFechaRegistro.TabStop = false;
            // 
            // ewpanelDefiDebe
            // 
            this.ewpanelDefiDebe.Controls.Add(this.ewlblDefinDebe);
            this.ewpanelDefiDebe.Controls.Add(this.ewtxtDefinDebe);
            this.ewpanelDefiDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDefiDebe.Location = new System.Drawing.Point(249, 0);
            this.ewpanelDefiDebe.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDefiDebe.Name = "ewpanelDefiDebe";
            this.ewpanelDefiDebe.Size = new System.Drawing.Size(372, 35);
            this.ewpanelDefiDebe.TabIndex = 1;
            // 
            // ewlblDefinDebe
            // 
            this.ewlblDefinDebe._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDefinDebe.AutoSize = true;
            this.ewlblDefinDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDefinDebe.Location = new System.Drawing.Point(11, 10);
            this.ewlblDefinDebe.Name = "ewlblDefinDebe";
            this.ewlblDefinDebe.Size = new System.Drawing.Size(102, 17);
            this.ewlblDefinDebe.TabIndex = 33;
            this.ewlblDefinDebe.Text = "Concepto debe:";
            // 
            // ewtxtDefinDebe
            // 
            this.ewtxtDefinDebe._CanChangeStyle = false;
            this.ewtxtDefinDebe._DescripcionError = "";
            this.ewtxtDefinDebe._DescripcionOpcional = null;
            this.ewtxtDefinDebe._EditMode = false;
            this.ewtxtDefinDebe._ErrorValidation = false;
            this.ewtxtDefinDebe._EsOpcionalConfigUser = false;
            this.ewtxtDefinDebe._NoMostrarTecladoTactil = false;
            this.ewtxtDefinDebe._PasswordChar = '\0';
            this.ewtxtDefinDebe._PermitirConfigUser = true;
            this.ewtxtDefinDebe._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtDefinDebe._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDefinDebe._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtDefinDebe._SoloNumeros = false;
            this.ewtxtDefinDebe._Tactil_Teclat_Numeric = false;
            this.ewtxtDefinDebe._Tooltip = "";
            this.ewtxtDefinDebe._UsuarioPermiteConfigUser = false;
            this.ewtxtDefinDebe.Enabled = false;
            this.ewtxtDefinDebe.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDefinDebe.Location = new System.Drawing.Point(117, 6);
            this.ewtxtDefinDebe.MaxLength = 50;
            this.ewtxtDefinDebe.Name = "ewtxtDefinDebe";
            this.ewtxtDefinDebe.Size = new System.Drawing.Size(250, 24);
            this.ewtxtDefinDebe.TabIndex = 100;
            this.ewtxtDefinDebe.TabStop = false;
            // 
            // ewpanelDefiHaber
            // 
            this.ewpanelDefiHaber.Controls.Add(this.ewlblDefinHaber);
            this.ewpanelDefiHaber.Controls.Add(this.ewtxtDefinHaber);
            this.ewpanelDefiHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDefiHaber.Location = new System.Drawing.Point(621, 0);
            this.ewpanelDefiHaber.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDefiHaber.Name = "ewpanelDefiHaber";
            this.ewpanelDefiHaber.Size = new System.Drawing.Size(382, 35);
            this.ewpanelDefiHaber.TabIndex = 2;
            // 
            // ewlblDefinHaber
            // 
            this.ewlblDefinHaber._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblDefinHaber.AutoSize = true;
            this.ewlblDefinHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblDefinHaber.Location = new System.Drawing.Point(17, 10);
            this.ewlblDefinHaber.Name = "ewlblDefinHaber";
            this.ewlblDefinHaber.Size = new System.Drawing.Size(106, 17);
            this.ewlblDefinHaber.TabIndex = 41;
            this.ewlblDefinHaber.Text = "Concepto haber:";
            // 
            // ewtxtDefinHaber
            // 
            this.ewtxtDefinHaber._CanChangeStyle = false;
            this.ewtxtDefinHaber._DescripcionError = "";
            this.ewtxtDefinHaber._DescripcionOpcional = null;
            this.ewtxtDefinHaber._EditMode = false;
            this.ewtxtDefinHaber._ErrorValidation = false;
            this.ewtxtDefinHaber._EsOpcionalConfigUser = false;
            this.ewtxtDefinHaber._NoMostrarTecladoTactil = false;
            this.ewtxtDefinHaber._PasswordChar = '\0';
            this.ewtxtDefinHaber._PermitirConfigUser = true;
            this.ewtxtDefinHaber._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtDefinHaber._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtDefinHaber._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtxtDefinHaber._SoloNumeros = false;
            this.ewtxtDefinHaber._Tactil_Teclat_Numeric = false;
            this.ewtxtDefinHaber._Tooltip = "";
            this.ewtxtDefinHaber._UsuarioPermiteConfigUser = false;
            this.ewtxtDefinHaber.Enabled = false;
            this.ewtxtDefinHaber.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtxtDefinHaber.Location = new System.Drawing.Point(129, 6);
            this.ewtxtDefinHaber.MaxLength = 50;
            this.ewtxtDefinHaber.Name = "ewtxtDefinHaber";
            this.ewtxtDefinHaber.Size = new System.Drawing.Size(250, 24);
            this.ewtxtDefinHaber.TabIndex = 101;
            this.ewtxtDefinHaber.TabStop = false;
            // 
            // ewPanelTituloTiposIva
            // 
            // 
            // ewPanelTituloTiposIva._Panel
            // 
            this.ewPanelTituloTiposIva._Panel.AllowDrop = true;
            this.ewPanelTituloTiposIva._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTiposIva._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloTiposIva._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTiposIva._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloTiposIva._Panel.Name = "_Panel";
            this.ewPanelTituloTiposIva._Panel.Size = new System.Drawing.Size(1002, 25);
            this.ewPanelTituloTiposIva._Panel.TabIndex = 1;
            this.ewPanelTituloTiposIva._Titulo = "Tipos de IVA";
            this.ewPanelTituloTiposIva.AllowDrop = true;
            this.ewPanelTituloTiposIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloTiposIva.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTiposIva.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTiposIva.Location = new System.Drawing.Point(5, 177);
            this.ewPanelTituloTiposIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTiposIva.Name = "ewPanelTituloTiposIva";
            this.ewPanelTituloTiposIva.Size = new System.Drawing.Size(1002, 25);
            this.ewPanelTituloTiposIva.TabIndex = 44;
            this.ewPanelTituloTiposIva.TabStop = false;
            // 
            // ewPanelAsocTiposIva
            // 
            this.ewPanelAsocTiposIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelAsocTiposIva.Controls.Add(this.ewnumTotalAsiento);
            this.ewPanelAsocTiposIva.Controls.Add(this.ewlblTotalFacturaCalculado);
            this.ewPanelAsocTiposIva.Controls.Add(this.mtgTiposIva);
            this.ewPanelAsocTiposIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelAsocTiposIva.Location = new System.Drawing.Point(0, 175);
            this.ewPanelAsocTiposIva.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAsocTiposIva.Name = "ewPanelAsocTiposIva";
            this.ewPanelAsocTiposIva.Size = new System.Drawing.Size(1007, 191);
            this.ewPanelAsocTiposIva.TabIndex = 45;
            this.ewPanelAsocTiposIva.TabStop = true;
            // 
            // ewnumTotalAsiento
            // 
            this.ewnumTotalAsiento._CanChangeStyle = false;
            this.ewnumTotalAsiento._DescripcionError = "";
            this.ewnumTotalAsiento._DescripcionOpcional = null;
            this.ewnumTotalAsiento._EditMode = false;
            this.ewnumTotalAsiento._ErrorValidation = false;
            this.ewnumTotalAsiento._EsOpcionalConfigUser = false;
            this.ewnumTotalAsiento._NoMostrarTecladoTactil = false;
            this.ewnumTotalAsiento._PasswordChar = '\0';
            this.ewnumTotalAsiento._PermitirConfigUser = true;
            this.ewnumTotalAsiento._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumTotalAsiento._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTotalAsiento._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumTotalAsiento._SoloNumeros = false;
            this.ewnumTotalAsiento._Tactil_Teclat_Numeric = false;
            this.ewnumTotalAsiento._Tooltip = "";
            this.ewnumTotalAsiento._UsuarioPermiteConfigUser = false;
            this.ewnumTotalAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewnumTotalAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumTotalAsiento.Location = new System.Drawing.Point(850, 165);
            this.ewnumTotalAsiento.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumTotalAsiento.Name = "ewnumTotalAsiento";
            this.ewnumTotalAsiento.Size = new System.Drawing.Size(144, 24);
            this.ewnumTotalAsiento.TabIndex = 51;
            this.ewnumTotalAsiento.TabStop = false;
            this.ewnumTotalAsiento.Text = "0.00";
            this.ewnumTotalAsiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlblTotalFacturaCalculado
            // 
            this.ewlblTotalFacturaCalculado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalFacturaCalculado.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalFacturaCalculado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalFacturaCalculado.Location = new System.Drawing.Point(644, 169);
            this.ewlblTotalFacturaCalculado.Name = "ewlblTotalFacturaCalculado";
            this.ewlblTotalFacturaCalculado.Size = new System.Drawing.Size(203, 17);
            this.ewlblTotalFacturaCalculado.TabIndex = 50;
            this.ewlblTotalFacturaCalculado.Text = "Total factura calculado:";
            this.ewlblTotalFacturaCalculado.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mtgTiposIva
            // 
            this.mtgTiposIva._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgTiposIva._Anadir_Text = "Añadir";
            this.mtgTiposIva._Anadir_Tooltip = "Añadir registro al final de los datos";
            this.mtgTiposIva._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgTiposIva._Borrar_Text = "Borrar";
            this.mtgTiposIva._Borrar_Tooltip = "Borrar registro activo";
            this.mtgTiposIva._CurrentCel = null;
            this.mtgTiposIva._Insertar_Text = "Insertar";
            this.mtgTiposIva._Insertar_Tooltip = "";
            this.mtgTiposIva._InsertarConIntro = true;
            this.mtgTiposIva._ManteTRel = null;
            this.mtgTiposIva._MostrarBrowMante = true;
            this.mtgTiposIva._PrintTitle = null;
            this.mtgTiposIva._ReadOnly = false;
            this.mtgTiposIva._RecuadroVisible = false;
            this.mtgTiposIva._Tactil = false;
            this.mtgTiposIva._Texto_Borrar_Registro = "";
            this.mtgTiposIva.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgTiposIva.Location = new System.Drawing.Point(5, 26);
            this.mtgTiposIva.Name = "mtgTiposIva";
            this.mtgTiposIva.Size = new System.Drawing.Size(992, 137);
            this.mtgTiposIva.TabIndex = 0;
            // 
            // ewPanelTituloDatosPie
            // 
            // 
            // ewPanelTituloDatosPie._Panel
            // 
            this.ewPanelTituloDatosPie._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosPie._Panel.Name = "_Panel";
            this.ewPanelTituloDatosPie._Panel.Size = new System.Drawing.Size(200, 65535);
            this.ewPanelTituloDatosPie._Panel.TabIndex = 1;
            this.ewPanelTituloDatosPie._Titulo = "Datos pie factura";
            this.ewPanelTituloDatosPie.AllowDrop = true;
            this.ewPanelTituloDatosPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloDatosPie.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosPie.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosPie.Location = new System.Drawing.Point(5, 367);
            this.ewPanelTituloDatosPie.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosPie.Name = "ewPanelTituloDatosPie";
            this.ewPanelTituloDatosPie.Size = new System.Drawing.Size(1002, 25);
            this.ewPanelTituloDatosPie.TabIndex = 46;
            this.ewPanelTituloDatosPie.TabStop = false;
            // 
            // ewPanelTituloContrapartidas
            // 
            // 
            // ewPanelTituloContrapartidas._Panel
            // 
            this.ewPanelTituloContrapartidas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloContrapartidas._Panel.Name = "_Panel";
            this.ewPanelTituloContrapartidas._Panel.Size = new System.Drawing.Size(677, 9079);
            this.ewPanelTituloContrapartidas._Panel.TabIndex = 1;
            this.ewPanelTituloContrapartidas._Titulo = "Contrapartidas";
            this.ewPanelTituloContrapartidas.AllowDrop = true;
            this.ewPanelTituloContrapartidas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloContrapartidas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloContrapartidas.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloContrapartidas.Location = new System.Drawing.Point(5, 431);
            this.ewPanelTituloContrapartidas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloContrapartidas.Name = "ewPanelTituloContrapartidas";
            this.ewPanelTituloContrapartidas.Size = new System.Drawing.Size(497, 25);
            this.ewPanelTituloContrapartidas.TabIndex = 51;
            this.ewPanelTituloContrapartidas.TabStop = false;
            // 
            // ewpanelAsocContrapartidas
            // 
            this.ewpanelAsocContrapartidas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAsocContrapartidas.Controls.Add(this.ewlblTotalContrapartidas);
            this.ewpanelAsocContrapartidas.Controls.Add(this.ewnumTotalContrapartidas);
            this.ewpanelAsocContrapartidas.Controls.Add(this.mtgContrapartidas);
            this.ewpanelAsocContrapartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAsocContrapartidas.Location = new System.Drawing.Point(0, 441);
            this.ewpanelAsocContrapartidas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAsocContrapartidas.Name = "ewpanelAsocContrapartidas";
            this.ewpanelAsocContrapartidas.Size = new System.Drawing.Size(502, 231);
            this.ewpanelAsocContrapartidas.TabIndex = 52;
            this.ewpanelAsocContrapartidas.TabStop = true;
            // 
            // ewlblTotalContrapartidas
            // 
            this.ewlblTotalContrapartidas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalContrapartidas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalContrapartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalContrapartidas.Location = new System.Drawing.Point(175, 206);
            this.ewlblTotalContrapartidas.Name = "ewlblTotalContrapartidas";
            this.ewlblTotalContrapartidas.Size = new System.Drawing.Size(189, 17);
            this.ewlblTotalContrapartidas.TabIndex = 55;
            this.ewlblTotalContrapartidas.Text = "Total contrapartidas:";
            this.ewlblTotalContrapartidas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewnumTotalContrapartidas
            // 
            this.ewnumTotalContrapartidas._CanChangeStyle = false;
            this.ewnumTotalContrapartidas._DescripcionError = "";
            this.ewnumTotalContrapartidas._DescripcionOpcional = null;
            this.ewnumTotalContrapartidas._EditMode = false;
            this.ewnumTotalContrapartidas._ErrorValidation = false;
            this.ewnumTotalContrapartidas._EsOpcionalConfigUser = false;
            this.ewnumTotalContrapartidas._NoMostrarTecladoTactil = false;
            this.ewnumTotalContrapartidas._PasswordChar = '\0';
            this.ewnumTotalContrapartidas._PermitirConfigUser = true;
            this.ewnumTotalContrapartidas._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumTotalContrapartidas._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTotalContrapartidas._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumTotalContrapartidas._SoloNumeros = false;
            this.ewnumTotalContrapartidas._Tactil_Teclat_Numeric = false;
            this.ewnumTotalContrapartidas._Tooltip = "";
            this.ewnumTotalContrapartidas._UsuarioPermiteConfigUser = false;
            this.ewnumTotalContrapartidas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewnumTotalContrapartidas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumTotalContrapartidas.Location = new System.Drawing.Point(369, 202);
            this.ewnumTotalContrapartidas.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumTotalContrapartidas.Name = "ewnumTotalContrapartidas";
            this.ewnumTotalContrapartidas.Size = new System.Drawing.Size(124, 24);
            this.ewnumTotalContrapartidas.TabIndex = 54;
            this.ewnumTotalContrapartidas.TabStop = false;
            this.ewnumTotalContrapartidas.Text = "0";
            this.ewnumTotalContrapartidas.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // mtgContrapartidas
            // 
            this.mtgContrapartidas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgContrapartidas._Anadir_Text = "Añadir";
            this.mtgContrapartidas._Anadir_Tooltip = "Añadir registro al final de los datos";
            this.mtgContrapartidas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgContrapartidas._Borrar_Text = "Borrar";
            this.mtgContrapartidas._Borrar_Tooltip = "Borrar registro activo";
            this.mtgContrapartidas._CurrentCel = null;
            this.mtgContrapartidas._Insertar_Text = "Insertar";
            this.mtgContrapartidas._Insertar_Tooltip = "";
            this.mtgContrapartidas._InsertarConIntro = true;
            this.mtgContrapartidas._ManteTRel = null;
            this.mtgContrapartidas._MostrarBrowMante = true;
            this.mtgContrapartidas._PrintTitle = null;
            this.mtgContrapartidas._ReadOnly = false;
            this.mtgContrapartidas._RecuadroVisible = false;
            this.mtgContrapartidas._Tactil = false;
            this.mtgContrapartidas._Texto_Borrar_Registro = "";
            this.mtgContrapartidas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mtgContrapartidas.Location = new System.Drawing.Point(5, 15);
            this.mtgContrapartidas.Name = "mtgContrapartidas";
            this.mtgContrapartidas.Size = new System.Drawing.Size(494, 180);
            this.mtgContrapartidas.TabIndex = 43;
            // 
            // ewPanelTituloSecundarias
            // 
            // 
            // ewPanelTituloSecundarias._Panel
            // 
            this.ewPanelTituloSecundarias._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloSecundarias._Panel.Name = "_Panel";
            this.ewPanelTituloSecundarias._Panel.Size = new System.Drawing.Size(326, 1994);
            this.ewPanelTituloSecundarias._Panel.TabIndex = 1;
            this.ewPanelTituloSecundarias._Titulo = "Niveles analíticos";
            this.ewPanelTituloSecundarias.AllowDrop = true;
            this.ewPanelTituloSecundarias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloSecundarias.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSecundarias.Location = new System.Drawing.Point(501, 431);
            this.ewPanelTituloSecundarias.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloSecundarias.Name = "ewPanelTituloSecundarias";
            this.ewPanelTituloSecundarias.Size = new System.Drawing.Size(506, 25);
            this.ewPanelTituloSecundarias.TabIndex = 53;
            this.ewPanelTituloSecundarias.TabStop = false;
            // 
            // ewpanelAsocSecund
            // 
            this.ewpanelAsocSecund.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelAsocSecund.Controls.Add(this.gridSecundariasAsientoGen);
            this.ewpanelAsocSecund.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAsocSecund.Location = new System.Drawing.Point(501, 441);
            this.ewpanelAsocSecund.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelAsocSecund.Name = "ewpanelAsocSecund";
            this.ewpanelAsocSecund.Size = new System.Drawing.Size(499, 231);
            this.ewpanelAsocSecund.TabIndex = 54;
            this.ewpanelAsocSecund.TabStop = true;
            // 
            // gridSecundariasAsientoGen
            // 
            this.gridSecundariasAsientoGen._ReadOnly = false;
            this.gridSecundariasAsientoGen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSecundariasAsientoGen.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSecundariasAsientoGen.Location = new System.Drawing.Point(0, 0);
            this.gridSecundariasAsientoGen.Name = "gridSecundariasAsientoGen";
            this.gridSecundariasAsientoGen.Padding = new System.Windows.Forms.Padding(0, 12, 0, 2);
            this.gridSecundariasAsientoGen.Size = new System.Drawing.Size(499, 231);
            this.gridSecundariasAsientoGen.TabIndex = 0;
            // 
            // ewchkPresentarAsiento
            // 
            this.ewchkPresentarAsiento._DescripcionError = "";
            this.ewchkPresentarAsiento._DescripcionOpcional = null;
            this.ewchkPresentarAsiento._EditMode = false;
            this.ewchkPresentarAsiento._EsOpcionalConfigUser = false;
            this.ewchkPresentarAsiento._GuardarEnSettings = false;
            this.ewchkPresentarAsiento._OpcionConfiguracion = "";
            this.ewchkPresentarAsiento._PermitirConfigUser = true;
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.ewchkPresentarAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkPresentarAsiento.AutoSize = true;
            this.ewchkPresentarAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkPresentarAsiento.Location = new System.Drawing.Point(13, 680);
            this.ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            this.ewchkPresentarAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewchkPresentarAsiento.TabIndex = 39;
            this.ewchkPresentarAsiento.Text = "Presentar asiento";
            this.ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // ewchkContabilizarCobroPago
            // 
            this.ewchkContabilizarCobroPago._DescripcionError = "";
            this.ewchkContabilizarCobroPago._DescripcionOpcional = null;
            this.ewchkContabilizarCobroPago._EditMode = false;
            this.ewchkContabilizarCobroPago._EsOpcionalConfigUser = false;
            this.ewchkContabilizarCobroPago._GuardarEnSettings = false;
            this.ewchkContabilizarCobroPago._OpcionConfiguracion = "";
            this.ewchkContabilizarCobroPago._PermitirConfigUser = true;
            this.ewchkContabilizarCobroPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkContabilizarCobroPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkContabilizarCobroPago._UsuarioPermiteConfigUser = false;
            this.ewchkContabilizarCobroPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkContabilizarCobroPago.AutoSize = true;
            this.ewchkContabilizarCobroPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkContabilizarCobroPago.Location = new System.Drawing.Point(154, 680);
            this.ewchkContabilizarCobroPago.Name = "ewchkContabilizarCobroPago";
            this.ewchkContabilizarCobroPago.Size = new System.Drawing.Size(135, 21);
            this.ewchkContabilizarCobroPago.TabIndex = 38;
            this.ewchkContabilizarCobroPago.Text = "Contabilizar cobro";
            this.ewchkContabilizarCobroPago.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloTipoBorrado
            // 
            this.ewPanelTituloTipoBorrado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloTipoBorrado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoBorrado._Panel.Name = "_Panel";
            this.ewPanelTituloTipoBorrado._Panel.Size = new System.Drawing.Size(479, 31);
            this.ewPanelTituloTipoBorrado._Panel.TabIndex = 1;
            this.ewPanelTituloTipoBorrado._Titulo = "Configuración de eliminación de grupo";
            this.ewPanelTituloTipoBorrado.AllowDrop = true;
            this.ewPanelTituloTipoBorrado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoBorrado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoBorrado.Location = new System.Drawing.Point(5, 5);
            this.ewPanelTituloTipoBorrado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoBorrado.Name = "ewPanelTituloTipoBorrado";
            this.ewPanelTituloTipoBorrado.Size = new System.Drawing.Size(479, 31);
            this.ewPanelTituloTipoBorrado.TabIndex = 1;
            this.ewPanelTituloTipoBorrado.TabStop = false;
            // 
            // cmdGenerar
            // 
            this.cmdGenerar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmdGenerar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.cmdGenerar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.cmdGenerar._Tooltip = "";
            this.cmdGenerar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdGenerar.AutoSize = true;
            this.cmdGenerar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmdGenerar.Location = new System.Drawing.Point(802, 680);
            this.cmdGenerar.Name = "cmdGenerar";
            this.cmdGenerar.Size = new System.Drawing.Size(90, 44);
            this.cmdGenerar.TabIndex = 41;
            this.cmdGenerar.Text = "&Generar";
            this.cmdGenerar.UseVisualStyleBackColor = true;
            // 
            // ewRdbRetenBase
            // 
            this.ewRdbRetenBase._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbRetenBase._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbRetenBase.AutoSize = true;
            this.ewRdbRetenBase.Checked = true;
            this.ewRdbRetenBase.Enabled = false;
            this.ewRdbRetenBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbRetenBase.Location = new System.Drawing.Point(5, 3);
            this.ewRdbRetenBase.Name = "ewRdbRetenBase";
            this.ewRdbRetenBase.Size = new System.Drawing.Size(53, 21);
            this.ewRdbRetenBase.TabIndex = 3;
            this.ewRdbRetenBase.TabStop = true;
            this.ewRdbRetenBase.Text = "Base";
            this.ewRdbRetenBase.UseVisualStyleBackColor = true;
            // 
            // ewRdbRetenFra
            // 
            this.ewRdbRetenFra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbRetenFra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbRetenFra.AutoSize = true;
            this.ewRdbRetenFra.Enabled = false;
            this.ewRdbRetenFra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbRetenFra.Location = new System.Drawing.Point(58, 3);
            this.ewRdbRetenFra.Name = "ewRdbRetenFra";
            this.ewRdbRetenFra.Size = new System.Drawing.Size(47, 21);
            this.ewRdbRetenFra.TabIndex = 4;
            this.ewRdbRetenFra.Text = "Fra.";
            this.ewRdbRetenFra.UseVisualStyleBackColor = true;
            // 
            // ewpanelRetencion
            // 
            this.ewpanelRetencion.Controls.Add(this.ewchkReten);
            this.ewpanelRetencion.Controls.Add(this.ewRdbRetenSobreBase);
            this.ewpanelRetencion.Controls.Add(this.ewRdbRetenSobreFra);
            this.ewpanelRetencion.Controls.Add(this.ewnumPrcReten);
            this.ewpanelRetencion.Controls.Add(this.ewlblPrcReten);
            this.ewpanelRetencion.Controls.Add(this.ewnumTotalReten);
            this.ewpanelRetencion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRetencion.Location = new System.Drawing.Point(327, 0);
            this.ewpanelRetencion.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRetencion.Name = "ewpanelRetencion";
            this.ewpanelRetencion.Size = new System.Drawing.Size(393, 35);
            this.ewpanelRetencion.TabIndex = 1;
            this.ewpanelRetencion.TabStop = true;
            // 
            // ewchkReten
            // 
            this.ewchkReten._DescripcionError = "";
            this.ewchkReten._DescripcionOpcional = null;
            this.ewchkReten._EditMode = false;
            this.ewchkReten._EsOpcionalConfigUser = false;
            this.ewchkReten._GuardarEnSettings = false;
            this.ewchkReten._OpcionConfiguracion = "";
            this.ewchkReten._PermitirConfigUser = true;
            this.ewchkReten._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkReten._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkReten._UsuarioPermiteConfigUser = false;
            this.ewchkReten.AutoSize = true;
            this.ewchkReten.Enabled = false;
            this.ewchkReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkReten.Location = new System.Drawing.Point(5, 8);
            this.ewchkReten.Name = "ewchkReten";
            this.ewchkReten.Size = new System.Drawing.Size(84, 21);
            this.ewchkReten.TabIndex = 0;
            this.ewchkReten.TabStop = false;
            this.ewchkReten.Text = "Retención";
            this.ewchkReten.UseVisualStyleBackColor = true;
            // 
            // ewRdbRetenSobreBase
            // 
            this.ewRdbRetenSobreBase._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbRetenSobreBase._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbRetenSobreBase.AutoSize = true;
            this.ewRdbRetenSobreBase.Checked = true;
            this.ewRdbRetenSobreBase.Enabled = false;
            this.ewRdbRetenSobreBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbRetenSobreBase.Location = new System.Drawing.Point(89, 7);
            this.ewRdbRetenSobreBase.Name = "ewRdbRetenSobreBase";
            this.ewRdbRetenSobreBase.Size = new System.Drawing.Size(53, 21);
            this.ewRdbRetenSobreBase.TabIndex = 1;
            this.ewRdbRetenSobreBase.TabStop = true;
            this.ewRdbRetenSobreBase.Text = "Base";
            this.ewRdbRetenSobreBase.UseVisualStyleBackColor = true;
            // 
            // ewRdbRetenSobreFra
            // 
            this.ewRdbRetenSobreFra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewRdbRetenSobreFra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewRdbRetenSobreFra.AutoSize = true;
            this.ewRdbRetenSobreFra.Enabled = false;
            this.ewRdbRetenSobreFra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbRetenSobreFra.Location = new System.Drawing.Point(142, 7);
            this.ewRdbRetenSobreFra.Name = "ewRdbRetenSobreFra";
            this.ewRdbRetenSobreFra.Size = new System.Drawing.Size(47, 21);
            this.ewRdbRetenSobreFra.TabIndex = 2;
            this.ewRdbRetenSobreFra.Text = "Fra.";
            this.ewRdbRetenSobreFra.UseVisualStyleBackColor = true;
            // 
            // ewnumPrcReten
            // 
            this.ewnumPrcReten._DescripcionError = "";
            this.ewnumPrcReten._DescripcionOpcional = null;
            this.ewnumPrcReten._EditMode = false;
            this.ewnumPrcReten._ErrorValidation = false;
            this.ewnumPrcReten._EsOpcionalConfigUser = false;
            this.ewnumPrcReten._PermitirConfigUser = true;
            this.ewnumPrcReten._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumPrcReten._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrcReten._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrcReten._ReadOnly = false;
            this.ewnumPrcReten._SelectOnEntry = true;
            this.ewnumPrcReten._Tooltip = "";
            this.ewnumPrcReten._UsuarioPermiteConfigUser = false;
            this.ewnumPrcReten.DecimalPlaces = 2;
            this.ewnumPrcReten.Enabled = false;
            this.ewnumPrcReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrcReten.Location = new System.Drawing.Point(189, 6);
            this.ewnumPrcReten.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnumPrcReten.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.ewnumPrcReten.Name = "ewnumPrcReten";
            this.ewnumPrcReten.Size = new System.Drawing.Size(69, 24);
            this.ewnumPrcReten.TabIndex = 3;
            this.ewnumPrcReten.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrcReten.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlblPrcReten
            // 
            this.ewlblPrcReten._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPrcReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPrcReten.Location = new System.Drawing.Point(258, 10);
            this.ewlblPrcReten.Name = "ewlblPrcReten";
            this.ewlblPrcReten.Size = new System.Drawing.Size(16, 17);
            this.ewlblPrcReten.TabIndex = 4;
            this.ewlblPrcReten.Text = "%";
            // 
            // ewnumTotalReten
            // 
            this.ewnumTotalReten._CanChangeStyle = false;
            this.ewnumTotalReten._DescripcionError = "";
            this.ewnumTotalReten._DescripcionOpcional = null;
            this.ewnumTotalReten._EditMode = false;
            this.ewnumTotalReten._ErrorValidation = false;
            this.ewnumTotalReten._EsOpcionalConfigUser = false;
            this.ewnumTotalReten._NoMostrarTecladoTactil = false;
            this.ewnumTotalReten._PasswordChar = '\0';
            this.ewnumTotalReten._PermitirConfigUser = true;
            this.ewnumTotalReten._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumTotalReten._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTotalReten._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumTotalReten._SoloNumeros = false;
            this.ewnumTotalReten._Tactil_Teclat_Numeric = false;
            this.ewnumTotalReten._Tooltip = "";
            this.ewnumTotalReten._UsuarioPermiteConfigUser = false;
            this.ewnumTotalReten.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumTotalReten.Location = new System.Drawing.Point(276, 6);
            this.ewnumTotalReten.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumTotalReten.Name = "ewnumTotalReten";
            this.ewnumTotalReten.Size = new System.Drawing.Size(91, 24);
            this.ewnumTotalReten.TabIndex = 5;
            this.ewnumTotalReten.TabStop = false;
            this.ewnumTotalReten.Text = "0";
            this.ewnumTotalReten.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelDtoPP
            // 
            this.ewpanelDtoPP.Controls.Add(this.ewLblDtoPp);
            this.ewpanelDtoPP.Controls.Add(this.ewnumPrcDtoPP);
            this.ewpanelDtoPP.Controls.Add(this.ewLblPrcPP);
            this.ewpanelDtoPP.Controls.Add(this.ewnumTotalDtoPP);
            this.ewpanelDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDtoPP.Location = new System.Drawing.Point(5, 0);
            this.ewpanelDtoPP.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelDtoPP.Name = "ewpanelDtoPP";
            this.ewpanelDtoPP.Size = new System.Drawing.Size(323, 35);
            this.ewpanelDtoPP.TabIndex = 0;
            this.ewpanelDtoPP.TabStop = true;
            // 
            // ewLblDtoPp
            // 
            this.ewLblDtoPp._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblDtoPp.AutoSize = true;
            this.ewLblDtoPp.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblDtoPp.Location = new System.Drawing.Point(7, 10);
            this.ewLblDtoPp.Name = "ewLblDtoPp";
            this.ewLblDtoPp.Size = new System.Drawing.Size(96, 17);
            this.ewLblDtoPp.TabIndex = 0;
            this.ewLblDtoPp.Text = "&Descuento P.P.:";
            // 
            // ewnumPrcDtoPP
            // 
            this.ewnumPrcDtoPP._DescripcionError = "";
            this.ewnumPrcDtoPP._DescripcionOpcional = null;
            this.ewnumPrcDtoPP._EditMode = false;
            this.ewnumPrcDtoPP._ErrorValidation = false;
            this.ewnumPrcDtoPP._EsOpcionalConfigUser = false;
            this.ewnumPrcDtoPP._PermitirConfigUser = true;
            this.ewnumPrcDtoPP._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumPrcDtoPP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumPrcDtoPP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumPrcDtoPP._ReadOnly = false;
            this.ewnumPrcDtoPP._SelectOnEntry = true;
            this.ewnumPrcDtoPP._Tooltip = "";
            this.ewnumPrcDtoPP._UsuarioPermiteConfigUser = false;
            this.ewnumPrcDtoPP.DecimalPlaces = 2;
            this.ewnumPrcDtoPP.Enabled = false;
            this.ewnumPrcDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumPrcDtoPP.Location = new System.Drawing.Point(105, 6);
            this.ewnumPrcDtoPP.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.ewnumPrcDtoPP.Minimum = new decimal(new int[] {
            99,
            0,
            0,
            -2147483648});
            this.ewnumPrcDtoPP.Name = "ewnumPrcDtoPP";
            this.ewnumPrcDtoPP.Size = new System.Drawing.Size(68, 24);
            this.ewnumPrcDtoPP.TabIndex = 1;
            this.ewnumPrcDtoPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumPrcDtoPP.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewLblPrcPP
            // 
            this.ewLblPrcPP._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblPrcPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblPrcPP.Location = new System.Drawing.Point(175, 10);
            this.ewLblPrcPP.Name = "ewLblPrcPP";
            this.ewLblPrcPP.Size = new System.Drawing.Size(15, 17);
            this.ewLblPrcPP.TabIndex = 2;
            this.ewLblPrcPP.Text = "%";
            // 
            // ewnumTotalDtoPP
            // 
            this.ewnumTotalDtoPP._CanChangeStyle = false;
            this.ewnumTotalDtoPP._DescripcionError = "";
            this.ewnumTotalDtoPP._DescripcionOpcional = null;
            this.ewnumTotalDtoPP._EditMode = false;
            this.ewnumTotalDtoPP._ErrorValidation = false;
            this.ewnumTotalDtoPP._EsOpcionalConfigUser = false;
            this.ewnumTotalDtoPP._NoMostrarTecladoTactil = false;
            this.ewnumTotalDtoPP._PasswordChar = '\0';
            this.ewnumTotalDtoPP._PermitirConfigUser = true;
            this.ewnumTotalDtoPP._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumTotalDtoPP._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumTotalDtoPP._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewnumTotalDtoPP._SoloNumeros = false;
            this.ewnumTotalDtoPP._Tactil_Teclat_Numeric = false;
            this.ewnumTotalDtoPP._Tooltip = "";
            this.ewnumTotalDtoPP._UsuarioPermiteConfigUser = false;
            this.ewnumTotalDtoPP.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewnumTotalDtoPP.Location = new System.Drawing.Point(193, 6);
            this.ewnumTotalDtoPP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewnumTotalDtoPP.Name = "ewnumTotalDtoPP";
            this.ewnumTotalDtoPP.Size = new System.Drawing.Size(110, 24);
            this.ewnumTotalDtoPP.TabIndex = 3;
            this.ewnumTotalDtoPP.TabStop = false;
            this.ewnumTotalDtoPP.Text = "0";
            this.ewnumTotalDtoPP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewpanelLineaDatosPie
            // 
            this.ewpanelLineaDatosPie.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelLineaDatosPie.AutoSize = true;
            this.ewpanelLineaDatosPie.Controls.Add(this.ewpanelDtoPP);
            this.ewpanelLineaDatosPie.Controls.Add(this.ewpanelRetencion);
            this.ewpanelLineaDatosPie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelLineaDatosPie.Location = new System.Drawing.Point(0, 393);
            this.ewpanelLineaDatosPie.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelLineaDatosPie.Name = "ewpanelLineaDatosPie";
            this.ewpanelLineaDatosPie.Size = new System.Drawing.Size(1012, 35);
            this.ewpanelLineaDatosPie.TabIndex = 47;
            this.ewpanelLineaDatosPie.TabStop = true;
            // 
            // ewchkGenerarPrevisiones
            // 
            this.ewchkGenerarPrevisiones._DescripcionError = "";
            this.ewchkGenerarPrevisiones._DescripcionOpcional = null;
            this.ewchkGenerarPrevisiones._EditMode = false;
            this.ewchkGenerarPrevisiones._EsOpcionalConfigUser = false;
            this.ewchkGenerarPrevisiones._GuardarEnSettings = false;
            this.ewchkGenerarPrevisiones._OpcionConfiguracion = "";
            this.ewchkGenerarPrevisiones._PermitirConfigUser = true;
            this.ewchkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkGenerarPrevisiones._UsuarioPermiteConfigUser = false;
            this.ewchkGenerarPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewchkGenerarPrevisiones.AutoSize = true;
            this.ewchkGenerarPrevisiones.Checked = true;
            this.ewchkGenerarPrevisiones.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewchkGenerarPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchkGenerarPrevisiones.Location = new System.Drawing.Point(302, 680);
            this.ewchkGenerarPrevisiones.Name = "ewchkGenerarPrevisiones";
            this.ewchkGenerarPrevisiones.Size = new System.Drawing.Size(144, 21);
            this.ewchkGenerarPrevisiones.TabIndex = 55;
            this.ewchkGenerarPrevisiones.Text = "Generar previsiones";
            this.ewchkGenerarPrevisiones.UseVisualStyleBackColor = true;
            // 
            // frmAsientosFacturasGenerador
            // 
            this.AcceptButton = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = null;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.ewchkGenerarPrevisiones);
            this.Controls.Add(this.ewPanelTituloDatosFactura);
            this.Controls.Add(this.ewpanelAsocDatosFactura);
            this.Controls.Add(this.ewPanelTituloTiposIva);
            this.Controls.Add(this.ewPanelAsocTiposIva);
            this.Controls.Add(this.ewPanelTituloDatosPie);
            this.Controls.Add(this.ewpanelLineaDatosPie);
            this.Controls.Add(this.ewPanelTituloContrapartidas);
            this.Controls.Add(this.ewpanelAsocContrapartidas);
            this.Controls.Add(this.ewPanelTituloSecundarias);
            this.Controls.Add(this.ewpanelAsocSecund);
            this.Controls.Add(this.ewchkPresentarAsiento);
            this.Controls.Add(this.ewchkContabilizarCobroPago);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmAsientosFacturasGenerador";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Text = "Generador de asientos de facturas";
            this.Controls.SetChildIndex(this.ewchkContabilizarCobroPago, 0);
            this.Controls.SetChildIndex(this.ewchkPresentarAsiento, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocSecund, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloSecundarias, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocContrapartidas, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloContrapartidas, 0);
            this.Controls.SetChildIndex(this.ewpanelLineaDatosPie, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosPie, 0);
            this.Controls.SetChildIndex(this.ewPanelAsocTiposIva, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloTiposIva, 0);
            this.Controls.SetChildIndex(this.ewpanelAsocDatosFactura, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosFactura, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewchkGenerarPrevisiones, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloDatosFactura.ResumeLayout(false);
            this.ewpanelAsocDatosFactura.ResumeLayout(false);
            this.ewFlowPanelDatosFactura.ResumeLayout(false);
            this.ewFlowPanelDatosFactura.PerformLayout();
            this.ewpanelLinea1DatosFactura.ResumeLayout(false);
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelCliPro.ResumeLayout(false);
            this.ewpanelCliPro.PerformLayout();
            this.ewpanelLinea2DatosFactura.ResumeLayout(false);
            this.ewpanelFechaFactura.ResumeLayout(false);
            this.ewpanelFechaFactura.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            this.ewpanelDivisa.ResumeLayout(false);
            this.ewpanelDivisa.PerformLayout();
            this.ewpanelRecc.ResumeLayout(false);
            this.ewpanelLinea3DatosFactura.ResumeLayout(false);
            this.ewpanelTotalFactura.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumTotalFac)).EndInit();
            this.ewpanelReferencia.ResumeLayout(false);
            this.ewpanelReferencia.PerformLayout();
            this.ewpanelContrapartidaAsiento.ResumeLayout(false);
            this.ewpanelContrapartidaAsiento.PerformLayout();
            this.ewpanelLinea4DatosFactura.ResumeLayout(false);
            this.ewpanelFechaRegistro.ResumeLayout(false);
            this.ewpanelFechaRegistro.PerformLayout();
            this.ewpanelDefiDebe.ResumeLayout(false);
            this.ewpanelDefiDebe.PerformLayout();
            this.ewpanelDefiHaber.ResumeLayout(false);
            this.ewpanelDefiHaber.PerformLayout();
            this.ewPanelTituloTiposIva.ResumeLayout(false);
            this.ewPanelAsocTiposIva.ResumeLayout(false);
            this.ewPanelAsocTiposIva.PerformLayout();
            this.ewPanelTituloDatosPie.ResumeLayout(false);
            this.ewPanelTituloContrapartidas.ResumeLayout(false);
            this.ewpanelAsocContrapartidas.ResumeLayout(false);
            this.ewpanelAsocContrapartidas.PerformLayout();
            this.ewPanelTituloSecundarias.ResumeLayout(false);
            this.ewpanelAsocSecund.ResumeLayout(false);
            this.ewPanelTituloTipoBorrado.ResumeLayout(false);
            this.ewpanelRetencion.ResumeLayout(false);
            this.ewpanelRetencion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcReten)).EndInit();
            this.ewpanelDtoPP.ResumeLayout(false);
            this.ewpanelDtoPP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPrcDtoPP)).EndInit();
            this.ewpanelLineaDatosPie.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
