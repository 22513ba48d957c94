/*
 * Keeps the extra certification data of a sales invoice made from delivery notes in the add-on
 * tables FCFACTUVEN and ESTVERICER, and reads self-invoices from AUTOFACTUR. A load entry point
 * records whether the document is annulled or a self-invoice and queries the matching table by
 * company, exercise and number. It then fills the base fields from the first row and takes the
 * registration data either from ESTVERICER or, for a modified invoice, through the data-access
 * object. Saving tries an UPDATE first and falls back to INSERT when no row was touched, and it
 * mirrors the row into ESTVERICER for certified invoices when the VeriFactu flag is on. Company,
 * exercise, number and the loaded DataTable are shared instance state, so the key must be set
 * before Where builds its filter.
 */
using brinoria.db;
using brinoria.docsven;
using System;
using System.Data;
using brinoria.functions;
using FACTUCERT = gardenix.factucert.FACTUCERT;
using brinoria.empresa;
using brinoria.global;
using System.Diagnostics.CodeAnalysis;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.DataAccess.Interfaz;

namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Inherits the document fields and the SQL field-list builders (_InsertFields, _UpdateFields
    /// and their ESTVERICER counterparts) from DatosAdicionalesBase, since the class is not partial
    /// and none of them is declared here.
    /// </summary>
    public class DatosAdicionalesFacturarAlbaran : DatosAdicionalesBase
    {
        //Básico.
        public bool _ExisteRegistro { get; set; }

        /// <summary>
        /// Written to MODAUTORIZ. It starts from the configuration default, is replaced by the
        /// stored value on load, and _Save empties it for some series.
        /// </summary>
        public string _ModAutoriz
        {
            get => _cModAutoriz; set => _cModAutoriz = value;
        }

        public string _ModAutorif
        {
            get => _cModAutorif; set => _cModAutorif = value;
        }

        /// <summary>
        /// Holds the MODIFICADO column of the last FCFACTUVEN row loaded. Load(DataTable) reads
        /// that column straight from the row when it chooses where the registration data comes
        /// from.
        /// </summary>
        public int _Modificado
        {
            get => _nModificado; set => _nModificado = value;
        }

        /// <summary>
        /// _Load(object) sets both flags from the runtime type of the document. Together they pick
        /// the tiporeg filter in _oDatosVerifactu, and _EsAutofactura also switches loading to
        /// AUTOFACTUR.
        /// </summary>
        private bool _EsFacturaAnulada;
        private bool _EsAutofactura;
        /// <summary>
        /// Table from the last private Load. It is kept until the next load or finalization, and
        /// then disposed.
        /// </summary>
        private System.Data.DataTable _dtFactura = null;

        private int _nModificado;
        /// <summary>
        /// These initializers read the configuration at construction, so each instance starts with
        /// the defaults in force at that moment.
        /// </summary>
        private string _cModAutoriz = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoFacturacionPredet;
        private string _cModAutorif = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoSistemaInformaticoPredet;

        /// <summary>
        /// Data-access dependency used by _Save for the invoice date and by
        /// _oDatosVerifactuModificado. It is internal, so it can be replaced within the assembly.
        /// </summary>
        internal IDatosAdicionalesFacturarAlbaranDA _oDatosAdicionalesFacturarAlbaranDA;

        public DatosAdicionalesFacturarAlbaran()
            : base()
        {
            Inicializar(null);
        }

        /// <summary>
        /// Accepts a data-access implementation. Passing null behaves like the parameterless
        /// constructor.
        /// </summary>
        public DatosAdicionalesFacturarAlbaran(IDatosAdicionalesFacturarAlbaranDA datosDA)
               : base()
        {
            Inicializar(datosDA);
        }

        /// <summary>
        /// Releases the last loaded table when the object is finalized.
        /// </summary>
        ~DatosAdicionalesFacturarAlbaran()
        {
            FUNCTIONS._DisposeDatatable(_dtFactura);
        }

        private void Inicializar(IDatosAdicionalesFacturarAlbaranDA datosDA)
        {
            if (datosDA == null)
            {
                _oDatosAdicionalesFacturarAlbaranDA = new gardenix.factucert.DataAccess.Clases.DatosAdicionalesFacturarAlbaranDA();
            }
            else
            {
                _oDatosAdicionalesFacturarAlbaranDA = datosDA;
            }
            // Company and exercise come from the session variables wc_empresa and wc_any, so a new
            // instance is keyed to the current session until a load or save sets them.
            _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            ValoresDefectoConfiguracion();
        }

        [ExcludeFromCodeCoverage]
        private bool Load(string tcEmpresa, string tcNumero, string tcEjercicio)
        {
            DataTable dtFactura = new DataTable();

            if (!String.IsNullOrWhiteSpace(tcNumero))
            {
                _Empresa = tcEmpresa;
                _Numero = tcNumero;
                _Ejercicio = tcEjercicio;
                // _EsAutofactura must already be set by _Load(object) for a self-invoice to be
                // read from AUTOFACTUR.
                dtFactura = !_EsAutofactura ? Load() : LoadAutofactura();
            }
            FUNCTIONS._DisposeDatatable(_dtFactura);
            Load(dtFactura);
            _dtFactura = dtFactura;
            return true;
        }

        /// <summary>
        /// Inserts the FCFACTUVEN row with the model columns, plus GUID_ID when a GUID is known. If
        /// that succeeds and _IsFacturaCERTIFICADA() accepts the invoice, it reloads GUID, total
        /// and time zone from the new row, then inserts the ESTVERICER row when the VeriFactu flag
        /// is on. It returns false with _MensajeError set when either insert fails.
        /// </summary>
        private bool Insert()
        {
            // Customer, currency and currency total come from the delivery note header whose
            // FACTURA equals this number, and they are read before the value list is built.
            ObtenerDatosC_albven();

            String cSQL = "";
            String cSQLWhere = "";
            // The column fragment and the value fragment are built together, so the column list
            // and the value list stay aligned. With no GUID, the GUID_ID column is omitted.
            if (!String.IsNullOrWhiteSpace(_Guid_id))
            {
                cSQLWhere = ", GUID_ID";
                cSQL = ", " + DB.SQLString(_Guid_id.TrimEnd());
            }

            // Runs before the value list is built, so any QR computed here is already in place.
            GarantizarQR();

            Boolean Ok = DB.SQLExec("INSERT INTO " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + Environment.NewLine +
                                    "(" + _InsertFields() + ", MODAUTORIZ, MODAUTORIF" + cSQLWhere + ") " + Environment.NewLine +
                                    "VALUES (" + _InsertValues() + ", " + DB.SQLString(_cModAutoriz) + ", " + DB.SQLString(_cModAutorif) + cSQL + " )");

            // Cleared whatever the outcome, so a GUID is not carried into a later insert. For
            // certified invoices, ObtenerDatosFcfactuven refills it from the stored row.
            _Guid_id = "";

            if (!Ok)
            {
                _MensajeError = "Se ha producido un error al actualizar la información de la tabla FCFACTUVEN. " + Environment.NewLine + DB.Error_Message;
            }
            else
            {
                bool isFacturaFinalCertificada = _IsFacturaCERTIFICADA();

                if (isFacturaFinalCertificada)
                {
                    //Estos datos los obtenemos de haber inserta correctamente en FCFACTUVEN
                    ObtenerDatosFcfactuven();

                    if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    {
                        Ok = DB.SQLExec("INSERT INTO " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + Environment.NewLine +
                                        "(" + _InsertEstvericerFields() + ", MODAUTORIZ, MODAUTORIF) " + Environment.NewLine +
                                        "VALUES (" + _InsertEstvericerValues() + ", " + DB.SQLString(_ModAutoriz) + ", " + DB.SQLString(_ModAutorif) + " )");

                        if (!Ok)
                        {
                            _MensajeError = "Se ha producido un error al actualizar la información de la tabla ESTVERICER. " + Environment.NewLine + DB.Error_Message;
                        }
                    }
                }
            }
            return Ok;
        }

        private void GarantizarQR()
        {
            // Builds the QR URL locally only when all of these hold: the VeriFactu flag is on, no
            // QR is present, the number does not end in "B", and the series prefix is certifiable.
            // In any other case _QRVERIFAC is left untouched.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu && string.IsNullOrWhiteSpace(_QRVERIFAC) && !_Numero.EndsWith("B"))
            {
                // The series is the first two characters, trimmed; for "A 15" it is "A".
                string serieAbreviatura = _Numero.Substring(0, 2).Trim();

                if (!DataAccess.EsUnaSerieCertificable(serieAbreviatura))
                {
                    return;
                }

                var adapter = new CertificationAdapterVerifactu();
                string cifEmpresa = FUNCTIONS.NormalizarCaracteresNif(EW_GLOBAL._Empresa._CifTC).ToUpper();
                string urlQr = adapter.GetQrURL(_nTerritorio.ToString(), _nSistema);

                // A missing issue date defaults to today in dd/MM/yyyy, and that value is also
                // stored back in _FechaExpedFactura.
                if (string.IsNullOrWhiteSpace(_FechaExpedFactura))
                {
                    _FechaExpedFactura = DateTime.Today.ToString("dd/MM/yyyy");
                }

                // Convert.ToDateTime parses with the current culture, and the date is then
                // reformatted with dashes as dd-MM-yyyy.
                var fechaexpedicionfactura = Convert.ToDateTime(_FechaExpedFactura);
                string fechac = fechaexpedicionfactura.ToString("dd-MM-yyyy");

                // Spaces are removed from the number, so "A 15" becomes numserie=A15. The date and
                // the amount are URL-encoded.
                urlQr += $"?nif={cifEmpresa}";
                urlQr += $"&numserie={_Numero.Replace(" ", "")}";
                urlQr += $"&fecha={System.Net.WebUtility.UrlEncode(fechac)}";
                // The amount gets two decimals in the current culture, and any comma becomes a
                // dot. Under a comma-decimal culture, 1234.5 gives "1234,50" and then "1234.50".
                urlQr += $"&importe={System.Net.WebUtility.UrlEncode(_ImporteTotal.ToString("0.00").Replace(",", "."))}";

                _QRVERIFAC = urlQr;

                // The DataException is logged through Registrar_Error rather than thrown, to
                // record that the QR was computed here instead of being received.
                var e = new System.Data.DataException("No ha llegado el QR desde negocio, alternativamente se calcula siguiendo formula.");
                DataAccess.Registrar_Error(e);
            }
        }

        /// <summary>
        /// Reads back GUID_ID, TOTALDOC and HUSOHORA for the current key. If no row is found, those
        /// fields keep their values.
        /// </summary>
        private void ObtenerDatosFcfactuven()
        {
            DataTable dtFactura = new DataTable();
            DB.SQLExec("SELECT GUID_ID, TOTALDOC, HUSOHORA FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + Environment.NewLine + Where(), ref dtFactura);
            if (dtFactura != null)
            {
                if (dtFactura.Rows.Count > 0)
                {
                    _Guid_id = Convert.ToString(dtFactura.Rows[0]["GUID_ID"]);
                    _TotalDocumento = Convert.ToDecimal(dtFactura.Rows[0]["TOTALDOC"]);
                    _HusoHora = Convert.ToString(dtFactura.Rows[0]["HUSOHORA"]);
                }
            }
            FUNCTIONS._DisposeDatatable(dtFactura);
        }

        /// <summary>
        /// Only the first matching delivery note is used. If there is none, customer, currency and
        /// currency total keep their previous values.
        /// </summary>
        private void ObtenerDatosC_albven()
        {
            DataTable dtFactura = new DataTable();
            DB.SQLExec(" SELECT CLIENTE, DIVISA, TOTALDIV FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + Environment.NewLine
            + " WHERE EMPRESA = " + DB.SQLString(_Empresa) + Environment.NewLine
            + " AND FACTURA = " + DB.SQLString(_Numero), ref dtFactura);
            if (dtFactura != null)
            {
                if (dtFactura.Rows.Count > 0)
                {
                    _Cliente = Convert.ToString(dtFactura.Rows[0]["CLIENTE"]);
                    _Divisa = Convert.ToString(dtFactura.Rows[0]["DIVISA"]);
                    _TotalDivisa = Convert.ToDecimal(dtFactura.Rows[0]["TOTALDIV"]);
                }
            }
        }

        /// <summary>
        /// Updates FCFACTUVEN using the number from _NumeroUpdate() in the filter, and returns the
        /// affected row count through tnRows, which _Save uses to decide whether to insert instead.
        /// On success for a certified invoice, it refreshes GUID, total and time zone. Under the
        /// VeriFactu flag it then updates ESTVERICER, filtered by the current _Numero.
        /// </summary>
        private bool Update(ref int tnRows)
        {

            ObtenerDatosC_albven();

            bool Ok = DB.SQLExec("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + " " + Environment.NewLine +
                                 "SET " + _UpdateFields() + ", MODAUTORIZ=" + DB.SQLString(_ModAutoriz) +
                                 " , MODAUTORIF=" + DB.SQLString(_ModAutorif) + " " + Environment.NewLine +
                                 Where(true), out tnRows);

            if (!Ok)
            {
                _MensajeError = "Se ha producido un error al actualizar la información de la tabla FCFACTUVEN." + Environment.NewLine + DB.Error_Message;
            }
            else if (_IsFacturaCERTIFICADA())
            {
                ObtenerDatosFcfactuven();
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    Ok = DB.SQLExec("UPDATE " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + " " + Environment.NewLine +
                                    "SET " + _UpdateEstvericerFields() + " , MODAUTORIZ=" + DB.SQLString(_ModAutoriz) +
                                    " , MODAUTORIF=" + DB.SQLString(_ModAutorif) + " " + Environment.NewLine +
                                    Where());

                    if (!Ok)
                    {
                        _MensajeError = "Se ha producido un error al actualizar la información de la tabla ESTVERICER." + Environment.NewLine + DB.Error_Message;
                    }
                }
            }

            return Ok;
        }

        /// <summary>
        /// Selects every FCFACTUVEN column for the current key. With a blank number it returns an
        /// empty table and _ExisteRegistro stays false. A query failure only sets _MensajeError,
        /// and the table's row count still decides _ExisteRegistro.
        /// </summary>
        private DataTable Load()
        {
            DataTable dtFactura = new DataTable();

            _ExisteRegistro = false;

            if (!String.IsNullOrWhiteSpace(_Numero))
            {
                if (!DB.SQLExec("SELECT * " + Environment.NewLine +
                                " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + Environment.NewLine +
                                Where(), ref dtFactura))
                {
                    _MensajeError = "Se ha producido un error al consultar la información de la tabla FCFACTUVEN. " + Environment.NewLine + DB.Error_Message;
                }
                _ExisteRegistro = dtFactura.Rows.Count > 0;
            }
            return dtFactura;
        }

        [ExcludeFromCodeCoverage]
        private DataTable LoadAutofactura()
        {
            DataTable dtFactura = new DataTable();

            _ExisteRegistro = false;

            if (!String.IsNullOrWhiteSpace(_Numero))
            {
                if (!DB.SQLExec("SELECT * " + Environment.NewLine +
                                " FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "AUTOFACTUR") + Environment.NewLine +
                                WhereAutofactura(), ref dtFactura))
                {
                    _MensajeError = "Se ha producido un error al consultar la información de la tabla FCFACTUVEN. " + Environment.NewLine + DB.Error_Message;
                }

                _ExisteRegistro = dtFactura.Rows.Count > 0;

                if (_ExisteRegistro)
                {
                    if (!dtFactura.Columns.Contains("numero")) dtFactura.Columns.Add("numero", typeof(string));
                    if (!dtFactura.Columns.Contains("borrador")) dtFactura.Columns.Add("borrador", typeof(string));
                    if (!dtFactura.Columns.Contains("tbai")) dtFactura.Columns.Add("tbai", typeof(string));
                    if (!dtFactura.Columns.Contains("qr_tbai")) dtFactura.Columns.Add("qr_tbai", typeof(string));
                    if (!dtFactura.Columns.Contains("anulado")) dtFactura.Columns.Add("anulado", typeof(Int32));
                    if (!dtFactura.Columns.Contains("n_serie")) dtFactura.Columns.Add("n_serie", typeof(string));
                    if (!dtFactura.Columns.Contains("ter_no_env")) dtFactura.Columns.Add("ter_no_env", typeof(bool));
                    if (!dtFactura.Columns.Contains("base")) dtFactura.Columns.Add("base", typeof(decimal));
                    if (!dtFactura.Columns.Contains("totaldoc")) dtFactura.Columns.Add("totaldoc", typeof(decimal));
                    if (!dtFactura.Columns.Contains("fecha_fac")) dtFactura.Columns.Add("fecha_fac", typeof(DateTime)).AllowDBNull = true;

                    foreach (DataRow dr in dtFactura.Rows)
                    {
                        dr["numero"] = dr["factura"];
                        dr["anulado"] = 0;
                        dr["ter_no_env"] = false;
                        dr["base"] = 0m;
                        dr["totaldoc"] = 0m;
                        dr["fecha_fac"] = DBNull.Value;
                    }
                }
            }
            return dtFactura;
        }

        /// <summary>
        /// Copies system and territory from the configuration and parses the document type into
        /// TipoDocCrearFactura. Enum.TryParse accepts a member name or a numeric string; anything
        /// else yields 0.
        /// </summary>
        private void ValoresDefectoConfiguracion()
        {
            _nSistema = FACTUCERT._FactuCertConfig._Sistema;

            _nTerritorio = FACTUCERT._FactuCertConfig._Territorio;

            _TipoCert = Enum.TryParse(Convert.ToString(FACTUCERT._FactuCertConfig._Tipo_Doc), out Negocio.Enums.TipoDocCrearFactura cert) ? cert : 0;
        }
        /// <summary>
        /// Builds the filter on empresa, ejercicio and numero from the current fields, with each
        /// value passed through DB.SQLString. When tlUpdate is true, the number comes from
        /// _NumeroUpdate() instead of _Numero.
        /// </summary>
        private string Where(bool tlUpdate = false)
        {
            return " WHERE empresa = " + DB.SQLString(_Empresa) + Environment.NewLine +
                   " AND ejercicio = " + DB.SQLString(_Ejercicio) + Environment.NewLine +
                   " AND numero = " + (tlUpdate ? DB.SQLString(_NumeroUpdate()) : DB.SQLString(_Numero));
        }

        [ExcludeFromCodeCoverage]
        private string WhereAutofactura()
        {
            return " WHERE empresa = " + DB.SQLString(_Empresa) + Environment.NewLine +
                   " AND ejercicio = " + DB.SQLString(_Ejercicio) + Environment.NewLine +
                   " AND factura = " + DB.SQLString(_Numero);
        }

        [ExcludeFromCodeCoverage]
        private bool Load(DataTable tdtFactura)
        {
            if (tdtFactura != null && tdtFactura.Rows.Count > 0)
            {
                DataRow dr = tdtFactura.Rows[0];
                _Load(dr);

                // For a self-invoice the condition stops at _EsAutofactura, so the modificado
                // column, which LoadAutofactura does not add, is never read for it.
                if (_EsAutofactura || ((dr["modificado"] != null && (Convert.ToInt32(dr["modificado"]) == 0))
                                      || ((dr["anulado"] != null && Convert.ToInt32(dr["anulado"]) != 0)))) //Si es factura original o Factura Anulada
                {
                    _oDatosVerifactu();
                }
                else
                {
                    string tcEmpresaMod = Convert.ToString(dr["empresa"]);
                    string tcEjercicioMod = Convert.ToString(dr["ejercicio"]);
                    string tcNumeroMod = Convert.ToString(dr["numero"]);
                    _oDatosVerifactuModificado(tcEmpresaMod, tcEjercicioMod, tcNumeroMod);
                }
            }
            else
            {
                _DescargarDatos();
                _cNSerie = FunctionsFactuCert._SerieTerminal(false);
            }
            return true;
        }


        [ExcludeFromCodeCoverage]
        protected override void _Load(DataRow tdrDocumento)
        {
            base._Load(tdrDocumento);

            if (!_EsAutofactura)
            {
                _ModAutoriz = Convert.ToString(tdrDocumento["modautoriz"]);
                _ModAutorif = Convert.ToString(tdrDocumento["modautorif"]);
                _Modificado = Convert.ToInt32(tdrDocumento["modificado"]);
                _Guid_id = Convert.ToString(tdrDocumento["guid_id"]);
            }
        }

        [ExcludeFromCodeCoverage]
        public override bool _Load(object toDocumento)
        {
            _EsFacturaAnulada = toDocumento is obveVanFraAnulada;
            _EsAutofactura = toDocumento is obveVanFraAutoFactura;

            dynamic documento = toDocumento;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
            {
                return Load(documento._Empresa, documento._Letra + documento._Numero, documento._Cabecera._Ejercicio);
            }
            else
            {
                return Load(documento._Empresa, documento._Numero, documento._Cabecera._Ejercicio);
            }
        }

        /// <summary>
        /// Deletes the FCFACTUVEN row for the given company and number in the current exercise,
        /// then the ESTVERICER row when the VeriFactu flag is on. The data are cleared only when
        /// both deletes succeed. _cNumeroLoad is also set to the number.
        /// </summary>
        public override bool _Delete(string tcEmpresa, string tcNumero)
        {
            bool ok = false;

            _Empresa = tcEmpresa;
            _Numero = tcNumero;
            _cNumeroLoad = tcNumero;

            ok = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "FCFACTUVEN") + Environment.NewLine + Where());

            if (ok)
            {
                if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    ok = DB.SQLExec("DELETE FROM " + DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER") + Environment.NewLine + Where());
                }

                if (ok)
                {
                    _DescargarDatos();
                }
                else
                {
                    _MensajeError = "Se ha producido un error al borrar la información de la tabla ESTVERICER." + Environment.NewLine + DB.Error_Message;
                }
            }
            else
            {
                _MensajeError = "Se ha producido un error al borrar la información de la tabla FCFACTUVEN." + Environment.NewLine + DB.Error_Message;
            }
            return ok;
        }

        /// <summary>
        /// Deletes using the current company and number.
        /// </summary>
        public override bool _Delete()
        {
            bool ok = _Delete(_Empresa, _Numero);

            if (ok)
            {
                _DescargarDatos();
            }
            return ok;
        }

        /// <summary>
        /// Re-reads the session company and exercise and the configuration defaults, the same
        /// values Inicializar sets.
        /// </summary>
        public void _AsignarValoresDefecto()
        {
            _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            ValoresDefectoConfiguracion();
        }

        /// <summary>
        /// Runs the FCFACTUVEN query for the current key and disposes the result. As a side effect
        /// it updates _ExisteRegistro and, on failure, _MensajeError. Self-invoices are not looked
        /// up here.
        /// </summary>
        public bool _Existe()
        {
            DataTable dtFactura = Load();
            bool existe = (dtFactura != null && dtFactura.Rows.Count > 0);
            FUNCTIONS._DisposeDatatable(dtFactura);
            return existe;
        }

        /// <summary>
        /// A blank exercise falls back to the trimmed session exercise. After loading, if the
        /// number has two or more characters, its first two are checked against FCLETRAS joined to
        /// LETRAS with TERCEROS = 1. A match sets _TipoCert to CertificadaTerceros, replacing the
        /// configuration default. The method returns the result of the private Load.
        /// </summary>
        public bool _Load(string tcEmpresa, string tcNumero, string tcEjercicio = "")
        {
            DataTable dtFactura;
            bool lOk = true;

            if (String.IsNullOrWhiteSpace(tcEjercicio))
            {
                tcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim();
            }
            lOk = Load(tcEmpresa, tcNumero, tcEjercicio);

            if (!string.IsNullOrEmpty(tcNumero) && tcNumero.Length > 1)
            {
                dtFactura = new DataTable();
                var letraseriedocumento = tcNumero.Substring(0, 2);
                if (DB.SQLExec("SELECT LETRA " + Environment.NewLine +
                               " FROM " + DB.SQLDatabase("FACTUCERT", "FCLETRAS") + " f" + Environment.NewLine +
                               " INNER JOIN " + DB.SQLDatabase("COMUNES", "LETRAS") + " l on f.LETRA = l.CODIGO" +
                               " WHERE f.LETRA = " + DB.SQLString(letraseriedocumento) + Environment.NewLine +
                               " AND TERCEROS = 1", ref dtFactura) && dtFactura != null && dtFactura.Rows.Count > 0)
                {
                    _TipoCert = Negocio.Enums.TipoDocCrearFactura.CertificadaTerceros;
                }
            }
            return lOk;
        }

        /// <summary>
        /// Writes only when certified billing is active for the invoice date returned by the
        /// data-access object, or when the number ends in "B". Otherwise nothing is written and
        /// true is returned.
        /// </summary>
        public bool _Save(string tcEmpresa, string tcNumero)
        {
            bool ok = true;
            int nRow = 0;

            _Empresa = tcEmpresa;
            _Numero = tcNumero;

            if (FACTUCERT
                .SeConsideraActivadaFacturacionCertificada(
                    _oDatosAdicionalesFacturarAlbaranDA.GetFechaFactura(_Empresa, _Numero)) 
                || _Numero.EndsWith("B"))
            {
                // Under _Sistema 2 or 3, series for which FACTUCERT.SerieNoCertificada or
                // SerieCertificadaTerceros holds get empty model values. In the same case, a
                // number ending in "B" fills a blank _Borrador.
                if (_Sistema == 2 || _Sistema == 3)
                {
                    if (!String.IsNullOrWhiteSpace(tcNumero) && tcNumero.Length >= 2)
                    {
                        if (FACTUCERT.SerieNoCertificada(tcNumero.Substring(0, 2)) ||
                            FACTUCERT.SerieCertificadaTerceros(tcNumero.Substring(0, 2)))
                        {
                            _ModAutoriz = string.Empty;
                            _ModAutorif = string.Empty;
                        }
                    }

                    if (_Numero.EndsWith("B")
                        && string.IsNullOrWhiteSpace(_Borrador))
                    {
                        _Borrador = _Numero;
                    }
                }

                // If nRow is 0 after the update, the row is treated as missing and Insert runs.
                // Insert's result then replaces the update's result.
                ok = Update(ref nRow);
                if (nRow == 0)
                {
                    ok = Insert();
                }
            }

            return ok;
        }

        /// <summary>
        /// Besides the base reset, this clears the existence flag and the annulled flag.
        /// </summary>
        public override void _DescargarDatos()
        {
            base._DescargarDatos();

            _ExisteRegistro = false;
            _EsFacturaAnulada = false;
        }

        [ExcludeFromCodeCoverage]
        private void _oDatosVerifactu()
        {
            DataTable dtVerifactu = new DataTable();

            DB.SQLExec($@"SELECT csv, xml_ce, fechareg, guid_emp, terminal, encadena, id_fc, huella, sistema 
                              FROM {DB.SQLDatabase(FACTUCERT._NombreAddOn, "ESTVERICER")}
                              WHERE empresa = {DB.SQLString(_Empresa)} AND 
                                    ejercicio = {DB.SQLString(_Ejercicio)} AND 
                                    numero = {DB.SQLString(_Numero)} AND 
                                    tiporeg = {(!_EsFacturaAnulada && !_EsAutofactura ? '0' : _EsFacturaAnulada ? '2' : '8')}", ref dtVerifactu);
            if (dtVerifactu != null)
            {
                if (dtVerifactu.Rows.Count > 0)
                {
                    _cCSV = Convert.ToString(dtVerifactu.Rows[0]["csv"]);
                    _cFicheroXML = Convert.ToString(dtVerifactu.Rows[0]["xml_ce"]).Trim();
                    _dFechaRegistro = Convert.ToDateTime(dtVerifactu.Rows[0]["fechareg"]);
                    _Guid_Emp = Convert.ToString(dtVerifactu.Rows[0]["guid_emp"]);
                    _Terminal = Convert.ToString(dtVerifactu.Rows[0]["terminal"]);
                    _Encadena = Convert.ToString(dtVerifactu.Rows[0]["encadena"]);
                    _Id_fc = Convert.ToString(dtVerifactu.Rows[0]["id_fc"]);
                    _HuellaEncadenamiento = Convert.ToString(dtVerifactu.Rows[0]["huella"]);
                    if (_EsFacturaAnulada || _EsAutofactura)
                    {
                        _Sistema = Convert.ToInt32(dtVerifactu.Rows[0]["sistema"]);
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(dtVerifactu);

        }

        /// <summary>
        /// Looks up the latest modified-invoice record for the given key and, if that record has a
        /// GUID, the ESTVERICER record with that GUID. Fields are assigned only when the ESTVERICER
        /// record is found. QR, system and terminal come from the modification record, and the rest
        /// from ESTVERICER. If either lookup fails, nothing changes.
        /// </summary>
        private void _oDatosVerifactuModificado(string empresa, string ejercicio, string numero)
        {
            EstvericerDTO dtEstveric = null;
            RegistroModocertDTO registroMod = null;
            registroMod = _oDatosAdicionalesFacturarAlbaranDA.GetUltimoIdentificadorFacturaModificada(empresa, ejercicio, numero);
            if (registroMod != null && !string.IsNullOrEmpty(registroMod.Guid_Id))
            {
                dtEstveric = _oDatosAdicionalesFacturarAlbaranDA.GetRegistroEstVeriCert(registroMod.Guid_Id);
            }
            if (dtEstveric != null)
            {
                _CSV = dtEstveric.Csv;
                _FicheroXML = dtEstveric.Xml_ce.Trim();
                _Guid_Emp = dtEstveric.Guid_emp;
                _QRVERIFAC = registroMod.QR_verifac;
                _Sistema = registroMod.Sistema;
                _TipoEnvio = dtEstveric.Tipoenvio;
                _FechaRegistro = dtEstveric.Fechareg;
                _HuellaEncadenamiento = dtEstveric.Huella;
                _Encadena = dtEstveric.Encadena;
                _Terminal = registroMod.Terminal;
                _Id_fc = dtEstveric.Id_fc;
            }
        }
    }
}
