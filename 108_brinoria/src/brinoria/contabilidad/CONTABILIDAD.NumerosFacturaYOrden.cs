using brinoria.global.Diccionarios;
namespace brinoria.contabilidad {
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.docsven;
    using brinoria.enumerations;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;
    using CallaBex.S50.Addons;

    public partial class CONTABILIDAD {
        /// <summary>Revisa si el nº asiento de la factura es válido</summary>
        /// <param name="tcEmpresa" type="string"> Código empresaa </param>
        /// <param name="tcFactura" type="string"> Número de factura </param>
        /// <param name="tcProveedor" type="string"> Código del proveedor </param>
        /// <param name="tcEjercicio" type="string">
        /// Código del ejercicio de la factura, si no se especifica se asume "GESTION"
        /// </param>
        /// <returns> bool </returns>
        //
        public static bool _Existen_Albaranes_factura_Compra(string tcEmpresa, string tcFactura, string tcProveedor,
            string tcEjercicio = "")
        {
            // Returns true only if the first delivery note row linked to the invoice has a
            // non-blank journal entry number. Later rows are not checked.
            bool ilExisteAlbaran = false;

            DataTable ldtDatosAlbaranes = new DataTable();

            // A blank fiscal-year code means the current management database.
            if (string.IsNullOrWhiteSpace(tcEjercicio)) {
                tcEjercicio = "GESTION";
            }

            //Obtenemos datos factura
            if (DB.SQLExec("Select asi " + Environment.NewLine +
                           " From " + DB.SQLDatabase(tcEjercicio, "c_albcom") +
                           Environment.NewLine +
                           " Where empresa = " +
                           DB.SQLString(tcEmpresa) +
                           Environment.NewLine +
                           " and factura = " + DB.SQLString(tcFactura) + " and proveedor = " + DB.SQLString(tcProveedor)
                        , ref ldtDatosAlbaranes) == true)
            {
                ilExisteAlbaran = ((ldtDatosAlbaranes != null) && (ldtDatosAlbaranes.Rows.Count > 0))
                    ? (!string.IsNullOrWhiteSpace(Convert.ToString(ldtDatosAlbaranes.Rows[0]["asi"])))
                    : false;
            }

            //Destruye la tabla con los datos del albaran
            FUNCTIONS._DisposeDatatable(ref ldtDatosAlbaranes);

            return ilExisteAlbaran;
        }

        /// <summary>
        /// Consulta la existencia de 'movimientos de asiento' de un determinado asiento y tipo de movto.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="teTipoMovimientoAsiento"></param>
        /// <returns></returns>
        public static int _ExisteTipoMovimientoAsiento(string tcEmpresa, eTipoMovimientoAsiento teTipoMovimientoAsiento) {
            //Variables
            DataTable ldtAsientos = new DataTable();
            // Returns the entry number of the first matching journal entry, or 0 when none exists
            // or the query fails.
            int ilExisteAsiento = 0;

            if (DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa = "
                           + DB.SQLString(tcEmpresa) + " AND tipo = " +
                           DB.SQLString(Convert.ToInt16(teTipoMovimientoAsiento).ToString()), ref ldtAsientos)
                == true)
            {
                if ((ldtAsientos != null) && (ldtAsientos.Rows.Count > 0)) {
                    ilExisteAsiento = Convert.ToInt32(ldtAsientos.Rows[0]["numero"]);
                }
            }

            //Destruye la tabla
            FUNCTIONS._DisposeDatatable(ref ldtAsientos);

            return ilExisteAsiento;
        }

