/*
 * Shows a dialog that lists customer payment forecasts (PrevisionCobro) and lets the user filter
 * them by customer, bank, emission and due dates, invoice, amount, currency, SEPA scheme and
 * state. The constructors store an optional customer, invoice and currency and then call
 * _Constructor, which builds the controls and resets the search type. OnLoad fills every filter
 * with defaults taken from global variables and database min/max lookups, and then calls
 * Recargar_Previsiones. OnShown subscribes the grid events, OnClosing unsubscribes them, and
 * OnActivated reloads when _lForzarRecarga is set. ObtenerPrevisionesSeleccionadas turns the rows
 * of dtPrev marked "sel" into PrevisionCobro objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente.DataAccess.Clases;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.functions;

namespace brinoria.cliente
{
    public partial class frmPrevisionCobro : FormDialog
    {
        #region Atributos
        /// <summary>
        /// Both start at -1, which is not a valid DataGridView column or row index.
        /// </summary>
        private int lnColInd = -1;
        private int lnRowInd = -1;
        /// <summary>
        /// Set to null and then rebuilt from the selected rows on each call to
        /// ObtenerPrevisionesSeleccionadas.
        /// </summary>
        private BindingList<PrevisionCobro> _blstPrevCob = null;

        /// <summary>
        /// When true, OnLoad sets the currency combo to _Divisa and disables it, so the user can't
        /// pick another currency.
        /// </summary>
        private bool _lBloquearDivisa = false;
        /// <summary>
        /// Filled by the constructors or by _Init. If blank, OnLoad uses the full customer range;
        /// otherwise it fixes both customer bounds and the currency to this customer.
        /// </summary>
        public string _Cliente = "";
        public string _Factura = string.Empty;
        /// <summary>
        /// Used for the locked currency, and in ObtenerPrevisionesSeleccionadas to decide whether
        /// the currency delivery amount is read.
        /// </summary>
        public string _Divisa = "";
        /// <summary>
        /// Must be filled before ObtenerPrevisionesSeleccionadas runs. Its rows need the columns
        /// sel, empresa, periodo, factura, orden, impagado, pendiente, referencia and entrega, plus
        /// divisa_entrega when _Divisa differs from the company currency.
        /// </summary>
        private DataTable dtPrev;
        public bool? _Recc { get; set; } // Rellenar a true cuando el form de previsiones este llamado desde el listado de facturas rectificativas.


        /// <summary>
        /// These readonly fields read the global settings once, when the form is created, so later
        /// changes to those settings are not seen by this instance.
        /// </summary>
        private readonly Int32 _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// When true, OnLoad hides the currency selector and switches the customer field to the ERP
        /// key, browser fields and code length.
        /// </summary>
        private readonly bool _llTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        private readonly string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private readonly string _lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_CajaTPV")).Trim();
        private readonly string _lcOperarioTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_operariotpv")).Trim();
        private readonly string _lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
        private readonly bool _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        private readonly bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        /// <summary>
        /// Supplies the amount display format, the number of decimals and the maximum range; the
        /// amount filter runs from minus to plus that maximum.
        /// </summary>
        private ewMascara loMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);
        private readonly ewMascara loMascaraNumRecibos = new ewMascara("99,999");

        private bool _lSelTodas = false;
        private readonly bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        private readonly string _MonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")).Trim();
        /// <summary>
        /// When true, the default end date comes from FechasEjercicio for the last year instead of
        /// being built from the year plus the month and day of the period end.
        /// </summary>
        private readonly bool _bEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

        // Variable que indica si hay que forzar la recarga cuando el formulario se vuelve a activar
        private bool _lForzarRecarga = false;

        // Variable que indica si hay que recargar la información de los filtros de columnas sobre el grid
        private bool lRecargarFiltrosColumnas = false;

        //Variable para guardar en un listado los elementos seleccionados
        public List<PrevisionCobro> lstSeleccionadas;

        public TipoBusquedaPrevisiones _TipoFormBusqueda; //Variable que indica si estamos realizando una busqueda de tipo asientos.
        /// <summary>
        /// Copied into the SEPA combo during OnLoad.
        /// </summary>
        public TipoEsquemaRemesaSepa _TipoEsquemaSepaDefecto;

        #endregion
        #region Controles
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewbutton btVerPrevision;
        private System.Windows.Forms.Timer timer1;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPrevisiones;
        private brinoria.objetos.ewgrid ewgridDetalle;
        private brinoria.objetos.ewlabel ewlblRecibos;
        private brinoria.objetos.ewtextbox ewTxtRecibos;
        private brinoria.objetos.ewlabel lblEntrega;
        private brinoria.objetos.ewtextbox ewTxtEntrega;
        private brinoria.objetos.ewlabel ewlblTotalImporte;
        private brinoria.objetos.ewtextbox ewTxtImporte;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelGeneral;
        private brinoria.objetos.ewlabel lblClienteCab;
        private brinoria.objetos.ewlabel lblClienteFin;
        private brinoria.objetos.ewlabel lblBancoIni;
        private brinoria.txtbox.UserControls.txtBanco txtBancoIni;
        private brinoria.objetos.ewlabel lblBancoFin;
        private brinoria.txtbox.UserControls.txtBanco txtBancoFin;
        private brinoria.objetos.ewlabel lblFechaIni;
        private brinoria.objetos.ewdatetime txtVencimIni;
        private brinoria.objetos.ewlabel lblFechaFin;
        private brinoria.objetos.ewdatetime txtVencimFin;
        private brinoria.objetos.ewlabel lblEstado;
        private brinoria.objetos.ewlabel ewDivisa;
        private brinoria.txtbox.UserControls.cmbDivisa cmbDivisa1;
        protected brinoria.objetos.ewbutton btRefrescar;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.txtbox.UserControls.txtCliente txtClienteFin;
        private brinoria.objetos.ewlabel lblImporte;
        private brinoria.objetos.ewlabel lblVencimiento;
        private brinoria.objetos.ewlabel lblFactura;
        private brinoria.objetos.ewlabel lblEmision;
        private brinoria.objetos.ewlabel lblCliente;
        private brinoria.objetos.ewlabel lblBanco;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewdatetime txtEmisionIni;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewdatetime txtEmisionFin;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtBanco txtBancoPrevIni;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.txtbox.UserControls.txtBanco txtBancoPrevFin;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraMultiDocIni;
        private brinoria.objetos.UserControls.txtNumFraMultiDoc txtNumFraMultiDocFin;
        private brinoria.objetos.ewlabel lblImporteFin;
        private brinoria.objetos.txtImporte txtImporteFin;
        private brinoria.objetos.ewlabel lblFacturaFin;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.txtImporte txtImporteIni;
        private brinoria.objetos.ewlabel lblFacturaIni;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewComboEsquemaSEPA ewComboEsquemaSEPA;
        private brinoria.objetos.ewComboEstadoPrevisiones ewComboEstadoPrevisionesCobro;
        private brinoria.objetos.ewbutton btVerFactura;
        private brinoria.objetos.ewbutton btGenerarRemesa;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewtextbox txtFraExpedicion;
        #endregion
        #region Constructores
        public frmPrevisionCobro()
        {
            _Constructor();
        }

        public frmPrevisionCobro(String tcCliente = "")
        {
            this._Cliente = tcCliente;
            _Constructor();
        }

        /// <summary>
        /// tlAsiento is applied after _Constructor because _Constructor resets _TipoFormBusqueda to
        /// Busqueda and would otherwise overwrite it.
        /// </summary>
        public frmPrevisionCobro(String tcCliente = "", Boolean tlAsiento = false)
        {
            this._Cliente = tcCliente;
            _Constructor();

            if (tlAsiento)
            { _TipoFormBusqueda = TipoBusquedaPrevisiones.Asientos; }
        }

        public frmPrevisionCobro(bool tlAsiento = false, string tcNumFacturaCompra = "")
        {
            _Constructor();
        }

        /// <summary>
        /// Constructor desde la Ventana de Gestión de Cobros, para poder aplicar a un cobro, un vencimiento de una factura.
        /// </summary>
        public frmPrevisionCobro(bool tlBuscar = false)
        {
            _Constructor();
        }

        // Constructor desde la ventana del Asistente de cobros.
        public frmPrevisionCobro(String tcCliente = "", String tcNumFactura = "", Boolean tlAsiento = false,string tcDivisa="")
        {
            // The fields are assigned before _Constructor, but the search type is set after it,
            // for the same reason as the overload with tlAsiento.
            this._Cliente = tcCliente;
            this._Factura = tcNumFactura;
            this._Divisa = tcDivisa;

            _Constructor();

            if (tlAsiento)
            { _TipoFormBusqueda = TipoBusquedaPrevisiones.Asientos; }
        }
        #endregion
        #region Métodos sobreescritos FormDialog
        /// <summary>
        /// InitializeComponent must run first, because the following lines set images on buttons
        /// that it creates.
        /// </summary>
        private void _Constructor()
        {
            this.InitializeComponent();
            //para buscador sin idioma
            this._Pantalla = "PREVICL";
            this.btVerFactura.Image = brinoria.images.Properties.Resources.doc_navigate;
            this.btVerPrevision.Image = brinoria.images.Properties.Resources.doc_forecast;
            this._TipoFormBusqueda = TipoBusquedaPrevisiones.Busqueda;
        }
        /// <summary>
        /// Only the first parameter is read; it replaces the customer, trimmed. The method always
        /// returns true.
        /// </summary>
        public override Boolean _Init(object[] taParams)
        {
            if (taParams != null && taParams.Length > 0)
                this._Cliente = taParams[0].ToString().Trim();

            return true;
        }
        /// <summary>
        /// The flag is cleared before reloading, so each request to reload runs once per
        /// activation.
        /// </summary>
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            if (_lForzarRecarga == true)
            {
                _lForzarRecarga = false;
                Recargar_Previsiones();
            }
        }


        /// <summary>
        /// Sets up appearance, the customer field, the summary boxes and the date ranges, then
        /// bank, invoice, customer, amount, currency, SEPA and state defaults, and finally loads
        /// the grid.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            #region Pintar imagenes , colores
            base.OnLoad(e);
            ewPanelGeneral.BackColor = BackColor;
            btRefrescar.Image = brinoria.images.Properties.Resources.refresh;
            btRefrescar.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btRefrescar.Text = "&Refrescar";
            btRefrescar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            #endregion

            #region Configuracion Cliente
            this.txtCliente._ReadOnly = false;
            this.txtCliente._Len = _lnDigitos;

            // In this mode the currency is forced to the company currency and hidden, and the
            // customer code length comes from the ERP configuration.
            if (_llTorbetro)
            {
                this.cmbDivisa1._Codigo = _MonedaEmpresa;

                this.ewDivisa.Visible = false;
                this.cmbDivisa1.Visible = false;

                this.txtCliente._LongCliPro = Convert.ToInt32(EW_GLOBAL._GetConfigERP("longclipro"));
                this.txtCliente._Len = this.txtCliente._LongCliPro;
                this.txtCliente._Clave = "CLIENTEERP";
                this.txtCliente._Browser_Clave = "CLIENTEERP";
                this.txtCliente._Browser_Campos = "CLIENTEERP,NOMBRE";
            }

            // Pads the code with spaces to _LongCliPro. Since spaces count as whitespace, the
            // customer branch further down still sees the field as empty.
            this.txtCliente._Codigo = new String(' ', this.txtCliente._LongCliPro);
            #endregion

            #region Inicializo resumen
            // The summary boxes are display-only and start at zero in their masks.
            this.ewTxtImporte.ReadOnly = this.ewTxtEntrega.ReadOnly = this.ewTxtRecibos.ReadOnly = true;
            this.ewTxtImporte.Text = Convert.ToDecimal(0).ToString(this.loMascaraImport._Mascara_Net);
            this.ewTxtEntrega.Text = Convert.ToDecimal(0).ToString(this.loMascaraImport._Mascara_Net);
            this.ewTxtRecibos.Text = Convert.ToInt32(0).ToString(this.loMascaraNumRecibos._Mascara_Net);

            this.ewTxtImporte.TextAlign = HorizontalAlignment.Right;
            this.ewTxtEntrega.TextAlign = HorizontalAlignment.Right;
            this.ewTxtRecibos.TextAlign = HorizontalAlignment.Right;
            #endregion

            btVerPrevision.Enabled = false;
            btVerFactura.Enabled = false;
            //#9829
            //La fecha inicial y final es el primer y ultimo año que se muestre, pero no debe ser la fecha inicial o final del año del ejercicio

            DateTime dIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            // Both dates take their month and day from the period settings; only the year is
            // replaced next.
            DateTime dFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            //Saco el primer número (el primer año que hay en las previsiones) y lo pongo a la fecha inicial
            dIni = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.First().Key), dIni.Month, dIni.Day);
            // When not split, the end year is the last key of DB._oAliasDBEjer. For example, with
            // a last key of 2024 and a period end of 31 Dec, dFin becomes 31/12/2024. The start
            // uses the first key the same way, and the keys must parse as Int16.
            if (!_bEjercicioPartido)
            {
                //Saco el último número (el último año que hay en las previsiones) y lo pongo a la fecha Final
                dFin = new DateTime(Convert.ToInt16(DB._oAliasDBEjer.Last().Key), dFin.Month, dFin.Day);
            }
            else
            {
                // The split case asks the data layer for the period bounds of the last year and
                // takes element [1] as the end date.
                PrevisionCobroDA oPrevisionDA = new PrevisionCobroDA();
                PrevisionCobro oCobro = new PrevisionCobro();
                dFin = Convert.ToDateTime(oPrevisionDA.FechasEjercicio(DB._oAliasDBEjer.Last().Key)[1].ToString());
            }

            // The dates go through _CustomFormatDate and are parsed back with Convert.ToDateTime,
            // so the format must be one the current culture can parse.
            String sIni = dIni.ToString(EW_GLOBAL._CustomFormatDate);
            String sFin = dFin.ToString(EW_GLOBAL._CustomFormatDate);
            #region Inicializo Fechas
            // Emission and due dates start at the same date; emission ends at the computed end.
            this.txtEmisionIni.Value = this.txtVencimIni.Value = Convert.ToDateTime(sIni);
            this.txtEmisionFin.Value = Convert.ToDateTime(sFin);

            // Fin = "31/12/año + 1"; Eviar que no te salgan vencimientos extraños
            dFin = dFin.AddYears(1);
            // The due range ends one year after the emission end. For example, 31/12/2024 becomes
            // 31/12/2025, so due dates past the last period are still listed.
            sFin = dFin.ToString(EW_GLOBAL._CustomFormatDate);
            this.txtVencimFin.Value = Convert.ToDateTime(sFin);
            #endregion
            //Texto del botón de aceptar según el tipo de búsqueda
            if (_TipoFormBusqueda == TipoBusquedaPrevisiones.Asientos)
            {
                // In Asientos mode the accept button reads as generating a collection rather than
                // plain acceptance.
                this.btDocAceptar1.Text = "&Generar cobro";
            }
            else
            {
                this.btDocAceptar1.Text = "&Aceptar";
            }
            //Pintar y ocultar botones
            btGenerarRemesa.Visible = (_TipoFormBusqueda.Equals(TipoBusquedaPrevisiones.Busqueda));
            // The remesa button is shown only in Busqueda mode, and its click handler is attached
            // here, once per load.
            btGenerarRemesa.Click += FrmPrevisionCobro_CrearRemesa_Click;
            #region Busqueda Bancos
            // Both account settings need at least 3 characters, because Substring(0, 3) is used
            // below. If either is shorter, the rest of OnLoad is skipped, including the reload,
            // and OnShown reports the error.
            if(EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Length < 3 || EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Length < 3)  {
                return;
            }

            String lcBancoIni = string.Empty;
            String lcBancoFin = string.Empty;

            // Looks up the min and max CUENTAS codes that start with the first 3 characters of
            // wc_CtaEnt or the first 2 of wc_banco. For example, "4310001" gives the pattern
            // "431%".
            FUNCTIONS._MaxMin("CODIGO", "CUENTAS", ref lcBancoIni, ref lcBancoFin, "GESTION",
                "codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) +
                "%' OR codigo like '" + EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Substring(0, 2) + "%'", "");

            // All four bank fields are then blanked, so the bank filters start empty.
            this.txtBancoIni._Codigo = "";
            this.txtBancoFin._Codigo = "";
            this.txtBancoPrevIni._Codigo = "";
            this.txtBancoPrevFin._Codigo = "";

            // Only the two bank lookups get the extra OR condition; the forecast bank lookups keep
            // their own condition.
            txtBancoIni._Browser_Condicion += "OR codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) + "%' ";
            txtBancoFin._Browser_Condicion += "OR codigo like '" + EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Substring(0, 3) + "%' ";
            #endregion
            #region Busqueda Facturas
            String lcMinFacturaCompra = "";
            String lcMaxFacturaCompra = "";
            //obtengo la ultima y primera factura de la tabla de vencimientos de clientes
            FUNCTIONS._MaxMin("FACTURA", "PREVI_CL", ref lcMinFacturaCompra, ref lcMaxFacturaCompra, "COMUNES", "", "");
            this.txtNumFraMultiDocFin._Factura = lcMaxFacturaCompra;
            this.txtNumFraMultiDocIni._Factura = "";
            this.txtNumFraMultiDocIni._Letra = "";
            #endregion

            //Busqueda Clientes
            #region Rellenar Cliente

            //si el campo esta vacio en carga inicial
            if (string.IsNullOrWhiteSpace(_Cliente))
            {
                // Without a given customer, the range spans the min and max CLIENTES codes, read
                // through a left join to each customer's default phone row.
                string minCliente = string.Empty;
                string maxCliente = string.Empty;
                string filtroJoin = " c left join " + DB.SQLDatabase("gestion", "contlf_cli") + " t " + "on c.codigo=t.cliente and t.predet=" + DB.SQLTrue();
                FUNCTIONS._MaxMin("CODIGO", "CLIENTES", ref minCliente, ref maxCliente, "GESTION", "", filtroJoin);

                this.txtCliente._Codigo = minCliente;
                this.txtClienteFin._Codigo = maxCliente;

                this.txtCliente.Focus();
            }
            //este punto solo se da cuando venimos desde el asiente de facturas, o desde agrupaciones
            else if (string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                // Because the code was padded with spaces earlier, this branch runs whenever
                // _Cliente has a value, and it fixes both bounds to that customer.
                this.txtCliente._Codigo = this._Cliente;
                this.txtClienteFin._Codigo = this._Cliente;
            }
            #endregion
            #region Inicializo Importe
            // The amount range is symmetric, so negative amounts are included. For example, a
            // maximum of 999999.99 gives -999999.99 to 999999.99.
            this.txtImporteIni.DecimalPlaces = loMascaraImport._Num_Decimales;
            this.txtImporteFin.DecimalPlaces = loMascaraImport._Num_Decimales;
            this.txtImporteIni.Text = Convert.ToString(-loMascaraImport._Rango_Max);
            this.txtImporteFin.Text = Convert.ToString(loMascaraImport._Rango_Max);
            #endregion
            
            // The currency lock is applied here and again after the customer currency is set
            // further down, because that assignment overwrites the combo.
            if (this._lBloquearDivisa)
            {
                this.cmbDivisa1._Codigo = this._Divisa;
                this.cmbDivisa1.Enabled = false;
            }

            // In Agrupaciones mode the customer range stays fixed to what was given.
            if (this._TipoFormBusqueda == TipoBusquedaPrevisiones.Agrupaciones)
            {
                this.txtCliente._ReadOnly = true;
                this.txtClienteFin._ReadOnly = true;
            }

            ewComboEsquemaSEPA._TipoSEPA = _TipoEsquemaSepaDefecto;
            // The scheme can't be changed in Remesas or Pagares mode.
            ewComboEsquemaSEPA.Enabled = (this._TipoFormBusqueda != TipoBusquedaPrevisiones.Remesas && this._TipoFormBusqueda != TipoBusquedaPrevisiones.Pagares);

            #region Inicialización de Estado de previsiones + check
            // Defaults to pending forecasts; the state can be changed only in Busqueda mode.
            ewComboEstadoPrevisionesCobro._EstadoPrevisiones = eEstadoPrevisiones.Pendientes;
            ewComboEstadoPrevisionesCobro.Enabled = (this._TipoFormBusqueda == TipoBusquedaPrevisiones.Busqueda);
            #endregion

            //Tamaño de los botones Generar Remesa, Aceptar y cancelar
            this.btDocAceptar1.Size = this.btVerFactura.Size;
            // The three action buttons take the size of btVerFactura.
            this.btDocCancelar1.Size = this.btVerFactura.Size;
            this.btGenerarRemesa.Size = this.btDocAceptar1.Size;
            //coordenada x  
            int lnXR = this.btDocCancelar1.Location.X - this.btDocAceptar1.Location.X - this.btDocAceptar1.Width;
            // lnXR is the gap between accept and cancel, and the remesa button is placed that gap
            // to the left of accept. For example, accept at X=500 with width 90 and cancel at
            // X=600 give a gap of 10, so remesa goes at X=400.
            this.btGenerarRemesa.Location = new System.Drawing.Point(this.btDocAceptar1.Location.X - this.btDocAceptar1.Width - lnXR,
                this.btDocAceptar1.Location.Y);


            //Suprimir la opción de todas las divisas 
            SuprimirOpcionTodas();

            #region Recargar Previsiones
            String lcDivisaCliente = "";

            // In every mode except Pagares, the customer's own currency is used when a customer is
            // given; otherwise, or when it is blank, the company currency is used.
            if (this._Cliente != "" && this._TipoFormBusqueda != TipoBusquedaPrevisiones.Pagares) //#24364
            {
                lcDivisaCliente = new Cliente(this._Cliente)._Moneda;
            }

            if (string.IsNullOrWhiteSpace(lcDivisaCliente))
                lcDivisaCliente = _MonedaEmpresa;

            this.cmbDivisa1._Codigo = lcDivisaCliente;

            // Reapplied because the assignment just before replaces any locked currency.
            if(_lBloquearDivisa)
            {
                this.cmbDivisa1._Codigo = this._Divisa;
                this.cmbDivisa1.Enabled = false;
            }

            // Fills the grid with the filters set above.
            Recargar_Previsiones();
            #endregion
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The same account check as in OnLoad. The grid is still reloaded before the error is
            // shown, and the method returns without sizing columns or subscribing events.
            if (EW_GLOBAL._GetVariable("wc_CtaEnt").ToString().Trim().Length < 3 || EW_GLOBAL._GetVariable("wc_banco").ToString().Trim().Length < 3)
            {
                Recargar_Previsiones();
                FUNCTIONS._MessageBox("No se pueden mostrar las previsiones. " 
                    + Environment.NewLine 
                    + "Informe todas las cuentas en la configuración de 'Cuenta contables estándar' en el menú 'Archivos' de 'Contabilidad'.", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                return;
            }

            // Ajustamos el texto para que quede todo mejor
            this.ewgridDetalle.Columns["Cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Assumes the reload created columns named "Cliente" and "Factura".
            this.ewgridDetalle.Columns["Factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            // Reached only on the normal path; CancelarSuscripcionEventos in OnClosing undoes it.
            SuscripcionEventos();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            CancelarSuscripcionEventos();
        }

        #endregion
        #region MétodosPrivados
        /// <summary>
        /// Builds a fresh list from the rows of dtPrev whose "sel" column is true, and returns them
        /// ordered by _Importe ascending.
        /// </summary>
        private List<PrevisionCobro> ObtenerPrevisionesSeleccionadas()
        {
            this._blstPrevCob = null;

            List<PrevisionCobro> PrevisionesSeleccionadas = new List<PrevisionCobro>();

            var res = dtPrev.AsEnumerable().Where(p => (Convert.ToBoolean(p["sel"]) == true));
            // Where never returns null, so in practice Count decides; it enumerates the query once
            // before the foreach enumerates it again.
            if (res != null && res.Count() > 0)
            {
                foreach (var item in res)
                {
                    String Empresa = Convert.ToString(item["empresa"]);
                    Int32 Periodo = Convert.ToInt32(item["periodo"]);
                    String Fra = Convert.ToString(item["factura"]);
                    Int32 Orden = Convert.ToInt32(item["orden"]);
                    Int32 Impagado = Convert.ToInt32(item["impagado"]);
                    Int32 Pendiente = Convert.ToInt32(item["pendiente"]);
                    String Referencia = Convert.ToString(item["referencia"]);
                    // Empresa, periodo, factura, orden, impagado and pendiente identify the
                    // forecast; the reference and delivery amount are copied on afterwards.
                    PrevisionCobro oPrev = new PrevisionCobro(Empresa, Periodo, Fra, Orden, Impagado, Pendiente);
                    oPrev._Referencia = Referencia;
                    PrevisionesSeleccionadas.Add(oPrev);
                    oPrev._Sel = true;
                    oPrev._Entrega = Convert.ToDecimal(item["entrega"]);
                    // With _Divisa at its empty default this comparison is true, so the
                    // divisa_entrega column must then exist in dtPrev.
                    if(_Divisa != EW_GLOBAL._Empresa._Moneda)
                    {
                        oPrev._EntregaDiv = Convert.ToDecimal(item["divisa_entrega"]);
                    }
                }
            }

            // Every item was marked _Sel above, so FindAll keeps all of them; the result is a new
            // list ordered by the _Importe each object reports.
            this._blstPrevCob = new BindingList<PrevisionCobro>(PrevisionesSeleccionadas);
            List<PrevisionCobro> auxPrev = new List<PrevisionCobro>(this._blstPrevCob);
            return auxPrev.FindAll(p => p._Sel == true).OrderBy(p => p._Importe).ToList();
        }
        #endregion
    }
}
