/*
 * Lays out the freight dialog's panels and fields, and hooks the Load, accept-click and
 * triangular-checkbox handlers.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : brinoria.formul.Forms.FormDialog
    {
        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Layout stays suspended while every control is configured, then resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPortesCompra));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTituloDatosPortes = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ewPanelCabecera = new brinoria.objetos.ewpanel();
            this.ewlblPronto = new brinoria.objetos.ewlabel();
            this.ewRdbDespuesPronto = new brinoria.objetos.ewradiobutton();
            this.ewChkInc_Fra = new brinoria.objetos.ewcheckbox();
            this.ewChkIvaInc = new brinoria.objetos.ewcheckbox();
            this.ewRdbAntesPronto = new brinoria.objetos.ewradiobutton();
            this.txtAgencia = new brinoria.txtbox.UserControls.txtAgencia();
            this.txtIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewLblIvaAsignado = new brinoria.objetos.ewlabel();
            this.ewLabelAgencia = new brinoria.objetos.ewlabel();
            this.ewLblProveedor = new brinoria.objetos.ewlabel();
            this.ewTxtNombreProveedor = new brinoria.objetos.ewtextbox();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewTxtFactura = new brinoria.objetos.ewtextbox();
            this.ewTxtAlbaran = new brinoria.objetos.ewtextbox();
            this.ewLblAlbaran = new brinoria.objetos.ewlabel();
            this.ewPanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridAlbaranes = new brinoria.objetos.ewgrid();
            this.ewPanelTituloAlbaranesFactura = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelIntrastat = new brinoria.objetos.ewpanel();
            this.ewbtnGastos = new brinoria.botones.UserControls.btInfo();
            this.ewbtnTriangular = new brinoria.botones.UserControls.btInfo();
            this.ewchTriangular = new brinoria.objetos.ewcheckbox();
            this.ewTxtGastosNF = new brinoria.objetos.ewnumericupdown();
            this.ewLblGastosNFt = new brinoria.objetos.ewlabel();
            this.ewTxtKmFrontera = new brinoria.objetos.ewnumericupdown();
            this.ewTxtKmDestino = new brinoria.objetos.ewnumericupdown();
            this.ewLblKmFrontera = new brinoria.objetos.ewlabel();
            this.ewLblKmDestino = new brinoria.objetos.ewlabel();
            this.ewPanelTituloIntrastat = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewLblCondiEntrega = new brinoria.objetos.ewlabel();
            this.ewTxtCondEntrega = new brinoria.objetos.ewtextbox();
            this.ewLblPais = new brinoria.objetos.ewlabel();
            this.txtPaises1 = new brinoria.txtbox.UserControls.txtPaises();
            this.ewpanelImportes = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelImportes = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelImporte = new brinoria.objetos.ewpanel();
            this.ewTxtImporte = new brinoria.objetos.ewnumericupdown();
            this.ewLblImporte = new brinoria.objetos.ewlabel();
            this.ewpanelImporteDivisa = new brinoria.objetos.ewpanel();
            this.ewTxtImporteDiv = new brinoria.objetos.ewnumericupdown();
            this.ewLblImporteDiv = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloDatosPortes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.ewPanelCabecera.SuspendLayout();
            this.ewPanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).BeginInit();
            this.ewPanelTituloAlbaranesFactura.SuspendLayout();
            this.ewPanelIntrastat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtGastosNF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmFrontera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmDestino)).BeginInit();
            this.ewPanelTituloIntrastat.SuspendLayout();
            this.ewpanelImportes.SuspendLayout();
            this.ewtablelayoutpanelImportes.SuspendLayout();
            this.ewpanelImporte.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporte)).BeginInit();
            this.ewpanelImporteDivisa.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporteDiv)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(403, 636);
            this.btDocCancelar1.TabIndex = 5;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(424, 636);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(278, 636);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloDatosPortes
            // 
            this.ewPanelTituloDatosPortes._Panel.AllowDrop = true;
            this.ewPanelTituloDatosPortes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloDatosPortes._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloDatosPortes._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloDatosPortes._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloDatosPortes._Panel.Name = "_Panel";
            this.ewPanelTituloDatosPortes._Panel.Size = new System.Drawing.Size(532, 27);
            this.ewPanelTituloDatosPortes._Panel.TabIndex = 1;
            this.ewPanelTituloDatosPortes._Titulo = "Datos portes";
            this.ewPanelTituloDatosPortes.AllowDrop = true;
            this.ewPanelTituloDatosPortes.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloDatosPortes.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloDatosPortes.Location = new System.Drawing.Point(2, 2);
            this.ewPanelTituloDatosPortes.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloDatosPortes.Name = "ewPanelTituloDatosPortes";
            this.ewPanelTituloDatosPortes.Size = new System.Drawing.Size(532, 27);
            this.ewPanelTituloDatosPortes.TabIndex = 0;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgrid1._DescripcionOpcional = null;
            this.ewgrid1._EditMode = false;
            this.ewgrid1._EsOpcionalConfigUser = false;
            this.ewgrid1._PermitirConfigUser = false;
            this.ewgrid1._UsuarioPermiteConfigUser = false;
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(0, 0);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.Size = new System.Drawing.Size(240, 150);
            this.ewgrid1.TabIndex = 0;
            // 
            // ewPanelCabecera
            // 
            this.ewPanelCabecera.Controls.Add(this.ewlblPronto);
            this.ewPanelCabecera.Controls.Add(this.ewRdbDespuesPronto);
            this.ewPanelCabecera.Controls.Add(this.ewChkInc_Fra);
            this.ewPanelCabecera.Controls.Add(this.ewChkIvaInc);
            this.ewPanelCabecera.Controls.Add(this.ewRdbAntesPronto);
            this.ewPanelCabecera.Controls.Add(this.txtAgencia);
            this.ewPanelCabecera.Controls.Add(this.txtIva);
            this.ewPanelCabecera.Controls.Add(this.ewLblIvaAsignado);
            this.ewPanelCabecera.Controls.Add(this.ewLabelAgencia);
            this.ewPanelCabecera.Controls.Add(this.ewLblProveedor);
            this.ewPanelCabecera.Controls.Add(this.ewTxtNombreProveedor);
            this.ewPanelCabecera.Controls.Add(this.ewLblFactura);
            this.ewPanelCabecera.Controls.Add(this.ewTxtFactura);
            this.ewPanelCabecera.Controls.Add(this.ewTxtAlbaran);
            this.ewPanelCabecera.Controls.Add(this.ewLblAlbaran);
            this.ewPanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelCabecera.Location = new System.Drawing.Point(0, 30);
            this.ewPanelCabecera.Name = "ewPanelCabecera";
            this.ewPanelCabecera.Size = new System.Drawing.Size(534, 196);
            this.ewPanelCabecera.TabIndex = 1;
            // 
            // ewlblPronto
            // 
            this.ewlblPronto._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblPronto.AutoSize = true;
            this.ewlblPronto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblPronto.Location = new System.Drawing.Point(14, 133);
            this.ewlblPronto.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewlblPronto.Name = "ewlblPronto";
            this.ewlblPronto.Size = new System.Drawing.Size(85, 17);
            this.ewlblPronto.TabIndex = 10;
            this.ewlblPronto.Text = "Pronto pago:";
            // 
            // ewRdbDespuesPronto
            // 
            this.ewRdbDespuesPronto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewRdbDespuesPronto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewRdbDespuesPronto.AutoSize = true;
            this.ewRdbDespuesPronto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbDespuesPronto.Location = new System.Drawing.Point(343, 132);
            this.ewRdbDespuesPronto.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbDespuesPronto.Name = "ewRdbDespuesPronto";
            this.ewRdbDespuesPronto.Size = new System.Drawing.Size(177, 21);
            this.ewRdbDespuesPronto.TabIndex = 12;
            this.ewRdbDespuesPronto.TabStop = true;
            this.ewRdbDespuesPronto.Text = "Después del pronto pago";
            this.ewRdbDespuesPronto.UseVisualStyleBackColor = true;
            // 
            // ewChkInc_Fra
            // 
            this.ewChkInc_Fra._DescripcionError = "";
            this.ewChkInc_Fra._DescripcionOpcional = null;
            this.ewChkInc_Fra._EditMode = false;
            this.ewChkInc_Fra._EsOpcionalConfigUser = false;
            this.ewChkInc_Fra._GuardarEnSettings = false;
            this.ewChkInc_Fra._OpcionConfiguracion = "";
            this.ewChkInc_Fra._PermitirConfigUser = true;
            this.ewChkInc_Fra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewChkInc_Fra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewChkInc_Fra._UsuarioPermiteConfigUser = false;
            this.ewChkInc_Fra.AutoSize = true;
            this.ewChkInc_Fra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChkInc_Fra.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewChkInc_Fra.Location = new System.Drawing.Point(230, 159);
            this.ewChkInc_Fra.Margin = new System.Windows.Forms.Padding(2);
            this.ewChkInc_Fra.Name = "ewChkInc_Fra";
            this.ewChkInc_Fra.Size = new System.Drawing.Size(191, 21);
            this.ewChkInc_Fra.TabIndex = 14;
            this.ewChkInc_Fra.Text = "Incluir en factura de compra";
            this.ewChkInc_Fra.UseVisualStyleBackColor = true;
            // 
            // ewChkIvaInc
            // 
            this.ewChkIvaInc._DescripcionError = "";
            this.ewChkIvaInc._DescripcionOpcional = null;
            this.ewChkIvaInc._EditMode = false;
            this.ewChkIvaInc._EsOpcionalConfigUser = false;
            this.ewChkIvaInc._GuardarEnSettings = false;
            this.ewChkIvaInc._OpcionConfiguracion = "";
            this.ewChkIvaInc._PermitirConfigUser = true;
            this.ewChkIvaInc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewChkIvaInc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewChkIvaInc._UsuarioPermiteConfigUser = false;
            this.ewChkIvaInc.AutoSize = true;
            this.ewChkIvaInc.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewChkIvaInc.Location = new System.Drawing.Point(15, 159);
            this.ewChkIvaInc.Margin = new System.Windows.Forms.Padding(2);
            this.ewChkIvaInc.Name = "ewChkIvaInc";
            this.ewChkIvaInc.Size = new System.Drawing.Size(94, 21);
            this.ewChkIvaInc.TabIndex = 13;
            this.ewChkIvaInc.Text = "IVA incluido";
            this.ewChkIvaInc.UseVisualStyleBackColor = true;
            // 
            // ewRdbAntesPronto
            // 
            this.ewRdbAntesPronto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewRdbAntesPronto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewRdbAntesPronto.AutoSize = true;
            this.ewRdbAntesPronto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewRdbAntesPronto.Location = new System.Drawing.Point(104, 132);
            this.ewRdbAntesPronto.Margin = new System.Windows.Forms.Padding(2);
            this.ewRdbAntesPronto.Name = "ewRdbAntesPronto";
            this.ewRdbAntesPronto.Size = new System.Drawing.Size(238, 21);
            this.ewRdbAntesPronto.TabIndex = 11;
            this.ewRdbAntesPronto.TabStop = true;
            this.ewRdbAntesPronto.Text = "Incluir portes antes del pronto pago";
            this.ewRdbAntesPronto.UseVisualStyleBackColor = true;
            // 
            // txtAgencia
            // 
            this.txtAgencia._Alto_Despleg_Combo = 106;
            this.txtAgencia._Ancho_Despleg_Combo = 229;
            this.txtAgencia._AnchoCombo = 0;
            this.txtAgencia._Autoload_Mante_FirstValue = false;
            this.txtAgencia._Browser_Campo_Predet = "NOMBRE";
            this.txtAgencia._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAgencia._Browser_Clave = "CODIGO";
            this.txtAgencia._Browser_Database = "GESTION";
            this.txtAgencia._Browser_Tabla = "AGENCIA";
            this.txtAgencia._Browser_Titulo = "Listado de agencias";
            this.txtAgencia._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAgencia._CaracterAncho = ' ';
            this.txtAgencia._Clave = "CODIGO";
            this.txtAgencia._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtAgencia._ColumnasMultiLine")));
            this.txtAgencia._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtAgencia._CrearManteSiCodigoNoExiste = true;
            this.txtAgencia._Database = "GESTION";
            this.txtAgencia._DescripcionError = "";
            this.txtAgencia._DescripcionOpcional = null;
            this.txtAgencia._EditMode = false;
            this.txtAgencia._EsOpcionalConfigUser = false;
            this.txtAgencia._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia._Len = 3;
            this.txtAgencia._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAgencia._ListaTodosCodigos")));
            this.txtAgencia._Mante = "AGENCIA";
            this.txtAgencia._Mensaje_No_Existe = "El código de la agencia no existe";
            this.txtAgencia._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtAgencia._Mostrar_Mensaje = true;
            this.txtAgencia._Nombre = "NOMBRE";
            this.txtAgencia._PermitirConfigUser = true;
            this.txtAgencia._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtAgencia._Relleno = '0';
            this.txtAgencia._Tabla = "AGENCIA";
            this.txtAgencia._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAgencia._UsuarioPermiteConfigUser = false;
            this.txtAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtAgencia.Location = new System.Drawing.Point(107, 70);
            this.txtAgencia.Margin = new System.Windows.Forms.Padding(2);
            this.txtAgencia.Name = "txtAgencia";
            this.txtAgencia.Size = new System.Drawing.Size(400, 25);
            this.txtAgencia.TabIndex = 7;
            // 
            // txtIva
            // 
            this.txtIva._Alto_Despleg_Combo = 106;
            this.txtIva._Ancho_Despleg_Combo = 229;
            this.txtIva._AnchoCombo = 0;
            this.txtIva._Autoload_Mante_FirstValue = false;
            this.txtIva._Browser_Campo_Predet = "NOMBRE";
            this.txtIva._Browser_Campos = "CODIGO,NOMBRE";
            this.txtIva._Browser_Clave = "CODIGO";
            this.txtIva._Browser_Database = "GESTION";
            this.txtIva._Browser_Tabla = "TIPO_IVA";
            this.txtIva._Browser_Titulos_Campos = "Código,Nombre";
            this.txtIva._CaracterAncho = ' ';
            this.txtIva._Clave = "CODIGO";
            this.txtIva._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtIva._ColumnasMultiLine")));
            this.txtIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtIva._CrearManteSiCodigoNoExiste = true;
            this.txtIva._Database = "GESTION";
            this.txtIva._DescripcionError = "";
            this.txtIva._DescripcionOpcional = null;
            this.txtIva._EditMode = false;
            this.txtIva._EsOpcionalConfigUser = false;
            this.txtIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIva._Len = 2;
            this.txtIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtIva._ListaTodosCodigos")));
            this.txtIva._Mante = "TIPO_IVA";
            this.txtIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtIva._Mostrar_Mensaje = true;
            this.txtIva._MostrarBotonesAdicionales = true;
            this.txtIva._Nombre = "NOMBRE";
            this.txtIva._PermitirConfigUser = true;
            this.txtIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtIva._Relleno = '0';
            this.txtIva._Tabla = "TIPO_IVA";
            this.txtIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtIva._TooltipParaTextBox = null;
            this.txtIva._UsuarioPermiteConfigUser = false;
            this.txtIva._Valor_Vacio = true;
            this.txtIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtIva.Location = new System.Drawing.Point(107, 101);
            this.txtIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtIva.Name = "txtIva";
            this.txtIva.Size = new System.Drawing.Size(400, 25);
            this.txtIva.TabIndex = 9;
            // 
            // ewLblIvaAsignado
            // 
            this.ewLblIvaAsignado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblIvaAsignado.AutoSize = true;
            this.ewLblIvaAsignado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblIvaAsignado.Location = new System.Drawing.Point(14, 105);
            this.ewLblIvaAsignado.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblIvaAsignado.Name = "ewLblIvaAsignado";
            this.ewLblIvaAsignado.Size = new System.Drawing.Size(87, 17);
            this.ewLblIvaAsignado.TabIndex = 8;
            this.ewLblIvaAsignado.Text = "IVA asignado:";
            // 
            // ewLabelAgencia
            // 
            this.ewLabelAgencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelAgencia.AutoSize = true;
            this.ewLabelAgencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelAgencia.Location = new System.Drawing.Point(14, 74);
            this.ewLabelAgencia.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLabelAgencia.Name = "ewLabelAgencia";
            this.ewLabelAgencia.Size = new System.Drawing.Size(57, 17);
            this.ewLabelAgencia.TabIndex = 6;
            this.ewLabelAgencia.Text = "Agencia:";
            // 
            // ewLblProveedor
            // 
            this.ewLblProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblProveedor.AutoSize = true;
            this.ewLblProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblProveedor.Location = new System.Drawing.Point(14, 41);
            this.ewLblProveedor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblProveedor.Name = "ewLblProveedor";
            this.ewLblProveedor.Size = new System.Drawing.Size(72, 17);
            this.ewLblProveedor.TabIndex = 4;
            this.ewLblProveedor.Text = "Proveedor:";
            // 
            // ewTxtNombreProveedor
            // 
            this.ewTxtNombreProveedor._CanChangeStyle = false;
            this.ewTxtNombreProveedor._DescripcionError = "";
            this.ewTxtNombreProveedor._DescripcionOpcional = null;
            this.ewTxtNombreProveedor._EditMode = false;
            this.ewTxtNombreProveedor._ErrorValidation = false;
            this.ewTxtNombreProveedor._EsOpcionalConfigUser = false;
            this.ewTxtNombreProveedor._NoMostrarTecladoTactil = false;
            this.ewTxtNombreProveedor._PasswordChar = '\0';
            this.ewTxtNombreProveedor._PermitirConfigUser = true;
            this.ewTxtNombreProveedor._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtNombreProveedor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtNombreProveedor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtNombreProveedor._SoloNumeros = false;
            this.ewTxtNombreProveedor._Tactil_Teclat_Numeric = false;
            this.ewTxtNombreProveedor._Tooltip = "";
            this.ewTxtNombreProveedor._UsuarioPermiteConfigUser = false;
            this.ewTxtNombreProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtNombreProveedor.Location = new System.Drawing.Point(107, 38);
            this.ewTxtNombreProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtNombreProveedor.Name = "ewTxtNombreProveedor";
            this.ewTxtNombreProveedor.ReadOnly = true;
            this.ewTxtNombreProveedor.Size = new System.Drawing.Size(393, 24);
            this.ewTxtNombreProveedor.TabIndex = 5;
            this.ewTxtNombreProveedor.TabStop = false;
            // 
            // ewLblFactura
            // 
            this.ewLblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFactura.AutoSize = true;
            this.ewLblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFactura.Location = new System.Drawing.Point(227, 9);
            this.ewLblFactura.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewLblFactura.TabIndex = 2;
            this.ewLblFactura.Text = "Factura:";
            // 
            // ewTxtFactura
            // 
            this.ewTxtFactura._CanChangeStyle = false;
            this.ewTxtFactura._DescripcionError = "";
            this.ewTxtFactura._DescripcionOpcional = null;
            this.ewTxtFactura._EditMode = false;
            this.ewTxtFactura._ErrorValidation = false;
            this.ewTxtFactura._EsOpcionalConfigUser = false;
            this.ewTxtFactura._NoMostrarTecladoTactil = false;
            this.ewTxtFactura._PasswordChar = '\0';
            this.ewTxtFactura._PermitirConfigUser = true;
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtFactura._SoloNumeros = false;
            this.ewTxtFactura._Tactil_Teclat_Numeric = false;
            this.ewTxtFactura._Tooltip = "";
            this.ewTxtFactura._UsuarioPermiteConfigUser = false;
            this.ewTxtFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtFactura.Location = new System.Drawing.Point(290, 6);
            this.ewTxtFactura.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtFactura.Name = "ewTxtFactura";
            this.ewTxtFactura.ReadOnly = true;
            this.ewTxtFactura.Size = new System.Drawing.Size(210, 24);
            this.ewTxtFactura.TabIndex = 3;
            this.ewTxtFactura.TabStop = false;
            this.ewTxtFactura.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewTxtAlbaran
            // 
            this.ewTxtAlbaran._CanChangeStyle = false;
            this.ewTxtAlbaran._DescripcionError = "";
            this.ewTxtAlbaran._DescripcionOpcional = null;
            this.ewTxtAlbaran._EditMode = false;
            this.ewTxtAlbaran._ErrorValidation = false;
            this.ewTxtAlbaran._EsOpcionalConfigUser = false;
            this.ewTxtAlbaran._NoMostrarTecladoTactil = false;
            this.ewTxtAlbaran._PasswordChar = '\0';
            this.ewTxtAlbaran._PermitirConfigUser = true;
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtAlbaran._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtAlbaran._SoloNumeros = false;
            this.ewTxtAlbaran._Tactil_Teclat_Numeric = false;
            this.ewTxtAlbaran._Tooltip = "";
            this.ewTxtAlbaran._UsuarioPermiteConfigUser = false;
            this.ewTxtAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtAlbaran.Location = new System.Drawing.Point(107, 6);
            this.ewTxtAlbaran.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtAlbaran.Name = "ewTxtAlbaran";
            this.ewTxtAlbaran.ReadOnly = true;
            this.ewTxtAlbaran.Size = new System.Drawing.Size(107, 24);
            this.ewTxtAlbaran.TabIndex = 1;
            this.ewTxtAlbaran.TabStop = false;
            this.ewTxtAlbaran.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewLblAlbaran
            // 
            this.ewLblAlbaran._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblAlbaran.AutoSize = true;
            this.ewLblAlbaran.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblAlbaran.Location = new System.Drawing.Point(14, 9);
            this.ewLblAlbaran.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblAlbaran.Name = "ewLblAlbaran";
            this.ewLblAlbaran.Size = new System.Drawing.Size(56, 17);
            this.ewLblAlbaran.TabIndex = 0;
            this.ewLblAlbaran.Text = "Albarán:";
            // 
            // ewPanelGrid
            // 
            this.ewPanelGrid.Controls.Add(this.ewgridAlbaranes);
            this.ewPanelGrid.Controls.Add(this.ewPanelTituloAlbaranesFactura);
            this.ewPanelGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelGrid.Location = new System.Drawing.Point(0, 221);
            this.ewPanelGrid.Name = "ewPanelGrid";
            this.ewPanelGrid.Size = new System.Drawing.Size(534, 211);
            this.ewPanelGrid.TabIndex = 2;
            // 
            // ewgridAlbaranes
            // 
            this.ewgridAlbaranes._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridAlbaranes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridAlbaranes._DescripcionOpcional = null;
            this.ewgridAlbaranes._EditMode = false;
            this.ewgridAlbaranes._EsOpcionalConfigUser = false;
            this.ewgridAlbaranes._PermitirConfigUser = false;
            this.ewgridAlbaranes._UsuarioPermiteConfigUser = false;
            this.ewgridAlbaranes.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ewgridAlbaranes.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridAlbaranes.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewgridAlbaranes.EnableHeadersVisualStyles = false;
            this.ewgridAlbaranes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridAlbaranes.Location = new System.Drawing.Point(8, 36);
            this.ewgridAlbaranes.Name = "ewgridAlbaranes";
            this.ewgridAlbaranes.RowHeadersVisible = false;
            this.ewgridAlbaranes.Size = new System.Drawing.Size(511, 165);
            this.ewgridAlbaranes.TabIndex = 1;
            // 
            // ewPanelTituloAlbaranesFactura
            // 
            this.ewPanelTituloAlbaranesFactura._Panel.AllowDrop = true;
            this.ewPanelTituloAlbaranesFactura._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloAlbaranesFactura._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloAlbaranesFactura._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAlbaranesFactura._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloAlbaranesFactura._Panel.Name = "_Panel";
            this.ewPanelTituloAlbaranesFactura._Panel.Size = new System.Drawing.Size(532, 26);
            this.ewPanelTituloAlbaranesFactura._Panel.TabIndex = 1;
            this.ewPanelTituloAlbaranesFactura._Titulo = "Portes albaranes factura";
            this.ewPanelTituloAlbaranesFactura.AllowDrop = true;
            this.ewPanelTituloAlbaranesFactura.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAlbaranesFactura.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAlbaranesFactura.Location = new System.Drawing.Point(0, 3);
            this.ewPanelTituloAlbaranesFactura.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAlbaranesFactura.Name = "ewPanelTituloAlbaranesFactura";
            this.ewPanelTituloAlbaranesFactura.Size = new System.Drawing.Size(532, 26);
            this.ewPanelTituloAlbaranesFactura.TabIndex = 0;
            // 
            // ewPanelIntrastat
            // 
            this.ewPanelIntrastat.Controls.Add(this.ewbtnGastos);
            this.ewPanelIntrastat.Controls.Add(this.ewbtnTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewchTriangular);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtGastosNF);
            this.ewPanelIntrastat.Controls.Add(this.ewLblGastosNFt);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmFrontera);
            this.ewPanelIntrastat.Controls.Add(this.ewLblKmDestino);
            this.ewPanelIntrastat.Controls.Add(this.ewPanelTituloIntrastat);
            this.ewPanelIntrastat.Controls.Add(this.ewLblCondiEntrega);
            this.ewPanelIntrastat.Controls.Add(this.ewTxtCondEntrega);
            this.ewPanelIntrastat.Controls.Add(this.ewLblPais);
            this.ewPanelIntrastat.Controls.Add(this.txtPaises1);
            this.ewPanelIntrastat.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIntrastat.Location = new System.Drawing.Point(0, 475);
            this.ewPanelIntrastat.Name = "ewPanelIntrastat";
            this.ewPanelIntrastat.Size = new System.Drawing.Size(534, 155);
            this.ewPanelIntrastat.TabIndex = 3;
            // 
            // ewbtnGastos
            // 
            this.ewbtnGastos._NavegadorExterno = false;
            this.ewbtnGastos._UrlMasInformacion = null;
            this.ewbtnGastos._UrlWeb = null;
            this.ewbtnGastos.Location = new System.Drawing.Point(498, 62);
            this.ewbtnGastos.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtnGastos.Name = "ewbtnGastos";
            this.ewbtnGastos.Size = new System.Drawing.Size(27, 27);
            this.ewbtnGastos.TabIndex = 108;
            // 
            // ewbtnTriangular
            // 
            this.ewbtnTriangular._NavegadorExterno = false;
            this.ewbtnTriangular._UrlMasInformacion = null;
            this.ewbtnTriangular._UrlWeb = null;
            this.ewbtnTriangular.Location = new System.Drawing.Point(158, 32);
            this.ewbtnTriangular.Margin = new System.Windows.Forms.Padding(0);
            this.ewbtnTriangular.Name = "ewbtnTriangular";
            this.ewbtnTriangular.Size = new System.Drawing.Size(27, 27);
            this.ewbtnTriangular.TabIndex = 107;
            // 
            // ewchTriangular
            // 
            this.ewchTriangular._DescripcionError = "";
            this.ewchTriangular._DescripcionOpcional = null;
            this.ewchTriangular._EditMode = false;
            this.ewchTriangular._EsOpcionalConfigUser = false;
            this.ewchTriangular._GuardarEnSettings = false;
            this.ewchTriangular._OpcionConfiguracion = "";
            this.ewchTriangular._PermitirConfigUser = true;
            this.ewchTriangular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchTriangular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchTriangular._UsuarioPermiteConfigUser = false;
            this.ewchTriangular.AutoSize = true;
            this.ewchTriangular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewchTriangular.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewchTriangular.Location = new System.Drawing.Point(11, 34);
            this.ewchTriangular.Margin = new System.Windows.Forms.Padding(2);
            this.ewchTriangular.Name = "ewchTriangular";
            this.ewchTriangular.Size = new System.Drawing.Size(148, 21);
            this.ewchTriangular.TabIndex = 106;
            this.ewchTriangular.Text = "Operación triangular";
            this.ewchTriangular.UseVisualStyleBackColor = true;
            this.ewchTriangular.CheckedChanged += new System.EventHandler(this.ewchTriangular_CheckedChanged);
            // 
            // ewTxtGastosNF
            // 
            this.ewTxtGastosNF._DescripcionError = "";
            this.ewTxtGastosNF._DescripcionOpcional = null;
            this.ewTxtGastosNF._EditMode = false;
            this.ewTxtGastosNF._ErrorValidation = false;
            this.ewTxtGastosNF._EsOpcionalConfigUser = false;
            this.ewTxtGastosNF._PermitirConfigUser = true;
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtGastosNF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtGastosNF._ReadOnly = false;
            this.ewTxtGastosNF._SelectOnEntry = true;
            this.ewTxtGastosNF._Tooltip = "";
            this.ewTxtGastosNF._UsuarioPermiteConfigUser = false;
            this.ewTxtGastosNF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtGastosNF.Location = new System.Drawing.Point(391, 63);
            this.ewTxtGastosNF.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtGastosNF.Name = "ewTxtGastosNF";
            this.ewTxtGastosNF.Size = new System.Drawing.Size(105, 24);
            this.ewTxtGastosNF.TabIndex = 4;
            this.ewTxtGastosNF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtGastosNF.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLblGastosNFt
            // 
            this.ewLblGastosNFt._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblGastosNFt.AutoSize = true;
            this.ewLblGastosNFt.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblGastosNFt.Location = new System.Drawing.Point(255, 64);
            this.ewLblGastosNFt.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblGastosNFt.Name = "ewLblGastosNFt";
            this.ewLblGastosNFt.Size = new System.Drawing.Size(136, 17);
            this.ewLblGastosNFt.TabIndex = 3;
            this.ewLblGastosNFt.Text = "Gastos no facturados:";
            // 
            // ewTxtKmFrontera
            // 
            this.ewTxtKmFrontera._DescripcionError = "";
            this.ewTxtKmFrontera._DescripcionOpcional = null;
            this.ewTxtKmFrontera._EditMode = false;
            this.ewTxtKmFrontera._ErrorValidation = false;
            this.ewTxtKmFrontera._EsOpcionalConfigUser = false;
            this.ewTxtKmFrontera._PermitirConfigUser = true;
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtKmFrontera._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtKmFrontera._ReadOnly = false;
            this.ewTxtKmFrontera._SelectOnEntry = true;
            this.ewTxtKmFrontera._Tooltip = "";
            this.ewTxtKmFrontera._UsuarioPermiteConfigUser = false;
            this.ewTxtKmFrontera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtKmFrontera.Location = new System.Drawing.Point(391, 93);
            this.ewTxtKmFrontera.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtKmFrontera.Name = "ewTxtKmFrontera";
            this.ewTxtKmFrontera.Size = new System.Drawing.Size(105, 24);
            this.ewTxtKmFrontera.TabIndex = 8;
            this.ewTxtKmFrontera.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmFrontera.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewTxtKmDestino
            // 
            this.ewTxtKmDestino._DescripcionError = "";
            this.ewTxtKmDestino._DescripcionOpcional = null;
            this.ewTxtKmDestino._EditMode = false;
            this.ewTxtKmDestino._ErrorValidation = false;
            this.ewTxtKmDestino._EsOpcionalConfigUser = false;
            this.ewTxtKmDestino._PermitirConfigUser = true;
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtKmDestino._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtKmDestino._ReadOnly = false;
            this.ewTxtKmDestino._SelectOnEntry = true;
            this.ewTxtKmDestino._Tooltip = "";
            this.ewTxtKmDestino._UsuarioPermiteConfigUser = false;
            this.ewTxtKmDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtKmDestino.Location = new System.Drawing.Point(144, 92);
            this.ewTxtKmDestino.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtKmDestino.Name = "ewTxtKmDestino";
            this.ewTxtKmDestino.Size = new System.Drawing.Size(105, 24);
            this.ewTxtKmDestino.TabIndex = 6;
            this.ewTxtKmDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtKmDestino.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLblKmFrontera
            // 
            this.ewLblKmFrontera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblKmFrontera.AutoSize = true;
            this.ewLblKmFrontera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblKmFrontera.Location = new System.Drawing.Point(255, 96);
            this.ewLblKmFrontera.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblKmFrontera.Name = "ewLblKmFrontera";
            this.ewLblKmFrontera.Size = new System.Drawing.Size(116, 17);
            this.ewLblKmFrontera.TabIndex = 7;
            this.ewLblKmFrontera.Text = "Km hasta frontera:";
            // 
            // ewLblKmDestino
            // 
            this.ewLblKmDestino._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblKmDestino.AutoSize = true;
            this.ewLblKmDestino.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblKmDestino.Location = new System.Drawing.Point(8, 94);
            this.ewLblKmDestino.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblKmDestino.Name = "ewLblKmDestino";
            this.ewLblKmDestino.Size = new System.Drawing.Size(112, 17);
            this.ewLblKmDestino.TabIndex = 5;
            this.ewLblKmDestino.Text = "Km hasta destino:";
            // 
            // ewPanelTituloIntrastat
            // 
            this.ewPanelTituloIntrastat._Panel.AllowDrop = true;
            this.ewPanelTituloIntrastat._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloIntrastat._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTituloIntrastat._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloIntrastat._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloIntrastat._Panel.Name = "_Panel";
            this.ewPanelTituloIntrastat._Panel.Size = new System.Drawing.Size(536, 27);
            this.ewPanelTituloIntrastat._Panel.TabIndex = 1;
            this.ewPanelTituloIntrastat._Titulo = "Intrastat";
            this.ewPanelTituloIntrastat.AllowDrop = true;
            this.ewPanelTituloIntrastat.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloIntrastat.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloIntrastat.Location = new System.Drawing.Point(-2, 3);
            this.ewPanelTituloIntrastat.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloIntrastat.Name = "ewPanelTituloIntrastat";
            this.ewPanelTituloIntrastat.Size = new System.Drawing.Size(536, 27);
            this.ewPanelTituloIntrastat.TabIndex = 0;
            // 
            // ewLblCondiEntrega
            // 
            this.ewLblCondiEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblCondiEntrega.AutoSize = true;
            this.ewLblCondiEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblCondiEntrega.Location = new System.Drawing.Point(8, 63);
            this.ewLblCondiEntrega.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblCondiEntrega.Name = "ewLblCondiEntrega";
            this.ewLblCondiEntrega.Size = new System.Drawing.Size(131, 17);
            this.ewLblCondiEntrega.TabIndex = 1;
            this.ewLblCondiEntrega.Text = "Condiciones entrega:";
            // 
            // ewTxtCondEntrega
            // 
            this.ewTxtCondEntrega._CanChangeStyle = false;
            this.ewTxtCondEntrega._DescripcionError = "";
            this.ewTxtCondEntrega._DescripcionOpcional = null;
            this.ewTxtCondEntrega._EditMode = false;
            this.ewTxtCondEntrega._ErrorValidation = false;
            this.ewTxtCondEntrega._EsOpcionalConfigUser = false;
            this.ewTxtCondEntrega._NoMostrarTecladoTactil = false;
            this.ewTxtCondEntrega._PasswordChar = '\0';
            this.ewTxtCondEntrega._PermitirConfigUser = true;
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtCondEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtCondEntrega._SoloNumeros = false;
            this.ewTxtCondEntrega._Tactil_Teclat_Numeric = false;
            this.ewTxtCondEntrega._Tooltip = "";
            this.ewTxtCondEntrega._UsuarioPermiteConfigUser = false;
            this.ewTxtCondEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtCondEntrega.Location = new System.Drawing.Point(144, 61);
            this.ewTxtCondEntrega.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtCondEntrega.MaxLength = 3;
            this.ewTxtCondEntrega.Name = "ewTxtCondEntrega";
            this.ewTxtCondEntrega.Size = new System.Drawing.Size(105, 24);
            this.ewTxtCondEntrega.TabIndex = 2;
            // 
            // ewLblPais
            // 
            this.ewLblPais._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblPais.AutoSize = true;
            this.ewLblPais.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblPais.Location = new System.Drawing.Point(10, 124);
            this.ewLblPais.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblPais.Name = "ewLblPais";
            this.ewLblPais.Size = new System.Drawing.Size(34, 17);
            this.ewLblPais.TabIndex = 9;
            this.ewLblPais.Text = "País:";
            // 
            // txtPaises1
            // 
            this.txtPaises1._Alto_Despleg_Combo = 106;
            this.txtPaises1._Ancho_Despleg_Combo = 197;
            this.txtPaises1._AnchoCombo = 0;
            this.txtPaises1._Autoload_Mante_FirstValue = false;
            this.txtPaises1._Browser_Campo_Predet = "NOMBRE";
            this.txtPaises1._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPaises1._Browser_Clave = "CODIGO";
            this.txtPaises1._Browser_Database = "COMUNES";
            this.txtPaises1._Browser_Tabla = "PAISES";
            this.txtPaises1._Browser_Titulo = "Listado de paises";
            this.txtPaises1._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPaises1._CaracterAncho = ' ';
            this.txtPaises1._Clave = "CODIGO";
            this.txtPaises1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtPaises1._ColumnasMultiLine")));
            this.txtPaises1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPaises1._CrearManteSiCodigoNoExiste = true;
            this.txtPaises1._Database = "COMUNES";
            this.txtPaises1._DescripcionError = "";
            this.txtPaises1._DescripcionOpcional = null;
            this.txtPaises1._EditMode = false;
            this.txtPaises1._EsOpcionalConfigUser = false;
            this.txtPaises1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPaises1._ListaTodosCodigos")));
            this.txtPaises1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtPaises1._Mostrar_Mensaje = true;
            this.txtPaises1._PermitirConfigUser = true;
            this.txtPaises1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtPaises1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPaises1._UsuarioPermiteConfigUser = false;
            this.txtPaises1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPaises1.Location = new System.Drawing.Point(144, 120);
            this.txtPaises1.Margin = new System.Windows.Forms.Padding(2);
            this.txtPaises1.Name = "txtPaises1";
            this.txtPaises1.Size = new System.Drawing.Size(352, 25);
            this.txtPaises1.TabIndex = 10;
            // 
            // ewpanelImportes
            // 
            this.ewpanelImportes.Controls.Add(this.ewtablelayoutpanelImportes);
            this.ewpanelImportes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImportes.Location = new System.Drawing.Point(0, 435);
            this.ewpanelImportes.Name = "ewpanelImportes";
            this.ewpanelImportes.Size = new System.Drawing.Size(534, 39);
            this.ewpanelImportes.TabIndex = 62;
            // 
            // ewtablelayoutpanelImportes
            // 
            this.ewtablelayoutpanelImportes.ColumnCount = 2;
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelImportes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporte, 0, 0);
            this.ewtablelayoutpanelImportes.Controls.Add(this.ewpanelImporteDivisa, 1, 0);
            this.ewtablelayoutpanelImportes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelImportes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelImportes.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelImportes.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanelImportes.Name = "ewtablelayoutpanelImportes";
            this.ewtablelayoutpanelImportes.RowCount = 1;
            this.ewtablelayoutpanelImportes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelImportes.Size = new System.Drawing.Size(534, 39);
            this.ewtablelayoutpanelImportes.TabIndex = 90;
            // 
            // ewpanelImporte
            // 
            this.ewpanelImporte.Controls.Add(this.ewTxtImporte);
            this.ewpanelImporte.Controls.Add(this.ewLblImporte);
            this.ewpanelImporte.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImporte.Location = new System.Drawing.Point(0, 0);
            this.ewpanelImporte.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImporte.Name = "ewpanelImporte";
            this.ewpanelImporte.Size = new System.Drawing.Size(234, 39);
            this.ewpanelImporte.TabIndex = 0;
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._DescripcionError = "";
            this.ewTxtImporte._DescripcionOpcional = null;
            this.ewTxtImporte._EditMode = false;
            this.ewTxtImporte._ErrorValidation = false;
            this.ewTxtImporte._EsOpcionalConfigUser = false;
            this.ewTxtImporte._PermitirConfigUser = true;
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtImporte._ReadOnly = false;
            this.ewTxtImporte._SelectOnEntry = false;
            this.ewTxtImporte._Tooltip = "";
            this.ewTxtImporte._UsuarioPermiteConfigUser = false;
            this.ewTxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtImporte.Location = new System.Drawing.Point(112, 8);
            this.ewTxtImporte.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.Size = new System.Drawing.Size(102, 22);
            this.ewTxtImporte.TabIndex = 1;
            this.ewTxtImporte.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtImporte.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLblImporte
            // 
            this.ewLblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewLblImporte.AutoSize = true;
            this.ewLblImporte.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblImporte.Location = new System.Drawing.Point(14, 11);
            this.ewLblImporte.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblImporte.Name = "ewLblImporte";
            this.ewLblImporte.Size = new System.Drawing.Size(54, 16);
            this.ewLblImporte.TabIndex = 0;
            this.ewLblImporte.Text = "Importe:";
            // 
            // ewpanelImporteDivisa
            // 
            this.ewpanelImporteDivisa.Controls.Add(this.ewTxtImporteDiv);
            this.ewpanelImporteDivisa.Controls.Add(this.ewLblImporteDiv);
            this.ewpanelImporteDivisa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelImporteDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelImporteDivisa.Location = new System.Drawing.Point(234, 0);
            this.ewpanelImporteDivisa.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelImporteDivisa.Name = "ewpanelImporteDivisa";
            this.ewpanelImporteDivisa.Size = new System.Drawing.Size(300, 39);
            this.ewpanelImporteDivisa.TabIndex = 1;
            // 
            // ewTxtImporteDiv
            // 
            this.ewTxtImporteDiv._DescripcionError = "";
            this.ewTxtImporteDiv._DescripcionOpcional = null;
            this.ewTxtImporteDiv._EditMode = false;
            this.ewTxtImporteDiv._ErrorValidation = false;
            this.ewTxtImporteDiv._EsOpcionalConfigUser = false;
            this.ewTxtImporteDiv._PermitirConfigUser = true;
            this.ewTxtImporteDiv._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(102, 132, 148);
            this.ewTxtImporteDiv._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewTxtImporteDiv._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewTxtImporteDiv._ReadOnly = false;
            this.ewTxtImporteDiv._SelectOnEntry = false;
            this.ewTxtImporteDiv._Tooltip = "";
            this.ewTxtImporteDiv._UsuarioPermiteConfigUser = false;
            this.ewTxtImporteDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTxtImporteDiv.Location = new System.Drawing.Point(169, 9);
            this.ewTxtImporteDiv.Margin = new System.Windows.Forms.Padding(2);
            this.ewTxtImporteDiv.Name = "ewTxtImporteDiv";
            this.ewTxtImporteDiv.Size = new System.Drawing.Size(90, 22);
            this.ewTxtImporteDiv.TabIndex = 1;
            this.ewTxtImporteDiv.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewTxtImporteDiv.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLblImporteDiv
            // 
            this.ewLblImporteDiv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblImporteDiv.AutoSize = true;
            this.ewLblImporteDiv.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewLblImporteDiv.Location = new System.Drawing.Point(18, 12);
            this.ewLblImporteDiv.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.ewLblImporteDiv.Name = "ewLblImporteDiv";
            this.ewLblImporteDiv.Size = new System.Drawing.Size(90, 16);
            this.ewLblImporteDiv.TabIndex = 0;
            this.ewLblImporteDiv.Text = "Importe divisa:";
            // 
            // frmPortesCompra
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(532, 689);
            this.Controls.Add(this.ewpanelImportes);
            this.Controls.Add(this.ewPanelIntrastat);
            this.Controls.Add(this.ewPanelGrid);
            this.Controls.Add(this.ewPanelCabecera);
            this.Controls.Add(this.ewPanelTituloDatosPortes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmPortesCompra";
            this.Text = "Portes - Compra";
            this.Load += new System.EventHandler(this.frmPortesCompra_Load);
            this.Controls.SetChildIndex(this.ewPanelTituloDatosPortes, 0);
            this.Controls.SetChildIndex(this.ewPanelCabecera, 0);
            this.Controls.SetChildIndex(this.ewPanelGrid, 0);
            this.Controls.SetChildIndex(this.ewPanelIntrastat, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanelImportes, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloDatosPortes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ewPanelCabecera.ResumeLayout(false);
            this.ewPanelCabecera.PerformLayout();
            this.ewPanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridAlbaranes)).EndInit();
            this.ewPanelTituloAlbaranesFactura.ResumeLayout(false);
            this.ewPanelIntrastat.ResumeLayout(false);
            this.ewPanelIntrastat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtGastosNF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmFrontera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtKmDestino)).EndInit();
            this.ewPanelTituloIntrastat.ResumeLayout(false);
            this.ewpanelImportes.ResumeLayout(false);
            this.ewtablelayoutpanelImportes.ResumeLayout(false);
            this.ewpanelImporte.ResumeLayout(false);
            this.ewpanelImporte.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporte)).EndInit();
            this.ewpanelImporteDivisa.ResumeLayout(false);
            this.ewpanelImporteDivisa.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtImporteDiv)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