        /// <summary>Obtiene el campo consultado de la factura de venta.</summary>
        /// <param name="tcMensaje" type="string"> out </param>
        /// <param name="tcCampo" type="string"> Código del campo a consultar </param>
        /// <param name="tcEmpresa" type="string"> Código de la empresa </param>
        /// <param name="tcFactura" type="string"> Código de la factura compra </param>
        /// <param name="tcEjercicio" type="string"> Código del ejercicio que contiene la factura compra </param>
        /// <param name="tlExigirAsiCAlbVen"> bool </param>
        private static string ConsultarCampoFacturaVenta(out string tcMensaje, string tcCampo, string tcEmpresa,
            string tcFactura, string tcEjercicio = "", bool tlExigirAsiCAlbVen = false) {
            //Variables
            string lcCampo = "";
            // The message stays empty when nothing matches, so callers can test it to tell "no
            // invoice found" apart from a match.
            tcMensaje = "";
            DataTable ldtFactura = new DataTable();
            StringBuilder lcConsulta = new StringBuilder();

            if (string.IsNullOrWhiteSpace(tcEjercicio)) {
                tcEjercicio = "GESTION";
            }

            // When required, c_albven rows count only if they already have a journal entry number.
            // The other branches of the union are not filtered on asi.
            string lcAsientoAlbVen = tlExigirAsiCAlbVen
                ? " and asi != " + DB.SQLString("")
                : "";

            // Se consultan los diferentes campos en las tablas correspondientes.
            lcConsulta.Append($@"
                        Select numfra as factura, asi, 'ivareper' as tipo
                        From {DB.SQLDatabase(tcEjercicio, "ivareper")} 
                        Where empresa = {DB.SQLString(tcEmpresa)} and numfra = {DB.SQLString(tcFactura)} and comunitari = 0 
                        Union all 
                        Select factura, asi, 'iva_exen' as tipo 
                        From {DB.SQLDatabase(tcEjercicio, "iva_exen")} 
                        Where empresa = {DB.SQLString(tcEmpresa)} and factura = {DB.SQLString(tcFactura)} and tipo = 2 
                        Union all 
                        Select factura, asi, 'c_albven' as tipo 
                        From {DB.SQLDatabase(tcEjercicio, "c_albven")} 
                        Where empresa = {DB.SQLString(tcEmpresa)} and factura = {DB.SQLString(tcFactura)}  
                        {lcAsientoAlbVen}
                        Union all 
                        Select factura, asi, 'previ_cl' as tipo
                        From {DB.SQLDatabase("comunes", "previ_cl")} 
                        Where empresa = {DB.SQLString(tcEmpresa)}  and factura = {DB.SQLString(tcFactura)} 
                        and periodo = {DB.SQLString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")))}
                        ");

            // Si se obtiene el campo consultado, es decir que el asiento está relleno
            if (DB.SQLExec(lcConsulta.ToString(), ref ldtFactura) &&
                ldtFactura.Rows.Count > 0 &&
                ldtFactura.Columns.Contains(tcCampo)) {
                //Se obtiene el campo consultado
                lcCampo = Convert.ToString(ldtFactura.Rows[0][tcCampo]);

                // A match in previ_cl means forecasts still exist for the invoice, and they must
                // be deleted before it can be posted. Any other source means the invoice came from
                // accounting.
                if (Convert.ToString(ldtFactura.Rows[0]["tipo"]).Trim() == "previ_cl") {
                    tcMensaje = "Para contabilizar la factura se tienen que borrar previamente las previsiones de dicha factura.";
                }
                else {
                    tcMensaje = "La factura " + tcFactura.Trim() + " se ha generado desde contabilidad.";
                }
            }

            ldtFactura.Clear();
            ldtFactura = null;

            return lcCampo;
        }

        /// <summary>
        ///Obtiene el campo consultado de la factura de compra.
        /// </summary>
        /// <param name="tcCampo"> Código del campo a a consultar </param>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcFactura"> Código de la factura compra </param>
        /// <param name="tcProveedor"> Código del proveedor </param>
        /// <param name="tlExigirAsiCAlbCom"> bool </param>
        /// <returns> string </returns>
        private static string ConsultarCampoFacturaCompra(string tcCampo, string tcEmpresa, string tcFactura,
            string tcProveedor, bool tlExigirAsiCAlbCom = false) {
            //Variables
            bool ilActualizar = false;
            string lcFactura = "";
            string lcCampo = "";
            DataTable ldtFactura = new DataTable();
            // Purchase invoice numbers are stored right-aligned to the configured field width, so
            // the trimmed input is left-padded with spaces to match. For example, "123" with a
            // width of 10 becomes "       123".
            lcFactura = tcFactura.Trim().PadLeft(System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_factcompra)));
            // The supplier filter applies only when a supplier code is given. An empty or blank
            // code searches every account for this company and invoice number.
            var lcFiltroProveedorTablaIVACEE = !string.IsNullOrWhiteSpace(tcProveedor) ? $"and cuenta = {DB.SQLString(tcProveedor)} " : "";
            var lcExigirAsiCAlbCom = tlExigirAsiCAlbCom
                ? " and asi != " + DB.SQLString("")
                : "";

            // Lookup order is ivasopor, then iva_exen with tipo 1, then c_albcom. The first table
            // that returns at least one row supplies the value, and later tables are not queried.
            ilActualizar = (DB.SQLExec("select numfra as factura, asi from " + DB.SQLDatabase("gestion", "ivasopor") + " where empresa = " + DB.SQLString(tcEmpresa) + " " + lcFiltroProveedorTablaIVACEE + "and numfra = " + DB.SQLString(lcFactura) + " ", ref ldtFactura) && ldtFactura.Rows.Count > 0);
            //Si no existe ningún registro en ivasopor ,pasa a consultar la tabla iva_exen.
            if (ilActualizar == false) {
                ilActualizar = (DB.SQLExec("select factura, asi from " + DB.SQLDatabase("gestion", "iva_exen") + " where empresa = " + DB.SQLString(tcEmpresa) + " " + lcFiltroProveedorTablaIVACEE + "and factura = " + DB.SQLString(lcFactura) + " and tipo = 1", ref ldtFactura) && ldtFactura.Rows.Count > 0);

                if (ilActualizar == false) {
                    // The table is replaced before the c_albcom query so that its columns
                    // (factura, asi) are not mixed with those of the earlier, empty result.
                    ldtFactura = null;
                    ldtFactura = new DataTable();
                    //Si no existe ningún registro en iva_exen,pasamos a verificar en la tabla c_albcom.
                    ilActualizar = (DB.SQLExec("Select factura, asi " +
                                               " From " + DB.SQLDatabase("gestion", "c_albcom") +
                                               " Where empresa = " + DB.SQLString(tcEmpresa) +
                                               " " + (!string.IsNullOrWhiteSpace(tcProveedor)
                                                   ? ("and proveedor = " + DB.SQLString(tcProveedor) + " ")
                                                   : string.Empty) +
                                               " and factura = " + DB.SQLString(lcFactura) + lcExigirAsiCAlbCom,
                                               ref ldtFactura) && ldtFactura.Rows.Count > 0);
                }
            }

            //Si la factura de compra o albarán de compra existe, obtiene el campo consultado
            if (ilActualizar && ldtFactura.Columns.Contains(tcCampo)) {
                lcCampo = Convert.ToString(ldtFactura.Rows[0][tcCampo]);
            }

            ldtFactura.Clear();
            ldtFactura = null;

            return lcCampo;
        }

