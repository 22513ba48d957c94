/*
 * Imports inventory items (partidas) for amortization from a CSV or spreadsheet file, as a
 * subclass of ImportacionBase whose constructor hands the rows, the guide code and the field info
 * to base.Importar. The overrides add inventory rules to the base flow: column setup raises the
 * plan and amortized-amount flags, rule hooks generate accounts and references, and
 * ImportarNegocio saves each row as a Partidas record, checks amortized amounts and write-off
 * dates and recalculates amortization. After all rows, CrearAnalitica builds analytic plans and
 * levels, and catastral references are saved. Generated account/reference pairs pass between steps
 * through the shared dtCuentaRef table, keyed by CSV row index.
 */
namespace gardenix.idatos.Negocio.Clases
{
    #region using
    using gardenix.idatos.DataAccess.Interfaz;
    using brinoria.objetos;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows.Forms;
    using AMECH = brinoria.contabilidad;
    using AMORTIZA = gardenix.amortiza.Negocio;
    using ewAmortiza = gardenix.amortiza.amortiza;
    using brinoria.db;
    using brinoria.empresa;
    using brinoria.cliente;

    #endregion using

    #region ImportacionPartidasInven class

    /// <summary>
    /// Clase   : ImportacionPartidasInven
    /// </summary>
    internal class ImportacionPartidasInven : ImportacionBase
    {
        #region Global variables
        /// <summary>
        /// Company code, read once from the global variable wc_empresa and trimmed. It filters
        /// PARTINVE, TABLA_AM, TABLA_FI and PI_SECUN by EMPRESA and is copied into each Partidas
        /// object built here. ExisteCuenta and CrearAnalitica read the same variable again,
        /// untrimmed, into locals of their own.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private int lnLenDigitos = Convert.ToInt32(ew.global.EW_GLOBAL._GetLenCampo(ew.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Width of analytic level codes, from the wn_secundarias length setting. CrearAnalitica
        /// cuts longer level codes to this width and left-pads shorter ones with '0': with a width
        /// of 4, "123456" becomes "1234" and "12" becomes "0012". AsignoTextosLongitud reports it
        /// as the length for id 42.
        /// </summary>
        private int _nLongSecundaria = Convert.ToInt32(ew.global.EW_GLOBAL._GetLenCampo(ew.global.Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
        /// <summary>
        /// Exact length a supplier code must have in ValidarCodigoTercero. It is read from the same
        /// wn_digitos setting as lnLenDigitos, so a supplier account needs exactly that many
        /// characters: with 7, "4000001" passes and "400001" is rejected.
        /// </summary>
        private int lnLenProveedor = Convert.ToInt32(ew.global.EW_GLOBAL._GetLenCampo(ew.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Field id passed to PosColumna to find the column shown in incident messages, and passed
        /// to base.Importar as tnIdMantCamposExtras.
        /// </summary>
        private const int CUENTA_DE_INMOVILIZADO = 8290;
        private const int CUENTA_DE_AMORTIZACION_ACUMULADA = 8311;
        #endregion

        #region Data Table
        // Tablas auxiliares para simular la importación
        private System.Data.DataTable dtAuxCuentas;
        /// <summary>
        /// Auxiliary tables built by PrepararDtAux in the constructor and returned to the base flow
        /// by ValoresDtAux according to table name. dtAuxCuentas is also read directly:
        /// ComprobarExiste treats its trimmed CODIGO values as existing accounts, and
        /// CrearPartidaInventario scans them for free account numbers.
        /// </summary>
        private System.Data.DataTable dtAuxNivel3;
        private System.Data.DataTable dtAuxPartinve;
        private System.Data.DataTable dtCuentas;
        private System.Data.DataTable dtNivel3;
        #endregion
        #region Propiedades
        /// <summary>
        /// Creates an instance without starting an import. The auxiliary tables, the lists and the
        /// data-access object stay unset.
        /// </summary>
        public ImportacionPartidasInven()
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dtcsv"></param>
        /// <param name="codigoGuia"></param>
        /// <param name="_infoFields"></param>
        /// <param name="dtcsvlines"></param>
        /// <param name="tcFichero"></param>
        public ImportacionPartidasInven(System.Data.DataTable dtcsv, string codigoGuia, List<CargarDatos.stInfoFields> _infoFields, System.Data.DataTable dtcsvlines, string tcFichero, int tnModo = 0, ewprogressbar bar = null, ToolStripStatusLabel _oStatusLabel = null)
        {
            // Arguments for base.Importar that tie this import to inventory items: the table-field
            // pattern, the extra-field id and the key-type table id. The list of key-type
            // references is passed empty.
            string lctablaCampo103 = "CodigoPartidaInven%";
            int tnIdMantCamposExtras = CUENTA_DE_INMOVILIZADO;
            int lIdKeyTipoVal = 288; // Tabla Keytipoval
            List<int> tnIdRefKeyTipoVal = new List<int>();
            // The three auxiliary tables are prepared before base.Importar runs, because
            // ValoresDtAux returns them to the base flow by table name. CUENTAS and NIVEL3 pass
            // CODIGO and NOMBRE as the column arguments, and PARTINVE passes CUENTA and
            // REFERENCIA.
            this.dtAuxCuentas = this.PrepararDtAux("CUENTAS", "GESTION", "CODIGO", "NOMBRE");
            this.dtAuxNivel3 = this.PrepararDtAux("NIVEL3", "GESTION", "CODIGO", "NOMBRE");
            this.dtAuxPartinve = this.PrepararDtAux("PARTINVE", "AMORTIZA", "CUENTA", "REFERENCIA");
            enTransaccion = new List<string>();
            ewprogressbar = bar;
            this.oStatusLabel = _oStatusLabel;

            // Clears the plan and amortized-amount flags before base.Importar. After this, only
            // the column setup of this import, through PrepararDtImportar and
            // RegistroTablaRelacionada, can raise them.
            this.PrepararDtColumns();
            this.camposCatastral = new ReferenciaCatastral();
            noActualizar = new List<string>();
            this.dtCuentas = new DataTable();
            this.dtNivel3 = new DataTable();
            // Default data-access object. ValidarCodigoPostalCatastral queries existing postal
            // codes through it, and the other constructor lets a caller supply its own.
            accesoDatos = new ImportacionBaseDA();
            // Runs last, after every field the overrides of this class read has been set:
            // auxiliary tables, lists, flags, status label, progress bar and data access.
            base.Importar(dtcsv, codigoGuia, _infoFields, dtcsvlines, tcFichero, lctablaCampo103, tnIdMantCamposExtras, lIdKeyTipoVal, tnIdRefKeyTipoVal, tnModo);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="toImportacionDatosDA"></param>
        public ImportacionPartidasInven(IImportacionBaseDA toImportacionDatosDA)
        {
            // Sets only the data-access object. No auxiliary table, list or flag is created, and
            // no import is started.
            this.accesoDatos = toImportacionDatosDA;
        }

        #endregion Propiedades
        /// <summary>
        /// Raised when the guide maps any field from 50034 to 50039 of table 1558, or has a related
        /// record in table 1553. It gates CrearAnalitica, both when run at the end of
        /// ImportarNegocio and when run through the CrearAnalitica rule.
        /// </summary>
        private bool lbPlanes;
        /// <summary>
        /// Raised when the guide maps field 50032 of table 1558. It turns on the amortized-amount
        /// checks before saving, and the period check and per-year amount load after saving.
        /// </summary>
        private bool lbAmortizado;
        /// <summary>
        /// Per-row flag: ImportarNegocio resets it for each row and raises it when lbAmortizado is
        /// set, and ImporteAmortizadoCorrelativo can lower it again. Only while it stays raised
        /// does the saved partida go through ImporteAmortizadoPeriodoAmortizacion and
        /// ImporteAmortizado.
        /// </summary>
        private bool lbAmortiadoPartida;
        private List<string> enTransaccion;
        /// <summary>
        /// Accounts whose account and reference already exist in PARTINVE. The list is cleared at
        /// the start of ImportarNegocio and filled as such rows are rejected.
        /// </summary>
        private List<string> noActualizar;
        private List<string> valoresCodigoCSV = new List<string>();
        private ReferenciaCatastral camposCatastral;
        private ToolStripStatusLabel oStatusLabel;
        private IImportacionBaseDA accesoDatos;
        /// <summary>
        /// Reference produced by CrearPartidaInventario through ObtenerReferencia. It holds the
        /// value of the last processed row and is written into dtCuentaRef together with the
        /// generated account.
        /// </summary>
        private string lcReferencia = string.Empty;

        #region Métodos
        /// <summary>
        /// Resets the three flags only; no columns are created here.
        /// </summary>
        private void PrepararDtColumns()
        {
            this.lbPlanes = false;
            this.lbAmortizado = false;
            this.lbAmortiadoPartida = false;
        }
        /// <summary>
        /// LongitudesIgualesCampos
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private bool LongitudesIgualesCampos(int campo = CUENTA_DE_INMOVILIZADO)
        {
            bool lbvalidate = true;
            int lnLenDigitos = Convert.ToInt32(ew.global.EW_GLOBAL._GetLenCampo(ew.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            ImportManager oImportMan_csv = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            foreach (DataRow rcsv in dtCSV.Rows)
            {
                int nFilaCsv = Convert.ToInt32(rcsv["filafichero"]);
                oImportMan_csv.SetDataRow(rcsv);
                if (oImportMan_csv.getValue(campo, "").Trim().Length > lnLenDigitos)
                {
                    lbvalidate = false;
                    incidenc = MensajeIncidencia(nFilaCsv.ToString(), "", oImportMan_csv.nombreColumna(campo).ToUpper(), "Las longitudes de los valores almacenados en la columna " + oImportMan_csv.nombreColumna(campo).ToUpper() + " no coinciden con la longitud del campo destino");
                    RegistrarIncidencia(nFilaCsv, incidenc);
                    this.GestionIncidencias();
                    break;
                }
            }
            return lbvalidate;
        }
        /// <summary>
        /// Comprobar que existe la cuenta contable
        /// </summary>
        /// <param name="cuenta"></param>
        /// <param name="referencia"></param>
        /// <returns></returns>
        private bool ExisteCuenta(string cuenta, string referencia)
        {
            // Comprobar si la cuenta existe en la bd
            string _lcEmpresa = Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_empresa"));
            // References are compared left-padded to 10 characters with '0', so a CSV value of
            // "15" matches a stored "0000000015". The account is compared exactly as given.
            string lcreferencia = Convert.ToString(referencia.Trim()).PadLeft(10, '0');
            DataTable dtresultado = new DataTable();
            DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " WHERE CUENTA = " + DB.SQLString(cuenta) +
                               " AND REFERENCIA = " + DB.SQLString(lcreferencia) +
                               " AND EMPRESA = " + DB.SQLString(_lcEmpresa), ref dtresultado);
            // An empty result set counts as not existing. A row found for this company, account
            // and padded reference makes ImportarNegocio reject the CSV row.
            if (dtresultado.Rows.Count > 0 && Convert.ToInt32(dtresultado.Rows[0]["total"]) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// PrepararDtImportar
        /// </summary>
        /// <param name="idTablaCampo"></param>
        /// <param name="linfadi"></param>
        /// <param name="idCampo"></param>
        /// <param name="nombre"></param>
        /// <returns></returns>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            // Only table 1558 is remapped. Fields 50034 to 50039 collapse into one PLANES column
            // and field 50032 into AMORTIZADO, raising lbPlanes or lbAmortizado. Any other field
            // gets its own column, added only once even if several guide lines name it. The
            // possibly renamed name is what the base method receives.
            if (idTablaCampo == 1558)
            {
                if (idCampo >= 50034 && idCampo <= 50039)
                {
                    nombre = "PLANES";
                    lbPlanes = true;
                }
                else if (idCampo == 50032)
                {
                    nombre = "AMORTIZADO";
                    lbAmortizado = true;
                }
                else if (!dtImportar.Columns.Contains(nombre))
                {
                    dtImportar.Columns.Add(nombre);
                }
            }
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }
        /// <summary>
        /// InicializarVariables
        /// </summary>
        /// <param name="dtPlinter_D"></param>
        protected override void InicializarVariables(System.Data.DataTable dtPlinter_D)
        {
        }
        /// <summary>
        /// AsignarValoresVariables
        /// </summary>
        protected override void AsignarValoresVariables()
        {
        }
        /// <summary>
        /// ConsultarCampoRegistroD
        /// </summary>
        /// <param name="registroD"></param>
        /// <returns></returns>
        protected override bool ConsultarCampoRegistroD(RegistroPlinter_D registroD)
        {
            // Picks the guide lines that need special handling: analytic data (rule CrearAnalitica
            // or fields 50034 to 50039) and amortized amounts (rule ImporteAmortizado or field
            // 50032). These are the same ranges PrepararDtImportar folds into PLANES and
            // AMORTIZADO. Field 50036 gives true; field 8293 with no rule gives false.
            bool lbresult = false;
            if (registroD.datosCampo._Reglas == "CrearAnalitica" || (registroD._Idcampo >= 50034 && registroD._Idcampo <= 50039))
                lbresult = true;
            if (registroD.datosCampo._Reglas == "ImporteAmortizado" || registroD._Idcampo == 50032)
                lbresult = true;
            return lbresult;
        }
        #region ComprobarExiste
        /// <summary>
        /// ComprobarExiste
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        protected override bool ComprobarExiste(string codigo)
        {
            bool lbexiste = false;
            // An account counts as existing if it is among the trimmed CODIGO values of
            // dtAuxCuentas, and then lbExiste_S50 is raised too. Otherwise it is looked for among
            // the non-empty, trimmed CUENTA values already placed in dtImportar, which catches a
            // repeat within the same file. The codigo argument is not trimmed, so it must come
            // without padding spaces to match.
            List<string> lstCuentasEXISTE_S50 = this.dtAuxCuentas.Rows.OfType<DataRow>().Select(dr => dr.Field<string>("CODIGO").Trim()).ToList();
            if (!lstCuentasEXISTE_S50.Contains(codigo))
            {
                var valores = (from row in dtImportar.Rows.OfType<DataRow>()
                               where !String.IsNullOrEmpty(row.Field<string>("CUENTA"))
                               select row.Field<string>("CUENTA").Trim()).ToList();

                if (valores.Contains(codigo))
                    lbexiste = true;
            }
            else
            {
                lbexiste = true;
                lbExiste_S50 = true;
            }
            return lbexiste;
        }
        /// <summary>
        /// MsjIncidenciaDuplicadoCSV
        /// </summary>
        /// <param name="codigoTipoImport"></param>
        /// <param name="lbincid"></param>
        /// <returns></returns>
        protected override bool MsjIncidenciaDuplicadoCSV(string codigoTipoImport, ref bool lbincid)
        {
            // Registers no duplicate message and returns the flag exactly as received.
            return lbincid;
        }

        /// <summary>
        /// VerPropiedades
        /// </summary>
        /// <param name="codigoTipoImport"></param>
        /// <param name="lbincid"></param>
        /// <param name="fila"></param>
        /// <param name="filaexite"></param>
        /// <param name="registroCSV"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        protected override bool VerPropiedades(string codigoTipoImport, ref bool lbincid,
            ref int fila, ref List<int> filaexite, ref int registroCSV, ref int pos)
        {
            // Performs no property check: returns false and leaves every ref argument unchanged.
            bool lbexiste = false;
            return lbexiste;
        }

        /// <summary>
        /// RegistroTablaRelacionada
        /// </summary>
        /// <param name="registroD"></param>
        /// <param name="fila"></param>
        /// <param name="codImportar"></param>
        /// <param name="valorColumnaCSV"></param>
        /// <param name="ltablaImportar"></param>
        /// <param name="colDt"></param>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila,
            ref string codImportar, ref string valorColumnaCSV,
            ref bool ltablaImportar, ref int colDt)
        {
            // A related record of table 1553 also means plan data is present, the same as fields
            // 50034 to 50039 in PrepararDtImportar.
            if (registroD._Idtabla == 1553)
                lbPlanes = true;

            // Every related record advances the position and is marked as not imported as a table
            // of its own.
            fila++;
            ltablaImportar = false;
        }

        #endregion
        /// <summary>
        /// ValoresDtAux
        /// </summary>
        /// <param name="nombreTabla"></param>
        /// <param name="dtMomen"></param>
        /// <returns></returns>
        protected override System.Data.DataTable ValoresDtAux(string nombreTabla, ref System.Data.DataTable dtMomen)
        {
            // Swaps in this import's own auxiliary table for CUENTAS, NIVEL3 and PARTINVE. Any
            // other name leaves dtMomen as passed. The base method is always called, with the
            // replaced table when one matched.
            switch (nombreTabla)
            {
                case "CUENTAS":
                    dtMomen = dtAuxCuentas;
                    break;
                case "NIVEL3":
                    dtMomen = dtAuxNivel3;
                    break;
                case "PARTINVE":
                    dtMomen = dtAuxPartinve;
                    break;
            }
            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }

        /// <summary>
        /// AsignoTextosLongitud
        /// </summary>
        /// <param name="textos"></param>
        /// <param name="idMante"></param>
        /// <returns></returns>
        protected override int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante)
        {
            int lnLong = 0;
            // Dictionary.Add throws ArgumentException on an existing key, so the dictionary passed
            // in must not already hold ids 42 or 1553.
            textos.Add(42, "Código de nivel analítico");
            textos.Add(1553, "Código de plan analítico");

            // Length for the requested id: the analytic level width for 42, 2 for 1553 (the width
            // CrearAnalitica pads plan codes to), and 0 for any other id.
            switch (idMante)
            {
                case 42:
                    lnLong = _nLongSecundaria;
                    break;
                case 1553:
                    lnLong = 2;
                    break;
                default:
                    break;
            }
            return lnLong;
        }

        /// <summary>
        /// ValidarRegla
        /// </summary>
        /// <param name="regla"></param>
        /// <param name="idTabla"></param>
        /// <param name="valorespreexistentes"></param>
        /// <param name="codigo"></param>
        /// <param name="valor"></param>
        /// <param name="dtImportar"></param>
        /// <param name="nombreNegocio"></param>
        /// <param name="nombreValDef"></param>
        /// <param name="valor2"></param>
        /// <param name="valor3"></param>
        /// <param name="fila"></param>
        /// <returns></returns>
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null,
                                               string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string strCodigo = string.Empty;

            // Three rules are handled here, and all others go to the base class. CrearAnalitica
            // runs over the whole file with no partida and returns an empty string.
            // CrearPartidaInventario returns the account for row fila, and CrearCodigo returns its
            // reference. CrearAnalitica itself calls ValidarRegla with the plan and level code
            // rules to generate free codes, and those calls reach the base through the default
            // branch.
            switch (regla.Trim())
            {
                case "CrearAnalitica":
                    CrearAnalitica(null);
                    break;
                case "CrearPartidaInventario":
                    strCodigo = CrearPartidaInventario(fila);
                    break;
                case "CrearCodigo":
                    strCodigo = CrearCodigoReferencia(fila);
                    break;
                default:
                    strCodigo = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
                    break;
            }
            return strCodigo;
        }

        /// <summary>
        /// Only null and "" count as empty; a value made of spaces is not empty here.
        /// </summary>
        private bool Vacio(string cadena)
        {
            return string.IsNullOrEmpty(cadena);
        }

        private bool NoVacio(string cadena)
        {
            return !string.IsNullOrEmpty(cadena);
        }

        private bool Empty(decimal valor)
        {
            return valor == 0;
        }

        #region ValidarCodigoTercero
        /// <summary>
        /// ValidarCodigoTercero
        /// </summary>
        /// <param name="dataRowEnImportacion"></param>
        /// <param name="lbRow"></param>
        /// <param name="_fila"></param>
        /// <returns></returns>
        protected override string ValidarCodigoTercero(System.Data.DataRow dataRowEnImportacion, ref bool lbRow, int _fila)
        {
            string lcCodigo = "";
            int fila_pos = _fila;
            ImportManager oImportMan_csv = new ImportManager(this, codigoGuia, "PARTINVE", "", "");

            DataRow rcsv = dataRowEnImportacion;
            int nFilaCsv = Convert.ToInt32(rcsv["filafichero"]);
            oImportMan_csv.SetDataRow(rcsv);
            // The reference and account are read only for the incident texts; the supplier code is
            // the value being validated.
            string referencia = oImportMan_csv.getValue("REFERENCIA", "");
            string cuenta = oImportMan_csv.getValue("CUENTA", "");
            string codigoProveedor = oImportMan_csv.getValue("PROVEEDOR", "");
            // With no supplier code the row passes: an empty string is returned and lbRow is left
            // as it was.
            if (!string.IsNullOrEmpty(codigoProveedor))
            {
                DataTable dt_Result = new DataTable();
                // The first three characters of the supplier account select its level-3 group,
                // which must be flagged as supplier. Codes shorter than three characters are looked up whole.
                string lceCtaCont = codigoProveedor.Length >= 3 ? codigoProveedor.Substring(0, 3) : codigoProveedor;
                DB.SQLExec("SELECT CODIGO, PROVEEDOR  FROM " + DB.SQLDatabase("gestion", "nivel3") + " WHERE PROVEEDOR=1 AND CODIGO=" + DB.SQLString(lceCtaCont) + " ORDER BY 1", ref dt_Result);
                // No level-3 group flagged as supplier: the row is rejected with an incident, its
                // original line is written to the output file, and lbRow is set to false.
                if (dt_Result.Rows.Count == 0)
                {
                    incidenc = MensajeIncidencia(nFilaCsv.ToString(), "", cuenta, "La partida de inventario " + cuenta + " y referencia " + referencia + " no se ha importado porque la cuenta de proveedor definida no es de tipo proveedor.");
                    RegistrarIncidencia(nFilaCsv, incidenc);
                    this.GestionIncidencias();
                    // dtCSVLines is indexed by the row position _fila, not by the file line number
                    // shown in the message.
                    WriteCSVOut(dtCSVLines.Rows[fila_pos]["LINE"].ToString());
                    lbRow = false;
                }
                else if (codigoProveedor.Length != this.lnLenProveedor)
                {
                    incidenc = MensajeIncidencia(nFilaCsv.ToString(), "", cuenta, "La partida de inventario " + cuenta + " y referencia " + referencia + " no se ha importado porque lo longitud del campo definida en la cuenta proveedor no es correcta.");
                    RegistrarIncidencia(nFilaCsv, incidenc);
                    this.GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[fila_pos]["LINE"].ToString());
                    lbRow = false;
                }
                else
                {
                    // A valid supplier code with no account in GESTION.CUENTAS gets one created
                    // under the name PROVEEDOR IMPORTADO. In both cases the code is returned for
                    // the row.
                    DB.SQLExec("SELECT CODIGO, NOMBRE  FROM " + DB.SQLDatabase("gestion", "cuentas") + " WHERE CODIGO=" + DB.SQLString(codigoProveedor) + " ORDER BY 1", ref dt_Result);
                    if (dt_Result.Rows.Count == 0)
                    {
                        this.CrearCuentaContable("", "PROVEEDOR IMPORTADO", fila_pos, codigoProveedor);
                    }
                    lcCodigo = codigoProveedor;
                }
            }
            return lcCodigo;
        }
        #endregion
        /// <summary>
        /// CamposReferenciaCatastral
        /// </summary>
        /// <param name="registroD"></param>
        /// <param name="dataRowEnImportacion"></param>
        /// <param name="lbRow"></param>
        /// <param name="fila"></param>
        /// <param name="rowCatastral"></param>
        /// <param name="valorColumnaCSV"></param>
        protected override void CamposReferenciaCatastral(RegistroPlinter_D registroD, System.Data.DataRow dataRowEnImportacion,
                                                            ref bool lbRow, int fila, System.Data.DataRow rowCatastral, string valorColumnaCSV)
        {
            // Field 5537 goes through ValidarCodigoPostalCatastral, which can also create the
            // postal code, and its result fills the cpostal column.
            if (registroD.datosD1._Idcampo == 5537)
            {
                string codpostal = this.ValidarCodigoPostalCatastral(dataRowEnImportacion, ref lbRow, fila);
                rowCatastral["cpostal"] = codpostal;
            }
            else
            {
                string nombrecampo = camposCatastral.NombreCampo(registroD.datosD1._Idcampo);
                // Boolean values are stored as "true" or "false" so that
                // ImportarReferenciaCatastral can parse them with Convert.ToBoolean. ".T." and
                // ".F." are matched exactly, and the words in cs._BooleanoTrue and
                // cs._BooleanoFalse are matched without regard to case.
                if (valorColumnaCSV == ".T." || valorColumnaCSV.ToUpper() == cs._BooleanoTrue.ToUpper())
                {
                    valorColumnaCSV = "true";
                }
                if (valorColumnaCSV == ".F." || valorColumnaCSV.ToUpper() == cs._BooleanoFalse.ToUpper())
                {
                    valorColumnaCSV = "false";
                }
                // Any other field is written under the column name that camposCatastral gives for
                // its field id.
                rowCatastral[nombrecampo] = valorColumnaCSV;
            }
        }
        /// <summary>
        /// CampoCatastral
        /// </summary>
        /// <param name="registroD"></param>
        /// <param name="dataRowEnImportacion"></param>
        /// <param name="dtReferCatastral"></param>
        /// <returns></returns>
        protected override bool CampoCatastral(RegistroPlinter_D registroD, System.Data.DataRow dataRowEnImportacion,
                                            System.Data.DataTable dtReferCatastral)
        {
            DataTable dtRegistrosD = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 1558", ref dtRegistrosD);
            // Without guide lines for table 1558 there is nothing to check, and the method returns
            // true.
            if (dtRegistrosD != null && dtRegistrosD.Rows.Count > 0)
            {
                string columna = "";
                string idCodigo = "";
                string codigo = "";
                DataTable dt_D1 = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") +
                            " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 356", ref dt_D1);
                if (dt_D1 != null && dt_D1.Rows.Count > 0)
                {
                    // Finds the CSV column of the catastral code. The PLINTER_D1 line for field
                    // 5548 in table 356 gives an ID_D, and the PLINTER_D line of table 1558 whose
                    // ID_RELA equals it gives the column.
                    if (dt_D1.Rows.OfType<DataRow>().FirstOrDefault(F => Convert.ToInt32(F["IDCAMPO"]) == 5548) != null)
                    {
                        idCodigo = dt_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 5548).First()["ID_D"].ToString().Trim();
                    }
                    if (!string.IsNullOrEmpty(idCodigo))
                    {
                        // First requires a PLINTER_D line with that ID_RELA and throws
                        // InvalidOperationException when there is none.
                        columna = dtRegistrosD.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idCodigo).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columna))
                        {
                            // posicionColumna turns the column name into an index into the row's
                            // ItemArray.
                            int posicionColumnaCodigo_Csv = ImportacionBase.posicionColumna(columna);
                            codigo = dataRowEnImportacion.ItemArray[posicionColumnaCodigo_Csv].ToString();
                        }
                    }
                }
                // An empty code yields false. A code passes if COMUNES.MODREFEC holds it (compared
                // trimmed and upper-case), or if an earlier row already put it in dtReferCatastral
                // under REFERENCIA.
                if (!string.IsNullOrEmpty(codigo))
                {
                    DataTable dt_Refer = new DataTable();
                    DB.SQLExec(" SELECT * FROM "
                            + DB.SQLDatabase("COMUNES", "MODREFEC")
                            + " WHERE UPPER(RTRIM(LTRIM(CODIGO)))= " + DB.SQLString(codigo.ToString().Trim().ToUpper()), ref dt_Refer);

                    if (dt_Refer != null && dt_Refer.Rows.Count != 0)
                    {
                        return true;
                    }
                    else
                    {
                        if (dtReferCatastral != null && dtReferCatastral.Rows.Count > 0)
                        {
                            if (dtReferCatastral.Rows.OfType<DataRow>().FirstOrDefault(dr => dr["REFERENCIA"].ToString().Trim().ToUpper() == codigo.ToString().Trim().ToUpper()) != null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            else
                return true;
            return false;
        }
        /// <summary>
        /// ValidarCodigoPostalCatastral
        /// </summary>
        /// <param name="dataRowEnImportacion"></param>
        /// <param name="lbRow"></param>
        /// <param name="_fila"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        protected override string ValidarCodigoPostalCatastral(System.Data.DataRow dataRowEnImportacion, ref bool lbRow, int _fila)
        {
            // Works like CampoCatastral but resolves four columns, for the fields held in
            // idCodPostal, idLocalidad, idMunicipio and idProvincia, and reads their values from
            // the row. Returns the postal code read, or "" when the guide has no lines for table
            // 1558 or 356.
            string codpostal = "";
            int fila_pos = _fila;
            fila_pos += 1;
            DataTable dtRegistrosD = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 1558", ref dtRegistrosD);
            if (dtRegistrosD != null && dtRegistrosD.Rows.Count > 0)
            {
                DataTable dt_D1 = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") +
                    " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 356", ref dt_D1);
                if (dt_D1 != null && dt_D1.Rows.Count > 0)
                {
                    string columnaCodPostal = "";
                    string columnaLocalidad = "";
                    string columnaMunicipio = "";
                    string columnaProvincia = "";
                    string idCodPostal = "";
                    string idLocalidad = "";
                    string idMunicipio = "";
                    string idProvincia = "";
                    string codigoPostal = "";
                    string nombrelocalidad = "";
                    string nombremunicipio = "";
                    string nombreprovincia = "";

                    // Each block reads a value only when PLINTER_D1 holds its field and a
                    // PLINTER_D line points to it. First throws InvalidOperationException when the
                    // ID_RELA has no match.
                    if (dt_D1.Rows.OfType<DataRow>().FirstOrDefault(F => Convert.ToInt32(F["IDCAMPO"]) == 5537) != null)
                    {
                        idCodPostal = dt_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 5537).First()["ID_D"].ToString().Trim();
                    }
                    if (!string.IsNullOrEmpty(idCodPostal))
                    {
                        columnaCodPostal = dtRegistrosD.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idCodPostal).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columnaCodPostal))
                        {
                            int posicionColumnaCodigo_Csv = ImportacionBase.posicionColumna(columnaCodPostal);
                            codigoPostal = dataRowEnImportacion.ItemArray[posicionColumnaCodigo_Csv].ToString();
                        }
                    }
                    if (dt_D1.Rows.OfType<DataRow>().FirstOrDefault(F => Convert.ToInt32(F["IDCAMPO"]) == 5540) != null)
                    {
                        idLocalidad = dt_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 5540).First()["ID_D"].ToString().Trim();
                    }
                    if (!string.IsNullOrEmpty(idLocalidad))
                    {
                        columnaLocalidad = dtRegistrosD.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idLocalidad).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columnaLocalidad))
                        {
                            int posicionColumnaCodigo_Csv = ImportacionBase.posicionColumna(columnaLocalidad);
                            nombrelocalidad = dataRowEnImportacion.ItemArray[posicionColumnaCodigo_Csv].ToString();
                        }
                    }
                    if (dt_D1.Rows.OfType<DataRow>().FirstOrDefault(F => Convert.ToInt32(F["IDCAMPO"]) == 5541) != null)
                    {
                        idMunicipio = dt_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 5541).First()["ID_D"].ToString().Trim();
                    }
                    if (!string.IsNullOrEmpty(idMunicipio))
                    {
                        columnaMunicipio = dtRegistrosD.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idMunicipio).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columnaMunicipio))
                        {
                            int posicionColumnaCodigo_Csv = ImportacionBase.posicionColumna(columnaMunicipio);
                            nombremunicipio = dataRowEnImportacion.ItemArray[posicionColumnaCodigo_Csv].ToString();
                        }
                    }
                    if (dt_D1.Rows.OfType<DataRow>().FirstOrDefault(F => Convert.ToInt32(F["IDCAMPO"]) == 5546) != null)
                    {
                        idProvincia = dt_D1.Rows.OfType<DataRow>().Where(F => Convert.ToInt32(F["IDCAMPO"]) == 5546).First()["ID_D"].ToString().Trim();
                    }
                    if (!string.IsNullOrEmpty(idProvincia))
                    {
                        columnaProvincia = dtRegistrosD.Rows.OfType<DataRow>().Where(F => Convert.ToString(F["ID_RELA"]).Trim() == idProvincia).First()["COLUMNA"].ToString().Trim();
                        if (!string.IsNullOrEmpty(columnaProvincia))
                        {
                            int posicionColumnaCodigo_Csv = ImportacionBase.posicionColumna(columnaProvincia);
                            nombreprovincia = dataRowEnImportacion.ItemArray[posicionColumnaCodigo_Csv].ToString();
                        }
                    }
                    // Locality falls back to municipality: with localidad "" and municipio "X",
                    // "X" is used both for the lookup and for a new record.
                    if (string.IsNullOrEmpty(nombrelocalidad))
                    {
                        nombrelocalidad = nombremunicipio;
                    }
                    if (!string.IsNullOrEmpty(codigoPostal) && !string.IsNullOrEmpty(nombrelocalidad))
                    {
                        // A code and locality pair not yet known is saved as a new CPostal with
                        // the province. The result of _Save is not checked.
                        if (this.accesoDatos.ConsultarExisteCodigoPostal(codigoPostal, nombrelocalidad).Rows.Count == 0)
                        {
                            CPostal rncpostal = new CPostal();
                            rncpostal._Codigo = codigoPostal;
                            rncpostal._Poblacion = nombrelocalidad;
                            rncpostal._Provincia = nombreprovincia;
                            bool lbcerrar = rncpostal._Save();
                        }
                    }
                    else
                    {
                        // A missing code or locality raises a level-2 incident and writes the
                        // row's original line out, but lbRow is not touched, so the row stays in
                        // the import.
                        int lnFilaCsv = Convert.ToInt32(dataRowEnImportacion["filafichero"].ToString());
                        int pos = posicionColumna(columnaCodPostal);
                        incidenc = MensajeIncidencia(lnFilaCsv.ToString(), pos.ToString(), codigoPostal, "No se ha podido comprobar si existe el codigo postal.");
                        RegistrarIncidencia(lnFilaCsv, incidenc, 2);
                        this.GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[fila_pos]["LINE"].ToString());
                    }
                    // The code read from the CSV is returned even when the check failed, and it
                    // may be empty.
                    codpostal = codigoPostal;
                }
            }
            return codpostal;
        }
        // Crea la analítica de las partidas importadas
        private bool CrearAnalitica(AMORTIZA.Mantes.Partidas rnPartidas)
        {
            // Returns true when at least one row was rejected through BorrarPartida. rnPartidas is
            // the partida to start from; both callers pass null, so each row loads its own.
            bool lerror = false;
            // Does nothing and returns false unless the guide brings plan data and the global
            // wl_secundar is true.
            if (lbPlanes && Convert.ToBoolean(ew.global.EW_GLOBAL._GetVariable("wl_secundar")))
            {
                brinoria.empresa.Empresa empresa = new brinoria.empresa.Empresa();

                string sEmpresa = Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_empresa"));
                // The company record is loaded only when its code differs from the current
                // company. It is then switched to secondary accounts, given option 37001 when
                // wl_amor_sec is false, and saved before any row is processed.
                if (empresa._Codigo != sEmpresa)
                {
                    empresa._Codigo = sEmpresa;
                    empresa._Load();
                }
                if (!empresa._UtilizarCuentasSecundarias)
                {
                    empresa._UtilizarCuentasSecundarias = true;
                }
                if (!Convert.ToBoolean(ew.global.EW_GLOBAL._GetVariable("wl_amor_sec")))
                {
                    empresa._SetOpcEmp("37001", true, sEmpresa);
                }
                empresa._Save();
                enTransaccion.Clear();
                // Four managers over the same CSV row, one per target table, so each reads the
                // columns the guide maps for PARTINVE, PLANS, SECUNDAR or OTRAS.
                ImportManager oImportMan = new ImportManager(this, codigoGuia, "PARTINVE", "", "");
                ImportManager oImportMan_P = new ImportManager(this, codigoGuia, "PLANS", "", "");
                ImportManager oImportMan_S = new ImportManager(this, codigoGuia, "SECUNDAR", "", "");
                ImportManager oImportMan_O = new ImportManager(this, codigoGuia, "OTRASIEN", "", "");
                // Codes generated in this run: lstcodigoOthersP2N1 gathers plan codes and
                // lstcodigoOthersP2N2 gathers level codes of both levels. A code generated for one
                // row is therefore excluded for every later row. The P1 lists are rebuilt from
                // them each time a code is generated.
                List<string> lstcodigoOthersP1N1 = null;
                List<string> lstcodigoOthersP1N2 = null;
                List<string> lstcodigoOthersP2N1 = new List<string>();
                List<string> lstcodigoOthersP2N2 = new List<string>();

                // Level codes and names already stored in SECUNDAR, loaded once and extended as
                // rows assign codes. The cross-level checks therefore also see codes assigned
                // earlier in this file.
                List<string> lstcodigoNivel1 = ObtenerCodigosNivel(1);
                List<string> lstcodigoNivel2 = ObtenerCodigosNivel(2);
                List<string> lstnombreNivel1 = ObtenerNombresNivel(1);
                List<string> lstnombreNivel2 = ObtenerNombresNivel(2);

                // Code-to-name maps of the levels assigned in this run. A later row that names a
                // level without a code reuses that code: if row 1 gave "TALLER" the code "0001", a
                // row with only the name "TALLER" also gets "0001".
                Dictionary<string, string> dicnivelxcodigoP1N1 = new Dictionary<string, string>();
                Dictionary<string, string> dicnivelxcodigoP1N2 = new Dictionary<string, string>();

                // Zero-based index into dtCSV. It matches the filaCSV key that
                // CrearPartidaInventario writes into dtCuentaRef.
                int fila = -1;
                foreach (DataRow rwimp in dtCSV.Rows)
                {
                    fila++;
                    DataTable dtctasplans = this.ObtenerCuentasPlanes();
                    Dictionary<string, string> datosPlanes = new Dictionary<string, string>();
                    // Column position shown, plus one, in incident messages.
                    int pos = PosColumna(1558, CUENTA_DE_INMOVILIZADO);

                    int nFilaCsv = Convert.ToInt32(rwimp["filafichero"]);
                    Boolean lbNivel1 = true;
                    Boolean lbNivel2 = true;
                    oImportMan.SetDataRow(rwimp);
                    oImportMan_P.SetDataRow(rwimp);
                    oImportMan_S.SetDataRow(rwimp);
                    oImportMan_O.SetDataRow(rwimp);
                    string codigoCuenta = oImportMan.getValue("CUENTA", "");
                    string codigoReferencia = oImportMan.getValue("REFERENCIA", "");
                    // A row whose account was generated has an empty CUENTA, so the generated
                    // account is taken from dtCuentaRef by row index.
                    if (string.IsNullOrEmpty(codigoCuenta) && dtCuentaRef != null && dtCuentaRef.Rows.Count > 0)
                    {
                        codigoCuenta = dtCuentaRef.Rows.OfType<DataRow>().Where(g => g.Field<int>("filaCSV") == fila).Select(g => g.Field<string>("CUENTA")).ToList().FirstOrDefault();
                    }
                    // When dtCuentaRef has rows, a missing or short reference becomes the one
                    // generated for this row, or the CSV value padded to 10 with '0'; "123" with
                    // nothing generated gives "0000000123". When dtCuentaRef is empty, the value
                    // stays as read.
                    if (string.IsNullOrEmpty(codigoReferencia) || codigoReferencia.Length != 10)
                    {
                        if (dtCuentaRef != null && dtCuentaRef.Rows.Count > 0)
                        {
                            string referenciaGenerada = dtCuentaRef.Rows.OfType<DataRow>().Where(g => g.Field<int>("filaCSV") == fila).Select(g => g.Field<string>("REFERENCIA")).ToList().FirstOrDefault();
                            // Rows without a generated reference keep their own value.
                            codigoReferencia = (referenciaGenerada ?? codigoReferencia ?? string.Empty).PadLeft(10, '0');
                        }
                    }
                    // A partida is loaded whenever the row's account or reference differs from
                    // the one already held.
                    if (rnPartidas == null || rnPartidas._Cuenta != codigoCuenta || rnPartidas._Referencia != codigoReferencia)
                    {
                        // Loads the stored partida for the company, account and reference.
                        // BorrarPartida later deletes it or its amortization rows when the row is
                        // rejected.
                        rnPartidas = new AMORTIZA.Mantes.Partidas();
                        rnPartidas._Empresa = _lcEmpresa;
                        rnPartidas._Cuenta = codigoCuenta;
                        rnPartidas._Referencia = codigoReferencia;
                        rnPartidas._Load();
                    }
                    // A name equal to the getValue default, with no code, means the CSV gave
                    // neither. The name is then blanked so it does not count as plan data.
                    string codigoPlan1 = oImportMan_P.getValue("CODIGO", 50034, "");
                    string nombrePlan1 = oImportMan_P.getValue("NOMBRE", 50034, "PLAN ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan1) && nombrePlan1 == "PLAN ANALÍTICO IMPORTADO")
                    {
                        nombrePlan1 = "";
                    }
                    // A name without a code is resolved to the code of the PLANS row with that
                    // name.
                    if (string.IsNullOrWhiteSpace(codigoPlan1) && !string.IsNullOrWhiteSpace(nombrePlan1))
                    {
                        codigoPlan1 = DB.SQLValor("PLANS", "NOMBRE", nombrePlan1, "CODIGO").ToString();
                    }
                    datosPlanes.Add("codigoPlan1", codigoPlan1);
                    datosPlanes.Add("nombrePlan1", nombrePlan1);

                    string codigoPlan1Nivel1 = oImportMan_S.getValue("CODIGO", 50035, "");
                    string nombrePlan1Nivel1 = oImportMan_S.getValue("NOMBRE", 50035, "NIVEL ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan1Nivel1) && nombrePlan1Nivel1 == "NIVEL ANALÍTICO IMPORTADO")
                    {
                        nombrePlan1Nivel1 = "";
                    }
                    if (!string.IsNullOrEmpty(codigoPlan1Nivel1) && codigoPlan1Nivel1.Length > _nLongSecundaria)
                        codigoPlan1Nivel1 = codigoPlan1Nivel1.Substring(0, _nLongSecundaria);
                    if (string.IsNullOrWhiteSpace(codigoPlan1Nivel1) && !string.IsNullOrWhiteSpace(nombrePlan1Nivel1))
                    {
                        // The field argument carries an extra condition, so the lookup matches a
                        // SECUNDAR row with NIVEL = 1 and this name; the level-2 lookups use NIVEL
                        // = 2.
                        codigoPlan1Nivel1 = DB.SQLValor("SECUNDAR", "NIVEL = 1 AND NOMBRE", nombrePlan1Nivel1, "CODIGO").ToString();
                    }

                    string codigoPlan1Nivel2 = oImportMan_S.getValue("CODIGO", 50036, "");
                    string nombrePlan1Nivel2 = oImportMan_S.getValue("NOMBRE", 50036, "NIVEL ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan1Nivel2) && nombrePlan1Nivel2 == "NIVEL ANALÍTICO IMPORTADO")
                    {
                        nombrePlan1Nivel2 = "";
                    }
                    if (!string.IsNullOrEmpty(codigoPlan1Nivel2) && codigoPlan1Nivel2.Length > _nLongSecundaria)
                        codigoPlan1Nivel2 = codigoPlan1Nivel2.Substring(0, _nLongSecundaria);
                    if (string.IsNullOrWhiteSpace(codigoPlan1Nivel2) && !string.IsNullOrWhiteSpace(nombrePlan1Nivel2))
                    {
                        codigoPlan1Nivel2 = DB.SQLValor("SECUNDAR", "NIVEL = 2 AND NOMBRE", nombrePlan1Nivel2, "CODIGO").ToString();
                    }
                    datosPlanes.Add("codigoPlan1Nivel1", codigoPlan1Nivel1);
                    datosPlanes.Add("nombrePlan1Nivel1", nombrePlan1Nivel1);
                    datosPlanes.Add("codigoPlan1Nivel2", codigoPlan1Nivel2);
                    datosPlanes.Add("nombrePlan1Nivel2", nombrePlan1Nivel2);

                    // Plan 2 and its levels are read the same way as plan 1, from fields 50037 to
                    // 50039.
                    string codigoPlan2 = oImportMan_P.getValue("CODIGO", 50037, "");
                    string nombrePlan2 = oImportMan_P.getValue("NOMBRE", 50037, "PLAN ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan2) && nombrePlan2 == "PLAN ANALÍTICO IMPORTADO")
                    {
                        nombrePlan2 = "";
                    }
                    if (string.IsNullOrWhiteSpace(codigoPlan2) && !string.IsNullOrWhiteSpace(nombrePlan2))
                    {
                        codigoPlan2 = DB.SQLValor("PLANS", "NOMBRE", nombrePlan2, "CODIGO").ToString();
                    }
                    datosPlanes.Add("codigoPlan2", codigoPlan2);
                    datosPlanes.Add("nombrePlan2", nombrePlan2);

                    string codigoPlan2Nivel1 = oImportMan_S.getValue("CODIGO", 50038, "");
                    string nombrePlan2Nivel1 = oImportMan_S.getValue("NOMBRE", 50038, "NIVEL ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan2Nivel1) && nombrePlan2Nivel1 == "NIVEL ANALÍTICO IMPORTADO")
                    {
                        nombrePlan2Nivel1 = "";
                    }
                    if (string.IsNullOrWhiteSpace(codigoPlan2Nivel1) && !string.IsNullOrWhiteSpace(nombrePlan2Nivel1))
                    {
                        codigoPlan2Nivel1 = DB.SQLValor("SECUNDAR", "NIVEL = 1 AND NOMBRE", nombrePlan2Nivel1, "CODIGO").ToString();
                    }

                    string codigoPlan2Nivel2 = oImportMan_S.getValue("CODIGO", 50039, "");
                    string nombrePlan2Nivel2 = oImportMan_S.getValue("NOMBRE", 50039, "NIVEL ANALÍTICO IMPORTADO");
                    if (string.IsNullOrWhiteSpace(codigoPlan2Nivel2) && nombrePlan2Nivel2 == "NIVEL ANALÍTICO IMPORTADO")
                    {
                        nombrePlan2Nivel2 = "";
                    }
                    if (!string.IsNullOrEmpty(codigoPlan2Nivel1) && codigoPlan2Nivel1.Length > _nLongSecundaria)
                        codigoPlan2Nivel1 = codigoPlan2Nivel1.Substring(0, _nLongSecundaria);
                    if (string.IsNullOrWhiteSpace(codigoPlan2Nivel2) && !string.IsNullOrWhiteSpace(nombrePlan2Nivel2))
                    {
                        codigoPlan2Nivel2 = DB.SQLValor("SECUNDAR", "NIVEL = 2 AND NOMBRE", nombrePlan2Nivel2, "CODIGO").ToString();
                    }
                    datosPlanes.Add("codigoPlan2Nivel1", codigoPlan2Nivel1);
                    datosPlanes.Add("nombrePlan2Nivel1", nombrePlan2Nivel1);
                    datosPlanes.Add("codigoPlan2Nivel2", codigoPlan2Nivel2);
                    datosPlanes.Add("nombrePlan2Nivel2", nombrePlan2Nivel2);

                    // If any of the twelve values is non-empty, the row carries analytic data.
                    // Rows with none are skipped without a message.
                    bool plansEnCSV = ComprobarCSVConPlanes(datosPlanes);

                    if (plansEnCSV)
                    {
                        // Rows with unusable plan data lose the whole partida, since delete is
                        // true here. The later rejections keep the partida and remove only its
                        // amortization and analytic rows.
                        if (!PasaTesteoDeDatos(codigoCuenta, codigoPlan1, nombrePlan1, codigoPlan1Nivel1, codigoPlan1Nivel2))
                        {
                            BorrarPartida(nFilaCsv, "no se puede añadir por falta de datos. No existe código de plan analitico o código nivel analítico.", rnPartidas, pos, ref lerror, true);
                        }
                        else
                        {
                            // Level 2 counts only when level 1 is present, so a row with only a
                            // level-2 code gets neither level created.
                            lbNivel1 = !Vacio(codigoPlan1Nivel1);
                            lbNivel2 = lbNivel1 && !Vacio(codigoPlan1Nivel2);
                            // Padding happens before the comparisons below. "7" and "07" are thus
                            // the same plan code, and with a level width of 4, "12" and "0012" are
                            // the same level code.
                            if (!Vacio(codigoPlan1)) codigoPlan1 = codigoPlan1.PadLeft(2, '0');
                            if (!Vacio(codigoPlan1Nivel1)) codigoPlan1Nivel1 = codigoPlan1Nivel1.PadLeft(this._nLongSecundaria, '0');
                            if (!Vacio(codigoPlan1Nivel2)) codigoPlan1Nivel2 = codigoPlan1Nivel2.PadLeft(this._nLongSecundaria, '0');
                            if (!Vacio(codigoPlan2)) codigoPlan2 = codigoPlan2.PadLeft(2, '0');
                            if (!Vacio(codigoPlan2Nivel1)) codigoPlan2Nivel1 = codigoPlan2Nivel1.PadLeft(this._nLongSecundaria, '0');
                            if (!Vacio(codigoPlan2Nivel2)) codigoPlan2Nivel2 = codigoPlan2Nivel2.PadLeft(this._nLongSecundaria, '0');

                            // Rejects a row that uses one code as both a level-1 and a level-2
                            // code, within a plan or across its two plans. The non-empty test
                            // keeps two missing codes from counting as equal.
                            if ((codigoPlan1Nivel1 == codigoPlan1Nivel2 && codigoPlan1Nivel1 != "") ||
                                (codigoPlan1Nivel1 == codigoPlan2Nivel2 && codigoPlan1Nivel1 != "") ||
                                (codigoPlan2Nivel1 == codigoPlan2Nivel2 && codigoPlan2Nivel1 != "") ||
                                (codigoPlan2Nivel1 == codigoPlan1Nivel2 && codigoPlan2Nivel1 != ""))
                            {
                                BorrarPartida(nFilaCsv, "no se puede crear la analítica. El código nivel 1 y nivel 2 iguales.", rnPartidas, pos, ref lerror, false);
                            }
                            else if (!ExisteCodigoEnSuContrario(codigoPlan1Nivel1, codigoPlan1Nivel2, 
                                                                lstcodigoNivel1, lstcodigoNivel2))
                            {
                                BorrarPartida(nFilaCsv, "no se puede crear la analítica. El código nivel 1 Plan 1 " +
                                    codigoPlan1Nivel1 + " existe como código de nivel 2.", rnPartidas, pos, ref lerror, false);
                            }
                            else if (!ExisteCodigoEnSuContrario(codigoPlan2Nivel1, codigoPlan2Nivel2, 
                                                                lstcodigoNivel1, lstcodigoNivel2))
                            {
                                BorrarPartida(nFilaCsv, "no se puede crear la analítica. El código nivel 1 Plan 2 " +
                                    codigoPlan2Nivel1 + " existe como código de nivel 2.", rnPartidas, pos, ref lerror, false);
                            }
                            else
                            {
                                // The four clauses together amount to both plan-1 level codes
                                // being empty, whatever the plan code and name.
                                if (plansEnCSV && (!string.IsNullOrEmpty(codigoPlan1) && string.IsNullOrEmpty(nombrePlan1) && String.IsNullOrEmpty(codigoPlan1Nivel1) && string.IsNullOrEmpty(codigoPlan1Nivel2) ||
                                (string.IsNullOrEmpty(codigoPlan1) && !string.IsNullOrEmpty(nombrePlan1) && String.IsNullOrEmpty(codigoPlan1Nivel1) && string.IsNullOrEmpty(codigoPlan1Nivel2)) ||
                                (!string.IsNullOrEmpty(codigoPlan1) && String.IsNullOrEmpty(codigoPlan1Nivel1) && string.IsNullOrEmpty(codigoPlan1Nivel2)) ||
                                (string.IsNullOrEmpty(codigoPlan1) && String.IsNullOrEmpty(codigoPlan1Nivel1) && string.IsNullOrEmpty(codigoPlan1Nivel2))))
                                {
                                    BorrarPartida(nFilaCsv, "no se puede crear la analítica por falta de datos esenciales en el Plan 1.", rnPartidas, pos, ref lerror, false);
                                }
                                else
                                {
                                    // A missing plan code is generated by the rule of the PLANS
                                    // CODIGO column. The rule excludes the codes of field 2720 in
                                    // dtValoresExistentes and every plan code generated earlier in
                                    // this run.
                                    if (string.IsNullOrEmpty(codigoPlan1))
                                    {
                                        lstcodigoOthersP1N2 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                where Convert.ToInt32(row["idcampo"]) == 2720
                                                                select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N1).ToList();
                                        codigoPlan1 = this.ValidarRegla(oImportMan_P.Regla("CODIGO"), oImportMan_P.ID, lstcodigoOthersP1N2);
                                        lstcodigoOthersP2N1.Add(codigoPlan1);
                                    }
                                    // A missing level code is first taken from a level of the same
                                    // name assigned earlier in this run. Only then is it
                                    // generated, excluding stored SECUNDAR codes of field 2731 and
                                    // all level codes generated so far for either level.
                                    if (lbNivel1 && string.IsNullOrEmpty(codigoPlan1Nivel1))
                                    {
                                        if (!string.IsNullOrEmpty(nombrePlan1Nivel1) && dicnivelxcodigoP1N1.ContainsValue(nombrePlan1Nivel1))
                                        {
                                            codigoPlan1Nivel1 = dicnivelxcodigoP1N1.FirstOrDefault(x => x.Value == nombrePlan1Nivel1).Key;
                                        }
                                        if (string.IsNullOrEmpty(codigoPlan1Nivel1))
                                        {
                                            lstcodigoOthersP1N1 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                    where Convert.ToInt32(row["idcampo"]) == 2731 // TABLA SECUNDAR
                                                                    select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N2).ToList();
                                            codigoPlan1Nivel1 = this.ValidarRegla(oImportMan_S.Regla("CODIGO"), oImportMan_S.ID, lstcodigoOthersP1N1);
                                            lstcodigoOthersP2N2.Add(codigoPlan1Nivel1);
                                        }
                                    }
                                    if (lbNivel2 && string.IsNullOrEmpty(codigoPlan1Nivel2))
                                    {
                                        if (!string.IsNullOrEmpty(nombrePlan1Nivel2) && dicnivelxcodigoP1N2.ContainsValue(nombrePlan1Nivel2))
                                        {
                                            codigoPlan1Nivel2 = dicnivelxcodigoP1N2.FirstOrDefault(x => x.Value == nombrePlan1Nivel2).Key;
                                        }
                                        if (string.IsNullOrEmpty(codigoPlan1Nivel2))
                                        {
                                            lstcodigoOthersP1N1 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                    where Convert.ToInt32(row["idcampo"]) == 2731 // TABLA SECUNDAR
                                                                    select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N2).ToList();
                                            codigoPlan1Nivel2 = this.ValidarRegla(oImportMan_S.Regla("CODIGO"), oImportMan_S.ID, lstcodigoOthersP1N1);
                                            lstcodigoOthersP2N2.Add(codigoPlan1Nivel2);
                                        }
                                    }
                                    
                                    // Records the codes and names of this row, so later rows see
                                    // them in the cross-level checks and the name lookups.
                                    if (!string.IsNullOrEmpty(codigoPlan1Nivel1) && !lstcodigoNivel1.Contains(codigoPlan1Nivel1))
                                    {
                                        lstcodigoNivel1.Add(codigoPlan1Nivel1);
                                    }
                                    if (!string.IsNullOrEmpty(codigoPlan1Nivel2) && !lstcodigoNivel2.Contains(codigoPlan1Nivel2))
                                    {
                                        lstcodigoNivel2.Add(codigoPlan1Nivel2);
                                    }
                                    if (!string.IsNullOrEmpty(nombrePlan1Nivel1) && !lstnombreNivel1.Contains(nombrePlan1Nivel1))
                                    {
                                        lstnombreNivel1.Add(nombrePlan1Nivel1);
                                    }
                                    if (!string.IsNullOrEmpty(codigoPlan1Nivel2) && !string.IsNullOrEmpty(nombrePlan1Nivel2) && !lstnombreNivel2.Contains(nombrePlan1Nivel2))
                                    {
                                        lstnombreNivel2.Add(nombrePlan1Nivel2);
                                    }

                                    // The first name given for a code is kept; later rows with the
                                    // same code do not change it.
                                    if (!string.IsNullOrEmpty(codigoPlan1Nivel1) && !dicnivelxcodigoP1N1.ContainsKey(codigoPlan1Nivel1))
                                    {
                                        dicnivelxcodigoP1N1.Add(codigoPlan1Nivel1, nombrePlan1Nivel1);
                                    }
                                    if (!string.IsNullOrEmpty(codigoPlan1Nivel2) && !dicnivelxcodigoP1N2.ContainsKey(codigoPlan1Nivel2))
                                    {
                                        dicnivelxcodigoP1N2.Add(codigoPlan1Nivel2, nombrePlan1Nivel2);
                                    }

                                    // Loads the inventory account. If Load leaves the entry state,
                                    // the code is cleared and the state set to no record, as is
                                    // done for new records elsewhere in this class.
                                    AMECH.Cuenta CtaPartinve = new AMECH.Cuenta();
                                    CtaPartinve._Codigo = codigoCuenta;
                                    CtaPartinve._Load();
                                    if (CtaPartinve._Estado == ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                                    {
                                        CtaPartinve._Codigo = "";
                                        CtaPartinve._Estado = ew.ewbase.ewMante._EstadosMantenimiento.SinRegistro;
                                    }
                                    else
                                    {
                                        CtaPartinve._Codigo = codigoCuenta;
                                    }

                                    // Creates the plan and its levels only where they are missing.
                                    // Level 1 is stored with NIVEL 1 and level 2 with NIVEL 2.
                                    this.Plans(codigoPlan1, nombrePlan1);
                                    if (lbNivel1)
                                    {
                                        string[] valorescampoBDatos = new string[] { "50035", "50038" };
                                        int _niveles = 1;
                                        if (this.ExistInTable(valorescampoBDatos, "IDCAMPO", "PLINTER_D"))
                                        {
                                            _niveles = 1;
                                        }
                                        this.Secundar(codigoPlan1Nivel1, nombrePlan1Nivel1, _niveles);
                                    }
                                    if (lbNivel2)
                                    {
                                        string[] valoresCampoADatos = new string[] { "50036", "50039" };
                                        int _niveles = 2;
                                        if (this.ExistInTable(valoresCampoADatos, "IDCAMPO", "PLINTER_D"))
                                        {
                                            _niveles = 2;
                                        }
                                        this.Secundar(codigoPlan1Nivel2, nombrePlan1Nivel2, _niveles);
                                    }

                                    // Plan_D stores the plan-and-level combination once and adds a
                                    // PI_SECUN row linking this partida to it. Otras links the
                                    // account to the plan if it has no link yet.
                                    this.Plan_D(codigoCuenta, codigoReferencia, codigoPlan1, codigoPlan1Nivel1, codigoPlan1Nivel2);

                                    this.Otras(codigoCuenta, codigoPlan1, codigoPlan1Nivel1, codigoPlan1Nivel2);

                                    rnPartidas.ImportarPlanAnalitico(codigoPlan1);

                                    dtctasplans = this.ObtenerCuentasPlanes();
                                    // Plan 2 is processed only when plan 1 had both levels and the
                                    // row gives at least one plan-2 code.
                                    if (lbNivel2)
                                    {
                                        if (!string.IsNullOrWhiteSpace(codigoPlan2) || !string.IsNullOrWhiteSpace(codigoPlan2Nivel1) || !string.IsNullOrWhiteSpace(codigoPlan2Nivel2))
                                        {
                                            // Failing here removes the partida's amortization
                                            // tables and all its PI_SECUN rows, including those
                                            // written for plan 1. The PLANS, SECUNDAR, PLAN_D and
                                            // OTRAS rows written for plan 1 stay.
                                            if (!PasaTesteoDeDatos(codigoCuenta, codigoPlan2, nombrePlan2, codigoPlan2Nivel1, codigoPlan2Nivel2))
                                            {
                                                BorrarPartida(nFilaCsv, "no se puede crear la analítica por falta de datos esenciales en el Plan 2.", rnPartidas, pos, ref lerror, false);
                                            }
                                            else
                                            {
                                                // The level flags are recomputed for plan 2, and its
                                                // level-2 code is padded only when plan 2 also has
                                                // level 1.
                                                lbNivel1 = !Vacio(codigoPlan2Nivel1);
                                                lbNivel2 = lbNivel1 && !Vacio(codigoPlan2Nivel2);
                                                if (!Vacio(codigoPlan2)) codigoPlan2 = codigoPlan2.PadLeft(2, '0');
                                                if (!Vacio(codigoPlan2Nivel1)) codigoPlan2Nivel1 = codigoPlan2Nivel1.PadLeft(this._nLongSecundaria, '0');
                                                if (lbNivel2 && !Vacio(codigoPlan2Nivel2)) codigoPlan2Nivel2 = codigoPlan2Nivel2.PadLeft(this._nLongSecundaria, '0');
                                                // As for plan 1, the clauses reduce to both plan-2
                                                // level codes being empty.
                                                if ((!string.IsNullOrEmpty(codigoPlan2) && string.IsNullOrEmpty(nombrePlan2) && string.IsNullOrEmpty(codigoPlan2Nivel1) && string.IsNullOrEmpty(codigoPlan2Nivel2) ||
                                                (string.IsNullOrEmpty(codigoPlan2) && !string.IsNullOrEmpty(nombrePlan2) && string.IsNullOrEmpty(codigoPlan2Nivel1) && string.IsNullOrEmpty(codigoPlan2Nivel2)) ||
                                                (!string.IsNullOrEmpty(codigoPlan2) && string.IsNullOrEmpty(codigoPlan2Nivel1) && string.IsNullOrEmpty(codigoPlan2Nivel2)) ||
                                                (string.IsNullOrEmpty(codigoPlan2) && string.IsNullOrEmpty(codigoPlan2Nivel1) && string.IsNullOrEmpty(codigoPlan2Nivel2))))
                                                {
                                                    BorrarPartida(nFilaCsv, "no se puede crear la analítica por falta de datos en el Plan 2", rnPartidas, pos, ref lerror, false);
                                                }
                                                else
                                                {
                                                    // A missing plan-2 code is generated only when plan
                                                    // 2 has both levels, with the same exclusions as for
                                                    // plan 1.
                                                    if (lbNivel2 && string.IsNullOrEmpty(codigoPlan2))
                                                    {
                                                        lstcodigoOthersP1N2 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                                where Convert.ToInt32(row["idcampo"]) == 2720
                                                                                select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N1).ToList();
                                                        codigoPlan2 = this.ValidarRegla(oImportMan_P.Regla("CODIGO"), oImportMan_P.ID, lstcodigoOthersP1N2);
                                                        lstcodigoOthersP2N1.Add(codigoPlan2);
                                                    }
                                                    // Level codes for plan 2 reuse names assigned
                                                    // earlier in the run, including plan-1 levels,
                                                    // before generating new ones.
                                                    if (lbNivel1 && string.IsNullOrEmpty(codigoPlan2Nivel1))
                                                    {
                                                        if (!string.IsNullOrEmpty(nombrePlan2Nivel1) && dicnivelxcodigoP1N1.ContainsValue(nombrePlan2Nivel1))
                                                        {
                                                            codigoPlan2Nivel1 = dicnivelxcodigoP1N1.FirstOrDefault(x => x.Value == nombrePlan2Nivel1).Key;
                                                        }
                                                        if (string.IsNullOrEmpty(codigoPlan2Nivel1))
                                                        {
                                                            lstcodigoOthersP1N1 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                                    where Convert.ToInt32(row["idcampo"]) == 2731 // TABLA SECUNDAR
                                                                                    select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N2).ToList();
                                                            codigoPlan2Nivel1 = this.ValidarRegla(oImportMan_S.Regla("CODIGO"), oImportMan_S.ID, lstcodigoOthersP1N1);
                                                            lstcodigoOthersP2N2.Add(codigoPlan2Nivel1);
                                                        }
                                                    }
                                                    if (lbNivel2 && string.IsNullOrEmpty(codigoPlan2Nivel2))
                                                    {
                                                        if (!string.IsNullOrEmpty(nombrePlan2Nivel2) && dicnivelxcodigoP1N2.ContainsValue(nombrePlan2Nivel2))
                                                        {
                                                            codigoPlan2Nivel2 = dicnivelxcodigoP1N2.FirstOrDefault(x => x.Value == nombrePlan2Nivel2).Key;
                                                        }
                                                        if (string.IsNullOrEmpty(codigoPlan2Nivel2))
                                                        {
                                                            lstcodigoOthersP1N1 = ((from row in dtValoresExistentes.Rows.OfType<DataRow>()
                                                                                    where Convert.ToInt32(row["idcampo"]) == 2731 // TABLA SECUNDAR
                                                                                    select row.Field<string>("CODIGO").Trim()).ToList()).Union(lstcodigoOthersP2N2).ToList();
                                                            codigoPlan2Nivel2 = this.ValidarRegla(oImportMan_S.Regla("CODIGO"), oImportMan_S.ID, lstcodigoOthersP1N1);
                                                            lstcodigoOthersP2N2.Add(codigoPlan2Nivel2);
                                                        }
                                                    }
                                                    // Level codes are recorded only for the levels that
                                                    // plan 2 actually has.
                                                    if (lbNivel1)
                                                    {
                                                        if (!dicnivelxcodigoP1N1.ContainsKey(codigoPlan2Nivel1))
                                                        {
                                                            dicnivelxcodigoP1N1.Add(codigoPlan2Nivel1, nombrePlan2Nivel1);
                                                        }
                                                        if (!lstcodigoNivel1.Contains(codigoPlan2Nivel1))
                                                        {
                                                            lstcodigoNivel1.Add(codigoPlan2Nivel1);
                                                        }
                                                        if (!lstnombreNivel1.Contains(nombrePlan2Nivel1))
                                                        {
                                                            lstnombreNivel1.Add(nombrePlan2Nivel1);
                                                        }

                                                    }
                                                    if (lbNivel2)
                                                    {
                                                        if (!dicnivelxcodigoP1N2.ContainsKey(codigoPlan2Nivel2))
                                                        {
                                                            dicnivelxcodigoP1N2.Add(codigoPlan2Nivel2, nombrePlan2Nivel2);
                                                        }
                                                        if (!lstcodigoNivel2.Contains(codigoPlan2Nivel2))
                                                        {
                                                            lstcodigoNivel2.Add(codigoPlan2Nivel2);
                                                        }
                                                        if (!lstnombreNivel2.Contains(nombrePlan2Nivel2))
                                                        {
                                                            lstnombreNivel2.Add(nombrePlan2Nivel2);
                                                        }
                                                    }

                                                    // Plan, levels, PI_SECUN and OTRAS rows for plan 2
                                                    // are written only when plan 2 has a code.
                                                    if (!string.IsNullOrEmpty(codigoPlan2))
                                                    {
                                                        this.Plans(codigoPlan2, nombrePlan2);
                                                        if (lbNivel1)
                                                        {
                                                            string[] valorescampoBDatos = new string[] { "50035", "50038" };
                                                            int _niveles = 1;
                                                            if (this.ExistInTable(valorescampoBDatos, "IDCAMPO", "PLINTER_D"))
                                                            {
                                                                _niveles = 1;
                                                            }
                                                            this.Secundar(codigoPlan2Nivel1, nombrePlan2Nivel1, _niveles);

                                                        }
                                                        if (lbNivel2)
                                                        {
                                                            string[] valoresCampoADatos = new string[] { "50036", "50039" };
                                                            int _niveles = 2;
                                                            if (this.ExistInTable(valoresCampoADatos, "IDCAMPO", "PLINTER_D"))
                                                            {
                                                                _niveles = 2;
                                                            }
                                                            this.Secundar(codigoPlan2Nivel2, nombrePlan2Nivel2, _niveles);
                                                        }

                                                        this.Plan_D(codigoCuenta, codigoReferencia, codigoPlan2, codigoPlan2Nivel1, codigoPlan2Nivel2);

                                                        this.Otras(codigoCuenta, codigoPlan2, codigoPlan2Nivel1, codigoPlan2Nivel2);
                                                    }

                                                    // Only on the plan-2 path, the account's secondary
                                                    // entries are inserted with the loaded account as
                                                    // principal, the account is saved, and plan 2 is
                                                    // applied to the partida.
                                                    AMECH.Cuenta.Secundarias secundariaCta = new AMECH.Cuenta.Secundarias(codigoCuenta);
                                                    secundariaCta._ewMantePrincipal = CtaPartinve;
                                                    secundariaCta._InsertarTodas();
                                                    CtaPartinve._Save();
                                                    rnPartidas.ImportarPlanAnalitico(codigoPlan2);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return lerror;
        }

        private bool ComprobarCSVConPlanes(Dictionary<string, string> valuesPlanes)
        {
            // Stops at the first non-empty value, and a value made of spaces counts. A nombrePlan2
            // of "X" with everything else empty already gives true.
            bool planesEnCSV = false;
            foreach (KeyValuePair<string, string> kvp in valuesPlanes)
            {
                if (!string.IsNullOrEmpty(kvp.Value))
                {
                    planesEnCSV = true;
                    break;
                }
            }
            return planesEnCSV;
        }
        /// <summary>
        /// CrearCodigoReferencia
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private string CrearCodigoReferencia(int fila)
        {
            // Gets the reference for row fila of dtCSV. A row without an account first gets one
            // from CrearPartidaInventario, which also generates the reference and stores both in
            // dtCuentaRef under this row index.
            ImportManager oImportMan_csv = new ImportManager(this, codigoGuia, "PARTINVE", "", "");
            DataRow rcsv = dtCSV.Rows[fila];
            oImportMan_csv.SetDataRow(rcsv);
            string lcRef = oImportMan_csv.getValue("REFERENCIA", "");
            string lcValue = oImportMan_csv.getValue("CUENTA", "");

            if (string.IsNullOrEmpty(lcValue))
            {
                lcValue = this.CrearPartidaInventario(fila);
            }
            // Only an empty reference is generated, and ObtenerReferencia then returns the value
            // dtCuentaRef holds for the row. A reference given in the CSV is returned as read.
            if (string.IsNullOrEmpty(lcRef))
            {
                ObtenerReferencia(ref lcRef, lcValue, fila);
            }
            return lcRef;
        }
        /// <summary>
        /// CrearPartidaInventario
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        public string CrearPartidaInventario(int fila)
        {
            // Produces the account for row fila when the CSV has none, creates it in the chart of
            // accounts, generates the reference and records both in dtCuentaRef. A CSV account is
            // kept as given and still goes through the same steps.
            string lcRef = string.Empty;
            Dictionary<string, string> dPartidaCta = new Dictionary<string, string>();
            // Maps the first four characters of the accumulated-depreciation account to a
            // three-character group; "2811" gives "211".
            dPartidaCta.Add("2800", "200");
            dPartidaCta.Add("2801", "201");
            dPartidaCta.Add("2802", "202");
            dPartidaCta.Add("2803", "203");
            dPartidaCta.Add("2805", "205");
            dPartidaCta.Add("2806", "206");
            dPartidaCta.Add("2810", "210");
            dPartidaCta.Add("2811", "211");
            dPartidaCta.Add("2812", "212");
            dPartidaCta.Add("2813", "213");
            dPartidaCta.Add("2814", "214");
            dPartidaCta.Add("2815", "215");
            dPartidaCta.Add("2816", "216");
            dPartidaCta.Add("2817", "217");
            dPartidaCta.Add("2818", "218");
            dPartidaCta.Add("2819", "219");
            dPartidaCta.Add("2820", "220");

            List<string> valoresCodigo = new List<string>();
            ImportManager oImportMan_csv = new ImportManager(this, codigoGuia, "PARTINVE", "", "");
            DataRow rcsv = dtCSV.Rows[fila];
            oImportMan_csv.SetDataRow(rcsv);
            lcReferencia = oImportMan_csv.getValue("REFERENCIA", "");
            string lcVcuenta = oImportMan_csv.getValue("CUENTA", "");
            // Takes the first four characters of the accumulated-depreciation account to look up
            // the asset account group. Shorter values are padded first, so they match no group.
            string lcAcumulada = oImportMan_csv.getValue("ACUMULADA", "").PadRight(4).Substring(0, 4).ToString().Trim();
            string lcValue = lcVcuenta;
            string lcDescripcion = "Otro inmovilizado material";

            // The group is derived only when CUENTA is empty. Any prefix not in the map falls back
            // to "219".
            if (string.IsNullOrEmpty(lcVcuenta))
            {
                if (dPartidaCta.Keys.Contains(lcAcumulada))
                {
                    lcValue = dPartidaCta[lcAcumulada];
                }
                else
                {
                    lcValue = "219";
                }
            }
            int lnLen = DB.SQLAnchuraCampo("GESTION", "CUENTAS", "CODIGO");
            const string alphabet = "0123456789";

            // Only a value shorter than the CODIGO width of GESTION.CUENTAS is completed. Every
            // dtAuxCuentas code must have at least three characters for the Substring to work.
            if (lcValue.Length < lnLen)
            {
                valoresCodigo = (from dr in dtAuxCuentas.Rows.OfType<DataRow>() where dr.Field<String>("CODIGO").ToString().Trim().Substring(0, 3) == lcValue select dr.Field<String>("CODIGO")).ToList();
                if (valoresCodigo.Count == 0)
                {
                    // With no account yet under the group, the group is padded with zeros: "219"
                    // with a width of 8 gives "21900000".
                    lcValue = lcValue.PadRight(lnLen, '0');
                }
                else
                {
                    // Otherwise, suffixes of width minus three digits are tried in ascending order
                    // ("00000", "00001", ...) and the first one not taken is used. With "21900000"
                    // and "21900001" present, the result is "21900002". First throws if every
                    // suffix is taken.
                    lnLen = lnLen - 3;
                    var availableLengths = alphabet.Select(x => x.ToString());
                    for (int i = 0; i < lnLen - 1; i++)
                        availableLengths = availableLengths.SelectMany(_ => alphabet, (x, y) => x + y);
                    var prefix = lcValue;
                    string sresult = "";
                    sresult = availableLengths.Where(
                                            (p) => !valoresCodigo.Any((p2) => p2 == prefix + p) && !valoresCodigo.Any((p3) => p3 == prefix + p)).First().ToString();
                    lcValue = prefix + sresult;
                }
            }
            // The generated reference lands in the lcReferencia field.
            ObtenerReferencia(ref lcReferencia, lcValue, fila);

            // dtCuentaRef is shared with the base class. The row keyed by filaCSV is how
            // CrearAnalitica, CodigoPartida and ObtenerReferencia later find the generated account
            // and reference of this CSV row.
            System.Data.DataRow row_ = ImportacionBase.dtCuentaRef.NewRow();
            row_["idtabla"] = idTablaNegocio;
            row_["cuenta"] = lcValue;
            row_["referencia"] = lcReferencia.ToString().Trim().PadLeft(10 - lcReferencia.ToString().Trim().Length + 1, '0');
            row_["filaCSV"] = fila;
            ImportacionBase.dtCuentaRef.Rows.Add(row_);

            // The account is named after its NIVEL3 group and created, and the group is marked
            // with AMORTIZA = 1. lcValue needs at least three characters here.
            lcDescripcion = DB.SQLValor("NIVEL3", "CODIGO", lcValue.Substring(0, 3), "NOMBRE").ToString();
            CrearCuentaContable(lcValue, lcDescripcion, fila);
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "NIVEL3") + " SET AMORTIZA = 1 WHERE CODIGO = " + DB.SQLString(lcValue.Substring(0, 3)));

            return lcValue;
        }
        /// <summary>
        /// Fills lcRef with a reference for an account: an empty lcRef is generated, a given one is
        /// padded. lcCuenta needs at least three characters, because PARTINVE references are
        /// matched by the first three characters of CUENTA within the company.
        /// </summary>
        private void ObtenerReferencia(ref string lcRef, string lcCuenta, int fila)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT CUENTA, REFERENCIA FROM " + DB.SQLDatabase("AMORTIZA", "PARTINVE") + " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa) +
                                " AND LEFT(CUENTA, 3) = " +
                                DB.SQLString(lcCuenta.Substring(0, 3)), ref dt);
            List<string> valoresReferencia = null;
            string dtValoresReferencia = string.Empty;

            if (string.IsNullOrEmpty(lcRef))
            {
                // A reference already recorded for this row in dtCuentaRef is reused, so
                // CrearCodigoReferencia and CrearPartidaInventario agree on one reference per row.
                if (dtCuentaRef != null && dtCuentaRef.Rows.Count > 0)
                {
                    dtValoresReferencia = dtCuentaRef.AsEnumerable().Where(g => g.Field<int>("filaCSV") == fila)
                                    .Select(g => g.Field<string>("REFERENCIA")).ToList().FirstOrDefault();
                }

                if (!string.IsNullOrEmpty(dtValoresReferencia))
                {
                    lcRef = dtValoresReferencia;
                    return;
                }
                else
                {
                    // The taken references are those of the company's partidas under the same
                    // account group, plus all references already in dtCuentaRef.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        valoresReferencia = (from d in dt.AsEnumerable().Union(dtCuentaRef.AsEnumerable())
                                             select d.Field<string>("REFERENCIA").Trim()).Distinct().ToList();
                    }
                    else if (valoresReferencia == null)
                    {
                        valoresReferencia = new List<string>();
                    }
                    // A fixed reference is added to the taken list so it is never handed out.
                    valoresReferencia.Add("0000000000");
                    // Candidates are all digit strings of the REFERENCIA field width, produced
                    // lazily in ascending order. With width 10, if only "0000000001" and the fixed
                    // value are taken, the result is "0000000002". First throws if none is free.
                    int lnLen = DB.SQLAnchuraCampo("AMORTIZA", "PARTINVE", "REFERENCIA");
                    const string alphabet = "0123456789";
                    var availableLengths = alphabet.Select(x => x.ToString());
                    for (int i = 0; i < lnLen - 1; i++)
                        availableLengths = availableLengths.SelectMany(_ => alphabet, (x, y) => x + y);
                    lcRef = availableLengths.Where(
                                            (r) => !valoresReferencia.Any((r2) => r2 == r) && !valoresReferencia.Any((r3) => r3 == r)).First().ToString();
                }
            }
            else
            {
                lcRef = lcRef.ToString().Trim().PadLeft(10 - lcRef.ToString().Trim().Length + 1, '0');
            }
        }

        private bool ExisteNombreEnSuContrario(string nombrePlanNivel1, string nombrePlanNivel2, List<string> nombresNivel1,
                                                                List<string> nombresNivel2)
        {
            bool paraCrear = true;
            if (!Vacio(nombrePlanNivel1) && nombresNivel2.Contains(nombrePlanNivel1))
            {
                paraCrear = false;
            }
            if (!Vacio(nombrePlanNivel2) && nombresNivel1.Contains(nombrePlanNivel2))
            {
                paraCrear = false;
            }
            return paraCrear;
        }

        /// <summary>
        /// True when the two level codes can be created as given. It is false when the level-1 code
        /// is already a level-2 code, unless it equals this row's own level-2 code, or when the
        /// level-2 code is already a level-1 code. Level 1 "0003" with "0003" already among level-2
        /// codes and level 2 "0004" gives false; empty codes never clash.
        /// </summary>
        private bool ExisteCodigoEnSuContrario(string codigoPlanNivel1, string codigoPlanNivel2, List<string> codigosNivel1,
                                                                List<string> codigosNivel2)
        {
            bool paraCrear = true;
            if (!Vacio(codigoPlanNivel1) && codigosNivel2.Contains(codigoPlanNivel1) && codigoPlanNivel1 != codigoPlanNivel2)
            {
                paraCrear = false;
            }
            if (!Vacio(codigoPlanNivel2) && codigosNivel1.Contains(codigoPlanNivel2))
            {
                paraCrear = false;
            }
            return paraCrear;
        }

        /// <summary>
        /// Rejects plan data that cannot form a plan. It is false when both level codes are empty,
        /// or when a level-2 code comes with neither a plan code nor a level-1 code; the name and
        /// codigoCuenta play no part. Plan "03" with only a level-2 code passes, and plan "03" with
        /// no levels fails.
        /// </summary>
        private bool PasaTesteoDeDatos(string codigoCuenta, string codigoPlan, string nombrePlan, string codigoPlanNivel1, string codigoPlanNivel2)
        {
            bool paranuloscreate = true;
            if (Vacio(codigoPlan) && Vacio(nombrePlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                paranuloscreate = false;
            }
            if (Vacio(codigoPlan) && !Vacio(nombrePlan) && Vacio(codigoPlanNivel1) && !Vacio(codigoPlanNivel2))
            {
                paranuloscreate = false;
            }
            if (Vacio(codigoPlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                paranuloscreate = false;
            }
            if (!Vacio(codigoPlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                paranuloscreate = false;
            }
            if (Vacio(codigoPlan) && Vacio(codigoPlanNivel1) && !Vacio(codigoPlanNivel2))
            {
                paranuloscreate = false;
            }
            return paranuloscreate;
        }

        /// <summary>
        /// Comprobar importe amortizado de una partida superior al importe de la partida 
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="filaenproceso"></param>
        /// <returns></returns>
        private bool ImporteAmortizadoSuperior(int fila, int filaenproceso, int pos)
        {
            // Returns true and rejects the row when the amounts already amortized exceed the
            // item's amount. fila indexes dtCSV and dtCSVLines, and filaenproceso is the file line
            // shown in the message. Equal totals pass, and a guide without such columns gives
            // false.
            bool existenerrores = false;
            incidenc = string.Empty;
            DataTable dtPlinter_D = new DataTable();
            // Guide columns mapped to field 50032 of table 1558 whose PLINTER_D2 default belongs
            // to field 50033, in LINEA order.
            DB.SQLExec("SELECT a.COLUMNA, a.ID_RELA, b.VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " a " +
                                " LEFT JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " B ON a.ID_RELA=b.ID_D " +
                                " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND A.IDTABLA = " + 1558.ToString() +
                                " AND A.IDCAMPO = " + 50032.ToString() +
                                " AND B.IDCAMPO = " + 50033.ToString() +
                                " ORDER BY a.LINEA asc ", ref dtPlinter_D);
            if (dtPlinter_D != null && dtPlinter_D.Rows.Count > 0)
            {
                List<string> valoresEnBbDd = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                              select row.Field<string>("COLUMNA")).ToList();
                ImportManager oImportMan_csv = new ImportManager(null, codigoGuia, "PARTINVE", "", "");
                DataRow rcsv = dtCSV.Rows[fila];
                oImportMan_csv.SetDataRow(rcsv);
                // Amount of the item, from field 8293; 0 when empty.
                decimal importebase = oImportMan_csv.getValue(8293, 0.0M);
                decimal totalImporte = 0.0M;
                string strCuenta = CodigoPartida(fila, 1);
                string strReferencia = CodigoPartida(fila, 2);

                foreach (string filaValorDato in valoresEnBbDd)
                {
                    totalImporte += Convert.ToDecimal(oImportMan_csv.getValueExt(filaValorDato.ToString().Trim(), 0.0M));
                }
                // An amount of 10000 against columns holding 3000, 4000 and 5000 totals 12000 and
                // is rejected.
                if (totalImporte > importebase)
                {
                    incidenc = MensajeIncidencia(filaenproceso.ToString(), (pos + 1).ToString(), strCuenta, "La partida de inventario " + strCuenta + " y referencia " + strReferencia + " no se ha importado porque los importes amortizados superan el importe de la partida.");
                    RegistrarIncidencia(filaenproceso, incidenc);
                    this.GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                    existenerrores = true;
                }
            }
            return existenerrores;
        }

        /// <summary>
        /// Comprobar importe amortizado de una partida que los ejercicios son correlativos
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="filaenproceso"></param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        private bool ImporteAmortizadoCorrelativo(int fila, int filaenproceso, int posic)
        {
            // Checks that amortized amounts start in the item's starting year. Each guide line's
            // VAL_DEF must parse as an integer year. The start date comes from field 8296, or
            // today when empty.
            bool existenerrores = false;
            incidenc = string.Empty;
            DataTable dtPlinter_D = new DataTable();
            // Unlike ImporteAmortizadoSuperior, this query does not filter on field 50032, so it
            // covers every guide column of table 1558 that has a field-50033 default.
            DB.SQLExec("SELECT a.COLUMNA, a.ID_RELA, b.VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " a " +
                                 " LEFT JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " B ON a.ID_RELA=b.ID_D " +
                                " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND A.IDTABLA = " + 1558.ToString() +
                                " AND B.IDCAMPO = " + 50033.ToString() +
                                " ORDER BY a.LINEA asc ", ref dtPlinter_D);
            if (dtPlinter_D != null && dtPlinter_D.Rows.Count > 0)
            {
                List<int> ejerciciosEnBbDd = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                              select Convert.ToInt32(row.Field<string>("VAL_DEF"))).ToList();
                string strCuenta = CodigoPartida(fila, 1);
                string strReferencia = CodigoPartida(fila, 2);

                if (!existenerrores)
                {
                    ImportManager oImportMan_csv = new ImportManager(null, codigoGuia, "PARTINVE", "", "");
                    DataRow rcsv = dtCSV.Rows[fila];
                    oImportMan_csv.SetDataRow(rcsv);
                    DateTime fechaInicio = oImportMan_csv.getValue(8296, new DateTime?(DateTime.Now));
                    List<string> valoresCampoACSV = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                                     select row.Field<string>("COLUMNA")).ToList();
                    decimal importebase = 0.0M;
                    if (valoresCampoACSV.Count > 0)
                    {
                        importebase = Convert.ToDecimal(oImportMan_csv.getValueExt(valoresCampoACSV[0].ToString().Trim(), 0.0M));
                    }
                    if (ejerciciosEnBbDd.Count > 0)
                    {
                        // Only the first mapped column and its year are compared. A non-zero
                        // amount in a year before the start year turns off the post-save checks
                        // for this partida. A positive amount in any year other than the start
                        // year also rejects the row. With start year Y, 500 in Y-1 does both, and
                        // 500 in Y passes.
                        if (importebase != 0.0M && ejerciciosEnBbDd[0] < Convert.ToDouble(fechaInicio.Year))
                        {
                            this.lbAmortiadoPartida = false;
                        }
                        if (importebase > 0.0M && ejerciciosEnBbDd[0] != Convert.ToDouble(fechaInicio.Year))
                        {
                            incidenc = MensajeIncidencia(filaenproceso.ToString(), (posic + 1).ToString(), strCuenta, "La partida de inventario " + strCuenta + " y referencia " + strReferencia + " no se ha importado porque los importes amortizados de una misma partida deben de comenzar en el ejercicio inicial.");
                            RegistrarIncidencia(filaenproceso, incidenc);
                            this.GestionIncidencias();
                            WriteCSVOut(dtCSVLines.Rows[fila]["LINE"].ToString());
                            existenerrores = true;
                        }
                    }
                }
            }
            return existenerrores;
        }

        /// <summary>
        /// Importe amortizado de una partida respecto a los valores de fechas de inicio y fin de la partida
        /// </summary>
        /// <param name="filaenproceso"></param>
        /// <param name="rnPartidas"></param>
        /// <returns></returns>
        private bool ImporteAmortizadoPeriodoAmortizacion(int filaenproceso, AMORTIZA.Mantes.Partidas rnPartidas, int posic)
        {
            // Runs after the partida is saved, so the final amortization date comes from the saved
            // record. filaenproceso is the file line number, and the row read from dtCSV is
            // filaenproceso - 1. This relies on file numbering starting at 1 and following dtCSV.
            bool existenerrores = false;
            incidenc = string.Empty;
            DataTable dtPlinter_D = new DataTable();
            DB.SQLExec("SELECT a.COLUMNA, a.ID_RELA, b.VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " a " +
                                 " LEFT JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " B ON a.ID_RELA=b.ID_D " +
                                " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND A.IDTABLA = " + 1558.ToString() +
                                " AND B.IDCAMPO = " + 50033.ToString() +
                                " ORDER BY a.LINEA asc ", ref dtPlinter_D);
            Boolean lbExiste = true;
            if (dtPlinter_D != null && dtPlinter_D.Rows.Count > 0)
            {
                List<string> valoresCampoA = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                              select row.Field<string>("COLUMNA")).ToList();
                ImportManager oImportMan_csv = new ImportManager(null, codigoGuia, "PARTINVE", "", "");
                DataRow rcsv = dtCSV.Rows[filaenproceso - 1];
                oImportMan_csv.SetDataRow(rcsv);
                decimal importebase = oImportMan_csv.getValue(8293, 0.0M);
                decimal totalImporte = 0.0M;
                DateTime fechaInicio = oImportMan_csv.getValue(8296, new DateTime?());
                DateTime fechaFin = rnPartidas._Fecha_Final_Amortizacion;
                // totalImporte is the value read for IMP_AMO with field 50032. The years to check
                // come from VirtualValDef over fields 50032 and 50033.
                totalImporte = oImportMan_csv.getValue("IMP_AMO", 50032, 0.0M);
                decimal importeAmortizado = oImportMan_csv.getValue(8299, 0.0M);
                decimal cuotaAmortizada = oImportMan_csv.getValue(8300, 0.0M);

                lbExiste = true;

                //COMPROBAR IMPORTE YA AMORTIZADO
                Dictionary<string, string> valoresEnBbDd = oImportMan_csv.VirtualValDef(50032, 50033);
                // Years are checked only when an amortized amount is present and the partida's
                // pending accounting amount differs from its amount. Each year must fall between
                // the exercise of the start date and the exercise of the final amortization date,
                // as Ejercicio4Fecha resolves them.
                if (totalImporte > 0 && rnPartidas._Pendiente_Contable != rnPartidas._Importe)
                {
                    foreach (var kvp in valoresEnBbDd)
                    {
                        int year = Convert.ToInt32(kvp.Value);
                        if (year < Ejercicio4Fecha(fechaInicio) || year > Ejercicio4Fecha(fechaFin))
                        {
                            lbExiste = false;
                            break;
                        }
                    }
                    if (lbExiste)
                    {
                        foreach (var kvp in valoresEnBbDd)
                        {
                            int year = Convert.ToInt32(kvp.Value);
                            if (year < Ejercicio4Fecha(fechaInicio) || year > Ejercicio4Fecha(fechaFin))
                            {
                                lbExiste = false;
                                break;
                            }
                        }
                    }
                }
            }
            // A year outside the period rejects the row and deletes the whole partida. Returning
            // true makes ImportarNegocio skip ImporteAmortizado.
            if (!lbExiste)
            {
                BorrarPartida(filaenproceso, "se ha definido un importe ya amortizado para un ejercicio no incluido en las fechas de inicio y fin de la partida de inventarios.",
                    rnPartidas, posic, ref existenerrores);
                return true;
            }
            return existenerrores;
        }
        /// <summary>
        /// Borrar partida de la Bbdd
        /// </summary>
        /// <param name="filaenproceso"></param>
        /// <param name="msg"></param>
        /// <param name="rnPartidas"></param>
        /// <param name="posic"></param>
        /// <param name="lbincidenc"></param>
        /// <param name="delete"></param>
        private void BorrarPartida(int filaenproceso, string msg, AMORTIZA.Mantes.Partidas rnPartidas, int posic, ref Boolean lbincidenc, Boolean delete=true)
        {
            // filaenproceso is a file line number, so row filaenproceso - 1 of dtCSV and
            // dtCSVLines is read for the account, the reference and the original line.
            string strCuenta = CodigoPartida(filaenproceso - 1, 1);
            string strReferencia = CodigoPartida(filaenproceso - 1, 2);
            incidenc = MensajeIncidencia(filaenproceso.ToString(), (posic + 1).ToString(), strCuenta,
                "La partida de inventario " + strCuenta + " y referencia " + strReferencia + " no se ha importado porque " + msg);
            // Incidents from here are registered with level 2.
            RegistrarIncidencia(filaenproceso, incidenc, 2);
            this.GestionIncidencias();
            WriteCSVOut(dtCSVLines.Rows[filaenproceso - 1]["LINE"].ToString());
            lbincidenc = true;
            // With delete true the partida itself is removed. Otherwise the partida stays, and its
            // TABLA_AM, TABLA_FI and PI_SECUN rows for this company, account and reference are
            // removed, which drops the analytic links of both plans.
            if (delete)
                rnPartidas._Delete();
            else
            {
                DB.SQLExec("delete from " + DB.SQLDatabase("amortiza", "tabla_am") + " where empresa = "
                    + DB.SQLString(_lcEmpresa) + " and cuenta = " + DB.SQLString(rnPartidas._Cuenta) + " and referencia = " + DB.SQLString(rnPartidas._Referencia));
                DB.SQLExec("delete from " + DB.SQLDatabase("amortiza", "tabla_fi") + " where empresa = "
                    + DB.SQLString(_lcEmpresa) + " and cuenta = " + DB.SQLString(rnPartidas._Cuenta) + " and referencia = " + DB.SQLString(rnPartidas._Referencia));
                DB.SQLExec("delete from " + DB.SQLDatabase("amortiza", "pi_secun") + " where empresa = "
                    + DB.SQLString(_lcEmpresa) + " and cuenta = " + DB.SQLString(rnPartidas._Cuenta) + " and referencia = " + DB.SQLString(rnPartidas._Referencia));
            }
        }
        /// <summary>
        /// Importe amortizado de la partida
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="rnPartida"></param>
        private bool ImporteAmortizado(int fila, AMORTIZA.Mantes.Partidas rnPartida)
        {
            // Pairs each mapped column's amount with an exercise year and passes the map to
            // rnPartida.ImporteAmortizado, which writes the amounts into the saved partida.
            bool existenerrores = true;
            incidenc = string.Empty;
            DataTable dtPlinter_D = new DataTable();
            DB.SQLExec("SELECT a.COLUMNA, a.ID_RELA, b.VAL_DEF FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " a " +
                                " LEFT JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " B ON a.ID_RELA=b.ID_D " +
                                " WHERE a.CODIGO = " + DB.SQLString(codigoGuia) + " AND A.IDTABLA = " + 1558.ToString() +
                                " AND B.IDCAMPO = " + 50033.ToString() +
                                " ORDER BY a.LINEA asc ", ref dtPlinter_D);
            if (dtPlinter_D != null && dtPlinter_D.Rows.Count > 0)
            {
                List<string> valoresEnBbDd = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                              select row.Field<string>("COLUMNA")).ToList();
                List<int> ejerciciosEnBbDd = (from row in dtPlinter_D.Rows.OfType<DataRow>()
                                              select Convert.ToInt32(row.Field<string>("VAL_DEF"))).ToList();

                ImportManager oImportMan_csv = new ImportManager(null, codigoGuia, "PARTINVE", "", "");
                DataRow rcsv = dtCSV.Rows[fila];
                oImportMan_csv.SetDataRow(rcsv);
                decimal importebase = oImportMan_csv.getValue(8293, 0.0M);
                decimal totalImporte = 0.0M;
                foreach (string filaValorDato in valoresEnBbDd)
                {
                    totalImporte += Convert.ToDecimal(oImportMan_csv.getValueExt(filaValorDato.ToString().Trim(), 0.0M));
                }

                string strCuenta = CodigoPartida(fila, 1);
                string strReferencia = CodigoPartida(fila, 2);

                //COMPROBAR IMPORTE YA AMORTIZADO
                Dictionary<string, string> valorralmeDexes = oImportMan_csv.VirtualValDef(50032, 50033);
                // The years from VirtualValDef, in their order, become the keys of importesPos. A
                // year listed twice makes Dictionary.Add throw ArgumentException.
                List<int> year4Pos = new List<int>();
                Dictionary<int, decimal> importesPos = new Dictionary<int, decimal>();
                foreach (var kvp in valorralmeDexes)
                {
                    year4Pos.Add(Convert.ToInt32(kvp.Value));
                    importesPos.Add(Convert.ToInt32(kvp.Value), 0.0M);
                }
                List<decimal> valoresImpConCSV = new List<decimal>();               
                int x = 0;
                
                // The x-th guide column, in LINEA order, fills the x-th year: years {Y1, Y2} with
                // columns holding 500 and 700 give {Y1: 500, Y2: 700}. More columns than years
                // make year4Pos[x] throw ArgumentOutOfRangeException.
                foreach (string filaValorDato in valoresEnBbDd)
                {
                    valoresImpConCSV.Add(Convert.ToDecimal(oImportMan_csv.getValueExt(filaValorDato.ToString().Trim(), 0.0M)));
                    importesPos[year4Pos[x]] = Convert.ToDecimal(oImportMan_csv.getValueExt(filaValorDato.ToString().Trim(), 0.0M));
                    x++;
                }
                rnPartida.ImporteAmortizado(importesPos);
            }
            return existenerrores;
        }
        // Obtener el ejercicio en base a la fecha
        private int Ejercicio4Fecha(DateTime fecha)
        {
            // Falls back to the calendar year of the date when no exercise covers it.
            int idejercicio = 0;
            idejercicio = Convert.ToInt32(fecha.Year);

            DataTable dtEjercicio = new DataTable();
            // Takes the ANY of the first EJERCICI row whose PERIODOINI-to-PERIODOFIN range
            // contains the date, bounds included. An exercise spanning two calendar years
            // therefore maps dates in both years to the same value.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                                " WHERE " + DB.SQLString(fecha) + " >= PERIODOINI " +
                                " AND " + DB.SQLString(fecha) + " <=  PERIODOFIN ", ref dtEjercicio);
            if (dtEjercicio != null && dtEjercicio.Rows.Count > 0)
            {
                idejercicio = Convert.ToInt32(dtEjercicio.Rows[0]["ANY"]);
            }
            return idejercicio;
        }
        private System.Collections.ArrayList FechasEjercio(string ejercicio)
        {
            System.Collections.ArrayList periodos = new System.Collections.ArrayList();
            DataTable dtEjercicio = new DataTable();
            DB.SQLExec("SELECT PERIODOINI, PERIODOFIN FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                                " WHERE ANY=" + DB.SQLString(ejercicio), ref dtEjercicio);
            if (dtEjercicio != null && dtEjercicio.Rows.Count > 0)
            {
                periodos.Add(dtEjercicio.Rows[0]["PERIODOINI"]);
                periodos.Add(dtEjercicio.Rows[0]["PERIODOFIN"]);
            }
            return periodos;
        }
        /// <summary>
        /// Calcular fecha final amortización
        /// </summary>
        /// <returns></returns>
        private DateTime CalculaFechaFinAmortizacion(DateTime dtFechaInicioAmort, decimal importe, decimal porccont)
        {
            decimal imp4Cont = importe * porccont;
            int años = Convert.ToInt32(Math.Round(importe / imp4Cont));
            return dtFechaInicioAmort.AddYears(años);
        }
        /// <summary>
        /// Comprobar si los repetidos son consecutivos
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private bool Consecutivos(IEnumerable<int> list)
        {
            bool first = true;
            int previous = list.First();
            foreach (int i in list)
            {
                if (!first && i != (previous + 1))
                {
                    return false;
                }
                first = false;
                previous = i;
            }
            return true;
        }
        /// <summary>
        /// Obtener el código de la partida
        /// </summary>
        /// <param name="fila"></param>
        /// <param name="tipo"></param>
        /// <returns></returns>
        private string CodigoPartida(int fila, int tipo = 1)
        {
            // tipo 1 returns the account of dtCSV row fila; any other value returns the reference.
            // Each is taken from dtCuentaRef when the CSV lacks it.
            string resultado = string.Empty;
            ImportManager oImportMan_csv = new ImportManager(null, codigoGuia, "PARTINVE", "", "");
            DataRow rcsv = dtCSV.Rows[fila];
            oImportMan_csv.SetDataRow(rcsv);
            if (tipo == 1)//Cuenta
            {
                string lcValue = oImportMan_csv.getValue("CUENTA", "");
                // An empty CSV account is replaced by the account generated for this row index.
                // With no dtCuentaRef rows, the empty value is returned.
                if (string.IsNullOrEmpty(lcValue) && dtCuentaRef != null && dtCuentaRef.Rows.Count > 0)
                {
                    lcValue = dtCuentaRef.AsEnumerable().Where(g => g.Field<int>("filaCSV") == fila)
                                    .Select(g => g.Field<string>("CUENTA")).ToList().FirstOrDefault();
                }
                resultado = lcValue;
            }
            else//Referencia 
            {
                string lcRef = oImportMan_csv.getValue("REFERENCIA", "");
                // A reference that is empty or not 10 characters long is replaced by the generated
                // one. If dtCuentaRef has rows but none for this index, the result is null.
                if (string.IsNullOrEmpty(lcRef) || lcRef.Length != 10)
                {
                    if (dtCuentaRef != null && dtCuentaRef.Rows.Count > 0)
                    {
                        lcRef = dtCuentaRef.AsEnumerable().Where(g => g.Field<int>("filaCSV") == fila)
                                        .Select(g => g.Field<string>("REFERENCIA")).ToList().FirstOrDefault();
                    }
                }
                resultado = lcRef;
            }
            return resultado;
        }

        private void Otras(string codigoCuenta, string codigoP1, string codigoP1N1, string codigoP1N2)
        {
            // Inserts the account-to-plan link with both level codes only when OTRAS has no row
            // for this account and plan. An existing link keeps its levels.
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE CODIGO = " + DB.SQLString(codigoCuenta) + " AND PLANCONT = " + DB.SQLString(codigoP1), ref dt);
            if (dt.Rows.Count == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "OTRAS") +
                " (CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2 ) " +
                " VALUES (" + DB.SQLString(codigoCuenta) + ", " + DB.SQLString(codigoP1) + ", " + DB.SQLString(codigoP1N1) + ", " + DB.SQLString(codigoP1N2) + ")");
            }
        }

        private bool Plan_D(string codigoCuenta, string codigoReferencia, string codigoP1, string codigoP1N1, string codigoP1N2)
        {
            DataTable dt = new DataTable();
            dt.Clear();
            // Looks for the exact plan, level-1 and level-2 combination in PLAN_D and inserts it
            // only if missing.
            DB.SQLExec("SELECT PLANCONT, SECNIVEL1, SECNIVEL2 FROM " + DB.SQLDatabase("GESTION", "PLAN_D") + " WHERE PLANCONT = " + DB.SQLString(codigoP1) + " AND SECNIVEL1 = " + DB.SQLString(codigoP1N1) + " AND SECNIVEL2 = " + DB.SQLString(codigoP1N2), ref dt);
            if (dt != null && dt.Rows.Count == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "PLAN_D") +
                "(PLANCONT, SECNIVEL1, SECNIVEL2 ) Values (" + DB.SQLString(codigoP1) + "," + DB.SQLString(codigoP1N1) + "," + DB.SQLString(codigoP1N2) + ")");
            }
            // The PI_SECUN row linking the partida to the combination is inserted on every call.
            // The method returns true when the combination was new.
            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("AMORTIZA", "PI_SECUN") +
            "( EMPRESA, CUENTA, REFERENCIA, PLANCONT , SECUN, SECNIVEL2) Values (" + DB.SQLString(_lcEmpresa) + "," + DB.SQLString(codigoCuenta) + "," + DB.SQLString(codigoReferencia) + "," + DB.SQLString(codigoP1) + "," + DB.SQLString(codigoP1N1) + "," + DB.SQLString(codigoP1N2) + ")");
            return dt.Rows.Count == 0;
        }
        /// <summary>
        /// Comprobar si existe el código de nivel analítico y, si no, crearlo
        /// </summary>
        /// <param name="codigoP1N1"></param>
        /// <param name="nombreP1N1"></param>
        /// <param name="nivel"></param>
        private void Secundar(string codigoP1N1, string nombreP1N1, int nivel)
        {
            DataTable result = new DataTable();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE CODIGO = " + DB.SQLString(codigoP1N1), ref result);
            // Inserts the level with its name and level number only when no SECUNDAR row has this
            // code, at any level. An existing row keeps its name and level.
            if (result.Rows.Count == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "SECUNDAR") +
                "(CODIGO, NOMBRE, NIVEL ) Values (" + DB.SQLString(codigoP1N1) + "," + DB.SQLString(nombreP1N1) + "," + DB.SQLString(nivel) + ")");

            }
        }
        /// <summary>
        /// Comprobar si existe el plan analítico y, si no, crearlo
        /// </summary>
        /// <param name="codigoP"></param>
        /// <param name="nombreP"></param>
        /// <returns></returns>
        private bool Plans(string codigoP, string nombreP)
        {
            bool lbresult = true;
            DataTable result = new DataTable();
            // Inserts the plan only when PLANS has no row with this code. An existing plan keeps
            // its name.
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "PLANS") + " WHERE CODIGO= " + DB.SQLString(codigoP), ref result);
            if (result.Rows.Count == 0)
            {

                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "PLANS") +
                    "(CODIGO, NOMBRE ) Values (" + DB.SQLString(codigoP) + "," + DB.SQLString(nombreP) + ")");
            }
            return lbresult;
        }

        private DataTable ObtenerCuentasPlanes()
        {
            DataTable result = new DataTable();
            DB.SQLExec("SELECT CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2 FROM " + DB.SQLDatabase("GESTION", "OTRAS"), ref result);
            return result;
        }
        private List<string> ObtenerNombresNivel(int v)
        {
            DataTable result = new DataTable();
            List<string> nombres = new List<string>();
            // Names are trimmed, so comparisons with CSV names are not affected by padding.
            DB.SQLExec("SELECT NOMBRE FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE NIVEL = " + v.ToString().Trim(), ref result);
            if (result != null && result.Rows.Count > 0)
            {
                nombres = (from row in result.Rows.OfType<DataRow>()
                           select Convert.ToString(row["NOMBRE"]).Trim()).ToList();
            }
            return nombres;
        }
        private List<string> ObtenerCodigosNivel(int v)
        {
            DataTable result = new DataTable();
            List<string> nombres = new List<string>();
            // Codes are returned untrimmed, as stored, and are compared with codes already padded
            // to the level width.
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE NIVEL = " + v.ToString().Trim(), ref result);
            if (result != null && result.Rows.Count > 0)
            {
                nombres = (from row in result.Rows.OfType<DataRow>()
                           select Convert.ToString(row["CODIGO"])).ToList();
            }
            return nombres;
        }
        /// <summary>
        /// ImportarNegocio
        /// </summary>
        protected override void ImportarNegocio()
        {
            // Base processing runs first, and the rows saved below are those of dtImportar as it
            // stands afterwards.
            base.ImportarNegocio();
            List<string> lstCuentas = new List<string>();
            this.noActualizar.Clear();
            int pos = PosColumna(1558, CUENTA_DE_INMOVILIZADO);
            if (this.lbPlanes)
            {
                this.ewprogressbar.Maximum++;
            }
            if (this.lbAmortizado)
            {
                this.ewprogressbar.Maximum++;
            }
            // posicion is the zero-based index of the row in dtImportar and picks its original
            // line in dtCSVLines. Messages show filafichero instead.
            int posicion = -1;
            this.oStatusLabel.Text = "Importando fichero CSV-EXCEL ...";
            ewprogressbar.Visible = true;
            ewprogressbar.Minimum = 0;
            ewprogressbar.Step = 1;
            ewprogressbar.Value = 0;
            ewprogressbar.Maximum = dtImportar.Rows.Count;
            int nFilaCsv = posicion + 1;
            foreach (DataRow rwimp in dtImportar.Rows)
            {
                Boolean lbActualizar = false;
                posicion++;
                nFilaCsv++;
                string lcVCUENTA = rwimp["CUENTA"].ToString();
                string lcREFERENCIA = rwimp["REFERENCIA"].ToString();
                int nFicheroOrigen = Convert.ToInt32(rwimp["filafichero"]);
                ImportacionBase.incidenc = string.Empty;
                ewprogressbar.PerformStep();
                if (!lstCuentas.Contains(lcVCUENTA))
                {
                    // A pair already in PARTINVE is not touched. The row gets an incident, its
                    // original line is written out, and the account is added to noActualizar.
                    if (this.ExisteCuenta(lcVCUENTA, lcREFERENCIA))
                    {
                        incidenc = MensajeIncidencia(nFicheroOrigen.ToString(), (pos + 1).ToString(), lcVCUENTA + "/" + lcREFERENCIA, "La partida de inventario/referencia no se ha importado porque ya existe en " + Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(nFicheroOrigen, incidenc);
                        this.GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                        this.noActualizar.Add(lcVCUENTA);
                    }
                    else
                    {
                        AMORTIZA.Mantes.Partidas nuevaPartida = new AMORTIZA.Mantes.Partidas();
                        nuevaPartida._Empresa = _lcEmpresa;
                        nuevaPartida._Cuenta = lcVCUENTA;
                        nuevaPartida._Referencia = lcREFERENCIA;
                        nuevaPartida._Load();
                        // Load leaves the entry state when no record exists. The key is then
                        // cleared, the state set to no record, and the row counted as imported. An
                        // existing record counts as updated.
                        if (nuevaPartida._Estado == ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                        {
                            nuevaPartida._Cuenta = "";
                            nuevaPartida._Referencia = "";
                            nuevaPartida._Estado = ew.ewbase.ewMante._EstadosMantenimiento.SinRegistro;
                            historicoGuia._Importados++;
                        }
                        else
                        {
                            nuevaPartida._Cuenta = lcVCUENTA;
                            nuevaPartida._Referencia = lcREFERENCIA;
                            historicoGuia._Actualizados++;
                        }

                        foreach (DataColumn elemento in dtImportar.Columns)
                        {
                            switch (elemento.ColumnName.Trim())
                            {
                                case "CUENTA":
                                    nuevaPartida._Cuenta = lcVCUENTA;
                                    break;
                                case "REFERENCIA":
                                    nuevaPartida._Referencia = lcREFERENCIA;
                                    break;
                            }
                        }
                        // An existing record is left unchanged when the base flag lbActualizar is
                        // off, because the whole save block below is skipped.
                        if (!ImportacionBase.lbActualizar && nuevaPartida._Estado == ew.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro)
                        {
                            lbActualizar = true;
                        }
                        Boolean lbincidenc = false;
                        lbAmortiadoPartida = false;
                        // Amortized-amount checks run only when the guide maps them, and the
                        // sequence check runs only after the total check passed. A failure skips
                        // the save for this row.
                        if (lbAmortizado)
                        {
                            lbAmortiadoPartida = true;
                            lbincidenc = this.ImporteAmortizadoSuperior(posicion, nFicheroOrigen, pos);

                            if (!lbincidenc)
                            {
                                lbincidenc = this.ImporteAmortizadoCorrelativo(posicion, nFicheroOrigen, pos);
                            }
                        }
                        // New items get amortization type and method 1, yearly amortization, and
                        // today as the date; the date is replaced by INICI_AMOR when that column
                        // is mapped.
                        if (!lbActualizar && !lbincidenc)
                        {
                            nuevaPartida._Tipo_Amortizacion = 1;
                            nuevaPartida._Metodo_Amortizacion = 1;
                            nuevaPartida._Amortizable_Mensualmente = false;
                            nuevaPartida._Fecha = DateTime.Today;
                            if (dtImportar.Columns.Contains("INICI_AMOR"))
                            {
                                nuevaPartida._Fecha = Convert.ToDateTime(rwimp["INICI_AMOR"].ToString());
                            }
                            // Dates whose column the guide does not map are cleared rather than
                            // kept from the loaded record.
                            if (!dtImportar.Columns.Contains("BAJAINMO"))
                            {
                                nuevaPartida._Fecha_Baja_Amortizacion = null;
                            }
                            // The end date from the CSV is kept to compare with the one the saved
                            // record holds. The write-off date is applied only after the first
                            // save.
                            DateTime? dtFechaFinAmortizacion = null;
                            if (dtImportar.Columns.Contains("FIN_AMOR") &&
                                                    !String.IsNullOrEmpty(rwimp["FIN_AMOR"].ToString().Trim()))
                            {
                                dtFechaFinAmortizacion = Convert.ToDateTime(rwimp["FIN_AMOR"].ToString());
                            }
                            DateTime? dtFechaBaja = null;
                            if (dtImportar.Columns.Contains("BAJAINMO") &&
                                                    !String.IsNullOrEmpty(rwimp["BAJAINMO"].ToString().Trim()))
                            {
                                dtFechaBaja = Convert.ToDateTime(rwimp["BAJAINMO"].ToString());
                            }
                            if (!dtImportar.Columns.Contains("ADQUISICION"))
                            {
                                nuevaPartida._Fecha_Adquisicion_Bien = null;
                            }
                            if (!dtImportar.Columns.Contains("OPERACION"))
                            {
                                nuevaPartida._Fecha_Operacion_Bien = null;
                            }
                            if (!dtImportar.Columns.Contains("ENTREGA"))
                            {
                                nuevaPartida._Fecha_Entrega_Bien = null;
                            }
                            // Copies each mapped column into the partida. Empty text skips the
                            // numeric and most date columns. PORFIS, PORCONT and INICI_AMOR are
                            // converted without that check and must hold valid values, or Convert
                            // throws FormatException.
                            foreach (DataColumn elemento in dtImportar.Columns)
                            {
                                switch (elemento.ColumnName.Trim())
                                {
                                    case "CUENTA":
                                        nuevaPartida._Cuenta = rwimp["CUENTA"].ToString();
                                        break;
                                    case "PORFIS":
                                        nuevaPartida._Porcentaje_Fiscal = Convert.ToDecimal(rwimp["PORFIS"].ToString());
                                        break;
                                    case "GASTOS":
                                        nuevaPartida._CuentaDotacionAmortizacion = rwimp["GASTOS"].ToString();
                                        break;
                                    // References are stored left-padded to 10 with '0', matching
                                    // ExisteCuenta and the 10-character rule used in
                                    // CrearAnalitica.
                                    case "REFERENCIA":
                                        if (String.IsNullOrEmpty(rwimp["REFERENCIA"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Referencia = rwimp["REFERENCIA"].ToString().Trim().PadLeft(10, '0');
                                        break;
                                    case "CLAVEIDBIE":
                                        nuevaPartida._ClaveIdBien = rwimp["CLAVEIDBIE"].ToString();
                                        break;
                                    case "INICI_AMOR":
                                        nuevaPartida._Fecha_Inicio_Amortizacion = Convert.ToDateTime(rwimp["INICI_AMOR"].ToString());
                                        break;
                                    // Purchase invoice numbers are right-aligned with spaces to
                                    // the wn_factcompra width; sale invoices, further down, are
                                    // right-aligned to 10.
                                    case "FACTURACOM":
                                        int lncampoFacturaCompra = Convert.ToInt32(ew.global.EW_GLOBAL._GetLenCampo(ew.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
                                        if (String.IsNullOrEmpty(rwimp["FACTURACOM"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Factura_Compra = rwimp["FACTURACOM"].ToString().Trim().PadLeft(lncampoFacturaCompra, ' ');
                                        break;
                                    case "PORCEN_PRO":
                                        if (String.IsNullOrEmpty(rwimp["PORCEN_PRO"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Porcentaje_Prorrata = Convert.ToDecimal(rwimp["PORCEN_PRO"].ToString());
                                        break;
                                    case "CUOTA_DEDU":
                                        if (String.IsNullOrEmpty(rwimp["CUOTA_DEDU"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Cuota_Deducible = Convert.ToDecimal(rwimp["CUOTA_DEDU"].ToString());
                                        break;
                                    case "FACTURAVEN":
                                        if (String.IsNullOrEmpty(rwimp["FACTURAVEN"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Factura_Venta = rwimp["FACTURAVEN"].ToString().Trim().PadLeft(10, ' ');
                                        break;
                                    case "IMPORTE":
                                        if (String.IsNullOrEmpty(rwimp["IMPORTE"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Importe = Convert.ToDecimal(rwimp["IMPORTE"].ToString());
                                        break;
                                    // Monthly amortization is set only by the exact text Mensual;
                                    // any other value keeps the yearly default.
                                    case "MENSUAL":
                                        if (rwimp["MENSUAL"].ToString().Trim() == "Mensual")
                                        {
                                            nuevaPartida._Amortizable_Mensualmente = true;
                                        }
                                        break;
                                    case "PORCONT":
                                        nuevaPartida._Porcentaje_Contable = Convert.ToDecimal(rwimp["PORCONT"].ToString());
                                        break;
                                    case "PERDIDA":
                                        nuevaPartida._CuentaPerdidaInmovilizado = rwimp["PERDIDA"].ToString();
                                        break;
                                    case "ENTREGA":
                                        break;
                                    case "CONCEPTO":
                                        nuevaPartida._Observacion = rwimp["CONCEPTO"].ToString();
                                        break;
                                    case "FIN_AMOR":
                                        if (String.IsNullOrEmpty(rwimp["FIN_AMOR"].ToString().Trim()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Fecha_Final_Amortizacion = Convert.ToDateTime(rwimp["FIN_AMOR"].ToString());
                                        break;
                                    // Delivery and write-off dates are held back here: ENTREGA is
                                    // ignored and BAJAINMO cleared. Both are applied after the
                                    // first save, as the write-off.
                                    case "BAJAINMO":
                                        nuevaPartida._Fecha_Baja_Amortizacion = null;
                                        break;
                                    case "BIMPOCOM":
                                        if (String.IsNullOrEmpty(rwimp["BIMPOCOM"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Base_Imponible = Convert.ToDecimal(rwimp["BIMPOCOM"].ToString());
                                        break;
                                    case "TIPO_IVA":
                                        nuevaPartida._Tipo_IVA = rwimp["TIPO_IVA"].ToString();
                                        break;
                                    case "BIMPOVEN":
                                        if (String.IsNullOrEmpty(rwimp["BIMPOVEN"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Base_Imponible_Venta = Convert.ToDecimal(rwimp["BIMPOVEN"].ToString());
                                        break;
                                    case "ACUMULADA":
                                        nuevaPartida._CuentaAmortizacionAcumulada = rwimp["ACUMULADA"].ToString();
                                        break;
                                    case "OPERACION":
                                        if (String.IsNullOrEmpty(rwimp["OPERACION"].ToString().Trim()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Fecha_Operacion_Bien = Convert.ToDateTime(rwimp["OPERACION"].ToString());
                                        break;
                                    case "PROVEEDOR":
                                        nuevaPartida._Proveedor_Compra = rwimp["PROVEEDOR"].ToString();
                                        break;
                                    case "CUOTA_SOP":
                                        if (String.IsNullOrEmpty(rwimp["CUOTA_SOP"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Cuota_Soportada = Convert.ToDecimal(rwimp["CUOTA_SOP"].ToString());
                                        break;
                                    case "CUOTA_REP":
                                        if (String.IsNullOrEmpty(rwimp["CUOTA_REP"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Cuota_Repercutida = Convert.ToDecimal(rwimp["CUOTA_REP"].ToString());
                                        break;
                                    case "SUJEXENTA":
                                        if (String.IsNullOrEmpty(rwimp["SUJEXENTA"].ToString()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Identificacion_Sujeta_Exenta = Convert.ToInt32(rwimp["SUJEXENTA"].ToString());
                                        break;
                                    case "ADQUISICION":
                                        if (String.IsNullOrEmpty(rwimp["ADQUISICION"].ToString().Trim()))
                                        {
                                            break;
                                        }
                                        nuevaPartida._Fecha_Adquisicion_Bien = Convert.ToDateTime(rwimp["ADQUISICION"].ToString());
                                        break;

                                    case "CATASTRAL":
                                        nuevaPartida._Referencia_Catastral = rwimp["CATASTRAL"].ToString();
                                        break;
                                }
                            }
                            // Saved in the entry state, as a new record.
                            nuevaPartida._Estado = ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                            if (nuevaPartida._Save())
                            {
                                this.bImportar = true;
                                // A delivery date, when given, replaces BAJAINMO as the write-off
                                // date.
                                if (dtImportar.Columns.Contains("ENTREGA") &&
                                    !String.IsNullOrEmpty(rwimp["ENTREGA"].ToString().Trim()))
                                {
                                    dtFechaBaja = Convert.ToDateTime(rwimp["ENTREGA"].ToString());
                                }
                                // A different end date after saving only raises a level-2
                                // incident; the partida is kept.
                                if (dtFechaFinAmortizacion != null &&
                                     dtFechaFinAmortizacion != nuevaPartida._Fecha_Final_Amortizacion)
                                {
                                    string strfilaguardar = nFicheroOrigen.ToString();
                                    incidenc = MensajeIncidencia(strfilaguardar, (pos + 1).ToString(), lcVCUENTA, "La partida de inventario " + nuevaPartida._Cuenta + " y referencia " + nuevaPartida._Referencia +
                                        " la fecha fin de amortización de la partida importada es diferente a la informada en la posición del fichero CSV-EXCEL.");
                                    RegistrarIncidencia(nFicheroOrigen, incidenc, 2);
                                    this.GestionIncidencias();
                                    WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                                }
                                // After a passing period check, the per-year amounts are loaded
                                // and the partida is saved again. If its write-off year equals the
                                // final amortization year, DeletePartidaImportador is then called.
                                if (lbAmortizado && lbAmortiadoPartida &&
                                    !this.ImporteAmortizadoPeriodoAmortizacion(nFicheroOrigen, nuevaPartida, pos))
                                {
                                    nuevaPartida._Estado = ew.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                                    this.ImporteAmortizado(posicion, nuevaPartida);
                                    if (nuevaPartida._Save())
                                    {
                                        if (dtFechaBaja != null && Convert.ToDateTime(dtFechaBaja).Year == nuevaPartida._Fecha_Final_Amortizacion.Year)
                                        {
                                            nuevaPartida.DeletePartidaImportador();
                                        }
                                    }
                                }
                                if (dtFechaBaja != null)
                                {
                                    // A write-off before the amortization start deletes the saved
                                    // partida and rejects the row.
                                    if (dtFechaBaja < nuevaPartida._Fecha_Inicio_Amortizacion)
                                    {
                                        string strfilaguardar = nFicheroOrigen.ToString();
                                        incidenc = MensajeIncidencia(strfilaguardar, (pos + 1).ToString(), lcVCUENTA, "La partida de inventario " + nuevaPartida._Cuenta + " y referencia " + nuevaPartida._Referencia +
                                            " no se ha importado porque la fecha de baja de la partida no puede ser inferior a la fecha de alta.");
                                        RegistrarIncidencia(nFicheroOrigen, incidenc);
                                        this.GestionIncidencias();
                                        WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                                        nuevaPartida._Delete();
                                    }
                                    else
                                    {
                                        // Otherwise the delivery date is set and the partida saved
                                        // again as written off, with motive 99 and the write-off
                                        // date. A failed save in the final amortization year is
                                        // reported as falling in a closed period, and the partida
                                        // is deleted.
                                        if (dtImportar.Columns.Contains("ENTREGA") &&
                                            !String.IsNullOrEmpty(rwimp["ENTREGA"].ToString().Trim()))
                                        {
                                            nuevaPartida._Fecha_Entrega_Bien = Convert.ToDateTime(rwimp["ENTREGA"].ToString());
                                        }
                                        nuevaPartida._Estado = ew.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                                        nuevaPartida._MotivoBaja = "99";
                                        nuevaPartida._Fecha_Baja_Amortizacion = dtFechaBaja;
                                        if (!nuevaPartida._Save() && dtFechaBaja != null && Convert.ToDateTime(dtFechaBaja).Year == nuevaPartida._Fecha_Final_Amortizacion.Year)
                                        {
                                            string strfilaguardar = nFicheroOrigen.ToString();
                                            incidenc = MensajeIncidencia(strfilaguardar, (pos + 1).ToString(), lcVCUENTA, "La partida de inventario " + nuevaPartida._Cuenta + " y referencia " + nuevaPartida._Referencia +
                                                " no se ha importado porque la fecha de baja indicada de la partida está en un periodo asentado.");
                                            RegistrarIncidencia(nFicheroOrigen, incidenc);
                                            this.GestionIncidencias();
                                            WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                                            nuevaPartida._Delete();
                                        }
                                    }
                                }
                                // Recalculation mode is 1 by default, and 2 when exactly one guide
                                // default exists for field 8293 of table 1558 and it reads as
                                // false (".F.", or cs._BooleanoFalse in any case).
                                int aplicarCuotaAmPeriodo = 1;
                                DataTable dtPlinter_d = new DataTable();
                                DB.SQLExec("SELECT a.val_def FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " a "
                                                + " INNER JOIN " + DB.SQLDatabase("IDATOS", "PLINTER_D")
                                                + " b ON a.codigo = b.codigo AND a.id_d = b.id_rela "
                                                + " WHERE b.CODIGO = " + DB.SQLString(codigoGuia) + " AND b.IDTABLA = "
                                                + DB.SQLString(1558)
                                                + " AND b.IDCAMPO = " + DB.SQLString(8293), ref dtPlinter_d);
                                if (dtPlinter_d != null && dtPlinter_d.Rows.Count == 1)
                                {
                                    if ((dtPlinter_d.Rows[0]["VAL_DEF"].ToString().Trim() == ".F." ||
                                        dtPlinter_d.Rows[0]["VAL_DEF"].ToString().Trim().ToUpper() == cs._BooleanoFalse.ToUpper()))
                                    {
                                        aplicarCuotaAmPeriodo = 2;
                                    }
                                }
                                // Recalculation runs for each successfully saved partida, with the
                                // mode chosen above.
                                ewAmortiza.RecalculoAmortizaciones(nuevaPartida._Cuenta, nuevaPartida._Referencia, aplicarCuotaAmPeriodo);
                            }
                            else if (nuevaPartida._Importe == 0)
                            {
                                string strfilaguardar = nFicheroOrigen.ToString();
                                incidenc = MensajeIncidencia(strfilaguardar, (pos + 1).ToString(), lcVCUENTA, "La partida de inventario " +
                                    nuevaPartida._Cuenta + " y referencia " + nuevaPartida._Referencia + " no se ha importado al no indicar el importe a amortizar.");
                                this.RegistrarIncidencia(nFicheroOrigen, incidenc);
                                this.GestionIncidencias();
                                this.WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                            }
                            else
                            {
                                string strfilaguardar = nFicheroOrigen.ToString();
                                incidenc = MensajeIncidencia(strfilaguardar, (pos + 1).ToString(), lcVCUENTA, "La partida de inventario " +
                                    nuevaPartida._Cuenta + " y referencia " + nuevaPartida._Referencia + " no se ha importado. Error al salvar.");
                                this.RegistrarIncidencia(nFicheroOrigen, incidenc);
                                this.GestionIncidencias();
                                this.WriteCSVOut(dtCSVLines.Rows[posicion]["LINE"].ToString());
                            }
                        }
                    }
                }
            }
            // Analytic data is created once for the whole file, after all rows, reading the plan
            // columns from dtCSV. This happens only with plan data mapped and wl_secundar on.
            if (dtImportar != null && dtImportar.Rows.Count > 0)
            {
                if (this.lbPlanes && Convert.ToBoolean(ew.global.EW_GLOBAL._GetVariable("wl_secundar")) == true)
                {
                    this.CrearAnalitica(null);
                    this.ewprogressbar.PerformStep();
                }
            }
            // Catastral references collected during validation are saved only when at least one
            // partida was saved.
            if (this.bImportar && dtReferCatastral != null)
            {
                if (dtReferCatastral.Rows.Count > 0)
                {
                    this.ImportarReferenciaCatastral();
                }
            }
        }
        /// <summary>
        /// NoImportarNegocio
        /// </summary>
        protected override void NoImportarNegocio()
        {
            // Reports in a single incident, on row 0, that the items already exist, and marks the
            // guide history with result 2.
            incidenc = MensajeIncidencia("", "", "", "La partida de inventario ya existen en " + Convert.ToString(ew.global.EW_GLOBAL._GetVariable("wc_nameproducto")));
            RegistrarIncidencia(0, incidenc);
            this.GestionIncidencias();
            this.historicoGuia._Resultado = 2;
        }

        /// <summary>
        /// ImportarReferenciaCatastral
        /// </summary>
        private void ImportarReferenciaCatastral()
        {
            // Saves each collected catastral reference. Unknown codes are inserted, and known ones
            // are overwritten with the CSV values and a fixed name.
            foreach (DataRow rcsv in dtReferCatastral.Rows)
            {
                string codigo = rcsv["codigo"].ToString();
                string referencia = rcsv["referencia"].ToString();
                int situacion = 0;
                // situacion and territorio become 0 when empty. vivienda is parsed with
                // Convert.ToBoolean, which accepts the "true"/"false" text that
                // CamposReferenciaCatastral stores.
                if (!string.IsNullOrEmpty(rcsv["situacion"].ToString()))
                {
                    situacion = Convert.ToInt32(rcsv["situacion"].ToString());
                }
                bool vivienda = false;
                if (!string.IsNullOrEmpty(rcsv["vivienda"].ToString()))
                {
                    vivienda = Convert.ToBoolean(rcsv["vivienda"].ToString());
                }
                string via = rcsv["via"].ToString();
                string nomvia = rcsv["nomvia"].ToString();
                string tiponum = rcsv["tiponum"].ToString();
                string numero = rcsv["numero"].ToString();
                string califica = rcsv["califica"].ToString();
                string bloque = rcsv["bloque"].ToString();
                string portal = rcsv["portal"].ToString();
                string escalera = rcsv["escalera"].ToString();
                string piso = rcsv["piso"].ToString();
                string puerta = rcsv["puerta"].ToString();
                string complemen = rcsv["complemen"].ToString();
                string localidad = rcsv["localidad"].ToString();
                string municipio = rcsv["municipio"].ToString();
                string provincia = rcsv["provincia"].ToString();
                string cpostal = rcsv["cpostal"].ToString();
                string cpostalm = rcsv["cpostalm"].ToString();
                int territorio = 0;
                if (!string.IsNullOrEmpty(rcsv["territorio"].ToString()))
                {
                    territorio = Convert.ToInt32(rcsv["territorio"].ToString());
                }
                string codiprov = rcsv["codiprov"].ToString(); 

                AMECH.RefCatastral rnReferCatast = new AMECH.RefCatastral();
                rnReferCatast._Codigo = codigo;
                rnReferCatast._Load();
                // When the code is not found, the record is cleared and set to the no-record
                // state; the code is set again below, before saving.
                if (rnReferCatast._Estado == ew.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    rnReferCatast._Codigo = "";
                    rnReferCatast._Estado = ew.ewbase.ewMante._EstadosMantenimiento.SinRegistro;
                }
                rnReferCatast._Codigo = codigo;
                rnReferCatast._Nombre = "REF. CATASTRAL IMPORTADA";
                rnReferCatast._Referencia = referencia;
                rnReferCatast._Situacion = situacion;
                rnReferCatast._Vivienda = vivienda;
                rnReferCatast._Via = via;
                rnReferCatast._Nomvia = nomvia;
                rnReferCatast._Tiponum = tiponum;
                rnReferCatast._Numero = numero;
                rnReferCatast._Califica = califica;
                rnReferCatast._Bloque = bloque;
                rnReferCatast._Portal = portal;
                rnReferCatast._Escalera = escalera;
                rnReferCatast._Piso = piso;
                rnReferCatast._Puerta = puerta;
                rnReferCatast._Complemen = complemen;
                rnReferCatast._Localidad = localidad;
                rnReferCatast._Municipio = municipio;
                rnReferCatast._Provincia = provincia;
                rnReferCatast._Cpostal = cpostal;
                rnReferCatast._Cpostalm = cpostalm;
                rnReferCatast._Territorio = territorio;
                rnReferCatast._Codiprov = codiprov;
                // The result of _Save is not checked.
                rnReferCatast._Save();
            }
        }
        private int CheckNivel()
        {
            string[] valoresPlanes = new string[] { "50035", "50038" };
            int _niveles = 1;
            if (this.ExistInTable(valoresPlanes, "IDCAMPO", "PLINTER_D"))
            {
                _niveles = 1;
            }
            return _niveles;
        }
        /// <summary>
        /// True when the guide has any row in IDATOS.table whose field equals one of the values.
        /// </summary>
        private bool ExistInTable(string[] values, string field, string table)
        {
            string _valuesIn = string.Empty;
            foreach (string value in values)
            {
                _valuesIn = _valuesIn + "'" + value + "', ";
            }
            // Cuts the trailing ", " from the quoted list: {"50035", "50038"} becomes '50035',
            // '50038'. An empty array makes Substring throw ArgumentOutOfRangeException.
            _valuesIn = _valuesIn.Substring(0, _valuesIn.Length - 2);
            DataTable rtLanzar = new DataTable();
            DB.SQLExec("SELECT " + field + " FROM " + DB.SQLDatabase("IDATOS", table) +
                " WHERE CODIGO = " + DB.SQLString(codigoGuia)
            + " AND " + field + " IN (" + _valuesIn + " )", ref rtLanzar);
            return (rtLanzar != null && rtLanzar.Rows.Count > 0);
        }
        #endregion
    }
    #endregion ImportacionPartidasInven class
}
