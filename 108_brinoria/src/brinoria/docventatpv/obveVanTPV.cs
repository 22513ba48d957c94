/*
 * Represents a sales delivery note or point-of-sale ticket built on the generic obveVan document,
 * using the point-of-sale header, line and footer types. Each instance reads its configuration
 * flags from EW_GLOBAL once, when it is created. Field changes are passed on to subscribers
 * through the header, line and footer events. Commissions, deliveries and marks are built on first
 * access and then cached in fields. Deliveries are loaded by a grouped query that joins the
 * ENTREGAS table with the account and ticket tables. Whether the document is read-only comes from
 * a chain of period, payment, offline and user-permission checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.@global;
using Sage.FileDialog;
using System.Xml.Linq;
using Sage.DriveManagement.Interfaces;
using Sage.OneDriveManagement;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {
        /// <summary>
        /// These initializers run once per instance, so a global variable changed after
        /// construction is not seen by an existing document.
        /// </summary>
        private string _lc_Any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private int _nLong_Tarifa = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));
        private bool _lValfpag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_valfpag"));
        private bool _lOperario = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari"));
        private string _cFormaCobroEf = string.Empty;

        protected internal int _nLong_Vendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
        /// <summary>
        /// The suffix is appended to the stored user code, so this value never equals the plain
        /// user code.
        /// </summary>
        protected internal string _lc_Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        protected internal bool _lAlbaranFacturado = false;
        protected internal bool _llEscanProduc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escan_produc"));
        protected internal bool _ll_Stock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
        protected internal bool _ll_Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
        protected internal bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
        protected internal bool _llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        protected internal bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));
        protected internal bool _llNoAsientos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noasivar"));
        protected internal bool _lRepetirFacturas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repfac"));

        private object loForm;
        /// <summary>
        /// The setter writes the same value to the local field and to base._oForm so both stay in
        /// step, but the getter reads only the local field.
        /// </summary>
        protected internal dynamic _oForm
        {
            get { return loForm; }
            set { loForm = base._oForm = value; }
        }


        protected internal decimal _nTotalFactura = 0.00M;
        protected internal decimal _nTotalFacturaDivisaBase = 0.00M;

        protected internal bool _lPermitirBorrarDocumento = false;

        private bool _lValidar_Facturable = false;

        /// <summary>
        /// The three TPV events are raised only through the _Dispara_Event_*_TPV methods below, and
        /// raising them with no subscribers does nothing.
        /// </summary>
        public event _Event_Camps_Cab_TPV_Change_Handler _Event_Camps_Cab_TPV_Change;
        public event _Event_Camps_Lin_TPV_Change_Handler _Event_Camps_Lin_TPV_Change;
        public event _Event_Camps_Pie_TPV_Change_Handler _Event_Camps_Pie_TPV_Change;

        protected internal void _Dispara_Event_Cab_TPV(CampsDocVentaCab teColumna, ewCampo toewCampo)
        {
            _Event_Camps_Cab_TPV_Change?.Invoke(teColumna, toewCampo);
        }

        /// <summary>
        /// The null check does the same job as the ?. invocations in the header and footer
        /// variants.
        /// </summary>
        protected internal void _Dispara_Event_Lin_TPV(CampsDocVentaLin teColumna, object toLinia, ewCampo toewCampo)
        {
            if (_Event_Camps_Lin_TPV_Change != null)
                _Event_Camps_Lin_TPV_Change(teColumna, toLinia, toewCampo);
        }

        protected internal void _Dispara_Event_Pie_TPV(CampsDocVentaPie teColumna, ewCampo toewCampo)
        {
            _Event_Camps_Pie_TPV_Change?.Invoke(teColumna, toewCampo);
        }

        /// <summary>
        /// The line is cast to obveVanLinTPV before being passed to the base, so any other line
        /// type throws InvalidCastException.
        /// </summary>
        protected internal new void _Dispara_Event_Lin(CampsDocVentaLin teColumna, object toLinia, ewCampo toewCampo)
        {
            base._Dispara_Event_Lin(teColumna, (obveVanLinTPV)toLinia, toewCampo);
        }

        /// <summary>
        /// The marks object is created on first read and kept in _oMarcas, so later reads return
        /// the same instance.
        /// </summary>
        public IMarcas _MarcasDocumento
        {
            get
            {
                if (_oMarcas == null)
                {
                    _oMarcas = new MarcasAlbaranVenta(this);
                }
                return _oMarcas;
            }
        }

        /// <summary>
        /// Uses the "ALBATPV" access form by default. It switches to "ALBAVEN" only when the
        /// wl_sage50 variable is true and the TPV module is not active. It also sets the header
        /// type to 2, which _TipoDocumento maps to AlbaranVenta.
        /// </summary>
        public obveVanTPV()
        {
            _cFormAcceso = "ALBATPV";

            _TipoDoc = 1;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")))
            {
                if (!EW_GLOBAL._ModuloActivo("TPV"))
                {
                    _cFormAcceso = "ALBAVEN";
                }
            }
            _Cabecera._Tipo_Doc = 2; //albarán de venta
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not set _Cabecera._Tipo_Doc.
        /// </summary>
        public obveVanTPV(object toForm)
        {
            _oForm = toForm;
            // The match is on the exact runtime type name, so a null form or any other form type,
            // including a subclass, gets "ALBATPV".
            if (toForm != null && toForm.GetType().Name == "frmDocVentaAlbaran")
            {
                _cFormAcceso = "ALBAVEN";
            }
            else
            {
                _cFormAcceso = "ALBATPV";
            }

            _TipoDoc = 1;
        }
        /// <summary>
        /// Type 1 maps to Ticket, 2 to AlbaranVenta and 3 to Factura. Any other value, zero
        /// included, falls back to AlbaranVenta, so Indeterminado is never returned.
        /// </summary>
        public override eTipoDocumento _TipoDocumento
        {
            get
            {
                eTipoDocumento eTipoDoc = eTipoDocumento.Indeterminado;
                switch (this._Cabecera._Tipo_Doc)
                {
                    case 1: eTipoDoc = eTipoDocumento.Ticket; break;
                    case 2: eTipoDoc = eTipoDocumento.AlbaranVenta; break;
                    case 3: eTipoDoc = eTipoDocumento.Factura; break;
                    default: eTipoDoc = eTipoDocumento.AlbaranVenta; break;
                }
                return eTipoDoc;
            }
        }

        public bool _Validar_Facturable
        {
            get { return _lValidar_Facturable; }
            set { _lValidar_Facturable = value; }
        }

        /// <summary>
        /// The getter creates an empty list on the header when none exists, so callers never
        /// receive null from it.
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, " +
            "permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc")]
        public BindingList<int> _Giros
        {
            get
            {
                if (_Cabecera._blGiros == null)
                    _Cabecera._blGiros = new BindingList<int>();

                return _Cabecera._blGiros;
            }
            set { _Cabecera._blGiros = value; }
        }

        /// <summary>
        /// As with _Giros, a missing list is created empty on first read and stored on the header.
        /// </summary>
        public BindingList<brinoria.ewbase.Clases.LineaGiro> _GirosPrc
        {
            get
            {
                if (_Cabecera._blGirosPrc == null)
                    _Cabecera._blGirosPrc = new BindingList<brinoria.ewbase.Clases.LineaGiro>();

                return _Cabecera._blGirosPrc;
            }
            set { _Cabecera._blGirosPrc = value; }
        }

        private BindingList<ComisionDoc> _oComisiones = new BindingList<ComisionDoc>();

        /// <summary>
        /// Every line in _lisLineas is cast to obveVanLinTPV. A ComisionDoc is created only for
        /// lines with a non-blank _TipoIva, so three lines with one blank VAT type yield two
        /// commissions. If no line qualifies, the list stays empty and the scan runs again on every
        /// read.
        /// </summary>
        public BindingList<ComisionDoc> _Comisiones
        {
            get
            {
                //solo cargará las comisiones si es la primera vez que entra y no hay ninguna comisión calculada
                if (this._oComisiones.Count == 0)
                {
                    //lo primero, filtrar solo las líneas que pueden tener comisiones (también hay otras que no). las aleatorias tampoco pueden tener comisiones
                    //no se pueden calcular antes porque si el albarán viene de un ticket las líneas no se podrían comprobar en base a tipo de iva.

                    foreach (obveVanLinTPV loLinea in this._lisLineas)
                    {
                        if (!string.IsNullOrWhiteSpace(loLinea._TipoIva))
                        {
                            ComisionDoc loComisionDoc = new ComisionDoc(loLinea);
                            this._oComisiones.Add(loComisionDoc);
                        }
                    }
                }
                return this._oComisiones;
            }
        }

        /// <summary>
        /// While _lPermitirBorrarDocumento is true, nothing is loaded and each read returns a new
        /// empty list. Otherwise the deliveries for this document's number and letter are queried
        /// once and cached, and setting null forces a reload.
        /// </summary>
        public override BindingList<IEntregasDoc> _Entregas
        {
            get
            {
                if (_oEntregas == null && !_lPermitirBorrarDocumento)
                {
                    _oEntregas = this._GetEntregas(new List<Tuple<string, string>>() { new Tuple<string, string>(this._Numero, this._Letra) });
                }
                return !_lPermitirBorrarDocumento ? _oEntregas : new BindingList<IEntregasDoc>();
            }
            set
            {
                _oEntregas = value;
            }
        }

        /// <summary>
        /// Returns an empty list, without querying, when no number/letter pairs are given or the
        /// query does not succeed.
        /// </summary>
        protected override BindingList<IEntregasDoc> _GetEntregas(List<Tuple<string, string>> toNumeroLetras)
        {
            BindingList<IEntregasDoc> loEntregas = new BindingList<IEntregasDoc>();

            string lcGestion = "GESTION";
            string lcAnyo = _lc_Any;

            //En caso de ser un ejercicio cerrado, es necesario acceder a la BBDD historica correspondiente
            if (_EsEjercicioAnterior)
            {
                lcGestion = _EjercicioDB;
                lcAnyo = _EjercicioDB;
            }

            // Each pair becomes one parenthesized condition with both values passed through
            // DB.SQLString. Two pairs, for example, give two conditions joined with OR in the
            // WHERE clause.
            List<string> loNumeroLetras = toNumeroLetras.Select(X => string.Format("(e.albaran = {0} AND e.letra = {1})",
                                                                                    DB.SQLString(X.Item1),
                                                                                    DB.SQLString(X.Item2))).ToList();
            if (loNumeroLetras.Count > 0)
            {
                DataTable ltbEntregas = new DataTable();

                // When the delivery's own concept is blank after trimming, the concept of the
                // linked ticket is used instead.
                string lcConcepto = DB.SQLIif("RTRIM(MAX(e.concepto)) = '' ", "MAX(t.concepto)", "MAX(e.concepto)");

                // Grouping by company, number, letter and delivery line yields one row per
                // delivery line, and MAX picks a single value for each other column. The ticket
                // join matches type 2 only, the chosen year and the same asi value, so ticket
                // columns are null when there is no such ticket.
                if (DB.SQLExec($"SELECT {DB.SQLFalse()} AS sel, MAX(e.fecha) AS fecha, e.empresa,e.albaran AS numero, " +
                    $"e.letra, {lcConcepto} AS concepto, MAX(e.importe) AS importe, " +
                    $"MAX(e.importediv) AS importediv, MAX(e.cambio) AS cambio, MAX(e.divisa) AS divisa," +
                    $"e.linea, MAX(t.ejercicio) AS ejercicio," +
                    $"MAX(e.asi) AS asi," +
                    $"MAX(t.arqueo) AS arqueo, MAX(e.pr_num) AS pr_num, MAX(e.pr_letra) AS pr_letra, " +
                    $"MAX(e.ped_num) AS ped_num, MAX(e.ped_letra) AS ped_letra, MAX(e.cuenta) as cuenta, " +
                    $" MAX(c.nombre) AS nombre,MAX(e.cambio) AS cambio,MAX(e.divisa) AS divisa " +
                    $"FROM {DB.SQLDatabase(lcGestion, "ENTREGAS")} e " +
                    $"LEFT JOIN {DB.SQLDatabase(lcGestion, "CUENTAS")} c ON c.codigo = e.cuenta " +
                    $"LEFT JOIN {DB.SQLDatabase("TPV", "TIKETS")} t ON e.empresa = t.empresa AND e.albaran = t.numero AND e.letra = t.letra AND t.tipo = 2 AND t.ejercicio = {DB.SQLString(lcAnyo)} AND e.asi = t.asi " +
                    $"WHERE e.empresa = {DB.SQLString(_Empresa)} " +
                    $"AND ({string.Join(" OR ", loNumeroLetras)}) " +
                    $"GROUP BY e.empresa,e.albaran, e.letra, e.linea", ref ltbEntregas))
                {
                    // Each result row is wrapped in an EntregaAlbaran before being added to the
                    // returned list.
                    ltbEntregas.AsEnumerable().ToList().ForEach(loEntrega => loEntregas.Add(new EntregaAlbaran(loEntrega)));
                    FUNCTIONS._DisposeDatatable(ref ltbEntregas);
                }
            }
            return loEntregas;
        }


        /// <summary>
        /// Each check runs only if the previous one passed, and any failure makes the document
        /// read-only. _Solo_Lectura_disabled skips the closed-month and paid checks. A user must
        /// hold permission "0034" to reach the last step, and the result is then read-only unless
        /// the user holds "0011".
        /// </summary>
        protected internal override bool _ConsultarSoloLectura()
        {
            if (!base._ConsultarSoloLectura())
                if (_Solo_Lectura_disabled || !_Cabecera._Control_Mes_Cerrado(_oCabecera._Fecha))
                    if (_Solo_Lectura_disabled || !_Documento_CobradoOPagado(false))
                        if (!_Doc_Enviado_Offline(false))
                            if (_Control_Usuario("0034"))
                                return !_Control_Usuario("0011");
            return true;
        }

        /// <summary>
        /// True only when the header type is 3 and the _Asi value is not blank.
        /// </summary>
        private bool _AlbaranFacturado()
        {
            return _oCabecera._Tipo_Doc == 3 && !string.IsNullOrWhiteSpace(this._Asi);
        }
    }
}
