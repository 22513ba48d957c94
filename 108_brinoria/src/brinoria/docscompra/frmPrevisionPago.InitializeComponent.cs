/*
 * Lays out a dialog with paired "Desde"/"Hasta" filter fields, a refresh button, a grid with
 * read-only totals, and action buttons wired to handlers.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.cliente.UserControls;
    using brinoria.clientes;
    using brinoria.docscompra.UserControls;
    using brinoria.formul.Forms;
    using brinoria.txtbox.UserControls;

    public partial class frmPrevisionPago : FormDialog
    {
        /// <summary>
        /// Layout stays suspended until every child is added and positioned, then resumes once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrevisionPago));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ewPanelTitulo = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewComboEstadoPrevisionesPago = new brinoria.objetos.ewComboEstadoPrevisiones();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewComboEsquemaSEPAPagos1 = new brinoria.docscompra.UserControls.ewComboEsquemaSEPAPagos();
            this.btRefrescar = new brinoria.objetos.ewbutton();
            this.txtNumFraMultiDocIni = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.txtNumFraMultiDocFin = new brinoria.objetos.UserControls.txtNumFraMultiDoc();
            this.txtBancoFin = new brinoria.txtbox.UserControls.txtBanco();
            this.lblImporteFin = new brinoria.objetos.ewlabel();
            this.txtImporteFin = new brinoria.objetos.txtImporte();
            this.lblFacturaFin = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewDivisa = new brinoria.objetos.ewlabel();
            this.txtImporteIni = new brinoria.objetos.txtImporte();
            this.lblImporte = new brinoria.objetos.ewlabel();
            this.lblFacturaIni = new brinoria.objetos.ewlabel();
            this.lblVencimiento = new brinoria.objetos.ewlabel();
            this.lblFechaEmisionIni = new brinoria.objetos.ewlabel();
            this.txtFechaEmisionIni = new brinoria.objetos.ewdatetime();
            this.lblFechaEmisionFin = new brinoria.objetos.ewlabel();
            this.lblFactura = new brinoria.objetos.ewlabel();
            this.txtFechaEmisionFin = new brinoria.objetos.ewdatetime();
            this.lblEmision = new brinoria.objetos.ewlabel();
            this.lblProveedIni = new brinoria.objetos.ewlabel();
            this.lblBancoIni = new brinoria.objetos.ewlabel();
            this.lblProveed = new brinoria.objetos.ewlabel();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.lblProveedFin = new brinoria.objetos.ewlabel();
            this.txtProveedorFin = new brinoria.txtbox.UserControls.txtProveed();
            this.lblBanco = new brinoria.objetos.ewlabel();
            this.txtBancoIni = new brinoria.txtbox.UserControls.txtBanco();
            this.lblBancoFin = new brinoria.objetos.ewlabel();
            this.lblFechaVencimIni = new brinoria.objetos.ewlabel();
            this.txtFechaVencimIni = new brinoria.objetos.ewdatetime();
            this.lblFechaVencimFin = new brinoria.objetos.ewlabel();
            this.txtFechaVencimFin = new brinoria.objetos.ewdatetime();
            this.lblEstado = new brinoria.objetos.ewlabel();
            this.ewPanelPrevisiones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.ewlblEntrega = new brinoria.objetos.ewlabel();
            this.ewlblTotalImporte = new brinoria.objetos.ewlabel();
            this.ewlblRecibos = new brinoria.objetos.ewlabel();
            this.ewTxtImporte = new brinoria.objetos.ewtextbox();
            this.ewTxtRecibos = new brinoria.objetos.ewtextbox();
            this.ewTxtEntrega = new brinoria.objetos.ewtextbox();
            this.btVerFactura = new brinoria.objetos.ewbutton();
            this.btVerPrevision = new brinoria.objetos.ewbutton();
            this._Panel = new brinoria.objetos.ewpanel();
            this.btGenerarRemesa = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTitulo._Panel.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).BeginInit();
            this.ewPanelPrevisiones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(1050, 714);
            this.btDocCancelar1.Size = new System.Drawing.Size(140, 44);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(428, 398);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(908, 714);
            this.btDocAceptar1.Size = new System.Drawing.Size(140, 44);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Pagar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo._Panel.AllowDrop = true;
            this.ewPanelTitulo._Panel.Controls.Add(this.ewComboEstadoPrevisionesPago);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewComboEsquemaSEPAPagos1);
            this.ewPanelTitulo._Panel.Controls.Add(this.btRefrescar);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtNumFraMultiDocIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtNumFraMultiDocFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtBancoFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblImporteFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtImporteFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFacturaFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelTitulo._Panel.Controls.Add(this.cmbDivisa1);
            this.ewPanelTitulo._Panel.Controls.Add(this.ewDivisa);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtImporteIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblImporte);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFacturaIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblVencimiento);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFechaEmisionIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtFechaEmisionIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFechaEmisionFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFactura);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtFechaEmisionFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblEmision);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblProveedIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblBancoIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblProveed);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtProveedor);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblProveedFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtProveedorFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblBanco);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtBancoIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblBancoFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFechaVencimIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtFechaVencimIni);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblFechaVencimFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.txtFechaVencimFin);
            this.ewPanelTitulo._Panel.Controls.Add(this.lblEstado);
            this.ewPanelTitulo._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo._Panel.Location = new System.Drawing.Point(0, 2);
            this.ewPanelTitulo._Panel.Name = "_Panel";
            this.ewPanelTitulo._Panel.Size = new System.Drawing.Size(1206, 272);
            this.ewPanelTitulo._Panel.TabIndex = 1;
            this.ewPanelTitulo._Titulo = "Opciones para filtrado de previsiones";
            this.ewPanelTitulo.AllowDrop = true;
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(1209, 273);
            this.ewPanelTitulo.TabIndex = 5;
            // 
            // ewComboEstadoPrevisionesPago
            // 
            this.ewComboEstadoPrevisionesPago._DescripcionError = "";
            this.ewComboEstadoPrevisionesPago._DescripcionOpcional = null;
            this.ewComboEstadoPrevisionesPago._EditMode = false;
            this.ewComboEstadoPrevisionesPago._ErrorValidation = false;
            this.ewComboEstadoPrevisionesPago._EsOpcionalConfigUser = false;
            this.ewComboEstadoPrevisionesPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboEstadoPrevisionesPago._ModoPago = false;
            this.ewComboEstadoPrevisionesPago._PermitirConfigUser = true;
            this.ewComboEstadoPrevisionesPago._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboEstadoPrevisionesPago._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboEstadoPrevisionesPago._UsuarioPermiteConfigUser = false;
            this.ewComboEstadoPrevisionesPago.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboEstadoPrevisionesPago.DisplayMember = "nombre";
            this.ewComboEstadoPrevisionesPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboEstadoPrevisionesPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboEstadoPrevisionesPago.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboEstadoPrevisionesPago.FormattingEnabled = true;
            this.ewComboEstadoPrevisionesPago.Location = new System.Drawing.Point(129, 235);
            this.ewComboEstadoPrevisionesPago.Name = "ewComboEstadoPrevisionesPago";
            this.ewComboEstadoPrevisionesPago.Size = new System.Drawing.Size(167, 24);
            this.ewComboEstadoPrevisionesPago.TabIndex = 16;
            this.ewComboEstadoPrevisionesPago.ValueMember = "codigo";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(16, 207);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(104, 17);
            this.ewlabel2.TabIndex = 130;
            this.ewlabel2.Text = "Prov. gest. SEPA:";
            // 
            // ewComboEsquemaSEPAPagos1
            // 
            this.ewComboEsquemaSEPAPagos1._DescripcionError = "";
            this.ewComboEsquemaSEPAPagos1._DescripcionOpcional = null;
            this.ewComboEsquemaSEPAPagos1._EditMode = false;
            this.ewComboEsquemaSEPAPagos1._ErrorValidation = false;
            this.ewComboEsquemaSEPAPagos1._EsOpcionalConfigUser = false;
            this.ewComboEsquemaSEPAPagos1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboEsquemaSEPAPagos1._ModoRemesa = false;
            this.ewComboEsquemaSEPAPagos1._PermitirConfigUser = true;
            this.ewComboEsquemaSEPAPagos1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboEsquemaSEPAPagos1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboEsquemaSEPAPagos1._UsuarioPermiteConfigUser = false;
            this.ewComboEsquemaSEPAPagos1.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboEsquemaSEPAPagos1.DisplayMember = "nombre";
            this.ewComboEsquemaSEPAPagos1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboEsquemaSEPAPagos1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboEsquemaSEPAPagos1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboEsquemaSEPAPagos1.FormattingEnabled = true;
            this.ewComboEsquemaSEPAPagos1.Location = new System.Drawing.Point(129, 204);
            this.ewComboEsquemaSEPAPagos1.Name = "ewComboEsquemaSEPAPagos1";
            this.ewComboEsquemaSEPAPagos1.Size = new System.Drawing.Size(167, 24);
            this.ewComboEsquemaSEPAPagos1.TabIndex = 14;
            this.ewComboEsquemaSEPAPagos1.ValueMember = "codigo";
            // 
            // btRefrescar
            // 
            this.btRefrescar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btRefrescar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btRefrescar._Tooltip = "";
            this.btRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btRefrescar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("btRefrescar.Image")));
            this.btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btRefrescar.Location = new System.Drawing.Point(1089, 26);
            this.btRefrescar.Margin = new System.Windows.Forms.Padding(4);
            this.btRefrescar.Name = "btRefrescar";
            this.btRefrescar.Size = new System.Drawing.Size(105, 51);
            this.btRefrescar.TabIndex = 26;
            this.btRefrescar.Text = "&Refrescar";
            this.btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btRefrescar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRefrescar.UseVisualStyleBackColor = true;
            this.btRefrescar.Click += new System.EventHandler(this.btRefrescar_Click);
            // 
            // txtNumFraMultiDocIni
            // 
            this.txtNumFraMultiDocIni._Factura = "";
            this.txtNumFraMultiDocIni._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocIni._Letra = "";
            this.txtNumFraMultiDocIni._ModoCompras = true;
            this.txtNumFraMultiDocIni._ModoRectificativaVentas = false;
            this.txtNumFraMultiDocIni._Numero = "";
            this.txtNumFraMultiDocIni._ReadOnly = false;
            this.txtNumFraMultiDocIni._Valor_Vacio = false;
            this.txtNumFraMultiDocIni.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocIni.Location = new System.Drawing.Point(175, 135);
            this.txtNumFraMultiDocIni.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraMultiDocIni.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraMultiDocIni.Name = "txtNumFraMultiDocIni";
            this.txtNumFraMultiDocIni.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraMultiDocIni.Size = new System.Drawing.Size(200, 27);
            this.txtNumFraMultiDocIni.TabIndex = 10;
            // 
            // txtNumFraMultiDocFin
            // 
            this.txtNumFraMultiDocFin._Factura = "";
            this.txtNumFraMultiDocFin._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocFin._Letra = "";
            this.txtNumFraMultiDocFin._ModoCompras = true;
            this.txtNumFraMultiDocFin._ModoRectificativaVentas = false;
            this.txtNumFraMultiDocFin._Numero = "";
            this.txtNumFraMultiDocFin._ReadOnly = false;
            this.txtNumFraMultiDocFin._Valor_Vacio = false;
            this.txtNumFraMultiDocFin.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNumFraMultiDocFin.Location = new System.Drawing.Point(645, 135);
            this.txtNumFraMultiDocFin.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtNumFraMultiDocFin.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtNumFraMultiDocFin.Name = "txtNumFraMultiDocFin";
            this.txtNumFraMultiDocFin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtNumFraMultiDocFin.Size = new System.Drawing.Size(200, 27);
            this.txtNumFraMultiDocFin.TabIndex = 11;
            // 
            // txtBancoFin
            // 
            this.txtBancoFin._Alto_Despleg_Combo = 106;
            this.txtBancoFin._Ancho_Despleg_Combo = 197;
            this.txtBancoFin._AnchoCombo = 0;
            this.txtBancoFin._Autoload_Mante_FirstValue = false;
            this.txtBancoFin._CaracterAncho = ' ';
            this.txtBancoFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoFin._ColumnasMultiLine")));
            this.txtBancoFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoFin._CrearManteSiCodigoNoExiste = true;
            this.txtBancoFin._DescripcionError = "";
            this.txtBancoFin._DescripcionOpcional = null;
            this.txtBancoFin._EditMode = false;
            this.txtBancoFin._EsOpcionalConfigUser = false;
            this.txtBancoFin._Expandir = true;
            this.txtBancoFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoFin._ListaTodosCodigos")));
            this.txtBancoFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoFin._Mostrar_Mensaje = true;
            this.txtBancoFin._PermitirConfigUser = true;
            this.txtBancoFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoFin._UsuarioPermiteConfigUser = false;
            this.txtBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoFin.Location = new System.Drawing.Point(646, 59);
            this.txtBancoFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoFin.Name = "txtBancoFin";
            this.txtBancoFin.Size = new System.Drawing.Size(415, 25);
            this.txtBancoFin.TabIndex = 5;
            // 
            // lblImporteFin
            // 
            this.lblImporteFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteFin.AutoSize = true;
            this.lblImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblImporteFin.Location = new System.Drawing.Point(600, 178);
            this.lblImporteFin.Name = "lblImporteFin";
            this.lblImporteFin.Size = new System.Drawing.Size(42, 16);
            this.lblImporteFin.TabIndex = 22;
            this.lblImporteFin.Text = "Hasta";
            // 
            // txtImporteFin
            // 
            this.txtImporteFin._DescripcionError = "";
            this.txtImporteFin._DescripcionOpcional = null;
            this.txtImporteFin._Divisa = "";
            this.txtImporteFin._EditMode = false;
            this.txtImporteFin._ErrorValidation = false;
            this.txtImporteFin._EsOpcionalConfigUser = false;
            this.txtImporteFin._PermitirConfigUser = true;
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteFin._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteFin._ReadOnly = false;
            this.txtImporteFin._SelectOnEntry = false;
            this.txtImporteFin._Tooltip = "";
            this.txtImporteFin._UsuarioPermiteConfigUser = false;
            this.txtImporteFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteFin.Location = new System.Drawing.Point(646, 176);
            this.txtImporteFin.Name = "txtImporteFin";
            this.txtImporteFin.Size = new System.Drawing.Size(120, 22);
            this.txtImporteFin.TabIndex = 13;
            this.txtImporteFin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblFacturaFin
            // 
            this.lblFacturaFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaFin.AutoSize = true;
            this.lblFacturaFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaFin.Location = new System.Drawing.Point(600, 151);
            this.lblFacturaFin.Name = "lblFacturaFin";
            this.lblFacturaFin.Size = new System.Drawing.Size(42, 16);
            this.lblFacturaFin.TabIndex = 18;
            this.lblFacturaFin.Text = "Hasta";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(126, 177);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(45, 16);
            this.ewlabel1.TabIndex = 20;
            this.ewlabel1.Text = "Desde";
            // 
            // cmbDivisa1
            // 
            this.cmbDivisa1._Alto_Despleg_Combo = 106;
            this.cmbDivisa1._Ancho_Despleg_Combo = 94;
            this.cmbDivisa1._AnchoCombo = 0;
            this.cmbDivisa1._Autoload_Mante_FirstValue = false;
            this.cmbDivisa1._CaracterAncho = ' ';
            this.cmbDivisa1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("cmbDivisa1._ColumnasMultiLine")));
            this.cmbDivisa1._Consultar_Usuario_Seleccion_Multiple = true;
            this.cmbDivisa1._CrearManteSiCodigoNoExiste = true;
            this.cmbDivisa1._DescripcionError = "";
            this.cmbDivisa1._DescripcionOpcional = null;
            this.cmbDivisa1._EditMode = false;
            this.cmbDivisa1._EsOpcionalConfigUser = false;
            this.cmbDivisa1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("cmbDivisa1._ListaTodosCodigos")));
            this.cmbDivisa1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.cmbDivisa1._Mostrar_Mensaje = true;
            this.cmbDivisa1._PermitirConfigUser = true;
            this.cmbDivisa1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.cmbDivisa1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.cmbDivisa1._UsuarioPermiteConfigUser = false;
            this.cmbDivisa1._Valor_Vacio = true;
            this.cmbDivisa1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbDivisa1.Location = new System.Drawing.Point(646, 205);
            this.cmbDivisa1.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDivisa1.Name = "cmbDivisa1";
            this.cmbDivisa1.Size = new System.Drawing.Size(122, 25);
            this.cmbDivisa1.TabIndex = 15;
            // 
            // ewDivisa
            // 
            this.ewDivisa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDivisa.Location = new System.Drawing.Point(599, 200);
            this.ewDivisa.Name = "ewDivisa";
            this.ewDivisa.Size = new System.Drawing.Size(45, 31);
            this.ewDivisa.TabIndex = 25;
            this.ewDivisa.Text = "Divisa";
            this.ewDivisa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtImporteIni
            // 
            this.txtImporteIni._DescripcionError = "";
            this.txtImporteIni._DescripcionOpcional = null;
            this.txtImporteIni._Divisa = "";
            this.txtImporteIni._EditMode = false;
            this.txtImporteIni._ErrorValidation = false;
            this.txtImporteIni._EsOpcionalConfigUser = false;
            this.txtImporteIni._PermitirConfigUser = true;
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteIni._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteIni._ReadOnly = false;
            this.txtImporteIni._SelectOnEntry = false;
            this.txtImporteIni._Tooltip = "";
            this.txtImporteIni._UsuarioPermiteConfigUser = false;
            this.txtImporteIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtImporteIni.Location = new System.Drawing.Point(176, 175);
            this.txtImporteIni.Name = "txtImporteIni";
            this.txtImporteIni.Size = new System.Drawing.Size(120, 22);
            this.txtImporteIni.TabIndex = 12;
            this.txtImporteIni.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblImporte
            // 
            this.lblImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporte.AutoSize = true;
            this.lblImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporte.Location = new System.Drawing.Point(16, 175);
            this.lblImporte.Name = "lblImporte";
            this.lblImporte.Size = new System.Drawing.Size(57, 17);
            this.lblImporte.TabIndex = 128;
            this.lblImporte.Text = "Importe:";
            // 
            // lblFacturaIni
            // 
            this.lblFacturaIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFacturaIni.AutoSize = true;
            this.lblFacturaIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFacturaIni.Location = new System.Drawing.Point(126, 150);
            this.lblFacturaIni.Name = "lblFacturaIni";
            this.lblFacturaIni.Size = new System.Drawing.Size(45, 16);
            this.lblFacturaIni.TabIndex = 16;
            this.lblFacturaIni.Text = "Desde";
            // 
            // lblVencimiento
            // 
            this.lblVencimiento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVencimiento.AutoSize = true;
            this.lblVencimiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVencimiento.Location = new System.Drawing.Point(16, 118);
            this.lblVencimiento.Name = "lblVencimiento";
            this.lblVencimiento.Size = new System.Drawing.Size(81, 17);
            this.lblVencimiento.TabIndex = 119;
            this.lblVencimiento.Text = "Vencimiento:";
            // 
            // lblFechaEmisionIni
            // 
            this.lblFechaEmisionIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaEmisionIni.AutoSize = true;
            this.lblFechaEmisionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaEmisionIni.Location = new System.Drawing.Point(126, 91);
            this.lblFechaEmisionIni.Name = "lblFechaEmisionIni";
            this.lblFechaEmisionIni.Size = new System.Drawing.Size(45, 16);
            this.lblFechaEmisionIni.TabIndex = 8;
            this.lblFechaEmisionIni.Text = "Desde";
            // 
            // txtFechaEmisionIni
            // 
            this.txtFechaEmisionIni._ErrorValidation = false;
            this.txtFechaEmisionIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaEmisionIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaEmisionIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaEmisionIni.Location = new System.Drawing.Point(176, 89);
            this.txtFechaEmisionIni.Name = "txtFechaEmisionIni";
            this.txtFechaEmisionIni.Size = new System.Drawing.Size(120, 22);
            this.txtFechaEmisionIni.TabIndex = 6;
            // 
            // lblFechaEmisionFin
            // 
            this.lblFechaEmisionFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaEmisionFin.AutoSize = true;
            this.lblFechaEmisionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaEmisionFin.Location = new System.Drawing.Point(600, 91);
            this.lblFechaEmisionFin.Name = "lblFechaEmisionFin";
            this.lblFechaEmisionFin.Size = new System.Drawing.Size(42, 16);
            this.lblFechaEmisionFin.TabIndex = 10;
            this.lblFechaEmisionFin.Text = "Hasta";
            // 
            // lblFactura
            // 
            this.lblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFactura.AutoSize = true;
            this.lblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFactura.Location = new System.Drawing.Point(16, 147);
            this.lblFactura.Name = "lblFactura";
            this.lblFactura.Size = new System.Drawing.Size(53, 17);
            this.lblFactura.TabIndex = 112;
            this.lblFactura.Text = "Factura:";
            // 
            // txtFechaEmisionFin
            // 
            this.txtFechaEmisionFin._ErrorValidation = false;
            this.txtFechaEmisionFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaEmisionFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaEmisionFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaEmisionFin.Location = new System.Drawing.Point(646, 89);
            this.txtFechaEmisionFin.Name = "txtFechaEmisionFin";
            this.txtFechaEmisionFin.Size = new System.Drawing.Size(120, 22);
            this.txtFechaEmisionFin.TabIndex = 7;
            // 
            // lblEmision
            // 
            this.lblEmision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEmision.AutoSize = true;
            this.lblEmision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEmision.Location = new System.Drawing.Point(16, 90);
            this.lblEmision.Name = "lblEmision";
            this.lblEmision.Size = new System.Drawing.Size(56, 17);
            this.lblEmision.TabIndex = 114;
            this.lblEmision.Text = "Emisión:";
            // 
            // lblProveedIni
            // 
            this.lblProveedIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveedIni.AutoSize = true;
            this.lblProveedIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveedIni.Location = new System.Drawing.Point(126, 34);
            this.lblProveedIni.Name = "lblProveedIni";
            this.lblProveedIni.Size = new System.Drawing.Size(45, 17);
            this.lblProveedIni.TabIndex = 0;
            this.lblProveedIni.Text = "Desde";
            // 
            // lblBancoIni
            // 
            this.lblBancoIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBancoIni.AutoSize = true;
            this.lblBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoIni.Location = new System.Drawing.Point(126, 63);
            this.lblBancoIni.Name = "lblBancoIni";
            this.lblBancoIni.Size = new System.Drawing.Size(45, 17);
            this.lblBancoIni.TabIndex = 4;
            this.lblBancoIni.Text = "Desde";
            // 
            // lblProveed
            // 
            this.lblProveed._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveed.AutoSize = true;
            this.lblProveed.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveed.Location = new System.Drawing.Point(16, 34);
            this.lblProveed.Name = "lblProveed";
            this.lblProveed.Size = new System.Drawing.Size(72, 17);
            this.lblProveed.TabIndex = 79;
            this.lblProveed.Text = "Proveedor:";
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._AnchoCombo = 0;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._CaracterAncho = ' ';
            this.txtProveedor._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtProveedor._ColumnasMultiLine")));
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._CrearManteSiCodigoNoExiste = true;
            this.txtProveedor._DescripcionError = "";
            this.txtProveedor._DescripcionOpcional = null;
            this.txtProveedor._Documento = null;
            this.txtProveedor._EditMode = false;
            this.txtProveedor._EsOpcionalConfigUser = false;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._MostrarCuentasNivel3Proveedor = true;
            this.txtProveedor._PermitirConfigUser = true;
            this.txtProveedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor._UsuarioPermiteConfigUser = false;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(176, 30);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(415, 25);
            this.txtProveedor.TabIndex = 1;
            // 
            // lblProveedFin
            // 
            this.lblProveedFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblProveedFin.AutoSize = true;
            this.lblProveedFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblProveedFin.Location = new System.Drawing.Point(600, 34);
            this.lblProveedFin.Name = "lblProveedFin";
            this.lblProveedFin.Size = new System.Drawing.Size(41, 17);
            this.lblProveedFin.TabIndex = 2;
            this.lblProveedFin.Text = "Hasta";
            // 
            // txtProveedorFin
            // 
            this.txtProveedorFin._Alto_Despleg_Combo = 106;
            this.txtProveedorFin._Ancho_Despleg_Combo = 197;
            this.txtProveedorFin._AnchoCombo = 0;
            this.txtProveedorFin._Autoload_Mante_FirstValue = false;
            this.txtProveedorFin._CaracterAncho = ' ';
            this.txtProveedorFin._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtProveedorFin._ColumnasMultiLine")));
            this.txtProveedorFin._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedorFin._CrearManteSiCodigoNoExiste = true;
            this.txtProveedorFin._DescripcionError = "";
            this.txtProveedorFin._DescripcionOpcional = null;
            this.txtProveedorFin._Documento = null;
            this.txtProveedorFin._EditMode = false;
            this.txtProveedorFin._EsOpcionalConfigUser = false;
            this.txtProveedorFin._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorFin._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedorFin._ListaTodosCodigos")));
            this.txtProveedorFin._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedorFin._Mostrar_Mensaje = true;
            this.txtProveedorFin._MostrarCuentasNivel3Proveedor = true;
            this.txtProveedorFin._PermitirConfigUser = true;
            this.txtProveedorFin._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedorFin._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedorFin._UsuarioPermiteConfigUser = false;
            this.txtProveedorFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedorFin.Location = new System.Drawing.Point(646, 30);
            this.txtProveedorFin.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedorFin.Name = "txtProveedorFin";
            this.txtProveedorFin.Size = new System.Drawing.Size(415, 25);
            this.txtProveedorFin.TabIndex = 3;
            // 
            // lblBanco
            // 
            this.lblBanco._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBanco.AutoSize = true;
            this.lblBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBanco.Location = new System.Drawing.Point(16, 63);
            this.lblBanco.Name = "lblBanco";
            this.lblBanco.Size = new System.Drawing.Size(46, 17);
            this.lblBanco.TabIndex = 84;
            this.lblBanco.Text = "Banco:";
            // 
            // txtBancoIni
            // 
            this.txtBancoIni._Alto_Despleg_Combo = 106;
            this.txtBancoIni._Ancho_Despleg_Combo = 197;
            this.txtBancoIni._AnchoCombo = 0;
            this.txtBancoIni._Autoload_Mante_FirstValue = false;
            this.txtBancoIni._CaracterAncho = ' ';
            this.txtBancoIni._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtBancoIni._ColumnasMultiLine")));
            this.txtBancoIni._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtBancoIni._CrearManteSiCodigoNoExiste = true;
            this.txtBancoIni._DescripcionError = "";
            this.txtBancoIni._DescripcionOpcional = null;
            this.txtBancoIni._EditMode = false;
            this.txtBancoIni._EsOpcionalConfigUser = false;
            this.txtBancoIni._Expandir = true;
            this.txtBancoIni._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtBancoIni._ListaTodosCodigos")));
            this.txtBancoIni._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtBancoIni._Mostrar_Mensaje = true;
            this.txtBancoIni._PermitirConfigUser = true;
            this.txtBancoIni._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtBancoIni._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtBancoIni._UsuarioPermiteConfigUser = false;
            this.txtBancoIni.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBancoIni.Location = new System.Drawing.Point(176, 59);
            this.txtBancoIni.Margin = new System.Windows.Forms.Padding(2);
            this.txtBancoIni.Name = "txtBancoIni";
            this.txtBancoIni.Size = new System.Drawing.Size(415, 25);
            this.txtBancoIni.TabIndex = 4;
            // 
            // lblBancoFin
            // 
            this.lblBancoFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblBancoFin.AutoSize = true;
            this.lblBancoFin.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblBancoFin.Location = new System.Drawing.Point(600, 63);
            this.lblBancoFin.Name = "lblBancoFin";
            this.lblBancoFin.Size = new System.Drawing.Size(41, 17);
            this.lblBancoFin.TabIndex = 6;
            this.lblBancoFin.Text = "Hasta";
            // 
            // lblFechaVencimIni
            // 
            this.lblFechaVencimIni._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaVencimIni.AutoSize = true;
            this.lblFechaVencimIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaVencimIni.Location = new System.Drawing.Point(126, 120);
            this.lblFechaVencimIni.Name = "lblFechaVencimIni";
            this.lblFechaVencimIni.Size = new System.Drawing.Size(45, 16);
            this.lblFechaVencimIni.TabIndex = 12;
            this.lblFechaVencimIni.Text = "Desde";
            // 
            // txtFechaVencimIni
            // 
            this.txtFechaVencimIni._ErrorValidation = false;
            this.txtFechaVencimIni.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaVencimIni.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaVencimIni.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaVencimIni.Location = new System.Drawing.Point(176, 118);
            this.txtFechaVencimIni.Name = "txtFechaVencimIni";
            this.txtFechaVencimIni.Size = new System.Drawing.Size(120, 22);
            this.txtFechaVencimIni.TabIndex = 8;
            // 
            // lblFechaVencimFin
            // 
            this.lblFechaVencimFin._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaVencimFin.AutoSize = true;
            this.lblFechaVencimFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblFechaVencimFin.Location = new System.Drawing.Point(600, 120);
            this.lblFechaVencimFin.Name = "lblFechaVencimFin";
            this.lblFechaVencimFin.Size = new System.Drawing.Size(42, 16);
            this.lblFechaVencimFin.TabIndex = 14;
            this.lblFechaVencimFin.Text = "Hasta";
            // 
            // txtFechaVencimFin
            // 
            this.txtFechaVencimFin._ErrorValidation = false;
            this.txtFechaVencimFin.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaVencimFin.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtFechaVencimFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaVencimFin.Location = new System.Drawing.Point(646, 118);
            this.txtFechaVencimFin.Name = "txtFechaVencimFin";
            this.txtFechaVencimFin.Size = new System.Drawing.Size(120, 22);
            this.txtFechaVencimFin.TabIndex = 9;
            // 
            // lblEstado
            // 
            this.lblEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstado.AutoSize = true;
            this.lblEstado.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblEstado.Location = new System.Drawing.Point(16, 239);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.Size = new System.Drawing.Size(53, 16);
            this.lblEstado.TabIndex = 111;
            this.lblEstado.Text = "Estado:";
            // 
            // ewPanelPrevisiones
            // 
            this.ewPanelPrevisiones._Panel.AllowDrop = true;
            this.ewPanelPrevisiones._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelPrevisiones._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPrevisiones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPrevisiones._Panel.Name = "_Panel";
            this.ewPanelPrevisiones._Panel.Size = new System.Drawing.Size(1209, 25);
            this.ewPanelPrevisiones._Panel.TabIndex = 1;
            this.ewPanelPrevisiones._Titulo = "Previsiones";
            this.ewPanelPrevisiones.AllowDrop = true;
            this.ewPanelPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelPrevisiones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPrevisiones.Controls.Add(this.ewgridDetalle);
            this.ewPanelPrevisiones.Controls.Add(this.ewlblEntrega);
            this.ewPanelPrevisiones.Controls.Add(this.ewlblTotalImporte);
            this.ewPanelPrevisiones.Controls.Add(this.ewlblRecibos);
            this.ewPanelPrevisiones.Controls.Add(this.ewTxtImporte);
            this.ewPanelPrevisiones.Controls.Add(this.ewTxtRecibos);
            this.ewPanelPrevisiones.Controls.Add(this.ewTxtEntrega);
            this.ewPanelPrevisiones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelPrevisiones.Location = new System.Drawing.Point(0, 275);
            this.ewPanelPrevisiones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPrevisiones.Name = "ewPanelPrevisiones";
            this.ewPanelPrevisiones.Size = new System.Drawing.Size(1209, 430);
            this.ewPanelPrevisiones.TabIndex = 125;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(18, 28);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.Size = new System.Drawing.Size(1172, 346);
            this.ewgridDetalle.TabIndex = 111;
            this.ewgridDetalle.TabStop = false;
            // 
            // ewlblEntrega
            // 
            this.ewlblEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblEntrega.AutoSize = true;
            this.ewlblEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblEntrega.Location = new System.Drawing.Point(270, 385);
            this.ewlblEntrega.Name = "ewlblEntrega";
            this.ewlblEntrega.Size = new System.Drawing.Size(56, 17);
            this.ewlblEntrega.TabIndex = 117;
            this.ewlblEntrega.Text = "Entrega:";
            // 
            // ewlblTotalImporte
            // 
            this.ewlblTotalImporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTotalImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlblTotalImporte.AutoSize = true;
            this.ewlblTotalImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTotalImporte.Location = new System.Drawing.Point(944, 385);
            this.ewlblTotalImporte.Name = "ewlblTotalImporte";
            this.ewlblTotalImporte.Size = new System.Drawing.Size(87, 17);
            this.ewlblTotalImporte.TabIndex = 116;
            this.ewlblTotalImporte.Text = "Importe total:";
            // 
            // ewlblRecibos
            // 
            this.ewlblRecibos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewlblRecibos.AutoSize = true;
            this.ewlblRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblRecibos.Location = new System.Drawing.Point(18, 385);
            this.ewlblRecibos.Name = "ewlblRecibos";
            this.ewlblRecibos.Size = new System.Drawing.Size(57, 17);
            this.ewlblRecibos.TabIndex = 115;
            this.ewlblRecibos.Text = "Recibos:";
            // 
            // ewTxtImporte
            // 
            this.ewTxtImporte._CanChangeStyle = false;
            this.ewTxtImporte._DescripcionError = "";
            this.ewTxtImporte._DescripcionOpcional = null;
            this.ewTxtImporte._EditMode = false;
            this.ewTxtImporte._ErrorValidation = false;
            this.ewTxtImporte._EsOpcionalConfigUser = false;
            this.ewTxtImporte._NoMostrarTecladoTactil = false;
            this.ewTxtImporte._PasswordChar = '\0';
            this.ewTxtImporte._PermitirConfigUser = true;
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtImporte._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtImporte._SoloNumeros = false;
            this.ewTxtImporte._Tactil_Teclat_Numeric = false;
            this.ewTxtImporte._Tooltip = "";
            this.ewTxtImporte._UsuarioPermiteConfigUser = false;
            this.ewTxtImporte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewTxtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtImporte.Location = new System.Drawing.Point(1036, 381);
            this.ewTxtImporte.Name = "ewTxtImporte";
            this.ewTxtImporte.ReadOnly = true;
            this.ewTxtImporte.Size = new System.Drawing.Size(152, 24);
            this.ewTxtImporte.TabIndex = 114;
            this.ewTxtImporte.TabStop = false;
            // 
            // ewTxtRecibos
            // 
            this.ewTxtRecibos._CanChangeStyle = false;
            this.ewTxtRecibos._DescripcionError = "";
            this.ewTxtRecibos._DescripcionOpcional = null;
            this.ewTxtRecibos._EditMode = false;
            this.ewTxtRecibos._ErrorValidation = false;
            this.ewTxtRecibos._EsOpcionalConfigUser = false;
            this.ewTxtRecibos._NoMostrarTecladoTactil = false;
            this.ewTxtRecibos._PasswordChar = '\0';
            this.ewTxtRecibos._PermitirConfigUser = true;
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtRecibos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtRecibos._SoloNumeros = false;
            this.ewTxtRecibos._Tactil_Teclat_Numeric = false;
            this.ewTxtRecibos._Tooltip = "";
            this.ewTxtRecibos._UsuarioPermiteConfigUser = false;
            this.ewTxtRecibos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtRecibos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtRecibos.Location = new System.Drawing.Point(81, 381);
            this.ewTxtRecibos.Name = "ewTxtRecibos";
            this.ewTxtRecibos.ReadOnly = true;
            this.ewTxtRecibos.Size = new System.Drawing.Size(152, 24);
            this.ewTxtRecibos.TabIndex = 112;
            this.ewTxtRecibos.TabStop = false;
            // 
            // ewTxtEntrega
            // 
            this.ewTxtEntrega._CanChangeStyle = false;
            this.ewTxtEntrega._DescripcionError = "";
            this.ewTxtEntrega._DescripcionOpcional = null;
            this.ewTxtEntrega._EditMode = false;
            this.ewTxtEntrega._ErrorValidation = false;
            this.ewTxtEntrega._EsOpcionalConfigUser = false;
            this.ewTxtEntrega._NoMostrarTecladoTactil = false;
            this.ewTxtEntrega._PasswordChar = '\0';
            this.ewTxtEntrega._PermitirConfigUser = true;
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewTxtEntrega._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTxtEntrega._SoloNumeros = false;
            this.ewTxtEntrega._Tactil_Teclat_Numeric = false;
            this.ewTxtEntrega._Tooltip = "";
            this.ewTxtEntrega._UsuarioPermiteConfigUser = false;
            this.ewTxtEntrega.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewTxtEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTxtEntrega.Location = new System.Drawing.Point(332, 381);
            this.ewTxtEntrega.Name = "ewTxtEntrega";
            this.ewTxtEntrega.ReadOnly = true;
            this.ewTxtEntrega.Size = new System.Drawing.Size(152, 24);
            this.ewTxtEntrega.TabIndex = 113;
            this.ewTxtEntrega.TabStop = false;
            // 
            // btVerFactura
            // 
            this.btVerFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerFactura._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerFactura._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerFactura._Tooltip = "";
            this.btVerFactura.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerFactura.Location = new System.Drawing.Point(18, 714);
            this.btVerFactura.Name = "btVerFactura";
            this.btVerFactura.Size = new System.Drawing.Size(140, 44);
            this.btVerFactura.TabIndex = 1;
            this.btVerFactura.Text = "Ver &factura   ";
            this.btVerFactura.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerFactura.UseVisualStyleBackColor = true;
            this.btVerFactura.Click += new System.EventHandler(this.btVerFactura_Click);
            // 
            // btVerPrevision
            // 
            this.btVerPrevision._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btVerPrevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btVerPrevision._Tooltip = "";
            this.btVerPrevision.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btVerPrevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btVerPrevision.Location = new System.Drawing.Point(160, 714);
            this.btVerPrevision.Name = "btVerPrevision";
            this.btVerPrevision.Size = new System.Drawing.Size(140, 44);
            this.btVerPrevision.TabIndex = 2;
            this.btVerPrevision.Text = "Ver &previsión   ";
            this.btVerPrevision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btVerPrevision.UseVisualStyleBackColor = true;
            this.btVerPrevision.Click += new System.EventHandler(this.btVerPrevision_Click);
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this._Panel.Location = new System.Drawing.Point(0, 2);
            this._Panel.Margin = new System.Windows.Forms.Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Size = new System.Drawing.Size(963, 212);
            this._Panel.TabIndex = 1;
            // 
            // btGenerarRemesa
            // 
            this.btGenerarRemesa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btGenerarRemesa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btGenerarRemesa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btGenerarRemesa._Tooltip = "";
            this.btGenerarRemesa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btGenerarRemesa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btGenerarRemesa.Location = new System.Drawing.Point(762, 714);
            this.btGenerarRemesa.Name = "btGenerarRemesa";
            this.btGenerarRemesa.Size = new System.Drawing.Size(140, 44);
            this.btGenerarRemesa.TabIndex = 3;
            this.btGenerarRemesa.Text = "Generar remesa  ";
            this.btGenerarRemesa.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btGenerarRemesa.UseVisualStyleBackColor = true;
            // 
            // frmPrevisionPago
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1209, 762);
            this.Controls.Add(this.btGenerarRemesa);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.ewPanelPrevisiones);
            this.Controls.Add(this.btVerFactura);
            this.Controls.Add(this.btVerPrevision);
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "frmPrevisionPago";
            this.Text = "Previsiones de pago";
            this.Shown += new System.EventHandler(this.frmPrevisionPago_Shown);
            this.Controls.SetChildIndex(this.btVerPrevision, 0);
            this.Controls.SetChildIndex(this.btVerFactura, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            this.Controls.SetChildIndex(this.btGenerarRemesa, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTitulo._Panel.ResumeLayout(false);
            this.ewPanelTitulo._Panel.PerformLayout();
            this.ewPanelTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteFin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteIni)).EndInit();
            this.ewPanelPrevisiones.ResumeLayout(false);
            this.ewPanelPrevisiones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
