/*
 * Duplicates an existing accounting entry under a new entry number and date, together with the
 * rows that other tables link to its lines. _ShowDialog drives the process: a first form sets the
 * new date, sales and purchase entries get a second form that supplies invoice number, dates and
 * taxable base, and procesoDuplicar then reserves a number and copies the data. Copying goes
 * through a temporary database: rows are cloned with SELECT INTO, rewritten there with UPDATE
 * statements so they carry the new number, invoice and line keys, and then inserted into the real
 * tables before the temporary database is dropped. duplicarTabla repeats that cycle for each
 * related table, and TratamientoEspecial supplies the table-specific rewrites from fields that the
 * dialogs and procesoDuplicar filled in earlier, so those steps must run in that order. After the
 * copy, the new entry is reloaded to apply a changed base, clear previous-year flags and
 * optionally create forecasts.
 */
#region Using Directives

using brinoria.@global;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.functions.Clases;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using brinoria.interficies;
using Microsoft.Practices.ObjectBuilder2;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.contabilidad
{

    /// <summary>
    /// The source of the copy is the entry held in _oAsiento and its number in _Numero; the other
    /// fields carry values from the dialogs to the SQL steps of one duplication.
    /// </summary>
    public class AsientosDuplicar
    {
        #region Local Variables ....

        /// <summary>
        /// Number of the entry being copied; procesoDuplicar uses it to select the source ASIENTOS
        /// rows, and _ShowDialog replaces it with the new number when the copy succeeds, so
        /// afterwards it identifies the copy rather than the original.
        /// </summary>
        protected internal int _Numero = 0;
        /// <summary>
        /// Invoice number of the copy; _ShowDialog reads it back through the second form's
        /// _AsientoDuplicar, which is this same instance, so _cFactura ends up holding whatever
        /// this property contains when that form closes.
        /// </summary>
        public string _Factura { get; set; } = string.Empty;
        /// <summary>
        /// Text of the last refusal or failure, set by ComprobarDuplicacion and
        /// _ObtenerNumeroAsiento; nothing in this class clears it between calls.
        /// </summary>
        private string _cMensaje_Error = string.Empty;

        /// <summary>
        /// Date of the new entry, written to FECHA, FECHA_ASI and similar columns of the copied
        /// rows; the _Fecha setter keeps only its date part.
        /// </summary>
        private DateTime _dFecha = DateTime.Today;

        /// <summary>
        /// These values are filled from the sales or purchase form and read by TratamientoEspecial
        /// when the tax rows are rewritten; for other entry types they keep their initial values,
        /// except the three dates, which _ShowDialog resets to _Fecha.
        /// </summary>
        private string _cFactura = string.Empty;
        private string _cFacturaExpedicion = string.Empty;
        private DateTime _dFechaFactura = DateTime.Today;
        private DateTime _dFechaOperacion = DateTime.Today;
        private DateTime _dFechaRegistro = DateTime.Today;
        private string _cDescripcionFactura = string.Empty;
        /// <summary>
        /// Starts as the session user, but procesoDuplicar overwrites it with a hash for each
        /// ASIENTOS line and TratamientoEspecial overwrites it again for MOD347I rows, so its value
        /// depends on which step ran last.
        /// </summary>
        private string _cUsuario = EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_usuario).ToString();
        /// <summary>
        /// Company code that scopes every query here; it is read once, when the object is created.
        /// </summary>
        private string _cEmpresa = EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_empresa).ToString();

        /// <summary>
        /// Prefix of the temporary database name; empty until procesoDuplicar sets it, and every
        /// temporary table reference is built as this prefix followed by the logical database name,
        /// such as GESTION.
        /// </summary>
        private string _cRaizDataBaseTemporal = string.Empty;

        /// <summary>
        /// Source entry; several methods cast it to Asientos, so an IAsientos of any other concrete
        /// type would throw InvalidCastException at those casts.
        /// </summary>
        protected internal IAsientos _oAsiento = new Asientos();
        /// <summary>
        /// New and original taxable base from the invoice forms; the new base is written into the
        /// copied lines only when it is non-zero and differs from the original.
        /// </summary>
        private decimal _nBaseImponible = 0;
        private decimal _nBaseImponibleOriginal = 0;

        /// <summary>
        /// ASI key of the line currently being copied; procesoDuplicar regenerates it for each
        /// ASIENTOS row and TratamientoEspecial writes it into the related rows, which is how they
        /// get linked to the new line.
        /// </summary>
        private string _cNewAsi = string.Empty;
        /// <summary>
        /// Created once per instance, so every row of one duplication, across all tables, shares
        /// the same INVOICEID.
        /// </summary>
        private string _cInvoiceID = Guid.NewGuid().ToString();
        /// <summary>
        /// When true, _ShowDialog calls _GenerarPrevisiones on the new entry after the copy and
        /// adjustments.
        /// </summary>
        private bool _lGenerarPrevisiones = false;

        /// <summary>
        /// Self-billed invoice data from the purchase form; a non-empty _cFacturaAutorepercutido
        /// replaces the invoice number in IVAREPER and the ORDEN value in IVASOPOR, and it is also
        /// the invoice given to ASIENTOS lines whose FACTURA differs from the source entry's
        /// invoice.
        /// </summary>
        private DateTime _dFechaAutorepercutido = DateTime.Today;
        private string _cFacturaAutorepercutido = string.Empty;
        private string _cConceptoAutorepercutido = string.Empty;
        /// <summary>
        /// Order number for IVASOPOR rows; fetched from the counter only while it is zero, so every
        /// IVASOPOR row of one duplication gets the same number.
        /// </summary>
        private int _nOrden = 0;

        #endregion Local Variables

        #region Events

        /// <summary>
        /// Raised through ForceRefreshProperty with the name of the property a listener should
        /// refresh.
        /// </summary>
        public delegate void Delegar_Refresh_Object(object sender, string tcNombrePropiedad);
        public event Delegar_Refresh_Object _Refresco_Objecto_Visual;

        /// <summary>
        /// Copies the event into a local before testing it, so the delegate cannot turn null
        /// between the test and the call; with no subscribers nothing happens.
        /// </summary>
        private void ForceRefreshProperty(string tcPropiedad)
        {
            Delegar_Refresh_Object localInvoker = _Refresco_Objecto_Visual;
            if (localInvoker != null)
            {
                localInvoker(this, tcPropiedad);
            }
        }

        #endregion Events

        #region xTotal Properties.

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name; with no subscribers nothing is
        /// raised.
        /// </summary>
        internal void NotifyPropertyChanged(string tcNombrePropiedad)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(tcNombrePropiedad));
            }
        }

        /// <summary> Propietat paramatritzable</summary>
        public string _Mensaje_Error { get { return _cMensaje_Error; } set { _cMensaje_Error = value; } }

        /// <summary>
        /// The setter rebuilds the value from year, month and day, so a time such as 15:30 is
        /// dropped and midnight of the same day is stored; the getter returns that stored value.
        /// </summary>
        public DateTime _Fecha
        {
            get { return _dFecha; }
            set
            {
                DateTime date = new DateTime(value.Year, value.Month, value.Day);
                _dFecha = date;
            }
        }

        #endregion xTotal Properties.

        #region xTotal Métodos de acción.
        /// <summary>
        /// Runs the whole duplication: it returns without copying if either form is not closed with
        /// OK or no entry number can be obtained, and on success leaves the new number in _Numero.
        /// </summary>
        public void _ShowDialog()
        {
            // Stays true for entry types without a second form, so they go straight to copying
            // once the first form returns OK.
            var LLResultOK = true;
            // The form receives this instance through _AsientoDuplicar, so anything it sets there
            // is what the steps below read.
            using (var _oForm = new frmAsientosDuplicar())
            {
                _oForm._AsientoDuplicar = this;
                _oForm._ShowDialog();

                if (_oForm.DialogResult == DialogResult.OK)
                {
                    //Inicializar fechas con la fecha del nuevo asiento
                    _dFechaFactura = _Fecha;
                    _dFechaOperacion = _Fecha;
                    _dFechaRegistro = _Fecha;

                    // Only sales and purchase invoice entries open a second form; any other type
                    // keeps the three dates equal to _Fecha and the invoice fields as they were.
                    switch (((Asientos)_oAsiento)._TipoAsiento)
                    {
                        case eTipoAsiento.AsientoFacturaVenta:

                            // The form starts from the new entry date; its values are copied back
                            // however it closed, but only an OK result lets the copy proceed.
                            var _frm = new frmAsientosDuplicarVenta(_Fecha);
                            _frm._AsientoDuplicar = this;
                            _frm._ShowDialog();

                            _dFechaFactura = _frm._FechaFactura;
                            _dFechaOperacion = _frm._FechaOperacion;
                            _cFactura = _frm._AsientoDuplicar._Factura;
                            _cFacturaExpedicion = _frm._FacturaExpedicion;
                            _lGenerarPrevisiones = _frm._GenerarPrevisiones;
                            _cDescripcionFactura = _frm._DescripcionFactura;
                            _nBaseImponible = _frm._BaseImponible;
                            _nBaseImponibleOriginal = _frm._BaseImponibleOriginal;

                            LLResultOK = _frm.DialogResult == DialogResult.OK;
                            break;

                        case eTipoAsiento.AsientoFacturaCompra:
                            // A purchase entry with no VAT lines that is not marked exempt gets no
                            // form: its invoice number comes from _NumeroFacturaNomina, which
                            // yields an empty string when the supplier is blank or not a worker
                            // account, or no free number is found.
                            if (((Asientos)_oAsiento)._LineasIVA.Count == 0 && !((Asientos)_oAsiento)._llIvaExento)  //liquidación de retenciones
                            {
                                _cFactura = _NumeroFacturaNomina(_cEmpresa, ((Asientos)_oAsiento)._Proveedor);
                                LLResultOK = true;
                            }
                            else
                            {
                                // Unlike the sales form, this one also supplies a registration
                                // date and the self-billed invoice number, date and concept.
                                var _frmFC = new frmAsientosDuplicarCompra(_Fecha);
                                _frmFC._AsientoDuplicar = this;
                                _frmFC._ShowDialog();

                                _dFechaFactura = _frmFC._FechaFactura;
                                _dFechaOperacion = _frmFC._FechaOperacion;
                                _dFechaRegistro = _frmFC._FechaRegistro;
                                _cFactura = _frmFC._AsientoDuplicar._Factura;
                                _lGenerarPrevisiones = _frmFC._GenerarPrevisiones;
                                _nBaseImponible = _frmFC._BaseImponible;
                                _nBaseImponibleOriginal = _frmFC._BaseImponibleOriginal;

                                _dFechaAutorepercutido = _frmFC._FechaAutorepercutido;
                                _cFacturaAutorepercutido = _frmFC._FacturaAutopercutido;
                                _cConceptoAutorepercutido = _frmFC._ConceptoAutopercutido;

                                LLResultOK = _frmFC.DialogResult == DialogResult.OK;
                            }
                            break;
                    }
                    if (LLResultOK)
                    {
                        // Returns 0 when the source has no ASIENTOS rows or no number could be
                        // reserved; in that case the method ends without reloading anything.
                        int lnAsiento = procesoDuplicar();
                        if (lnAsiento == 0)
                        {
                            return;
                        }
                        Asientos toAsiento = new Asientos();
                        // Reloads the copy from the database so the adjustments below work on the
                        // rows just inserted.
                        toAsiento._Load(_cEmpresa, lnAsiento);
                        // Example: original base 1000 and new base 1200; a line on a sales or
                        // purchase account with Haber 1000 becomes Haber 1200, and such a line
                        // with Haber 0 gets Debe 1200. Lines on other accounts keep their amounts,
                        // and the entry is saved only in this branch.
                        if (_nBaseImponible != 0 && _nBaseImponibleOriginal != _nBaseImponible)
                        {
                            toAsiento._PropuestaAutomatica = true;
                            toAsiento._OrigenAsiento = eTipoOrigenAsiento.EntradaAsientos;
                            toAsiento._oForm = new frmAsientos();
                            //Aquí se aplica la nueva base
                            foreach (var _oLinea in toAsiento._Lineas)
                            {
                                if (CONTABILIDAD._EsVenta(_oLinea._Cuenta) || CONTABILIDAD._EsCompra(_oLinea._Cuenta))
                                {
                                    if (_oLinea._Haber != 0)
                                    {
                                        _oLinea._Haber = _nBaseImponible;
                                    }
                                    else
                                    {
                                        _oLinea._Debe = _nBaseImponible;
                                    }
                                }
                            }
                            toAsiento._Save();
                        }

                        // Only sales entries get the previous-year review, and that review saves
                        // the entry itself.
                        if (toAsiento._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                        {
                            // Revisar caracter IVA exento, ejercicios anteriores
                            revisionRegIvaReperExenDupliEjerAnt(toAsiento);
                        }

                        // Forecasts are generated after the base change and review above, so they
                        // work from the final lines.
                        if (_lGenerarPrevisiones)
                        {
                            toAsiento._GenerarPrevisiones();
                        }

                        _Numero = lnAsiento;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the source entry's ASIENTOS rows and their linked rows under a newly reserved
        /// number and returns that number, or 0 when there is nothing to copy or no number. The
        /// order is: reserve number, create temporary database, SELECT INTO, rewrite each line and
        /// copy its related tables, INSERT back, drop the temporary database.
        /// </summary>
        private int procesoDuplicar()
        {
            int lnAsi = 0;
            // Columns left out of both the SELECT INTO and the final INSERT, so the new rows do
            // not inherit these values from the source entry.
            List<string> lisColumnasExcluirAsientos = new List<string> { "PUNTEO", "ARQUEO", "ARCHIVO", "CIERRE89", "LIBRO", "FCREADO", "CONCIFECHA", "CONCIAUT", "CAPTURE", "ISV", "EXPORTAR", "CONCICONCEP", "DTS", "MANUAL", "ENTRADAMAN" };
            string tcDB = "GESTION";
            string tcTabla = "ASIENTOS";
            // Matches every line of the source entry; the same condition is reused in the
            // temporary database, where each line still carries the old NUMERO until its own
            // UPDATE changes it.
            string tcCondicion = " WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND NUMERO = " + DB.SQLString(_Numero);
            string queryColumnasSet = string.Empty;
            System.Data.DataTable dtAsientos = new System.Data.DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(tcDB, tcTabla) + " " + tcCondicion, out dtAsientos);

            // With no source rows nothing is reserved or created and 0 is returned.
            if (dtAsientos.Rows.Count > 0)
            {
                // The number is reserved before anything is copied; 0 means _ObtenerNumeroAsiento
                // failed and stops the copy here.
                lnAsi = _ObtenerNumeroAsiento();
                if (lnAsi == 0)
                {
                    return 0;
                }

                // Timestamped prefix, so each duplication gets its own temporary database; every
                // later temporary table reference depends on it being set here first.
                _cRaizDataBaseTemporal = ObtenerDataBaseName();

                CrearDataBaseTemporal(tcDB);
                // The column list is read from the real database's schema and reused unchanged for
                // the INSERT at the end, keeping both statements aligned column for column.
                string lcCamposSelectInsert = ObtenerCamposSelect(ObtenerNombreBdReal(tcDB), tcTabla, lisColumnasExcluirAsientos);
                DB.SQLExec("SELECT " + lcCamposSelectInsert + " INTO [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]" + " FROM " + DB.SQLDatabase(tcDB, tcTabla) + " " + tcCondicion);

                string lcReferencia = string.Empty;
                string lcFactura = string.Empty;
                string lcDefinicion = string.Empty;
                // One GUID per duplication, written to every copied line.
                string lcGUID = Guid.NewGuid().ToString().ToUpper();
                string lcFactquery = "";
                string lcFactqueryValues = "";
                List<Tuple<string, object>> PK = new List<Tuple<string, object>>();

                foreach (DataRow row in dtAsientos.Rows)
                {
                    //Detok trae siempre el numero original, para corregirlo se debe actualizar con el nuevo numero cuando la referencia sea el numero del asiento
                    lcDefinicion = row["DEFINICION"].ToString().Trim();

                    // When the reference is just the old entry number, it is replaced by the new
                    // one padded to 25 characters. Example: REFERENCIA '1234' with trailing
                    // spaces, NUMERO 1234 and new number 1300 give '1300' followed by 21 spaces;
                    // any other reference is kept.
                    if (row["REFERENCIA"].ToString().TrimEnd() == row["NUMERO"].ToString())
                    {
                        lcReferencia = lnAsi.ToString().PadRight(25);
                    }
                    else
                    {
                        lcReferencia = row["REFERENCIA"].ToString();
                    }
                    // Lines carrying the source invoice get the new invoice, and the text between
                    // the first '[' and the first ']' of DEFINICION is replaced: 'Fra [123] cli'
                    // with new invoice '456' becomes 'Fra [456] cli'. Other lines get the
                    // self-billed invoice, left-padded to the configured purchase invoice length.
                    if (row["FACTURA"].ToString().Trim() == _oAsiento._Factura.Trim())
                    {
                        lcFactura = _cFactura;
                        if (lcDefinicion.Contains("[") && lcDefinicion.Contains("]"))
                        {
                            lcDefinicion = lcDefinicion.Substring(0, lcDefinicion.IndexOf("[") + 1) + lcFactura.Trim() + lcDefinicion.Substring(lcDefinicion.IndexOf("]"));
                        }
                    }
                    else
                    {
                        lcFactura = _cFacturaAutorepercutido.Trim().PadLeft(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                    }

                    // New ASI for this line; it must be set before the duplicarTabla calls below
                    // because TratamientoEspecial writes it into every related row of this line.
                    _cNewAsi = FUNCTIONS._Random_Asi(20, '0');
                    // USUARIO of the copied line becomes a SHA-256 hash of the current time, the
                    // line number and the new entry number, so the input differs for each line.
                    _cUsuario = Criptografia.GenerateSHA256String(DateTime.Now.ToString(EW_GLOBAL._CustomFormatDate).Trim() + DB.SQLString(row["LINEA"].ToString().Trim()) + lnAsi.ToString().Trim());
                    // PK is rebuilt for each row from the source company, entry number and line,
                    // and _GetCampoValorInsertValidCheck fills lcFactqueryValues, which becomes
                    // the VALIDCHECK value below.
                    PK.Clear();
                    PK.Add(new Tuple<string, object>("EMPRESA", this._cEmpresa));
                    PK.Add(new Tuple<string, object>("NUMERO", this._Numero));
                    PK.Add(new Tuple<string, object>("LINEA", DB.SQLString(row["LINEA"].ToString())));
                    FUNCTIONS._GetCampoValorInsertValidCheck("GESTION", "ASIENTOS", PK, ref lcFactquery, ref lcFactqueryValues);

                    // Rewrites this one line in the temporary table; the LINEA filter plus the old
                    // NUMERO in tcCondicion make each line match only once, since its NUMERO
                    // changes here.
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  USUARIO = " + DB.SQLString(_cUsuario) + ", "
                                       + "  NUMERO = " + DB.SQLString(lnAsi) + ", "
                                       + "  DEFINICION = " + DB.SQLString(lcDefinicion) + ", "
                                       + "  FECHA = " + DB.SQLString(_Fecha) + ", "
                                       + "  FACTURA = " + DB.SQLString(lcFactura) + ", "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + "  REFERENCIA = " + DB.SQLString(lcReferencia) + ", "
                                       + "  GUID = " + DB.SQLString(lcGUID) + ", "
                                       + "  INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + "  VALIDCHECK = " + lcFactqueryValues + " "
                                       + tcCondicion + " AND LINEA = " + DB.SQLString(row["LINEA"].ToString()) + " ");

                    //IVAREPER
                    duplicarTabla("GESTION", "IVAREPER", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //IVA_EXEN
                    duplicarTabla("GESTION", "IVA_EXEN", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //IVASOPOR
                    duplicarTabla("GESTION", "IVASOPOR", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //RETREPER
                    duplicarTabla("GESTION", "RETREPER", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //RETSOPOR
                    duplicarTabla("GESTION", "RETSOPOR", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //OBSERASI
                    duplicarTabla("GESTION", "OBSERASI", "WHERE ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //FRACEE
                    duplicarTabla("GESTION", "FRACEE", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND PROVEEDOR = " + DB.SQLString(row["PROVEEDOR"].ToString()) + " AND NUMFRA = " + DB.SQLString(row["FACTURA"].ToString().Trim().PadLeft(10)));

                    //MOD347I
                    duplicarTabla("GESTION", "MOD347I", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND NUMFRA = " + DB.SQLString(row["FACTURA"].ToString()) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //OTRASIEN
                    duplicarTabla("GESTION", "OTRASIEN", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //EOS
                    duplicarTabla("GESTION", "EOS", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                    //ASIMEM
                    duplicarTabla("GESTION", "ASIMEM", "WHERE EMPRESA = " + DB.SQLString(_cEmpresa) + " AND ASI = " + DB.SQLString(row["ASI"].ToString()));

                }

                // All rewritten lines reach the real table in one statement after the loop, so the
                // related tables are already copied when the ASIENTOS rows appear.
                DB.SQLExec("INSERT INTO [" + ObtenerNombreBdReal(tcDB) + "].dbo.[" + tcTabla + "]" + " (" + lcCamposSelectInsert + ")" + " SELECT " + lcCamposSelectInsert + " FROM [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]" + " ");

                // Dropping the temporary database also removes every temporary table left by
                // duplicarTabla.
                EliminarDataBaseTemporal(tcDB);
            }

            return lnAsi;
        }

        /// <summary>
        /// Clears the previous-year flags on the copy's output VAT and type 2 exempt lines. If the
        /// entry has previous-year period data and any such line has an operation date before the
        /// current period but inside that previous period, the entry is saved once with the SII
        /// motive '.' and again with it cleared; otherwise it is saved once.
        /// </summary>
        private void revisionRegIvaReperExenDupliEjerAnt(Asientos toAsiento)
        {
            //quitar la marca de ejerciico anterior ejercicio posterior
            toAsiento
                ._Lineas
                .Where(lin => lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido)
                .ForEach(lin => resetarCamposDupEjerAnt(lin._DatosIva));

            // Both loops only change the loaded objects; nothing reaches the database until a
            // _Save below.
            toAsiento
                ._Lineas
                .Where(lin => lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2)
                .ForEach(lin => resetarCamposDupEjerAnt(lin._DatosIvaExento));

            // Without previous-year data there is nothing to check, so the cleared flags are saved
            // and the method ends.
            if (toAsiento._DicEjerAntDatos.Count == 0)
            {
                toAsiento._Save();
                return;
            }

            // A line counts as previous-year only if its operation date is earlier than
            // ldPeriodoIni and inside the periodoini to periodofin range of _DicEjerAntDatos.
            var ldPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wd_periodoini));
            var ldPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wd_periodofin));

            // Example: with ldPeriodoIni on the first day of the year and the dictionary period
            // covering the year before, an output VAT line whose operation date is the day before
            // ldPeriodoIni matches; a line dated inside the current period does not.
            var hasCaracterEjercicioAnterior = toAsiento
                ._Lineas
                .Where(lin => lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && lin._DatosIva._FechaOper < ldPeriodoIni &&
                (lin._DatosIva._FechaOper >= Convert.ToDateTime(toAsiento._DicEjerAntDatos["periodoini"]) &&
                 lin._DatosIva._FechaOper <= Convert.ToDateTime(toAsiento._DicEjerAntDatos["periodofin"])))
                .Count() > 0;

            // Exempt lines are checked only when no output VAT line matched.
            if (!hasCaracterEjercicioAnterior)
            {
                hasCaracterEjercicioAnterior = toAsiento
                .     _Lineas
                    .Where(lin => lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2 && lin._DatosIvaExento._FechaOper < ldPeriodoIni &&
                    (lin._DatosIvaExento._FechaOper >= Convert.ToDateTime(toAsiento._DicEjerAntDatos["periodoini"]) &&
                     lin._DatosIvaExento._FechaOper <= Convert.ToDateTime(toAsiento._DicEjerAntDatos["periodofin"])))
                .Count() > 0;
            }

            if (hasCaracterEjercicioAnterior)
            {
                // Only output VAT lines that are neither community nor cash-criterion get the
                // marker, although the check above considered all output VAT lines.
                toAsiento
                ._Lineas
                .Where(lin => lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && !lin._DatosIva._Comunitari && !lin._DatosIva._CritCaja)
                .ForEach(lin => { lin._DatosIva._DatosSII._SIIMotivo = "."; });

                toAsiento
               ._Lineas
               .Where(lin => lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2)
               .ForEach(lin => { lin._DatosIvaExento._DatosSII._SIIMotivo = "."; });

                // The entry is saved with the '.' marker and saved again after the marker is
                // cleared, so whatever _Save does with that value happens in the first save, and
                // the stored motive ends up empty.
                toAsiento._Save();

                //Resetear caracter ejercicio anterior
                toAsiento
                   ._Lineas
                  .Where(lin => lin._DatosIva != null && lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido && !lin._DatosIva._Comunitari && !lin._DatosIva._CritCaja)
                  .ForEach(lin => { lin._DatosIva._DatosSII._SIIMotivo = ""; });

                toAsiento
                    ._Lineas
                    .Where(lin => lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == 2)
                    .ForEach(lin => { lin._DatosIvaExento._DatosSII._SIIMotivo = ""; });

                toAsiento._Save();
            }
        }

        /// <summary>
        /// Both overloads clear the same two flags, one on output VAT data and one on exempt data.
        /// </summary>
        private void resetarCamposDupEjerAnt(brinoria.interficies.IAsientosDatosIva toDatosIva)
        {
            toDatosIva._TrasEjAnt = false;
            toDatosIva._AsiEjePost = false;
        }

        /// <summary>
        /// Same as the overload above, for the exempt-data interface.
        /// </summary>
        private void resetarCamposDupEjerAnt(brinoria.interficies.IAsientosDatosIvaExento toDatosIvaExento)
        {
            toDatosIvaExento._TrasEjAnt = false;
            toDatosIvaExento._AsiEjePost = false;
        }

        /// <summary>
        /// Reserves the next entry number by incrementing EMPRESA.ASIENTO and reading it back in
        /// one transaction, repeating while an entry with that number exists. Example: counter at
        /// 100 with entry 101 present yields 101 on the first pass, which exists, then 102. Returns
        /// 0 when a statement fails or no company row is found, and after 51 passes without a free
        /// number, setting _Mensaje_Error only in that last case.
        /// </summary>
        public int _ObtenerNumeroAsiento()
        {
            bool lbSalir = false;
            bool lbOK = false;
            bool lbOK_Actualizar = false;
            int lnIntentos = 0;
            int lnAsiento = 0;
            DataTable dtDatos = new DataTable();

            do
            {
                DB.SQLBegin();
                // The UPDATE comes first inside the transaction, so this pass holds the
                // incremented company row before reading the value back.
                lbOK = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET ASIENTO = ASIENTO + 1, modified = " + DB.SQLString(DateTime.Now) + " WHERE CODIGO = " + DB.SQLString(_cEmpresa) + "");
                lbOK_Actualizar = DB.SQLExec("SELECT " + "ASIENTO" + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(_cEmpresa) + " ", out dtDatos);
                DB.SQLCommit();

                if (!lbOK || !lbOK_Actualizar || dtDatos.Rows.Count == 0)
                {
                    lnAsiento = 0;
                    lbSalir = true;
                }
                else
                {
                    lnAsiento = Convert.ToInt32(dtDatos.Rows[0]["ASIENTO"]);
                    // Leaves the loop only when the number is free; otherwise the next pass
                    // increments the counter again.
                    lbSalir = !existeAsiento(_cEmpresa, lnAsiento);
                }
                dtDatos = new DataTable();
                lnIntentos += 1;
            } while (!lbSalir && lnIntentos <= 50);

            FUNCTIONS._DisposeDatatable(ref dtDatos);

            // After the last pass the number is still taken, so it is cleared rather than
            // returned.
            if (!lbSalir && lnIntentos > 50)
            {
                lnAsiento = 0;
                _Mensaje_Error = "No se ha podido dar un número de asiento.";
            }

            return lnAsiento;
        }

        /// <summary>
        /// Returns true only when the query succeeds and finds a row; a failed query yields false,
        /// which _ObtenerNumeroAsiento takes as a free number. tcEjercicio picks which logical
        /// database's ASIENTOS is searched.
        /// </summary>
        protected internal bool existeAsiento(string tcEmpresa, int tnNumero, string tcEjercicio = "GESTION")
        {
            bool lbRes = false;
            DataTable dtDatos = new DataTable();

            if (DB.SQLExec("SELECT " + "numero" + " FROM " + DB.SQLDatabase(tcEjercicio, "ASIENTOS") + " WHERE empresa= " + DB.SQLString(tcEmpresa) + " AND numero= " + DB.SQLString(tnNumero) + " ", out dtDatos))
            {
                if (dtDatos.Rows.Count > 0)
                {
                    lbRes = true;
                }
            }

            FUNCTIONS._DisposeDatatable(ref dtDatos);
            return lbRes;
        }


        /// <summary>
        /// Returns the columns of a related table that are not copied. ObtenerCamposSelect compares
        /// them with upper-cased column names, so entries must be upper case. Tables without a case
        /// here, such as OBSERASI, FRACEE, MOD347I, OTRASIEN and ASIMEM, get an empty list and are
        /// copied apart from the fixed columns ObtenerCamposSelect always skips.
        /// </summary>
        private List<string> obtenerCamposExcluir(string tcTabla)
        {
            List<string> toLisResult = new List<string>();

            switch (tcTabla)
            {
                case "IVAREPER":
                    toLisResult.AddRange(new List<string> { "LIQUIDACIO", "EJER_LIQ", "REGTRANS", "VENCIM", "LIQ_OP", "EJERLIQ_OP", "TOTCOB",
                            "SIIORIFRA", "SIIORIEJE", "SIIORITIP", "SIIORIMOT", "SIIORICAN", "SIIORIBAS", "SIIORIIVA", "SIIORIREC", "SIICASUEX", "SIICANOSU", "SIIESTADO", "SIITIPENV", "SIIAUTORIZ", "SIITERCERO", "SIINUMINI", "SIINUMFIN", "FEORIRAZCO", "FEORIRAZDE", "FEORITIPDE", "FEULTFRA", "SIIF1NOID", "SIIF2ID", "SIIGAS", "SIIPREVIO", "SIIEXENTA", "SIINIFSUC", "SIIRAZSUC", "SIIPERIOD", "SIIDUAORI", "SIIDUAFRE", "SIINUMDER", "SIICASECA", "SII25PAGO", "SII25TBIEN", "SII25TDOC", "SII25PROT", "SII25NOTA", "SIIRECM", "SII424JUS", "SII424FEC", "SIIDUA599", "SIIDUACLC", "SIIDEVFRA", "SIIDEVFEC", "SIIDEVEJE", "SIIDEVBAS", "SIIDEVTPC", "SIIDEVCUO", "SIIDEVREC", "SIIDUALC", "SIIF2", "SII412JUS", "SII412FEC", "SIIORIFEC", "TBTERCERO",
                            "SIIDOIOPE", "SIIDOIDEC", "SIIDOIPLA", "SIIDOIDES", "SIIDOIDOC", "MODIAE", "SIIDEVFOP", "SIIORIFOP", "GUID_HIST", "SIIRECTDAT", "TRASEJANT", "ASIEJEPOST"});
                    break;

                case "IVA_EXEN":
                    toLisResult.AddRange(new List<string> { "SIIORIFRA", "SIIORIEJE", "SIIORITIP", "SIIORIMOT", "SIIORICAN", "SIIORIBAS", "SIIORIIVA", "SIIORIREC", "SIICASUEX", "SIICANOSU", "SIIESTADO", "SIITIPENV", "SIIDESCOPE", "SIIAUTORIZ", "SIIDREGIS", "SIITERCERO", "SIINUMINI", "SIINUMFIN", "SIITRANSF", "FEORIRAZCO", "FEORIRAZDE", "FEORITIPDE", "FEULTFRA", "SIIF1NOID", "SIIF2ID", "SIIGAS", "SIIPREVIO", "SIIEXENTA", "SIINIFSUC", "SIIRAZSUC", "SIIPERIOD", "SIIDUAORI", "SIIDUAFRE", "SIINUMDER", "SIICASECA", "SII25PAGO", "SII25TBIEN", "SII25TDOC", "SII25PROT", "SII25NOTA", "SIIRECM", "SII424JUS", "SII424FEC", "SIIDUA599", "SIIDUACLC", "LIQUIDACIO", "EJER_LIQ", "LIQ_OP", "EJERLIQ_OP", "SIIDEVFRA", "SIIDEVFEC", "SIIDEVEJE", "SIIDEVBAS", "SIIDEVTPC", "SIIDEVCUO", "SIIDEVREC", "SIIDUALC", "SIIF2", "SII412JUS", "SII412FEC", "SIIORIFEC", "TBTERCERO",
                            "SIIDOIOPE", "SIIDOIDEC", "SIIDOIPLA", "SIIDOIDES", "SIIDOIDOC", "MODCLAVE", "MODIAE", "SIIDEVFOP", "SIIORIFOP", "GUID_HIST", "SIIRECTDAT", "TRASEJANT", "ASIEJEPOST"});
                    break;

                case "IVASOPOR":
                    toLisResult.AddRange(new List<string> { "LIQUIDACIO", "EJER_LIQ", "REGTRANS", "VENCIM", "LIQ_OP", "EJERLIQ_OP", "TOTCOB",
                        "SIIORIFRA", "SIIORIEJE", "SIIORITIP", "SIIORIMOT", "SIIORICAN", "SIIORIBAS", "SIIORIIVA", "SIIORIREC", "SIICASUEX", "SIICANOSU", "SIIESTADO", "SIITIPENV", "SIIFRAMOD", "SIIDESCOPE", "SIIDREGIS", "SIIAUTORIZ", "SIITRANSF", "FEORIRAZCO", "FEORIRAZDE", "FEORITIPDE", "FEULTFRA", "SIIF1NOID", "SIIF2ID", "SIIGAS", "SIIPREVIO", "SIIEXENTA", "SIINIFSUC", "SIIRAZSUC", "SIIPERIOD", "SIIDUAORI", "SIIDUAFRE", "SIINUMDER", "SIICASECA", "SII25PAGO", "SII25TBIEN", "SII25TDOC", "SII25PROT", "SII25NOTA", "SIIRECM", "SII424JUS", "SII424FEC", "SIIDUA599", "SIIDUACLC", "SIIDEVFRA", "SIIDEVFEC", "SIIDEVEJE", "SIIDEVBAS", "SIIDEVTPC", "SIIDEVCUO", "SIIDEVREC", "SIIDUALC", "SIIF2", "SII412JUS", "SII412FEC", "SIIORIFEC", "TBTERCERO",
                        "SIIDOIOPE", "SIIDOIDEC", "SIIDOIPLA", "SIIDOIDES", "SIIDOIDOC", "MODCLAVE", "MODIAE", "SIIDEVFOP", "SIIORIFOP", "GUID_HIST2", "SIIRECTDAT"});
                    break;

                case "RETREPER":
                    toLisResult.AddRange(new List<string> { "LIQUIDACIO", "EJER_LIQ"});
                    break;

                case "RETSOPOR":
                    toLisResult.AddRange(new List<string> { "LIQUIDACIO", "EJER_LIQ" });
                    break;

                case "EOS":
                    toLisResult.AddRange(new List<string> { "MODESTADO", "MODIAE", "MODPERIOD", "MODTIPENV", "CLAVEIDBIEN", "CLAVEIDBIE", "GUID_HIST", "EJER_LIQ", "EJERLIQ_OP", "LIQ_OP", "LIQUIDACIO" });
                    break;

                default:
                    break;
            }

            return toLisResult;
        }

        /// <summary>
        /// Copies the rows of one related table matched by tcCondicion through the temporary
        /// database: SELECT INTO a fresh temporary table, rewrite with TratamientoEspecial, then
        /// INSERT into the real table. With no matching rows nothing is done.
        /// </summary>
        private void duplicarTabla(string tcDB, string tcTabla, string tcCondicion)
        {
            string queryColumnasSet = string.Empty;
            System.Data.DataTable dtDatosTabla = new System.Data.DataTable();
            List<string> lisColumnasExcluir = new List<string>();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase(tcDB, tcTabla) + " " + tcCondicion, out dtDatosTabla);

            if (dtDatosTabla.Rows.Count > 0)
            {
                lisColumnasExcluir = obtenerCamposExcluir(tcTabla);

                string lcCamposSelectInsert = ObtenerCamposSelect(ObtenerNombreBdReal(tcDB), tcTabla, lisColumnasExcluir);

                // The temporary table from the previous ASIENTOS line is dropped first, because
                // SELECT INTO needs a table name that does not exist yet.
                if (DB._SQLExisteTablaBBDD(_cRaizDataBaseTemporal + tcDB, tcTabla))
                {
                    DB.SQLExec("DROP TABLE " + "[" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]" + "");
                }

                DB.SQLExec("SELECT " + lcCamposSelectInsert + " INTO " + "[" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]" + " FROM " + DB.SQLDatabase(tcDB, tcTabla) + " " + tcCondicion);
                // The rewrite filters with the same tcCondicion, which still matches because the
                // temporary rows keep their source values until this step changes them.
                TratamientoEspecial(tcDB, tcTabla, tcCondicion);
                DB.SQLExec("INSERT INTO " + "[" + ObtenerNombreBdReal(tcDB) + "].dbo.[" + tcTabla + "]" + " (" + lcCamposSelectInsert + ")" + " SELECT " + lcCamposSelectInsert + " FROM " + "[" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]" + " ");
            }
        }

        /// <summary>
        /// Retorna la serie x defecto le mayor orden para soportados
        /// </summary>
        private string SerieContadorOrdenSoportado(string tcEmpresa, string tcTipoIva)
        {
            // Returns the serie of the first row the join yields for the company and VAT type, or
            // '00' when the query fails or finds nothing; TratamientoEspecial passes it to the
            // purchase order counter.
            string lcResult = string.Empty;
            DataTable dtDatos = new DataTable();

            if (DB.SQLExec("select t.tipo_iva, t.serie from " + DB.SQLDatabase("gestion", "ord_sop") + " s " +
                    "inner join " + DB.SQLDatabase("gestion", "ord_sopm") + " m ON s.empresa = " + DB.SQLString(tcEmpresa) + " AND s.serie = m.codigo " +
                    "inner join " + DB.SQLDatabase("gestion", "ord_sopt") + " t ON s.serie = t.serie " +
                    "where s.empresa = " + DB.SQLString(tcEmpresa) + " and t.tipo_iva = " + DB.SQLString(tcTipoIva) + " ", out dtDatos) && dtDatos.Rows.Count > 0)
            {
                lcResult = Convert.ToString(dtDatos.Rows[0]["serie"]);
            }
            else
            {
                lcResult = "00";
            }

            FUNCTIONS._DisposeDatatable(ref dtDatos);
            return lcResult;
        }

        /// <summary>
        /// Proposes an invoice number for a worker account: one more than the first numeric invoice
        /// in its RETREPER rows, or 1, advanced until it is absent from purchase invoices and from
        /// forecasts of the current year. Returns an empty string for a blank or non-worker
        /// account, or after 101 tries.
        /// </summary>
        private string _NumeroFacturaNomina(string tcEmpresa, string tcCuenta)
        {
            if (string.IsNullOrWhiteSpace(tcCuenta) || !CONTABILIDAD._EsTrabajador(tcCuenta))
            {
                return "";
            }

            DataTable dtDatos = new DataTable();

            bool lbOK = DB.SQLExec("Select numfra as numfra FROM " + DB.SQLDatabase("Gestion", "Retreper") + " Where empresa = " + DB.SQLString(tcEmpresa) + " and cuenta = " + DB.SQLString(tcCuenta) + "order by numfra desc", out dtDatos);
            int lnCodNumero = 1;
            if (lbOK && dtDatos.Rows.Count > 0)
            {
                // Rows come in descending text order, so with 'A7', '41' and '40' the first
                // numeric value is '41', giving 42.
                for (int i = 0; i < dtDatos.Rows.Count; i++)
                {
                    string lcFactura = Convert.ToString(dtDatos.Rows[i]["numfra"]);
                    if (lcFactura.__IsNumeric())
                    {
                        lnCodNumero = Convert.ToInt32(lcFactura) + 1;
                        break;
                    }
                }
            }

            //Comprobamos que no exista en facturas de compra, rectificativas y previsiones
            string lcNumFactura = string.Empty;
            bool lbEncontrado = false;
            int lnControlIntentos = 0;
            do
            {
                // The candidate is padded to 10 characters for the purchase invoice check.
                lcNumFactura = Convert.ToString(lnCodNumero).Trim().PadLeft(10);

                // lbEncontrado is true when the number is free, not when a match was found.
                lbEncontrado = !CONTABILIDAD._Existe_Factura_Compra(tcEmpresa, lcNumFactura, tcCuenta, true);
                if (lbEncontrado)
                {
                    lcNumFactura = lcNumFactura.Trim().PadLeft(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));

                    //Comprobar tambien en previsiones
                    System.Data.DataTable dtDatosPrev = new System.Data.DataTable();
                    // Forecasts are checked with the number padded to the configured purchase
                    // invoice length, and the number counts as free only if no forecast row
                    // matches; that padded value is what gets returned.
                    lbEncontrado = !(DB.SQLExec("Select factura, asi "
                      + "  From " + DB.SQLDatabase("comunes", "previs")
                      + " Where empresa = " + DB.SQLString(tcEmpresa)
                      + "  and proveedor = " + DB.SQLString(tcCuenta)
                      + "  and factura = " + DB.SQLString(lcNumFactura)
                      + "  and periodo = " + DB.SQLString(Convert.ToInt32(EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_any))), out dtDatosPrev) && dtDatosPrev.Rows.Count > 0);
                    dtDatosPrev.Clear(); dtDatosPrev = null;
                }

                // A taken number advances by one and is tested again; example: 42 taken and 43
                // free returns 43, padded.
                if (!lbEncontrado)
                {
                    lnCodNumero += 1;
                }
                lnControlIntentos += 1;
            } while (!lbEncontrado && lnControlIntentos <= 100);

            // After 101 tries without a free number an empty string is returned.
            if (!lbEncontrado && lnControlIntentos > 100)
            {
                lcNumFactura = string.Empty;
            }

            return lcNumFactura;
        }

        /// <summary>
        /// Applies the per-table changes to the rows just copied into the temporary database, using
        /// dates and invoice numbers from the dialogs and _cNewAsi, _cInvoiceID and _nOrden from
        /// the copy. Tables without a case are copied unchanged.
        /// </summary>
        private void TratamientoEspecial(string tcDB, string tcTabla, string tcCondicion)
        {
            DataTable dtDatos = new DataTable();
            string lcQueryAux = string.Empty;

            switch (tcTabla.Trim().ToUpper())
            {
                case "IVAREPER":
                    // When the first copied row is under cash criterion, FECMAX becomes 31
                    // December of the year after the operation date: an operation date in year Y
                    // gives 31 December of Y+1.
                    DB.SQLExec(" SELECT CRITCAJA FROM [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "] " + tcCondicion, out dtDatos);
                    if (dtDatos.Rows.Count > 0 && Convert.ToBoolean(dtDatos.Rows[0]["CRITCAJA"]))
                    {
                        int tcYear = this._dFechaOperacion.Year + 1;
                        DateTime lnFechaMax = new DateTime(tcYear, 12, 31);
                        lcQueryAux = " FECMAX = " + DB.SQLString(lnFechaMax) + ", ";
                    }
                    // A self-billed invoice, padded to 10, takes precedence over the new invoice
                    // number for NUMFRA.
                    if (!string.IsNullOrWhiteSpace(_cFacturaAutorepercutido))
                    {
                        lcQueryAux += " NUMFRA = " + DB.SQLString(_cFacturaAutorepercutido.Trim().PadLeft(10)) + ", ";
                    }
                    else
                    {
                        lcQueryAux += " NUMFRA = " + DB.SQLString(_cFactura) + ", ";
                    }

                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET " + lcQueryAux + " FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                       + " ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + " FECHAOPER = " + DB.SQLString(this._dFechaOperacion) + ", "
                                       + " SIIDESCOPE = " + DB.SQLString(_cDescripcionFactura) + ", "
                                       + " INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + " SIIFRAMOD = " + DB.SQLString(_cFacturaExpedicion) + " "
                                       + tcCondicion);
                    break;

                case "IVA_EXEN":
                    //IVA EXENTO
                    if (((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        // Only purchase entries set the registration date on exempt rows.
                        lcQueryAux = " SIIFREGIS = " + DB.SQLString(this._dFechaRegistro) + ", ";
                    }
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET " + lcQueryAux + " FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                       + " FACTURA = " + DB.SQLString(_cFactura) + ", "
                                       + " ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + " SIIFRAMOD = " + DB.SQLString(_cFacturaExpedicion) + ", "
                                       + " FECHA_ASI = " + DB.SQLString(_Fecha) + ", "
                                       + " INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + " FECHAOPER = " + DB.SQLString(this._dFechaOperacion) + " "
                                       + tcCondicion);
                    break;

                case "IVASOPOR":
                    // TIPO_IVA of the first row picks the order series when no self-billed invoice
                    // is given.
                    DB.SQLExec(" SELECT CRITCAJA, TIPO_IVA FROM [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "] " + tcCondicion, out dtDatos);
                    if (dtDatos.Rows.Count > 0 && Convert.ToBoolean(dtDatos.Rows[0]["CRITCAJA"]))
                    {
                        int tcYear = this._dFechaOperacion.Year + 1;
                        DateTime lnFechaMax = new DateTime(tcYear, 12, 31);
                        lcQueryAux += " FECMAX = " + DB.SQLString(lnFechaMax) + ", ";
                    }
                    //ORDEN
                    if (!string.IsNullOrWhiteSpace(_cFacturaAutorepercutido))
                    {
                        // A self-billed invoice number is used as ORDEN, padded to the configured
                        // purchase invoice length; otherwise ORDEN comes from the order counter.
                        lcQueryAux += " ORDEN = " + DB.SQLString(_cFacturaAutorepercutido.Trim().PadLeft(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra))) + ", ";
                    }
                    else
                    {
                        string serieContador = "00";
                        if (dtDatos.Rows.Count > 0)
                        {
                            serieContador = SerieContadorOrdenSoportado(_oAsiento._Empresa, Convert.ToString((dtDatos.Rows[0]["TIPO_IVA"])));
                        }

                        if (this._nOrden == 0)
                        {
                            // The counter is consulted only while _nOrden is zero; if it returns
                            // 0, the next IVASOPOR row consults it again.
                            this._nOrden = CONTABILIDAD._Suma_Numero_Orden_Soportado(_oAsiento._Empresa, serieContador, false);
                        }

                        lcQueryAux += " ORDEN = " + DB.SQLString(_nOrden.ToString().Trim().PadLeft(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra))) + ", ";
                    }
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET " + lcQueryAux + " FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                       + " NUMFRA = " + DB.SQLString(_cFactura) + ", "
                                       + " ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + " FECHA_ASI = " + DB.SQLString(_Fecha) + ", "
                                       + " SIIFREGIS = " + DB.SQLString(this._dFechaRegistro) + ", "
                                       + " INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + " FECHAOPER = " + DB.SQLString(this._dFechaOperacion) + " "
                                       + tcCondicion);
                    break;

                case "RETREPER":
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                       + "  NUMFRA = " + DB.SQLString(_cFactura) + ", "
                                       + "  INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + " "
                                       + tcCondicion);
                    break;

                case "RETSOPOR":
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                       + "  NUMFRA = " + DB.SQLString(_cFactura) + ", "
                                       + "  INVOICEID = " + DB.SQLString(_cInvoiceID) + ", "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + " "
                                       + tcCondicion);
                    break;

                case "OBSERASI":
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + " "
                                       + tcCondicion);
                    break;

                case "FRACEE":
                    // FRACEE rows get the self-billed invoice as NUMFRA, the new invoice as
                    // FACTURA and the self-billed concept.
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  NUMFRA = " + DB.SQLString(_cFacturaAutorepercutido) + ", "
                                       + "  FACTURA = " + DB.SQLString(_cFactura) + ", "
                                       + "  CONCEPTO = " + DB.SQLString(_cConceptoAutorepercutido) + " "
                                       + tcCondicion);
                    break;

                case "MOD347I":
                    // _cUsuario is overwritten with user, machine and login names joined by '#',
                    // and that is what MOD347I rows store: user 'u1', machine 'pc1' and login 'u1'
                    // give 'U1#PC1#u1'.
                    _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_usuario)).Trim().ToUpper()
                        + "#" + Environment.MachineName.Trim().ToUpper()
                        + "#" + Environment.UserName.Trim();
                    // ASIRET points at the new line only for purchase entries; other entries store
                    // an empty value.
                    if (((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                    {
                        lcQueryAux = " ASIRET = " + DB.SQLString(_cNewAsi) + ", ";
                    }
                    else
                    {
                        lcQueryAux = " ASIRET = " + DB.SQLString("") + ", ";
                    }
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET " + lcQueryAux
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + "  NUMFRA = " + DB.SQLString(_cFactura) + ", "
                                       + "  USUARIO = " + DB.SQLString(this._cUsuario) + " "
                                       + tcCondicion);
                    break;

                case "OTRASIEN":
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + "  FECHA = " + DB.SQLString(_Fecha) + " "
                                       + tcCondicion);
                    break;

                case "EOS":
                    // Only invoice entries keep dates on EOS rows; for any other type FECHA and
                    // FECHAOPER get whatever DB.SQLString renders for DBNull.Value.
                    if (((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaCompra
                        || ((Asientos)_oAsiento)._TipoAsiento == eTipoAsiento.AsientoFacturaVenta)
                    {
                        lcQueryAux = " FECHA = " + DB.SQLString(this._dFechaFactura) + ", "
                                + " FECHAOPER = " + DB.SQLString(this._dFechaOperacion) + ", ";
                    }
                    else
                    {
                        lcQueryAux = " FECHA = " + DB.SQLString(System.DBNull.Value) + ", "
                                + " FECHAOPER = " + DB.SQLString(System.DBNull.Value) + ", ";
                    }

                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET " + lcQueryAux + " ASI = " + DB.SQLString(_cNewAsi) + ", "
                                       + " FACTURA = " + DB.SQLString(_cFactura) + ", "
                                       + " ASIIVA = " + DB.SQLString(_cNewAsi) + ", "
                                       + " FECHA_ASI = " + DB.SQLString(_Fecha) + " "
                                       + tcCondicion);
                    break;

                case "ASIMEM":
                    DB.SQLExec(" UPDATE [" + _cRaizDataBaseTemporal + tcDB + "].dbo.[" + tcTabla + "]"
                                       + "  SET "
                                       + "  ASI = " + DB.SQLString(_cNewAsi) + " "
                                       + tcCondicion);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Returns false and sets _Mensaje_Error when the entry must not be duplicated: special
        /// entries by _Tipo, special movements by _Tipo_mov, or, if neither applies, multi-invoice,
        /// DTS 2 or amortization entries. Example: _Tipo not in 1 to 8 and _Tipo_mov 10 give
        /// 'Imposible duplicar un asiento de liquidación de retenciones.'
        /// </summary>
        public bool ComprobarDuplicacion()
        {
            string lcMensajeTipo = string.Empty;

            switch (_oAsiento._Tipo)
            {
                case "1":
                    lcMensajeTipo = "apertura";
                    break;
                case "2":
                    lcMensajeTipo = "regularización";
                    break;
                case "3":
                    lcMensajeTipo = "cierre";
                    break;
                case "4":
                    lcMensajeTipo = "aplicación de pérdidas y ganancias";
                    break;
                case "5":
                    lcMensajeTipo = "regularización de existencias";
                    break;
                case "6":
                    lcMensajeTipo = "prorrata para " + EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_iva);
                    break;
                case "7":
                    lcMensajeTipo = "prorrata para IGIC";
                    break;
                case "8":
                    lcMensajeTipo = "cierre de grupos 8 y 9";
                    break;
                default:
                    // Checked only when _Tipo matched none of the cases above.
                    switch (_oAsiento._Tipo_mov)
                    {
                        case 6:
                            lcMensajeTipo = "entrega a cuenta Sage Capture";
                            break;
                        case 7:
                            lcMensajeTipo = "liquidación " + EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_iva);
                            break;
                        case 8:
                            lcMensajeTipo = "cobro RECC";
                            break;
                        case 9:
                            lcMensajeTipo = "pago RECC";
                            break;
                        case 10:
                            lcMensajeTipo = "liquidación de retenciones";
                            break;
                        case 18:
                            lcMensajeTipo = "liquidación bienes de inversión " + EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_iva);
                            break;
                        case 19:
                            lcMensajeTipo = "liquidación bienes de inversión IGIC";
                            break;
                        case 20:
                            lcMensajeTipo = "remesa cobro de previsiones";
                            break;
                        case 21:
                            lcMensajeTipo = "remesa cobro de pagarés";
                            break;
                        case 22:
                            lcMensajeTipo = "remesa pago de previsiones";
                            break;
                        case 23:
                            lcMensajeTipo = "diferencias de cambio en clientes/cobro";
                            break;
                        case 24:
                            lcMensajeTipo = "diferencias de cambio en proveedores/pagos";
                            break;
                        case 25:
                        case 26:
                            lcMensajeTipo = "diferencias de cambio en cierre";
                            break;
                        case 27:
                            lcMensajeTipo = "factura cobrada con entrega a cuenta";
                            break;
                        case 28:
                            lcMensajeTipo = "factura pagada con entrega a cuenta";
                            break;
                        case 29:
                            lcMensajeTipo = "cancelación de " + EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_iva) + " no deducible";
                            break;
                        case 30:
                            lcMensajeTipo = "pagaré de cobro";
                            break;
                        case 31:
                            lcMensajeTipo = "pagaré de pago";
                            break;
                        case 32:
                            lcMensajeTipo = "traslado de saldo de IVA de cobros o pagos RECC vencidos al liquidar el " + EW_GLOBAL._GetVariable(Diccionarios.KeyDiccionarioGlobal.wc_iva);
                            break;
                        default:
                            // The missing-number check runs only for entries with no special _Tipo
                            // or _Tipo_mov, and returns before the checks below.
                            if (_oAsiento._Numero == 0)
                            {
                                this._Mensaje_Error = "No se ha informado un número de asiento para duplicar.";
                                return false;
                            }
                            break;
                    }
                    break;
            }
            //Comprobaciones especiales
            if (string.IsNullOrWhiteSpace(lcMensajeTipo))
            {
                // These checks run only for entries not refused by type; when several apply the
                // last one wins, so amortization overrides multioperación, which overrides
                // multifactura.
                if (((Asientos)_oAsiento)._Facturas.Count > 1)
                {
                    lcMensajeTipo = "multifactura";
                }

                if (((Asientos)_oAsiento)._DTS == 2)
                {
                    lcMensajeTipo = "multioperación";
                }

                if (EsAsientoAmortizacion())
                {
                    lcMensajeTipo = "amortización";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcMensajeTipo))
            {
                this._Mensaje_Error = "Imposible duplicar un asiento de " + lcMensajeTipo + ".";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true as soon as any line's ASI appears in one of the ASI_0 to ASI_12 columns of
        /// the amortization table; lines with a blank ASI are skipped, and an entry with no lines
        /// returns false.
        /// </summary>
        private bool EsAsientoAmortizacion()
        {
            string lcMensajeTipo = string.Empty;
            DataTable dtDatos = new DataTable();

            foreach (AsientosLinea _oLinea in _oAsiento._Lineas)
            {
                if (!string.IsNullOrWhiteSpace(_oLinea._Asi))
                {
                    //Comprobar que no es de amortización
                    DB.SQLExec(" SELECT guid_id FROM " + DB.SQLDatabase("AMORTIZA", "TABLA_AM")
                      + " WHERE (ASI_0 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_1 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_2 = " + DB.SQLString(_oLinea._Asi)
                      + " OR  ASI_3 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_4 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_5 = " + DB.SQLString(_oLinea._Asi)
                      + " OR  ASI_6 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_7 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_8 = " + DB.SQLString(_oLinea._Asi)
                      + " OR  ASI_9 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_10 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_11 = " + DB.SQLString(_oLinea._Asi)
                      + " OR ASI_12 = " + DB.SQLString(_oLinea._Asi) + ")", out dtDatos);

                    if (dtDatos.Rows.Count > 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Resolves a logical database name to the physical one stored in DB._oAliasDB, trying the
        /// name as given and then trimmed and upper-cased; an unknown name returns an empty string.
        /// When the alias has brackets, the text inside the last pair is returned: '[a].[b]' gives
        /// 'b', while an alias without brackets comes back unchanged.
        /// </summary>
        private string ObtenerNombreBdReal(string tcBd)
        {
            string lcDBAlias = string.Empty;

            DB._oAliasDB.TryGetValue(tcBd, out lcDBAlias);

            if (string.IsNullOrEmpty(lcDBAlias))
            {
                DB._oAliasDB.TryGetValue(tcBd.Trim().ToUpper(), out lcDBAlias);
                if (string.IsNullOrEmpty(lcDBAlias))
                {
                    return "";
                }
            }

            int startIndex = lcDBAlias.LastIndexOf("[");
            int endIndex = lcDBAlias.LastIndexOf("]");

            if (startIndex >= 0 && endIndex > 0 && endIndex > startIndex)
            {
                lcDBAlias = lcDBAlias.Substring(startIndex + 1, endIndex - startIndex - 1);
            }

            return lcDBAlias;
        }

        /// <summary>
        /// Retorna los nombres de los campos d ela tabla cmoo un listado separado por "," sin incluir los campos com_... El lienzo de la tabla se incluye dado que esta se usa para UPDATES
        /// </summary>
        static string ObtenerCamposSelect(string tcDBLocal, string tcTablaLocal, List<string> tlisCamposExcluir)
        {
            // Lists the table's columns from INFORMATION_SCHEMA.COLUMNS, dropping those in
            // tlisCamposExcluir and the fixed com_estado, com_fecha, com_ini, sucursal, created
            // and guid_id, and returns them bracketed, lower-cased and comma-separated. Example:
            // EMPRESA, NUMERO and PUNTEO with PUNTEO excluded give '[empresa], [numero]'. Skipping
            // guid_id and created means copies do not inherit the source's values for them.
            string lcretorno = string.Empty;
            string queryComa = string.Empty;

            var dtDatosTabla = new System.Data.DataTable();

            DB.SQLExec("SELECT column_name, data_type FROM " + "[" + tcDBLocal + "]" + ".INFORMATION_SCHEMA.COLUMNS WHERE table_name = " + "'" + tcTablaLocal + "'" + " ", out dtDatosTabla);

            foreach (DataRow filaTabla in dtDatosTabla.Rows)
            {
                if (!tlisCamposExcluir.Contains(filaTabla["column_name"].ToString().ToUpper()))
                {
                    string column_name = filaTabla["column_name"].ToString().ToLower();
                    if (column_name != "com_estado" &&
                            column_name != "com_fecha" &&
                            column_name != "com_ini" &&
                            column_name != "sucursal" &&
                            column_name != "created" &&
                            column_name != "guid_id")
                    {
                        lcretorno += queryComa + "[" + filaTabla["column_name"].ToString().ToLower() + "]";
                        queryComa = ", ";
                    }
                    queryComa = ", ";
                }
            }
            return lcretorno;
        }

        /// <summary>
        /// Retorna los nombres de los campos d ela tabla cmoo un listado separado por "," sin incluir los campos com_... El lienzo de la tabla se incluye dado que esta se usa para UPDATES
        /// </summary>
        static string ObtenerCamposSet(string tcDBLocal, string tcTablaLocal)
        {
            // Builds a SET list pairing each column with the same column of an alias b; modified
            // gets the current time instead, and com_estado, com_fecha, com_ini, sucursal and
            // created are left out. The WHERE 1 = 2 query returns no rows, only the columns.
            // Example: numero and modified give '[numero] = b.[numero]' followed by '[modified] ='
            // and the current time.
            string lcretorno = string.Empty;
            string queryComa = string.Empty;

            var dt = new System.Data.DataTable();

            DB.SQLExec("SELECT * " + " FROM " + tcDBLocal + ".dbo." + tcTablaLocal + " WHERE 1 = 2", out dt);

            for (int i = 0; i < dt.Columns.Count; i++)
            {
                string column_name = dt.Columns[i].ColumnName.ToLower();
                if (column_name != "com_estado" &&
                        column_name != "com_fecha" &&
                        column_name != "com_ini" &&
                        column_name != "sucursal" &&
                        column_name != "created")
                {
                    if (column_name == "modified")
                    {
                        lcretorno += queryComa + " [" + dt.Columns[i].ColumnName.ToLower() + "] = " + DB.SQLString(DateTime.Now);
                        queryComa = ", ";
                    }
                    else
                    {
                        lcretorno += queryComa + " [" + dt.Columns[i].ColumnName.ToLower() + "] = b.[" + dt.Columns[i].ColumnName.ToLower() + "] ";
                        queryComa = ", ";
                    }
                }
            }
            return lcretorno;
        }

        /// <summary>
        /// Creates the temporary database named by the prefix plus tcDB, so _cRaizDataBaseTemporal
        /// must be set first, as procesoDuplicar does.
        /// </summary>
        private void CrearDataBaseTemporal(string tcDB)
        {
            DB._DBCreate(_cRaizDataBaseTemporal + tcDB);
        }

        private void EliminarDataBaseTemporal(string tcDB)
        {
            // Drops the temporary database with everything copied into it during this duplication.
            DB.SQLExec("DROP DATABASE " + _cRaizDataBaseTemporal + tcDB);
        }

        private string ObtenerDataBaseName()
        {
            string dbName = string.Empty;

            // The prefix is a fixed text, the current time to the second as 14 digits and a
            // trailing underscore, to which callers append the logical database name.
            dbName = "ew_duplicar_" + DateTime.Now.ToString("yyyyMMddHHmmss").ToString() + "_";

            return dbName;
        }

        #endregion xTotal Métodos de acción.
    }
}
