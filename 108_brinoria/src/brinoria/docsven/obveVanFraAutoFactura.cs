/*
 * Builds a sales self-invoice from a posted purchase invoice and keeps its content as JSON text
 * rather than as ordinary sales header and line rows. _New validates the purchase document, takes
 * a free number in the self-invoice series, copies the purchase invoice's delivery-note lines and
 * freight rows, reshapes them to the sales layouts and serializes them together with a filled
 * DatosAdicionalesFactura. _Save then hands those strings to IDocsAutoFacturaDA in one call, and
 * it fails unless _New ran first on the same instance. Loading goes the other way: CargarValores
 * fills the fields from a stored row, and the _AlbaranesFactura and _PortesFactura overrides
 * rebuild their DataTables from the JSON for the inherited sales-invoice code. The header-write,
 * line-write and delete overrides write nothing or report failure.
 */
using Newtonsoft.Json;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docsven.DataAccess;
using brinoria.functions;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace brinoria.docsven
{
    /// <summary>
    /// Inherits the sales-invoice document obveVanFRA and overrides the parts that read or write
    /// content, so the lines and freight come from the stored JSON fields while the inherited
    /// members keep working on the rebuilt tables.
    /// </summary>
    public class obveVanFraAutoFactura : obveVanFRA
    {
        // Para obtener datos.
        private IDocsAutoFacturaDA _dataAccess;

        /// <summary>
        /// The purchase invoice the self-invoice is generated from. It is assigned only in _New;
        /// _Save and adaptarDataTableAlbaranesFactura read it, so both depend on _New having run on
        /// this instance.
        /// </summary>
        private docscompra.ewDocCompraFACTURA _oDocCompraFactura;

        // Variables de full para trabajar con ellas en cualquier método de la clase.
        private string _lcGuidID = string.Empty;
        /// <summary>
        /// These strings mirror columns of the stored self-invoice row: CargarValores fills them
        /// from that row, _New fills the ones it generates, and _DescargarDatos resets each one to
        /// its initial value.
        /// </summary>
        private string _lcCliente = string.Empty;
        private string _lcProveedor = string.Empty;
        private string _lcFacturaCom = string.Empty;
        private string _lcFacturaVentaAutoFactura = string.Empty;
        /// <summary>
        /// Serialized DataTable of the sales-layout delivery-note lines. _AlbaranesFactura
        /// deserializes it, and an empty value there means no stored row has been read yet.
        /// </summary>
        private string _lcDetalleJson = string.Empty;
        private string _lcDatosAdicionalesJson = string.Empty;
        /// <summary>
        /// Stays empty when the purchase invoice has no freight rows; _PortesFactura then returns
        /// an empty table.
        /// </summary>
        private string _lcPortesJson = string.Empty;
        /// <summary>
        /// guid_id of the source purchase invoice, read in _New through
        /// _GetDatosFacturaCompraOrigen; _New fails when that lookup returns no row.
        /// </summary>
        private string _lcIdFcFactu = string.Empty;

        /// <summary>
        /// Company code read from the global wc_empresa by every constructor. Numbering, the
        /// additional data and the data-access save use it, while the recargo and retention
        /// lookups, the load by GUID and the freight lookup in _New use the inherited _lcEmpresa
        /// instead.
        /// </summary>
        protected internal string _lcEmpresaActiva;
        /// <summary>
        /// Both hold the values datosAdicRellenar writes into the additional data (empty strings
        /// there) or the ones CargarValores reads back, and _Save passes them to the data access
        /// unchanged.
        /// </summary>
        private string _lcSiiframod = string.Empty;
        private string _lcSiinumder = string.Empty;
        /// <summary>
        /// Set to 0 by datosAdicRellenar and passed to _CrearActualizarRegistroAutoFactura as
        /// input; the out value that call returns goes to a separate local, not here.
        /// </summary>
        private int _lnOperacion;
        /// <summary>
        /// Both totals are filled only by CargarValores from totaldoc and totaldiv; nothing in this
        /// class computes them.
        /// </summary>
        private decimal _lnTotalDoc;
        private decimal _lnTotalDiv;
        /// <summary>
        /// Starts as the date on which the object was built; CargarValores overwrites it with
        /// fechaoper, and _DescargarDatos resets it to the date at that moment.
        /// </summary>
        private DateTime _ldtFechaOper = DateTime.Today.Date;

        /// <summary>
        /// Resolves the data access through the DependencyInjector singleton and reads the active
        /// company; no form is linked.
        /// </summary>
        public obveVanFraAutoFactura()
        {
            _dataAccess = DependencyInjector.Instance.Retrieve<IDocsAutoFacturaDA>();
            _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        /// <summary>
        /// Links the owning form object and records frmDocVentaFraAutoFactura as the form type,
        /// then resolves the data access the same way the parameterless constructor does.
        /// </summary>
        public obveVanFraAutoFactura(object toForm)
        {
            _oForm = toForm;
            _FormDocumentoBaseType = typeof(Forms.frmDocVentaFraAutoFactura);

            _dataAccess = DependencyInjector.Instance.Retrieve<IDocsAutoFacturaDA>();
            _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        /// <summary>
        /// Uses the supplied IDocsAutoFacturaDA instead of resolving one, so the data access can be
        /// replaced without the DependencyInjector; no form is linked.
        /// </summary>
        public obveVanFraAutoFactura(IDocsAutoFacturaDA _oIDocsAutoFacturaDA)
        {
            _dataAccess = _oIDocsAutoFacturaDA;
            _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        /// <summary>
        /// Combines the form link of the second constructor with a data access supplied by the
        /// caller.
        /// </summary>
        public obveVanFraAutoFactura(object toForm, IDocsAutoFacturaDA _oIDocsAutoFacturaDA)
        {
            _oForm = toForm;
            _FormDocumentoBaseType = typeof(Forms.frmDocVentaFraAutoFactura);
            
            _dataAccess = _oIDocsAutoFacturaDA;
            _lcEmpresaActiva = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        /// <summary>
        /// Read-only views of the fields above; their values change only through CargarValores,
        /// _New, datosAdicRellenar, _Save or _DescargarDatos.
        /// </summary>
        public string _GuidId { get { return _lcGuidID; } }
        public string _Cliente { get { return _lcCliente; } }
        public string _Proveedor { get { return _lcProveedor; } }
        public string _FacturaCom { get { return _lcFacturaCom; } }
        public string _FacturaVentaAutoFactura { get { return _lcFacturaVentaAutoFactura; } }
        public string _DetalleJson { get { return _lcDetalleJson; } }
        /// <summary>
        /// Returns the serialized additional data exactly as _New built it or as CargarValores read
        /// it from datosadici.
        /// </summary>
        public string _DatosAdicionalesFacturaJSON
        {
            get { return this._lcDatosAdicionalesJson; }
        }
        public string _PortesJson { get { return _lcPortesJson; } }
        public string _IdFcFactu { get { return _lcIdFcFactu; } }
        public string _Siiframod
        {
            get
            {
                return _lcSiiframod;
            }
        }
        public string _Siinumder
        {
            get
            {
                return _lcSiinumder;
            }
        }
        public int _Operacion
        {
            get
            {
                return _lnOperacion;
            }
        }
        public decimal _TotalDoc
        {
            get { return _lnTotalDoc; }
        }
        public decimal _TotalDiv
        {
            get { return _lnTotalDiv; }
        }

        public DateTime _FechaOper
        {
            get { return _ldtFechaOper; }
        }

        /// <summary>
        /// Always FacturaVenta, so code that branches on the document type handles this document as
        /// a sales invoice.
        /// </summary>
        public override eTipoDocumento _TipoDocumento
        {
            get
            {
                return eTipoDocumento.FacturaVenta;
            }
        }

        /// <summary>
        /// Built lazily: the first read creates a DatosAdicionalesAutoFactura and loads it from
        /// this document, and later reads return the same object until the four-argument _Load sets
        /// the backing field to null, which makes the next read rebuild it from the newly loaded
        /// data.
        /// </summary>
        public override IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get
            {
                if (_oDatosAdicionalesFactura == null)
                {
                    _oDatosAdicionalesFactura = new DatosAdicionalesAutoFactura();
                    _oDatosAdicionalesFactura._Load(this);
                }
                return _oDatosAdicionalesFactura;
            }
        }

        /// <summary>
        /// Returns true for every self-invoice, whatever has been loaded.
        /// </summary>
        protected internal override bool _ConsultarSoloLectura()
        {
            return true;
        }

        public override bool _Load()
        {
            return base._Load();
        }

        /// <summary>
        /// Returns success without writing anything; the stored row is written only by _Save
        /// through the data access.
        /// </summary>
        protected internal override bool _Save_Capsalera()    // Grabar cabecera del Documento. 
        {
            return true;
        }

        /// <summary>
        /// Writes nothing; the lines exist only inside _lcDetalleJson.
        /// </summary>
        protected internal override void _Save_Linea(int tnLineaAnterior, int tnLinAct)  // Grabar linea del Documento.
        {
        }

        /// <summary>
        /// Derives the customer tax flags from the source purchase invoice's tax settlement rather
        /// than from a customer record. The lookups use _lcEmpresa, _Proveedor and _FacturaCom,
        /// which CargarValores fills, so the flags reflect a purchase invoice only after a stored
        /// row has been read.
        /// </summary>
        protected override Dictionary<string, object> _InformacionCliente()
        {
            Dictionary<string, object> loInfCliente = new Dictionary<string, object>();

            //Buscar el recargo en Liquidación de impuestos compras de la factura de compra origen.
            DataTable ldtRecargo = _dataAccess._GetRecargoFacturaCompra(_lcEmpresa, _Proveedor, _FacturaCom);
            // Only the first row is read: a recargo of 0.00 gives false and 1.40 gives true. With
            // no row the flag is false.
            if (ldtRecargo.Rows.Count > 0)
            {
                loInfCliente.Add("_Recargo", Convert.ToDecimal(ldtRecargo.Rows[0]["recargo"]) != decimal.Zero);
            }
            else
            {
                loInfCliente.Add("_Recargo", false);
            }
            FUNCTIONS._DisposeDatatable(ldtRecargo);

            //Buscar retención fiscal en Liquidación de impuestos compras de la factura de compra origen.
            DataTable ldtRetFiscal = _dataAccess._GetRetencionFacturaCompra(_lcEmpresa, _Proveedor, _FacturaCom);
            // Same rule for retention: a non-zero retencion in the first row means true, and no
            // row means false.
            if (ldtRetFiscal.Rows.Count > 0)
            {
                loInfCliente.Add("_RetencionFiscal", Convert.ToDecimal(ldtRetFiscal.Rows[0]["retencion"]) != decimal.Zero);
            }
            else
            {
                loInfCliente.Add("_RetencionFiscal", false);
            }
            FUNCTIONS._DisposeDatatable(ldtRetFiscal);

            // Non-fiscal retention is not read from any source and is always false.
            loInfCliente.Add("_RetencionNoFiscal", false);

            return loInfCliente;
        }

        /// <summary>
        /// Rebuilds the line table from _lcDetalleJson rather than from delivery notes, so printing
        /// shows the lines exactly as they were serialized when the self-invoice was generated.
        /// tcEmpresa and tcFactura are used only to fetch the stored row when no detail has been
        /// read yet.
        /// </summary>
        protected override DataTable _AlbaranesFactura(string tcEmpresa, string tcFactura, string tcAny, bool tlAgrupado = false, string tcEjercicio = "GESTION", bool tlLeftJoin = false)
        {
            // En auto factura, _Load crea el dt _dtLoadAlbaran leyendo los albaranes de venta de la factura origen (factura compra)
            // y trae todos los campos de la tabla albaran. Eso es correcto si se pretende editar la auto factura.
            // Si lo que se quiere es imprimir la factura, podemos leer el campo detalle de la tabla DocsAutofactura y con 
            // esos registros invocar el Report. Los datos de esta tabla se obtienen a partir de _dtLoadAlbaran, por lo que aun siendo lo mismo,
            // se garantiza que los datos son los que se visualizaron en el campo detalle de la tabla DocsAutofactura en el momento de su generación. 

            DataTable ldtAlbaranesImprimirFra = new DataTable();
            // Set only when the stored row is fetched in the next block. When the detail was
            // already read, for example through _Load by GUID, the value stays false and every row
            // gets impreso = false.
            bool lbValorImpreso = false;

            // Si se ha llegado aquí cargando por el frmLoadingArchivo, aun no se ha leido el campo detalle.
            if (String.IsNullOrWhiteSpace(_lcDetalleJson))
            {
                // Looks the row up by self-invoice number; CargarValores then fills every field,
                // including _lcDetalleJson, from the first row.
                DataTable ldtAutoFactura = _dataAccess._GetAutoFacturaPorNumeroAutofactura(tcEmpresa, tcFactura);
                if (ldtAutoFactura.Rows.Count > 0)
                {
                    this.CargarValores(ldtAutoFactura.Rows[0]);
                    lbValorImpreso = Convert.ToBoolean(ldtAutoFactura.Rows[0]["impreso"]);
                }
                FUNCTIONS._DisposeDatatable(ref ldtAutoFactura);
            }

            // Checked again because the lookup may have found no row, or a row with an empty
            // detalle; both cases return an empty table with the error message set.
            if (String.IsNullOrWhiteSpace(_lcDetalleJson))
            {
                _Mensaje_Error = "No existe la autofactura";
                return ldtAlbaranesImprimirFra;
            }

            // Json.NET rebuilds the table from the serialized rows; a JSON null literal yields
            // null, which the next check handles.
            ldtAlbaranesImprimirFra = JsonConvert.DeserializeObject<DataTable>(_lcDetalleJson);

            if (ldtAlbaranesImprimirFra == null)
            {
                _Mensaje_Error = "No existe la autofactura";
                return ldtAlbaranesImprimirFra;
            }

            // Overwrites the printed flag on every line with the stored row's impreso value, then
            // calls AcceptChanges so the edits do not count as pending row changes.
            ldtAlbaranesImprimirFra.AsEnumerable().ToList().ForEach(row => row["impreso"] = lbValorImpreso);
            ldtAlbaranesImprimirFra.AcceptChanges();

            return ldtAlbaranesImprimirFra;
        }

        /// <summary>
        /// Puts each line with a non-blank tax code into exactly one of two groups, exempt-or-IPSI
        /// or any other type, because the two conditions are complements. Returns true only when
        /// the first group has at least one line and the second has none: codes [exempt, IPSI] give
        /// true, [exempt, other] give false, and all-blank codes give false. The out list holds
        /// every non-blank code in line order, duplicates included.
        /// </summary>
        private bool soloTiposIVAoIPSI(docscompra.ewDocCompraFACTURA toDocFactura, out List<string> tlstTiposIva)
        {
            tlstTiposIva = new List<string>();
            int lnConteoTipoIvaORecargo = 0;
            int lnConteoOtrosTipoIva = 0;

            // A single TipoIVA instance serves all lines; its _Codigo is reassigned before
            // _IVA_Exento and _Tipo are read for each line.
            articulo.TipoIVA oTipoIVA = new articulo.TipoIVA();
            foreach (docscompra.ewDocCompraLinFACTURA loDetalle in toDocFactura._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(loDetalle._TipoIva))
                {
                    oTipoIVA._Codigo = loDetalle._TipoIva;
                    if (oTipoIVA._IVA_Exento ||
                        oTipoIVA._Tipo == articulo.TipoIVA.TipoImpuesto.IPSI)
                    {
                        tlstTiposIva.Add(oTipoIVA._Codigo);
                        lnConteoTipoIvaORecargo++;
                    }

                    if (!oTipoIVA._IVA_Exento &&
                        oTipoIVA._Tipo != articulo.TipoIVA.TipoImpuesto.IPSI)
                    {
                        tlstTiposIva.Add(oTipoIVA._Codigo);
                        lnConteoOtrosTipoIva++;
                    }
                }
            }

            return (lnConteoTipoIvaORecargo > 0 && lnConteoOtrosTipoIva == 0);
        }

        /// <summary>
        /// Same grouping with IGIC against everything else: true only when at least one line is
        /// IGIC and no non-blank line has any other type. The out list again holds every non-blank
        /// code.
        /// </summary>
        private bool soloTiposIGIC(docscompra.ewDocCompraFACTURA toDocFactura, out List<string> tlstTiposIva)
        {
            tlstTiposIva = new List<string>();
            int lnConteoIGIC = 0;
            int lnConteoOtrosTipoIva = 0;

            articulo.TipoIVA oTipoIVA = new articulo.TipoIVA();
            foreach (docscompra.ewDocCompraLinFACTURA loDetalle in toDocFactura._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(loDetalle._TipoIva))
                {
                    oTipoIVA._Codigo = loDetalle._TipoIva;
                    if (oTipoIVA._Tipo == articulo.TipoIVA.TipoImpuesto.IGIC)
                    {
                        tlstTiposIva.Add(oTipoIVA._Codigo);
                        lnConteoIGIC++;
                    }

                    if (oTipoIVA._Tipo != articulo.TipoIVA.TipoImpuesto.IGIC)
                    {
                        tlstTiposIva.Add(oTipoIVA._Codigo);
                        lnConteoOtrosTipoIva++;
                    }
                }
            }
            return (lnConteoIGIC > 0 && lnConteoOtrosTipoIva == 0);
        }

        /// <summary>
        /// Yields 1 or 0. It returns 0 at once unless soloTiposIVAoIPSI finds every coded line
        /// exempt or IPSI. Otherwise it returns 1 when any of those codes is in
        /// _OperacionesExentasSinDerechoDeduccion or, failing that, in
        /// _OtrasOperacionesExentasConDerechoDeduccion. Example: codes [E1, E2] with only E2 in the
        /// second list give 1 through the second loop; [E1] in neither list gives 0.
        /// </summary>
        private int causaExenta(docscompra.ewDocCompraFACTURA toDocFactura)
        {
            int lnCausaExencion = 0;
            List<string> oTiposIvaLinDoc = new List<string>();
            if (soloTiposIVAoIPSI(toDocFactura, out oTiposIvaLinDoc) == false)
            {
                return 0;
            }

            IEnumerable<string> loOperacionesExentasSinDerechoDeduccion = new CallaBex.S50.Modelos.Clases.ConfigModelo390()._OperacionesExentasSinDerechoDeduccion;
            foreach (var lcCodigoTipoIva in oTiposIvaLinDoc)
            {
                if (loOperacionesExentasSinDerechoDeduccion.Contains(lcCodigoTipoIva))
                {
                    lnCausaExencion = 1;
                    break;
                }
            }
            // A match in the first list ends the method here, so the second list is built only
            // when nothing matched.
            if (lnCausaExencion == 1)
            {
                return lnCausaExencion;
            }

            IEnumerable<string> loOtrasOperacionesExentasConDerechoDeduccion = new CallaBex.S50.Modelos.Clases.ConfigModelo303()._OtrasOperacionesExentasConDerechoDeduccion;
            foreach (var lcCodigoTipoIva in oTiposIvaLinDoc)
            {
                if (loOtrasOperacionesExentasConDerechoDeduccion.Contains(lcCodigoTipoIva))
                {
                    lnCausaExencion = 1;
                    break;
                }
            }

            return lnCausaExencion;
        }

        /// <summary>
        /// Returns 1 only when every coded line is IGIC and at least one of those codes is in
        /// _OperacionesExentasSinDerechoDeduccion; unlike causaExenta, no second list is checked.
        /// </summary>
        private int causaExentaCanarias(docscompra.ewDocCompraFACTURA toDocFactura)
        {
            int lnCausaExencionCanarias = 0;
            List<string> oTiposIvaLinDoc = new List<string>();

            if (soloTiposIGIC(toDocFactura, out oTiposIvaLinDoc) == false)
            {
                return 0;
            }

            IEnumerable<string> loOperacionesExentasSinDerechoDeduccion = new CallaBex.S50.Modelos.Clases.ConfigModelo390()._OperacionesExentasSinDerechoDeduccion;
            foreach (var lcCodigoTipoIva in oTiposIvaLinDoc)
            {
                if (loOperacionesExentasSinDerechoDeduccion.Contains(lcCodigoTipoIva))
                {
                    lnCausaExencionCanarias = 1;
                    break;
                }
            }

            return lnCausaExencionCanarias;
        }

        /// <summary>
        /// Fills the additional invoice data for a new self-invoice. Most members are reset to
        /// empty, zero, false or null, and only a few are derived from the purchase invoice. It
        /// also copies _SIINumDER, _SIIFraMod and _Operacion into the class fields so that _Save
        /// sends the same values that went into the serialized data.
        /// </summary>
        private void datosAdicRellenar(DatosAdicionalesFactura toDatosAdic, string tcFactura, docscompra.ewDocCompraFACTURA toDocCompraFactura)
        {
            toDatosAdic._Documento = null;
            toDatosAdic._OrigenDatos = eOrigenDatosAdicionalesFactura.C_FactuVen;
            toDatosAdic._DeletePending = false;
            toDatosAdic._MensajeError = string.Empty;
            toDatosAdic._Usuario = _lcUsuario;
            toDatosAdic._Empresa = _lcEmpresaActiva;
            toDatosAdic._Numero = tcFactura;
            // _Cuenta is the company's configured self-invoice customer, the same code
            // validarFacturaCompraParaAutoFactura requires to be non-blank.
            toDatosAdic._Cuenta = EW_GLOBAL._Empresa._AutoFacturaComprasCliente;
            // 1 when the purchase invoice has any non-subject tax types and 0 otherwise; for
            // example, _NumTiposIvaNoSujetos of 3 gives 1.
            toDatosAdic._SIICausaNoSujeta = toDocCompraFactura._NumTiposIvaNoSujetos > 0 ? 1 : 0;
            toDatosAdic._SIINumDER = string.Empty;
            _lcSiinumder = toDatosAdic._SIINumDER;
            toDatosAdic._SIICuotaAIEM = decimal.Zero;
            toDatosAdic._SIICAC = string.Empty;
            toDatosAdic._SIICuotaCAC = decimal.Zero;
            toDatosAdic._SIIExenCAC = false;
            toDatosAdic._SIIRegSusCAC = false;
            toDatosAdic._SIINumIni = string.Empty;
            toDatosAdic._SIINumFin = string.Empty;

            toDatosAdic._DatosRectificativa._SIITipo = string.Empty;
            toDatosAdic._DatosRectificativa._SIIRectificar = 0;
            toDatosAdic._DatosRectificativa._SIIFactura = string.Empty;
            toDatosAdic._DatosRectificativa._SIIEjercicio = string.Empty;
            toDatosAdic._DatosRectificativa._SIIFechaRecti = null;
            toDatosAdic._DatosRectificativa._SIIFechaOperRecti = null;
            toDatosAdic._DatosRectificativa._SIIBase = decimal.Zero;
            toDatosAdic._DatosRectificativa._SIIIVA = decimal.Zero;
            toDatosAdic._DatosRectificativa._SIIRecargo = decimal.Zero;
            toDatosAdic._DatosRectificativa._SIIMotivo = string.Empty;
            toDatosAdic._DatosRectificativa._FEOriRazCo = string.Empty;
            toDatosAdic._DatosRectificativa._FEOriRazDe = string.Empty;
            toDatosAdic._DatosRectificativa._FEOriTipDe = string.Empty;
            toDatosAdic._DatosRectificativa._FEUltFra = false;

            toDatosAdic._DatosGenerales._SIIFraMod = string.Empty;
            _lcSiiframod = toDatosAdic._DatosGenerales._SIIFraMod;
            toDatosAdic._DatosGenerales._DescFac = toDocCompraFactura._Cabecera._DescFac.Trim();

            // The operation date is the latest date among the purchase invoice's delivery notes,
            // and the invoice date is used when that maximum is null; notes dated the 3rd and the
            // 10th give the 10th. _Save recomputes the date with the same rule.
            var datosAlbCompra = toDocCompraFactura._ListaAlbaranesCompra.Select(x => x._Cabecera._Fecha);
            DateTime? fechaOp = datosAlbCompra.Max();
            if (fechaOp == null)
            {
                fechaOp = toDocCompraFactura._Cabecera._FechaFac;
            }
            toDatosAdic._DatosGenerales._FechaOperacion = fechaOp;

            toDatosAdic._DatosGenerales._Operacion = 0; // Operaciones normales (De momento).
            _lnOperacion = toDatosAdic._DatosGenerales._Operacion;

            // These values are fixed for every self-invoice and do not depend on the purchase
            // invoice.
            toDatosAdic._DatosGenerales._SIITercero = true;
            toDatosAdic._DatosGenerales._TBTercero = 2; 
            toDatosAdic._DatosGenerales._SIIGas = false;
            toDatosAdic._DatosGenerales._SIIF1NoId = false;
            toDatosAdic._DatosGenerales._SIIRECM = false;
            toDatosAdic._DatosGenerales._SIINifSuc = string.Empty;
            toDatosAdic._DatosGenerales._SIIRazSuc = string.Empty;

            toDatosAdic._DatosDevengo._SIIDevengoFraIni = string.Empty;
            toDatosAdic._DatosDevengo._SIIDevengoEjerIni = string.Empty;
            toDatosAdic._DatosDevengo._SIIDevengoFechaIni = null;
            toDatosAdic._DatosDevengo._SIIDevengoFechaOper = null;
            toDatosAdic._DatosDevengo._SIIDevengoBase = decimal.Zero;
            toDatosAdic._DatosDevengo._SIIDevengoTPCIva = decimal.Zero;
            toDatosAdic._DatosDevengo._SIIDevengoCuota = decimal.Zero;
            toDatosAdic._DatosDevengo._SIIDevengoRecargo = decimal.Zero;

            toDatosAdic._DatosArt25._SII25Pago = 0;
            toDatosAdic._DatosArt25._SII25TBien = 0;
            toDatosAdic._DatosArt25._SII25TDoc = 0;
            toDatosAdic._DatosArt25._SII25Prot = "";
            toDatosAdic._DatosArt25._SII25Nota = "";

            // Both exemption causes come from the purchase lines' tax codes through the helpers
            // above, and each is 0 or 1.
            toDatosAdic._DatosExenta._SIICausaExencion = causaExenta(toDocCompraFactura);
            toDatosAdic._DatosExenta._SIICausaExencionCanarias = causaExentaCanarias(toDocCompraFactura);
            toDatosAdic._DatosExenta._SIIExenta = string.Empty;
            toDatosAdic._DatosExenta._SIIDesgloseExenciones = null;

            toDatosAdic._DatosReferenciasCatastrales = null;

            toDatosAdic._DatosDOI._SIIDOIOpe = 0;
            toDatosAdic._DatosDOI._SIIDOIDec = 0;
            toDatosAdic._DatosDOI._SIIDOIPla = 0;
            toDatosAdic._DatosDOI._SIIDOIDes = string.Empty;
            toDatosAdic._DatosDOI._SIIDOIDoc = string.Empty;
        }

        /// <summary>
        /// Conforms a purchase-invoice line table to the column layout of a sales invoice's line
        /// table, taken from a blank obveVanFRA. Columns missing from the layout are dropped,
        /// layout columns missing from the table are added with the layout column's DefaultValue in
        /// every row, and the result is put in layout order. Example: stored columns [a, b, x]
        /// against layout [b, a, c] end as [b, a, c], with x gone, c holding its default and
        /// tlstColumnasNuevas = [c].
        /// </summary>
        private void revisarColumnasDtAlbaranesFactura(ref DataTable tdtDetalleFacturaCompra, out List<string> tlstColumnasNuevas)
        {
            tlstColumnasNuevas = new List<string>();

            // Se crea el esquema de datos (estructura) de las líneas de albarán de la factura.
            // Cuando se instancia sin parametro se crea el esquema, conteniendo columns[], pero no lee datos.
            DataTable ldtEsquemaAlbaraneFra = new DataTable();
            // The blank obveVanFRA is created only to read the column layout; any rows it returns
            // are cleared, and the using block disposes the instance.
            using (var loFraDoc = new obveVanFRA())
            {
                ldtEsquemaAlbaraneFra = loFraDoc._Albaranes_Factura(false);
                if (ldtEsquemaAlbaraneFra != null && ldtEsquemaAlbaraneFra.Rows.Count > 0)
                {
                    ldtEsquemaAlbaraneFra.Clear();
                }
            }

            // 1º) Se eliminan las columnas que habían cambiado de nombre o descartado.
            List<string> lstColumnsToRemove = new List<string>();
            // Names are gathered first and removed afterwards, because removing columns inside the
            // index loop would shift the columns still to be visited.
            for (int i = 0; i < tdtDetalleFacturaCompra.Columns.Count; i++)
            {
                string lcColumna = tdtDetalleFacturaCompra.Columns[i].ColumnName.ToString();
                if (false == ldtEsquemaAlbaraneFra.Columns.Contains(lcColumna))
                {
                    lstColumnsToRemove.Add(lcColumna);
                }
            }
            foreach (string lcColumna in lstColumnsToRemove)
            {
                tdtDetalleFacturaCompra.Columns.Remove(lcColumna);
            }
            lstColumnsToRemove.Clear();
            tdtDetalleFacturaCompra.AcceptChanges();

            // 2º) Se detectan las columnas incluidas nuevas (añadidas) en ldtEsquemaAlbaraneFra.
            List<DataColumn> lstNewColumns = new List<DataColumn>();
            for (int i = 0; i < ldtEsquemaAlbaraneFra.Columns.Count; i++)
            {
                string lcColumna = ldtEsquemaAlbaraneFra.Columns[i].ColumnName.ToString();

                if (!tdtDetalleFacturaCompra.Columns.Contains(lcColumna))
                {
                    tlstColumnasNuevas.Add(lcColumna);
                    lstNewColumns.Add(ldtEsquemaAlbaraneFra.Columns[i]);
                }
            }

            // 3º) Si hay columnas nuevas, se agregan a tdtDetalleFacturaCompra.
            foreach (DataColumn columnaNueva in lstNewColumns)
            {
                // Only the name and type are copied. The layout's default is written into the
                // existing rows by the next line, while rows added later start with the new
                // column's own default.
                tdtDetalleFacturaCompra.Columns.Add(columnaNueva.ColumnName, columnaNueva.DataType);

                // Metemos en esas nuevas columnas, el valor default.
                tdtDetalleFacturaCompra.AsEnumerable().ToList().ForEach(r => r[columnaNueva.ColumnName] = columnaNueva.DefaultValue);
            }
            lstNewColumns.Clear();
            tdtDetalleFacturaCompra.AcceptChanges();

            // 4º) Se reordenan las columnas conforme a ldtEsquemaAlbaraneFra
            reordenarColumnasDataTable(ldtEsquemaAlbaraneFra, tdtDetalleFacturaCompra);

            FUNCTIONS._DisposeDatatable(ref ldtEsquemaAlbaraneFra);
        }

        /// <summary>
        /// Applies the same four steps as revisarColumnasDtAlbaranesFactura to the freight rows,
        /// checking them against the layout returned by a blank obveVanFRA's _PortesFactura with
        /// empty company and invoice arguments.
        /// </summary>
        private void revisarColumnasDtPortesFactura(ref DataTable tdtPortesFacturaCompra, out List<string> tlstColumnasNuevas)
        {
            tlstColumnasNuevas = new List<string>();

            // Se crea el esquema de datos (estructura) de la tabla de portes de factura.
            // Cuando se instancia sin parametro se crea el esquema, conteniendo columns[], pero no lee datos.
            DataTable ldtEsquemaPorteFra = new DataTable();
            using (var loFraDoc = new obveVanFRA())
            {
                ldtEsquemaPorteFra = loFraDoc._PortesFactura("gestion", String.Empty, String.Empty, null);
                if (ldtEsquemaPorteFra != null && ldtEsquemaPorteFra.Rows.Count > 0)
                {
                    ldtEsquemaPorteFra.Clear();
                }
            }

            // 1º) Se eliminan las columnas que habían cambiado de nombre o descartado.
            List<string> lstColumnsToRemove = new List<string>();
            for (int i = 0; i < tdtPortesFacturaCompra.Columns.Count; i++)
            {
                string lcColumna = tdtPortesFacturaCompra.Columns[i].ColumnName.ToString();
                if (false == ldtEsquemaPorteFra.Columns.Contains(lcColumna))
                {
                    lstColumnsToRemove.Add(lcColumna);
                }
            }
            foreach (string lcColumna in lstColumnsToRemove)
            {
                tdtPortesFacturaCompra.Columns.Remove(lcColumna);
            }
            lstColumnsToRemove.Clear();
            tdtPortesFacturaCompra.AcceptChanges();

            // 2º) Se detectan las columnas incluidas nuevas (añadidas) en ldtEsquemaPorteFra.
            List<DataColumn> lstNewColumns = new List<DataColumn>();
            for (int i = 0; i < ldtEsquemaPorteFra.Columns.Count; i++)
            {
                string lcColumna = ldtEsquemaPorteFra.Columns[i].ColumnName.ToString();
                if (!tdtPortesFacturaCompra.Columns.Contains(lcColumna))
                {
                    tlstColumnasNuevas.Add(lcColumna);
                    lstNewColumns.Add(ldtEsquemaPorteFra.Columns[i]);
                }
            }

            // 3º) Si hay columnas nuevas, se agregan a tdtPortesFacturaCompra.
            foreach (DataColumn columnaNueva in lstNewColumns)
            {
                tdtPortesFacturaCompra.Columns.Add(columnaNueva.ColumnName, columnaNueva.DataType);

                // Metemos en esas nuevas columnas, el valor default.
                tdtPortesFacturaCompra.AsEnumerable().ToList().ForEach(r => r[columnaNueva.ColumnName] = columnaNueva.DefaultValue);
            }
            lstNewColumns.Clear();
            tdtPortesFacturaCompra.AcceptChanges();

            // 4º) Se reordenan las columnas conforme a ldtEsquemaPorteFra
            reordenarColumnasDataTable(ldtEsquemaPorteFra, tdtPortesFacturaCompra);

            FUNCTIONS._DisposeDatatable(ref ldtEsquemaPorteFra);
        }

        /// <summary>
        /// Walks the source columns in order and moves each one the destination also has to the
        /// next position, counting from 0; destination columns absent from the source end up after
        /// them. Example: source [a, b, c] and destination [c, z, a] give [a, c, z].
        /// </summary>
        private void reordenarColumnasDataTable(DataTable dtOrigen, DataTable dtDestino)
        {
            int position = 0;
            foreach (DataColumn column in dtOrigen.Columns)
            {
                if (dtDestino.Columns.Contains(column.ColumnName))
                {
                    dtDestino.Columns[column.ColumnName].SetOrdinal(position);
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one stored self-invoice row into the fields, and a null row leaves everything
        /// unchanged. String columns holding DBNull become empty strings through Convert.ToString,
        /// while DBNull in operacion, totaldoc, totaldiv or fechaoper makes the conversion throw.
        /// Only guid_id and idfcfactu are trimmed, so factura keeps the padding _New built into it.
        /// </summary>
        [ExcludeFromCodeCoverage]   // Se prueba la obtención del registro en _Load de prueba
        private void CargarValores(DataRow tdRow)
        {
            if (tdRow == null)
            {
                return;
            }

            _lcDetalleJson = Convert.ToString(tdRow["detalle"]);
            _lcDatosAdicionalesJson = Convert.ToString(tdRow["datosadici"]);
            _lcPortesJson = Convert.ToString(tdRow["portes"]);
            _lcFacturaCom = Convert.ToString(tdRow["facturacom"]);
            _lcProveedor = Convert.ToString(tdRow["proveedor"]);
            _lcCliente = Convert.ToString(tdRow["cliente"]);
            _lcFacturaVentaAutoFactura = Convert.ToString(tdRow["factura"]);
            _lcGuidID = Convert.ToString(tdRow["guid_id"]).Trim();
            _lcIdFcFactu = Convert.ToString(tdRow["idfcfactu"]).Trim();
            _lcSiiframod = Convert.ToString(tdRow["siiframod"]);
            _lcSiinumder = Convert.ToString(tdRow["siinumder"]);
            _lnOperacion = Convert.ToInt32(tdRow["operacion"]);
            _lnTotalDoc = Convert.ToDecimal(tdRow["totaldoc"]);
            _lnTotalDiv = Convert.ToDecimal(tdRow["totaldiv"]);
            _ldtFechaOper = Convert.ToDateTime(tdRow["fechaoper"]);
        }

        /// <summary>
        /// Takes a number from CONTABILIDAD._Suma_Numero_Factura_Venta and asks for another while
        /// that number already belongs to a stored self-invoice, up to 100 attempts. Each candidate
        /// is checked as the series plus the number left-padded to 8 characters, the format _New
        /// stores: series AF and number 57 give AF, six spaces and 57. A blank number fails at
        /// once, and 100 collisions in a row fail with a message. On success tcFactura holds only
        /// the number part.
        /// </summary>
        private bool obtenerNuevoNumeroAutofactura(string tcEmpresa, string tcSerieAutoFactura, int tnTipoFactura, out string tcFactura)
        {
            tcFactura = string.Empty;
            bool lbResul = true;

            // Por robustez para evitar un bucle infinito.
            int lnNumeroRepeticiones = 0;

            do // Sumar_Numero_Factura_Venta afecta al contador de factura __*__Contador_Borrador de la tabla factucfg.
            {
                // The global flag is raised only for the counter call and lowered right after it.
                EW_GLOBAL.ValorEnClave_VarGlob("wl_noutilizarcontadorborrador", true);
                tcFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(tcEmpresa, tcSerieAutoFactura, tnTipoFactura);
                EW_GLOBAL.ValorEnClave_VarGlob("wl_noutilizarcontadorborrador", false);
                if (string.IsNullOrWhiteSpace(tcFactura))
                {
                    _Mensaje_Error = "Salida errónea al intentar obtener nuevo nº de factura para serie='" + tcSerieAutoFactura + "'.";
                    return false;
                }

                // Comprobamos si el número obtenido del contador de borrador existe en la tabla de docs
                DataTable ldtAutoFactura = _dataAccess._GetAutoFacturaPorNumeroAutofactura(
                                                                                                        _lcEmpresaActiva,
                                                                                                        tcSerieAutoFactura +
                                                                                                        tcFactura.Trim().PadLeft(8)
                                                                                                        );
                // No stored self-invoice has this number, so the candidate is free.
                if (ldtAutoFactura.Rows.Count == 0)
                {
                    FUNCTIONS._DisposeDatatable(ldtAutoFactura);
                    break; // Salimos del bucle el número no existe
                }

                // El número existe, incrementamos el contador y registramos el log
                FUNCTIONS._DisposeDatatable(ldtAutoFactura);
                // A taken number counts as one attempt and is logged, and the loop asks the
                // counter for another candidate.
                lnNumeroRepeticiones++;
                DB.Escribir_En_Log_Analisis("Warning: al obtener nuevo de factura para autofactura serie='" + tcSerieAutoFactura +
                                        "' y lnTipoFactura=" + tnTipoFactura.ToString() + ", la factura serie: " + tcSerieAutoFactura +
                                        " y número: " + tcFactura + " ya existe. Se intentará con la siguiente.", DB.Modo_Analisis.Analisis, 0, 0);

            } while (lnNumeroRepeticiones != 100);
            // The count reaches 100 only when no break happened, because the break runs before the
            // increment; this test therefore separates running out of attempts from success.
            if (lnNumeroRepeticiones == 100)
            {
                _Mensaje_Error = "Problema en la obtención del nº de factura a utilizar para generar autofactura en serie de facturas '" + tcSerieAutoFactura + "'.";
                lbResul = false;
            }

            return lbResul;
        }

        /// <summary>
        /// Rewrites each freight row's series, invoice number and customer to those of the
        /// self-invoice, then accepts the changes so the rows read as unchanged.
        /// </summary>
        private void adaptarDataTablePortes(DataTable tdtPortes,
                                                                string tcSerieAutoFactura, string tcClienteAutoFactura, string tcFactura)
        {
            foreach (DataRow ldrFilaPorte in tdtPortes.Rows)
            {
                ldrFilaPorte["letra"] = tcSerieAutoFactura;
                ldrFilaPorte["factura"] = tcFactura;
                ldrFilaPorte["cliente"] = tcClienteAutoFactura;
            }
            tdtPortes.AcceptChanges();
        }

        /// <summary>
        /// Turns purchase-invoice line rows into sales self-invoice rows in place. Customer fields
        /// come from the configured self-invoice customer, header-level fields from
        /// _oDocCompraFactura, and the tax-inclusive amounts are recomputed for each line from its
        /// tax code. Every row gets tipo_doc 3, is marked billable and receives the new series and
        /// number; proveedor, asi and keycopy are blanked.
        /// </summary>
        private void adaptarDataTableAlbaranesFactura(DataTable tdtAlbaranesFactura,
                                                                            string tcSerieAutoFactura, string tcClienteAutoFactura, string tcFactura, docscompra.ewDocCompraFACTURA toFactura)
        {
            string lcTipoIva = string.Empty;
            articulo.TipoIVA loTipoIva = new articulo.TipoIVA();
            decimal ldMultiIvaRecSobrePrecio = 0;

            // The delivery line defaults to the customer's _Env_cli. When _Direccion_Facturacion
            // returns a non-blank cliente entry, its linea value replaces that default, and the
            // result goes to env_cli, env_cli_alb and env_cli_fac of every row.
            cliente.Cliente loClienteAutodirecto = new cliente.Cliente(tcClienteAutoFactura);
            Dictionary<string, object> loRetDatosDireccionFactura = loClienteAutodirecto._Direccion_Facturacion();
            int lnEnvioFacturacion = loClienteAutodirecto._Env_cli;
            if (loRetDatosDireccionFactura.ContainsKey("cliente") &&
                !string.IsNullOrWhiteSpace(Convert.ToString(loRetDatosDireccionFactura["cliente"])))
            {
                lnEnvioFacturacion = Convert.ToInt32(loRetDatosDireccionFactura["linea"]);
            }

            foreach (DataRow ldrFilaAlbaranFra in tdtAlbaranesFactura.Rows)
            {
                // lnMultiIvaRecSobrePrecio es del tiempo pasado cuando la tabla de tipos de iva "huérfana" de recequiv*.
                // Se deja por si de cara al futuro se partiera de doc compra antigua.
                lcTipoIva = ldrFilaAlbaranFra["tipo_iva"].ToString();
                loTipoIva._Codigo = lcTipoIva;
                // Multiplier for the four tax-inclusive columns, built from the line's rate: a
                // rate of 21.00 gives 1.21, so a precio of 10.00 becomes a precioiva of 12.10 and
                // an importe of 50.00 becomes an importeiva of 60.50. Only _IVA enters the
                // multiplier.
                ldMultiIvaRecSobrePrecio = 1 + loTipoIva._IVA / 100;
                ldrFilaAlbaranFra["env_cli"] = lnEnvioFacturacion;
                ldrFilaAlbaranFra["cliente"] = tcClienteAutoFactura;
                ldrFilaAlbaranFra["cliente_alb"] = tcClienteAutoFactura;
                ldrFilaAlbaranFra["iva_inc"] = false;  // Vamos a modificar el precio de la linea sumándole el iva y recargo de equivalencia si existieran, para que aparezca reflejado en la linea.
                // The family is looked up through the data access once for each line.
                ldrFilaAlbaranFra["familia"] = _dataAccess._ObtenerFamiliaArticulo(Convert.ToString(ldrFilaAlbaranFra["articulo"]));
                ldrFilaAlbaranFra["precioiva"] = Convert.ToDecimal(ldrFilaAlbaranFra["precio"]) * ldMultiIvaRecSobrePrecio;
                ldrFilaAlbaranFra["prediviva"] = Convert.ToDecimal(ldrFilaAlbaranFra["preciodiv"]) * ldMultiIvaRecSobrePrecio;
                ldrFilaAlbaranFra["importeiva"] = Convert.ToDecimal(ldrFilaAlbaranFra["importe"]) * ldMultiIvaRecSobrePrecio;
                ldrFilaAlbaranFra["impdiviva"] = Convert.ToDecimal(ldrFilaAlbaranFra["importediv"]) * ldMultiIvaRecSobrePrecio;
                ldrFilaAlbaranFra["lineafacturable"] = true;
                ldrFilaAlbaranFra["facturable"] = true;
                ldrFilaAlbaranFra["tipo_doc"] = 3;
                ldrFilaAlbaranFra["letra"] = tcSerieAutoFactura;
                ldrFilaAlbaranFra["factura"] = tcFactura;
                ldrFilaAlbaranFra["fradirecta"] = false; //Siempre es así, pues se van a mostrar en grid para que pueda quitar líneas que no quiera traspasar a la autofactura.
                ldrFilaAlbaranFra["env_cli_alb"] = lnEnvioFacturacion;
                ldrFilaAlbaranFra["env_cli_fac"] = lnEnvioFacturacion;
                ldrFilaAlbaranFra["ruta"] = loClienteAutodirecto._Ruta;
                ldrFilaAlbaranFra["vendedor"] = loClienteAutodirecto._Vendedor;
                ldrFilaAlbaranFra["proveedor"] = string.Empty;
                // recc, descfac, obra, impdivisa and importecab come from the purchase header, so
                // every row gets the same values.
                ldrFilaAlbaranFra["recc"] = _oDocCompraFactura._Cabecera._Recc;
                ldrFilaAlbaranFra["banc_cli"] = loClienteAutodirecto._BancoPredet_Linia;
                ldrFilaAlbaranFra["recequiv"] = loClienteAutodirecto._Recargo;
                ldrFilaAlbaranFra["descfac"] = _oDocCompraFactura._Cabecera._DescFac;
                ldrFilaAlbaranFra["obra"] = _oDocCompraFactura._Cabecera._Obra;
                // The observations come from the purchase delivery note whose number matches this
                // row's numero and whose supplier is the invoice's supplier; with no match the
                // value is an empty string.
                ldrFilaAlbaranFra["observacio"] = obtenerObsAlbCompra(Convert.ToString(ldrFilaAlbaranFra["numero"]),
                                                                                            _oDocCompraFactura._Cabecera._Proveedor,
                                                                                            _oDocCompraFactura);
                ldrFilaAlbaranFra["impdivisa"] = _oDocCompraFactura._Cabecera._ImpDivisa;
                ldrFilaAlbaranFra["importecab"] = _oDocCompraFactura._Cabecera._Importe;
                ldrFilaAlbaranFra["asi"] = string.Empty;
                // _lcAny is the inherited year field, and hora receives the line's fecha value.
                ldrFilaAlbaranFra["ejercicio"] = _lcAny;
                ldrFilaAlbaranFra["hora"] = ldrFilaAlbaranFra["fecha"];
                ldrFilaAlbaranFra["existecabtpv"] = 1;
                ldrFilaAlbaranFra["existelintpv"] = 1;
                ldrFilaAlbaranFra["keycopy"] = string.Empty;
            }
            tdtAlbaranesFactura.AcceptChanges();

            loTipoIva = null;
            loClienteAutodirecto = null;
        }

        /// <summary>
        /// Takes the first delivery note in the invoice's list that matches both number and
        /// supplier and returns its _Observacio; the result is empty when none matches.
        /// </summary>
        private string obtenerObsAlbCompra(string tcNumeroAlbaranCompra, string tcProveedor, docscompra.ewDocCompraFACTURA toFactura)
        {
            string lcObs = string.Empty;

            docscompra.ewDocCompraALBARAN loAlbFiltrado = toFactura._ListaAlbaranesCompra.Where(alb => alb._Numero == tcNumeroAlbaranCompra &&
                                                                                                                                                     alb._Cabecera._Proveedor == tcProveedor).FirstOrDefault();
            if (loAlbFiltrado != null)
            {
                lcObs = loAlbFiltrado._Cabecera._Observacio;
            }

            return lcObs;
        }

        /// <summary>
        /// Checks, in this order, that the purchase invoice is set and has a self-invoice series,
        /// that the company names a self-invoice customer, that the series is flagged _AutoFacCom,
        /// and that the invoice has a company, a number, a supplier, lines and a value in _Asi. The
        /// first failing check sets _Mensaje_Error and returns false, so only one message is
        /// reported at a time.
        /// </summary>
        private bool validarFacturaCompraParaAutoFactura()
        {
            // Validaciones factura compra
            if (_oDocCompraFactura == null)
            {
                _Mensaje_Error = "No se ha indicado el documento factura de compra a partir del cual se va a generar la autofactura.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_oDocCompraFactura._cSerieAutoFactura))
            {
                _Mensaje_Error = "No se ha indicado la serie de venta para la autofactura que se va a generar.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._AutoFacturaComprasCliente))
            {
                _Mensaje_Error = "No se ha indicado en el mantenimiento de empresa el código de cliente a utilizar para la generación de autofacturas.";
                return false;
            }
            Letras loSerieAF = new Letras { _Codigo = _oDocCompraFactura._cSerieAutoFactura };
            if (loSerieAF._AutoFacCom == false)
            {
                _Mensaje_Error = "El código de serie de venta para la autofactura que se va a generar no está marcada en su ficha como serie de autofactura.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_oDocCompraFactura._Empresa))
            {
                _Mensaje_Error = "El documento factura de compra indicado no tiene declarado código de empresa.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_oDocCompraFactura._Cabecera._Factura))
            {
                _Mensaje_Error = "El documento factura de compra indicado no tiene declarado nº de factura.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_oDocCompraFactura._Cabecera._Proveedor))
            {
                _Mensaje_Error = "El documento factura de compra indicado no tiene declarado código de proveedor.";
                return false;
            }
            if (_oDocCompraFactura._Documento_Vacio() == true)
            {
                _Mensaje_Error = "El documento factura de compra indicado no tiene lineas de detalle.";
                return false;
            }
            if (String.IsNullOrWhiteSpace(_oDocCompraFactura._Asi))
            {
                _Mensaje_Error = "El documento factura de compra indicado no está contabilizado.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Carga los datos de la factura
        /// </summary>
        /// <param name="tcIdentificadorFactura"></param>
        /// <returns></returns>
        public bool _Load(string tcIdentificadorFactura)
        {
            // Loads by the row's GUID: CargarValores fills the fields from the first match, and
            // both the detail JSON and the self-invoice number must be non-blank before the
            // four-argument _Load runs with _lcEmpresa and that number.
            DataTable ldtAutoFactura = _dataAccess._GetAutoFacturaPorGuidAutofactura(tcIdentificadorFactura);
            if (ldtAutoFactura.Rows.Count > 0)
            { 
                this.CargarValores(ldtAutoFactura.Rows[0]);
            }
            FUNCTIONS._DisposeDatatable(ref ldtAutoFactura);

            if (string.IsNullOrWhiteSpace(_lcDetalleJson) ||
                    string.IsNullOrWhiteSpace(_lcFacturaVentaAutoFactura))
            {
                _Mensaje_Error = "No existe la autofactura";
                return false;
            }

            return _Load(_lcEmpresa, _lcFacturaVentaAutoFactura);
        }

        /// <summary>
        /// Crea la autofactura a partir de la factura de compra
        /// </summary>
        /// <param name="toDocCompraFactura"></param>
        /// <returns></returns>
        public bool _New(docscompra.ewDocCompraFACTURA toDocCompraFactura)
        {
            // Crear la autofactura en base a la factura de compra utilizando el motor de ventas
            bool lbValor = true;
            // _New prepares state in memory only. After validation it reserves a number, builds
            // the detail and freight JSON, reads the source invoice GUID and serializes the
            // additional data, and it returns false with _Mensaje_Error at the first step that
            // fails. Nothing is persisted until _Save, and a failed run can leave fields such as
            // _lcFacturaVentaAutoFactura already overwritten.
            string lcFactura = string.Empty;
            string lcSerieAutoFactura = string.Empty;

            _oDocCompraFactura = toDocCompraFactura;
            if (validarFacturaCompraParaAutoFactura() == false)
            {
                return false;
            }
            // El nº de factura para la autofactura será la de la serie de factura de venta en la cabecera.
            lcSerieAutoFactura = _oDocCompraFactura._cSerieAutoFactura;
            int lnTipoFactura = 0; // Estandar
            _dataAccess._ControlExistenciaRegContadorAutofra(_lcEmpresaActiva, lcSerieAutoFactura);
            lbValor = obtenerNuevoNumeroAutofactura(_lcEmpresaActiva, lcSerieAutoFactura, lnTipoFactura, out lcFactura);
            if (lbValor == false)
            {
                return false;
            }
            // Uses the same series-plus-padded format that obtenerNuevoNumeroAutofactura checked
            // for collisions, so the number kept here is the one found free.
            lcFactura = lcSerieAutoFactura + lcFactura.Trim().PadLeft(8);
            _lcFacturaVentaAutoFactura = lcFactura; // Se vuelca la autofactura obtenida en variable de clase

            _lcDetalleJson = string.Empty;
            // The lines come from the purchase invoice's own delivery-note table; a null or empty
            // table stops the method before anything is serialized.
            DataTable ldtAlbaranesFacturaCompra = _oDocCompraFactura._Albaranes_Factura();
            if (ldtAlbaranesFacturaCompra == null ||
                    ldtAlbaranesFacturaCompra.Rows.Count == 0)
            {
                _Mensaje_Error = "No se han detectado registros para la factura de compra '" + toDocCompraFactura?._Cabecera?._Factura +
                            "' y proveedor '" + toDocCompraFactura?._Cabecera?._Proveedor + "'.";
                FUNCTIONS._DisposeDatatable(ref ldtAlbaranesFacturaCompra);
                return false;
            }
            List<string> llstColumnasNuevas;
            // Columns are conformed before adapting, because adaptarDataTableAlbaranesFactura
            // writes sales columns such as env_cli_fac and existecabtpv, and writing to a column
            // the table lacks would throw.
            revisarColumnasDtAlbaranesFactura(ref ldtAlbaranesFacturaCompra, out llstColumnasNuevas);

            // Cambiamos la serie al serie auto factura,  el proveedor por el cliente auto factura y 
            // la factura por la nueva que se va a guardar.
            adaptarDataTableAlbaranesFactura(ldtAlbaranesFacturaCompra,
                                                                _oDocCompraFactura._cSerieAutoFactura,
                                                                EW_GLOBAL._Empresa._AutoFacturaComprasCliente,
                                                                lcFactura, _oDocCompraFactura);

            // Serializamos el datatable detalle de las líneas de la factura.
            try
            {
                // Json.NET writes the DataTable as an array of row objects. A failure is reported
                // with the exception message, and the table is disposed before returning.
                _lcDetalleJson = JsonConvert.SerializeObject(ldtAlbaranesFacturaCompra);
            }
            catch (Exception ex)
            {
                _Mensaje_Error = "No se ha podido serializar el detalle de las lineas de la factura de compra '" + toDocCompraFactura?._Cabecera?._Factura +
                                    "' y proveedor '" + toDocCompraFactura?._Cabecera?._Proveedor + "'." + ex.Message;
                FUNCTIONS._DisposeDatatable(ref ldtAlbaranesFacturaCompra);
                return false;
            }
            FUNCTIONS._DisposeDatatable(ref ldtAlbaranesFacturaCompra);

            // Serializamos el datatable de los portes de la factura de compra a partir de la cual se genera la autofactura si tiene datos.
            _lcPortesJson = string.Empty;
            // Freight rows are read for the purchase invoice by _lcEmpresa, supplier and invoice
            // number, then conformed and adapted like the lines.
            DataTable ldtPortesFacturaCompra = _oDocCompraFactura._PortesFactura("GESTION", _lcEmpresa, _oDocCompraFactura._Cabecera._Proveedor,
                                                                                                                    _oDocCompraFactura._Cabecera._Factura);
            List<string> llstColumnasNuevasPortes;
            revisarColumnasDtPortesFactura(ref ldtPortesFacturaCompra, out llstColumnasNuevasPortes);

            // Cambiamos la serie al serie auto factura,  el proveedor por el cliente auto factura y 
            // la factura por la nueva que se va a guardar.
            adaptarDataTablePortes(ldtPortesFacturaCompra, _oDocCompraFactura._cSerieAutoFactura,
                                                             EW_GLOBAL._Empresa._AutoFacturaComprasCliente,
                                                             lcFactura);
            // Only a non-empty freight table is serialized; otherwise _lcPortesJson stays empty.
            if (ldtPortesFacturaCompra != null && ldtPortesFacturaCompra.Rows.Count > 0)
            {
                try
                {
                    _lcPortesJson = JsonConvert.SerializeObject(ldtPortesFacturaCompra);
                }
                catch (Exception ex)
                {
                    _Mensaje_Error = "No se ha podido serializar el detalle de los portes de la factura de compra '" + toDocCompraFactura?._Cabecera?._Factura +
                                        "' y proveedor '" + toDocCompraFactura?._Cabecera?._Proveedor + "'." + ex.Message;
                    FUNCTIONS._DisposeDatatable(ref ldtPortesFacturaCompra);
                    return false;
                }
            }
            FUNCTIONS._DisposeDatatable(ref ldtPortesFacturaCompra);

            // Obtenemos el Id de la factura de compra origen
            DataTable ldtDatosFacturaCompraOrigen = _dataAccess._GetDatosFacturaCompraOrigen(_oDocCompraFactura._Empresa,
                                                                                            _oDocCompraFactura._Cabecera._Proveedor,
                                                                                            _oDocCompraFactura._Cabecera._Factura);
            // The source invoice's guid_id is required; when no row comes back, _New fails even
            // though the JSON fields are already set.
            if (ldtDatosFacturaCompraOrigen.Rows.Count > 0)
            {
                _lcIdFcFactu = Convert.ToString(ldtDatosFacturaCompraOrigen.Rows[0]["guid_id"]);
            }
            else
            {
                _Mensaje_Error = "No se ha podido obtener el identificador de la factura de compra origen a partir de la cual se va a generar la autofactura.";
                FUNCTIONS._DisposeDatatable(ref ldtDatosFacturaCompraOrigen);
                return false;
            }
            FUNCTIONS._DisposeDatatable(ref ldtDatosFacturaCompraOrigen);

            // A new DatosAdicionalesFactura is filled for the new number and serialized through
            // its _Serialize; the fill also sets _lcSiiframod, _lcSiinumder and _lnOperacion.
            DatosAdicionalesFactura loDatosAdic = new DatosAdicionalesFactura();
            datosAdicRellenar(loDatosAdic, lcFactura, _oDocCompraFactura);
            _lcDatosAdicionalesJson = loDatosAdic._Serialize();

            // lbValor is still true here, because the only path that set it to false has already
            // returned.
            return lbValor;
        }

        /// <summary>
        /// Retorna las series configuradas para documentos de Auto factura
        /// </summary>
        /// <returns></returns>
        public DataTable _SeriesDocumentoAutofactura()
        {
            return _dataAccess._SeriesDocumentoAutofactura();
        }

        /// <summary>
        /// Clears the cached additional data so the lazy getter rebuilds it for the newly loaded
        /// document, runs the base load, and on success with at least one line turns off lot and
        /// serial use on every line.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
        {
            _oDatosAdicionalesFactura = null;

            bool lbLoad = base._Load(tcEmpresa, tcNumero, tcLetra, tcEjercicio);

            if (lbLoad && !this._Documento_Vacio())
            {
                // _Lineas is copied with ToList before ForEach, and the flags are cleared on the
                // line objects themselves.
                this._Lineas.ToList().ForEach(l => l._UsaLotes = false);
                this._Lineas.ToList().ForEach(l => l._UsaSeries = false);
            }

            return lbLoad;
        }

        /// <summary>
        /// Persists the state prepared by _New in one data-access call. It needs
        /// _oDocCompraFactura, which only _New sets, and a configured self-invoice customer. The
        /// operation date is recomputed with the same latest-delivery-note rule as
        /// datosAdicRellenar.
        /// </summary>
        public override bool _Save()
        {
            if (_oDocCompraFactura == null)
            {
                _Mensaje_Error = "No se ha podido guardar la autofactura. Es necesario indicar un documento factura de compra para poder generar la autofactura a partir de este documento.";
                return false;
            }

            if (String.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._AutoFacturaComprasCliente))
            {
                _Mensaje_Error = "No se ha indicado en el mantenimiento de empresa el código de cliente a utilizar para la generación de autofacturas.";
                return false;
            }

            // FechaOperacion
            var datosAlbCompra = _oDocCompraFactura._ListaAlbaranesCompra.Select(x => x._Cabecera._Fecha);
            DateTime? fechaOp = datosAlbCompra.Max();
            if (fechaOp == null)
            {
                fechaOp = _oDocCompraFactura._Cabecera._FechaFac;
            }

            // Cleared first so that the message built on failure contains only errors from this
            // call.
            DB.Error_Message = string.Empty;
            int lnOperacion = 0;
            string lcIdDoc = null;
            bool lbGuardado = _dataAccess._CrearActualizarRegistroAutoFactura(
                                                                                _lcEmpresaActiva,
                                                                                _lcFacturaVentaAutoFactura,
                                                                                _lcUsuario,
                                                                                Convert.ToDateTime(fechaOp),
                                                                                EW_GLOBAL._Empresa._AutoFacturaComprasCliente,
                                                                                _lcIdFcFactu,
                                                                                _lcDetalleJson,
                                                                                _lcPortesJson,
                                                                                _lcDatosAdicionalesJson,
                                                                                _lcSiiframod,
                                                                                _lcSiinumder,
                                                                                _lnOperacion,
                                                                                _oDocCompraFactura,
                                                                                out lnOperacion,
                                                                                out lcIdDoc);
            // An out value of 1 means a new row was inserted, and only then is the returned id
            // kept as the GUID; this happens before the success flag is tested.
            if (lnOperacion == 1)  // Alta
            {
                _lcGuidID = lcIdDoc;
            }

            if (!lbGuardado)
            {
                _Mensaje_Error = "No se ha podido guardar la autofactura '" +
                                  _lcFacturaVentaAutoFactura + "' y cliente '" +
                                  EW_GLOBAL._Empresa._AutoFacturaComprasCliente +
                                  "' . Error: " + DB.Error_Message;
                return false;
            }

            return true;
        }

        public override bool _SaveData()
        {
            return base._SaveData();
        }

        /// <summary>
        /// Always returns false, so this class never removes a stored self-invoice.
        /// </summary>
        public override bool _Delete()
        {
            return false;
        }

        /// <summary>
        /// After the base cleanup, resets every field that CargarValores fills to its initial
        /// value; _oDocCompraFactura is left unchanged.
        /// </summary>
        public override void _DescargarDatos()
        {
            base._DescargarDatos();

            _lcDetalleJson = string.Empty;
            _lcDatosAdicionalesJson = string.Empty;
            _lcPortesJson = string.Empty;
            _lcFacturaCom = string.Empty;
            _lcProveedor = string.Empty;
            _lcCliente = string.Empty;
            _lcFacturaVentaAutoFactura = string.Empty;
            _lcGuidID = string.Empty;
            _lcIdFcFactu = string.Empty;
            _lcSiiframod = string.Empty;
            _lcSiinumder = string.Empty;
            _lnOperacion = 0;
            _lnTotalDoc = 0.0M;
            _lnTotalDiv = 0.0M;
            _ldtFechaOper = DateTime.Today.Date;
        }

        public override bool _Print()
        {
            return base._Print();
        }

        /// <summary>
        /// Builds the freight table only from _lcPortesJson. With no stored JSON, or JSON with no
        /// rows, the result is an empty table with no columns.
        /// </summary>
        public override DataTable _PortesFactura(string tcEjercicio, string tcEmpresa, string tcFactura, DataTable tdtDatos)
        {
            // El documento autofactura no guarda los campos origen documento compra y origen proveedor del portes de la factura de compra.
            // El documento autofactura almacenará sus datos de portes en el campo memo portes de la tabla docsautofactura.
            DataTable dtPortes = new DataTable();
            if (!String.IsNullOrWhiteSpace(_lcPortesJson))
            {
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(_lcPortesJson);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Json.NET infers column types from the values in the first row, so an amount
                    // such as 12.5 can come back as a double column. The clone has no rows, so
                    // importe and importediv can be retyped to decimal before ImportRow copies the
                    // rows and converts their values.
                    dtPortes = dt.Clone();
                    dtPortes.Columns["importe"].DataType = typeof(decimal);
                    dtPortes.Columns["importediv"].DataType = typeof(decimal);
                    dt.AsEnumerable().ToList().ForEach(r => dtPortes.ImportRow(r));
                }
                FUNCTIONS._DisposeDatatable(ref dt);
            }

            return dtPortes;
        }

        /// <summary>
        /// After the base processing, copies the loaded freight rows into _Pie._Portes. Amounts and
        /// distances come from the single row or are summed over several rows, the other settings
        /// come from the first row, and that row's letra is written to every row before the table
        /// is attached.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override void _Otros_Procesos_Load_Clases_Derivadas(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            base._Otros_Procesos_Load_Clases_Derivadas(tcEmpresa, tcNumero, tcLetra);

            if (_dtLoadPortes != null && _dtLoadPortes.Rows.Count > 0)
            {
                DataRow ldr = _dtLoadPortes.AsEnumerable().FirstOrDefault();
                // One row: the values are copied directly. Several rows: importe values of 10.00
                // and 5.00 give 15.00, and importediv, gastosnf, kmdestino and kmfrontera are
                // summed the same way.
                if (_dtLoadPortes.Rows.Count == 1)
                {
                    _Pie._Portes._Importe = Convert.ToDecimal(ldr["importe"]);
                    _Pie._Portes._ImporteDivisa = Convert.ToDecimal(ldr["importediv"]);
                    _Pie._Portes._GastosNF = Convert.ToDecimal(ldr["gastosnf"]);
                    _Pie._Portes._KmDestino = Convert.ToDecimal(ldr["kmdestino"]);
                    _Pie._Portes._KmFrontera = Convert.ToDecimal(ldr["kmfrontera"]);
                }
                else // Si hay mas de un porte en factura puede ocurrir que los siguientes campos se encuentren duplicados, pero son todos iguales, por lo que cogemos el primero regstro ldr
                {
                    _Pie._Portes._Importe = _dtLoadPortes.AsEnumerable().Sum(r => Convert.ToDecimal(r["importe"]));
                    _Pie._Portes._ImporteDivisa = _dtLoadPortes.AsEnumerable().Sum(r => Convert.ToDecimal(r["importediv"]));
                    _Pie._Portes._GastosNF = _dtLoadPortes.AsEnumerable().Sum(r => Convert.ToDecimal(r["gastosnf"]));
                    _Pie._Portes._KmDestino = _dtLoadPortes.AsEnumerable().Sum(r => Convert.ToDecimal(r["kmdestino"]));
                    _Pie._Portes._KmFrontera = _dtLoadPortes.AsEnumerable().Sum(r => Convert.ToDecimal(r["kmfrontera"]));
                }
                _Pie._Portes._Tipo_Iva = Convert.ToString(ldr["tipo_iva"]);
                _Pie._Portes._Incluir_EnFactura = Convert.ToBoolean(ldr["inc_fra"]);
                _Pie._Portes._Incluir_ProntoPago = Convert.ToBoolean(ldr["inc_pp"]);
                _Pie._Portes._Iva_Incluido = Convert.ToBoolean(ldr["iva_inc"]);
                _Pie._Portes._Tipo_Portes = Convert.ToInt32(ldr["tipo_porte"]);
                _Pie._Portes._Agencia = Convert.ToString(ldr["agencia"]);
                _Pie._Portes._Condiciones_Entrega = Convert.ToString(ldr["c_ent"]);
                _Pie._Portes._Manual = Convert.ToBoolean(ldr["manual"]);
                _Pie._Portes._Triangular = Convert.ToBoolean(ldr["triangular"]);
                _Pie._Portes._Letra = Convert.ToString(ldr["letra"]);
                // Every row gets the first row's series, so the attached table carries a single
                // letra.
                foreach (DataRow dr in _dtLoadPortes.Rows)
                {
                    dr["letra"] = Convert.ToString(ldr["letra"]);
                }
                _dtLoadPortes.AcceptChanges();
                _Pie._Portes._DatatablePortes = _dtLoadPortes;
            }
        }

        /// <summary>
        /// Opens a self-invoice form by GUID; with no GUID, for example before _Save has inserted
        /// the row, nothing is shown.
        /// </summary>
        public override void _Show()
        {
            if (!String.IsNullOrWhiteSpace(_GuidId))
            {
                var formAFV = new Forms.frmDocVentaFraAutoFactura(_GuidId);
                formAFV._Show();
            }
        }
    }
}
