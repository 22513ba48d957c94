/*
 * Collects the data for an XBRL accounts deposit into the shared datosXBRL object and drives its
 * D2 deposit steps, turning each step's outcome into a true or false result. Cover, balance and
 * deposit values are added by preprinted code, and cover and balance entries are tied to a fiscal
 * year that must already be in datosXBRL.Ejercicios. Validation errors and caught exceptions are
 * copied into a DataTable with a fixed nine-column layout so they can be shown as one list. ISO
 * country letters are read from the PAISES table of the COMUNES database and cached per country
 * code. Nested grid maintenance classes edit sections A1D, A2, A3 and A4, each a table in the
 * Gestion database filtered by company code and ordered by line number.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;

using System.Globalization;
using brinoria.objetos.UserControls;
using System.Windows.Forms;
using Sage.XBRL;
using System.Data.SqlClient;
using CallaBex.S50.Update;

namespace brinoria.contabilidad
{
    public partial class DepositoCuentas : ewManteExtended
    {

        /// <summary>
        /// Static, so one table is shared by every DepositoCuentas instance in the process; its
        /// columns are created on first use by ProcesarErroresXBRL or ProcesarErroreExcepcion, not
        /// here.
        /// </summary>
        internal static DataTable errores = new DataTable();


        /// <summary>
        /// Decimal values are converted to double before being stored, so 12.50m is stored as 12.5;
        /// any other type is stored unchanged. A null valor throws NullReferenceException at
        /// GetType before anything is added.
        /// </summary>
        private void XBRL_AddDatosDeposito(string codigoPreimpreso, object valor)
        {
            if (valor.GetType() == typeof(decimal))
                datosXBRL.DatosDeposito.Add(codigoPreimpreso, Convert.ToDouble(valor));
            else
                datosXBRL.DatosDeposito.Add(codigoPreimpreso, valor);
        }
        /// <summary>
        /// Looks the year up in datosXBRL.Ejercicios and passes that list's own element on, not the
        /// raw int. A year that is not in the list throws with a message naming it, and nothing is
        /// added.
        /// </summary>
        private void XBRL_AddDatosPortada(int ejercicio, string codigoPreimpreso, string valor)
        {
            int idx = datosXBRL.Ejercicios.IndexOf(ejercicio);
            if (idx == -1)
            {
                throw new System.Exception(string.Format("El ejercicio {0} no está definido.", ejercicio));
            }
            datosXBRL.DatosPortada.Add(datosXBRL.Ejercicios[idx], codigoPreimpreso, valor);
        }
        /// <summary>
        /// Same year check as the string overload, then the decimal is written with '.' as the
        /// separator whatever the current culture is, so 1234.5m is stored as "1234.5" even where
        /// the culture would give "1234,5".
        /// </summary>
        private void XBRL_AddDatosPortada(int ejercicio, string codigoPreimpreso, decimal valor)
        {
            int idx = datosXBRL.Ejercicios.IndexOf(ejercicio);
            if (idx == -1)
            {
                throw new System.Exception(string.Format("El ejercicio {0} no está definido.", ejercicio));
            }
            var numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ".";
            datosXBRL.DatosPortada.Add(datosXBRL.Ejercicios[idx], codigoPreimpreso, Convert.ToString(valor, numberFormat));
        }
        /// <summary>
        /// Adds one balance line keyed by balance code, year and preprinted code, with its amount
        /// and note. An unknown year throws before anything is added.
        /// </summary>
        private void XBRL_AddDatosBalance(string codigoBalance, int ejercicio, string codigoPreimpreso, double importe, string nota)
        {
            int idx = datosXBRL.Ejercicios.IndexOf(ejercicio);
            if (idx == -1)
            {
                throw new System.Exception(string.Format("El ejercicio {0} no está definido.", ejercicio));
            }
            datosXBRL.DatosBalance.Add(codigoBalance, datosXBRL.Ejercicios[idx], codigoPreimpreso, importe, nota);
        }
        /// <summary>
        /// Registers an attached file and its type with datosXBRL; no check is made on the path or
        /// the type here.
        /// </summary>
        private void XBRL_AddFile(string fullPath, int tipoFichero)
        {
            datosXBRL.Ficheros.Add(fullPath, tipoFichero);
        }
        /// <summary>
        /// Only stores the certificate path on datosXBRL; nothing here reads the file.
        /// </summary>
        private void XBRL_PathCertificadoAcuerdo(string fichero)
        {
            datosXBRL.PathCertificadoAcuerdo = fichero;
        }
        /// <summary>
        /// This wrapper and the other D2 step wrappers below catch every exception and return
        /// false, so the caller learns only success or failure. The exception message is dropped;
        /// errors that datosXBRL keeps in its Errores list can still be copied out with
        /// ProcesarErroresXBRL.
        /// </summary>
        private bool XBRL_BorrarDepositoD2()
        {
            try
            {
                this.datosXBRL.BorrarDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true only if CargarDepositoD2 finishes without throwing.
        /// </summary>
        private bool XBRL_CargarDepositoD2()
        {
            try
            {
                this.datosXBRL.CargarDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the PDF name from the ZIP name by replacing each ".zip" with ".pdf", so
        /// "cuentas.zip" becomes "cuentas.pdf". Replace is case-sensitive: ".ZIP" is left as it is,
        /// and a name without ".zip" comes back unchanged.
        /// </summary>
        public string GetPDFFilename() => this.datosXBRL.GetNameZIP.Replace(".zip", ".pdf");
        /// <summary>
        /// The path is set on datosXBRL before GenerarPDF runs, so the draft PDF is written to
        /// nombrefichero. The result is GenerarPDF's own bool, and an exception gives false.
        /// </summary>
        private bool XBRL_CreatePDFBorrador(string nombrefichero)
        {
            try
            {
                this.datosXBRL.RutaFicheroPDF = nombrefichero;
                return this.datosXBRL.GenerarPDF();
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true when GenerarDepositoD2 completes; any exception becomes false.
        /// </summary>
        private bool XBRL_GenerarDepositoD2()
        {
            try
            {
                this.datosXBRL.GenerarDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true when PreGenerarDepositoD2 completes; any exception becomes false.
        /// </summary>
        private bool XBRL_PreGenerarDepositoD2()
        {
            try
            {
                this.datosXBRL.PreGenerarDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns datosXBRL.Huella as stored. There is no try block, so this is the one D2
        /// accessor here that can throw to the caller.
        /// </summary>
        private string XBRL_ObtenerHuellaD2()
        {
            return this.datosXBRL.Huella;
        }
        /// <summary>
        /// Returns true when ValidarDepositoD2 completes without throwing; validation problems kept
        /// in datosXBRL.Errores still have to be read with ProcesarErroresXBRL.
        /// </summary>
        private bool XBRL_ValidarDepositoD2()
        {
            try
            {
                this.datosXBRL.ValidarDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true when TerminarEnvioD2 completes; any exception becomes false.
        /// </summary>
        private bool XBRL_TerminarEnvioD2()
        {
            try
            {
                this.datosXBRL.TerminarEnvioD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns true when AperturaDepositoD2 completes; any exception becomes false.
        /// </summary>
        private bool XBRL_AperturaDepositoD2()
        {
            try
            {
                this.datosXBRL.AperturaDepositoD2();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Adds any of the nine columns that are missing and then appends one row per entry in
        /// datosXBRL.Errores. A table that already has the columns keeps its rows, so repeated
        /// calls add to the list rather than replace it.
        /// </summary>
        private void ProcesarErroresXBRL(DataTable errores)
        {
            if (!errores.Columns.Contains("tipoError"))
                errores.Columns.Add("tipoError", typeof(string));
            if (!errores.Columns.Contains("codigo"))
                errores.Columns.Add("codigo", typeof(int));
            if (!errores.Columns.Contains("fecha"))
                errores.Columns.Add("fecha", typeof(DateTime));
            if (!errores.Columns.Contains("descripcion"))
                errores.Columns.Add("descripcion", typeof(string));
            if (!errores.Columns.Contains("values"))
                errores.Columns.Add("values", typeof(string));
            if (!errores.Columns.Contains("originalCondition"))
                errores.Columns.Add("originalCondition", typeof(string));
            if (!errores.Columns.Contains("condition"))
                errores.Columns.Add("condition", typeof(string));
            if (!errores.Columns.Contains("cuadro"))
                errores.Columns.Add("cuadro", typeof(string));
            if (!errores.Columns.Contains("codes"))
                errores.Columns.Add("codes", typeof(string));
            // With a null or empty error list only the column layout is ensured and no row is
            // added.
            if (datosXBRL.Errores != null && datosXBRL.Errores.Count > 0)
            {
                foreach (Error error in datosXBRL.Errores)
                {
                    // Rows.Add fills values by position, so the nine columns must be the table's
                    // first nine in this order. TipoError is stored as its ToString text because
                    // the column is typed as string.
                    errores.Rows.Add(error.TipoError.ToString(), error.Codigo, error.Fecha, error.Descripcion, error.Values, error.OriginalCondition, error.Condition, error.Cuadro, error.Codes);
                }
            }

        }

        /// <summary>
        /// Uses the same column layout as ProcesarErroresXBRL, so errors and exceptions can share
        /// one table.
        /// </summary>
        private void ProcesarErroreExcepcion(DataTable errores, System.Exception ex)
        {
            if (!errores.Columns.Contains("tipoError"))
                errores.Columns.Add("tipoError", typeof(string));
            if (!errores.Columns.Contains("codigo"))
                errores.Columns.Add("codigo", typeof(int));
            if (!errores.Columns.Contains("fecha"))
                errores.Columns.Add("fecha", typeof(DateTime));
            if (!errores.Columns.Contains("descripcion"))
                errores.Columns.Add("descripcion", typeof(string));
            if (!errores.Columns.Contains("values"))
                errores.Columns.Add("values", typeof(string));
            if (!errores.Columns.Contains("originalCondition"))
                errores.Columns.Add("originalCondition", typeof(string));
            if (!errores.Columns.Contains("condition"))
                errores.Columns.Add("condition", typeof(string));
            if (!errores.Columns.Contains("cuadro"))
                errores.Columns.Add("cuadro", typeof(string));
            if (!errores.Columns.Contains("codes"))
                errores.Columns.Add("codes", typeof(string));

            // An exception becomes a single row: type "Excepción", code 0, the current local time,
            // the exception message, and empty strings for the five detail columns.
            errores.Rows.Add("Excepción", 0, DateTime.Now, ex.Message, "", "", "", "", "");
        }



        /// <summary>
        /// Returns the ISO letters for a country code, querying the database only the first time
        /// each code is asked for. Later calls for the same code read _cacheCodigosISOPaises.
        /// </summary>
        private string GetCodigoISOPais(string codigoPais)
        {
            if (!_cacheCodigosISOPaises.ContainsKey(codigoPais))
            {
                string patternqList;
                DataTable patterns = new DataTable();

                // Selects the LETRA column of the PAISES table in COMUNES for the given code; the
                // code is passed through DB.SQLString before it is added to the statement.
                patternqList = " SELECT LETRA " +
                                    "  FROM " + DB.SQLDatabase("COMUNES", "PAISES") +
                                    " WHERE codigo = " + DB.SQLString(codigoPais, 0);

                DB.SQLExec(patternqList, ref patterns);

                // Only an exact single match is used, and its value is trimmed. Zero or several
                // rows cache an empty string, so a code with no match is not queried again and
                // always returns "".
                if (patterns.Rows.Count == 1)
                {
                    _cacheCodigosISOPaises.Add(codigoPais, patterns.Rows[0][0].ToString().Trim());
                }
                else
                {
                    _cacheCodigosISOPaises.Add(codigoPais, "");
                }

            }
            return _cacheCodigosISOPaises[codigoPais];
        }


        #region "Implementacion apartados del deposito de cuentas"

        /// <summary>
        /// Grid maintenance for section A1D, stored in the dc_a1d table. Its rows hold dates, a
        /// concept, share counts, nominal value, percentage of capital, price and balance for one
        /// company.
        /// </summary>
        public class DepositoCuentasA1D : brinoria.ewbase.ewManteTRel<DepositoCuentasA1D.HojaA1, DepositoCuentasA1D.Clave>
        {
            public DepositoCuentasA1D()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The company key is set before CrearEstructura; _Load later replaces it with the
            /// parent's code.
            /// </summary>
            public DepositoCuentasA1D(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;

                CrearEstructura();
            }

            /// <summary>
            /// Loads only when the grid is attached to a main maintenance. The company filter is
            /// then taken from that parent's _Codigo, so a code given to the constructor is
            /// overwritten. With no parent nothing is loaded, and a parent that is not a
            /// DepositoCuentas throws InvalidCastException.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;

                    base._Load();
                }
            }

            /// <summary>
            /// Key for the rows: _Empresa filters the table to one company, and _Linea is the
            /// line-number field. Both start as "" and 0.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            /// <summary>
            /// One A1D row. Each property is bound by name to a column in CrearEstructura, so
            /// renaming a property needs the matching _AddCampoTRel call changed too.
            /// </summary>
            public class HojaA1 : ILinTRel
            {
                private string _cEmpresa = "";
                public String _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                private int _nLinea;
                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                private DateTime _dFecha;
                public System.DateTime _Fecha
                {
                    get { return _dFecha; }
                    set { _dFecha = value; }
                }

                private string _cConcepto;
                public string _Concepto
                {
                    get { return _cConcepto; }
                    set { _cConcepto = value; }
                }

                private DateTime _dFchacuerdo;
                public System.DateTime _Fchacuerdo
                {
                    get { return _dFchacuerdo; }
                    set { _dFchacuerdo = value; }
                }

                private decimal _dNuacciones;
                public decimal _Nuacciones
                {
                    get { return _dNuacciones; }
                    set { _dNuacciones = value; }
                }

                private decimal _dNominal;
                public decimal _Nominal
                {
                    get { return _dNominal; }
                    set { _dNominal = value; }
                }

                private decimal _dCapital;
                public decimal _Capital
                {
                    get { return _dCapital; }
                    set { _dCapital = value; }
                }

                private decimal _dPrecio;
                public decimal _Precio
                {
                    get { return _dPrecio; }
                    set { _dPrecio = value; }
                }

                private decimal _dSaldo;
                public decimal _Saldo
                {
                    get { return _dSaldo; }
                    set { _dSaldo = value; }
                }

                /// <summary>
                /// The setter casts, so assigning anything other than a DepositoCuentasA1D throws
                /// InvalidCastException.
                /// </summary>
                private DepositoCuentasA1D loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DepositoCuentasA1D)value; }
                }
                /// <summary>
                /// Returns true for every row, whatever its content.
                /// </summary>
                public bool Fila_Plena()
                {
                    return true;
                }
            }

            /// <summary>
            /// Sets the source table and line ordering, then registers each column. Money columns
            /// use the mask held in the wc_mascaramon global variable, the share count uses a
            /// nine-digit integer mask, and the capital percentage is limited to 0–100 with two
            /// decimals.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "dc_a1d";
                this._Condicion = "";
                this._OrdenarPor = " linea ";

                ewMascara omascara = new ewMascara(Convert.ToString(EW_GLOBAL._GetVariable("wc_mascaramon")));
                ewMascara omascaraAcciones = new ewMascara("999999999");
                ewMascara omascaraCapitalSocial = new ewMascara("999.99");
                omascaraCapitalSocial._Rango_Min = 0.0m;
                omascaraCapitalSocial._Rango_Max = 100.0m;
                // _Empresa and _Linea are hidden and not editable but still updatable, so the key
                // values are written with each row.
                base._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6, null, "");
                // The concept column is a combo whose choices come from
                // DepositoCuentas._ListConceptos().
                base._AddCampoTRel("_Concepto", "Concepto", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Concepto", gridColumnsTypes.Combo, null, 0, DepositoCuentas._ListConceptos(), "");
                base._AddCampoTRel("_Fchacuerdo", "Fchacuerdo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha acuerdo", gridColumnsTypes.Fecha, null, 6, null, "");
                base._AddCampoTRel("_Nuacciones", "Nuacciones", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nº acciones", gridColumnsTypes.Número, omascaraAcciones, 0, null, "");
                base._AddCampoTRel("_Nominal", "Nominal", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Nominal", gridColumnsTypes.Número, omascara, 0, null, "");
                base._AddCampoTRel("_Capital", "Capital", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% Capital social", gridColumnsTypes.Número, omascaraCapitalSocial, 0, null, "");
                base._AddCampoTRel("_Precio", "Precio", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Precio", gridColumnsTypes.Número, omascara, 0, null, "");
                base._AddCampoTRel("_Saldo", "Saldo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Saldo", gridColumnsTypes.Número, omascara, 0, null, "");
            }

            /// <summary>
            /// The base configuration runs first, and the new-row handler is attached after it.
            /// Each call to this method attaches one more handler.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_ManteGrid__DataSource_Row_New_Event1);
            }
            /// <summary>
            /// Defaults for a new row: both dates set to today and the concept set to "AO". The
            /// tnInsertLinea argument is not used.
            /// </summary>
            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                _CurrentItem._Fecha = DateTime.Today;
                _CurrentItem._Fchacuerdo = DateTime.Today;
                _CurrentItem._Concepto = "AO";
            }


        }
        /// <summary>
        /// Grid maintenance for section A2 in the dc_a2 table, holding dated literal transcriptions
        /// for one company and loaded the same way as A1D.
        /// </summary>
        public class DepositoCuentasA2 : brinoria.ewbase.ewManteTRel<DepositoCuentasA2.HojaA2, DepositoCuentasA2.Clave>
        {
            public DepositoCuentasA2()
            {
                CrearEstructura();
            }

            public DepositoCuentasA2(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;

                CrearEstructura();
            }

            /// <summary>
            /// Same loading rule as A1D: load only under a parent DepositoCuentas, using its
            /// _Codigo as the company filter.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;

                    base._Load();
                }
            }

            /// <summary>
            /// Company is the filter key and Linea the line field, starting as "" and 0.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }

                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            /// <summary>
            /// One A2 row; _Transcripcion is bound to the column named "Transcrip", not
            /// "Transcripcion".
            /// </summary>
            public class HojaA2 : ILinTRel
            {
                private string _cEmpresa = "";
                public String _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                private int _nLinea;
                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                private DateTime _dFecha;
                public System.DateTime _Fecha
                {
                    get { return _dFecha; }
                    set { _dFecha = value; }
                }

                private string _cTranscripcion = "";
                public string _Transcripcion
                {
                    get { return _cTranscripcion; }
                    set { _cTranscripcion = value; }
                }

                /// <summary>
                /// The setter casts, so a parent of another type throws InvalidCastException.
                /// </summary>
                private DepositoCuentasA2 loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DepositoCuentasA2)value; }
                }

                /// <summary>
                /// A row counts as full only when the transcription has visible text: "" and "   "
                /// both return false.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Transcripcion);
                }
            }

            /// <summary>
            /// Registers the hidden key columns, the date and the transcription text in table
            /// dc_a2, ordered by linea.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "dc_a2";
                this._Condicion = "";
                this._OrdenarPor = " linea ";

                base._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6, null, "");
                base._AddCampoTRel("_Transcripcion", "Transcrip", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Transcripción literal del acuerdo", gridColumnsTypes.Texto, null, 0, null, "");
            }
            /// <summary>
            /// The base grid is configured before the new-row handler is attached.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_ManteGrid__DataSource_Row_New_Event1);
            }
            /// <summary>
            /// A new A2 row gets today's date; the insert position is not used.
            /// </summary>
            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                _CurrentItem._Fecha = DateTime.Today;
            }
        }
        /// <summary>
        /// Grid maintenance for section A3 in the dc_a3 table: dated share entries with an
        /// acquisition title and a percentage of capital for one company.
        /// </summary>
        public class DepositoCuentasA3 : brinoria.ewbase.ewManteTRel<DepositoCuentasA3.HojaA3, DepositoCuentasA3.Clave>
        {
            public DepositoCuentasA3()
            {
                CrearEstructura();
            }

            public DepositoCuentasA3(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;

                CrearEstructura();
            }

            /// <summary>
            /// Loads only under a parent DepositoCuentas, whose _Codigo replaces any company set in
            /// the constructor.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;

                    base._Load();
                }
            }

            /// <summary>
            /// Company is the filter key and Linea the line field, starting as "" and 0.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            /// <summary>
            /// One A3 row; text fields start as "" and the capital percentage as 0.
            /// </summary>
            public class HojaA3 : ILinTRel
            {
                private string _cEmpresa = "";
                public String _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                private int _nLinea;
                public int _Linea
                {
                    get { return _nLinea; }
                    set { _nLinea = value; }
                }

                private DateTime _dFecha;
                public System.DateTime _Fecha
                {
                    get { return _dFecha; }
                    set { _dFecha = value; }
                }

                private string _cAcciones = "";
                public string _Acciones
                {
                    get { return _cAcciones; }
                    set { _cAcciones = value; }
                }

                private string _cTitulo = "";
                public string _Titulo
                {
                    get { return _cTitulo; }
                    set { _cTitulo = value; }
                }

                private decimal _dCapital = 0.0m;
                public decimal _Capital
                {
                    get { return _dCapital; }
                    set { _dCapital = value; }
                }

                /// <summary>
                /// The setter casts, so a parent of another type throws InvalidCastException.
                /// </summary>
                private DepositoCuentasA3 loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DepositoCuentasA3)value; }
                }
                /// <summary>
                /// Returns true for every row, whatever its content.
                /// </summary>
                public bool Fila_Plena()
                {
                    return true;
                }
            }

            /// <summary>
            /// Registers the A3 columns on dc_a3; the percentage mask allows two decimals and a
            /// range of 0 to 100, so 100.00 is accepted as a value.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "dc_a3";
                this._Condicion = "";
                this._OrdenarPor = " linea ";

                ewMascara omascaraCapital = new ewMascara("999.99");
                omascaraCapital._Rango_Min = 0.0m;
                omascaraCapital._Rango_Max = 100.0m;

                base._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6, null, "");
                base._AddCampoTRel("_Acciones", "Acciones", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Relación de acciones o participaciones", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Titulo", "Titulo", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Titulo de adquisición", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Capital", "Capital", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% Sobre capital", gridColumnsTypes.Número, omascaraCapital, 0, null, "");
            }
            /// <summary>
            /// The base grid is configured before the new-row handler is attached.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_ManteGrid__DataSource_Row_New_Event1);
            }
            /// <summary>
            /// A new A3 row gets today's date; the insert position is not used.
            /// </summary>
            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                _CurrentItem._Fecha = DateTime.Today;
            }
        }
        public partial class DepositoCuentasA4 : brinoria.ewbase.ewManteTRel<DepositoCuentasA4.HojaA4, DepositoCuentasA4.Clave>
        {
            /// <summary>
            /// Grid maintenance for section A4 in the dc_a4 table: dated share entries with a cause
            /// of removal and a percentage of capital for one company.
            /// </summary>
            public DepositoCuentasA4()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The company key is set before CrearEstructura and is replaced by the parent's code
            /// in _Load.
            /// </summary>
            public DepositoCuentasA4(string tcCodigoEmpresa)
            {
                _Claves._Empresa._Valor = tcCodigoEmpresa;

                CrearEstructura();
            }

            /// <summary>
            /// Loads only under a parent DepositoCuentas, whose _Codigo becomes the company filter.
            /// </summary>
            public override void _Load()
            {
                if (_ewMantePrincipal != null)
                {
                    _Claves._Empresa._Valor = ((DepositoCuentas)_ewMantePrincipal)._Codigo;

                    base._Load();
                }
            }

            /// <summary>
            /// Company is the filter key and Linea the line field, starting as "" and 0.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;

                    _Linea = new ClaveTRel();
                    _Linea._EsCampoLinea = true;

                    _Empresa._Valor = "";
                    _Linea._Valor = 0;
                }
            }

            public partial class HojaA4 : ILinTRel
            {
                /// <summary>
                /// Private state of an A4 row. The columns registered in CrearEstructura, including
                /// _CausaBaja, are bound by name to members of the partial HojaA4, so those names
                /// must exist on it.
                /// </summary>
                private int _nLinea;
                private DateTime _dFecha;

                private DepositoCuentasA4 loParent;
            }

            /// <summary>
            /// Same layout as A3, except that the acquisition title column is replaced by the cause
            /// of removal in the "Causabaja" column. The percentage is again limited to 0–100.
            /// </summary>
            private void CrearEstructura()
            {
                this._DataBase = "Gestion";
                this._Tabla = "dc_a4";
                this._Condicion = "";
                this._OrdenarPor = " linea ";

                ewMascara omascaraCapital = new ewMascara("999.99");
                omascaraCapital._Rango_Min = 0.0m;
                omascaraCapital._Rango_Max = 100.0m;

                base._AddCampoTRel("_Empresa", "Codigo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Fecha", "Fecha", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha", gridColumnsTypes.Fecha, null, 6, null, "");
                base._AddCampoTRel("_Acciones", "Acciones", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Relación de acciones o participaciones", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_CausaBaja", "Causabaja", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Causas de baja", gridColumnsTypes.Texto, null, 0, null, "");
                base._AddCampoTRel("_Capital", "Capital", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "% Sobre capital", gridColumnsTypes.Número, omascaraCapital, 0, null, "");
            }
            /// <summary>
            /// The base grid is configured before the new-row handler is attached.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                _ManteGrid._DataSource_Row_New_Event += new Mantegrid._DataSource_Row_New_Event_Handler(_ManteGrid__DataSource_Row_New_Event1);
            }
            /// <summary>
            /// A new A4 row gets today's date; the insert position is not used.
            /// </summary>
            private void _ManteGrid__DataSource_Row_New_Event1(int tnInsertLinea)
            {
                _CurrentItem._Fecha = DateTime.Today;
            }
        }

        #endregion

    }
}
