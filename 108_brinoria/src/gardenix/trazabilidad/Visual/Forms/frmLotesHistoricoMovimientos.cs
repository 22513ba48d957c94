/*
 * Shows the movement history of lots for an article and/or lot code, lets the user open the
 * document behind a chosen row, and prints the grid. Data comes from the "LOTES" addon, which
 * turns a FiltroInformes into a listing that is bound to _GridHistorial. The Shown handler reads
 * the lot configuration, hides the size and color filters when that option is off, then loads the
 * grid; the refresh button reloads it. _oLotesConfig is only set in the Shown handler, and both
 * the grid load and the print handler read its _Definicion, so Shown must run first.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.docscompra.Forms;
using brinoria.docsven.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;

namespace gardenix.trazabilidad.Visual.Forms
{
    public class frmLotesHistoricoMovimientos : FormSalir
    {
        #region Atributos
        LotesConfig _oLotesConfig;
        /// <summary>
        /// Option flags are read from global variables once, when the form is built. _lColor
        /// controls whether the size and color filters are shown, and _lTorbetro chooses the
        /// account column wording on screen and in print.
        /// </summary>
        private bool _lColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
        private bool _lPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso"));
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades));

        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        /// <summary>
        /// The period dates are read once at construction. Only _dDataFin reaches the filter, as
        /// its end date.
        /// </summary>
        private DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));



        #endregion
        #region Constructor de la clase
        public frmLotesHistoricoMovimientos()
            : base()
        {
            InitializeComponent();
            // Sets the screen code on the base form. It is the same code that appears in the
            // report name list_lmovlot.report.
            _Pantalla = "LMOVLOT";
        }
        #endregion

        #region metodos privados

        private void _RefreshHistorial()
        {
            // A query runs only when the article code or the lot text holds non-blank text. With
            // both blank, the grid keeps whatever it showed before.
            if (!String.IsNullOrWhiteSpace(txtArticulo._Codigo) || !String.IsNullOrWhiteSpace(txtLote.Text))
            {

                // If the "LOTES" addon is not found, the method returns without touching the grid
                // or telling the user.
                IModuloTrazabilidad loAddon = (IModuloTrazabilidad)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("LOTES");

                if (loAddon != null)
                {
                    // Size and color are copied even when their controls are hidden. The filter
                    // has an end date only, with no start date.
                    sage._50.Core.brinoria.lote.Clases.FiltroInformes oFiltro =
                        new sage._50.Core.brinoria.lote.Clases.FiltroInformes()
                        {
                            Codigo = txtArticulo._Codigo,
                            Lote = txtLote.Text,
                            Color = txtColor.Text,
                            Talla = txtTalla._Codigo,
                            FechaFin = _dDataFin
                        };


                    IListados oListado = loAddon.LanzarInformeLotesHistoricoMovimientos(oFiltro);
                    // The listing's data table is built before the listing is handed to the grid.
                    oListado._DataTable();
                    _GridHistorial._Listado = oListado;
                    // Turns the lot definition into sentence case for the header, e.g. "PARTIDA"
                    // becomes "Partida". It needs a non-empty _Definicion, because First() throws
                    // on an empty string.
                    _GridHistorial.Columns["lote"].HeaderText = _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToString().ToLower();
                    // The "cuenta" column is renamed only when the listing returns it.
                    if (_GridHistorial.Columns.Contains("cuenta"))
                    {
                        if (_lTorbetro)
                        {
                            _GridHistorial.Columns["cuenta"].HeaderText = "Cliente";
                        }
                        else
                        {
                            _GridHistorial.Columns["cuenta"].HeaderText = "Proveed/Cliente";
                        }
                    }
                }
            }
        }


        #endregion
        #region Eventos
        #region Formulario
        private void frmLotesHistoricoMovimientos_Shown(object sender, EventArgs e)
        {
            // Must run before _RefreshHistorial, which reads _Definicion from this object.
            _oLotesConfig = (LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig");
            btNavegar.Image = brinoria.images.Properties.Resources.doc_navigate;
            btNavegar.ImageAlign = ContentAlignment.MiddleLeft;
            // When the color option is off, both the size and color fields and their labels are
            // hidden.
            if (!_lColor)
            {
                txtTalla.Visible = false;
                txtColor.Visible = false;
                lblTalla.Visible = false;
                lblColor.Visible = false;

                // Repaints the form so the hidden controls disappear before the possibly slow
                // query runs.
                this.Refresh();
            }

            _RefreshHistorial();
        }
        #endregion
        #region Botones y menús
        private void ewbtnRefrescar_Click(object sender, EventArgs e)
        {
            _RefreshHistorial();
        }
        private void btNavegar_Click(object sender, EventArgs e)
        {
            // CurrentCell is null when the grid has no selection, for example before any data is
            // loaded.
            if (_GridHistorial.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el documento al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            else
            {
                // The grid's row index is used directly to pick a row in the listing's original
                // result. The fields needed to open the document are read from that row.
                int liFila = _GridHistorial.CurrentCell.RowIndex;
                string strTipo = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["tipo"].ToString();
                // The action depends on the row's "tipo" code. A code not listed here does
                // nothing.
                switch (strTipo)
                {
                    case "AC":
                        // Purchase delivery notes pass the account and an empty letter. Sales
                        // notes (AV) do the opposite: they pass the letter and an empty account.
                        btNavegarAlbaran oBtnAbrirAlbaranC = new btNavegarAlbaran(_GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString(), "", _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["empresa"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["cuenta"].ToString());
                        oBtnAbrirAlbaranC.PerformClick();
                        break;
                    case "AV":
                        btNavegarAlbaran oBtnAbrirAlbaranV = new btNavegarAlbaran(_GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["letra"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["empresa"].ToString(), "");
                        oBtnAbrirAlbaranV.PerformClick();
                        break;
                    case "AR":
                        velnetor.StockAlbRegulari oFormRegulari = new velnetor.StockAlbRegulari();
                        oFormRegulari._Numero = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString();
                        oFormRegulari._Show();
                        break;
                    case "DV":
                        frmDocVentaDeposito oFormVenta = new frmDocVentaDeposito();
                        // Sales deposit documents load by company, number and letter. Purchase
                        // ones (DC) load by company and number only.
                        oFormVenta._Mantener_Ejecucion = true;
                        oFormVenta._Documento._Load(_GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["empresa"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["letra"].ToString());
                        oFormVenta._Show();
                        break;
                    case "DC":
                        frmDocCompraDeposito oFormCompra = new frmDocCompraDeposito();
                        oFormCompra._Mantener_Ejecucion = true;
                        oFormCompra._Documento._Load(_GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["empresa"].ToString(), _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString());
                        oFormCompra._Show();
                        break;
                    case "PC":
                    case "PD":
                        CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion oFormProd = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion();
                        oFormProd._Numero = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString();
                        // Production (PC/PD) and transformation (CT/DT) documents open modally
                        // with _ShowDialog. The other types open with _Show.
                        oFormProd._ShowDialog();
                        break;
                    case "CT":
                    case "DT":
                        CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion oFormConversion = new CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion();
                        oFormConversion._Numero = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString();
                        oFormConversion._ShowDialog();
                        break;

                    case "RE":
                        velnetor.StockInventario oFormInventario = new velnetor.StockInventario();
                        oFormInventario._Documento = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["numero"].ToString();
                        oFormInventario._Almacen = _GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["almacen"].ToString();
                        // The date is converted through its text form, so it is parsed with the
                        // current culture.
                        oFormInventario._Fecha = Convert.ToDateTime(_GridHistorial._Listado._ResultadoOriginal.Rows[liFila]["fecha"].ToString());
                        oFormInventario._Show();
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs before printing and fills in the report, its data and its filter captions. tlOk is
        /// left untouched.
        /// </summary>
        private void btImprimir__Click_Before(ref bool tlOk)
        {
            btImprimir._Report = "list_lmovlot.report";
            // The cast needs DataSource to be a DataTable or null; it is null before any grid
            // load.
            btImprimir._DataTable = (DataTable)_GridHistorial.DataSource;
            btImprimir._Title = "Seguimiento de partida por artículo";
            // The wording follows _lTorbetro. With it set, the account column is labelled client only;
            // otherwise it covers supplier or client, matching the grid header set in
            // _RefreshHistorial.
            if (_lTorbetro)
            {
                // Sets the "DefCliente" and "Definicion" captions for the report. With _lTorbetro
                // the wording is "Seguimiento"; otherwise it is "Histórico".
                btImprimir._AddFiltros("DefCliente", "Cliente");
                btImprimir._AddFiltros("Definicion", "Seguimiento de " + _oLotesConfig._Definicion.Trim() + " por artículo");
            }
            else
            {
                btImprimir._AddFiltros("DefCliente", "Prov/Cli");
                btImprimir._AddFiltros("Definicion", "Histórico de " + _oLotesConfig._Definicion.Trim() + " por artículo");
            }
            // Uses the same sentence-case rule as the grid header, with trailing spaces trimmed.
            // An empty _Definicion throws here too.
            btImprimir._AddFiltros("DefLote", _oLotesConfig._Definicion.First().ToString().ToUpper() + _oLotesConfig._Definicion.Substring(1).ToLower().Trim());
        }

        #endregion

        #region inicializar componentes
        /// <summary>
        /// Disposes the designer container when there is one, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls and wires the events: refresh click, navigate click,
        /// the print pre-click hook and Shown. btSalir1 and _oErrorProvider belong to the base form
        /// and are only repositioned or initialised here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLotesHistoricoMovimientos));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.ewpanelPrincipal = new ewpanel();
            this.ewRecArtLot = new ewRecuadro();
            this.ewbtnRefrescar = new ewbutton();
            this.txtColor = new txtColor();
            this.txtTalla = new txtTalla();
            this.lblColor = new ewlabel();
            this.lblTalla = new ewlabel();
            this.lblPartida = new ewlabel();
            this.txtLote = new ewtextbox();
            this.lblArticulo = new ewlabel();
            this.txtArticulo = new txtArticulo();
            this.btImprimir = new brinoria.botones.Clases.btImprimir();
            this.btNavegar = new ewbutton();
            this.ewRecHistorial = new ewRecuadro();
            this._GridHistorial = new gridViewList();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanelPrincipal.SuspendLayout();
            this.ewRecArtLot.SuspendLayout();
            this.ewRecHistorial.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._GridHistorial)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Location = new System.Drawing.Point(907, 678);
            this.btSalir1.TabIndex = 3;
            // 
            // ewpanelPrincipal
            // 
            this.ewpanelPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelPrincipal.Controls.Add(this.ewRecArtLot);
            this.ewpanelPrincipal.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelPrincipal.Location = new System.Drawing.Point(0, 0);
            this.ewpanelPrincipal.Name = "ewpanelPrincipal";
            this.ewpanelPrincipal.Size = new System.Drawing.Size(1002, 74);
            this.ewpanelPrincipal.TabIndex = 24;
            // 
            // ewRecArtLot
            // 
            this.ewRecArtLot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecArtLot.Controls.Add(this.ewbtnRefrescar);
            this.ewRecArtLot.Controls.Add(this.txtColor);
            this.ewRecArtLot.Controls.Add(this.txtTalla);
            this.ewRecArtLot.Controls.Add(this.lblColor);
            this.ewRecArtLot.Controls.Add(this.lblTalla);
            this.ewRecArtLot.Controls.Add(this.lblPartida);
            this.ewRecArtLot.Controls.Add(this.txtLote);
            this.ewRecArtLot.Controls.Add(this.lblArticulo);
            this.ewRecArtLot.Controls.Add(this.txtArticulo);
            this.ewRecArtLot.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecArtLot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecArtLot.Location = new System.Drawing.Point(0, 0);
            this.ewRecArtLot.Name = "ewRecArtLot";
            this.ewRecArtLot.Size = new System.Drawing.Size(1002, 74);
            this.ewRecArtLot.TabIndex = 0;
            this.ewRecArtLot.TabStop = false;
            // 
            // ewbtnRefrescar
            // 
            this.ewbtnRefrescar._Tooltip = "";
            this.ewbtnRefrescar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtnRefrescar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewbtnRefrescar.Image = ((System.Drawing.Image)(resources.GetObject("ewbtnRefrescar.Image")));
            this.ewbtnRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewbtnRefrescar.Location = new System.Drawing.Point(885, 14);
            this.ewbtnRefrescar.Name = "ewbtnRefrescar";
            this.ewbtnRefrescar.Size = new System.Drawing.Size(105, 51);
            this.ewbtnRefrescar.TabIndex = 8;
            this.ewbtnRefrescar.Text = "&Refrescar";
            this.ewbtnRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ewbtnRefrescar.UseVisualStyleBackColor = true;
            this.ewbtnRefrescar.Click += new System.EventHandler(this.ewbtnRefrescar_Click);
            // 
            // txtColor
            // 
            this.txtColor._Alto_Despleg_Combo = 106;
            this.txtColor._Ancho_Despleg_Combo = 197;
            this.txtColor._Browser_Campo_Predet = "nombre";
            this.txtColor._Browser_Campos = "codigo, nombre";
            this.txtColor._Browser_Clave = "codigo";
            this.txtColor._Browser_Database = "comunes";
            this.txtColor._Browser_Tabla = "colores";
            this.txtColor._Browser_Titulo = "Listado de colores ";
            this.txtColor._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtColor._Clave = "codigo ";
            this.txtColor._Database = "comunes";
            this.txtColor._Expandir = false;
            this.txtColor._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtColor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtColor._ListaTodosCodigos")));
            this.txtColor._Mante = "colores";
            this.txtColor._Mensaje_No_Existe = "El código del color no existe";
            this.txtColor._Mostrar_Mensaje = true;
            this.txtColor._Nombre = "nombre";
            this.txtColor._Relleno = ' ';
            this.txtColor._Tabla = "colores";
            this.txtColor._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtColor.Location = new System.Drawing.Point(547, 41);
            this.txtColor.Margin = new System.Windows.Forms.Padding(2);
            this.txtColor.Name = "txtColor";
            this.txtColor.Size = new System.Drawing.Size(330, 23);
            this.txtColor.TabIndex = 7;
            // 
            // txtTalla
            // 
            this.txtTalla._Alto_Despleg_Combo = 106;
            this.txtTalla._Ancho_Despleg_Combo = 197;
            this.txtTalla._Browser_Campo_Predet = "nombre";
            this.txtTalla._Browser_Campos = "codigo, nombre";
            this.txtTalla._Browser_Clave = "codigo";
            this.txtTalla._Browser_Database = "comunes";
            this.txtTalla._Browser_Tabla = "tallas";
            this.txtTalla._Browser_Titulo = "Listado de tallas ";
            this.txtTalla._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtTalla._Clave = "codigo ";
            this.txtTalla._Database = "comunes";
            this.txtTalla._Expandir = false;
            this.txtTalla._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtTalla._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTalla._ListaTodosCodigos")));
            this.txtTalla._Mante = "tallas";
            this.txtTalla._Mensaje_No_Existe = "El código de la talla no existe";
            this.txtTalla._Mostrar_Mensaje = true;
            this.txtTalla._Nombre = "nombre";
            this.txtTalla._Relleno = ' ';
            this.txtTalla._Tabla = "tallas";
            this.txtTalla._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTalla.Location = new System.Drawing.Point(547, 14);
            this.txtTalla.Margin = new System.Windows.Forms.Padding(2);
            this.txtTalla.Name = "txtTalla";
            this.txtTalla.Size = new System.Drawing.Size(330, 23);
            this.txtTalla.TabIndex = 5;
            // 
            // lblColor
            // 
            this.lblColor._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblColor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblColor.Location = new System.Drawing.Point(504, 45);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new System.Drawing.Size(38, 16);
            this.lblColor.TabIndex = 6;
            this.lblColor.Text = "Color";
            // 
            // lblTalla
            // 
            this.lblTalla._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblTalla.AutoSize = true;
            this.lblTalla.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblTalla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTalla.Location = new System.Drawing.Point(508, 17);
            this.lblTalla.Name = "lblTalla";
            this.lblTalla.Size = new System.Drawing.Size(34, 16);
            this.lblTalla.TabIndex = 4;
            this.lblTalla.Text = "Talla";
            // 
            // lblPartida
            // 
            this.lblPartida._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblPartida.AutoSize = true;
            this.lblPartida.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblPartida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPartida.Location = new System.Drawing.Point(10, 45);
            this.lblPartida.Name = "lblPartida";
            this.lblPartida.Size = new System.Drawing.Size(49, 16);
            this.lblPartida.TabIndex = 2;
            this.lblPartida.Text = "Partida";
            // 
            // txtLote
            // 
            this.txtLote._CanChangeStyle = false;
            this.txtLote._NoMostrarTecladoTactil = false;
            this.txtLote._PasswordChar = '\0';
            this.txtLote._SoloNumeros = false;
            this.txtLote._Tactil_Teclat_Numeric = false;
            this.txtLote.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtLote.Location = new System.Drawing.Point(85, 42);
            this.txtLote.Name = "txtLote";
            this.txtLote.Size = new System.Drawing.Size(401, 22);
            this.txtLote.TabIndex = 3;
            // 
            // lblArticulo
            // 
            this.lblArticulo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblArticulo.AutoSize = true;
            this.lblArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lblArticulo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblArticulo.Location = new System.Drawing.Point(10, 17);
            this.lblArticulo.Name = "lblArticulo";
            this.lblArticulo.Size = new System.Drawing.Size(52, 16);
            this.lblArticulo.TabIndex = 0;
            this.lblArticulo.Text = "Artículo";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._Expandir = false;
            this.txtArticulo._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtArticulo._ListaTodosCodigos")));
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._Relleno = ' ';
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Location = new System.Drawing.Point(85, 14);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(401, 23);
            this.txtArticulo.TabIndex = 1;
            // 
            // btImprimir
            // 
            this.btImprimir._DataTable = null;
            this.btImprimir._FieldNameOnAutosizeForze = "";
            this.btImprimir._Filtros = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("btImprimir._Filtros")));
            this.btImprimir._PathFolder = "";
            this.btImprimir._Report = "";
            this.btImprimir._SetFieldRandomBackColor = false;
            this.btImprimir._TipoEtiqueta = null;
            this.btImprimir._TipoReport = Report.TipoReport.Informe;
            this.btImprimir._Title = "Histórico de partidas";
            this.btImprimir._Tooltip = "";
            this.btImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btImprimir.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btImprimir.Image = ((System.Drawing.Image)(resources.GetObject("btImprimir.Image")));
            this.btImprimir.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btImprimir.Location = new System.Drawing.Point(803, 678);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(100, 44);
            this.btImprimir.TabIndex = 2;
            this.btImprimir.Text = "&Imprimir";
            this.btImprimir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btImprimir.UseVisualStyleBackColor = true;
            this.btImprimir._Click_Before += new brinoria.botones.Clases.btImprimir._Click_Before_Handler(this.btImprimir__Click_Before);
            // 
            // btNavegar
            // 
            this.btNavegar._Tooltip = "";
            this.btNavegar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btNavegar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btNavegar.Location = new System.Drawing.Point(13, 677);
            this.btNavegar.Name = "btNavegar";
            this.btNavegar.Size = new System.Drawing.Size(174, 44);
            this.btNavegar.TabIndex = 1;
            this.btNavegar.Text = "  &Ir al documento";
            this.btNavegar.UseVisualStyleBackColor = true;
            this.btNavegar.Click += new System.EventHandler(this.btNavegar_Click);
            // 
            // ewRecHistorial
            // 
            this.ewRecHistorial.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecHistorial.Controls.Add(this._GridHistorial);
            this.ewRecHistorial.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewRecHistorial.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewRecHistorial.Location = new System.Drawing.Point(0, 85);
            this.ewRecHistorial.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewRecHistorial.Name = "ewRecHistorial";
            this.ewRecHistorial.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ewRecHistorial.Size = new System.Drawing.Size(1002, 586);
            this.ewRecHistorial.TabIndex = 0;
            this.ewRecHistorial.TabStop = false;
            // 
            // _GridHistorial
            // 
            this._GridHistorial._AplicarEstilos = false;
            this._GridHistorial._Listado = null;
            this._GridHistorial.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._GridHistorial.DefaultCellStyle = dataGridViewCellStyle1;
            this._GridHistorial.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GridHistorial.Font = new System.Drawing.Font("Arial", 9.5F);
            this._GridHistorial.Location = new System.Drawing.Point(3, 15);
            this._GridHistorial.Name = "_GridHistorial";
            this._GridHistorial.Size = new System.Drawing.Size(996, 568);
            this._GridHistorial.TabIndex = 0;
            // 
            // frmLotesHistoricoMovimientos
            // 
            this._TrianguloPantallaActivo = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.btNavegar);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.ewpanelPrincipal);
            this.Controls.Add(this.ewRecHistorial);
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmLotesHistoricoMovimientos";
            this.Text = "Histórico de partidas";
            this.Shown += new System.EventHandler(this.frmLotesHistoricoMovimientos_Shown);
            this.Controls.SetChildIndex(this.ewRecHistorial, 0);
            this.Controls.SetChildIndex(this.ewpanelPrincipal, 0);
            this.Controls.SetChildIndex(this.btImprimir, 0);
            this.Controls.SetChildIndex(this.btNavegar, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanelPrincipal.ResumeLayout(false);
            this.ewRecArtLot.ResumeLayout(false);
            this.ewRecArtLot.PerformLayout();
            this.ewRecHistorial.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._GridHistorial)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region components del inicializar
        private IContainer components;
        private ewpanel ewpanelPrincipal;
        private ewRecuadro ewRecArtLot;
        private ewRecuadro ewRecHistorial;
        private gridViewList _GridHistorial;
        private ewlabel lblArticulo;
        private txtArticulo txtArticulo;
        private ewlabel lblPartida;
        private ewtextbox txtLote;
        #endregion
        private brinoria.botones.Clases.btImprimir btImprimir;
        private brinoria.txtbox.UserControls.txtColor txtColor;
        private brinoria.txtbox.UserControls.txtTalla txtTalla;
        private brinoria.objetos.ewlabel lblColor;
        private brinoria.objetos.ewlabel lblTalla;
        private ewbutton ewbtnRefrescar;
        private ewbutton btNavegar;
    }
}
