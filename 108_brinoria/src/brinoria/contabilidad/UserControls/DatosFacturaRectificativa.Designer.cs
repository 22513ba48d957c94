using System.Windows.Forms;
using brinoria.botones;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.interficies;

namespace brinoria.contabilidad.UserControls
{
    partial class DatosFacturaRectificativa
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatosFacturaRectificativa));
            this.ewpanelRazon = new ewpanel();
            this.txtFraeRazon = new txtFraeRazon();
            this.ewlabelRazon = new ewlabel();
            this.ewPanelTituloFacturaE = new ewPanelTitulo();
            this.ewPanelTituloMotivoRectificacion = new ewPanelTitulo();
            this.ewpanelMotivorectificacion = new ewpanel();
            this.ewpanelMotivo = new ewpanel();
            this.txtMotivo = new txtSIIMotivoRectificacion();
            this.ewlabelMotivo = new ewlabel();
            this.ewPanelTituloFacturaOriginal = new ewPanelTitulo();
            this.ewpanelFacturaOriginal = new ewpanel();
            this.ewpanelFechaOper = new ewpanel();
            this.ewlabel1 = new ewlabel();
            this.ewdateFechaOper = new ewdate();
            this.ewpanelRecargo = new ewpanel();
            this.ewlabelRecargoDivisa = new ewlabel();
            this.ewnumericupdownRecargo = new ewnumericupdown();
            this.ewlabelRecargo = new ewlabel();
            this.ewpanelIVA = new ewpanel();
            this.ewlabelIVADivisa = new ewlabel();
            this.ewnumericupdownIVA = new ewnumericupdown();
            this.ewlabelIVA = new ewlabel();
            this.ewpanelEjercicio = new ewpanel();
            this.ewtextboxAny = new ewtextbox();
            this.ewlabelEjercicio = new ewlabel();
            this.ewdatetime1 = new ewdatetime();
            this.ewpanelFactura = new ewpanel();
            this.ewInfoFra = new ewImagen();
            this.ewtablelayoutpanelFactura = new ewtablelayoutpanel();
            this.btBrowFacturasSII = new btBrowFacturasSII();
            this.txtFactura = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.ewlabelFactura = new ewlabel();
            this.ewpanelFechaAsiento = new ewpanel();
            this.ewlblFecha = new ewlabel();
            this.ewdateFechaFactura = new ewdate();
            this.ewpanelBase = new ewpanel();
            this.ewllbBaseDivisa = new ewlabel();
            this.ewnumericupdownBase = new ewnumericupdown();
            this.ewllbBase = new ewlabel();
            this.ewPanelTituloTipoRectificativa = new ewPanelTitulo();
            this.ewpanelDatosFactura = new ewpanel();
            this.ewpanelARectificar = new ewpanel();
            this.ewchkUltFra = new ewcheckbox();
            this.txtARectificar = new txtSIIRectificativaARectificar();
            this.ewlabelARectificar = new ewlabel();
            this.ewpanelTipo = new ewpanel();
            this.txtTipo = new txtSIIRectificativaTipo();
            this.ewlblTipo = new ewlabel();
            this.ewToolTipDatos = new ewToolTip();
            this.ewpanelTCFacturaOriginal = new ewpanel();
            this.ewTCFacturaOriginal = new ewtabcontrolNoBorder();
            this.tabFacturaOriginalSimple = new System.Windows.Forms.TabPage();
            this.tabFacturaOriginalMultiple = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.mtgVariasFacturasOriginales = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanel1 = new ewpanel();
            this.ewNoExiste = new ewlabel();
            this.ewLeyendaNoExiste = new ewlabel();
            this.ewpanelRazon.SuspendLayout();
            this.ewPanelTituloFacturaE.SuspendLayout();
            this.ewPanelTituloMotivoRectificacion.SuspendLayout();
            this.ewpanelMotivorectificacion.SuspendLayout();
            this.ewpanelMotivo.SuspendLayout();
            this.ewPanelTituloFacturaOriginal.SuspendLayout();
            this.ewpanelFacturaOriginal.SuspendLayout();
            this.ewpanelFechaOper.SuspendLayout();
            this.ewpanelRecargo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargo)).BeginInit();
            this.ewpanelIVA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVA)).BeginInit();
            this.ewpanelEjercicio.SuspendLayout();
            this.ewpanelFactura.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoFra)).BeginInit();
            this.ewtablelayoutpanelFactura.SuspendLayout();
            this.ewpanelFechaAsiento.SuspendLayout();
            this.ewpanelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).BeginInit();
            this.ewPanelTituloTipoRectificativa.SuspendLayout();
            this.ewpanelDatosFactura.SuspendLayout();
            this.ewpanelARectificar.SuspendLayout();
            this.ewpanelTipo.SuspendLayout();
            this.ewpanelTCFacturaOriginal.SuspendLayout();
            this.ewTCFacturaOriginal.SuspendLayout();
            this.tabFacturaOriginalSimple.SuspendLayout();
            this.tabFacturaOriginalMultiple.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelRazon
            // 
            this.ewpanelRazon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelRazon.Controls.Add(this.txtFraeRazon);
            this.ewpanelRazon.Controls.Add(this.ewlabelRazon);
            this.ewpanelRazon.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelRazon.Location = new System.Drawing.Point(8, 480);
            this.ewpanelRazon.Name = "ewpanelRazon";
            this.ewpanelRazon.Size = new System.Drawing.Size(488, 33);
            this.ewpanelRazon.TabIndex = 3;
            // 
            // txtFraeRazon
            // 
            this.txtFraeRazon._Alto_Despleg_Combo = 106;
            this.txtFraeRazon._Ancho_Despleg_Combo = 500;
            this.txtFraeRazon._AnchoCombo = 0;
            this.txtFraeRazon._Autoload_Mante_FirstValue = false;
            this.txtFraeRazon._CaracterAncho = ' ';
            this.txtFraeRazon._Clave = "codigo";
            this.txtFraeRazon._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtFraeRazon._ColumnasMultiLine")));
            this.txtFraeRazon._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFraeRazon._CrearManteSiCodigoNoExiste = true;
            this.txtFraeRazon._DescripcionError = "";
            this.txtFraeRazon._DescripcionOpcional = null;
            this.txtFraeRazon._EditMode = false;
            this.txtFraeRazon._EsOpcionalConfigUser = false;
            this.txtFraeRazon._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFraeRazon._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFraeRazon._ListaTodosCodigos")));
            this.txtFraeRazon._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFraeRazon._Mostrar_Mante = false;
            this.txtFraeRazon._Mostrar_Mensaje = true;
            this.txtFraeRazon._PermitirConfigUser = true;
            this.txtFraeRazon._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFraeRazon._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtFraeRazon._UsuarioPermiteConfigUser = false;
            this.txtFraeRazon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFraeRazon.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFraeRazon.Location = new System.Drawing.Point(122, 4);
            this.txtFraeRazon.Margin = new System.Windows.Forms.Padding(2);
            this.txtFraeRazon.Name = "txtFraeRazon";
            this.txtFraeRazon.Size = new System.Drawing.Size(356, 25);
            this.txtFraeRazon.TabIndex = 1;
            // 
            // ewlabelRazon
            // 
            this.ewlabelRazon._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRazon.AutoSize = true;
            this.ewlabelRazon.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRazon.Location = new System.Drawing.Point(10, 8);
            this.ewlabelRazon.Name = "ewlabelRazon";
            this.ewlabelRazon.Size = new System.Drawing.Size(99, 17);
            this.ewlabelRazon.TabIndex = 0;
            this.ewlabelRazon.Text = "Razón rectifica.:";
            // 
            // ewPanelTituloFacturaE
            // 
            // 
            // ewPanelTituloFacturaE._Panel
            // 
            this.ewPanelTituloFacturaE._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturaE._Panel.Name = "_Panel";
            this.ewPanelTituloFacturaE._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTituloFacturaE._Panel.TabIndex = 1;
            this.ewPanelTituloFacturaE._Titulo = "Datos específicos factura electrónica";
            this.ewPanelTituloFacturaE.AllowDrop = true;
            this.ewPanelTituloFacturaE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloFacturaE.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacturaE.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFacturaE.Location = new System.Drawing.Point(1, 451);
            this.ewPanelTituloFacturaE.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacturaE.Name = "ewPanelTituloFacturaE";
            this.ewPanelTituloFacturaE.Size = new System.Drawing.Size(492, 29);
            this.ewPanelTituloFacturaE.TabIndex = 28;
            this.ewPanelTituloFacturaE.TabStop = false;
            // 
            // ewPanelTituloMotivoRectificacion
            // 
            // 
            // ewPanelTituloMotivoRectificacion._Panel
            // 
            this.ewPanelTituloMotivoRectificacion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloMotivoRectificacion._Panel.Name = "_Panel";
            this.ewPanelTituloMotivoRectificacion._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTituloMotivoRectificacion._Panel.TabIndex = 1;
            this.ewPanelTituloMotivoRectificacion._Titulo = "Motivo rectificación";
            this.ewPanelTituloMotivoRectificacion.AllowDrop = true;
            this.ewPanelTituloMotivoRectificacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloMotivoRectificacion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloMotivoRectificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloMotivoRectificacion.Location = new System.Drawing.Point(0, 381);
            this.ewPanelTituloMotivoRectificacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloMotivoRectificacion.Name = "ewPanelTituloMotivoRectificacion";
            this.ewPanelTituloMotivoRectificacion.Size = new System.Drawing.Size(491, 29);
            this.ewPanelTituloMotivoRectificacion.TabIndex = 26;
            this.ewPanelTituloMotivoRectificacion.TabStop = false;
            // 
            // ewpanelMotivorectificacion
            // 
            this.ewpanelMotivorectificacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelMotivorectificacion.Controls.Add(this.ewpanelMotivo);
            this.ewpanelMotivorectificacion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelMotivorectificacion.Location = new System.Drawing.Point(4, 410);
            this.ewpanelMotivorectificacion.Name = "ewpanelMotivorectificacion";
            this.ewpanelMotivorectificacion.Size = new System.Drawing.Size(492, 34);
            this.ewpanelMotivorectificacion.TabIndex = 2;
            // 
            // ewpanelMotivo
            // 
            this.ewpanelMotivo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelMotivo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelMotivo.Controls.Add(this.txtMotivo);
            this.ewpanelMotivo.Controls.Add(this.ewlabelMotivo);
            this.ewpanelMotivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelMotivo.Location = new System.Drawing.Point(2, 2);
            this.ewpanelMotivo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelMotivo.Name = "ewpanelMotivo";
            this.ewpanelMotivo.Size = new System.Drawing.Size(487, 30);
            this.ewpanelMotivo.TabIndex = 0;
            // 
            // txtMotivo
            // 
            this.txtMotivo._Alto_Despleg_Combo = 106;
            this.txtMotivo._Ancho_Despleg_Combo = 500;
            this.txtMotivo._AnchoCombo = 0;
            this.txtMotivo._Autoload_Mante_FirstValue = false;
            this.txtMotivo._CaracterAncho = ' ';
            this.txtMotivo._Clave = "codigo";
            this.txtMotivo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtMotivo._ColumnasMultiLine")));
            this.txtMotivo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMotivo._CrearManteSiCodigoNoExiste = true;
            this.txtMotivo._DescripcionError = "";
            this.txtMotivo._DescripcionOpcional = null;
            this.txtMotivo._EditMode = false;
            this.txtMotivo._EsOpcionalConfigUser = false;
            this.txtMotivo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMotivo._ListaTodosCodigos")));
            this.txtMotivo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtMotivo._Mostrar_Mante = false;
            this.txtMotivo._Mostrar_Mensaje = true;
            this.txtMotivo._PermitirConfigUser = true;
            this.txtMotivo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtMotivo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtMotivo._UsuarioPermiteConfigUser = false;
            this.txtMotivo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMotivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMotivo.Location = new System.Drawing.Point(122, 2);
            this.txtMotivo.Margin = new System.Windows.Forms.Padding(2);
            this.txtMotivo.Name = "txtMotivo";
            this.txtMotivo.Size = new System.Drawing.Size(356, 25);
            this.txtMotivo.TabIndex = 1;
            // 
            // ewlabelMotivo
            // 
            this.ewlabelMotivo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelMotivo.AutoSize = true;
            this.ewlabelMotivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelMotivo.Location = new System.Drawing.Point(10, 7);
            this.ewlabelMotivo.Name = "ewlabelMotivo";
            this.ewlabelMotivo.Size = new System.Drawing.Size(52, 17);
            this.ewlabelMotivo.TabIndex = 0;
            this.ewlabelMotivo.Text = "Motivo:";
            // 
            // ewPanelTituloFacturaOriginal
            // 
            // 
            // ewPanelTituloFacturaOriginal._Panel
            // 
            this.ewPanelTituloFacturaOriginal._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFacturaOriginal._Panel.Name = "_Panel";
            this.ewPanelTituloFacturaOriginal._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTituloFacturaOriginal._Panel.TabIndex = 1;
            this.ewPanelTituloFacturaOriginal._Titulo = "Factura original";
            this.ewPanelTituloFacturaOriginal.AllowDrop = true;
            this.ewPanelTituloFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloFacturaOriginal.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFacturaOriginal.Location = new System.Drawing.Point(1, 119);
            this.ewPanelTituloFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFacturaOriginal.Name = "ewPanelTituloFacturaOriginal";
            this.ewPanelTituloFacturaOriginal.Size = new System.Drawing.Size(490, 29);
            this.ewPanelTituloFacturaOriginal.TabIndex = 24;
            this.ewPanelTituloFacturaOriginal.TabStop = false;
            // 
            // ewpanelFacturaOriginal
            // 
            this.ewpanelFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFechaOper);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelRecargo);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelIVA);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelEjercicio);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFactura);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelFechaAsiento);
            this.ewpanelFacturaOriginal.Controls.Add(this.ewpanelBase);
            this.ewpanelFacturaOriginal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelFacturaOriginal.Location = new System.Drawing.Point(6, 5);
            this.ewpanelFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFacturaOriginal.Name = "ewpanelFacturaOriginal";
            this.ewpanelFacturaOriginal.Size = new System.Drawing.Size(495, 221);
            this.ewpanelFacturaOriginal.TabIndex = 1;
            // 
            // ewpanelFechaOper
            // 
            this.ewpanelFechaOper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFechaOper.Controls.Add(this.ewlabel1);
            this.ewpanelFechaOper.Controls.Add(this.ewdateFechaOper);
            this.ewpanelFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaOper.Location = new System.Drawing.Point(3, 65);
            this.ewpanelFechaOper.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaOper.Name = "ewpanelFechaOper";
            this.ewpanelFechaOper.Size = new System.Drawing.Size(489, 30);
            this.ewpanelFechaOper.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 7);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(107, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Fecha operación:";
            // 
            // ewdateFechaOper
            // 
            this.ewdateFechaOper._ErrorValidation = false;
            this.ewdateFechaOper._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOper._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaOper._Intervalo_Ejercicio = false;
            this.ewdateFechaOper.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaOper.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaOper.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaOper.Location = new System.Drawing.Point(123, 3);
            this.ewdateFechaOper.Name = "ewdateFechaOper";
            this.ewdateFechaOper.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaOper.TabIndex = 1;
            // 
            // ewpanelRecargo
            // 
            this.ewpanelRecargo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargoDivisa);
            this.ewpanelRecargo.Controls.Add(this.ewnumericupdownRecargo);
            this.ewpanelRecargo.Controls.Add(this.ewlabelRecargo);
            this.ewpanelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelRecargo.Location = new System.Drawing.Point(3, 190);
            this.ewpanelRecargo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRecargo.Name = "ewpanelRecargo";
            this.ewpanelRecargo.Size = new System.Drawing.Size(489, 30);
            this.ewpanelRecargo.TabIndex = 6;
            // 
            // ewlabelRecargoDivisa
            // 
            this.ewlabelRecargoDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargoDivisa.AutoSize = true;
            this.ewlabelRecargoDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargoDivisa.Location = new System.Drawing.Point(246, 6);
            this.ewlabelRecargoDivisa.Name = "ewlabelRecargoDivisa";
            this.ewlabelRecargoDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelRecargoDivisa.TabIndex = 30;
            this.ewlabelRecargoDivisa.Text = "(€)";
            this.ewlabelRecargoDivisa.Visible = false;
            // 
            // ewnumericupdownRecargo
            // 
            this.ewnumericupdownRecargo._DescripcionError = "";
            this.ewnumericupdownRecargo._DescripcionOpcional = null;
            this.ewnumericupdownRecargo._EditMode = false;
            this.ewnumericupdownRecargo._ErrorValidation = false;
            this.ewnumericupdownRecargo._EsOpcionalConfigUser = false;
            this.ewnumericupdownRecargo._PermitirConfigUser = true;
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownRecargo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownRecargo._ReadOnly = false;
            this.ewnumericupdownRecargo._SelectOnEntry = false;
            this.ewnumericupdownRecargo._Tooltip = "";
            this.ewnumericupdownRecargo._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownRecargo.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownRecargo.Location = new System.Drawing.Point(123, 2);
            this.ewnumericupdownRecargo.Name = "ewnumericupdownRecargo";
            this.ewnumericupdownRecargo.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownRecargo.TabIndex = 1;
            this.ewnumericupdownRecargo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownRecargo.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelRecargo
            // 
            this.ewlabelRecargo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelRecargo.AutoSize = true;
            this.ewlabelRecargo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelRecargo.Location = new System.Drawing.Point(10, 6);
            this.ewlabelRecargo.Name = "ewlabelRecargo";
            this.ewlabelRecargo.Size = new System.Drawing.Size(95, 17);
            this.ewlabelRecargo.TabIndex = 0;
            this.ewlabelRecargo.Text = "Cuota recargo:";
            // 
            // ewpanelIVA
            // 
            this.ewpanelIVA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelIVA.Controls.Add(this.ewlabelIVADivisa);
            this.ewpanelIVA.Controls.Add(this.ewnumericupdownIVA);
            this.ewpanelIVA.Controls.Add(this.ewlabelIVA);
            this.ewpanelIVA.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelIVA.Location = new System.Drawing.Point(3, 159);
            this.ewpanelIVA.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelIVA.Name = "ewpanelIVA";
            this.ewpanelIVA.Size = new System.Drawing.Size(489, 30);
            this.ewpanelIVA.TabIndex = 5;
            // 
            // ewlabelIVADivisa
            // 
            this.ewlabelIVADivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVADivisa.AutoSize = true;
            this.ewlabelIVADivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVADivisa.Location = new System.Drawing.Point(245, 6);
            this.ewlabelIVADivisa.Name = "ewlabelIVADivisa";
            this.ewlabelIVADivisa.Size = new System.Drawing.Size(23, 17);
            this.ewlabelIVADivisa.TabIndex = 30;
            this.ewlabelIVADivisa.Text = "(€)";
            this.ewlabelIVADivisa.Visible = false;
            // 
            // ewnumericupdownIVA
            // 
            this.ewnumericupdownIVA._DescripcionError = "";
            this.ewnumericupdownIVA._DescripcionOpcional = null;
            this.ewnumericupdownIVA._EditMode = false;
            this.ewnumericupdownIVA._ErrorValidation = false;
            this.ewnumericupdownIVA._EsOpcionalConfigUser = false;
            this.ewnumericupdownIVA._PermitirConfigUser = true;
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownIVA._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownIVA._ReadOnly = false;
            this.ewnumericupdownIVA._SelectOnEntry = false;
            this.ewnumericupdownIVA._Tooltip = "";
            this.ewnumericupdownIVA._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownIVA.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownIVA.Location = new System.Drawing.Point(123, 2);
            this.ewnumericupdownIVA.Name = "ewnumericupdownIVA";
            this.ewnumericupdownIVA.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownIVA.TabIndex = 1;
            this.ewnumericupdownIVA.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownIVA.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewlabelIVA
            // 
            this.ewlabelIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelIVA.AutoSize = true;
            this.ewlabelIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIVA.Location = new System.Drawing.Point(10, 6);
            this.ewlabelIVA.Name = "ewlabelIVA";
            this.ewlabelIVA.Size = new System.Drawing.Size(67, 17);
            this.ewlabelIVA.TabIndex = 0;
            this.ewlabelIVA.Text = "Cuota IVA:";
            // 
            // ewpanelEjercicio
            // 
            this.ewpanelEjercicio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelEjercicio.Controls.Add(this.ewtextboxAny);
            this.ewpanelEjercicio.Controls.Add(this.ewlabelEjercicio);
            this.ewpanelEjercicio.Controls.Add(this.ewdatetime1);
            this.ewpanelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEjercicio.Location = new System.Drawing.Point(3, 97);
            this.ewpanelEjercicio.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelEjercicio.Name = "ewpanelEjercicio";
            this.ewpanelEjercicio.Size = new System.Drawing.Size(489, 30);
            this.ewpanelEjercicio.TabIndex = 3;
            // 
            // ewtextboxAny
            // 
            this.ewtextboxAny._CanChangeStyle = false;
            this.ewtextboxAny._DescripcionError = "";
            this.ewtextboxAny._DescripcionOpcional = null;
            this.ewtextboxAny._EditMode = false;
            this.ewtextboxAny._ErrorValidation = false;
            this.ewtextboxAny._EsOpcionalConfigUser = false;
            this.ewtextboxAny._NoMostrarTecladoTactil = false;
            this.ewtextboxAny._PasswordChar = '\0';
            this.ewtextboxAny._PermitirConfigUser = true;
            this.ewtextboxAny._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxAny._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxAny._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxAny._SoloNumeros = false;
            this.ewtextboxAny._Tactil_Teclat_Numeric = false;
            this.ewtextboxAny._Tooltip = "";
            this.ewtextboxAny._UsuarioPermiteConfigUser = false;
            this.ewtextboxAny.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtextboxAny.Location = new System.Drawing.Point(123, 3);
            this.ewtextboxAny.Name = "ewtextboxAny";
            this.ewtextboxAny.Size = new System.Drawing.Size(74, 22);
            this.ewtextboxAny.TabIndex = 1;
            // 
            // ewlabelEjercicio
            // 
            this.ewlabelEjercicio._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelEjercicio.AutoSize = true;
            this.ewlabelEjercicio.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelEjercicio.Location = new System.Drawing.Point(10, 7);
            this.ewlabelEjercicio.Name = "ewlabelEjercicio";
            this.ewlabelEjercicio.Size = new System.Drawing.Size(59, 17);
            this.ewlabelEjercicio.TabIndex = 0;
            this.ewlabelEjercicio.Text = "Ejercicio:";
            // 
            // ewdatetime1
            // 
            this.ewdatetime1._ErrorValidation = false;
            this.ewdatetime1.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdatetime1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdatetime1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdatetime1.Location = new System.Drawing.Point(113, 3);
            this.ewdatetime1.Name = "ewdatetime1";
            this.ewdatetime1.Size = new System.Drawing.Size(0, 24);
            this.ewdatetime1.TabIndex = 0;
            // 
            // ewpanelFactura
            // 
            this.ewpanelFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFactura.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFactura.Controls.Add(this.ewInfoFra);
            this.ewpanelFactura.Controls.Add(this.ewtablelayoutpanelFactura);
            this.ewpanelFactura.Controls.Add(this.ewlabelFactura);
            this.ewpanelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFactura.Location = new System.Drawing.Point(3, 1);
            this.ewpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFactura.Name = "ewpanelFactura";
            this.ewpanelFactura.Size = new System.Drawing.Size(489, 30);
            this.ewpanelFactura.TabIndex = 0;
            // 
            // ewInfoFra
            // 
            this.ewInfoFra.Location = new System.Drawing.Point(358, 9);
            this.ewInfoFra.Name = "ewInfoFra";
            this.ewInfoFra.Size = new System.Drawing.Size(22, 21);
            this.ewInfoFra.TabIndex = 34;
            this.ewInfoFra.TabStop = false;
            this.ewInfoFra.Visible = false;
            // 
            // ewtablelayoutpanelFactura
            // 
            this.ewtablelayoutpanelFactura.ColumnCount = 2;
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutpanelFactura.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            this.ewtablelayoutpanelFactura.Controls.Add(this.btBrowFacturasSII, 1, 0);
            this.ewtablelayoutpanelFactura.Controls.Add(this.txtFactura, 0, 0);
            this.ewtablelayoutpanelFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelFactura.Location = new System.Drawing.Point(120, 0);
            this.ewtablelayoutpanelFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelFactura.Name = "ewtablelayoutpanelFactura";
            this.ewtablelayoutpanelFactura.RowCount = 1;
            this.ewtablelayoutpanelFactura.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelFactura.Size = new System.Drawing.Size(232, 29);
            this.ewtablelayoutpanelFactura.TabIndex = 33;
            // 
            // btBrowFacturasSII
            // 
            this.btBrowFacturasSII._AbrirConTeclaF4 = true;
            this.btBrowFacturasSII._Campo_Predet = "FACTURA";
            this.btBrowFacturasSII._CampoCondicionAutomatica = null;
            this.btBrowFacturasSII._Campos = "ejercicio,factura,siiframod,fecha,fechaoper,bimpo,iva,recargo";
            this.btBrowFacturasSII._Campos_No_Visibles = null;
            this.btBrowFacturasSII._Clave = "ejercicio,factura,siiframod,fecha,fechaoper,bimpo,iva,recargo";
            this.btBrowFacturasSII._ColumnasMultiLine = null;
            this.btBrowFacturasSII._DataBase = "GESTION";
            this.btBrowFacturasSII._GestionarValoresPreseleccionados = true;
            this.btBrowFacturasSII._GroupBy = null;
            this.btBrowFacturasSII._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btBrowFacturasSII._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBrowFacturasSII._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBrowFacturasSII._Tabla = "IVAREPER";
            this.btBrowFacturasSII._Titulo = "Listado de rectificaciones";
            this.btBrowFacturasSII._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Fecha operación,Base ,,Recargo";
            this.btBrowFacturasSII._Tooltip = "";
            this.btBrowFacturasSII.FlatAppearance.BorderSize = 0;
            this.btBrowFacturasSII.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowFacturasSII.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowFacturasSII.Image = ((System.Drawing.Image)(resources.GetObject("btBrowFacturasSII.Image")));
            this.btBrowFacturasSII.Location = new System.Drawing.Point(196, 4);
            this.btBrowFacturasSII.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.btBrowFacturasSII.Name = "btBrowFacturasSII";
            this.btBrowFacturasSII.NombreMantenimiento = "";
            this.btBrowFacturasSII.Size = new System.Drawing.Size(29, 23);
            this.btBrowFacturasSII.TabIndex = 1;
            this.btBrowFacturasSII.UseVisualStyleBackColor = true;
            // 
            // txtFactura
            // 
            this.txtFactura._Factura = "";
            this.txtFactura._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura._Letra = "";
            this.txtFactura._ModoCompras = false;
            this.txtFactura._ModoRectificativaVentas = false;
            this.txtFactura._Numero = "";
            this.txtFactura._ReadOnly = false;
            this.txtFactura._Valor_Vacio = false;
            this.txtFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFactura.Location = new System.Drawing.Point(0, 0);
            this.txtFactura.Margin = new System.Windows.Forms.Padding(0);
            this.txtFactura.MinimumSize = new System.Drawing.Size(0, 28);
            this.txtFactura.Name = "txtFactura";
            this.txtFactura.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFactura.Size = new System.Drawing.Size(194, 28);
            this.txtFactura.TabIndex = 0;
            // 
            // ewlabelFactura
            // 
            this.ewlabelFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelFactura.AutoSize = true;
            this.ewlabelFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFactura.Location = new System.Drawing.Point(10, 8);
            this.ewlabelFactura.Name = "ewlabelFactura";
            this.ewlabelFactura.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFactura.TabIndex = 0;
            this.ewlabelFactura.Text = "Factura:";
            // 
            // ewpanelFechaAsiento
            // 
            this.ewpanelFechaAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelFechaAsiento.Controls.Add(this.ewlblFecha);
            this.ewpanelFechaAsiento.Controls.Add(this.ewdateFechaFactura);
            this.ewpanelFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaAsiento.Location = new System.Drawing.Point(3, 33);
            this.ewpanelFechaAsiento.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelFechaAsiento.Name = "ewpanelFechaAsiento";
            this.ewpanelFechaAsiento.Size = new System.Drawing.Size(489, 30);
            this.ewpanelFechaAsiento.TabIndex = 1;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(10, 7);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(44, 17);
            this.ewlblFecha.TabIndex = 0;
            this.ewlblFecha.Text = "Fecha:";
            // 
            // ewdateFechaFactura
            // 
            this.ewdateFechaFactura._ErrorValidation = false;
            this.ewdateFechaFactura._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFactura._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateFechaFactura._Intervalo_Ejercicio = false;
            this.ewdateFechaFactura.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateFechaFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateFechaFactura.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateFechaFactura.Location = new System.Drawing.Point(123, 3);
            this.ewdateFechaFactura.Name = "ewdateFechaFactura";
            this.ewdateFechaFactura.Size = new System.Drawing.Size(108, 24);
            this.ewdateFechaFactura.TabIndex = 1;
            // 
            // ewpanelBase
            // 
            this.ewpanelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelBase.Controls.Add(this.ewllbBaseDivisa);
            this.ewpanelBase.Controls.Add(this.ewnumericupdownBase);
            this.ewpanelBase.Controls.Add(this.ewllbBase);
            this.ewpanelBase.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewpanelBase.Location = new System.Drawing.Point(3, 128);
            this.ewpanelBase.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelBase.Name = "ewpanelBase";
            this.ewpanelBase.Size = new System.Drawing.Size(489, 30);
            this.ewpanelBase.TabIndex = 4;
            // 
            // ewllbBaseDivisa
            // 
            this.ewllbBaseDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBaseDivisa.AutoSize = true;
            this.ewllbBaseDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBaseDivisa.Location = new System.Drawing.Point(246, 6);
            this.ewllbBaseDivisa.Name = "ewllbBaseDivisa";
            this.ewllbBaseDivisa.Size = new System.Drawing.Size(23, 17);
            this.ewllbBaseDivisa.TabIndex = 30;
            this.ewllbBaseDivisa.Text = "(€)";
            this.ewllbBaseDivisa.Visible = false;
            // 
            // ewnumericupdownBase
            // 
            this.ewnumericupdownBase._DescripcionError = "";
            this.ewnumericupdownBase._DescripcionOpcional = null;
            this.ewnumericupdownBase._EditMode = false;
            this.ewnumericupdownBase._ErrorValidation = false;
            this.ewnumericupdownBase._EsOpcionalConfigUser = false;
            this.ewnumericupdownBase._PermitirConfigUser = true;
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewnumericupdownBase._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewnumericupdownBase._ReadOnly = false;
            this.ewnumericupdownBase._SelectOnEntry = false;
            this.ewnumericupdownBase._Tooltip = "";
            this.ewnumericupdownBase._UsuarioPermiteConfigUser = false;
            this.ewnumericupdownBase.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewnumericupdownBase.Location = new System.Drawing.Point(123, 2);
            this.ewnumericupdownBase.Name = "ewnumericupdownBase";
            this.ewnumericupdownBase.Size = new System.Drawing.Size(120, 25);
            this.ewnumericupdownBase.TabIndex = 1;
            this.ewnumericupdownBase.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewnumericupdownBase.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewllbBase
            // 
            this.ewllbBase._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewllbBase.AutoSize = true;
            this.ewllbBase.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewllbBase.Location = new System.Drawing.Point(10, 6);
            this.ewllbBase.Name = "ewllbBase";
            this.ewllbBase.Size = new System.Drawing.Size(100, 17);
            this.ewllbBase.TabIndex = 0;
            this.ewllbBase.Text = "Base imponible:";
            // 
            // ewPanelTituloTipoRectificativa
            // 
            // 
            // ewPanelTituloTipoRectificativa._Panel
            // 
            this.ewPanelTituloTipoRectificativa._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoRectificativa._Panel.Name = "_Panel";
            this.ewPanelTituloTipoRectificativa._Panel.Size = new System.Drawing.Size(200, 434);
            this.ewPanelTituloTipoRectificativa._Panel.TabIndex = 1;
            this.ewPanelTituloTipoRectificativa._Titulo = "Tipo rectificativa";
            this.ewPanelTituloTipoRectificativa.AllowDrop = true;
            this.ewPanelTituloTipoRectificativa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewPanelTituloTipoRectificativa.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloTipoRectificativa.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloTipoRectificativa.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloTipoRectificativa.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloTipoRectificativa.Name = "ewPanelTituloTipoRectificativa";
            this.ewPanelTituloTipoRectificativa.Size = new System.Drawing.Size(491, 29);
            this.ewPanelTituloTipoRectificativa.TabIndex = 22;
            this.ewPanelTituloTipoRectificativa.TabStop = false;
            // 
            // ewpanelDatosFactura
            // 
            this.ewpanelDatosFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelARectificar);
            this.ewpanelDatosFactura.Controls.Add(this.ewpanelTipo);
            this.ewpanelDatosFactura.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelDatosFactura.Location = new System.Drawing.Point(0, 29);
            this.ewpanelDatosFactura.Name = "ewpanelDatosFactura";
            this.ewpanelDatosFactura.Size = new System.Drawing.Size(496, 87);
            this.ewpanelDatosFactura.TabIndex = 0;
            // 
            // ewpanelARectificar
            // 
            this.ewpanelARectificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelARectificar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelARectificar.Controls.Add(this.ewchkUltFra);
            this.ewpanelARectificar.Controls.Add(this.txtARectificar);
            this.ewpanelARectificar.Controls.Add(this.ewlabelARectificar);
            this.ewpanelARectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelARectificar.Location = new System.Drawing.Point(3, 33);
            this.ewpanelARectificar.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelARectificar.Name = "ewpanelARectificar";
            this.ewpanelARectificar.Size = new System.Drawing.Size(490, 52);
            this.ewpanelARectificar.TabIndex = 1;
            // 
            // ewchkUltFra
            // 
            this.ewchkUltFra._DescripcionError = "";
            this.ewchkUltFra._DescripcionOpcional = null;
            this.ewchkUltFra._EditMode = false;
            this.ewchkUltFra._EsOpcionalConfigUser = false;
            this.ewchkUltFra._GuardarEnSettings = false;
            this.ewchkUltFra._OpcionConfiguracion = "";
            this.ewchkUltFra._PermitirConfigUser = true;
            this.ewchkUltFra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkUltFra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkUltFra._UsuarioPermiteConfigUser = false;
            this.ewchkUltFra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewchkUltFra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewchkUltFra.Location = new System.Drawing.Point(123, 30);
            this.ewchkUltFra.Name = "ewchkUltFra";
            this.ewchkUltFra.Size = new System.Drawing.Size(369, 21);
            this.ewchkUltFra.TabIndex = 2;
            this.ewchkUltFra.Text = "Poder indicar última factura original a rectificar";
            this.ewchkUltFra.UseVisualStyleBackColor = true;
            // 
            // txtARectificar
            // 
            this.txtARectificar._Alto_Despleg_Combo = 106;
            this.txtARectificar._Ancho_Despleg_Combo = 202;
            this.txtARectificar._AnchoCombo = 0;
            this.txtARectificar._Autoload_Mante_FirstValue = false;
            this.txtARectificar._CaracterAncho = ' ';
            this.txtARectificar._Clave = "codigo";
            this.txtARectificar._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtARectificar._ColumnasMultiLine")));
            this.txtARectificar._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtARectificar._CrearManteSiCodigoNoExiste = true;
            this.txtARectificar._DescripcionError = "";
            this.txtARectificar._DescripcionOpcional = null;
            this.txtARectificar._EditMode = false;
            this.txtARectificar._EsOpcionalConfigUser = false;
            this.txtARectificar._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtARectificar._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtARectificar._ListaTodosCodigos")));
            this.txtARectificar._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtARectificar._Mostrar_Mante = false;
            this.txtARectificar._Mostrar_Mensaje = true;
            this.txtARectificar._PermitirConfigUser = true;
            this.txtARectificar._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtARectificar._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtARectificar._UsuarioPermiteConfigUser = false;
            this.txtARectificar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtARectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtARectificar.Location = new System.Drawing.Point(122, 3);
            this.txtARectificar.Margin = new System.Windows.Forms.Padding(2);
            this.txtARectificar.Name = "txtARectificar";
            this.txtARectificar.Size = new System.Drawing.Size(356, 25);
            this.txtARectificar.TabIndex = 1;
            // 
            // ewlabelARectificar
            // 
            this.ewlabelARectificar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelARectificar.AutoSize = true;
            this.ewlabelARectificar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelARectificar.Location = new System.Drawing.Point(10, 7);
            this.ewlabelARectificar.Name = "ewlabelARectificar";
            this.ewlabelARectificar.Size = new System.Drawing.Size(73, 17);
            this.ewlabelARectificar.TabIndex = 0;
            this.ewlabelARectificar.Text = "A rectificar:";
            // 
            // ewpanelTipo
            // 
            this.ewpanelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTipo.Controls.Add(this.txtTipo);
            this.ewpanelTipo.Controls.Add(this.ewlblTipo);
            this.ewpanelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTipo.Location = new System.Drawing.Point(3, 2);
            this.ewpanelTipo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTipo.Name = "ewpanelTipo";
            this.ewpanelTipo.Size = new System.Drawing.Size(490, 30);
            this.ewpanelTipo.TabIndex = 0;
            // 
            // txtTipo
            // 
            this.txtTipo._Alto_Despleg_Combo = 106;
            this.txtTipo._Ancho_Despleg_Combo = 202;
            this.txtTipo._AnchoCombo = 0;
            this.txtTipo._Autoload_Mante_FirstValue = false;
            this.txtTipo._CaracterAncho = ' ';
            this.txtTipo._Clave = "codigo";
            this.txtTipo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipo._ColumnasMultiLine")));
            this.txtTipo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipo._CrearManteSiCodigoNoExiste = true;
            this.txtTipo._DescripcionError = "";
            this.txtTipo._DescripcionOpcional = null;
            this.txtTipo._EditMode = false;
            this.txtTipo._EsOpcionalConfigUser = false;
            this.txtTipo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipo._ListaTodosCodigos")));
            this.txtTipo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipo._Mostrar_Mante = false;
            this.txtTipo._Mostrar_Mensaje = true;
            this.txtTipo._PermitirConfigUser = true;
            this.txtTipo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtTipo._UsuarioPermiteConfigUser = false;
            this.txtTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipo.Location = new System.Drawing.Point(122, 3);
            this.txtTipo.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipo.Name = "txtTipo";
            this.txtTipo.Size = new System.Drawing.Size(356, 25);
            this.txtTipo.TabIndex = 1;
            // 
            // ewlblTipo
            // 
            this.ewlblTipo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTipo.AutoSize = true;
            this.ewlblTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTipo.Location = new System.Drawing.Point(10, 7);
            this.ewlblTipo.Name = "ewlblTipo";
            this.ewlblTipo.Size = new System.Drawing.Size(37, 17);
            this.ewlblTipo.TabIndex = 0;
            this.ewlblTipo.Text = "Tipo:";
            // 
            // ewpanelTCFacturaOriginal
            // 
            this.ewpanelTCFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanelTCFacturaOriginal.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTCFacturaOriginal.Controls.Add(this.ewTCFacturaOriginal);
            this.ewpanelTCFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTCFacturaOriginal.Location = new System.Drawing.Point(-3, 142);
            this.ewpanelTCFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTCFacturaOriginal.Name = "ewpanelTCFacturaOriginal";
            this.ewpanelTCFacturaOriginal.Size = new System.Drawing.Size(506, 238);
            this.ewpanelTCFacturaOriginal.TabIndex = 29;
            // 
            // ewTCFacturaOriginal
            // 
            this.ewTCFacturaOriginal._NavegacionTeclasEspeciales = false;
            this.ewTCFacturaOriginal._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTCFacturaOriginal._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTCFacturaOriginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTCFacturaOriginal.Controls.Add(this.tabFacturaOriginalSimple);
            this.ewTCFacturaOriginal.Controls.Add(this.tabFacturaOriginalMultiple);
            this.ewTCFacturaOriginal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTCFacturaOriginal.ItemSize = new System.Drawing.Size(57, 1);
            this.ewTCFacturaOriginal.Location = new System.Drawing.Point(0, 0);
            this.ewTCFacturaOriginal.Margin = new System.Windows.Forms.Padding(0);
            this.ewTCFacturaOriginal.Multiline = true;
            this.ewTCFacturaOriginal.Name = "ewTCFacturaOriginal";
            this.ewTCFacturaOriginal.Padding = new System.Drawing.Point(0, 0);
            this.ewTCFacturaOriginal.SelectedIndex = 0;
            this.ewTCFacturaOriginal.Size = new System.Drawing.Size(506, 239);
            this.ewTCFacturaOriginal.TabIndex = 0;
            // 
            // tabFacturaOriginalSimple
            // 
            this.tabFacturaOriginalSimple.BackColor = System.Drawing.SystemColors.Control;
            this.tabFacturaOriginalSimple.Controls.Add(this.ewpanelFacturaOriginal);
            this.tabFacturaOriginalSimple.Location = new System.Drawing.Point(4, 5);
            this.tabFacturaOriginalSimple.Margin = new System.Windows.Forms.Padding(0);
            this.tabFacturaOriginalSimple.Name = "tabFacturaOriginalSimple";
            this.tabFacturaOriginalSimple.Size = new System.Drawing.Size(498, 230);
            this.tabFacturaOriginalSimple.TabIndex = 0;
            this.tabFacturaOriginalSimple.Text = "Simple";
            // 
            // tabFacturaOriginalMultiple
            // 
            this.tabFacturaOriginalMultiple.BackColor = System.Drawing.SystemColors.Control;
            this.tabFacturaOriginalMultiple.Controls.Add(this.ewtablelayoutpanel1);
            this.tabFacturaOriginalMultiple.Location = new System.Drawing.Point(4, 5);
            this.tabFacturaOriginalMultiple.Margin = new System.Windows.Forms.Padding(0);
            this.tabFacturaOriginalMultiple.Name = "tabFacturaOriginalMultiple";
            this.tabFacturaOriginalMultiple.Size = new System.Drawing.Size(498, 230);
            this.tabFacturaOriginalMultiple.TabIndex = 1;
            this.tabFacturaOriginalMultiple.Text = "Multiple";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Controls.Add(this.mtgVariasFacturasOriginales, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(498, 230);
            this.ewtablelayoutpanel1.TabIndex = 2;
            // 
            // mtgVariasFacturasOriginales
            // 
            this.mtgVariasFacturasOriginales._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mtgVariasFacturasOriginales._Anadir_Text = "Añadir";
            this.mtgVariasFacturasOriginales._Anadir_Tooltip = "";
            this.mtgVariasFacturasOriginales._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mtgVariasFacturasOriginales._Borrar_Text = "Borrar";
            this.mtgVariasFacturasOriginales._Borrar_Tooltip = "";
            this.mtgVariasFacturasOriginales._CurrentCel = null;
            this.mtgVariasFacturasOriginales._Insertar_Text = "Insertar";
            this.mtgVariasFacturasOriginales._Insertar_Tooltip = "";
            this.mtgVariasFacturasOriginales._InsertarConIntro = true;
            this.mtgVariasFacturasOriginales._ManteTRel = null;
            this.mtgVariasFacturasOriginales._MostrarBrowMante = true;
            this.mtgVariasFacturasOriginales._PrintTitle = null;
            this.mtgVariasFacturasOriginales._ReadOnly = false;
            this.mtgVariasFacturasOriginales._RecuadroVisible = false;
            this.mtgVariasFacturasOriginales._Tactil = false;
            this.mtgVariasFacturasOriginales._Texto_Borrar_Registro = "";
            this.mtgVariasFacturasOriginales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mtgVariasFacturasOriginales.Location = new System.Drawing.Point(3, 3);
            this.mtgVariasFacturasOriginales.Name = "mtgVariasFacturasOriginales";
            this.mtgVariasFacturasOriginales.Size = new System.Drawing.Size(492, 194);
            this.mtgVariasFacturasOriginales.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewNoExiste);
            this.ewpanel1.Controls.Add(this.ewLeyendaNoExiste);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 200);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(498, 30);
            this.ewpanel1.TabIndex = 1;
            // 
            // ewNoExiste
            // 
            this.ewNoExiste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewNoExiste.AutoSize = true;
            this.ewNoExiste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewNoExiste.Location = new System.Drawing.Point(38, 8);
            this.ewNoExiste.Name = "ewNoExiste";
            this.ewNoExiste.Size = new System.Drawing.Size(260, 17);
            this.ewNoExiste.TabIndex = 2;
            this.ewNoExiste.Text = "La factura introducida no existe en Sage 50";
            // 
            // ewLeyendaNoExiste
            // 
            this.ewLeyendaNoExiste._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLeyendaNoExiste.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewLeyendaNoExiste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLeyendaNoExiste.Location = new System.Drawing.Point(12, 6);
            this.ewLeyendaNoExiste.Name = "ewLeyendaNoExiste";
            this.ewLeyendaNoExiste.Size = new System.Drawing.Size(20, 20);
            this.ewLeyendaNoExiste.TabIndex = 1;
            // 
            // DatosFacturaRectificativa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.ewpanelTCFacturaOriginal);
            this.Controls.Add(this.ewpanelRazon);
            this.Controls.Add(this.ewPanelTituloFacturaE);
            this.Controls.Add(this.ewPanelTituloMotivoRectificacion);
            this.Controls.Add(this.ewpanelMotivorectificacion);
            this.Controls.Add(this.ewPanelTituloFacturaOriginal);
            this.Controls.Add(this.ewPanelTituloTipoRectificativa);
            this.Controls.Add(this.ewpanelDatosFactura);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(370, 485);
            this.Name = "DatosFacturaRectificativa";
            this.Size = new System.Drawing.Size(508, 516);
            this.ewpanelRazon.ResumeLayout(false);
            this.ewpanelRazon.PerformLayout();
            this.ewPanelTituloFacturaE.ResumeLayout(false);
            this.ewPanelTituloMotivoRectificacion.ResumeLayout(false);
            this.ewpanelMotivorectificacion.ResumeLayout(false);
            this.ewpanelMotivo.ResumeLayout(false);
            this.ewpanelMotivo.PerformLayout();
            this.ewPanelTituloFacturaOriginal.ResumeLayout(false);
            this.ewpanelFacturaOriginal.ResumeLayout(false);
            this.ewpanelFechaOper.ResumeLayout(false);
            this.ewpanelFechaOper.PerformLayout();
            this.ewpanelRecargo.ResumeLayout(false);
            this.ewpanelRecargo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownRecargo)).EndInit();
            this.ewpanelIVA.ResumeLayout(false);
            this.ewpanelIVA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownIVA)).EndInit();
            this.ewpanelEjercicio.ResumeLayout(false);
            this.ewpanelEjercicio.PerformLayout();
            this.ewpanelFactura.ResumeLayout(false);
            this.ewpanelFactura.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoFra)).EndInit();
            this.ewtablelayoutpanelFactura.ResumeLayout(false);
            this.ewpanelFechaAsiento.ResumeLayout(false);
            this.ewpanelFechaAsiento.PerformLayout();
            this.ewpanelBase.ResumeLayout(false);
            this.ewpanelBase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupdownBase)).EndInit();
            this.ewPanelTituloTipoRectificativa.ResumeLayout(false);
            this.ewpanelDatosFactura.ResumeLayout(false);
            this.ewpanelARectificar.ResumeLayout(false);
            this.ewpanelARectificar.PerformLayout();
            this.ewpanelTipo.ResumeLayout(false);
            this.ewpanelTipo.PerformLayout();
            this.ewpanelTCFacturaOriginal.ResumeLayout(false);
            this.ewTCFacturaOriginal.ResumeLayout(false);
            this.tabFacturaOriginalSimple.ResumeLayout(false);
            this.tabFacturaOriginalMultiple.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
