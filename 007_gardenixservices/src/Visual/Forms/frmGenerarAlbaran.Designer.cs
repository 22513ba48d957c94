#pragma warning disable

namespace gardenix.services.Visual.Forms
{

public partial class frmGenerarAlbaran : brinoria.formul.Forms.FormDialog
{
	// The designer's field list, written from the controls InitializeComponent creates (the first commit lacks it).
	private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo1;
	private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
	private brinoria.objetos.ewlabel ewlabelRelacionarPor;
	private brinoria.objetos.ewcombobox ewcomboboxRelacionarPor;
	private brinoria.objetos.ewlabel ewlabelSerie;
	private brinoria.txtbox.UserControls.txtSerie txtSerie;
	private brinoria.objetos.ewlabel ewlabelClienteDefecto;
	private brinoria.txtbox.UserControls.txtCliente txtClienteDefecto;
	private brinoria.objetos.ewlabel ewlabelVendedor;
	private brinoria.txtbox.UserControls.txtVendedor txtVendedorDefecto;
	private brinoria.objetos.ewlabel lblAlmacen;
	private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
	private brinoria.objetos.ewlabel ewlabelFPago;
	private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPagoVentas;
	private brinoria.objetos.ewlabel ewlabelOperario;
	private brinoria.txtbox.UserControls.txtOperario txtOperario1;
	private brinoria.objetos.ewlabel ewlabelObra;
	private brinoria.txtbox.UserControls.txtObraVentas txtObra;
	private brinoria.objetos.ewlabel ewlabelPrecioSegun;
	private brinoria.objetos.ewcombobox ewcomboboxPrecioSegun;
	private brinoria.objetos.ewlabel ewlabelAccion;
	private brinoria.objetos.ewcombobox ewcomboboxAccion;
	private brinoria.objetos.ewcheckbox ewcheckboxContabilizar;
	private brinoria.objetos.ewcheckbox checkBoxVisualizarDocumento;
	private brinoria.objetos.ewlabel ewlabelDocumentoVinculado;
	private brinoria.objetos.ewpictureinfo ewpictureinfo1;
	// Its type depends on the document type InitializeComponent is given (txtAlbaranDoc or txtFacturaDoc).
	private dynamic txtDocumentoVinculado;
	private brinoria.botones.btBrowDocsVenta btBrowDocsVentaVinculado;

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gardenix.services.Visual.Forms.frmGenerarAlbaran));
		this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
		this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
		this.ewlabelRelacionarPor = new brinoria.objetos.ewlabel();
		this.ewcomboboxRelacionarPor = new brinoria.objetos.ewcombobox();
		this.ewlabelSerie = new brinoria.objetos.ewlabel();
		this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
		this.ewlabelClienteDefecto = new brinoria.objetos.ewlabel();
		this.txtClienteDefecto = new brinoria.txtbox.UserControls.txtCliente();
		this.ewlabelVendedor = new brinoria.objetos.ewlabel();
		this.txtVendedorDefecto = new brinoria.txtbox.UserControls.txtVendedor();
		this.lblAlmacen = new brinoria.objetos.ewlabel();
		this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
		this.ewlabelFPago = new brinoria.objetos.ewlabel();
		this.txtFormaPagoVentas = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
		this.ewlabelOperario = new brinoria.objetos.ewlabel();
		this.txtOperario1 = new brinoria.txtbox.UserControls.txtOperario();
		this.ewlabelObra = new brinoria.objetos.ewlabel();
		this.txtObra = new brinoria.txtbox.UserControls.txtObraVentas();
		this.ewlabelPrecioSegun = new brinoria.objetos.ewlabel();
		this.ewcomboboxPrecioSegun = new brinoria.objetos.ewcombobox();
		this.ewlabelAccion = new brinoria.objetos.ewlabel();
		this.ewcomboboxAccion = new brinoria.objetos.ewcombobox();
		this.ewcheckboxContabilizar = new brinoria.objetos.ewcheckbox();
		this.checkBoxVisualizarDocumento = new brinoria.objetos.ewcheckbox();
		// The cases name the document the form links to: delivery note (no tickets), invoice, ticket (TIPO_DOC = 1).
		this.ewlabelDocumentoVinculado = new brinoria.objetos.ewlabel();
		switch (this.loTipoDocumento)
		{
			case brinoria.docsven.eTipoDocumento.AlbaranVenta:
				{
					txtDocumentoVinculado = new brinoria.docsven.UserControls.txtAlbaranDoc();
					((brinoria.docsven.UserControls.txtAlbaranDoc)this.txtDocumentoVinculado).FiltroNoTickets = true;
					btBrowDocsVentaVinculado = new brinoria.botones.btBrowAlbaranVenta();
					((brinoria.botones.btBrowAlbaranVenta)this.btBrowDocsVentaVinculado)._Condicion += " AND a1.TIPO_DOC >= 2";
					break;
				}

			case brinoria.docsven.eTipoDocumento.Factura:
				{
					txtDocumentoVinculado = new brinoria.docsven.UserControls.txtFacturaDoc();
					((brinoria.docsven.UserControls.txtFacturaDoc)this.txtDocumentoVinculado)._Validar_Valores = true;
					btBrowDocsVentaVinculado = new brinoria.botones.btBrowFacturaVenta();
					break;
				}

			case brinoria.docsven.eTipoDocumento.Ticket:
				{
					txtDocumentoVinculado = new brinoria.docsven.UserControls.txtAlbaranDoc();
					((brinoria.docsven.UserControls.txtAlbaranDoc)this.txtDocumentoVinculado).FiltroNoAlbaranes = true;
					btBrowDocsVentaVinculado = new brinoria.botones.btBrowTicket();
					((brinoria.botones.btBrowTicket)this.btBrowDocsVentaVinculado)._Condicion += " AND a1.TIPO_DOC = 1";
					break;
				}

			default:
				{
					txtDocumentoVinculado = new brinoria.docsven.UserControls.txtAlbaranDoc();
					btBrowDocsVentaVinculado = new brinoria.botones.btBrowAlbaranVenta();
					break;
				}
		}

		this.ewpictureinfo1 = new brinoria.objetos.ewpictureinfo();
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
		this.ewPanelTitulo1._Panel.SuspendLayout();
		this.ewPanelTitulo1.SuspendLayout();
		this.ewFlowLayoutPanel1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.ewpictureinfo1)).BeginInit();
		this.SuspendLayout();
		// 
		// btDocCancelar1
		// 
		this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.btDocCancelar1.Image = null;
		this.btDocCancelar1.Location = new System.Drawing.Point(388, 405);
		this.btDocCancelar1.TabIndex = 2;
		this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
		// 
		// btSalir1
		// 
		this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
		this.btSalir1.Location = new System.Drawing.Point(145, 395);
		this.btSalir1.Size = new System.Drawing.Size(99, 44);
		// 
		// btDocAceptar1
		// 
		this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.btDocAceptar1.Image = null;
		this.btDocAceptar1.Location = new System.Drawing.Point(264, 405);
		this.btDocAceptar1.TabIndex = 1;
		this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
		// 
		// ewPanelTitulo1._Panel
		// 
		this.ewPanelTitulo1._Panel.AllowDrop = true;
		this.ewPanelTitulo1._Panel.Controls.Add(this.ewFlowLayoutPanel1);
		this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
		this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
		this.ewPanelTitulo1._Panel.Name = "_Panel";
		this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(492, 375);
		this.ewPanelTitulo1._Panel.TabIndex = 1;
		this.ewPanelTitulo1._Titulo = "Datos documento ";
		this.ewPanelTitulo1.AllowDrop = true;
		this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
		this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ewPanelTitulo1.Location = new System.Drawing.Point(5, 7);
		this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
		this.ewPanelTitulo1.Name = "ewPanelTitulo1";
		this.ewPanelTitulo1.Size = new System.Drawing.Size(492, 375);
		this.ewPanelTitulo1.TabIndex = 0;
		// 
		// ewFlowLayoutPanel1
		// 
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelRelacionarPor);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewcomboboxRelacionarPor);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelSerie);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtSerie);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelClienteDefecto);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtClienteDefecto);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelVendedor);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtVendedorDefecto);
		this.ewFlowLayoutPanel1.Controls.Add(this.lblAlmacen);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtAlmacen);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelFPago);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtFormaPagoVentas);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelOperario);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtOperario1);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelObra);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtObra);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelPrecioSegun);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewcomboboxPrecioSegun);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelAccion);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewcomboboxAccion);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewcheckboxContabilizar);
		this.ewFlowLayoutPanel1.Controls.Add(this.checkBoxVisualizarDocumento);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewlabelDocumentoVinculado);
		this.ewFlowLayoutPanel1.Controls.Add(this.txtDocumentoVinculado);
		this.ewFlowLayoutPanel1.Controls.Add(this.btBrowDocsVentaVinculado);
		this.ewFlowLayoutPanel1.Controls.Add(this.ewpictureinfo1);
		this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(6, 30);
		this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
		this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(480, 345);
		this.ewFlowLayoutPanel1.TabIndex = 39;
		// 
		// ewlabelRelacionarPor
		// 
		this.ewlabelRelacionarPor._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelRelacionarPor.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelRelacionarPor.Location = new System.Drawing.Point(3, 0);
		this.ewlabelRelacionarPor.Name = "ewlabelRelacionarPor";
		this.ewlabelRelacionarPor.Size = new System.Drawing.Size(147, 21);
		this.ewlabelRelacionarPor.TabIndex = 0;
		this.ewlabelRelacionarPor.Text = "Relacionar por:";
		this.ewlabelRelacionarPor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// ewcomboboxRelacionarPor
		// 
		this.ewcomboboxRelacionarPor._DescripcionError = "";
		this.ewcomboboxRelacionarPor._DescripcionOpcional = null;
		this.ewcomboboxRelacionarPor._EditMode = false;
		this.ewcomboboxRelacionarPor._ErrorValidation = false;
		this.ewcomboboxRelacionarPor._EsOpcionalConfigUser = false;
		this.ewcomboboxRelacionarPor._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewcomboboxRelacionarPor._PermitirConfigUser = true;
		this.ewcomboboxRelacionarPor._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
		this.ewcomboboxRelacionarPor._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxRelacionarPor._UsuarioPermiteConfigUser = false;
		this.ewcomboboxRelacionarPor.BackColor = System.Drawing.SystemColors.Window;
		this.ewcomboboxRelacionarPor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcomboboxRelacionarPor, true);
		this.ewcomboboxRelacionarPor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewcomboboxRelacionarPor.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxRelacionarPor.FormattingEnabled = true;
		this.ewcomboboxRelacionarPor.Items.AddRange(new object[] {
			"Generar",
			"Vincular"});
		this.ewcomboboxRelacionarPor.Location = new System.Drawing.Point(156, 3);
		this.ewcomboboxRelacionarPor.Name = "ewcomboboxRelacionarPor";
		this.ewcomboboxRelacionarPor.Size = new System.Drawing.Size(192, 24);
		this.ewcomboboxRelacionarPor.TabIndex = 0;
		// 
		// ewlabelSerie
		// 
		this.ewlabelSerie._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewlabelSerie.Location = new System.Drawing.Point(3, 30);
		this.ewlabelSerie.Name = "ewlabelSerie";
		this.ewlabelSerie.Size = new System.Drawing.Size(147, 21);
		this.ewlabelSerie.TabIndex = 1;
		this.ewlabelSerie.Text = "Serie: ";
		this.ewlabelSerie.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtSerie
		// 
		this.txtSerie._Alto_Despleg_Combo = 106;
		this.txtSerie._Ancho_Despleg_Combo = 41;
		this.txtSerie._AnchoCombo = 0;
		this.txtSerie._Autoload_Mante_FirstValue = false;
		this.txtSerie._CaracterAncho = ' ';
		this.txtSerie._Concepto = "codigo";
		this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtSerie._CrearManteSiCodigoNoExiste = true;
		this.txtSerie._DescripcionError = "";
		this.txtSerie._DescripcionOpcional = null;
		this.txtSerie._EditMode = false;
		this.txtSerie._EsOpcionalConfigUser = false;
		this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
		this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtSerie._Mostrar_Mante = false;
		this.txtSerie._Mostrar_Mensaje = true;
		this.txtSerie._PermitirConfigUser = true;
		this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtSerie._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(1));
		this.txtSerie._UsuarioPermiteConfigUser = false;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.txtSerie, true);
		this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtSerie.Location = new System.Drawing.Point(155, 32);
		this.txtSerie.Margin = new System.Windows.Forms.Padding(2);
		this.txtSerie.Name = "txtSerie";
		this.txtSerie.Size = new System.Drawing.Size(47, 25);
		this.txtSerie.TabIndex = 1;
		// 
		// ewlabelClienteDefecto
		// 
		this.ewlabelClienteDefecto._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelClienteDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewlabelClienteDefecto.Location = new System.Drawing.Point(3, 59);
		this.ewlabelClienteDefecto.Name = "ewlabelClienteDefecto";
		this.ewlabelClienteDefecto.Size = new System.Drawing.Size(147, 21);
		this.ewlabelClienteDefecto.TabIndex = 2;
		this.ewlabelClienteDefecto.Text = "Cliente:";
		this.ewlabelClienteDefecto.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtClienteDefecto
		// 
		this.txtClienteDefecto._Alto_Despleg_Combo = 106;
		this.txtClienteDefecto._Ancho_Despleg_Combo = 197;
		this.txtClienteDefecto._AnchoCombo = 0;
		this.txtClienteDefecto._Autoload_Mante_FirstValue = false;
		this.txtClienteDefecto._Browser_Campo_Predet = "NOMBRE";
		this.txtClienteDefecto._Browser_Campos = "CODIGO,NOMBRE";
		this.txtClienteDefecto._Browser_Clave = "CODIGO";
		this.txtClienteDefecto._Browser_Database = "GESTION";
		this.txtClienteDefecto._Browser_Tabla = "CLIENTES";
		this.txtClienteDefecto._Browser_Titulo = "Listado de clientes";
		this.txtClienteDefecto._Browser_Titulos_Campos = "Código,Nombre";
		this.txtClienteDefecto._CaracterAncho = ' ';
		this.txtClienteDefecto._Clave = "CODIGO";
		this.txtClienteDefecto._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtClienteDefecto._CrearManteSiCodigoNoExiste = true;
		this.txtClienteDefecto._Database = "GESTION";
		this.txtClienteDefecto._DescripcionError = "";
		this.txtClienteDefecto._DescripcionOpcional = null;
		this.txtClienteDefecto._Documento = null;
		this.txtClienteDefecto._EditMode = false;
		this.txtClienteDefecto._EsOpcionalConfigUser = false;
		this.txtClienteDefecto._Expandir = true;
		this.txtClienteDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtClienteDefecto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteDefecto._ListaTodosCodigos")));
		this.txtClienteDefecto._Mante = "CLIENTES";
		this.txtClienteDefecto._Mensaje_No_Existe = "El código del cliente no existe";
		this.txtClienteDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtClienteDefecto._Mostrar_Mensaje = true;
		this.txtClienteDefecto._Nombre = "NOMBRE";
		this.txtClienteDefecto._PermitirConfigUser = true;
		this.txtClienteDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtClienteDefecto._Tabla = "CLIENTES";
		this.txtClienteDefecto._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtClienteDefecto._UsuarioPermiteConfigUser = false;
		this.txtClienteDefecto._Valor_Vacio = true;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.txtClienteDefecto, true);
		this.txtClienteDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtClienteDefecto.Location = new System.Drawing.Point(155, 61);
		this.txtClienteDefecto.Margin = new System.Windows.Forms.Padding(2);
		this.txtClienteDefecto.Name = "txtClienteDefecto";
		this.txtClienteDefecto.Size = new System.Drawing.Size(305, 25);
		this.txtClienteDefecto.TabIndex = 3;
		// 
		// ewlabelVendedor
		// 
		this.ewlabelVendedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewlabelVendedor.Location = new System.Drawing.Point(3, 88);
		this.ewlabelVendedor.Name = "ewlabelVendedor";
		this.ewlabelVendedor.Size = new System.Drawing.Size(147, 21);
		this.ewlabelVendedor.TabIndex = 4;
		this.ewlabelVendedor.Text = "Vendedor:";
		this.ewlabelVendedor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtVendedorDefecto
		// 
		this.txtVendedorDefecto._Alto_Despleg_Combo = 106;
		this.txtVendedorDefecto._Ancho_Despleg_Combo = 197;
		this.txtVendedorDefecto._AnchoCombo = 0;
		this.txtVendedorDefecto._Autoload_Mante_FirstValue = false;
		this.txtVendedorDefecto._Browser_Campo_Predet = "NOMBRE";
		this.txtVendedorDefecto._Browser_Campos = "CODIGO,NOMBRE";
		this.txtVendedorDefecto._Browser_Clave = "CODIGO";
		this.txtVendedorDefecto._Browser_Database = "GESTION";
		this.txtVendedorDefecto._Browser_Tabla = "VENDEDOR";
		this.txtVendedorDefecto._Browser_Titulo = "Listado de vendedores";
		this.txtVendedorDefecto._Browser_Titulos_Campos = "Código,Nombre";
		this.txtVendedorDefecto._CaracterAncho = ' ';
		this.txtVendedorDefecto._Clave = "CODIGO";
		this.txtVendedorDefecto._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtVendedorDefecto._CrearManteSiCodigoNoExiste = true;
		this.txtVendedorDefecto._Database = "GESTION";
		this.txtVendedorDefecto._DescripcionError = "";
		this.txtVendedorDefecto._DescripcionOpcional = null;
		this.txtVendedorDefecto._Documento = null;
		this.txtVendedorDefecto._EditMode = false;
		this.txtVendedorDefecto._EsOpcionalConfigUser = false;
		this.txtVendedorDefecto._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtVendedorDefecto._Imagen = "FOTO";
		this.txtVendedorDefecto._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedorDefecto._ListaTodosCodigos")));
		this.txtVendedorDefecto._Mante = "VENDEDOR";
		this.txtVendedorDefecto._Mensaje_No_Existe = "El código de vendedor no existe";
		this.txtVendedorDefecto._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtVendedorDefecto._Mostrar_Mensaje = true;
		this.txtVendedorDefecto._Nombre = "NOMBRE";
		this.txtVendedorDefecto._PermitirConfigUser = true;
		this.txtVendedorDefecto._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtVendedorDefecto._Tabla = "VENDEDOR";
		this.txtVendedorDefecto._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtVendedorDefecto._UsuarioPermiteConfigUser = false;
		this.txtVendedorDefecto._Valor_Vacio = true;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.txtVendedorDefecto, true);
		this.txtVendedorDefecto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtVendedorDefecto.Location = new System.Drawing.Point(155, 90);
		this.txtVendedorDefecto.Margin = new System.Windows.Forms.Padding(2);
		this.txtVendedorDefecto.Name = "txtVendedorDefecto";
		this.txtVendedorDefecto.Size = new System.Drawing.Size(305, 25);
		this.txtVendedorDefecto.TabIndex = 5;
		// 
		// lblAlmacen
		// 
		this.lblAlmacen._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.lblAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
		this.lblAlmacen.Location = new System.Drawing.Point(3, 117);
		this.lblAlmacen.Name = "lblAlmacen";
		this.lblAlmacen.Size = new System.Drawing.Size(147, 21);
		this.lblAlmacen.TabIndex = 6;
		this.lblAlmacen.Text = "Almacén:";
		this.lblAlmacen.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtAlmacen
		// 
		this.txtAlmacen._Alto_Despleg_Combo = 106;
		this.txtAlmacen._Ancho_Despleg_Combo = 294;
		this.txtAlmacen._AnchoCombo = 0;
		this.txtAlmacen._Autoload_Mante_FirstValue = false;
		this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
		this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
		this.txtAlmacen._Browser_Clave = "CODIGO";
		this.txtAlmacen._Browser_Database = "GESTION";
		this.txtAlmacen._Browser_Tabla = "ALMACEN";
		this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
		this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
		this.txtAlmacen._CaracterAncho = ' ';
		this.txtAlmacen._Clave = "CODIGO";
		this.txtAlmacen._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtAlmacen._Control_Valor_Vacio = true;
		this.txtAlmacen._CrearManteSiCodigoNoExiste = true;
		this.txtAlmacen._Database = "GESTION";
		this.txtAlmacen._Delegacion = "";
		this.txtAlmacen._DescripcionError = "";
		this.txtAlmacen._DescripcionOpcional = null;
		this.txtAlmacen._Documento = null;
		this.txtAlmacen._EditMode = false;
		this.txtAlmacen._EsOpcionalConfigUser = false;
		this.txtAlmacen._Font = new System.Drawing.Font("Arial", 9.5F);
		this.txtAlmacen._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtAlmacen._ListaTodosCodigos")));
		this.txtAlmacen._Mante = "ALMACEN";
		this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
		this.txtAlmacen._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtAlmacen._Mostrar_Mensaje = true;
		this.txtAlmacen._Nombre = "NOMBRE";
		this.txtAlmacen._PermitirConfigUser = true;
		this.txtAlmacen._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtAlmacen._Tabla = "ALMACEN";
		this.txtAlmacen._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtAlmacen._UsuarioPermiteConfigUser = false;
		this.txtAlmacen._Valor_Vacio = true;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.txtAlmacen, true);
		this.txtAlmacen.Font = new System.Drawing.Font("Arial", 9.5F);
		this.txtAlmacen.Location = new System.Drawing.Point(155, 119);
		this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
		this.txtAlmacen.Name = "txtAlmacen";
		this.txtAlmacen.Size = new System.Drawing.Size(305, 23);
		this.txtAlmacen.TabIndex = 7;
		// 
		// ewlabelFPago
		// 
		this.ewlabelFPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelFPago.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelFPago.Location = new System.Drawing.Point(3, 144);
		this.ewlabelFPago.Name = "ewlabelFPago";
		this.ewlabelFPago.Size = new System.Drawing.Size(147, 21);
		this.ewlabelFPago.TabIndex = 8;
		this.ewlabelFPago.Text = "Forma de pago:";
		this.ewlabelFPago.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtFormaPagoVentas
		// 
		this.txtFormaPagoVentas._Alto_Despleg_Combo = 106;
		this.txtFormaPagoVentas._Ancho_Despleg_Combo = 197;
		this.txtFormaPagoVentas._AnchoCombo = 0;
		this.txtFormaPagoVentas._Autoload_Mante_FirstValue = false;
		this.txtFormaPagoVentas._CaracterAncho = ' ';
		this.txtFormaPagoVentas._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtFormaPagoVentas._CrearManteSiCodigoNoExiste = true;
		this.txtFormaPagoVentas._DescripcionError = "";
		this.txtFormaPagoVentas._DescripcionOpcional = null;
		this.txtFormaPagoVentas._Documento = null;
		this.txtFormaPagoVentas._EditMode = false;
		this.txtFormaPagoVentas._EsOpcionalConfigUser = false;
		this.txtFormaPagoVentas._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtFormaPagoVentas._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPagoVentas._ListaTodosCodigos")));
		this.txtFormaPagoVentas._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtFormaPagoVentas._Mostrar_Mensaje = true;
		this.txtFormaPagoVentas._PermitirConfigUser = true;
		this.txtFormaPagoVentas._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtFormaPagoVentas._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtFormaPagoVentas._UsuarioPermiteConfigUser = false;
		this.txtFormaPagoVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtFormaPagoVentas.Location = new System.Drawing.Point(155, 146);
		this.txtFormaPagoVentas.Margin = new System.Windows.Forms.Padding(2);
		this.txtFormaPagoVentas.Name = "txtFormaPagoVentas";
		this.txtFormaPagoVentas.Size = new System.Drawing.Size(305, 25);
		this.txtFormaPagoVentas.TabIndex = 9;
		// 
		// ewlabelOperario
		// 
		this.ewlabelOperario._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelOperario.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelOperario.Location = new System.Drawing.Point(3, 173);
		this.ewlabelOperario.Name = "ewlabelOperario";
		this.ewlabelOperario.Size = new System.Drawing.Size(147, 21);
		this.ewlabelOperario.TabIndex = 10;
		this.ewlabelOperario.Text = "Operario:";
		this.ewlabelOperario.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtOperario1
		// 
		this.txtOperario1._Alto_Despleg_Combo = 106;
		this.txtOperario1._Ancho_Despleg_Combo = 197;
		this.txtOperario1._AnchoCombo = 0;
		this.txtOperario1._Autoload_Mante_FirstValue = false;
		this.txtOperario1._CaracterAncho = ' ';
		this.txtOperario1._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtOperario1._CrearManteSiCodigoNoExiste = true;
		this.txtOperario1._DescripcionError = "";
		this.txtOperario1._DescripcionOpcional = null;
		this.txtOperario1._Documento = null;
		this.txtOperario1._EditMode = false;
		this.txtOperario1._EsOpcionalConfigUser = false;
		this.txtOperario1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtOperario1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario1._ListaTodosCodigos")));
		this.txtOperario1._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtOperario1._Mostrar_Mensaje = true;
		this.txtOperario1._PermitirConfigUser = true;
		this.txtOperario1._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtOperario1._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtOperario1._UsuarioPermiteConfigUser = false;
		this.txtOperario1._ValidarClaveOperario = false;
		this.txtOperario1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtOperario1.Location = new System.Drawing.Point(155, 175);
		this.txtOperario1.Margin = new System.Windows.Forms.Padding(2);
		this.txtOperario1.Name = "txtOperario1";
		this.txtOperario1.Size = new System.Drawing.Size(305, 25);
		this.txtOperario1.TabIndex = 11;
		// 
		// ewlabelObra
		// 
		this.ewlabelObra._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelObra.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelObra.Location = new System.Drawing.Point(3, 202);
		this.ewlabelObra.Name = "ewlabelObra";
		this.ewlabelObra.Size = new System.Drawing.Size(147, 21);
		this.ewlabelObra.TabIndex = 12;
		this.ewlabelObra.Text = "Obra:";
		this.ewlabelObra.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtObra
		// 
		this.txtObra._Alto_Despleg_Combo = 106;
		this.txtObra._Ancho_Despleg_Combo = 197;
		this.txtObra._AnchoCombo = 0;
		this.txtObra._Autoload_Mante_FirstValue = false;
		this.txtObra._Browser_Campo_Predet = "NOMBRE";
		this.txtObra._Browser_Campos = "CODIGO,NOMBRE";
		this.txtObra._Browser_Clave = "CODIGO";
		this.txtObra._Browser_Database = "COMUNES";
		this.txtObra._Browser_Tabla = "OBRA";
		this.txtObra._Browser_Titulo = "Listado de obras";
		this.txtObra._Browser_Titulos_Campos = "Código,Nombre";
		this.txtObra._CaracterAncho = ' ';
		this.txtObra._Clave = "CODIGO";
		this.txtObra._Cliente = "";
		this.txtObra._Consultar_Usuario_Seleccion_Multiple = true;
		this.txtObra._CrearManteSiCodigoNoExiste = true;
		this.txtObra._Database = "COMUNES";
		this.txtObra._DescripcionError = "";
		this.txtObra._DescripcionOpcional = null;
		this.txtObra._Documento = null;
		this.txtObra._EditMode = false;
		this.txtObra._EsOpcionalConfigUser = false;
		this.txtObra._Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtObra._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtObra._ListaTodosCodigos")));
		this.txtObra._Mante = "OBRA";
		this.txtObra._Mensaje_No_Existe = "El código de la obra no existe";
		this.txtObra._MensajeNoSePuedeCrear = "El código no es válido.";
		this.txtObra._Mostrar_Mensaje = true;
		this.txtObra._Nombre = "NOMBRE";
		this.txtObra._PermitirConfigUser = true;
		this.txtObra._PermitirFiltradoAutomaticoTextoParcial = true;
		this.txtObra._Tabla = "OBRA";
		this.txtObra._Tipo_Visual = ((brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales)(0));
		this.txtObra._UsuarioPermiteConfigUser = false;
		this.txtObra._Valor_Vacio = true;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.txtObra, true);
		this.txtObra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.txtObra.Location = new System.Drawing.Point(155, 204);
		this.txtObra.Margin = new System.Windows.Forms.Padding(2);
		this.txtObra.Name = "txtObra";
		this.txtObra.Size = new System.Drawing.Size(305, 25);
		this.txtObra.TabIndex = 13;
		this.txtObra.Visible = false;
		// 
		// ewlabelPrecioSegun
		// 
		this.ewlabelPrecioSegun._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelPrecioSegun.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelPrecioSegun.Location = new System.Drawing.Point(3, 231);
		this.ewlabelPrecioSegun.Name = "ewlabelPrecioSegun";
		this.ewlabelPrecioSegun.Size = new System.Drawing.Size(147, 21);
		this.ewlabelPrecioSegun.TabIndex = 15;
		this.ewlabelPrecioSegun.Text = "Precio de venta según:";
		this.ewlabelPrecioSegun.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// ewcomboboxPrecioSegun
		// 
		this.ewcomboboxPrecioSegun._DescripcionError = "";
		this.ewcomboboxPrecioSegun._DescripcionOpcional = null;
		this.ewcomboboxPrecioSegun._EditMode = false;
		this.ewcomboboxPrecioSegun._ErrorValidation = false;
		this.ewcomboboxPrecioSegun._EsOpcionalConfigUser = false;
		this.ewcomboboxPrecioSegun._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewcomboboxPrecioSegun._PermitirConfigUser = true;
		this.ewcomboboxPrecioSegun._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
		this.ewcomboboxPrecioSegun._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxPrecioSegun._UsuarioPermiteConfigUser = false;
		this.ewcomboboxPrecioSegun.BackColor = System.Drawing.SystemColors.Window;
		this.ewcomboboxPrecioSegun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcomboboxPrecioSegun, true);
		this.ewcomboboxPrecioSegun.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewcomboboxPrecioSegun.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxPrecioSegun.FormattingEnabled = true;
		this.ewcomboboxPrecioSegun.Items.AddRange(new object[] {
			"Servicio",
			"Presupuesto"});
		this.ewcomboboxPrecioSegun.Location = new System.Drawing.Point(156, 234);
		this.ewcomboboxPrecioSegun.Name = "ewcomboboxPrecioSegun";
		this.ewcomboboxPrecioSegun.Size = new System.Drawing.Size(192, 24);
		this.ewcomboboxPrecioSegun.TabIndex = 16;
		// 
		// ewlabelAccion
		// 
		this.ewlabelAccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelAccion.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewlabelAccion.Location = new System.Drawing.Point(3, 261);
		this.ewlabelAccion.Name = "ewlabelAccion";
		this.ewlabelAccion.Size = new System.Drawing.Size(147, 21);
		this.ewlabelAccion.TabIndex = 17;
		this.ewlabelAccion.Text = "Tipo accion:";
		this.ewlabelAccion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// ewcomboboxAccion
		// 
		this.ewcomboboxAccion._DescripcionError = "";
		this.ewcomboboxAccion._DescripcionOpcional = null;
		this.ewcomboboxAccion._EditMode = false;
		this.ewcomboboxAccion._ErrorValidation = false;
		this.ewcomboboxAccion._EsOpcionalConfigUser = false;
		this.ewcomboboxAccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewcomboboxAccion._PermitirConfigUser = true;
		this.ewcomboboxAccion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
		this.ewcomboboxAccion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxAccion._UsuarioPermiteConfigUser = false;
		this.ewcomboboxAccion.BackColor = System.Drawing.SystemColors.Window;
		this.ewcomboboxAccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcomboboxAccion, true);
		this.ewcomboboxAccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewcomboboxAccion.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ewcomboboxAccion.FormattingEnabled = true;
		this.ewcomboboxAccion.Items.AddRange(new object[] {
			"Actualizar el documento",
			"Crear nuevo"});
		this.ewcomboboxAccion.Location = new System.Drawing.Point(156, 264);
		this.ewcomboboxAccion.Name = "ewcomboboxAccion";
		this.ewcomboboxAccion.Size = new System.Drawing.Size(192, 24);
		this.ewcomboboxAccion.TabIndex = 18;
		// 
		// ewcheckboxContabilizar
		// 
		this.ewcheckboxContabilizar._DescripcionError = "";
		this.ewcheckboxContabilizar._DescripcionOpcional = null;
		this.ewcheckboxContabilizar._EditMode = false;
		this.ewcheckboxContabilizar._EsOpcionalConfigUser = false;
		this.ewcheckboxContabilizar._GuardarEnSettings = false;
		this.ewcheckboxContabilizar._OpcionConfiguracion = "";
		this.ewcheckboxContabilizar._PermitirConfigUser = true;
		this.ewcheckboxContabilizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.ewcheckboxContabilizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.ewcheckboxContabilizar._UsuarioPermiteConfigUser = false;
		this.ewcheckboxContabilizar.AutoSize = true;
		this.ewcheckboxContabilizar.Checked = true;
		this.ewcheckboxContabilizar.CheckState = System.Windows.Forms.CheckState.Checked;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.ewcheckboxContabilizar, true);
		this.ewcheckboxContabilizar.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewcheckboxContabilizar.Location = new System.Drawing.Point(3, 294);
		this.ewcheckboxContabilizar.Name = "ewcheckboxContabilizar";
		this.ewcheckboxContabilizar.Size = new System.Drawing.Size(95, 20);
		this.ewcheckboxContabilizar.TabIndex = 19;
		this.ewcheckboxContabilizar.Text = "Contabilizar";
		this.ewcheckboxContabilizar.UseVisualStyleBackColor = true;
		// 
		// checkBoxVisualizarDocumento
		// 
		this.checkBoxVisualizarDocumento._DescripcionError = "";
		this.checkBoxVisualizarDocumento._DescripcionOpcional = null;
		this.checkBoxVisualizarDocumento._EditMode = false;
		this.checkBoxVisualizarDocumento._EsOpcionalConfigUser = false;
		this.checkBoxVisualizarDocumento._GuardarEnSettings = false;
		this.checkBoxVisualizarDocumento._OpcionConfiguracion = "";
		this.checkBoxVisualizarDocumento._PermitirConfigUser = true;
		this.checkBoxVisualizarDocumento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.checkBoxVisualizarDocumento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.checkBoxVisualizarDocumento._UsuarioPermiteConfigUser = false;
		this.checkBoxVisualizarDocumento.AutoSize = true;
		this.checkBoxVisualizarDocumento.Checked = true;
		this.checkBoxVisualizarDocumento.CheckState = System.Windows.Forms.CheckState.Checked;
		this.ewFlowLayoutPanel1.SetFlowBreak(this.checkBoxVisualizarDocumento, true);
		this.checkBoxVisualizarDocumento.Font = new System.Drawing.Font("Arial", 9.5F);
		this.checkBoxVisualizarDocumento.Location = new System.Drawing.Point(3, 320);
		this.checkBoxVisualizarDocumento.Name = "checkBoxVisualizarDocumento";
		this.checkBoxVisualizarDocumento.Size = new System.Drawing.Size(152, 20);
		this.checkBoxVisualizarDocumento.TabIndex = 20;
		this.checkBoxVisualizarDocumento.Text = "Visualizar documento";
		this.checkBoxVisualizarDocumento.UseVisualStyleBackColor = true;
		// 
		// ewlabelDocumentoVinculado
		// 
		this.ewlabelDocumentoVinculado._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.ewlabelDocumentoVinculado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.ewlabelDocumentoVinculado.Location = new System.Drawing.Point(3, 343);
		this.ewlabelDocumentoVinculado.Name = "ewlabelDocumentoVinculado";
		this.ewlabelDocumentoVinculado.Size = new System.Drawing.Size(147, 21);
		this.ewlabelDocumentoVinculado.TabIndex = 21;
		this.ewlabelDocumentoVinculado.Text = "Albarán: ";
		this.ewlabelDocumentoVinculado.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
		// 
		// txtDocumentoVinculado
		// 
		this.txtDocumentoVinculado._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.txtDocumentoVinculado._Letra = "";
		this.txtDocumentoVinculado._Numero = "";
		this.txtDocumentoVinculado._ReadOnly = false;
		this.txtDocumentoVinculado._Valor_Vacio = false;
		this.txtDocumentoVinculado.BackColor = System.Drawing.Color.Transparent;
		if ((this.loTipoDocumento == brinoria.docsven.eTipoDocumento.AlbaranVenta))
		{
			((brinoria.docsven.UserControls.txtAlbaranDoc)this.txtDocumentoVinculado).FiltroSerie = true;
		}
		this.txtDocumentoVinculado.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.txtDocumentoVinculado.Location = new System.Drawing.Point(156, 347);
		this.txtDocumentoVinculado.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		this.txtDocumentoVinculado.Name = "txtDocumentoVinculado";
		this.txtDocumentoVinculado.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.txtDocumentoVinculado.Size = new System.Drawing.Size(130, 33);
		this.txtDocumentoVinculado.TabIndex = 114;
		// 
		// btBrowDocsVentaVinculado
		// 
		this.btBrowDocsVentaVinculado._Localizacion = brinoria.interficies.LocalizacionOpcion.Listado;
		this.btBrowDocsVentaVinculado._PropiedadesDeEstilos._AplicarEstilos = false;
		this.btBrowDocsVentaVinculado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
		this.btBrowDocsVentaVinculado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
		this.btBrowDocsVentaVinculado._TeclaFuncion = brinoria.formul.TeclasFuncion.F5;
		this.btBrowDocsVentaVinculado._Tooltip = "";
		this.btBrowDocsVentaVinculado.FlatAppearance.BorderSize = 0;
		this.btBrowDocsVentaVinculado.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btBrowDocsVentaVinculado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
		this.btBrowDocsVentaVinculado.Image = ((System.Drawing.Image)(resources.GetObject("btBrowDocsVenta1.Image")));
		this.btBrowDocsVentaVinculado.Location = new System.Drawing.Point(292, 346);
		this.btBrowDocsVentaVinculado.Name = "btBrowDocsVentaVinculado";
		this.btBrowDocsVentaVinculado.NombreMantenimiento = "";
		this.btBrowDocsVentaVinculado.Size = new System.Drawing.Size(23, 28);
		this.btBrowDocsVentaVinculado.TabIndex = 115;
		this.btBrowDocsVentaVinculado.UseVisualStyleBackColor = true;
		// 
		// ewpictureinfo1
		// 
		this.ewpictureinfo1._Tooltip = "No actualiza ningún tipo de información en el documento destino.";
		this.ewpictureinfo1.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.ewpictureinfo1.Font = new System.Drawing.Font("Arial", 9.5F);
		this.ewpictureinfo1.Image = ((System.Drawing.Image)(resources.GetObject("ewpictureinfo1.Image")));
		this.ewpictureinfo1.Location = new System.Drawing.Point(321, 353);
		this.ewpictureinfo1.Name = "ewpictureinfo1";
		this.ewpictureinfo1.Size = new System.Drawing.Size(17, 28);
		this.ewpictureinfo1.TabIndex = 116;
		this.ewpictureinfo1.TabStop = false;
		this.ewpictureinfo1.Tag = "";
		// 
		// _MostrarAccesoFavoritos
		// 
		this._MostrarAccesoFavoritos = false;
		// 
		// _MostrarCrearAccesoDirecto
		// 
		this._MostrarCrearAccesoDirecto = false;
		// 
		// frmGenerarAlbaran
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(514, 456);
		this.Controls.Add(this.ewPanelTitulo1);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		this.Name = "frmGenerarAlbaran";
		this.Text = "Generar / vincular documento";
		this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmGenerarAlbaran_FormClosed);
		this.Shown += new System.EventHandler(this.frmGenerarAlbaran_Shown);
		this.Controls.SetChildIndex(this.ewPanelTitulo1, 0);
		this.Controls.SetChildIndex(this.btSalir1, 0);
		this.Controls.SetChildIndex(this.btDocCancelar1, 0);
		this.Controls.SetChildIndex(this.btDocAceptar1, 0);
		((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
		this.ewPanelTitulo1._Panel.ResumeLayout(false);
		this.ewPanelTitulo1.ResumeLayout(false);
		this.ewFlowLayoutPanel1.ResumeLayout(false);
		this.ewFlowLayoutPanel1.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.ewpictureinfo1)).EndInit();
		this.ResumeLayout(false);

	}
}

}
