/*
 * Keeps a record of a cancelled sales invoice in ANFACTUVEN, so the invoice can be shown and
 * printed after its live data is gone. _New fills the object from the invoice being cancelled and
 * from its accounting entry, then _Save inserts or updates the ANFACTUVEN row for that company,
 * invoice and year. _Load(guid) reads that row back, joined with FCFACTUVEN and ESTVERICER, and
 * then runs the inherited loader on the stored invoice number. The invoice lines and carriage
 * charges are stored as JSON and rebuilt into DataTables by _AlbaranesFactura and _PortesFactura,
 * so the inherited document code reads the snapshot instead of live tables.
 */
using Newtonsoft.Json;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using gardenix.factucert.Visual.Forms;
using System;
using System.Data;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Sales-invoice document used read-only. Its own state is the cancellation record; it cannot
    /// save lines or header through the base path, and it cannot be deleted.
    /// </summary>
    public class obveVanFraAnulada : obveVanFRA
    {
        #region Propiedades

        /// <summary>
        /// The invoice being cancelled. Only _New sets it and _DescargarDatos clears it. _Save
        /// refuses to run while it is null, so an object filled only through _Load(guid) cannot be
        /// saved.
        /// </summary>
        private obveVanFRA _oDocVentaFRA = null;

        private int _lnTipoCert;
        private int _lnEstado;
        private int _lnSistema;
        private int _lnTerritorio;
        private int _lnTipoEnvio;
        private int _lnAnulado;
        /// <summary>
        /// Cancellation time. _Save never sets it: under VeriFactu it keeps whatever was loaded or
        /// set through _Hora, and otherwise _Save clears it to null.
        /// </summary>
        private DateTime? _ldHoraAnulacion;
        private int _lnOperacion;
        /// <summary>
        /// Accounting-entry extension taken by DatosAsiento. _Save persists its state only outside
        /// VeriFactu, and only after the ANFACTUVEN write has succeeded.
        /// </summary>
        private ExtensionAsientos _oExtAsiento;

        /// <summary>
        /// Cache for the shared SELECT text. It is built on the first read and reused for the rest
        /// of the object's life, so a change in the VeriFactu setting after that point does not
        /// change the query.
        /// </summary>
        private string lcCamposConsulta = null;
        private string _CamposConsulta
        {
            get
            {
                // Built once, on the first read.
                if (lcCamposConsulta == null)
                {
                    string lcEstado = string.Empty;
                    string lcTipoEnvio = string.Empty;
                    // Under VeriFactu, estado and tipoenvio come from the cancellation row (a).
                    // Otherwise they come from the certified invoice row (f). Either way the
                    // result column keeps the plain name, so CargarValores reads it without
                    // knowing the mode.
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    {
                        lcEstado = "a.estado";
                        lcTipoEnvio = "a.tipoenvio";
                    }
                    else
                    {
                        lcEstado = "f.estado";
                        lcTipoEnvio = "f.tipoenvio";
                    }

                    // The INNER JOIN drops any cancellation row whose idfcfactu has no FCFACTUVEN
                    // match. ESTVERICER is LEFT-joined, and each of its columns is wrapped in
                    // DB.SQLNvl with a run of spaces, so a missing status row yields blank-padded
                    // text rather than NULL.
                    lcCamposConsulta = @"
                                SELECT a.detalle, a.modified, a.factura, a.guid_id, a.idfcfactu, a.vendedor, a.fpag, a.operario, 
                                a.portes, a.siiframod, a.siinumder, a.operacion, a.datosadici, a.tipo_cert, " + lcEstado + @", 
                                f.anulado, a.huella, a.huella_ant, a.sistema, a.territorio, a.qr_verifac, a.firma, a.hora, 
                                a.husohora, a.terminal, " + lcTipoEnvio + @",  
                                " + DB.SQLNvl("evf.xml_ce", "space(150)") + @" as xml_ce, 
                                " + DB.SQLNvl("evf.xmlresp", "space(150)") + @" as xmlresp, 
                                " + DB.SQLNvl("evf.csv", "space(16)") + @" as csv,
                                " + DB.SQLNvl("evf.incidencia", "space(254)") + @" as incidencia,
                                " + DB.SQLNvl("evf.guid_id", "space(50)") + @" as guidregevf  
                                FROM " + DB.SQLDatabase("FACTUCERT", "ANFACTUVEN") + @" a 
                                INNER JOIN " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @" f on a.idfcfactu = f.guid_id 
                                LEFT JOIN " + DB.SQLDatabase("FACTUCERT", "ESTVERICER") + @" evf on a.guid_id = evf.id_fc ";
                }
                return lcCamposConsulta;
            }
        }

        /// <summary>
        /// JSON of the invoice line table captured by _New, or read from the detalle column. An
        /// empty value is treated as "invoice not found" by _AlbaranesFactura and _Load(guid).
        /// </summary>
        private string _lcDetalleFraAnulada = string.Empty;

        public string _DatosAdicionalesFacturaJSON
        {
            get { return _lcDatosAdicionalesFraAnulada; }
        }
        /// <summary>
        /// Serialized additional invoice data. _New sets it to "{}" when serialization fails.
        /// </summary>
        private string _lcDatosAdicionalesFraAnulada = string.Empty;
        
        /// <summary>
        /// Fiscal year read from the global variable wc_any when the object is constructed. _Save
        /// and the FCFACTUVEN lookup in _New use it, not the year of the invoice itself.
        /// </summary>
        private string _lcEjercicio = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));

        public string _IdFra
        {
            get { return _lcIdFra; }
        }
        /// <summary>
        /// Key of the ANFACTUVEN row. _Save generates an upper-case GUID only on insert and only
        /// when this is still empty. The UPDATE never changes it.
        /// </summary>
        private string _lcGuidID = string.Empty;
        public string _GuidId
        {
            get { return _lcGuidID; }
            set { _lcGuidID = value; }
        }

        public int _TipoCertificacion
        {
            get { return _lnTipoCert; }
        }

        public int _Estado
        {
            get { return _lnEstado; }
        }

        public int _Anulado
        {
            get { return _lnAnulado; }
        }

        public int _Sistema
        {
            get { return _lnSistema; }
        }

        public int _Territorio
        {
            get { return _lnTerritorio; }
        }

        public string _QR_Verifac
        {
            get { return _lcQR_Verifac; }
        }

        public string _Huella
        {
            get { return _lcHuella; }
            set { _lcHuella = value; }
        }

        public string _Huella_Ant
        {
            get { return _lcHuella_Ant; }
            set { _lcHuella_Ant = value; }
        }

        public string _Firma
        {
            get { return _lcFirma; }
            set { _lcFirma = value; }
        }

        public DateTime? _Hora
        {
            get { return _ldHoraAnulacion; }
            set { _ldHoraAnulacion = value; }
        }

        public string _HusoHora
        {
            get { return _lcHusoHoraAnulacion; }
            set { _lcHusoHoraAnulacion = value; }
        }

        public string _Terminal
        {
            get { return _lcTerminal; }
            set { _lcTerminal = value; }
        }

        public string _Guid_RegEvc_Verifac
        {
            get { return _lcGuid_RegEvc_Verifac; }
            set { _lcGuid_RegEvc_Verifac = value; }
        }

        public string _Xml_Ce_Verifac
        {
            get { return _lcXml_Ce_Verifac; }
            set { _lcXml_Ce_Verifac = value; }
        }

        public string _XmlResp_Verifac
        {
            get { return _lcXmlResp_Verifac; }
            set { _lcXmlResp_Verifac = value; }
        }

        public string _Csv_Verifac
        {
            get { return _lcCsv_Verifac; }
            set { _lcCsv_Verifac = value; }
        }

        public string _Incid_Verifac
        {
            get { return _lcIncid_Verifac; }
            set { _lcIncid_Verifac = value; }
        }

        public int _TipoEnvio
        {
            get { return _lnTipoEnvio; }
            set { _lnTipoEnvio = value; }
        }

        private string _lcIdFra = string.Empty;
        private string _lcTerminal = string.Empty;
        private string _lcQR_Verifac = string.Empty;
        private string _lcHuella = string.Empty;
        private string _lcHuella_Ant = string.Empty;
        private string _lcFirma = string.Empty;

        private string _lcGuid_RegEvc_Verifac = string.Empty;
        private string _lcXml_Ce_Verifac = string.Empty;
        private string _lcXmlResp_Verifac = string.Empty;
        private string _lcCsv_Verifac = string.Empty;
        private string _lcIncid_Verifac = string.Empty;

        private string _lcHusoHoraAnulacion = string.Empty;

        private string _lcVendedor = string.Empty;
        private string _lcFPag = string.Empty;
        private string _lcOperario = string.Empty;
        private string _lcPortes = string.Empty;
        private string _lcSiiframod = string.Empty;
        private string _lcSiinumder = string.Empty;
        #endregion

        #region Constructores

        /// <summary>
        /// Parameterless form, used internally. The form-bound constructor below also records which
        /// form type opens this document.
        /// </summary>
        public obveVanFraAnulada() { }

        /// <summary>
        /// Ties the document to an owning form and sets frmDocVentaFraAnulada as the form type to
        /// open.
        /// </summary>
        public obveVanFraAnulada(object toForm)
        {
            _oForm = toForm;
            _FormDocumentoBaseType = typeof(frmDocVentaFraAnulada);
        }

        #endregion

        #region Sobreescritura Propiedades DocVenta

        /// <summary>
        /// Fixed document type, so callers can tell a cancelled invoice from a live one.
        /// </summary>
        public override eTipoDocumento _TipoDocumento
        {
            get
            {
                return eTipoDocumento.eFacturasAnuladas;
            }
        }

        /// <summary>
        /// Created lazily as a DatosAdicionalesFacturaAnulada loaded from this object. The loading
        /// _Load override sets the cache to null, so each load rebuilds it.
        /// </summary>
        public override IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get
            {
                if (_oDatosAdicionalesFactura == null)
                {
                    _oDatosAdicionalesFactura = new DatosAdicionalesFacturaAnulada();
                    _oDatosAdicionalesFactura._Load(this);
                }
                return _oDatosAdicionalesFactura;
            }
        }

        #endregion

        #region Sobreescritura Métodos DocVenta

        /// <summary>
        /// Always read-only.
        /// </summary>
        protected override bool _ConsultarSoloLectura()
        {
            return true;
        }

        /// <summary>
        /// Reports success without writing. The header row is not stored this way; the cancellation
        /// record is written by _Save.
        /// </summary>
        protected override bool _Save_Capsalera()
        {
            return true;
        }

        /// <summary>
        /// No-op, so no line is written through the inherited per-line save.
        /// </summary>
        protected override void _Save_Linea(int tnLineaAnterior, int tnLinAct)
        {
            return;
        }

        /// <summary>
        /// Instead of querying live tables, returns the invoice lines from the JSON snapshot. When
        /// no snapshot is held yet, the newest ANFACTUVEN row is loaded first. The result is an
        /// empty table when nothing is found, and null when the JSON deserializes to null.
        /// </summary>
        protected override DataTable _AlbaranesFactura(string tcEmpresa, string tcFactura, string tcAny, bool tlAgrupado = false, string tcEjercicio = "GESTION", bool tlLeftJoin = false)
        {
            DataTable ldtRetorno = new DataTable();

            // Year choice: with tcEjercicio left at "GESTION" the lookup uses tcAny; any other
            // tcEjercicio value is itself used as the year.
            if (string.IsNullOrWhiteSpace(_lcDetalleFraAnulada))
                BuscarUltimaFacturaAnulada(tcEmpresa, tcFactura, (tcEjercicio == "GESTION") ? tcAny : tcEjercicio);

            // Still empty means either no matching row or a row with an empty detalle column.
            if (string.IsNullOrWhiteSpace(_lcDetalleFraAnulada))
            {
                _Mensaje_Error = "No existe la factura";
                return ldtRetorno;
            }

            // Column types come from Json.NET's inference on the stored values, so they can differ
            // from the live table's types.
            ldtRetorno = JsonConvert.DeserializeObject<DataTable>(_lcDetalleFraAnulada);

            // The error is set and the null is passed back to the caller unchanged.
            if (ldtRetorno == null)
            {
                _Mensaje_Error = "No existe la factura";
                return ldtRetorno;
            }

            // Old snapshots can lack columns added to the live line table later. Adding them here
            // keeps code that reads the current layout from failing on a missing column.
            RevisarColumnas(ref ldtRetorno);

            return ldtRetorno;
        }

        /// <summary>
        /// Loads the most recent cancellation record for a company, invoice and year into the
        /// fields. When nothing matches, every field keeps its previous value.
        /// </summary>
        private void BuscarUltimaFacturaAnulada(string tcEmpresa, string tcFactura, string tcAny)
        {
            DataTable ldtTemp = new DataTable();

            // Sorting by modified descending makes Rows[0] the newest record, so a repeated
            // cancellation of the same invoice number resolves to its latest snapshot.
            if (DB.SQLExec(@"
                                " + _CamposConsulta + @"
                                WHERE a.empresa = " + DB.SQLString(tcEmpresa) + @" and a.factura = " + DB.SQLString(tcFactura) + @" and a.ejercicio = " + DB.SQLString(tcAny) + @"
                                ORDER BY a.modified desc", ref ldtTemp) && ldtTemp.Rows.Count > 0)
                CargarValores(ldtTemp.Rows[0]);

            FUNCTIONS._DisposeDatatable(ref ldtTemp);
        }

        /// <summary>
        /// A fresh obveVanFRA, with its rows cleared, gives the current column layout. Each
        /// column the snapshot lacks is added with that type and filled with the column's
        /// DefaultValue on every row.
        /// </summary>
        private void RevisarColumnas(ref DataTable tdtAlbaranes)
        {
            DataTable ldtAlb = new DataTable();

            using (obveVanFRA loDocVentaFRA = new obveVanFRA())
            {
                // The helper document is disposed when the using block ends, but the returned
                // table stays in ldtAlb for the loop below.
                ldtAlb = loDocVentaFRA._Albaranes_Factura(false);

                // Only the rows are removed; the columns with their types and DefaultValue are
                // what the loop uses.
                if (ldtAlb != null && ldtAlb.Rows.Count > 0)
                    ldtAlb.Clear();
            }

            // Columns already present in the snapshot keep their stored type and values; only
            // absent ones are added.
            for (int i = 0; i < ldtAlb.Columns.Count; i++)
            {
                string lcColumnName = ldtAlb.Columns[i].ColumnName.ToString();
                if (!tdtAlbaranes.Columns.Contains(lcColumnName))
                {
                    tdtAlbaranes.Columns.Add(lcColumnName, ldtAlb.Columns[i].DataType);
                    // Each existing row receives the default at once. DataColumn.DefaultValue is
                    // DBNull unless the source column set another value.
                    tdtAlbaranes.AsEnumerable().ToList().ForEach(r => r[lcColumnName] = ldtAlb.Columns[i].DefaultValue);
                }
            }

            FUNCTIONS._DisposeDatatable(ref ldtAlb);
        }

        /// <summary>
        /// Copies one joined row into the fields. A null row is ignored. Convert.ToString turns
        /// DBNull into an empty string, but Convert.ToInt32 throws on DBNull, so the numeric
        /// columns must hold values.
        /// </summary>
        private void CargarValores(DataRow tdRow)
        {
            if (tdRow == null)
                return;

            // Filling this field is what later makes _AlbaranesFactura and _Load(guid) treat the
            // invoice as found.
            _lcDetalleFraAnulada = Convert.ToString(tdRow["detalle"]);
            _lcGuidID = Convert.ToString(tdRow["guid_id"]);
            _lcIdFra = Convert.ToString(tdRow["idfcfactu"]);
            _lcQR_Verifac = Convert.ToString(tdRow["qr_verifac"]);
            _lcHuella = Convert.ToString(tdRow["huella"]);
            _lcHuella_Ant = Convert.ToString(tdRow["huella_ant"]);
            _lcFirma = Convert.ToString(tdRow["firma"]);
            _lnSistema = Convert.ToInt32(tdRow["sistema"]);
            _lnTerritorio = Convert.ToInt32(tdRow["territorio"]);
            // hora is the only column checked for DBNull, so a record without a cancellation time
            // loads as null instead of throwing.
            _ldHoraAnulacion = (tdRow["hora"] == DBNull.Value || tdRow["hora"] == null) ? null : Convert.ToDateTime(tdRow["hora"]);
            _lcHusoHoraAnulacion = Convert.ToString(tdRow["husohora"]);
            _lcTerminal = Convert.ToString(tdRow["terminal"]);
            _lcGuid_RegEvc_Verifac = Convert.ToString(tdRow["guidregevf"]);
            _lcXml_Ce_Verifac = Convert.ToString(tdRow["xml_ce"]);
            _lcXmlResp_Verifac = Convert.ToString(tdRow["xmlresp"]);
            _lcCsv_Verifac = Convert.ToString(tdRow["csv"]);
            _lcIncid_Verifac = Convert.ToString(tdRow["incidencia"]);
            _lnTipoEnvio = Convert.ToInt32(tdRow["tipoenvio"]);
            _lnTipoCert = Convert.ToInt32(tdRow["tipo_cert"]);
            // Its source table depends on the VeriFactu setting, as described at _CamposConsulta.
            _lnEstado = Convert.ToInt32(tdRow["estado"]);
            // Always read from the certified invoice row (f.anulado), not from the cancellation
            // row.
            _lnAnulado = Convert.ToInt32(tdRow["anulado"]);
            _lcVendedor = Convert.ToString(tdRow["vendedor"]);
            _lcFPag = Convert.ToString(tdRow["fpag"]);
            _lcOperario = Convert.ToString(tdRow["operario"]);
            _lcPortes = Convert.ToString(tdRow["portes"]);
            _lcSiiframod = Convert.ToString(tdRow["siiframod"]);
            _lcSiinumder = Convert.ToString(tdRow["siinumder"]);
            _lnOperacion = Convert.ToInt32(tdRow["operacion"]);
            _lcDatosAdicionalesFraAnulada = Convert.ToString(tdRow["datosadici"]);
        }
        #endregion

        #region Funciones Privadas

        /// <summary>
        /// Preconditions for _New: an original invoice must be set, and its series letter must be
        /// non-empty and not reported by FACTUCERT.SerieNoCertificada. Each failure is logged, and
        /// the second also sets _Mensaje_Error.
        /// </summary>
        private bool ValidacionesFraAnulada()
        {
            if (_oDocVentaFRA == null)
            {
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: _oDocVentaFRA = null");
                return false;
            }

            // An empty letter is rejected before the series check is reached.
            if (string.IsNullOrWhiteSpace(_oDocVentaFRA._Letra) || FACTUCERT.SerieNoCertificada(_oDocVentaFRA._Letra))
            {
                _Mensaje_Error = "Sólo se pueden anular facturas certificadas, factura '" + _oDocVentaFRA?._Cabecera?._Factura + "'.";
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + _Mensaje_Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies SII data, the operation and the add-on extension from the accounting entry. A
        /// null entry leaves all of these fields unchanged.
        /// </summary>
        private void DatosAsiento(ref IAsientos toAsiento)
        {
            if (toAsiento != null)
            {
                // Takes the modification type from the first VAT line. With no VAT lines it falls
                // back to the first VAT-exempt line. With neither, _lcSiiframod keeps its prior
                // value.
                if (toAsiento._LineasIVA.Count() > 0)
                    _lcSiiframod = toAsiento._LineasIVA.FirstOrDefault()._SIIFraMod;
                else
                {
                    var loLinEx = toAsiento._Lineas.Where(l => l._EsIvaExento);
                    if (loLinEx != null && loLinEx.Count() > 0)
                        _lcSiiframod = loLinEx.FirstOrDefault()._DatosIvaExento._SIIFraMod;
                    loLinEx = null;
                }

                _lcSiinumder = toAsiento._DatosSII._SIINumDER;
                _lnOperacion = toAsiento._Operacion;

                // The cast assumes toAsiento is a brinoria.contabilidad.Asientos carrying this
                // add-on's extension. Any other implementation throws here.
                _oExtAsiento = (ExtensionAsientos)((brinoria.contabilidad.Asientos)toAsiento)._Addons[FACTUCERT._NombreAddOn];

                // A positive model status is reset to Nada with a Pendiente send type. The change
                // stays in memory until _Save calls _SaveEstado, and that happens only outside
                // VeriFactu.
                if (_oExtAsiento._ModEstado > 0)
                {
                    _oExtAsiento._ModEstado = CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Nada;
                    _oExtAsiento._TipoEnvio = CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Pendiente;
                }

                // Clears only the variable passed by reference. The entry object itself is
                // untouched.
                toAsiento = null;
            }
        }
        #endregion

        #region Funciones Públicas

        /// <summary>
        /// Opens a stored cancellation by the guid_id of its ANFACTUVEN row. The row's fields are
        /// loaded, and then the inherited loader runs on the invoice number stored in the factura
        /// column.
        /// </summary>
        public bool _Load(string tcIdentificadorFactura)
        {
            string lcFactura = string.Empty;

            DataTable ldtTemp = new DataTable();
            // With no matching row the fields keep their earlier values, so detalle set by a
            // previous load could pass the check below; the empty lcFactura still makes the call
            // fail.
            if (DB.SQLExec(@" 
                                " + _CamposConsulta + @"
                                WHERE a.guid_id = " + DB.SQLString(tcIdentificadorFactura), ref ldtTemp) && ldtTemp.Rows.Count > 0)
            {
                lcFactura = Convert.ToString(ldtTemp.Rows[0]["factura"]);
                CargarValores(ldtTemp.Rows[0]);
            }

            FUNCTIONS._DisposeDatatable(ref ldtTemp);

            // Both a line snapshot and an invoice number are needed; either one empty fails with
            // "No existe la factura".
            if (string.IsNullOrWhiteSpace(_lcDetalleFraAnulada) || string.IsNullOrWhiteSpace(lcFactura))
            {
                _Mensaje_Error = "No existe la factura";
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + _Mensaje_Error);
                return false;
            }

            // A base. call runs the inherited loader directly, not the override in this class, so
            // the reset of additional data and of lot and series flags done there does not run on
            // this path.
            return base._Load(_lcEmpresa, lcFactura);
        }

        /// <summary>
        /// Prepares a cancellation from a live invoice. Steps: validate, snapshot lines, additional
        /// data and carriage charges as JSON, load the invoice into this object, read its
        /// certification data from FCFACTUVEN, and take data from the entry. Nothing is written to
        /// the database until _Save.
        /// </summary>
        public bool _New(obveVanFRA toDocVentaFRA, IAsientos toAsiento)
        {
            _oDocVentaFRA = toDocVentaFRA;

            //busqueda inicial de valiadaciones del documento factura original
            if (!ValidacionesFraAnulada())
                return false;

            //cargamos 1a linea (albarán)
            DataTable ldtAlbaranes = _oDocVentaFRA._Albaranes_Factura(false);
            // An invoice without lines is rejected before any snapshot is taken.
            if (ldtAlbaranes == null || ldtAlbaranes.Rows.Count == 0)
            {
                _Mensaje_Error = "No existen registros para la factura '" + toDocVentaFRA?._Cabecera?._Factura + "'.";
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + _Mensaje_Error);
                return false;
            }

            try
            {
                // This JSON is what _AlbaranesFactura later rebuilds into the line table.
                _lcDetalleFraAnulada = JsonConvert.SerializeObject(ldtAlbaranes);
            }
            catch (Exception ex)
            {
                // On failure a placeholder of one empty object is stored, so the record still
                // passes the non-empty checks, but the lines cannot be rebuilt from it.
                _lcDetalleFraAnulada = "[{}]";
                string lcError = "No se ha podido serializar la información de la factura '" + toDocVentaFRA?._Cabecera?._Factura + "'. " + ex.Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + lcError);
            }

            //cargamos Datos Adicionales Fra
            try
            {
                // The cast requires the original's additional data to be a
                // brinoria.contabilidad.DatosAdicionalesFactura. Any other type throws and ends in
                // the catch below.
                _lcDatosAdicionalesFraAnulada = ((brinoria.contabilidad.DatosAdicionalesFactura)toDocVentaFRA._DatosAdicionalesFactura)._Serialize();
            }
            catch (Exception ex)
            {
                // An empty JSON object is stored so that the datosadici column still gets a value.
                _lcDatosAdicionalesFraAnulada = "{}";
                string lcError = "No se ha podido serializar la información adicional de la factura '" + toDocVentaFRA?._Cabecera?._Factura + "'. " + ex.Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + lcError);
            }

            //cargamos los portes
            DataTable ldtPortes = _oDocVentaFRA._PortesFactura("GESTION", _lcEmpresa, _oDocVentaFRA._Letra + _oDocVentaFRA._Numero, ldtAlbaranes);
            // No charges, or a failed serialization, leaves _lcPortes empty. _PortesFactura then
            // returns an empty table.
            try
            {
                _lcPortes = string.Empty;
                if (ldtPortes != null && ldtPortes.Rows.Count != 0)
                {
                    _lcPortes = JsonConvert.SerializeObject(ldtPortes);
                }
            }
            catch (Exception ex)
            {
                _lcPortes = string.Empty;
                string lcError = "No se ha podido serializar la información de los portes de la factura '" + toDocVentaFRA?._Cabecera?._Factura + "'. " + ex.Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + lcError);
            }

            FUNCTIONS._DisposeDatatable(ref ldtPortes);

            // The key is the letter and number joined, for example letter A and number 15 give
            // "A15". The same string is used for the FCFACTUVEN filter below.
            bool llRetorno = base._Load(_lcEmpresa, _oDocVentaFRA._Letra + _oDocVentaFRA._Numero);

            if (llRetorno)
            {
                DataTable ldtAux = new DataTable();
                // Looks up the certification data of the original invoice in the year held in
                // _lcEjercicio.
                string lcSql = @"
                                SELECT f.guid_id, f.tipo_cert, f.sistema, f.territorio, f.qr_verifac  
                                FROM " + DB.SQLDatabase("FACTUCERT", "FCFACTUVEN") + @" f
                                WHERE f.empresa = " + DB.SQLString(_lcEmpresa) + @" and f.ejercicio = " + DB.SQLString(_lcEjercicio) + @" 
                                and f.numero = " + DB.SQLString(_oDocVentaFRA._Letra + _oDocVentaFRA._Numero) + "";

                if (DB.SQLExec(lcSql, ref ldtAux) && ldtAux.Rows.Count > 0)
                {
                    _lcIdFra = Convert.ToString(ldtAux.Rows[0]["guid_id"]);
                    _lnTipoCert = Convert.ToInt32(ldtAux.Rows[0]["tipo_cert"]);
                    // Under VeriFactu the system code comes from the configuration; otherwise it
                    // comes from the invoice row.
                    _lnSistema = (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu) ? FACTUCERT._FactuCertConfig._Sistema : Convert.ToInt32(ldtAux.Rows[0]["sistema"]);
                    _lnTerritorio = Convert.ToInt32(ldtAux.Rows[0]["territorio"]);

                    // The QR value is copied only under VeriFactu. Outside it, _Save also clears
                    // it.
                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                        _lcQR_Verifac = Convert.ToString(ldtAux.Rows[0]["qr_verifac"]);
                }
                else
                    DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: No se ha hallado el registro de la factura '" + _oDocVentaFRA._Letra + _oDocVentaFRA._Numero + "' en FCFACTUVEN (_New()).");

                // A missing FCFACTUVEN row is only logged. _New still returns true, with _lcIdFra
                // and the certification fields left at their previous values, and then takes the
                // data from the entry.
                FUNCTIONS._DisposeDatatable(ref ldtAux);

                //cargamos el objeto de los datos de la factura
                DatosAsiento(ref toAsiento);
            }
            else
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: No se ha podido hacer el _Load del objeto obvevanfraanulada, factura '" + _oDocVentaFRA._Letra + _oDocVentaFRA._Numero + "'.");

            return llRetorno;
        }

        /// <summary>
        /// Inherited loader plus two adjustments. The cached additional data is dropped first, so
        /// the _DatosAdicionalesFactura getter rebuilds it after the load.
        /// </summary>
        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "", string tcEjercicio = "GESTION")
        {
            _oDatosAdicionalesFactura = null;

            bool llRetorno = base._Load(tcEmpresa, tcNumero, tcLetra, tcEjercicio);
            if (llRetorno && !this._Documento_Vacio())
            {
                // Lot and series handling is switched off on every line of a loaded, non-empty
                // document.
                _Lineas.ToList().ForEach(l => l._UsaLotes = false);
                _Lineas.ToList().ForEach(l => l._UsaSeries = false);
            }

            return llRetorno;
        }

        /// <summary>
        /// Writes the cancellation record. It needs an original invoice from _New. It sets
        /// certification fields by mode, then inserts a new row, or updates the existing one
        /// matched by company, invoice and year. Finally, outside VeriFactu, it saves the entry
        /// extension state.
        /// </summary>
        public override bool _Save()
        {
            string lcSqlSelect = string.Empty;
            if (_oDocVentaFRA == null)
            {
                _Mensaje_Error = "No se ha podido guardar la factura anulada. Es necesario tener un documento factura que anular.";
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + _Mensaje_Error);
                return false;
            }

            // Missing snapshots are only logged; the save goes on with whatever values are
            // present.
            if(string.IsNullOrWhiteSpace(_lcDetalleFraAnulada) || string.IsNullOrWhiteSpace(_lcDatosAdicionalesFraAnulada))
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: los datos Memo de la factura anulada '" + _oDocVentaFRA?._Cabecera?._Factura + " no están declarados: " + ((string.IsNullOrWhiteSpace(_lcDetalleFraAnulada) ? "1" : "0")) + "," + ((string.IsNullOrWhiteSpace(_lcDatosAdicionalesFraAnulada) ? "0" : "1")));

            // The final customer is preferred when one is set; otherwise the invoice customer is
            // stored.
            var lccliente = !string.IsNullOrWhiteSpace(_oDocVentaFRA._Cabecera._CliFinal) ? _oDocVentaFRA._Cabecera._CliFinal : _oDocVentaFRA._Cabecera._Cliente;

            // VeriFactu marks the record with state 1, the current time zone and a send type
            // chosen from the environment. Outside VeriFactu, the hash, previous hash, signature,
            // time zone, QR and time are cleared, and state and send type become 0.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
            {
                _lnEstado = 1;

                _lcHusoHoraAnulacion = FunctionsFactuCert._GetHusoHora();

                string entorno = FunctionsFactuCert._GetEntorno();
                // Only an environment string of exactly "PRE" selects TipoEnvio.PRE; any other
                // value, empty included, selects PRO.
                _lnTipoEnvio = Convert.ToString(entorno) == "PRE" ? Convert.ToInt32(TipoEnvio.PRE) : Convert.ToInt32(TipoEnvio.PRO);
            }
            else
            {
                _lcHuella = string.Empty;
                _lcHuella_Ant = string.Empty;
                _lcFirma = string.Empty;

                _lcHusoHoraAnulacion = string.Empty;
                _lcQR_Verifac = string.Empty;
                _ldHoraAnulacion = null;

                _lnEstado = 0;
                _lnTipoEnvio = 0;
            }

            // If this query fails, the table stays empty and the code below takes the INSERT
            // branch.
            DataTable ldtExiste = new DataTable();
            DB.SQLExec("select empresa, factura, ejercicio from " + DB.SQLDatabase("FACTUCERT", "ANFACTUVEN") + " where " +
                            "empresa = " + DB.SQLString(_lcEmpresa) + " and factura = " + DB.SQLString(_oDocVentaFRA?._Cabecera?._Factura) +
                            " and ejercicio = " + DB.SQLString(_lcEjercicio), ref ldtExiste);
            if (ldtExiste.Rows.Count == 0)
            {
                if (string.IsNullOrWhiteSpace(_lcGuidID))
                {
                    // A guid already loaded or set through _GuidId is kept; a new one is generated
                    // only when none exists.
                    _lcGuidID = Guid.NewGuid().ToString().ToUpper();
                }

                // Placeholders {1} to {32} match the 32 listed columns in order. sistema,
                // territorio, tipo_cert, tipoenvio and estado are placed as bare integers, not
                // quoted through DB.SQLString.
                lcSqlSelect = string.Format(@"                   
                    INSERT INTO {0}
                    (usuario, empresa, ejercicio, factura, fecha, cliente, divisa, totaldoc, totaldiv, detalle, idfcfactu, vendedor,
                    fpag, operario, portes, siiframod, siinumder, operacion, datosadici, sistema, territorio, tipo_cert, hora, husohora, 
                    terminal, tipoenvio, estado, qr_verifac, huella, huella_ant, firma, guid_id) 
                    Values(
                        {1}, {2}, {3}, {4},
                        {5},{6},{7},
                        {8},{9},{10},
                        {11},{12},{13},
                        {14},{15},
                        {16},{17},{18},
                        {19},
                        {20}, {21}, 
                        {22}, {23}, {24}, 
                        {25},
                        {26}, {27}, {28},
                        {29}, {30}, {31}, {32} )",
                                                DB.SQLDatabase("FACTUCERT", "ANFACTUVEN"),
                                                DB.SQLString(_lcUsuario),
                                                DB.SQLString(_lcEmpresa),
                                                DB.SQLString(_lcEjercicio),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Factura),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._FechaFac),
                                                DB.SQLString(lccliente),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Divisa),
                                                DB.SQLString(_oDocVentaFRA?._Pie?._TotalImporte),
                                                DB.SQLString(_oDocVentaFRA?._Pie?._TotalImporteDivisa),
                                                DB.SQLString(_lcDetalleFraAnulada),
                                                DB.SQLString(_lcIdFra),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Vendedor),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._FormaPago),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Operario),
                                                DB.SQLString(_lcPortes),
                                                DB.SQLString(_lcSiiframod),
                                                DB.SQLString(_lcSiinumder),
                                                DB.SQLString(_lnOperacion),
                                                DB.SQLString(_lcDatosAdicionalesFraAnulada),
                                                _lnSistema,
                                                _lnTerritorio,
                                                _lnTipoCert,
                                                DB.SQLString(_ldHoraAnulacion),
                                                DB.SQLString(_lcHusoHoraAnulacion),
                                                DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_terminal"))),
                                                _lnTipoEnvio,
                                                _lnEstado,
                                                DB.SQLString(_lcQR_Verifac),
                                                DB.SQLString(_lcHuella),
                                                DB.SQLString(_lcHuella_Ant),
                                                DB.SQLString(_lcFirma),
                                                DB.SQLString(_lcGuidID)
                                                );
            }
            else
            {
                // The guid_id is not in the SET list, so updating an existing record keeps its
                // original key.
                lcSqlSelect = string.Format(@"                   
                    UPDATE {0} 
                    SET usuario = {1}, 
                    fecha = {2}, 
                    cliente = {3}, 
                    divisa = {4}, 
                    totaldoc = {5}, 
                    totaldiv = {6}, 
                    detalle = {7}, 
                    idfcfactu = {8},  
                    vendedor = {9}, 
                    fpag = {10}, 
                    operario = {11},  
                    portes = {12},   
                    siiframod = {13},  
                    siinumder = {14}, 
                    operacion = {15}, 
                    datosadici = {16}, 
                    sistema = {17},  
                    territorio = {18},  
                    tipo_cert = {19},   
                    hora = {20}, 
                    husohora = {21}, 
                    terminal = {22}, 
                    tipoenvio = {23}, 
                    estado = {24}, 
                    qr_verifac = {25}, 
                    huella = {26}, 
                    huella_ant = {27}, 
                    firma ={28}
                    WHERE empresa = {29} and factura = {30} and ejercicio = {31}",
                                                DB.SQLDatabase("FACTUCERT", "ANFACTUVEN"),
                                                DB.SQLString(_lcUsuario),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._FechaFac),
                                                DB.SQLString(lccliente),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Divisa),
                                                DB.SQLString(_oDocVentaFRA?._Pie?._TotalImporte),
                                                DB.SQLString(_oDocVentaFRA?._Pie?._TotalImporteDivisa),
                                                DB.SQLString(_lcDetalleFraAnulada),
                                                DB.SQLString(_lcIdFra),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Vendedor),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._FormaPago),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Operario),
                                                DB.SQLString(_lcPortes),
                                                DB.SQLString(_lcSiiframod),
                                                DB.SQLString(_lcSiinumder),
                                                DB.SQLString(_lnOperacion),
                                                DB.SQLString(_lcDatosAdicionalesFraAnulada),
                                                _lnSistema,
                                                _lnTerritorio,
                                                _lnTipoCert,
                                                DB.SQLString(_ldHoraAnulacion),
                                                DB.SQLString(_lcHusoHoraAnulacion),
                                                DB.SQLString(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_terminal"))),
                                                _lnTipoEnvio,
                                                _lnEstado,
                                                DB.SQLString(_lcQR_Verifac),
                                                DB.SQLString(_lcHuella),
                                                DB.SQLString(_lcHuella_Ant),
                                                DB.SQLString(_lcFirma),
                                                DB.SQLString(_lcEmpresa),
                                                DB.SQLString(_oDocVentaFRA?._Cabecera?._Factura),
                                                DB.SQLString(_lcEjercicio)
                                                );
            }

            // Cleared before executing so that the message built on failure comes only from this
            // statement.
            brinoria.db.DB.Error_Message = string.Empty;
            if (!DB.SQLExec(lcSqlSelect))
            {
                _Mensaje_Error = "No se ha podido guardar la factura anulada '" + _oDocVentaFRA?._Cabecera?._Factura + "'. Error: " + brinoria.db.DB.Error_Message;
                DB.Escribir_En_Log_Error(DB.Modo_Registro.Ambos, null, "ANULFACTURA: " + _Mensaje_Error);
                return false;
            }

            // Entry state is saved only outside VeriFactu and only when DatosAsiento found an
            // extension.
            FUNCTIONS._DisposeDatatable(ldtExiste);
                        
            //guardar los datos del asiento
            if (!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && _oExtAsiento != null)                             //Se guardará el estado del nuevo asiento a no modelizado
                _oExtAsiento._SaveEstado();

            return true;
        }

        public override bool _SaveData()
        {
            return base._SaveData();
        }

        /// <summary>
        /// Always returns false, so a cancellation record cannot be deleted through this object.
        /// </summary>
        public override bool _Delete()
        {
            return false;
        }

        public override bool _Print()
        {
            return base._Print();
        }

        /// <summary>
        /// The parameters are ignored. The table is rebuilt from the carriage-charge snapshot, and
        /// it is empty when no snapshot is held or the JSON has no rows.
        /// </summary>
        public override DataTable _PortesFactura(string tcEjercicio, string tcEmpresa, string tcFactura, DataTable tdtDatos)
        {
            DataTable dtPortes = new DataTable();
            if (!string.IsNullOrWhiteSpace(_lcPortes))
            {
                DataTable ldtTemp = JsonConvert.DeserializeObject<DataTable>(_lcPortes);
                if (ldtTemp != null && ldtTemp.Rows.Count > 0)
                {
                    // Clone copies the columns without rows, so their types can still be changed
                    // before any row is imported.
                    dtPortes = ldtTemp.Clone();
                    // Json.NET may infer another numeric type. Forcing decimal makes ImportRow
                    // convert the amounts, for example a stored 12.5 becomes the decimal 12.5.
                    dtPortes.Columns["importe"].DataType = typeof(decimal);
                    dtPortes.Columns["importediv"].DataType = typeof(decimal);
                    ldtTemp.AsEnumerable().ToList().ForEach(r => dtPortes.ImportRow(r));
                }

                FUNCTIONS._DisposeDatatable(ref ldtTemp);
            }
            return dtPortes;
        }

        /// <summary>
        /// Clears every cancellation field and the link to the original invoice before running the
        /// inherited unload.
        /// </summary>
        public override void _DescargarDatos()
        {
            _lcDetalleFraAnulada = string.Empty;
            _lcDatosAdicionalesFraAnulada = string.Empty;

            _oDocVentaFRA = null;

            _lcIdFra = string.Empty;
            _lcQR_Verifac = string.Empty;
            _ldHoraAnulacion = null;
            _lcHusoHoraAnulacion = string.Empty;
            _lcTerminal = string.Empty;
            _lcGuid_RegEvc_Verifac = string.Empty;
            _lcXml_Ce_Verifac = string.Empty;
            _lcXmlResp_Verifac = string.Empty;
            _lcCsv_Verifac = string.Empty;
            _lcIncid_Verifac = string.Empty;
            _lnTipoEnvio = 0;
            _lcHuella = string.Empty;
            _lcHuella_Ant = string.Empty;
            _lcFirma = string.Empty;
            _lnSistema = 0;
            _lnTerritorio = 0;
            _lnTipoCert = 0;
            _lnEstado = 0;
            _lnAnulado = 0;
            _lcVendedor = string.Empty;
            _lcFPag = string.Empty;
            _lcOperario = string.Empty;
            _lcPortes = string.Empty;
            _lcSiiframod = string.Empty;
            _lcSiinumder = string.Empty;
            _lnOperacion = 0;

            base._DescargarDatos();
        }

        /// <summary>
        /// The print helper is created on first use as DocPrintVentaAnulada bound to this object;
        /// an assigned value replaces it.
        /// </summary>
        public override brinoria.interficies.IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                    _oDocPrint = new DocPrintVentaAnulada(this);

                return _oDocPrint;
            }
            set
            {
                _oDocPrint = value;
            }
        }

        /// <summary>
        /// Opens the cancellation form for this record's guid. Without a guid it does nothing.
        /// </summary>
        public override void _Show()
        {
            if (!string.IsNullOrWhiteSpace(_GuidId))
                new frmDocVentaFraAnulada(_GuidId)._Show();
        }
        #endregion
    }
}