        /// <summary>Verifica si el número de factura es rectificativo.</summary>
        /// <param name="tcFactura">Número de factura</param>
        /// <returns type="bool"> bool </returns>
        public static bool _EsNumeroFacturaRectificativa(string tcFactura) {
            bool llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
            bool llFactRect = false;

            if (string.IsNullOrWhiteSpace(tcFactura)) {
                return false;
            }

            if (llSerFact) {
                // With series per invoice enabled, the first two characters are the series letter.
                // A blank series falls through to the "R" prefix rule below. Both Substring calls
                // assume the number has at least two non-blank characters (or one after trimming).
                if (!string.IsNullOrWhiteSpace(tcFactura.Substring(0, 2))) {
                    //Tratamiento de factura de venta
                    Letras letra = new Letras();
                    letra._Codigo = tcFactura.Substring(0, 2);

                    //Comprobación de si es factura Rectificativa Venta.
                    if (letra._Fact_Rect) {
                        llFactRect = true;
                    }

                    // If the letter itself is not flagged as corrective, it is compared with the
                    // corrective letter set for form 340 of the current company.
                    if (!llFactRect) {
                        string[] lcCampos = new string[2] { "empresa", "modelo" };
                        string[] lcDatos = new string[2] { Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), "340" };
                        string lcLetra = Convert.ToString((DB.SQLValor("modrecti", lcCampos, lcDatos, "letra")));
                        if (!string.IsNullOrWhiteSpace(lcLetra)) {
                            if (tcFactura.Substring(0, 2) == lcLetra) {
                                llFactRect = true;
                            }
                        }
                    }
                }
                else {
                    //No tiene Letra la Factura.
                    llFactRect = (tcFactura.Trim().Substring(0, 1) == "R");
                }
            }
            else {
                // Without invoice series, corrective invoices are recognized by a leading "R",
                // which matches the "R" prefix added when corrective numbers are generated.
                llFactRect = (tcFactura.Trim().Substring(0, 1) == "R");
            }

