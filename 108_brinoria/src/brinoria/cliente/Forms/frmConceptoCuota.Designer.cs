using System;
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;

namespace brinoria.cliente.Forms
{
public partial class frmConceptoCuota
{
  #region Código generado por el Diseñador de Windows Forms

  /// <summary>
  /// Variable del diseñador requerida.
  /// </summary>
  private System.ComponentModel.IContainer components;

  /// <summary>
  /// Limpiar los recursos que se estén utilizando.
  /// </summary>
  /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  #region Código generado por el Diseñador de componentes

  private brinoria.objetos.ewlabel ewlLabelTipoIva;
  private brinoria.objetos.ewlabel ewlabel1;
  private brinoria.objetos.ewlabel ewlabel3;
  private txtTipoIva txtTipoIva;
  private txtArticulo txtArticulo;
  private bool _esSoloFactu = Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_SOLOFACTU"));
  private System.Windows.Forms.TabPage tpClientes;
  private ewgrid ewgridClientes;
  private ewPanelTitulo ewPanelTituloClientes;
    private ewPanelTitulo ewPanelTituloGeneral;
    private txtCuenta txtCuenta;
    private ewbutton ewbtnVerCliente;
    private ewcheckbox ckOperacionTractoSucesivo;

  /// <summary>
  /// Método necesario para admitir el Diseñador. No se puede modificar
  /// el contenido del método con el editor de código.
  /// </summary>
  private void InitializeComponent()
  {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConceptoCuota));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
      this.ewlLabelTipoIva = new brinoria.objetos.ewlabel();
      this.ewlabel1 = new brinoria.objetos.ewlabel();
      this.ewlabel3 = new brinoria.objetos.ewlabel();
      this.txtCuenta = new brinoria.txtbox.UserControls.txtCuenta();
      this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
      this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
      this.tpClientes = new System.Windows.Forms.TabPage();
      this.ewgridClientes = new brinoria.objetos.ewgrid();
      this.ewPanelTituloClientes = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ewbtnVerCliente = new brinoria.objetos.ewbutton();
      this.ewPanelTituloGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
      this.ckOperacionTractoSucesivo = new brinoria.objetos.ewcheckbox();
      this.ewtcCodigoNombre.SuspendLayout();
      this.tabPageCodigoNombre.SuspendLayout();
      this.ewtcPaginas.SuspendLayout();
      this.tpGeneral.SuspendLayout();
      this._oToolStripContainer.SuspendLayout();
      this.ewPanelTituloLineaDetalles.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
      this.tpClientes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewgridClientes)).BeginInit();
      this.ewPanelTituloClientes.SuspendLayout();
      this.ewPanelTituloGeneral.SuspendLayout();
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
      this.ewtextboxNombre.TabIndex = 3;
      // 
      // ewtextboxCodigo
      // 
      this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
      this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
      this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
      // 
      // ewlabelNombre
      // 
      this.ewlabelNombre.TabIndex = 2;
      // 
      // ewtcCodigoNombre
      // 
      this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtcCodigoNombre.Size = new System.Drawing.Size(672, 120);
      // 
      // tabPageCodigoNombre
      // 
      this.tabPageCodigoNombre.Padding = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.tabPageCodigoNombre.Size = new System.Drawing.Size(664, 88);
      // 
      // ewtcPaginas
      // 
      this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewtcPaginas.Controls.Add(this.tpClientes);
      this.ewtcPaginas.MinimumSize = new System.Drawing.Size(561, 135);
      this.ewtcPaginas.Size = new System.Drawing.Size(672, 339);
      this.ewtcPaginas.Controls.SetChildIndex(this.tpClientes, 0);
      this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
      // 
      // tpGeneral
      // 
      this.tpGeneral.Controls.Add(this.ckOperacionTractoSucesivo);
      this.tpGeneral.Controls.Add(this.ewPanelTituloGeneral);
      this.tpGeneral.Controls.Add(this.txtTipoIva);
      this.tpGeneral.Controls.Add(this.txtArticulo);
      this.tpGeneral.Controls.Add(this.txtCuenta);
      this.tpGeneral.Controls.Add(this.ewlabel3);
      this.tpGeneral.Controls.Add(this.ewlLabelTipoIva);
      this.tpGeneral.Controls.Add(this.ewlabel1);
      this.tpGeneral.Size = new System.Drawing.Size(664, 307);
      this.tpGeneral.Text = "General";
      // 
      // _oToolStripContainer
      // 
      this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(672, 511);
      this._oToolStripContainer.Size = new System.Drawing.Size(672, 536);
      this._oToolStripContainer.TopToolStripPanelVisible = true;
      // 
      // ewPanelTituloLineaDetalles
      // 
      this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(658, 22);
      this.ewPanelTituloLineaDetalles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      this.ewPanelTituloLineaDetalles.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(658, 22);
      // 
      // ewLinea1
      // 
      this.ewLinea1.Size = new System.Drawing.Size(969, 1);
      this.ewLinea1.TabIndex = 4;
      // 
      // ewlLabelTipoIva
      // 
      this.ewlLabelTipoIva._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlLabelTipoIva.AutoSize = true;
      this.ewlLabelTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlLabelTipoIva.Location = new System.Drawing.Point(37, 81);
      this.ewlLabelTipoIva.Name = "ewlLabelTipoIva";
      this.ewlLabelTipoIva.Size = new System.Drawing.Size(59, 17);
      this.ewlLabelTipoIva.TabIndex = 3;
      this.ewlLabelTipoIva.Text = "Tipo IVA:";
      // 
      // ewlabel1
      // 
      this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel1.AutoSize = true;
      this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel1.Location = new System.Drawing.Point(37, 50);
      this.ewlabel1.Name = "ewlabel1";
      this.ewlabel1.Size = new System.Drawing.Size(62, 17);
      this.ewlabel1.TabIndex = 1;
      this.ewlabel1.Text = "C. Venta: ";
      // 
      // ewlabel3
      // 
      this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewlabel3.AutoSize = true;
      this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewlabel3.Location = new System.Drawing.Point(37, 112);
      this.ewlabel3.Name = "ewlabel3";
      this.ewlabel3.Size = new System.Drawing.Size(120, 17);
      this.ewlabel3.TabIndex = 5;
      this.ewlabel3.Text = "Artículo/Concepto: ";
      // 
      // txtCuenta
      // 
      this.txtCuenta._Alto_Despleg_Combo = 106;
      this.txtCuenta._Ancho_Despleg_Combo = 197;
      this.txtCuenta._AnchoCombo = 0;
      this.txtCuenta._Autoload_Mante_FirstValue = false;
      this.txtCuenta._Browser_Campos = "CODIGO, NOMBRE ";
      this.txtCuenta._Browser_Titulos_Campos = "Código, Nombre ";
      this.txtCuenta._CaracterAncho = ' ';
      this.txtCuenta._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuenta._ColumnasMultiLine")));
      this.txtCuenta._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtCuenta._CrearManteSiCodigoNoExiste = true;
      this.txtCuenta._DesactivarRespuestasAutomaticas = false;
      this.txtCuenta._DescripcionError = "";
      this.txtCuenta._DescripcionOpcional = null;
      this.txtCuenta._EditMode = false;
      this.txtCuenta._EsOpcionalConfigUser = false;
      this.txtCuenta._Expandir = true;
      this.txtCuenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtCuenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuenta._ListaTodosCodigos")));
      this.txtCuenta._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtCuenta._Mostrar_Mensaje = true;
      this.txtCuenta._MostrarCif = false;
      this.txtCuenta._PermitirConfigUser = true;
      this.txtCuenta._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtCuenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtCuenta._UsuarioPermiteConfigUser = false;
      this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtCuenta.Location = new System.Drawing.Point(173, 45);
      this.txtCuenta.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.txtCuenta.Name = "txtCuenta";
      this.txtCuenta.Size = new System.Drawing.Size(386, 25);
      this.txtCuenta.TabIndex = 2;
      // 
      // txtArticulo
      // 
      this.txtArticulo._Alto_Despleg_Combo = 106;
      this.txtArticulo._Ancho_Despleg_Combo = 197;
      this.txtArticulo._AnchoCombo = 0;
      this.txtArticulo._Autoload_Mante_FirstValue = false;
      this.txtArticulo._Browser_Titulo = "Listado de artículos";
      this.txtArticulo._CaracterAncho = ' ';
      this.txtArticulo._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtArticulo._ColumnasMultiLine")));
      this.txtArticulo._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtArticulo._CrearManteSiCodigoNoExiste = true;
      this.txtArticulo._DesactivarRespuestasAutomaticas = false;
      this.txtArticulo._DescripcionError = "";
      this.txtArticulo._DescripcionOpcional = null;
      this.txtArticulo._EditMode = false;
      this.txtArticulo._EsOpcionalConfigUser = false;
      this.txtArticulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
      this.txtArticulo._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtArticulo._Mostrar_Mensaje = true;
      this.txtArticulo._PermitirConfigUser = true;
      this.txtArticulo._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtArticulo._UsuarioPermiteConfigUser = false;
      this.txtArticulo._Valor_Vacio = true;
      this.txtArticulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtArticulo.Location = new System.Drawing.Point(173, 107);
      this.txtArticulo.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.txtArticulo.Name = "txtArticulo";
      this.txtArticulo.Size = new System.Drawing.Size(386, 25);
      this.txtArticulo.TabIndex = 6;
      this.txtArticulo._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(this.txtArticulo__Codigo_Cambiado_Before_Extended);
      // 
      // txtTipoIva
      // 
      this.txtTipoIva._Alto_Despleg_Combo = 106;
      this.txtTipoIva._Ancho_Despleg_Combo = 197;
      this.txtTipoIva._AnchoCombo = 0;
      this.txtTipoIva._Autoload_Mante_FirstValue = false;
      this.txtTipoIva._CaracterAncho = ' ';
      this.txtTipoIva._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtTipoIva._ColumnasMultiLine")));
      this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
      this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
      this.txtTipoIva._DesactivarRespuestasAutomaticas = false;
      this.txtTipoIva._DescripcionError = "";
      this.txtTipoIva._DescripcionOpcional = null;
      this.txtTipoIva._EditMode = false;
      this.txtTipoIva._EsOpcionalConfigUser = false;
      this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
      this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
      this.txtTipoIva._Mostrar_Mensaje = true;
      this.txtTipoIva._MostrarBotonesAdicionales = true;
      this.txtTipoIva._PermitirConfigUser = true;
      this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
      this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
      this.txtTipoIva._TooltipParaTextBox = null;
      this.txtTipoIva._UsuarioPermiteConfigUser = false;
      this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.txtTipoIva.Location = new System.Drawing.Point(173, 76);
      this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
      this.txtTipoIva.Name = "txtTipoIva";
      this.txtTipoIva.Size = new System.Drawing.Size(386, 25);
      this.txtTipoIva.TabIndex = 4;
      // 
      // tpClientes
      // 
      this.tpClientes.BackColor = System.Drawing.SystemColors.Control;
      this.tpClientes.Controls.Add(this.ewgridClientes);
      this.tpClientes.Controls.Add(this.ewPanelTituloClientes);
      this.tpClientes.Controls.Add(this.ewbtnVerCliente);
      this.tpClientes.Location = new System.Drawing.Point(4, 28);
      this.tpClientes.Name = "tpClientes";
      this.tpClientes.Size = new System.Drawing.Size(629, 175);
      this.tpClientes.TabIndex = 1;
      this.tpClientes.Text = "Clientes";
      // 
      // ewgridClientes
      // 
      this.ewgridClientes._BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgridClientes._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
      this.ewgridClientes._DescripcionOpcional = null;
      this.ewgridClientes._EditMode = false;
      this.ewgridClientes._EsOpcionalConfigUser = false;
      this.ewgridClientes._PermitirConfigUser = false;
      this.ewgridClientes._UsuarioPermiteConfigUser = false;
      this.ewgridClientes.BackgroundColor = System.Drawing.SystemColors.Window;
      this.ewgridClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle13.Font = new System.Drawing.Font("Segoe UI", 8.25F);
      dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.ewgridClientes.DefaultCellStyle = dataGridViewCellStyle13;
      this.ewgridClientes.EnableHeadersVisualStyles = false;
      this.ewgridClientes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewgridClientes.Location = new System.Drawing.Point(11, 64);
      this.ewgridClientes.Name = "ewgridClientes";
      this.ewgridClientes.RowHeadersVisible = false;
      this.ewgridClientes.Size = new System.Drawing.Size(644, 249);
      this.ewgridClientes.TabIndex = 6;
      // 
      // ewPanelTituloClientes
      // 
      // 
      // ewPanelTituloClientes._Panel
      // 
      this.ewPanelTituloClientes._Panel.AllowDrop = true;
      this.ewPanelTituloClientes._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ewPanelTituloClientes._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloClientes._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloClientes._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.ewPanelTituloClientes._Panel.Name = "_Panel";
      this.ewPanelTituloClientes._Panel.Size = new System.Drawing.Size(664, 30);
      this.ewPanelTituloClientes._Panel.TabIndex = 1;
      this.ewPanelTituloClientes._Titulo = "Clientes con el concepto de cuota";
      this.ewPanelTituloClientes.AllowDrop = true;
      this.ewPanelTituloClientes.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloClientes.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloClientes.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloClientes.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloClientes.Name = "ewPanelTituloClientes";
      this.ewPanelTituloClientes.Size = new System.Drawing.Size(664, 30);
      this.ewPanelTituloClientes.TabIndex = 1;
      // 
      // ewbtnVerCliente
      // 
      this.ewbtnVerCliente._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
      this.ewbtnVerCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ewbtnVerCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ewbtnVerCliente._Tooltip = "";
      this.ewbtnVerCliente.AutoSize = true;
      this.ewbtnVerCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ewbtnVerCliente.Location = new System.Drawing.Point(11, 33);
      this.ewbtnVerCliente.Name = "ewbtnVerCliente";
      this.ewbtnVerCliente.Size = new System.Drawing.Size(108, 27);
      this.ewbtnVerCliente.TabIndex = 13;
      this.ewbtnVerCliente.Text = "Ver cliente";
      this.ewbtnVerCliente.UseVisualStyleBackColor = true;
      this.ewbtnVerCliente.Click += new System.EventHandler(this.ewbtnVerCliente_Click);
      // 
      // ewPanelTituloGeneral
      // 
      // 
      // ewPanelTituloGeneral._Panel
      // 
      this.ewPanelTituloGeneral._Panel.Location = new System.Drawing.Point(0, 0);
      this.ewPanelTituloGeneral._Panel.Name = "_Panel";
      this.ewPanelTituloGeneral._Panel.Size = new System.Drawing.Size(200, 100);
      this.ewPanelTituloGeneral._Panel.TabIndex = 1;
      this.ewPanelTituloGeneral._Titulo = "Detalles";
      this.ewPanelTituloGeneral.AllowDrop = true;
      this.ewPanelTituloGeneral.BackColor = System.Drawing.SystemColors.Control;
      this.ewPanelTituloGeneral.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ewPanelTituloGeneral.Location = new System.Drawing.Point(0, 2);
      this.ewPanelTituloGeneral.Margin = new System.Windows.Forms.Padding(0);
      this.ewPanelTituloGeneral.Name = "ewPanelTituloGeneral";
      this.ewPanelTituloGeneral.Size = new System.Drawing.Size(664, 30);
      this.ewPanelTituloGeneral.TabIndex = 0;
      // 
      // ckOperacionTractoSucesivo
      // 
      this.ckOperacionTractoSucesivo._DescripcionError = "";
      this.ckOperacionTractoSucesivo._DescripcionOpcional = null;
      this.ckOperacionTractoSucesivo._EditMode = false;
      this.ckOperacionTractoSucesivo._EsOpcionalConfigUser = false;
      this.ckOperacionTractoSucesivo._GuardarEnSettings = false;
      this.ckOperacionTractoSucesivo._OpcionConfiguracion = "";
      this.ckOperacionTractoSucesivo._PermitirConfigUser = true;
      this.ckOperacionTractoSucesivo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
      this.ckOperacionTractoSucesivo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
      this.ckOperacionTractoSucesivo._UsuarioPermiteConfigUser = false;
      this.ckOperacionTractoSucesivo.AutoSize = true;
      this.ckOperacionTractoSucesivo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
      this.ckOperacionTractoSucesivo.ForeColor = System.Drawing.SystemColors.ControlText;
      this.ckOperacionTractoSucesivo.Location = new System.Drawing.Point(40, 143);
      this.ckOperacionTractoSucesivo.Name = "ckOperacionTractoSucesivo";
      this.ckOperacionTractoSucesivo.Size = new System.Drawing.Size(179, 21);
      this.ckOperacionTractoSucesivo.TabIndex = 7;
      this.ckOperacionTractoSucesivo.Text = "Operación tracto sucesivo";
      this.ckOperacionTractoSucesivo.UseVisualStyleBackColor = true;
      // 
      // frmConceptoCuota
      // 
      this._TituloCabecera = "Conceptos de cuota";
      this._TituloMenu = "Concepto de cuota";
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(672, 569);
      this.Controls.SetChildIndex(this._oToolStripContainer, 0);
      this.Name = "frmConceptoCuota";
      this.Text = "Conceptos de cuota";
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
      this.tpClientes.ResumeLayout(false);
      this.tpClientes.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ewgridClientes)).EndInit();

      this.ewPanelTituloClientes.ResumeLayout(false);
      this.ewPanelTituloGeneral.ResumeLayout(false);
      this.ResumeLayout(false);

  }
  #endregion
  #endregion
}
}
