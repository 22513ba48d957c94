/*
 * Turns pending delivery notes (albaranes) into sales invoices. _Process checks dates, series and
 * filters, then loads the pending detail rows and drops albaranes that are in use or, if
 * configured, negative. It then calls FacturacionDocumentos, where _Agrupar_Albaranes builds an
 * AgrupacionFacturas for each row and uses its fixed-width _Key to collect rows into Albaranes
 * groups in _dicAlbAgrup. FacturacionDocumentosSeleccionados then creates one obveVanFRA per
 * group, applying the amount range, series and date options. Successful invoices go to
 * _lisFacturas and failures to _dtErrores, which is shown at the end. _SetDefaultValues wires the
 * option controls and their cross-checks, and creates the _ValorDefecto date settings that
 * _Process reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using brinoria.functions;
using brinoria.formul;
using brinoria.db;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.cliente;
using brinoria.ewbase.Clases;
using brinoria.listados.Clases;
using brinoria.listados.Listados;
using brinoria.interficies.Diccionario;
using brinoria.empresa;
using brinoria.usuario;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// @[71395](20211117) - Al crear nuevas clases, se marcan finalmente como clases públicas. <c>Facturacion</c>
    /// </summary>
    public class Facturacion : FacturacionBase
    {

        /// <summary>
        /// Accumulates the albaranes that share one grouping key and will become a single invoice.
        /// It keeps their identifiers, the running total, the latest date with its exchange rate,
        /// and the earliest date. The client fields hold whatever the most recent Add passed in.
        /// </summary>
        private class Albaranes
        {
            /// <summary>
            /// Each entry is numero followed by letra, as concatenated in Add, for example "123A".
            /// The list is passed as is to obveVanFRA._Facturar and joined with commas for error
            /// rows.
            /// </summary>
            private List<string> _lLista = new List<string>();

            private string _cCliente = string.Empty;

            private string _cNombreCliente = string.Empty;

            private string _cLetDefVenCli = string.Empty;

            private string _cLetDefRectCli = string.Empty;

            public List<string> _Lista
            {
                get { return _lLista; }
                set { _lLista = value; }
            }

            private decimal _nTotalFacturar;

            /// <summary>
            /// The setter adds the assigned value to the current total instead of replacing it.
            /// Assigning 100 and then 50 leaves 150, so each Add call contributes its importe once.
            /// </summary>
            public decimal _TotalFacturar
            {
                get { return _nTotalFacturar; }
                set { _nTotalFacturar = _nTotalFacturar + value; }
            }

            /// <summary>
            /// Exchange rate of the albarán with the latest date seen so far. It is updated only
            /// together with _Fecha in Add and is passed to _Facturar as the group's rate.
            /// </summary>
            private decimal _nCambio;

            public decimal _Cambio
            {
                get { return _nCambio; }
                set { _nCambio = value; }
            }

            /// <summary>
            /// Latest albarán date in the group. It becomes the invoice date when the "last albarán
            /// date" option is active, and drives ordering in that mode.
            /// </summary>
            private DateTime? _dFecha;

            public DateTime? _Fecha
            {
                get { return _dFecha; }
                set { _dFecha = value; }
            }

            /// <summary>
            /// Earliest albarán date in the group. It is used to order groups when
            /// nFechadealbaranNum is 0.
            /// </summary>
            private DateTime? _dFechaPrimerAlbaran;

            public DateTime? _FechaPrimerAlbaran
            {
                get { return _dFechaPrimerAlbaran; }
                set { _dFechaPrimerAlbaran = value; }
            }

            public string _Cliente
            {
                get { return _cCliente; }
                set { _cCliente = value; }
            }

            public string _NombreCliente
            {
                get { return _cNombreCliente; }
                set { _cNombreCliente = value; }
            }

            public string _LetDefVenCli
            {
                get { return _cLetDefVenCli; }
                set { _cLetDefVenCli = value; }
            }

            public string _LetDefRectCli
            {
                get { return _cLetDefRectCli; }
                set { _cLetDefRectCli = value; }
            }

            /// <summary>
            /// Empty group. Its dates stay null until the first Add.
            /// </summary>
            public Albaranes()
            {
            }

            /// <summary>
            /// The shorter constructors and Add overloads all delegate to the nine-argument Add,
            /// passing empty strings for the client fields they lack.
            /// </summary>
            public Albaranes(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha)
            {
                Add(tcNumero, tcLetra, tnImporte, tnCambio, tdFecha);
            }

            public Albaranes(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha, string tcCliente, string tcLetDefVen, string tcLetDefRect)
            {
                Add(tcNumero, tcLetra, tnImporte, tnCambio, tdFecha, tcCliente, tcLetDefVen, tcLetDefRect);
            }

            public Albaranes(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha, string tcCliente, string tcLetDefVen, string tcLetDefRect, string tcNombreCliente)
            {
                Add(tcNumero, tcLetra, tnImporte, tnCambio, tdFecha, tcCliente, tcLetDefVen, tcLetDefRect, tcNombreCliente);
            }

            public void Add(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha)
            {
                Add(tcNumero, tcLetra, tnImporte, tnCambio, tdFecha, "", "", "");
            }

            public void Add(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha, string tcCliente, string tcLetDefVen, string tcLetDefRect)
            {
                Add(tcNumero, tcLetra, tnImporte, tnCambio, tdFecha, tcCliente, tcLetDefVen, tcLetDefRect, "");
            }

            /// <summary>
            /// For example, adding albaranes dated 3rd, 1st and 5th leaves _Fecha on the 5th, with
            /// that albarán's cambio, and _FechaPrimerAlbaran on the 1st. The total is the sum of
            /// all three importes.
            /// </summary>
            public void Add(string tcNumero, string tcLetra, decimal tnImporte, decimal tnCambio, DateTime tdFecha, string tcCliente, string tcLetDefVen, string tcLetDefRect, string tcNombreCliente)
            {
                this._Lista.Add(tcNumero + tcLetra);
                this._TotalFacturar = tnImporte;

                // A later date replaces the stored one together with its exchange rate, so the
                // rate always belongs to the newest albarán. An equal date keeps the first one
                // seen.
                if (!this._Fecha.HasValue || (this._Fecha.HasValue && this._Fecha.Value < tdFecha))
                {
                    this._Fecha = tdFecha;
                    this._Cambio = tnCambio;
                }

                if (!this._FechaPrimerAlbaran.HasValue || (this._FechaPrimerAlbaran.HasValue && this._FechaPrimerAlbaran.Value > tdFecha))
                { this._FechaPrimerAlbaran = tdFecha; } //No coger la fecha total de los albaranes, sino la del primer albarán facturado.
                // These are overwritten on every Add. All rows in a group share a key that starts
                // with the client code, so the client stays the same within the group.
                this._Cliente = tcCliente;
                this._NombreCliente = tcNombreCliente;
                this._LetDefVenCli = tcLetDefVen;
                this._LetDefRectCli = tcLetDefRect;
            }
        }

        /// <summary>
        /// Clase que uso para agrupar datos para realizar el reparto de facturas.
        /// </summary>
        public class AgrupacionFacturas
        {
            #region Variables internas

            /// <summary>
            /// Getters return trimmed values padded to fixed widths, as database-dictated lengths
            /// or constants such as 15, 2, 10 and 3. This keeps the concatenation in _Key
            /// unambiguous. Unpadded, client "1" with CIF "23" and client "12" with CIF "3" would
            /// both give "123".
            /// </summary>
            private string _cCliente = string.Empty;

            public string _Cliente
            {
                // Width comes from the configured client-code length (wn_digitos). AnadirError
                // relies on this to cut the client code from the front of a group key.
                get { return _cCliente.Trim().PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos))); }
                set { _cCliente = value; }
            }

            private string _cCif = string.Empty;

            public string _Cif
            {
                get { return _cCif.Trim().PadRight(15); }
                set { _cCif = value; }
            }

            private string _cLetra = string.Empty;

            public string _Letra
            {
                get { return _cLetra.Trim().PadRight(2); }
                set { _cLetra = value; }
            }

            private string _cNumero = string.Empty;

            /// <summary>
            /// Left-padded to 10 so that, in the ALBARAN part of _Key, numbers of different lengths
            /// stay aligned.
            /// </summary>
            public string _Numero
            {
                get { return _cNumero.Trim().PadLeft(10); }
                set { _cNumero = value; }
            }

            private string _cPedido = string.Empty;

            public string _Pedido
            {
                get { return _cPedido.Trim().PadLeft(10); }
                set { _cPedido = value; }
            }

            /// <summary>
            /// Bank account index of the client. It goes into _Key padded to 2 and is looked up in
            /// banc_cli together with the client code in _Informacion and _ToolTip.
            /// </summary>
            private int _nBancCli;

            public int _BancCli
            {
                get { return _nBancCli; }
                set { _nBancCli = value; }
            }

            private string _cFPag = string.Empty;

            public string _FPag
            {
                get { return _cFPag.Trim().PadRight(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_fpag)); }
                set { _cFPag = value; }
            }

            private string _cAlmacen = string.Empty;

            public string _Almacen
            {
                get { return _cAlmacen.Trim().PadRight(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen)); }
                set { _cAlmacen = value; }
            }

            private decimal _nPronto;

            public decimal _Pronto
            {
                get { return _nPronto; }
                set { _nPronto = value; }
            }

            private bool _lIvaInc;

            public bool _IvaInc
            {
                get { return _lIvaInc; }
                set { _lIvaInc = value; }
            }

            private string _cDivisa = string.Empty;

            public string _Divisa
            {
                get { return _cDivisa.Trim().PadRight(3); }
                set { _cDivisa = value; }
            }

            private decimal _nFinan;

            public decimal _Finan
            {
                get { return _nFinan; }
                set { _nFinan = value; }
            }

            /// <summary>
            /// Compared against 1 in _Informacion and _ToolTip, where 1 means portes are not
            /// included before the early-payment discount and any other value means they are.
            /// </summary>
            private int _nPPronto;

            public int _PPronto
            {
                get { return _nPPronto; }
                set { _nPPronto = value; }
            }

            private string _cIvaPortes = string.Empty;

            public string _IvaPortes
            {
                get { return _cIvaPortes.Trim().PadRight(2); }
                set { _cIvaPortes = value; }
            }

            private bool _lIvaIncPortes;

            public bool _IvaIncPortes
            {
                get { return _lIvaIncPortes; }
                set { _lIvaIncPortes = value; }
            }

            private bool _lIncluirPortesEnFactura;

            public bool _IncluirPortesEnFactura
            {
                get { return _lIncluirPortesEnFactura; }
                set { _lIncluirPortesEnFactura = value; }
            }

            private bool _lTriangular;

            public bool _Triangular
            {
                get { return _lTriangular; }
                set { _lTriangular = value; }
            }

            private string _cObra = string.Empty;

            public string _Obra
            {
                // The getter overwrites the stored value. It stores the padded code when grouping
                // by obra is enabled, otherwise an empty string, so obra only separates groups
                // when that option is on.
                get
                {
                    _cObra = _OpcionAgruparFacturacionObra
                            ? _cObra.Trim().PadRight(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_obra))
                            : "";
                    return _cObra;
                }
                set { _cObra = value; }
            }

            private string _cMandato = string.Empty;

            public string _Mandato
            {
                get
                {
                    // When wl_factman is off, the stored mandate is replaced by an empty string
                    // and never enters the key. Otherwise the stored value is returned.
                    if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factman")))
                    {
                        _cMandato.Trim().PadRight(35);
                    }
                    else
                    {
                        _cMandato = "";
                    }
                    return _cMandato;
                }
                set { _cMandato = value; }
            }

            private bool _lRecc;

            public bool _Recc
            {
                get { return _lRecc; }
                set { _lRecc = value; }
            }

            /// <summary>
            /// Concatenation of the giro codes found in alb_fpag for the albarán.
            /// _Agrupar_Albaranes fills it, and it separates groups with different payment splits.
            /// </summary>
            private string _cGirosKey = string.Empty;

            public string _GirosKey
            {
                get { return _cGirosKey; }
                set { _cGirosKey = value; }
            }

            /// <summary>
            /// Concatenation of the prcreparto values matching _GirosKey, in the same order. Two
            /// albaranes with the same giros but different percentages therefore land in different
            /// groups.
            /// </summary>
            private string _cGirosPorcenKey = string.Empty;

            public string _GirosPorcenKey
            {
                get { return _cGirosPorcenKey; }
                set { _cGirosPorcenKey = value; }
            }

            /// <summary>
            /// Human-readable list such as "G1 (50.00%), G2 (50.00%)", used only for display in
            /// _Informacion and _ToolTip, not in the key.
            /// </summary>
            private string _cGiros = string.Empty;

            public string _Giros
            {
                get { return _cGiros; }
                set { _cGiros = value; }
            }

            private bool _lGirosMesesCompletos;

            public bool _GirosMesesCompletos
            {
                get { return _lGirosMesesCompletos; }
                set { _lGirosMesesCompletos = value; }
            }

            /// <summary>
            /// When set, _Key appends the albarán number and letter, so every albarán gets its own
            /// group and invoice.
            /// </summary>
            private bool _lUnaFacturaAlbaran;

            public bool _UnaFacturaAlbaran
            {
                get { return _lUnaFacturaAlbaran; }
                set { _lUnaFacturaAlbaran = value; }
            }

            /// <summary>
            /// When set and _UnaFacturaAlbaran is not, _Key appends the order number, so albaranes
            /// are grouped per order.
            /// </summary>
            private bool _lUnaFacturaPedido;

            public bool _UnaFacturaPedido
            {
                get { return _lUnaFacturaPedido; }
                set { _lUnaFacturaPedido = value; }
            }

            private bool _lOpcionAgruparFacturacionObra;

            public bool _OpcionAgruparFacturacionObra
            {
                get { return _lOpcionAgruparFacturacionObra; }
                set { _lOpcionAgruparFacturacionObra = value; }
            }

            /// <summary>
            /// Only when this is true does _Key include _Letra, which splits groups by albarán
            /// series.
            /// </summary>
            private bool _lFacturaporseriesalbaranes;

            /// <summary>
            /// Indica si la factura ha de generarse por las series definidas en los albaranes.
            /// </summary>
            public bool _FacturaPorSeriesAlbaranes
            {
                get { return _lFacturaporseriesalbaranes; }
                set { _lFacturaporseriesalbaranes = value; }
            }

            private decimal _nPorcentageRetencion;

            public decimal _PorcentageRetencion
            {
                get { return _nPorcentageRetencion; }
                set { _nPorcentageRetencion = value; }
            }

            private decimal _nPrcRetencionNoFiscal;

            public decimal _PrcRetencionNoFiscal
            {
                get { return _nPrcRetencionNoFiscal; }
                set { _nPrcRetencionNoFiscal = value; }
            }

            private int _nModRet;

            public int _ModRet
            {
                get { return _nModRet; }
                set { _nModRet = value; }
            }

            /// <summary>
            /// Maps _ModRet to a label: 0 gives "Sin retención", 1 gives "Base imponible", 2 gives
            /// "Total factura", and any other value gives an empty string.
            /// </summary>
            public string _ModoRetencion
            {
                get
                {
                    string lcModoRet = "";
                    switch (_ModRet)
                    {
                        case 0: { lcModoRet = "Sin retención"; } break;
                        case 1: { lcModoRet = "Base imponible"; } break;
                        case 2: { lcModoRet = "Total factura"; } break;
                    }
                    return lcModoRet;
                }
            }

            /// <summary>
            /// Lazy cache for _ToolTip. It is built on first access and not refreshed if properties
            /// change afterwards.
            /// </summary>
            private string _cTooltip;

            /// <summary>
            /// Lazy cache for _Informacion with the same build-once behaviour.
            /// </summary>
            private DataTable _ldtInformacion;

            #endregion

            #region Constructores

            public AgrupacionFacturas()
            {
            }

            #endregion

            #region Métodos

            /// <summary>
            /// @[106332](20220913) - Creación de la tabla de datos con la información de la agrupación.
            /// </summary>
            /// <returns>DataTable con la información asociada</returns>
            public DataTable _Informacion()
            {
                // The table is built only on the first call. Later calls return the same rows even
                // if the properties changed in between.
                if (_ldtInformacion == null)
                {
                    // The mask comes from the configured percentage format (wc_tpc) and is applied
                    // to every percentage row below through _Mascara_Net.
                    ewMascara loMascara = new ewMascara("999.99");
                    loMascara._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

                    object[,] loDefinicion = { { "descripcion", "string", 80, "Y" }, { "valor", "string", 150, "Y" } };
                    _ldtInformacion = DBfunctions._Crear_DtTable(loDefinicion);
                    _ldtInformacion.Columns["descripcion"].Caption = "Descripción";

                    // The bank record is keyed by client code and bank index. Its iban and
                    // cuentaiban fields are concatenated to display the account.
                    Dictionary<string, object> loBanco = DB.SQLREGValor("banc_cli", new String[] { "cliente", "codigo" }, new object[] { _Cliente, DB.SQLString(_BancCli) }, "GESTION");

                    NuevaFila("Banco", loBanco["iban"].ToString().Trim() + loBanco["cuentaiban"].ToString().Trim());
                    NuevaFila("Divisa", _Divisa.Trim() + " - " + DB.SQLValor("moneda", "codigo", _Divisa, "nombre", "GESTION").ToString().Trim());
                    // The warehouse row appears only when wl_secvenalm is set, the same flag that
                    // makes _Key include the warehouse.
                    if(Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secvenalm")))
                    {
                        NuevaFila("Almacén", !string.IsNullOrWhiteSpace(_Almacen) ? _Almacen + " - " + DB.SQLValor("almacen", "codigo", _Almacen, "nombre", "GESTION").ToString().Trim() : "");
                    }
                    NuevaFila("Forma pago", !string.IsNullOrWhiteSpace(_FPag) ? _FPag + " - " + DB.SQLValor("fpag", "codigo", _FPag, "nombre", "GESTION").ToString().Trim() : "");
                    NuevaFila("Giros", _Giros.Trim());
                    NuevaFila("Giros meses completos", _GirosMesesCompletos ? "Sí" : "No");
                    NuevaFila("Incluir portes antes pronto pago", _PPronto == 1 ? "No" : "Sí");
                    NuevaFila("Incluir portes en factura", _IncluirPortesEnFactura ? "Sí" : "No");
                    NuevaFila("IVA incluido", _IvaInc ? "Sí" : "No");
                    NuevaFila("IVA incluido portes", _IvaIncPortes ? "Sí" : "No");
                    NuevaFila("IVA portes", !string.IsNullOrWhiteSpace(_IvaPortes) ? _IvaPortes + " - " + DB.SQLValor("tipo_iva", "codigo", _IvaPortes, "nombre", "GESTION").ToString().Trim() : "");
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factman")))
                    {
                        NuevaFila("Mandato", _Mandato.Trim());
                    }
                    // The obra row needs both the global obra feature and the grouping option. The
                    // name lookup uses the COMUNES database, unlike the other lookups, which use
                    // GESTION.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && _OpcionAgruparFacturacionObra) { NuevaFila("Obra", !string.IsNullOrWhiteSpace(_Obra) ? _Obra + " - " + DB.SQLValor("obra", "codigo", _Obra, "nombre", "COMUNES").ToString().Trim() : ""); }
                    NuevaFila("Pronto pago", _Pronto.ToString(loMascara._Mascara_Net) + "%");
                    NuevaFila("Recargo financiero", _Finan.ToString(loMascara._Mascara_Net) + "%");
                    NuevaFila("Modo Retención fiscal", _ModoRetencion);
                    NuevaFila("Retención fiscal", _PorcentageRetencion.ToString(loMascara._Mascara_Net) + "%");
                    NuevaFila("Retención no fiscal", _PrcRetencionNoFiscal.ToString(loMascara._Mascara_Net) + "%");
                    NuevaFila("RECC", _Recc ? "Sí" : "No");
                    NuevaFila("Una factura por albarán", _UnaFacturaAlbaran ? "Sí" : "No");
                    NuevaFila("Una factura por pedido", _UnaFacturaPedido ? "Sí" : "No");
                    NuevaFila("Operación triangular (intrastat)", _Triangular ? "Sí" : "No");
                }
                return _ldtInformacion;
            }

            /// <summary>
            /// @[117398](20230130) - Clave a utilizar como referencia del diccionario
            /// </summary>
            /// <returns></returns>
            public string _Key()
            {
                // Builds the string that decides which albaranes share an invoice. Every
                // commercial condition that must match goes into it: client, CIF, optional series,
                // bank, payment, discounts, VAT mode, currency, portes, obra, mandate, RECC,
                // giros, retentions, optional warehouse, and per-albarán or per-order splitting.
                // Albaranes with equal keys are invoiced together.
                string lcKey = string.Empty;
                string lcSerie = "";
                if (_FacturaPorSeriesAlbaranes)
                {
                    lcSerie = _Letra;
                }
                // Numeric parts are padded (bank to 2, percentages to 6, retention mode to 2) so
                // that values of different lengths cannot merge with their neighbours.
                lcKey = _Cliente + _Cif + lcSerie + _BancCli.ToString().PadLeft(2) + _FPag + _Pronto.ToString().PadLeft(6) + (_IvaInc ? "S" : "N") + _Divisa +
                            _Finan.ToString().PadLeft(6) + _PPronto.ToString().Trim() + _IvaPortes + (_IvaIncPortes ? "S" : "N") + (_IncluirPortesEnFactura ? "S" : "N") +
                            _Obra + _Mandato + (_Recc ? "1" : "0") + _GirosKey + _GirosPorcenKey + (_GirosMesesCompletos ? "1" : "0") +
                            _PorcentageRetencion.ToString().PadLeft(6) + _ModRet.ToString().PadLeft(2) + _PrcRetencionNoFiscal.ToString().PadLeft(6);
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secvenalm")))
                {
                    lcKey = lcKey + _Almacen;//2009/10/30 Si estamos en pantalla hemos de saber el almacén
                }
                string lcDocumentoError = string.Empty;
                // Albarán splitting wins over order splitting when both flags are set, because the
                // else branch is skipped.
                if (_UnaFacturaAlbaran)
                {
                    lcDocumentoError = "ALBARAN" + _Numero + _Letra;
                }
                else if (_UnaFacturaPedido)
                {
                    lcDocumentoError = "PEDIDO" + _Pedido;
                }
                if (_UnaFacturaAlbaran == true || _UnaFacturaPedido == true)
                {
                    lcKey = lcKey + lcDocumentoError;
                }
                // The triangular-operation flag closes the key, so triangular and non-triangular
                // albaranes never share an invoice.
                lcKey = lcKey + (_Triangular ? "S" : "N");

                return lcKey;
            }
            #endregion
            #region Métodos privados
            /// <summary>
            /// Appends one description/value pair. It requires _ldtInformacion to exist already,
            /// which only _Informacion guarantees.
            /// </summary>
            private void NuevaFila(string tcDescripcion, string tcValor)
            {
                DataRow loRow = _ldtInformacion.NewRow();
                loRow["descripcion"] = tcDescripcion;
                loRow["valor"] = tcValor;
                _ldtInformacion.Rows.Add(loRow);
            }
            /// <summary>
            /// Builds a multi-line summary of the grouping conditions, one "label: value" per line.
            /// It queries the database for names and the bank account, and the result is cached in
            /// _cTooltip after the first call.
            /// </summary>
            private string _ToolTip()
            {
                if (_cTooltip == null)
                {
                    ewMascara loMascara = new ewMascara("999.99");
                    loMascara._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
                    _cTooltip = "";
                    // The CIF line appears only for albaranes with a cash CIF (cifcontado). Obra,
                    // warehouse and payment-method lines are likewise added only when their codes
                    // are not blank.
                    if (!string.IsNullOrWhiteSpace(_Cif))
                    {
                        _cTooltip += "Cif contado: " + _Cif.Trim() + System.Environment.NewLine;
                    }
                    _cTooltip += "Divisa: " + _Divisa.Trim() + System.Environment.NewLine;
                    _cTooltip += "IVA incluido: " + (_IvaInc ? "Sí" : "No") + System.Environment.NewLine;
                    if (!string.IsNullOrWhiteSpace(_Obra)) { _cTooltip += "Obra: " + _Obra + " - " + DB.SQLValor("obra", "codigo", _Obra, "nombre", "COMUNES").ToString().Trim() + System.Environment.NewLine; }
                    _cTooltip += "RECC: " + (_Recc ? "Sí" : "No") + System.Environment.NewLine;
                    _cTooltip += "Pronto pago: " + _Pronto.ToString(loMascara._Mascara_Net) + "%" + System.Environment.NewLine;
                    _cTooltip += "Recargo financiero: " + _Finan.ToString(loMascara._Mascara_Net) + "%" + System.Environment.NewLine;
                    _cTooltip += "Retención fiscal: " + _PorcentageRetencion.ToString(loMascara._Mascara_Net) + "%" + System.Environment.NewLine;
                    _cTooltip += "Retención no fiscal: " + _PrcRetencionNoFiscal.ToString(loMascara._Mascara_Net) + "%" + System.Environment.NewLine;
                    if (!string.IsNullOrWhiteSpace(_Almacen)) { _cTooltip += "Almacén: " + _Almacen + " - " + DB.SQLValor("almacen", "codigo", _Almacen, "nombre", "GESTION").ToString().Trim() + System.Environment.NewLine; }
                    if (!string.IsNullOrWhiteSpace(_FPag)) { _cTooltip += "Forma pago: " + _FPag + " - " + DB.SQLValor("fpag", "codigo", _FPag, "nombre", "GESTION").ToString().Trim() + System.Environment.NewLine; }
                    _cTooltip += "Giros: " + _Giros.Trim() + System.Environment.NewLine;
                    Dictionary<string, object> loBanco = DB.SQLREGValor("banc_cli", new String[] { "cliente", "codigo" }, new object[] { _Cliente, DB.SQLString(_BancCli) }, "GESTION");
                    _cTooltip += "Banco: " + loBanco["iban"].ToString().Trim() + loBanco["cuentaiban"].ToString().Trim() + System.Environment.NewLine;
                    _cTooltip += "Mandato: " + _Mandato.Trim() + System.Environment.NewLine;
                    _cTooltip += "Incluir portes antes pronto pago: " + (_PPronto == 1 ? "No" : "Sí") + System.Environment.NewLine;
                    _cTooltip += "Incluir portes en factura: " + (_IncluirPortesEnFactura ? "Sí" : "No") + System.Environment.NewLine;
                    _cTooltip += "IVA portes: " + (!string.IsNullOrWhiteSpace(_IvaPortes) ? _IvaPortes + " - " + DB.SQLValor("tipo_iva", "codigo", _IvaPortes, "nombre", "GESTION").ToString().Trim() : "") + System.Environment.NewLine;
                    _cTooltip += "IVA incluido portes: " + (_IvaIncPortes ? "Sí" : "No") + System.Environment.NewLine;
                    _cTooltip += "Una factura por albarán: " + (_UnaFacturaAlbaran ? "Sí" : "No") + System.Environment.NewLine;
                    _cTooltip += "Una factura por pedido: " + (_UnaFacturaPedido ? "Sí" : "No") + System.Environment.NewLine;
                    _cTooltip += "Operación triangular (intrastat): " + (_Triangular ? "Sí" : "No") + System.Environment.NewLine;
                }
                return _cTooltip;
            }
            #endregion
        }

        /// <summary>
        /// @[101595](20220318) Clase para guardar los valores de la personalización de fechas.
        /// </summary>
        public class ValoresPersonalizacionFecha
        {
            /// <summary>
            /// Date options chosen through the date-personalisation button. _FechaAlbaran makes
            /// each invoice take the latest date of its albaranes. _FechaOperacion true means no
            /// separate operation date is used, because _UtilizarFechaOperacion is its negation.
            /// </summary>
            private bool _lFechaAlbaran;

            public bool _FechaAlbaran
            {
                get { return _lFechaAlbaran; }
                set { _lFechaAlbaran = value; }
            }

            /// <summary>
            /// Defaults to true, so a fresh instance does not use a separate operation date unless
            /// the user turns it off.
            /// </summary>
            private bool _lFechaOperacion = true;

            public bool _FechaOperacion
            {
                get { return _lFechaOperacion; }
                set { _lFechaOperacion = value; }
            }

            /// <summary>
            /// Operation date to apply when _FechaOperacion is false. If it is null,
            /// Fecha_Documento falls back to today.
            /// </summary>
            private DateTime? _dFechaOperacionDate;

            public DateTime? _FechaOperacionDate
            {
                get { return _dFechaOperacionDate; }
                set { _dFechaOperacionDate = value; }
            }

            private bool _lOpcionFechaAlbaranChecked = true;

            public bool _OpcionFechaAlbaranChecked
            {
                get { return _lOpcionFechaAlbaranChecked; }
                set { _lOpcionFechaAlbaranChecked = value; }
            }

            private bool _lAddonsFactuCert;

            /// <summary>
            /// @[107153](20221130) Propiedad para almacenar el valor AddonsFactuCert
            /// </summary>
            public bool _AddonsFactuCert
            {
                get { return _lAddonsFactuCert; }
                set { _lAddonsFactuCert = value; }
            }

            public ValoresPersonalizacionFecha()
            {

            }

            /// <summary>
            /// Copies all five settings from another instance into this one. The target keeps its
            /// own identity.
            /// </summary>
            public void _Clonar(ValoresPersonalizacionFecha toValor)
            {
                this._FechaAlbaran = toValor._FechaAlbaran;
                this._FechaOperacion = toValor._FechaOperacion;
                this._FechaOperacionDate = toValor._FechaOperacionDate;
                this._OpcionFechaAlbaranChecked = toValor._OpcionFechaAlbaranChecked;
                this._AddonsFactuCert = toValor._AddonsFactuCert;
            }
        }

        #region Variables de la clase
        /// <summary>
        /// Title of the dialog listing albaranes not invoiced and other incidents. Derived classes
        /// can change it before PresentacionAlbaranesNoFacturados runs.
        /// </summary>
        protected string _TituloPantallaAlbaranesNoFacturados
        {
            get { return _cTituloPantallaAlbaranesNoFacturados; }
            set { _cTituloPantallaAlbaranesNoFacturados = value; }
        }

        /// <summary>
        /// Reads the combo option nAutomaticoInmedia, default 0. FacturacionDocumentos treats
        /// values below 2 as a request to send invoices when the company is connected and
        /// synchronised.
        /// </summary>
        protected override int _EnviarFacturasSageNetwork
        {
            get { return _Opcion_Entero("nAutomaticoInmedia", 0); }
        }

        /// <summary>
        /// Current date settings. _SetDefaultValues creates it through
        /// CargarValoresDefectoPersonalizacionFecha, and btOpcionesFecha_Click replaces it.
        /// _Process, Fecha_Documento, ValidacionFechaOperacion and _UtilizarFechaOperacion
        /// dereference it.
        /// </summary>
        public ValoresPersonalizacionFecha _ValorDefecto;

        /// <summary>
        /// Rows of documents that were not invoiced, with the client and a message. CrearDtErrorres
        /// creates or clears it before each billing pass.
        /// </summary>
        private DataTable _dtErrores;

        /// <summary>
        /// Invoice date for the current run, set by _Process from Fecha_Factura.
        /// </summary>
        private DateTime _dFechaFact = DateTime.Today;

        /// <summary>
        /// Operation date for the current run, set by _Process from Fecha_Documento. It is used
        /// only when _UtilizarFechaOperacion is true.
        /// </summary>
        private DateTime _dFechaDoc = DateTime.Today;

        /// <summary>
        /// Grouping key from AgrupacionFacturas._Key mapped to the albaranes that form one invoice.
        /// It is cleared and refilled by each _Agrupar_Albaranes call.
        /// </summary>
        private Dictionary<string, Albaranes> _dicAlbAgrup = new Dictionary<string, Albaranes>();

        /// @[113575](20221222) - Variable para xml de envio de datos a automatizar cobros.
        public Dictionary<int, AgrupacionFacturas> _InformacionAgrupacion = new Dictionary<int, AgrupacionFacturas>();

        /// <summary>
        /// Marks the process as usable from configurable reports.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public Facturacion()
        {
            InformesConfigurables = true;
        }

        #endregion

        /// <summary>
        /// Creates the error table with three string columns the first time, then only clears it on
        /// later runs so that rows do not carry over.
        /// </summary>
        private void CrearDtErrorres()
        {
            if (_dtErrores == null || _dtErrores == null)
            {
                _dtErrores = new DataTable();
                _dtErrores.Columns.Add("Documentos", typeof(string));
                _dtErrores.Columns.Add("Cliente", typeof(string));
                _dtErrores.Columns.Add("Mensaje", typeof(string));
            }
            else
            { _dtErrores.Clear(); }
        }

        /// <summary>
        /// Error row for a group that failed before getting an invoice number. Documents are the
        /// group's entries joined by commas, for example "123A,124A". The client is the first
        /// _lnDigitos characters of the key, which is where _Key puts the padded client code.
        /// </summary>
        private void AnadirError(KeyValuePair<string, Albaranes> tkvpAlbaranes, string tcMensajeError = "")
        {
            string lcAlbaranes = string.Join(",", tkvpAlbaranes.Value._Lista.ToArray());
            DataRow loNewFila = _dtErrores.NewRow();
            loNewFila["Documentos"] = lcAlbaranes.Trim();
            loNewFila["Cliente"] = tkvpAlbaranes.Key.Substring(0, _lnDigitos);
            loNewFila["Mensaje"] = tcMensajeError;
            _dtErrores.Rows.Add(loNewFila);
        }

        /// <summary>
        /// Aviso cuando ninguna factura queda dentro del intervalo de importes acotado.
        /// </summary>
        private void PresentacionMensajeFacturasGeneradas()
        {
            // Both values stay 0 when no amount filter was set, which means there is no range to
            // warn about.
            decimal lnImporteMinimo = 0;
            decimal lnImporteMaximo = 0;
            Filtro_Importe(ref lnImporteMinimo, ref lnImporteMaximo);
            // The warning is shown only when a range was given and not a single invoice was
            // produced. Any successful invoice silences it.
            if ((lnImporteMinimo == 0 && lnImporteMaximo == 0) || this._lisFacturas.Count != 0)
            { return; }

            string lcMensaje = "No es posible generar ninguna factura. " + System.Environment.NewLine + "Los importes están fuera del intervalo definido en la acotación inicial.";
            // Interactive runs show a dialog. Scheduled runs only leave the text in
            // _Error_Message.
            if (_EjecucionTareaProgramada == false)
            {
                brinoria.functions.FUNCTIONS._MessageBox(lcMensaje,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
                                                        "Facturación");
            }
            else
            {
                _Error_Message = lcMensaje;
            }
        }

        #region Eventos

        /// <summary>
        /// @[87601](20210930) - Evento Formulario BP_OpcionesFecha
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual void OnOpcionesFechaCambiadas()
        {
        }
        #endregion

        /// <summary>
        /// @[50342](20200629) - Presentación de los albaranes no facturados e incidencias.
        /// </summary>
        protected virtual void PresentacionAlbaranesNoFacturados()
        {
            // Shown only when error display is on, there is at least one error row and the run is
            // not a scheduled task. The grid is read-only, with Cancel relabelled as "Cerrar".
            if (this._MostrarErrores && this._dtErrores.Rows.Count > 0 && !this._EjecucionTareaProgramada)
            {
                Seleccionar seleccionar = new Seleccionar
                {
                    _Titulo = _TituloPantallaAlbaranesNoFacturados,
                    _Boto_Aceptar = false,
                    _Width = 945,
                    _Height = 400,
                    _Texto_Cancelar = "Cerrar",
                    _ReadOnly = true,
                    _Solo_lectura = true,
                    _Redimensionable = true,
                    _DataTable = _dtErrores,
                    _MultipleSeleccion = true,
                    StartPosition = FormStartPosition.CenterScreen,
                    MinimumSize = new Size(500, 300)
                };
                seleccionar.ShowDialog();
            }
        }



        /// <summary>
        /// Evento lchPresentarPrevisiones_CheckedChanged
        /// Para marcar la opción de presentar previsiones debe estar marcada la opción de contabilizar factura.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lchPresentarPrevisiones_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            // Forecasts may only be presented for invoices that are posted to accounting. Checking
            // this box while "contabilizar factura" is off shows an error and unchecks it again.
            ewcheckbox loSender = (ewcheckbox)sender;
            ewcheckbox loChContabilizar = (ewcheckbox)toControlsOpciones["chContabilizarfactur"];

            if (loSender.Checked && !loChContabilizar.Checked)
            {
                FUNCTIONS._MessageBox("Para marcar la opción '" + loSender.Text.Trim() + "' debe estar marcada la opción '" + loChContabilizar.Text.Trim() + "'.",
                                   MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                loSender.Checked = false;
            }
        }

        /// <summary>
        /// Counterpart of the forecasts rule. Unchecking "contabilizar" while forecasts are checked
        /// forces it back on, and the message is suppressed in configurable-report mode.
        /// </summary>
        private void lchContabilizarFactura_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox loSender = (ewcheckbox)sender;
            ewcheckbox loChPresentarprevision = (ewcheckbox)toControlsOpciones["chPresentarprevision"];

            if (!(loSender.Checked) && loChPresentarprevision.Checked)
            {
                if (!_EjecucionInformeConfigurable)
                {
                    FUNCTIONS._MessageBox("Para desmarcar la opción 'Contabilizar factura' debe desmarcar '" + loChPresentarprevision.Text.Trim() + "'.",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                }
                loSender.Checked = true;
            }
        }

        /// <summary>
        /// Sending requires the Automatizar cobros feature, a connected company and the accounting
        /// option, checked in that order. The first unmet condition unchecks the box and stops.
        /// </summary>
        private void lchEnviarSageNetwork_Click(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox loSender = (ewcheckbox)sender;
            ewcheckbox loChContabilizar = (ewcheckbox)toControlsOpciones["chContabilizarfactur"];

            if (loSender.Checked)
            {
                if (!_lSageNetwork)
                {
                    FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.", "Automatizar cobros",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                    loSender.Checked = false;
                    return;
                }
                else if (!_lEmpresaConectadaSageNetwork)
                {
                    FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + System.Environment.NewLine + System.Environment.NewLine +
                                             "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Automatizar cobros",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                    loSender.Checked = false;
                    return;
                }
                if (!loChContabilizar.Checked)
                {
                    FUNCTIONS._MessageBox("Para poder enviar facturas a Automatizar cobros debe contabilizarlas.", "Automatizar cobros",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                    loSender.Checked = false;
                }
            }
        }

        /// <summary>
        /// Mirrors the one-invoice-per-albarán choice into the print options when they exist.
        /// </summary>
        private void lchUnaFacturaAlbaran_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            ewcheckbox loSender = (ewcheckbox)sender;
            if (_PrintOpciones != null)
            {
                _PrintOpciones._FacturaPorAlbaran = loSender.Checked;
            }
        }

        /// <summary>
        /// Checking the box requires a filter limited to one client whose record does not force one
        /// invoice per albarán. It then opens the number dialog, and cancelling unchecks the box.
        /// Unchecking clears the stored letter and number so later runs number invoices normally.
        /// </summary>
        private void SolicitarFRA_CheckedChanged(object sender, EventArgs e, Dictionary<string, object> toControlsFiltros)
        {
            ewcheckbox loSender = (ewcheckbox)sender;
            if (loSender.Checked)
            {
                string lcCliente = string.Empty;
                if (ValidarSolicitudFactura(toControlsFiltros, ref lcCliente))
                {
                    if (!_Show_Solicitar_Numero_Factura(lcCliente))
                    {
                        loSender.Checked = false;
                    }
                }
                else
                {
                    if (!_EjecucionTareaProgramada)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox(_Error_Message,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
                                                                "Facturación");
                    }
                    loSender.Checked = false;
                }
            }
            else
            {
                _cLetraFactura = "";
                _cNumeroFactura = "";
            }
        }

        /// <summary>
        /// Returns the chosen series only when both series flags are on and the options contain
        /// ctxtSerie, and an empty string otherwise.
        /// </summary>
        private string SerieFacturacion()
        {
            string lcSerie = string.Empty;
            if (_llFactSer && _llSerFact && _Opciones.ContainsKey("ctxtSerie"))
            {
                lcSerie = _oTxtSerie._Codigo;
            }
            return lcSerie;
        }

        /// <summary>
        /// The change handler is detached while the code is set, so LotxtSerie__Codigo_Cambiado
        /// does not compare the new series with a requested invoice number and revert it during a
        /// programmatic update.
        /// </summary>
        private void SeleccionComboSerie(string tcSerie)
        {
            if (_llFactSer && _llSerFact && _Opciones.ContainsKey("ctxtSerie"))
            {
                _oTxtSerie._Codigo_Cambiado -= new ewtxtcodlabel.Delegar_Codigo_Cambiado(LotxtSerie__Codigo_Cambiado);
                _oTxtSerie._Codigo = tcSerie;
                _oTxtSerie._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(LotxtSerie__Codigo_Cambiado);
            }
        }

        /// <summary>
        /// When the series filter's from and to values are equal, that series becomes the invoicing
        /// series. Otherwise the series is cleared. Nothing happens while a requested invoice
        /// number is in place.
        /// </summary>
        private void _oFiltroSerie__Codigo_Cambiado()
        {
            if (_llFactSer && _llSerFact && string.IsNullOrWhiteSpace(_cNumeroFactura) && diccionarioControlesFiltros.ContainsKey("txtSerieDesdeHasta"))
            {
                txtSerieDesdeHasta loFiltroSerie = (txtSerieDesdeHasta)diccionarioControlesFiltros["txtSerieDesdeHasta"];
                if (diccionarioControlesOpciones.ContainsKey("txtSerie"))
                {
                    string lcSerie = string.Empty;
                    if (loFiltroSerie._oFiltroDesde._Codigo.Trim() == loFiltroSerie._oFiltroHasta._Codigo.Trim())
                    {
                        lcSerie = loFiltroSerie._oFiltroDesde._Codigo.Trim();
                    }
                    SeleccionComboSerie(lcSerie);
                }
            }
        }

        /// <summary>
        /// Checking the sender disables the invoice-date control.
        /// </summary>
        private void LoCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (_oFechaFact != null)
            {
                _oFechaFact.Enabled = !((ewcheckbox)sender).Checked;
            }
        }

        /// <summary>
        /// Checking "operation date equals" disables the ewdate1 control and blanks its format.
        /// Unchecking re-enables it with the standard date format. It does nothing until
        /// _oFechaOperac has been set.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void CheckFechaOperacionIgualA(object sender, EventArgs e, Dictionary<string, object> toControlsOpciones)
        {
            if (_oFechaOperac != null)
            {
                ewcheckbox loCheck = sender as ewcheckbox;
                if (loCheck != null)
                {
                    if (loCheck.Checked)
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdate1"] as ewdate, false);
                    }
                    else
                    {
                        CheckFechaDocumento(toControlsOpciones["ewdate1"] as ewdate, true);
                    }
                }
            }
        }

        [ExcludeFromCodeCoverage]
        private void CheckFechaDocumento(ewdate toControl, bool tbEnabled)
        {
            if (toControl != null)
            {
                if (tbEnabled)
                {
                    toControl.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
                }
                else
                {
                    toControl.SetCustomFormatEmpty();
                }
                toControl.Enabled = tbEnabled;
            }
        }

        /// <summary>
        /// Sets the series box to the standard visual type after the base has applied defaults.
        /// _oTxtSerie is assigned only in ConfiguracionSeriesFacturacion, so this relies on that
        /// having run.
        /// </summary>
        public override void SubscribeValoresDefecto(IObservable<ValoresEstablecidos> toNotificadorValores)
        {
            base.SubscribeValoresDefecto(toNotificadorValores);
            _oTxtSerie._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
        }

        /// <summary>
        /// Takes the series box from the options, lets it be empty and links it to its maintenance
        /// screen. It hides it when series billing is off. Otherwise it links the series filter so
        /// that a single filtered series is preselected. When both flags are on, the box starts at
        /// the default letter wc_letra.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void ConfiguracionSeriesFacturacion(Dictionary<string, object> toControlsFiltros, Dictionary<string, object> toControlsOpciones)
        {
            if (toControlsOpciones.ContainsKey("txtSerie"))
            {
                _oTxtSerie = (txtSerie)toControlsOpciones["txtSerie"];
                _oTxtSerie._Valor_Vacio = true;
                _oTxtSerie._Mostrar_Mante = true;
                // These two handlers switch code validation on just before a change and off once
                // it has been validated, so validation applies only during user-driven changes.
                _oTxtSerie._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(LoSerie__Codigo_Cambiado_Before_Extended);
                _oTxtSerie._Codigo_Cambiado_Validated += new ewtxtcodlabel.Delegar_Codigo_Cambiado_ValidationResult(LoSerie__Codigo_Cambiado_Validated);

                if (!_llFactSer || !_llSerFact)
                {
                    _oTxtSerie.Visible = false;
                    if (toControlsOpciones.ContainsKey("ewlabelSeriedefactur"))
                    {
                        ((ewlabel)toControlsOpciones["ewlabelSeriedefactur"]).Visible = false;
                    }
                }
                else if (toControlsFiltros.ContainsKey("txtSerieDesdeHasta"))
                {
                    txtSerieDesdeHasta loFiltroSerie = (txtSerieDesdeHasta)toControlsFiltros["txtSerieDesdeHasta"];
                    loFiltroSerie._oFiltroDesde._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(_oFiltroSerie__Codigo_Cambiado);
                    loFiltroSerie._oFiltroHasta._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(_oFiltroSerie__Codigo_Cambiado);
                    _oTxtSerie._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(LotxtSerie__Codigo_Cambiado);
                }

                if (_llFactSer && _llSerFact)
                {
                    _oTxtSerie._Codigo = EW_GLOBAL._GetVariable("wc_letra").ToString();
                }
            }
        }

        private void LoSerie__Codigo_Cambiado_Validated(object sender, bool tlOk)
        {
            ((txtSerie)sender)._Validar_Codigo = false;
        }

        private void LoSerie__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            ((txtSerie)sender)._Validar_Codigo = true;
        }

        /// <summary>
        /// While a requested invoice number is active, changing the series would break the
        /// number-letter pair. The change is refused and the requested letter is restored through
        /// SeleccionComboSerie.
        /// </summary>
        private void LotxtSerie__Codigo_Cambiado()
        {
            string lcSerie = _oTxtSerie._Codigo;
            if (!string.IsNullOrWhiteSpace(_cNumeroFactura) && _cLetraFactura != lcSerie)
            {
                FUNCTIONS._MessageBox("No es posible cambiar la serie de facturación teniendo activada la opción 'Solicitar número de factura'.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
                                        "Facturación");
                SeleccionComboSerie(_cLetraFactura);
            }
        }

        /// <summary>
        /// Invoice number typed in the request-number dialog. When it is not empty, every group is
        /// invoiced with this number, and FacturacionDocumentos refuses to run if grouping produces
        /// more than one invoice.
        /// </summary>
        private string _cNumeroFactura = string.Empty;

        /// <summary>
        /// Series letter paired with _cNumeroFactura. ValidacionFacturacion also sets it from the
        /// chosen series, and it is the fallback letter for each invoice.
        /// </summary>
        private string _cLetraFactura = string.Empty;

        /// <summary>
        /// Both series flags are read once when the object is created. Most series logic requires
        /// both to be true.
        /// </summary>
        private bool _llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
        private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        /// <summary>
        /// Client-code length, used by AnadirError to take the client code from the front of a
        /// group key.
        /// </summary>
        private int _lnDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private brinoria.objetos.ewdate _oFechaFact;
        private brinoria.objetos.ewdate _oFechaOperac;
        private string _lcConsultaAlbaranes = string.Empty;

        /// <summary>
        /// Variable para almacenar el título a añadir en la pantalla referente a los albaranes que no serán facturados.
        /// </summary>
        private string _cTituloPantallaAlbaranesNoFacturados = "Albaranes no facturados e incidencias";
        /// <summary>
        /// Variable para almacenar el ejercicio activo.
        /// </summary>
        private string _cEjercicioActivo = EW_GLOBAL._GetVariable("wc_any").ToString();
        /// <summary>
        /// Variable para almacenar las información de el ejercicio predeterminado.
        /// </summary>
        private string _cEjercicioPredeterminado = string.Empty;

        private txtSerie _oTxtSerie;

        /// <summary>
        /// Convenience overload that discards the client found by the two-argument version.
        /// </summary>
        protected virtual bool ValidarSolicitudFactura(Dictionary<string, object> toControlsFiltros)
        {
            string lcCliente = string.Empty;
            return ValidarSolicitudFactura(toControlsFiltros, ref lcCliente);
        }

        /// <summary>
        /// Extension point checked by _Process after the standard validation. It always allows the
        /// run here.
        /// </summary>
        protected virtual bool ValidarCambioAutomatico(bool lbOk) { return true; }


        /// <summary>
        /// @[110231](20230322) Se ha movido el Metodo protegido y virtual ValidarSolicitudFactura
        ///                         de CMParamFacturacion y se ha sobreescrito en VPParamFacturacion
        /// </summary>
        /// <param name="toControlsFiltros"></param>
        /// <param name="tcCliente"></param>
        /// <returns></returns>
        protected virtual bool ValidarSolicitudFactura(Dictionary<string, object> toControlsFiltros, ref string tcCliente)
        {
            // Succeeds only when the client filter resolves to exactly one client, either because
            // from equals to (not blank) or because a selection list holds one code. A missing
            // client filter also fails, leaving the single-client message in _Error_Message.
            bool llMostrarMensaje = false;
            tcCliente = string.Empty;
            _Error_Message = "";

            if (toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
            {
                if ((!string.IsNullOrWhiteSpace(((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Desde)
                    && ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Desde == ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Hasta))
                {
                    llMostrarMensaje = true;
                    tcCliente = ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Desde;
                }
                else if (((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Lista != null && ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Lista.Count() == 1)
                {
                    llMostrarMensaje = true;
                    tcCliente = ((txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"])._Lista[0];
                }
                else
                {
                    llMostrarMensaje = false;
                }
            }

            if (!llMostrarMensaje)
            {
                _Error_Message = "Para facturar en esta modalidad la acotación de clientes debe ser un único cliente.";
                return false;
            }

            // A client configured for one invoice per albarán cannot share a typed number. The
            // client out value is cleared so callers do not use it.
            if (!string.IsNullOrWhiteSpace(tcCliente))
            {
                brinoria.cliente.Cliente loCliente = new brinoria.cliente.Cliente(tcCliente);
                if (loCliente._ImprimirFacturaAlbaran)
                {
                    _Error_Message = "El cliente tiene activada la opción de 'Una factura por albarán', por tanto no es posible introducir el número de factura.";
                    tcCliente = string.Empty;
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Uses the dewdate option, truncated to the day, when it is present and not null.
        /// Configurable-report runs always use today.
        /// </summary>
        private DateTime Fecha_Factura()
        {
            DateTime ldFecha = DateTime.Today;
            if (!_EjecucionInformeConfigurable)
            {
                if (_Opciones.TryGetValue("dewdate", out var dt) && dt != null)
                {
                    ldFecha = Convert.ToDateTime(dt).Date;
                }
            }
            return ldFecha;
        }

        /// <summary>
        /// @[87601](20210930) - Nueva función fecha documento.
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private DateTime Fecha_Documento()
        {
            DateTime ldFecha = DateTime.Today;
            if (_UtilizarFechaOperacion)
            {
                if (_ValorDefecto._FechaOperacionDate.HasValue)
                {
                    ldFecha = Convert.ToDateTime(_ValorDefecto._FechaOperacionDate).Date;
                }
            }

            return ldFecha;
        }

        /// <summary>
        /// An explicit from/to range takes priority. Only when both are 0 is the single-amount
        /// filter used for both ends, so ImporteUnico = 100 gives min = max = 100, and only groups
        /// totalling exactly 100 pass.
        /// </summary>
        private void Filtro_Importe(ref decimal tnImporteMinimo, ref decimal tnImporteMaximo)
        {
            tnImporteMinimo = Valor_Filtro_Importe("ImporteDesde");
            tnImporteMaximo = Valor_Filtro_Importe("ImporteHasta");
            if (tnImporteMinimo == 0 && tnImporteMaximo == 0)
            {
                tnImporteMinimo = tnImporteMaximo = Valor_Filtro_Importe("ImporteUnico");
            }
        }

        /// <summary>
        /// A missing or null filter entry counts as 0, which the callers treat as no limit.
        /// </summary>
        private decimal Valor_Filtro_Importe(string tcFiltro)
        {
            decimal lnImporte = 0;
            object loValor = null;
            _Filtros.TryGetValue(tcFiltro, out loValor);
            if (loValor != null)
            {
                lnImporte = Convert.ToDecimal(loValor);
            }
            return lnImporte;
        }

        private bool _lFechaUltimoAlbaran;

        /// <summary>
        /// Runs the pre-invoicing checks in a fixed order and stops at the first failure: fiscal
        /// year, closed month, series, client filter, liquidated period, operation-date warning,
        /// and later invoices. Several checks also set _Error_Message or _cLetraFactura as side
        /// effects.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private bool ValidacionFacturacion()
        {
            bool llValido = true;
            DateTime ldFecha = Convert.ToDateTime(_dFechaFact);
            // Posting to accounting uses the stricter out-of-year check. Otherwise only the
            // general fiscal-year check applies.
            if (_Opcion_Logico("lContabilizarfactur", false))
            {
                if (FUNCTIONS._Fecha_FueraEjercicio(ldFecha, true, true, 1, out _))
                { return false; }
            }
            else if (FUNCTIONS._Fecha_Ejercicio(ldFecha, true, true) == false)
            {
                return false;
            }

            if (FUNCTIONS._Comprovar_Mes_Cerrado(_dFechaFact))
            {
                _Error_Message = "La fecha de la factura " + _dFechaFact.ToString(EW_GLOBAL._CustomFormatDate) + " pertenece a un mes que está cerrado.";
                return false;
            }

            // With series billing on, a series is mandatory unless a specific invoice number was
            // requested. The chosen series becomes _cLetraFactura for the whole run.
            if (_llFactSer && _llSerFact)
            {
                string lcSerie = SerieFacturacion();
                if (string.IsNullOrWhiteSpace(lcSerie) && string.IsNullOrWhiteSpace(_cNumeroFactura))
                {
                    _Error_Message = "Al trabajar con series en documentos es necesario indicar la serie de facturación.";
                    return false;
                }

                _cLetraFactura = lcSerie;
            }

            // When filtering by invoice client (option value 1), a "to" client without a "from"
            // client is rejected.
            if (_Opcion_Entero("nClienteClientefac", 0) == 1)
            {
                object lcClienteDesde = null;
                _Filtros.TryGetValue("ClienteDesde", out lcClienteDesde);
                object lcClienteHasta = null;
                _Filtros.TryGetValue("ClienteHasta", out lcClienteHasta);
                if (lcClienteDesde == null || (lcClienteDesde != null && string.IsNullOrWhiteSpace(Convert.ToString(lcClienteDesde))))
                {
                    if (lcClienteHasta != null && string.IsNullOrWhiteSpace(Convert.ToString(lcClienteHasta)) == false)
                    {
                        _Error_Message = "Ha seleccionado filtrar por cliente factura, es necesario indicar un cliente inicial.";
                        return false;
                    }
                }
            }

            // In a scheduled run no dialog appears, loDialRes stays No, and the run stops with the
            // message in _Error_Message. Interactive runs may continue by answering Yes.
            if (FUNCTIONS._Liquidado(Convert.ToDateTime(_dFechaFact), ""))
            {
                DialogResult loDialRes = DialogResult.No;
                string loMensaje = "La fecha de la factura pertenece a un período liquidado.";

                if (!_EjecucionTareaProgramada)
                {
                    loDialRes = FUNCTIONS._MessageBox(loMensaje + System.Environment.NewLine + "¿Desea facturar de todas formas?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "Facturación");
                }
                else
                {
                    _Error_Message = loMensaje;
                }

                if (loDialRes == DialogResult.No)
                {
                    return false;
                }
            }

            if(!ValidacionFechaOperacion())
            {
                return false;
            }

            if (!FUNCTIONS._Validar_Facturas_Posteriores(Convert.ToDateTime(_dFechaFact), "", true, "", _EjecucionTareaProgramada == false))
            {
                return false;
            }

            return llValido;
        }

        /// <summary>
        /// @[91765](20220118) - Función utilitzada para lanzar advertimiento de la fecha de operación
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool ValidacionFechaOperacion()
        {
            // Scheduled runs skip the warning entirely.
            if (_EjecucionTareaProgramada)
            {
                return true;
            }

            string loMensaje = string.Empty;
            object loFechaMaximaAlbaran = null;
            bool loContinuar = true;

            // Applies only when no separate operation date is used. A single filter date takes
            // precedence over the "to" date. With no date limit the user is warned that some
            // albaranes may be later than the invoice date. With a limit after the invoice date,
            // for example filter up to the 31st and invoice on the 15th, the user is also warned.
            if (_ValorDefecto._FechaOperacion)
            {
                if (_Filtros.ContainsKey("FechaUnico"))
                {
                    _Filtros.TryGetValue("FechaUnico", out loFechaMaximaAlbaran);
                }
                else if (_Filtros.ContainsKey("FechaHasta"))
                {
                    _Filtros.TryGetValue("FechaHasta", out loFechaMaximaAlbaran);
                }
                DateTime loFechaMaxima = _dFechaFact;
                if (loFechaMaximaAlbaran != null)
                {
                    loFechaMaxima = Convert.ToDateTime(loFechaMaximaAlbaran);
                }

                if (loFechaMaximaAlbaran == null)
                {
                    loMensaje = "Se han seleccionado en el filtro todas las fechas de albaranes, puede que alguna de ellas sea superior a la fecha indicada en opciones.";
                }
                else if (loFechaMaxima > _dFechaFact)
                {
                    loMensaje = "La fecha hasta de albaranes en el filtro es superior a la fecha indicada en opciones.";
                }

                // Configurable-report runs never ask. loContinuar then stays true and the process
                // carries on.
                if (!string.IsNullOrWhiteSpace(loMensaje) && !_EjecucionInformeConfigurable)
                {
                    IFormBase loPadre = ((_Form as IFormBase) as brinoria.interficies.IFormBase);
                    loContinuar = FUNCTIONS._MessageBox(loMensaje + System.Environment.NewLine + System.Environment.NewLine + "¿Desea continuar?", string.Empty,
                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, (loPadre != null ? loPadre as brinoria.formul.FormBase : null)) == DialogResult.Yes;
                }
            }

            return loContinuar;
        }

        /// <summary>
        /// Error row for an invoice that already had a number. It records that number, the header
        /// client and the invoice's own error message.
        /// </summary>
        protected override void _AnadirError(obveVanFRA toImpFac)
        {
            DataRow loNewFila = _dtErrores.NewRow();
            loNewFila["Documentos"] = toImpFac._Numero.Trim();
            loNewFila["Cliente"] = toImpFac._Cabecera._Cliente;
            loNewFila["Mensaje"] = toImpFac._Mensaje_Error;
            _dtErrores.Rows.Add(loNewFila);
        }

        protected override bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle)
        {
            return _ValidacionDocumentosClientes(ref tdtDetalle, true);
        }

        /// <summary>
        /// The count of albaranes that can be invoiced ignores negative amounts when negatives are
        /// excluded, so a selection made only of credit albaranes fails here. The in-use check may
        /// shrink tdtDetalle, so emptiness is checked again before the base validation.
        /// </summary>
        protected override bool _ValidacionDocumentosClientes(ref DataTable tdtDetalle, bool tlMostrarMensajes = true)
        {
            bool llProsigo = true;

            //Revisar albaranes de importe negativo.
            bool llIncluirAlbaranesNegativosEnFactura = _Opcion_Logico("lIncluiralbaranesne", false);
            int lnAlbaranes = tdtDetalle.Rows.Count;
            if (!llIncluirAlbaranesNegativosEnFactura)
            {
                lnAlbaranes = tdtDetalle.AsEnumerable().Where(lin => lin.Field<decimal>("importe") >= 0).Count();
            }

            //Validación iniciales
            if (lnAlbaranes == 0)
            {
                _Error_Message = "No hay albaranes para facturar según las acotaciones establecidas.";
                return false;
            }

            //Validación adicional
            if (Validar_Albaranes_EnUso(ref tdtDetalle) == false)
            { return false; }
            if (tdtDetalle.Rows.Count == 0)
            {
                _Error_Message = "No hay albaranes para facturar según las acotaciones establecidas después de descartar los albaranes en uso.";
                return false;
            }
            if (base._ValidacionDocumentosClientes(ref tdtDetalle, tlMostrarMensajes) == false)
            { return false; }

            return llProsigo;
        }

        /// <summary>
        /// Albaranes that are selected and carry a non-blank keycopy are treated as in use. The
        /// prompt asks whether to stop: Yes, or any scheduled run where loDr stays Yes, stops the
        /// process. No shows the list, and accepting it keeps only rows whose keycopy is empty.
        /// </summary>
        private bool Validar_Albaranes_EnUso(ref DataTable tdtDetalle)
        {
            bool llProsigo = true;
            DialogResult loDr = DialogResult.Yes;
            DataTable ldtEnUso = ExtensionesListados.__CopyToDataTable(tdtDetalle.AsEnumerable().Where(enuso => enuso.Field<bool>("sel") && !string.IsNullOrWhiteSpace(enuso.Field<string>("keycopy")))
                                .Select(enuso => new
                                {
                                    Cliente = enuso.Field<string>("cliente"),
                                    NomCli = enuso.Field<string>("nomcli"),
                                    Letra = enuso.Field<string>("letra"),
                                    Numero = enuso.Field<string>("numero"),
                                    Fecha = enuso.Field<DateTime>("fecha")
                                }));
            if (ldtEnUso.Rows.Count > 0)
            {
                string loMensaje = "Se han detectado albaranes actualmente en uso.";
                if (_EjecucionTareaProgramada == false)
                {
                    loDr = brinoria.functions.FUNCTIONS._MessageBox(loMensaje + System.Environment.NewLine + "¿Desea detener el proceso de facturación?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, "Facturación");
                }
                else
                {
                    _Error_Message = loMensaje;
                }

                if (loDr == DialogResult.No)
                {
                    Seleccionar loSel = new Seleccionar();
                    loSel._Titulo = "Albaranes en uso que NO serán facturados";
                    loSel._Boto_Aceptar = true;
                    // Without series billing the letter column is dropped and the dialog is
                    // narrowed to match.
                    if (!_llFactSer)
                    {
                        ldtEnUso.Columns.Remove("Letra");
                        loSel._Width = 645;
                    }
                    else { loSel._Width = 745; }
                    loSel._Height = 445;
                    loSel._Solo_lectura = true;
                    loSel._Redimensionable = false;
                    loSel._DataTable = ldtEnUso;
                    if (loSel.ShowDialog() == DialogResult.Cancel)
                    {
                        llProsigo = false;
                    }
                    else
                    {
                        tdtDetalle = ExtensionesListados.__CopyToDataTable(tdtDetalle.Select("keycopy=''"));
                    }
                }
                else
                {
                    llProsigo = false;
                }
            }

            return llProsigo;
        }

        /// <summary>
        /// Replaces the series with the client's default sales letter (letdefven) when it is not
        /// blank, and leaves it unchanged otherwise. A blank client returns at once.
        /// </summary>
        protected virtual void _SerieSolicitarNumeroFactura(string tcCliente, ref string tcSerieFacturacion)
        {
            if (string.IsNullOrWhiteSpace(tcCliente))
            {
                return;
            }

            DataTable ldtCliente = new DataTable();
            if (DB.SQLExec("select letdefven, letdefrect from " + DB.SQLDatabase("gestion", "clientes") + " where codigo = " + DB.SQLString(tcCliente), ref ldtCliente)
                && ldtCliente != null && ldtCliente.Rows.Count > 0)
            {
                string lcSerie = Convert.ToString(ldtCliente.Rows[0]["letdefven"]);
                if (!string.IsNullOrWhiteSpace(lcSerie))
                {
                    tcSerieFacturacion = lcSerie;
                }
            }
            FUNCTIONS._DisposeDatatable(ref ldtCliente);
        }

        /// <summary>
        /// @[110031](20230302) - Se ha creado el Metodo
        /// </summary>
        /// <returns></returns>
        protected virtual bool _Show_Solicitar_Numero_Factura()
        {
            string lcCliente = string.Empty;
            return _Show_Solicitar_Numero_Factura(lcCliente);
        }

        /// <summary>
        /// The series starts from the options and may be replaced by the client's series when "use
        /// client series" is on. A series is mandatory when series billing is on. The stored letter
        /// and number are cleared before the dialog, so cancelling or leaving the number blank
        /// returns false with nothing kept.
        /// </summary>
        protected virtual bool _Show_Solicitar_Numero_Factura(string tcCliente)
        {
            string lcSerieFactura = SerieFacturacion();
            if (_Opcion_Logico("lUtilizarseriedelcl", false) && !string.IsNullOrWhiteSpace(tcCliente))
            {
                _SerieSolicitarNumeroFactura(tcCliente, ref lcSerieFactura);
            }

            if (_llFactSer && _llSerFact && string.IsNullOrWhiteSpace(lcSerieFactura))
            {
                FUNCTIONS._MessageBox("Al trabajar con series en documentos es necesario indicar la serie de facturación.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                                        DialogResult.OK, true, "Facturación");
                return false;
            }

            frmNumeroFactura _NumFactura = new frmNumeroFactura(lcSerieFactura);
            _NumFactura._EnabledLetra = false;
            _cLetraFactura = "";
            _cNumeroFactura = "";
            if (_NumFactura.ShowDialog() == DialogResult.OK
                && !string.IsNullOrWhiteSpace(_NumFactura._NumeroFactura)
               )
            {
                _cLetraFactura = _NumFactura._LetraFactura;
                _cNumeroFactura = _NumFactura._NumeroFactura;
                // Syncs the series box with the letter returned by the dialog without triggering
                // the change guard.
                SeleccionComboSerie(_cLetraFactura);
            }

            return !string.IsNullOrWhiteSpace(_cNumeroFactura);
        }

        /// <summary>
        /// Prepares the filter and option controls before the first run. It reads the default
        /// fiscal year for Automatizar cobros, configures series, obra labels and checkboxes from
        /// the billing configuration, attaches the cross-check handlers, and creates the date
        /// settings. The base implementation runs last, after these controls are configured.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            using (CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA loSageNetwork = new CallaBex.S50.SageNetwork.DataAccess.SageNetworkEmpresaDA())
            {
                _cEjercicioPredeterminado = loSageNetwork.GetEjercicioPredeterminado();
            }

            if (toControlsOpciones.ContainsKey("ewdate"))
            {
                _oFechaFact = (ewdate)toControlsOpciones["ewdate"];
            }

            ConfiguracionSeriesFacturacion(toControlsFiltros, toControlsOpciones);

            // Descripción del filtro importe
            if (toControlsFiltros.ContainsKey("txtImporteMinMax"))
            {
                ((IEwFiltro)toControlsFiltros["txtImporteMinMax"])._TituloFiltro = "Importe factura";
                ((txtImporteMinMax)toControlsFiltros["txtImporteMinMax"])._TooltipText = "Las facturas generadas en este proceso estarán " + System.Environment.NewLine + "dentro del intervalo de importes definido";
            }

            if (toControlsFiltros.ContainsKey("txtCanalDesdeHasta"))
            {
                ((txtCanalDesdeHasta)toControlsFiltros["txtCanalDesdeHasta"]).Visible = false;
            }

            // Without the obra feature both obra checkboxes are hidden. With it, their text uses
            // the configured word in place of "obra"/"obras" and they are widened to fit.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")))
            {
                ewcheckbox loCheckFac = (ewcheckbox)toControlsOpciones["chAgruparfacturacion"];
                loCheckFac.Visible = false;
                loCheckFac = (ewcheckbox)toControlsOpciones["chFacturarsoloobrast"];
                loCheckFac.Visible = false;
            }
            else
            {
                string lcDescripcionObra = Convert.ToString((EW_GLOBAL._GetVariable(("wc_desobra")))).ToLower().Trim();
                ewcheckbox loCbAgrupFact = (ewcheckbox)toControlsOpciones["chAgruparfacturacion"];
                if (!string.IsNullOrWhiteSpace(lcDescripcionObra) && lcDescripcionObra != "obra")
                {
                    loCbAgrupFact.Text = loCbAgrupFact.Text.Replace("obra", lcDescripcionObra);
                    loCbAgrupFact.Width = 260;
                }

                loCbAgrupFact.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("agruobra2"));

                loCbAgrupFact = (ewcheckbox)toControlsOpciones["chFacturarsoloobrast"];
                if (!string.IsNullOrWhiteSpace(lcDescripcionObra) && lcDescripcionObra != "obra")
                {
                    loCbAgrupFact.Text = loCbAgrupFact.Text.Replace("obras", lcDescripcionObra);
                    loCbAgrupFact.Width = 260;
                }
            }

            if (toControlsOpciones.ContainsKey("cmbdivisa"))
            {
                ((cmbDivisaVenta)toControlsOpciones["cmbdivisa"])._Codigo = "";
            }

            if (_EjecucionInformeConfigurable == false)
            {
                ewcheckbox loChSolFra = (ewcheckbox)toControlsOpciones["chSolicitarnumerodef"];
                loChSolFra.CheckedChanged += (sender, e) => SolicitarFRA_CheckedChanged(sender, e, toControlsFiltros);
                // The request-number box is visible only to the SUPERVISOR user or users holding
                // special option 0019.
                loChSolFra.Visible = Usuario._This._Codigo == "SUPERVISOR" || Usuario._This._Opcesp("0019");

                ewcheckbox loChPresentarAlbaranes = (ewcheckbox)toControlsOpciones["chPresentaralbaranes"];
                // Presenting albaranes before invoicing defaults from configuration but is never
                // enabled for scheduled runs.
                loChPresentarAlbaranes.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("presalb2")) && _EjecucionTareaProgramada == false;
            }

            ewcheckbox loChFacAlb = (ewcheckbox)toControlsOpciones["chUnafacturaporalbar"];
            loChFacAlb.CheckedChanged += (sender, e) => lchUnaFacturaAlbaran_CheckedChanged(sender, e, toControlsOpciones);
            loChFacAlb.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("factalb2"));

            // The "invoices by series defined" box appears only when series in documents are on
            // and invoice series are off. Otherwise it is hidden.
            if (_llFactSer && _llSerFact == false)
            {
                ewcheckbox loChFacSer = (ewcheckbox)toControlsOpciones["chFacturasporseriesd"];
                loChFacSer.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("agrupser2"));
            }
            else
            {
                ewcheckbox loChFacSer = (ewcheckbox)toControlsOpciones["chFacturasporseriesd"];
                loChFacSer.Visible = false;
            }

            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta"))
            {
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"])._Hasta = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }

            ewcheckbox loChkContabilizarFactura = (ewcheckbox)toControlsOpciones["chContabilizarfactur"];
            loChkContabilizarFactura.CheckedChanged += (sender, e) => lchContabilizarFactura_CheckedChanged(sender, e, toControlsOpciones);
            loChkContabilizarFactura.Checked = EW_GLOBAL._Empresa._Contave;

            if (toControlsOpciones.ContainsKey("ewlabelEnvioaAutomat"))
            {
                ewlabel loLbEnvioaAutomat = (ewlabel)toControlsOpciones["ewlabelEnvioaAutomat"];
                if (!_lSageNetwork)
                {
                    loLbEnvioaAutomat.Visible = false;
                }
                else
                {
                    loLbEnvioaAutomat.Visible = _lEmpresaConectadaSageNetwork;
                }
            }

            if (toControlsOpciones.ContainsKey("ewlabelEnvioaSageCon"))
            {
                ewlabel loLbEnvioaSageCon = (ewlabel)toControlsOpciones["ewlabelEnvioaSageCon"];
                loLbEnvioaSageCon.Text = "Envío a Automatizar cobros";
                if (!_lSageNetwork)
                {
                    loLbEnvioaSageCon.Visible = false;
                }
                else
                {
                    loLbEnvioaSageCon.Visible = _lEmpresaConectadaSageNetwork;
                }
            }

            // Combo indices: 0 and 1 are the sending modes and 2 is the extra entry kept only when
            // the active fiscal year differs from the default one, where it is preselected. In the
            // default year that entry is removed and index 0 is chosen.
            if (toControlsOpciones.ContainsKey("cmbAutomaticoInmedia"))
            {
                ewcombobox loCmbAutomaticoInmedia = (ewcombobox)toControlsOpciones["cmbAutomaticoInmedia"];
                if (!_lSageNetwork)
                {
                    loCmbAutomaticoInmedia.Visible = false;
                }
                else
                {
                    loCmbAutomaticoInmedia.SelectedValueChanged += new System.EventHandler(this.CmbAutomaticoInmedia_SelectedValueChanged);
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        loCmbAutomaticoInmedia.SelectedIndex = 2;
                    }
                    else
                    {
                        loCmbAutomaticoInmedia.Items.RemoveAt(2);
                        loCmbAutomaticoInmedia.SelectedIndex = 0;
                    }
                    loCmbAutomaticoInmedia.Visible = _lEmpresaConectadaSageNetwork;

                }
            }

            if (_EjecucionInformeConfigurable == false)
            {
                ewcheckbox loChkPresentarPrevisiones = (ewcheckbox)toControlsOpciones["chPresentarprevision"];
                loChkPresentarPrevisiones.CheckedChanged += (sender, e) => lchPresentarPrevisiones_CheckedChanged(sender, e, toControlsOpciones);
            }

            ewcheckbox loChUtilizarSerieCliente = (ewcheckbox)toControlsOpciones["chUtilizarseriedelcl"];
            if (_llFactSer && _llSerFact)
            {
                loChUtilizarSerieCliente.Visible = true;
                loChUtilizarSerieCliente.Checked = Convert.ToBoolean( EW_GLOBAL._diccionarioCfgFact.GetValue("usaseriecli"));
            }
            else
            {
                loChUtilizarSerieCliente.Visible = false;
                loChUtilizarSerieCliente.Checked = false;
            }

            // The company's invoice-order setting is 1-based while the combo is 0-based: a setting
            // of 3 selects index 2, and 0 or negative selects 0.
            ewcombobox loCmbFDocNum = (ewcombobox)toControlsOpciones["cmbFechadealbaranNum"];
            int lnValor = (int)((Empresa)EW_GLOBAL._Empresa)._OrdenGenerarFactura;
            lnValor = lnValor > 0 ? lnValor - 1 : 0;
            if (loCmbFDocNum != null) loCmbFDocNum.SelectedIndex = lnValor;

            if (toControlsOpciones.ContainsKey("btOpcionesPersonalizarFecha"))
            {
                CargarValoresDefectoPersonalizacionFecha(toControlsOpciones);

                brinoria.botones.Clases.btOpcionesPersonalizarFecha loBoton = (brinoria.botones.Clases.btOpcionesPersonalizarFecha)toControlsOpciones["btOpcionesPersonalizarFecha"];
                loBoton.Click += new System.EventHandler(btOpcionesFecha_Click);
                loBoton._ValorDefecto = this._ValorDefecto;
            }

            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }

        /// <summary>
        /// @[87601](20210930) - Evento click del botón de opciones de fecha
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [ExcludeFromCodeCoverage]
        private void btOpcionesFecha_Click(object sender, EventArgs e)
        {
            // Takes the settings edited in the button's dialog. The invoice-date box is disabled
            // when the last albarán date will be used instead, and derived classes are then
            // notified.
            brinoria.botones.Clases.btOpcionesPersonalizarFecha loBoton = (brinoria.botones.Clases.btOpcionesPersonalizarFecha)sender;
            this._ValorDefecto = loBoton._ValorDefecto;
            _oFechaFact.Enabled = !this._ValorDefecto._FechaAlbaran;
            OnOpcionesFechaCambiadas();
        }

        /// <summary>
        /// @[87601](20210930) - Valores por defecto para el componente VPOpcionesFacturacion
        /// </summary>
        /// <param name="toControlsOpciones"></param>
        [ExcludeFromCodeCoverage]
        private void CargarValoresDefectoPersonalizacionFecha(Dictionary<string, object> toControlsOpciones)
        {
            // Creates fresh settings, copies the "use last albarán date" checkbox into them, and
            // clears any operation date when the "operation date equals" control exists.
            this._ValorDefecto = new ValoresPersonalizacionFecha();

            if (toControlsOpciones.ContainsKey("chUtilizarfechadelul"))
            {
                this._ValorDefecto._FechaAlbaran = ((ewcheckbox)toControlsOpciones["chUtilizarfechadelul"]).Checked;
            }

            if (toControlsOpciones.ContainsKey("chFechaoperacionigua"))
            {
                this._ValorDefecto._FechaOperacion = true;
                this._ValorDefecto._FechaOperacionDate = null;
            }
        }

        /// <summary>
        /// Index 0 (automatic sending) is allowed only in the default fiscal year and otherwise
        /// falls back to 2. Index 1 requires the feature, an internet connection, a connected
        /// company and accounting. Each failure falls back to 2 outside the default year and to 0
        /// inside it, and sending from another year asks for confirmation.
        /// </summary>
        private void CmbAutomaticoInmedia_SelectedValueChanged(object sender, EventArgs e)
        {
            ewcombobox loCombo = (ewcombobox)sender;
            switch (loCombo.SelectedIndex)
            {
                case 0:
                    if (_cEjercicioActivo != _cEjercicioPredeterminado)
                    {
                        FUNCTIONS._MessageBox("No se puede enviar las facturas con el proceso automático de sincronización, solo se realiza sincronización automática de datos desde el ejercicio predeterminado (" + _cEjercicioPredeterminado + ")", "Automatizar cobros",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        loCombo.SelectedIndex = 2;
                    }
                    break;

                case 1:
                    if (!_lSageNetwork)
                    {
                        FUNCTIONS._MessageBox("Para marcar la opción 'Enviar facturas a Automatizar cobros' debe trabajar con la característica de Automatizar cobros activada.", "Automatizar cobros",
                                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                        loCombo.SelectedIndex = _cEjercicioActivo != _cEjercicioPredeterminado ? 2 : 0;
                    }
                    else
                    {
                        if (!FUNCTIONS.InternetOk())
                        {
                            FUNCTIONS._MessageBox("No se puede sincronizar datos con Automatizar cobros en este momento porque no hay conexión a internet o hay alguna incidencia técnica.", "Automatizar cobros",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                            loCombo.SelectedIndex = _cEjercicioActivo != _cEjercicioPredeterminado ? 2 : 0;
                        }

                        if (!_lEmpresaConectadaSageNetwork)
                        {
                            FUNCTIONS._MessageBox("No se pueden enviar facturas porque la empresa no está conectada con Automatizar cobros." + System.Environment.NewLine + System.Environment.NewLine +
                                                     "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.", "Automatizar cobros",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                            loCombo.SelectedIndex = _cEjercicioActivo != _cEjercicioPredeterminado ? 2 : 0;
                        }
                        else if (!_Opcion_Logico("lContabilizarfactur", false))
                        {
                            FUNCTIONS._MessageBox("Para poder enviar factura a Automatizar cobros debe contabilizar la factura.", "Automatizar cobros",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);
                            loCombo.SelectedIndex = _cEjercicioActivo != _cEjercicioPredeterminado ? 2 : 0;
                        }
                    }

                    if (_cEjercicioActivo != _cEjercicioPredeterminado && loCombo.SelectedIndex == 1
                        && FUNCTIONS._MessageBox("Va a enviar un facturas de venta a Automatizar cobros de un ejercicio que no es el predeterminado (" + _cEjercicioPredeterminado + "). ¿Está seguro que quiere continuar y enviar las facturas?", "Automatizar cobros",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, null) == DialogResult.No)
                    {
                        loCombo.SelectedIndex = 2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Invoices an externally built list of invoices for electronic output. The print option is
        /// forced to false so that _Imprimir_Facturas produces only the electronic or sending part.
        /// </summary>
        public void _GenerarFacturasElectronicas(List<obveVanFRA> toLstFraE)
        {
            object loValor = null;
            if (!_Opciones.TryGetValue("lImprimirfacturas", out loValor))
            {
                _Opciones.Add("lImprimirfacturas", false);
            }
            else
            {
                _Opciones["lImprimirfacturas"] = false;
            }
            _lisFacturas = toLstFraE;
            _Imprimir_Facturas();
        }

        /// <summary>
        /// Runs the whole invoicing pass. It resets state, resolves the dates, validates, loads the
        /// pending detail with the current filters, validates the documents, groups them by client
        /// and bills them. _ValorDefecto must exist before this is called.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override bool _Process()
        {
            _Error_Message = "";
            _lisFacturas.Clear();
            _lFechaUltimoAlbaran = _ValorDefecto._FechaAlbaran;
            _dFechaFact = Fecha_Factura();
            _dFechaDoc = Fecha_Documento();

            if (!ValidacionFacturacion())
            {
                return false;
            }

            if (!ValidarCambioAutomatico(true))
            {
                return false;
            }

            FactAlbaranesPendientesDetalle loDetalle = new FactAlbaranesPendientesDetalle();
            loDetalle._Filtros = this._Filtros;
            loDetalle._Opciones = this._Opciones;
            loDetalle._DivisaConfig = this._DivisaConfig;
            // A copy of the table is kept and the SQL used is stored, so the loader can be
            // released.
            DataTable ldtDetalle = loDetalle._DataTable().Copy();
            _lcConsultaAlbaranes = loDetalle._cSql;
            loDetalle = null;

            if (!_ValidacionDocumentosClientes(ref ldtDetalle))
            {
                return false;
            }

            if (_lSageNetwork)
            {
                checkInternetActive();
            }

            // The grouped table feeds the optional review screen. The actual invoice groups are
            // built later from the detail rows.
            DataTable ldtAgrupado = new FactAlbaranesPendientesAgrupado() { _Opciones = this._Opciones }._Agrupar(ldtDetalle).Copy();
            return FacturacionDocumentos(ref ldtAgrupado, ref ldtDetalle);
        }

        public bool _FacturaPorAlbaran()
        {
            return _Opcion_Logico("lUnafacturaporalbar", false);
        }

        /// <summary>
        /// Función encargada de agrupar los diferentes albaranes pendientes según diferentes criterios.
        /// @[73543](20201214) - Agrupación con o sin serie. Agrupación con prevista.
        /// Se añaden documentos agrupados por pedido.
        /// <anho>20200629</anho><ref>50342</ref>
        /// </summary>
        /// <param name="tdtAlbaranes"></param>
        /// <returns></returns>
        public bool _Agrupar_Albaranes(ref DataTable tdtAlbaranes, string tcCliente = "", string tcCifContado = "")
        {
            bool llIncluirAlbaranesNegativosEnFactura = _Opcion_Logico("lIncluiralbaranesne", false);
            bool llUnaFacturaPorAlbaran = _Opcion_Logico("lUnafacturaporalbar", false);
            bool llFacturasPorSeriesDefinidas = _Opcion_Logico("lFacturasporseriesd", false);
            string lcKey = string.Empty;
            bool llIncluirPortesEnFactura = false;
            bool llRecc = false;
            bool llOpcionAgruparFacturacionObra = false;

            //Descartar albaranes de importe negativo.
            if (!llIncluirAlbaranesNegativosEnFactura && tdtAlbaranes.Rows.Count > 0)
            {
                tdtAlbaranes.AsEnumerable().Where(lin => lin.Field<decimal>("importe") < 0).ToList().ForEach(lin => lin.Delete());
                tdtAlbaranes.AcceptChanges();
            }

            AgrupacionFacturas loAgrupaFacturas;

            DataTable ldtGirosGenerados = new DataTable();
            string lcMinAlb = tdtAlbaranes.AsEnumerable().Min(r => r.Field<string>("numero")).ToString();
            string lcMaxAlb = tdtAlbaranes.AsEnumerable().Max(r => r.Field<string>("numero")).ToString();
            if (!DB.SQLExec(" select * from " + DB.SQLDatabase("gestion", "alb_fpag")
                                    + " where empresa=" + DB.SQLString((string)EW_GLOBAL._GetVariable("wc_empresa"))
                                    + " and numero>=" + DB.SQLString(lcMinAlb) + " and numero<= " + DB.SQLString(lcMaxAlb)
                                    , ref ldtGirosGenerados)
                 )
            {
                return false;
            }

            //Limpiar informaciones de clave en el caso que ya se hayan generado.
            _InformacionAgrupacion.Clear();
            _dicAlbAgrup.Clear();

            List<string> llstClave = new List<string>();

            foreach (DataRow loLin in tdtAlbaranes.Rows)
            {
                if (string.IsNullOrWhiteSpace(tcCliente) || 
                    (loLin["cliente"].ToString() != tcCliente) ||//Si es el mismo cliente entramos para comprobar los cif 
                        (loLin["cliente"].ToString() == tcCliente && loLin["cifcontado"].ToString().Trim() != tcCifContado.Trim()))//Si el cliente es el mismo y el cif agrupamos, lo mismo si son diferentes 
                {
                    if (!string.IsNullOrWhiteSpace(tcCliente) || Convert.ToBoolean(loLin["sel"]))
                    {
                        loAgrupaFacturas = new AgrupacionFacturas();
                        //Recorremos los giros de la tabla nueva para añadirlos como tipo de giro y porcentaje de reparto.
                        foreach (DataRow ldrGiro in ldtGirosGenerados.Select("numero = '" + loLin["numero"].ToString() + "' and letra= '" + loLin["letra"].ToString() + "' "))
                        {
                            loAgrupaFacturas._GirosKey = loAgrupaFacturas._GirosKey.Trim() + ldrGiro["giro"].ToString();
                            loAgrupaFacturas._GirosPorcenKey = loAgrupaFacturas._GirosPorcenKey.Trim() + ldrGiro["prcreparto"].ToString();
                            loAgrupaFacturas._Giros = loAgrupaFacturas._Giros.Trim()
                                                        + (!string.IsNullOrWhiteSpace(loAgrupaFacturas._Giros) ? ", " : "")
                                                        + ldrGiro["giro"].ToString().Trim()
                                                        + " (" + Convert.ToDecimal(ldrGiro["prcreparto"]).ToString(_Mascara_TPC) + "%)";
                            loAgrupaFacturas._GirosMesesCompletos = Convert.ToInt32(loLin["girmescomp"]) == 1 ? true : false;
                        }
                        llIncluirPortesEnFactura = Convert.ToInt32(loLin["portes_incfra"]) == 1 ? true : false;
                        llRecc = Convert.ToInt32(loLin["recc"]) == 1 ? true : false;
                        loAgrupaFacturas._FacturaPorSeriesAlbaranes = llFacturasPorSeriesDefinidas;
                        loAgrupaFacturas._UnaFacturaAlbaran = Convert.ToBoolean(loLin["albafra"]) || llUnaFacturaPorAlbaran;
                        loAgrupaFacturas._UnaFacturaPedido = Convert.ToBoolean(loLin["fraped"]);
                        llOpcionAgruparFacturacionObra = _Opcion_Logico("lAgruparfacturacion", false);
                        loAgrupaFacturas._OpcionAgruparFacturacionObra = llOpcionAgruparFacturacionObra;
                        loAgrupaFacturas._Letra = loLin["letra"].ToString();
                        loAgrupaFacturas._Numero = loLin["numero"].ToString();
                        loAgrupaFacturas._Pedido = loLin["pedido"].ToString();
                        loAgrupaFacturas._Cliente = loLin["cliente"].ToString();
                        loAgrupaFacturas._Cif = loLin["cifcontado"].ToString().Trim();
                        loAgrupaFacturas._BancCli = Convert.ToInt32(loLin["banc_cli"].ToString());
                        loAgrupaFacturas._FPag = loLin["fpag"].ToString();
                        loAgrupaFacturas._Pronto = Convert.ToDecimal(loLin["pronto"].ToString());
                        loAgrupaFacturas._IvaInc = loLin["iva_inc"].ToString().Trim() == "S" ? true : false;
                        loAgrupaFacturas._Divisa = loLin["divisa"].ToString();
                        loAgrupaFacturas._Finan = Convert.ToDecimal(loLin["finan"].ToString());
                        loAgrupaFacturas._PPronto = Convert.ToInt32(loLin["p_pronto"].ToString());
                        loAgrupaFacturas._IvaPortes = loLin["iva_portes"].ToString();
                        loAgrupaFacturas._IvaIncPortes = loLin["ivaincportes"].ToString().Trim() == "S" ? true : false;
                        loAgrupaFacturas._IncluirPortesEnFactura = llIncluirPortesEnFactura;
                        loAgrupaFacturas._Obra = loLin["obra"].ToString();
                        loAgrupaFacturas._Mandato = loLin["mandato"].ToString();
                        loAgrupaFacturas._Recc = llRecc;
                        loAgrupaFacturas._PorcentageRetencion = Convert.ToDecimal(loLin["porcen_ret"].ToString());
                        loAgrupaFacturas._PrcRetencionNoFiscal = Convert.ToDecimal(loLin["tpcretnofi"].ToString());
                        loAgrupaFacturas._ModRet = Convert.ToInt32(loLin["modo_ret"]);
                        loAgrupaFacturas._Triangular = Convert.ToInt32(loLin["portes_triangular"]) == 1 ? true : false;
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secvenalm"))) { loAgrupaFacturas._Almacen = loLin["almacen"].ToString(); } //2009/10/30 Si estamos en pantalla hemos de saber el almacén
                        lcKey = loAgrupaFacturas._Key();
                        if (!_dicAlbAgrup.ContainsKey(lcKey))
                        {
                            _dicAlbAgrup.Add(lcKey, new Albaranes(loLin["numero"].ToString(),
                                                                    loLin["letra"].ToString(),
                                                                    Convert.ToDecimal(loLin["importe"]),
                                                                    Convert.ToDecimal(loLin["cambio"]),
                                                                    Convert.ToDateTime(loLin["fecha"]),
                                                                    Convert.ToString(loLin["cliente"]),
                                                                    Convert.ToString(loLin["letdefven"]),
                                                                    Convert.ToString(loLin["letdefrect"]),
                                                                    Convert.ToString(loLin["nomcli"])));
                            llstClave.Add(lcKey);
                        }
                        else
                        {
                            _dicAlbAgrup[lcKey].Add(loLin["numero"].ToString(),
                                                        loLin["letra"].ToString(),
                                                        Convert.ToDecimal(loLin["importe"]),
                                                        Convert.ToDecimal(loLin["cambio"]),
                                                        Convert.ToDateTime(loLin["fecha"]),
                                                        Convert.ToString(loLin["cliente"]),
                                                        Convert.ToString(loLin["letdefven"]),
                                                        Convert.ToString(loLin["letdefrect"]),
                                                        Convert.ToString(loLin["nomcli"]));
                        }

                        int lnGrupo = llstClave.IndexOf(lcKey) + 1;
                        loLin["grupo"] = lnGrupo;
                        if (!_InformacionAgrupacion.ContainsKey(lnGrupo))
                        {
                            _InformacionAgrupacion.Add(lnGrupo, loAgrupaFacturas);
                        }
                    }

                }

            }

            DataView loView = tdtAlbaranes.DefaultView;
            loView.Sort = "Grupo";
            tdtAlbaranes = loView.Table;
            return true;
        }

        /// <summary>
        /// Proceso de facturación de los documentos agrupados.
        /// </summary>
        /// <param name="tdtAgrupado"></param>
        /// <param name="tdtDetalle"></param>
        private bool FacturacionDocumentos(ref DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {
            // Client and date bounds are taken only from selected rows. They are passed to
            // _Empezar_Factuven and the matching _Acabar_Factuven.
            string lcCliente = tdtDetalle.Compute("Min(cliente)", "sel").ToString();
            string lcClienteHasta = tdtDetalle.Compute("Max(cliente)", "sel").ToString();
            DateTime loFechaDesde = Convert.ToDateTime(tdtDetalle.Compute("Min(fecha)", "sel"));
            DateTime loFechaHasta = Convert.ToDateTime(tdtDetalle.Compute("Max(fecha)", "sel"));

            // Fills missing portes data on detail rows before grouping, because iva_portes,
            // ivaincportes and p_pronto are part of the grouping key.
            RevisarInformacionPortes(tdtAgrupado, ref tdtDetalle);

            // Once this start succeeds, every exit path below calls _Acabar_Factuven with the same
            // bounds exactly once.
            if (_Empezar_Factuven(lcCliente, lcClienteHasta, loFechaDesde, loFechaHasta, 0) == false)
            {
                return false;
            }
            if (_Opcion_Logico("lPresentaralbaranes", false) && _EjecucionTareaProgramada == false)
            {
                if (_ShowDocumentos(ref tdtAgrupado, ref tdtDetalle) == false)
                {
                    _Acabar_Factuven(lcCliente, lcClienteHasta, loFechaDesde, loFechaHasta, 0);
                    return false;
                }
            }
            tdtAgrupado.AcceptChanges();
            tdtDetalle.AcceptChanges();
            if (tdtAgrupado.Select("sel").Count() > 0)
            {
                string lcMensajeError;
                if (_Agrupar_Albaranes(ref tdtDetalle))
                {
                    // A requested invoice number can cover only one invoice. With more than one
                    // group the run is cancelled before any invoice is created.
                    if (_Opcion_Logico("lSolicitarnumerodef", false) && _dicAlbAgrup.Count() > 1)
                    {
                        lcMensajeError = "Al tener activada la opción 'Solicitar número de factura' sólo realizará una única factura para todos los documentos." + System.Environment.NewLine + System.Environment.NewLine +
                                            "No puede utilizar esta opción porque los albaranes seleccionados generan más de una factura.";
                        if (_EjecucionTareaProgramada == false)
                        {
                            brinoria.functions.FUNCTIONS._MessageBox(lcMensajeError,
                                                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK, true,
                                                                "Facturación");
                        }
                        else
                        {
                            _Error_Message = lcMensajeError;
                        }
                        _Acabar_Factuven(lcCliente, lcClienteHasta, loFechaDesde, loFechaHasta, 0);
                        return false;
                    }
                    FacturacionDocumentosSeleccionados(ref tdtAgrupado, ref tdtDetalle);
                }

                _Acabar_Factuven(lcCliente, lcClienteHasta, loFechaDesde, loFechaHasta, 0);
                PresentacionMensajeFacturasGeneradas();
                // && binds tighter than ||. Output runs when printing is on, when e-invoicing is
                // enabled, or when sending mode is below 2 and the company is connected and
                // synchronised.
                if (_ImprimirFacturas || !_ImprimirFacturas && EW_GLOBAL._Empresa._EFactura || _EnviarFacturasSageNetwork < 2 && empresaConectadaSincronizadaSageNetwork())//último parámetro cuando hay envío de facturas a Automatizar cobros y una conexión establecida
                {
                    _Imprimir_Facturas();
                }

                if (!_EjecucionInformeConfigurable)
                {
                    PresentacionAlbaranesNoFacturados();
                }
            }
            else
            {
                _Acabar_Factuven(lcCliente, lcClienteHasta, loFechaDesde, loFechaHasta, 0);
            }

            // The request-number box is unchecked after each run, which clears the number through
            // its handler so it cannot be reused.
            if (_EjecucionInformeConfigurable == false)
            {
                if (diccionarioControlesOpciones.ContainsKey("chSolicitarnumerodef"))
                {
                    ewcheckbox loChSolFra = (ewcheckbox)diccionarioControlesOpciones["chSolicitarnumerodef"];
                    if (loChSolFra.Checked)
                    {
                        loChSolFra.Checked = false;
                    }
                }
            }

            // Albaranes are unlocked only when at least one invoice was generated.
            if (_lisFacturas.Count > 0)
            {
                desbloquearAlbaranes();
            }

            return true;
        }

        /// <summary>
        /// Facturación de albaranes
        /// @[76530](20210621) - Presentación de más de un albarán.
        /// @[87601](20210930) - Nuevo método refactorizado para el cálculo de fechas.
        /// @[88301](20211001) - Cálculo de datos por grupo.
        /// @[90147](20211202) - Contemplar los cálculos de las agrupación en caso de cálculo por documento.
        /// @[91765](20220118) - Adición de las propiedades UtilizarFechaOperacion, FechaOperacion.
        /// @[101213](20220311) - Cálculo proporcional según divisa
        /// @[101313](20220314) - Opción para generar facturas por el número de albarán
        /// @[113575](20221222) - Variable con la clave a utilizar como referencia del diccionario (_data en formato envío SageNetwork) _InformacionAgrupacion
        /// </summary>
        private void FacturacionDocumentosSeleccionados(ref DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {

            // Snapshots every option once before the loop, so all groups use the same settings.
            bool llPresentarprevision = _Opcion_Logico("lPresentarprevision", false);
            bool llContabilizarFactura = _Opcion_Logico("lContabilizarfactur", false);
            int lnFechaDocNum = _Opcion_Entero("nFechadealbaranNum", 0);
            decimal lnImporteMinimo = 0, lnImporteMaximo = 0;
            bool llProsigo = true;
            int lnProgres = 0;
            int lnRegistro = 0;
            // Progress step per group, scaled to reach 99 at the last group. With 4 groups the
            // step is 99/4/100 = 0.2475, so group 1 reports 25 (24.75 rounded) and group 4 reports
            // 99. With no groups the step is 0.
            decimal nDevolverProgres = (_dicAlbAgrup.Count() > 0) ? (99 / Convert.ToDecimal(_dicAlbAgrup.Count())) / 100 : 0;
            bool llVencimientosPorFecha = _Opcion_Logico("lVencimientosporfec", false);
            bool llUtilizarSerieCliente = _Opcion_Logico("lUtilizarseriedelcl", false);
            string lcLetraFactura = string.Empty;

            //Filtrar por importe.
            Filtro_Importe(ref lnImporteMinimo, ref lnImporteMaximo);

            //Solo necesitamos que se genere un mensaje de albaranes que no sean facturados
            CrearDtErrorres();

            // Fixes the order groups are invoiced in, and so their invoice numbers.
            // Last-albarán-date mode sorts by latest date. Otherwise option 0 sorts by first
            // albarán date, 1 by first document in the list, 2 by client code and 3 by client
            // name.
            if (_lFechaUltimoAlbaran)
                _dicAlbAgrup = _dicAlbAgrup.OrderBy(a => a.Value._Fecha).ToDictionary(a => a.Key, a => a.Value);
            else if (lnFechaDocNum == 0) _dicAlbAgrup = _dicAlbAgrup.OrderBy(a => a.Value._FechaPrimerAlbaran).ToDictionary(a => a.Key, a => a.Value);
            else if (lnFechaDocNum == 1) _dicAlbAgrup = _dicAlbAgrup.OrderBy(a => a.Value._Lista.FirstOrDefault()).ToDictionary(a => a.Key, a => a.Value);
            else if (lnFechaDocNum == 2) _dicAlbAgrup = _dicAlbAgrup.OrderBy(a => a.Value._Cliente).ToDictionary(a => a.Key, a => a.Value);
            else if (lnFechaDocNum == 3) _dicAlbAgrup = _dicAlbAgrup.OrderBy(a => a.Value._NombreCliente).ToDictionary(a => a.Key, a => a.Value);

            this._lisObservadores.ForEach(loEle => loEle.OnStart());
            foreach (var ldata in _dicAlbAgrup)
            {
                lnRegistro++;
                lnProgres = Convert.ToInt32(lnRegistro * nDevolverProgres * 100); //Dividir lnProgres(registro actual) respecto el más alto posible
                this._lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));
                lcLetraFactura = string.Empty;
                obveVanFRA loImpFac = new obveVanFRA();
                loImpFac._Validaciones = false;

                //Se habre de tener en cuenta la opción de facturar con la fecha de albarán
                loImpFac._Cabecera._FechaFac = _lFechaUltimoAlbaran ? ldata.Value._Fecha : _dFechaFact;

                // @[87601](20210930) - Utilización de la fecha de operación
                if (_UtilizarFechaOperacion)
                {
                    loImpFac._Cabecera._DiferenteFechaOperacion = true;
                    loImpFac._Cabecera._Fecha = _dFechaDoc;

                    // The operation date is applied only to groups that pass the amount range, or
                    // to all groups when there is no upper limit.
                    if (lnImporteMaximo == 0 || (ldata.Value._TotalFacturar >= lnImporteMinimo && ldata.Value._TotalFacturar <= lnImporteMaximo))
                    {
                        loImpFac.FacturarFechaOperacion(_dFechaDoc);
                    }
                }

                if (_EjecucionInformeConfigurable == false)
                {
                    loImpFac._PresentarPrevisiones = llPresentarprevision;
                }
                loImpFac._ContabilizarFactura = llContabilizarFactura;
                // An upper limit of 0 disables the filter even if a minimum was given. Otherwise
                // the group total must lie within the range, inclusive at both ends. Groups
                // outside it are skipped without an error row.
                if (lnImporteMaximo != 0)
                {
                    if (ldata.Value._TotalFacturar >= lnImporteMinimo && ldata.Value._TotalFacturar <= lnImporteMaximo)
                    {
                        llProsigo = true;
                    }
                    else
                    {
                        llProsigo = false;
                    }
                }
                else
                {
                    llProsigo = true;
                }
                // The client's own series is tried first when that option is on. When it yields
                // nothing, the run's series letter is used.
                if (llUtilizarSerieCliente)
                {
                    lcLetraFactura = _SerieCliente(ldata.Value._Cliente, ldata.Value._LetDefVenCli, ldata.Value._LetDefRectCli);
                }
                if (string.IsNullOrWhiteSpace(lcLetraFactura))
                {
                    lcLetraFactura = _cLetraFactura;
                }

                loImpFac._EjecucionInformeConfigurable = _EjecucionInformeConfigurable;

                // The requested number (usually empty) and the group's latest exchange rate are
                // passed to every invoice.
                if (llProsigo && loImpFac._Facturar(ldata.Value._Lista, _cNumeroFactura, lcLetraFactura, llVencimientosPorFecha, ldata.Value._Cambio))
                {
                    _lisFacturas.Add(loImpFac);
                }
                else
                {
                    // Failures without an invoice number are logged against the group's albaranes.
                    // Those with a number are logged against the invoice. Failures without a
                    // message are not logged.
                    if (!string.IsNullOrWhiteSpace(loImpFac._Mensaje_Error))
                    {
                        if (string.IsNullOrWhiteSpace(loImpFac._Numero))
                        {
                            AnadirError(ldata, loImpFac._Mensaje_Error);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(loImpFac._Numero))
                            {
                                _AnadirError(loImpFac);
                            }
                        }
                    }
                }
                loImpFac = null;
            }
            this._lisObservadores.ForEach(loEle => loEle.OnCompleted());
        }

        /// <summary>
        /// @[87601](20210930) - Propiedad para controlar si se ha de utilizar la fecha de operación o la fecha del albarán
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected bool _UtilizarFechaOperacion
        {
            // True when the user chose a separate operation date, which is the opposite of the
            // stored flag.
            get { return !_ValorDefecto._FechaOperacion; }
        }

        /// <summary>
        /// @[109571](20230222) - Actualización de datos de portes
        /// </summary>
        /// <param name="tdtAgrupado"></param>
        /// <param name="tdtDetalle"></param>
        private void RevisarInformacionPortes(DataTable tdtAgrupado, ref DataTable tdtDetalle)
        {
            string lcIvaPortes = string.Empty;
            string lcCliente = string.Empty;
            string lcIvaIncPortes = string.Empty;
            string lcPPronto = string.Empty;
            // For each client in the grouped table, the first detail row with a VAT code for
            // portes supplies iva_portes, ivaincportes and p_pronto. These are copied to that
            // client's selected rows that lack the code, so all its albaranes can share one
            // grouping key.
            foreach (DataRow ldrAgrupado in tdtAgrupado.Rows)
            {
                lcCliente = ldrAgrupado["cliente"].ToString().Trim();
                var loIvaPortes = tdtDetalle.AsEnumerable().Where(y => y.Field<string>("cliente") == lcCliente && !(String.IsNullOrWhiteSpace(y.Field<string>("iva_portes"))));
                if (loIvaPortes != null && loIvaPortes.Count() > 0)
                {
                    lcIvaPortes = loIvaPortes.First()["iva_portes"].ToString();
                    lcIvaIncPortes = Convert.ToString(loIvaPortes.First()["ivaincportes"]);
                    lcPPronto = Convert.ToString(loIvaPortes.First()["p_pronto"]);
                    tdtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") && y.Field<string>("cliente") == lcCliente && String.IsNullOrWhiteSpace(y.Field<string>("iva_portes"))).ToList().ForEach(lin =>
                    {
                        lin["ivaincportes"] = lcIvaIncPortes;
                        return;
                    });
                    tdtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") && y.Field<string>("cliente") == lcCliente && String.IsNullOrWhiteSpace(y.Field<string>("iva_portes"))).ToList().ForEach(lin =>
                    {
                        lin["p_pronto"] = lcPPronto;
                        return;
                    });
                    // iva_portes is written last because the two earlier passes select rows by a
                    // blank iva_portes. Filling it first would leave ivaincportes and p_pronto
                    // unchanged.
                    tdtDetalle.AsEnumerable().Where(y => y.Field<bool>("sel") && y.Field<string>("cliente") == lcCliente && String.IsNullOrWhiteSpace(y.Field<string>("iva_portes"))).ToList().ForEach(lin =>
                    {
                        lin["iva_portes"] = lcIvaPortes;
                        return;
                    });
                }
            }
        }

        /// <summary>
        /// Vuelve a obtener los albaranes pendientes y su agrupación por cliente.
        /// </summary>
        /// <param name="tdtClientes"></param>
        /// <param name="tdtDocumentos"></param>
        public override void _ActualizarDatosAlbaranes(ref DataTable tdtClientes, ref DataTable tdtDocumentos)
        {
            // @[90147](20211202) - En este caso consideramos el arbol sin cálculos
            FactAlbaranesPendientesDetalle FactAlbaranesPendientesDetalle = new FactAlbaranesPendientesDetalle();
            // Uses the same filters, options and currency settings as _Process, so the refreshed
            // lists match what would be invoiced.
            FactAlbaranesPendientesDetalle._Filtros = this._Filtros;
            FactAlbaranesPendientesDetalle._Opciones = this._Opciones;
            FactAlbaranesPendientesDetalle._DivisaConfig = this._DivisaConfig;

            //Transferimos la consulta.
            tdtDocumentos = FactAlbaranesPendientesDetalle._DataTable().Copy();
            FactAlbaranesPendientesDetalle = null;

            //Validamos los albaranes disponibles para facturar.
            _ValidacionDocumentosClientes(ref tdtDocumentos, false);

            //Agrupamos basándonos en los albaranes disponibles en función de cliente y divisa.
            FactAlbaranesPendientesAgrupado loFactAlbaranesPendientesAgrupado = new FactAlbaranesPendientesAgrupado();
            // Groups albaranes by client and currency from the rows that remain after validation,
            // then fills missing portes data as _Process does before billing.
            tdtClientes = loFactAlbaranesPendientesAgrupado._Agrupar(tdtDocumentos).Copy();
            loFactAlbaranesPendientesAgrupado = null;

            // Revisamos datos portes previo a rellenar iva_portes y p_pronto
            RevisarInformacionPortes(tdtClientes, ref tdtDocumentos);
        }
    }
}