            return llFactRect;
        }

        /// <summary>Revisa si debe actualizar campos en registros de IVA ejercicio anterior</summary>
        /// <param name="tcBdGestionReal">Es el nombre de la BD de gestion real</param>
        /// <param name="tcTabla">Es el nombre de la tabla de IVA a actualizar</param>
        /// <param name="tcSet">
        /// Es la parte de SET del UPDATE (sin indicar cambios a campo transferido). Por ejemplo: "llodiferido=.T."
        /// </param>
        /// <param name="tcWhereConsulta">
        /// Es la instrucción para identificar con un WHERE los registros de IVA ejercicio actual de inicio
        /// </param>
        /// <param name="tdtRegistrosIvaActualizar">
        /// Si no llega informado, todos los registros de factura de compra
        /// con asi relleno y trasejant=.T. recibidos por where de la instrucción WHERE (update)
        /// de ejercicio actual, en ejercicio anterior. Si llega este dataTable, lo usa para ver
        /// los trasejant=.T. de ejercicio anterior y actualizar (son los registros
        /// que se han actualizado con el update de llamada a este método)
        /// </param>
        /// <param name="tcAliasTabla">Es el alias de la tabla. Si es en blanco somantendrá en blanco</param>
        public static void _RevisarActualizRegIvaEjerAnterior(
            string tcBdGestionReal,
            string tcTabla,
            string tcSet,
            string tcWhereConsulta,
            DataTable tdtRegistrosIvaActualizar = null,
            string tcAliasTabla = "") {
            //Variables para saber el ejercicio anterior.
            tcTabla = tcTabla.Trim().ToLower();
            tcBdGestionReal = tcBdGestionReal.Trim().ToUpper();

            // "GESTION" is resolved to the real database name of the current fiscal year. The
            // first 8 characters are taken, then brackets are removed, so the name can be compared
            // with the uppercased conexion column of ejercici.
            if (tcBdGestionReal == "GESTION") {
                tcBdGestionReal = DB._oAliasDB[DB.Ejercicio_EW].Trim();
                tcBdGestionReal = tcBdGestionReal.Substring(0, 8).Replace("[", "").Replace("]", "").ToUpper();
            }

            bool llActualizarLogicaGirado = false; //Flag Si debe actualizar registros de IVA ejercicio anterior

            // Cuando el campo es "factura" suele ser Facturas de venta, pero en c_albven es factura
            // Cuando es "numfra" suele ser Facturas de Compra , pero en ivareper es numfra
            string lcCampo = (tcTabla == "ivareper" ? "numfra" : "factura");

            // Variables de control de registros a actualizar en ejercicio anterior
            string lcEjercicioAnterior = string.Empty;
            string lcBDGestionEjerAnterior = string.Empty;
            // Ejercicio anterior
            DataTable ldtEjercicio = new DataTable();

            // Buscar Filtro
            DB.SQLExec("select [any], UPPER(conexion) as conexion from " + DB.SQLDatabase("comunes", "ejercici"), ref ldtEjercicio);
            // Nothing is done if the current database is not a registered fiscal year, or if no
            // fiscal year with the previous year number exists.
            var liEjercicioEncontrado = ldtEjercicio.Select("conexion=" + DB.SQLString(tcBdGestionReal));
            if (liEjercicioEncontrado.Count() == 0) {
                FUNCTIONS._DisposeDatatable(ldtEjercicio);
                return;
            }

            lcEjercicioAnterior = Convert.ToString(liEjercicioEncontrado[0]["any"]);
            // The previous fiscal year is found by year number. For example, a current year of
            // 2024 looks for [any] = 2023.
            lcEjercicioAnterior = Convert.ToString((Convert.ToInt32(lcEjercicioAnterior.Trim()) - 1));
            liEjercicioEncontrado = ldtEjercicio.Select("[any]=" + DB.SQLString(lcEjercicioAnterior));
            if (liEjercicioEncontrado.Count() == 0) {
                FUNCTIONS._DisposeDatatable(ldtEjercicio);
                return;
            }

            lcBDGestionEjerAnterior = Convert.ToString(liEjercicioEncontrado[0]["conexion"]).Trim();

            string lcAliasTabla = string.Empty;

            //Variables a mostrar cuando proceda 
            string lcCompaniaIVAEjerAnt = string.Empty;
            string lcFraCabeceraIVAEjerAnt = string.Empty;
            string lcAsiIVAEjerAnt = string.Empty;
            //Si debe contabilizar o descontabilizar la contabilidad en ejercicio anterior, hace lo siguiente

            if (tdtRegistrosIvaActualizar == null) {
                llActualizarLogicaGirado = true;
                lcAliasTabla = !string.IsNullOrWhiteSpace(tcAliasTabla) ? tcAliasTabla + "." : string.Empty;
                string lcWhereAsientoCionIVAEjerAnt =
                    $" ({tcWhereConsulta}) and {lcAliasTabla}trasejant={DB.SQLTrue()} ";

                string lcFraSelectFraCabeceraIVAEjerAnt = $"select {lcAliasTabla}empresa, {lcAliasTabla}{lcCampo} as factura, {lcAliasTabla}asi, {lcAliasTabla}trasejant from {DB.SQLDatabaseReal(tcBdGestionReal, tcTabla)} {tcAliasTabla} where {lcWhereAsientoCionIVAEjerAnt}";

                DataTable ldtCursorIVAEjerAnt = new DataTable();
                DB.SQLExec(lcFraSelectFraCabeceraIVAEjerAnt, ref ldtCursorIVAEjerAnt);
                tdtRegistrosIvaActualizar = ldtCursorIVAEjerAnt;
            }

            // The update below always needs an alias, so "i" is used when none is given.
            if (string.IsNullOrWhiteSpace(tcAliasTabla)) {
                tcAliasTabla = "i"; //por defecto 
                lcAliasTabla = "i.";
            }
            else {
                lcAliasTabla = tcAliasTabla + ".";
            }

            //Variables a mostrar cuando proceda
            lcCompaniaIVAEjerAnt = string.Empty;
            lcFraCabeceraIVAEjerAnt = string.Empty;
            lcAsiIVAEjerAnt = string.Empty;

            // Recorrido de registros que alteran contabilización/descontabilización de ejercicio actual,
            // para replicarlos en el ejercicio anterior, aplicando lo que corresponda
            foreach (DataRow row in tdtRegistrosIvaActualizar.Rows) {
                lcCompaniaIVAEjerAnt = Convert.ToString(row["empresa"]);
                lcFraCabeceraIVAEjerAnt = Convert.ToString(row["factura"]);
                lcAsiIVAEjerAnt = Convert.ToString(row["asi"]);


                //Actualiza nuevos campos de asiento en ejercicio anterior
                DB.SQLExec("update " + tcAliasTabla + " set " + tcSet + " from " + DB.SQLDatabase(lcBDGestionEjerAnterior, tcTabla) + " " + tcAliasTabla + " where " + lcAliasTabla + "empresa=" + DB.SQLString(lcCompaniaIVAEjerAnt) + " and " + lcAliasTabla + lcCampo + "=" + DB.SQLString(lcFraCabeceraIVAEjerAnt) + " and " + lcAliasTabla + "asi=" + DB.SQLString(lcAsiIVAEjerAnt) + " and " + lcAliasTabla + "asiejepost=" + DB.SQLTrue() + " " + (tcTabla == "iva_exen" ? string.Concat(" and ", lcAliasTabla, "tipo=2") : ""));
            }

            FUNCTIONS._DisposeDatatable(ldtEjercicio);

            // A caller-supplied table is left undisposed, since the caller still owns it.
            if (llActualizarLogicaGirado == true) {
                FUNCTIONS._DisposeDatatable(tdtRegistrosIvaActualizar);
            }
        }

        /// <summary>Número Asiento de Factura de Compra</summary>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcFactura"> Código de la factura compra </param>
        /// <param name="tcProveedor"> Código del proveedor </param>
        /// <param name="tlFiltrarCuenta"> Si tiene el código de proveedor. Por defecto: true </param>
        /// <returns> Número de asiento </returns>
        public static string _NumeroAsiFacturaCompra(string tcEmpresa, string tcFactura, string tcProveedor,
            bool tlFiltrarCuenta = true) {
            // tlFiltrarCuenta has no effect here, and delivery notes are not required to carry an
            // entry number.
            return ConsultarCampoFacturaCompra("asi", tcEmpresa, tcFactura, tcProveedor);
        }

        /// <summary> Número Asiento de Factura de Venta </summary>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcFactura"> Código de la factura compra </param>
        /// <param name="tcEjercicio"> Código del ejercicio que contiene la factura compra </param>
        public static string _NumeroAsiFacturaVenta(string tcEmpresa, string tcFactura, string tcEjercicio = "") {
            return ConsultarCampoFacturaVenta(out _, "asi", tcEmpresa, tcFactura, tcEjercicio);
        }

        /// <summary>Obtiene el período a partir de la fecha de un movimiento</summary>
        /// <param name="tdtFecha"> Fecha de referencia del movimiento </param>
        public static string _ObtenerPeriodoFecha(DateTime tdtFecha) {
            DataTable ldtDatosEjercicios = new DataTable();
            string lcPeriodo = "";

            // Returns the year of the first fiscal year whose period range contains the date, or
            // an empty string when none does.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE " + DB.SQLString(tdtFecha) + " BETWEEN periodoini AND periodofin", ref ldtDatosEjercicios);
            if ((ldtDatosEjercicios != null) && (ldtDatosEjercicios.Rows.Count > 0)) {
                lcPeriodo = Convert.ToString(ldtDatosEjercicios.Rows[0]["any"]).Trim();
            }

            return lcPeriodo;
        }

        /// <summary>Se resta el número de factura. Orden Soportado</summary>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcSerie"> Código de la serie </param>
        /// <param name="tnNumero"> Número de factura </param>
        public static bool _Resta_Numero_Orden_Soportado(string tcEmpresa, string tcSerie, int tnNumero) {
            bool llReturn = false;

            // Series "00" uses the company-wide counter. Other series use the ORD_SOP counter for
            // tipodoc 1.
            if (tcSerie == "00") {
                llReturn = FUNCTIONS._RestaNumero(tcEmpresa, tnNumero, "ORDEN", "EMPRESA", "GESTION", "CODIGO");
            }
            else {
                try {
                    DB.SQLBegin();
                    var ldtDatos = new DataTable();
                    llReturn = DB.SQLExec("SELECT contador AS orden FROM " + DB.SQLDatabase("GESTION", "ORD_SOP")
                        + " WHERE empresa =" + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(tcSerie) + " AND tipodoc = 1", ref ldtDatos);
                    // The counter goes down only when it still equals the number being released,
                    // so a number that is no longer the last one issued is not lowered. If they
                    // differ, the method still returns the success of the SELECT.
                    if (llReturn && ldtDatos.Rows.Count > 0 && Convert.ToInt32(ldtDatos.Rows[0]["orden"]) == tnNumero) {
                        llReturn = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "ORD_SOP") + " "
                        + " SET contador = contador - 1"
                        + ", modified = " + DB.SQLString(DateTime.Now)
                        + " WHERE empresa = " + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(tcSerie) + " AND tipodoc = 1");
                    }

                    DB.SQLCommit();
                }
                catch (Exception ex) {
                    DB.Registrar_Error(ex);
                    DB.SQLRollback();
                }
            }

            return llReturn;
        }

        /// <summary>Se suma el número del nº de orden.</summary>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcSerie"> Código de la serie </param>
        /// <param name="tlFraCEE"> bool </param>
        public static int _Suma_Numero_Orden_Soportado(string tcEmpresa, string tcSerie = "00", bool tlFraCEE = false) {
            string lcResultado = string.Empty;
            int lnNumero = 0;
            int liIntentos = 0;
            bool llError = false;
            bool llRevisar = false;
            DataTable ldtDatos = new DataTable();

            do {
                try {
                    DB.SQLBegin();

                    // Intra-EU invoices always use the company's fracee counter, whatever the
                    // series. Series "00" uses the company's orden counter.
                    if (tcSerie == "00" | tlFraCEE) {
                        var lcCampo = !tlFraCEE ? "orden" : "fracee";
                        llError = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA")
                            + " SET " + lcCampo + " = " + lcCampo + " + 1"
                            + ", modified = " + DB.SQLString(DateTime.Now)
                            + " WHERE CODIGO = " + DB.SQLString(tcEmpresa));

                        llRevisar = DB.SQLExec("SELECT " + lcCampo + " AS CONTADOR FROM " + DB.SQLDatabase("GESTION", "EMPRESA")
                        + " WHERE codigo=" + DB.SQLString(tcEmpresa) + " ", ref ldtDatos);
                    }
                    else {
                        llError = DB.SQLExec("update " + DB.SQLDatabase("GESTION", "ORD_SOP") + " SET contador = contador + 1"
                            + ", modified = " + DB.SQLString(DateTime.Now)
                            + " where empresa = " + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(tcSerie) + " AND tipodoc = 1");

                        llRevisar = DB.SQLExec("SELECT contador from " + DB.SQLDatabase("GESTION", "ORD_SOP")
                               + " where empresa = " + DB.SQLString(tcEmpresa) + " AND serie = " + DB.SQLString(tcSerie) + " AND tipodoc = 1", ref ldtDatos);
                    }

                    DB.SQLCommit();
                }
                catch (Exception ex) {
                    DB.Registrar_Error(ex);
                    DB.SQLRollback();
                }

                // A failed update or read ends the loop with an empty result. Otherwise the loop
                // repeats while the new number is already used in ivasopor (or ivareper for
                // intra-EU), up to 51 attempts.
                if (!llError || !llRevisar || ldtDatos.Rows.Count == 0) {
                    lcResultado = string.Empty;
                    llRevisar = true; //No repetir
                }
                else {
                    lcResultado = Convert.ToString(ldtDatos.Rows[0]["contador"]);
                    llRevisar = !_Existe_Numero_Orden_Soportado(tcEmpresa, lcResultado, tlFraCEE);
                }

                liIntentos++;
            } while (!llRevisar && liIntentos <= 50);

            // Because the loop ends with at most 51 attempts, the attempt condition always holds.
            // An empty result leaves the number at 0.
            if (!string.IsNullOrEmpty(lcResultado) && (llRevisar || liIntentos <= 50)) {
                lnNumero = Convert.ToInt32(lcResultado);
            }

            //Destruye la tabla
            FUNCTIONS._DisposeDatatable(ref ldtDatos);

            return lnNumero;
        }

        /// <summary> Comprueba si existe un nº de orden soportado </summary>
        /// <param name="tcEmpresa"> Código de la empresa </param>
        /// <param name="tcOrden"> Número de orden soportado </param>
        /// <param name="tlFraCEE"> Base Imponible en CEE</param>
        public static bool _Existe_Numero_Orden_Soportado(string tcEmpresa, string tcOrden, bool tlFraCEE = false) {
            string lcConsulta = string.Empty;

            var ldtDatos = new DataTable();
            lcConsulta = "Select numfra " +
                   " From " + DB.SQLDatabase("Gestion", "ivasopor") +
                   "   Where empresa = " + DB.SQLString(tcEmpresa) +
                   " and orden = " + DB.SQLString(Convert.ToInt32(tcOrden));

            if (tlFraCEE) {
                lcConsulta += " union all " +
                              "Select numfra " +
                              " From " + DB.SQLDatabase("Gestion", "ivareper") +
                              "  Where empresa = " + DB.SQLString(tcEmpresa) +
                              " and numfra = " + DB.SQLString(tcOrden.PadLeft(10));
            }

            bool llReturn = DB.SQLExec(lcConsulta, ref ldtDatos) && ldtDatos.Rows.Count != 0;

            FUNCTIONS._DisposeDatatable(ref ldtDatos);

            return llReturn;
        }

        /// <summary>Se suma el número de factura tipo Venta.</summary>
        /// <param name="tcEmpresa">Código de la empresa</param>
        /// <param name="tcSerieFra">Código de la serie</param>
        /// <param name="tnTipoFactura">Tipo de factura: Normal,Rectificativa o Ticket</param>
        public static string _Suma_Numero_Factura_Venta(string tcEmpresa, string tcSerieFra = "", int tnTipoFactura = (int)eTipoContador.Normal) {
            bool llRevisar = false;
            bool llError = false;
            bool llReturn = false;
            int liVeces = 0;
            string lcResultado = string.Empty;
            bool llFactSer = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser"));
            bool llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));
            eTipoContadorDocumentos enTipoContadorDocumento = eTipoContadorDocumentos.Facturas;

            if (!(tnTipoFactura == (int)eTipoContador.Normal)) {
                if (tnTipoFactura == (int)eTipoContador.Rectificativa) {
                    enTipoContadorDocumento = eTipoContadorDocumentos.FacturasRectificativas;
                }
                else if (tnTipoFactura == (int)eTipoContador.Ticket) {
                    enTipoContadorDocumento = eTipoContadorDocumentos.FacturasTickets;
                }
                else if (tnTipoFactura == (int)eTipoContador.Cuota) {
                    enTipoContadorDocumento = eTipoContadorDocumentos.FacturasCuotas;
                }
            }
            // The add-on hook runs before numbering and can veto it. In that case the counter is
            // untouched, and the value it left in lcResultado is passed to the after-hook and
            // returned.
            if (AddonsController.Instance.Methods.Contador(TipoExecute.Before, enTipoContadorDocumento, eTipoOperacion.Suma, tcEmpresa, tcSerieFra, ref lcResultado)) {
                do {
                    var ldtDatos = new DataTable();

                    try {
                        DB.SQLBegin();

                        switch (tnTipoFactura) {
                            case (int)eTipoContador.Normal:
                                // The counter is taken per series from SERIES only when both flags
                                // are on. Otherwise it is the company-wide counter.
                                if (!(llFactSer && llSerFact)) {
                                    llReturn = DB.SQLExec(
                                        $"UPDATE {DB.SQLDatabase("GESTION", "EMPRESA")} " +
                                        $"SET  factuven = factuven + 1" +
                                        $", modified = {DB.SQLString(DateTime.Now)} " +
                                        $"WHERE codigo= {DB.SQLString(tcEmpresa)} ");
                                    llError = DB.SQLExec($"SELECT factuven FROM {DB.SQLDatabase("GESTION", "EMPRESA")} " +
                                                         $"WHERE codigo={DB.SQLString(tcEmpresa)} ", ref ldtDatos);
                                }
                                else {
                                    llReturn = DB.SQLExec(
                                        $"UPDATE {DB.SQLDatabase("GESTION", "SERIES")} " +
                                        $"SET  contador = contador + 1" +
                                        $", modified = {DB.SQLString(DateTime.Now)} " +
                                        $"WHERE empresa={DB.SQLString(tcEmpresa)} AND serie = {DB.SQLString(tcSerieFra, 2)} and tipodoc = 7");
                                    llError = DB.SQLExec($"SELECT contador as factuven FROM {DB.SQLDatabase("GESTION", "SERIES")} " +
                                                         $"WHERE empresa={DB.SQLString(tcEmpresa)} AND serie = {DB.SQLString(tcSerieFra, 2)} and tipodoc = 7 ", ref ldtDatos);
                                }

                                break;
                            case (int)eTipoContador.Rectificativa:
                                // Corrective invoices use the EMPRESA ivasopor column as their
                                // counter, whatever the series.
                                llReturn = DB.SQLExec(
                                $"UPDATE {DB.SQLDatabase("GESTION", "EMPRESA")} " +
                                $"SET  ivasopor = ivasopor + 1" +
                                $", modified = {DB.SQLString(DateTime.Now)} " +
                                $"WHERE codigo= {DB.SQLString(tcEmpresa)} ");
                                llError = DB.SQLExec(
                                    $"SELECT ivasopor as factuven FROM {DB.SQLDatabase("GESTION", "EMPRESA")} " +
                                    $"WHERE codigo={DB.SQLString(tcEmpresa)} ", ref ldtDatos);
                                break;
                            case (int)eTipoContador.Ticket:
                                if (!(llFactSer && llSerFact)) {
                                    llReturn = DB.SQLExec(
                                        $"UPDATE {DB.SQLDatabase("TPV", "CONFTICK")} " +
                                        $"SET  FACTICK = FACTICK + 1" +
                                        $", modified = {DB.SQLString(DateTime.Now)} " +
                                        $"WHERE empresa = {DB.SQLString(tcEmpresa)} ");
                                    llError = DB.SQLExec($"SELECT FACTICK as factuven FROM {DB.SQLDatabase("TPV", "CONFTICK")} " +
                                                         $"WHERE empresa =" + DB.SQLString(tcEmpresa) + " ", ref ldtDatos);
                                }
                                else {
                                    llReturn = DB.SQLExec(
                                        $"UPDATE {DB.SQLDatabase("GESTION", "SERIES")} " +
                                        $"SET  contador = contador + 1" +
                                        $", modified = {DB.SQLString(DateTime.Now)} " +
                                        $"WHERE empresa={DB.SQLString(tcEmpresa)} AND serie = {DB.SQLString(tcSerieFra, 2)} and tipodoc = 8");
                                    llError = DB.SQLExec($"SELECT contador as factuven FROM {DB.SQLDatabase("GESTION", "SERIES")} " +
                                                         $"WHERE empresa={DB.SQLString(tcEmpresa)} AND serie = {DB.SQLString(tcSerieFra, 2)} and tipodoc = 8 ", ref ldtDatos);
                                }

                                break;
                            case (int)eTipoContador.Cuota:
                                llReturn = DB.SQLExec(
                                    $"UPDATE {DB.SQLDatabase("GESTION", "CONTADOR")} " +
                                    $"SET  cuotas = cuotas + 1" +
                                    $", modified = {DB.SQLString(DateTime.Now)} " +
                                    $"WHERE empresa = {DB.SQLString(tcEmpresa)} ");
                                llError = DB.SQLExec(
                                    $"SELECT cuotas as factuven FROM {DB.SQLDatabase("GESTION", "CONTADOR")} " +
                                    $"WHERE empresa =" + DB.SQLString(tcEmpresa) + " ", ref ldtDatos);
                                break;
                            default:
                                llReturn = false;
                                llError = false;
                                break;
                        }

                        DB.SQLCommit();
                    }
                    catch (Exception ex) {
                        DB.Registrar_Error(ex);
                        DB.SQLRollback();
                    }

                    if (!llReturn || !llError || ldtDatos.Rows.Count == 0) {
                        lcResultado = string.Empty;
                        llRevisar = true;
                    }
                    else {
                        lcResultado = Convert.ToString(ldtDatos.Rows[0]["factuven"]);
                        switch (tnTipoFactura) {
                            case (int)eTipoContador.Normal:
                            case (int)eTipoContador.Cuota:
                                // The formats are: with series, the number padded to 8, so with
                                // the 2-character series prefix it fills 10; without series,
                                // padded to 10. For example, "       125" without series. Cuota
                                // follows the same rule as Normal.
                                if (llFactSer && llSerFact) {
                                    lcResultado = lcResultado.PadLeft(8);
                                }
                                else {
                                    lcResultado = lcResultado.PadLeft(10);
                                }

                                break;
                            case (int)eTipoContador.Rectificativa:
                                // Corrective numbers become "R" plus the trimmed counter, padded
                                // to 10. For example, 37 becomes "       R37".
                                lcResultado = "R" + lcResultado.Trim();
                                lcResultado = lcResultado.PadLeft(10);
                                break;
                            case (int)eTipoContador.Ticket:
                                if (llFactSer && llSerFact) {
                                    // Tickets with series end in "T" after the number padded to 7.
                                    // Without series they start with "T" and are padded to 10.
                                    lcResultado = lcResultado.PadLeft(7) + "T";
                                }
                                else {
                                    lcResultado = "T" + lcResultado.Trim();
                                    lcResultado = lcResultado.PadLeft(10);
                                }

                                break;
                            default:
                                lcResultado = "";
                                break;
                        }

                        // A number already used by an existing sales invoice, checked with the
                        // series prefix, is discarded and the counter is incremented again.
                        if (string.IsNullOrEmpty(lcResultado) || _Existe_Factura_Venta(tcEmpresa, tcSerieFra + lcResultado, "")) {
                            lcResultado = "";
                            llRevisar = false;
                        }
                        else {
                            llRevisar = true;
                        }
                    }

                    ldtDatos = new DataTable();
                    liVeces++;
                } while (!llRevisar && liVeces <= 50);

                // After 51 collisions the result is emptied, so callers get an empty string rather
                // than a duplicate number.
                if (!llRevisar && liVeces > 50) {
                    lcResultado = string.Empty;
                }
            }
            // The after-hook always runs, even when the before-hook vetoed numbering, and it can
            // change the returned number.
            AddonsController.Instance.Methods.Contador(TipoExecute.After, enTipoContadorDocumento, eTipoOperacion.Suma, tcEmpresa, tcSerieFra, ref lcResultado);
            return lcResultado;
        }
    }
}
