/*
 * Builds the printable data for a customer's delivery notes and manages a customer's bank accounts
 * in an editable grid. For printing, the delivery-note fields are computed and then merged into
 * the invoice report's filter dictionary and row table, so the invoice report layout can be
 * reused. For bank accounts, CrearEstructura maps each DatoBancario property to a column of the
 * Banc_cli table and sets up the postal-code lookup. Each change to a tracked field calls the
 * parent's _Exportar_Null. Before each save, pending mandates are rewritten to carry the account's
 * current IBAN and BIC.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Linq;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.cliente
{
    /// <summary>
    /// Objeto que representa a la entidad EW, a través de su clase ewMante
    /// </summary>
    public partial class Cliente : ewMante, interficies.ICliente, interficies.IGestionTipoIVA, interficies.ITelefonos, interficies.IDirecciones, interficies.IManteEntidadComunicados
    {
        public partial class EntregasCliente : EntregasFactura
        {
            /// <summary>
            /// Builds the report filter dictionary for a delivery note by combining three sources:
            /// the base delivery values, the customer's own values, and the invoice report's values
            /// for the same company. It adds financing surcharge and withholding values taken from
            /// the accounting entry linked to the delivery. The invoice dictionary is returned with
            /// the customer values merged in first and the delivery values second.
            /// </summary>
            public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                string lcRetencion = string.Empty;
                string lcPorcenRetencion = string.Empty;
                string lcClaveRetencion = string.Empty;
                Dictionary<string, object> ldic = new Dictionary<string, object>();
                Dictionary<string, object> ldicCliente = new Dictionary<string, object>();
                // _DocPrint must be a DocPrintEntregaCliente, or this cast throws
                // InvalidCastException.
                DocPrintEntregaCliente loDocPrint = (DocPrintEntregaCliente)_DocPrint;
                brinoria.ewbase.EntregasFactura.Entrega laCabecera = loDocPrint._Entrega;
                Cliente loCliente = new Cliente(laCabecera._Codigo);
                Divisa loDivisa = new Divisa(laCabecera._Moneda);
                brinoria.contabilidad.Asientos loAsientos = new brinoria.contabilidad.Asientos(laCabecera._Asi);
                // Amounts use the currency's own mask only when the print is set to the active
                // currency; otherwise they use the mask configured on the print object.
                ewMascara loMascaraImportes = (loDocPrint._DivisaActiva) ? loDivisa._MascaraImporte : loDocPrint._Mascara_Importes;
                ewMascara loMascaraPorcen = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

                ldic = base._Obtener_Filtros_SageReports(tdicParametros);
                ldicCliente = loCliente._Obtener_Filtros_SageReports(tdicParametros); // damos prioridad a los datos del cliente

                // Dictionary.Add throws ArgumentException if the base dictionary already holds any
                // of these keys, so each key added here must not come from the base method.
                ldic.Add("wc_Copia", "");
                // The comment text is copied from wc_ComentarioFactura when the base values
                // include it, and is an empty string otherwise.
                ldic.Add("wc_Comentario", (ldic.ContainsKey("wc_ComentarioFactura")) ? Convert.ToString((ldic["wc_ComentarioFactura"])) : string.Empty);
                ldic.Add("wl_ImpVentaRec", loAsientos._Recc.ToString());

                #region Calcular datos Recargo de Financiación
                List<interficies.IAsientosLinea> loRecFinan = new List<interficies.IAsientosLinea>();
                string lcFinanNombre = "";
                string lcFinan = "";
                // The configured surcharge account is used only through its first three characters
                // as a prefix. For example, a value of "5210001" selects every entry line whose
                // account starts with "521". A value shorter than three characters leaves both
                // surcharge fields empty.
                string lcCuentaRecc = Convert.ToString(EW_GLOBAL._GetVariable("wc_RecFinan"));
                if (!string.IsNullOrEmpty(lcCuentaRecc) && lcCuentaRecc.Length > 2)
                {
                    lcCuentaRecc = lcCuentaRecc.Substring(0, 3);
                    loRecFinan = loAsientos._Lineas.Where(r => r._Cuenta.StartsWith(lcCuentaRecc)).ToList();
                    if (loRecFinan.Count > 0)
                    {
                        // The surcharge is the sum of the credit amounts, in the document
                        // currency, of all matching lines. For example, two lines of 10.50 and
                        // 4.50 give 15.00, formatted with the amount mask.
                        decimal lnRecFinan = loRecFinan.Sum(r => r._HaberDiv);
                        lcFinan = loMascaraImportes.StringFormatNet(lnRecFinan);
                        // A non-breaking space joins the label's two words so the report does not
                        // wrap the label between them.
                        lcFinanNombre = "Recargo\u00A0Finan.";
                    }
                }

                if (loRecFinan != null)
                {
                    loRecFinan.Clear();
                    loRecFinan = null;
                }

                ldic.Add("wc_Finan", lcFinan);
                ldic.Add("wc_FinanNombre", lcFinanNombre);
                #endregion

                #region Calcular datos Retención (Si la factura está valorada)
                // Withholding values are filled only for priced documents; an unpriced print gets
                // three empty strings.
                if (loDocPrint._Valorado)
                {
                    decimal lnRetencion = 0.0m;
                    decimal lnPorcenRetencion = 0.0m;
                    string lcClave = "";
                    // Only lines of the withheld-tax type that have withholding data with a
                    // non-blank code are considered.
                    IEnumerable<interficies.IAsientosLinea> loreten = loAsientos._Lineas.Where(retencion =>
                        retencion._TipoLinea == contabilidad.eTipoCuenta.RetencionSoportada &&
                        retencion._DatosRetencion != null &&
                        !String.IsNullOrWhiteSpace(retencion._DatosRetencion._CodigoRetencion));

                    if (loreten.Count() > 0)
                    {
                        // Each line with a non-zero withholding overwrites the previous one, so
                        // the last such line in entry order decides all three values. For example,
                        // lines of 0 and then 15.00 at 15% give "15.00", "15" and that line's key.
                        // Lines whose amount is zero never replace an earlier value.
                        foreach (var item in loreten)
                        {
                            lnRetencion = item._DatosRetencion._RetencionDiv;
                            lnPorcenRetencion = item._DatosRetencion._PorcenRetencion;
                            lcClave = item._DatosRetencion._Clave;
                            if (lnRetencion != decimal.Zero)
                            {
                                lcRetencion = loMascaraImportes.StringFormatNet(lnRetencion);
                                lcPorcenRetencion = loMascaraPorcen.StringFormatNet(lnPorcenRetencion);
                                lcClaveRetencion = lcClave;
                            }
                        }
                    }
                }
                ldic.Add("wc_RetenPercent", lcPorcenRetencion);
                ldic.Add("wc_RetenNombre", lcClaveRetencion);
                ldic.Add("wc_Reten", lcRetencion);
                #endregion

                // The invoice report object is created only to obtain its dictionary for the
                // delivery's company; that dictionary becomes the result.
                Dictionary<string, object> ldicFactura = new docsven.obveVanFRA() { _Empresa = laCabecera._Empresa }._Obtener_Filtros_SageReports(tdicParametros);
                // Merge order: the customer values go in first and the delivery values second. Any
                // key present in both is settled by this order inside _AddValuesToDiccionary.
                _AddValuesToDiccionary(ldicCliente, ref ldicFactura);
                _AddValuesToDiccionary(ldic, ref ldicFactura);

                if (ldicCliente != null)
                {
                    ldicCliente.Clear();
                    ldicCliente = null;
                }
                if (ldic != null)
                {
                    ldic.Clear();
                    ldic = null;
                }

                return ldicFactura;
            }

            /// <summary>
            /// Produces the report rows by pouring the base delivery rows into the invoice report's
            /// table shape. Only columns whose names exist in both tables are copied; columns that
            /// exist only on the delivery side are dropped. After the copy, a fixed set of invoice
            /// columns is removed, so the returned table has the invoice schema minus those
            /// columns.
            /// </summary>
            public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
            {
                DataTable loDataTable = new DataTable();
                brinoria.ewbase.EntregasFactura.Entrega laCabecera = ((DocPrintEntregaCliente)_DocPrint)._Entrega;

                DataTable loDataTableFactura = new docsven.obveVanFRA() { _Empresa = laCabecera._Empresa }._Obtener_Datos_SageReports(tdicParametros);
                loDataTable = base._Obtener_Datos_SageReports(tdicParametros);

                // The invoice table is called only for its column layout; its own rows are
                // discarded before the delivery rows are added.
                loDataTableFactura.Rows.Clear();

                foreach (DataRow dr in loDataTable.Rows)
                {
                    DataRow drFactura = loDataTableFactura.NewRow();

                    foreach (DataColumn dc in loDataTable.Columns)
                    {
                        // Invoice columns with no matching delivery column stay at the new row's
                        // defaults.
                        if (loDataTableFactura.Columns.Contains(dc.ColumnName))
                        {
                            drFactura[dc.ColumnName] = dr[dc.ColumnName];
                        }
                    }

                    loDataTableFactura.Rows.Add(drFactura);
                }
                // Each removal is guarded by Contains, because DataColumnCollection.Remove throws
                // when the column does not exist.
                if (loDataTableFactura.Columns.Contains("series")) { loDataTableFactura.Columns.Remove("series"); }
                if (loDataTableFactura.Columns.Contains("peso")) { loDataTableFactura.Columns.Remove("peso"); }
                if (loDataTableFactura.Columns.Contains("color")) { loDataTableFactura.Columns.Remove("color"); }
                if (loDataTableFactura.Columns.Contains("talla")) { loDataTableFactura.Columns.Remove("talla"); }
                if (loDataTableFactura.Columns.Contains("cajas")) { loDataTableFactura.Columns.Remove("cajas"); }
                if (loDataTableFactura.Columns.Contains("pendientes")) { loDataTableFactura.Columns.Remove("pendientes"); }
                if (loDataTableFactura.Columns.Contains("dto1")) { loDataTableFactura.Columns.Remove("dto1"); }
                if (loDataTableFactura.Columns.Contains("dto2")) { loDataTableFactura.Columns.Remove("dto2"); }

                return loDataTableFactura;
            }
        }

        /// <summary>
        /// Editable collection of a customer's bank accounts, stored one row per account in
        /// Banc_cli. Rows are keyed by customer and line number.
        /// </summary>
        public class DatosBancarios : ewManteTRel<DatosBancarios.DatoBancario, DatosBancarios.Clave>
        {
            public override string _NombreManteTRel
            {
                get
                {
                    return "Datos bancarios";
                }
            }

            /// <summary>
            /// When true, account numbers are shown masked. It is read both by _Load and by each
            /// row's _Cuenta getter.
            /// </summary>
            private bool _lOfuscarCuenta;
            public bool _OfuscarCuenta
            {
                get
                {
                    return _lOfuscarCuenta;
                }
                set
                {
                    // The field is set before _OfuscarDatos runs. The _Cuenta getter then already
                    // sees masking as on, and returns the stored text instead of rebuilding it
                    // from its parts.
                    _lOfuscarCuenta = value;
                    if (value)
                        _OfuscarDatos();
                }

            }

            public DatosBancarios()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The customer code becomes the filter key, so a later load reads only that customer's
            /// accounts.
            /// </summary>
            public DatosBancarios(string tcCodigoCliente)
            {
                CrearEstructura();

                _Claves._Cliente._Valor = tcCodigoCliente;
            }

            /// <summary>
            /// Replaces each non-blank account number with a masked form. The first half is kept as
            /// is and a space is inserted. In the remaining half, every character except spaces and
            /// dashes becomes an asterisk. For example, "1234-5678" (length 9, half 4) becomes
            /// "1234" + " " + "-****" = "1234 -****". Blank accounts are left untouched.
            /// </summary>
            private void _OfuscarDatos()
            {
                // The loop runs over a copy of the items made with ToList.
                foreach (DatoBancario item in _Items.ToList())
                {
                    string cuentaOfuscada = "";
                    if (!string.IsNullOrWhiteSpace(item._Cuenta))
                    {
                        cuentaOfuscada = item._Cuenta.Trim();
                        // The half point is taken from the trimmed length, but both substrings are
                        // cut from the untrimmed value. Leading spaces therefore shift which
                        // characters stay visible.
                        int posicion = cuentaOfuscada.Length / 2;
                        // Se oculta la mitad de la cuenta incluyendo el espacio si existe
                        cuentaOfuscada = (item._Cuenta.Substring(0, posicion) + " " + Regex.Replace(item._Cuenta.Substring(posicion), "[^ -]", "*", RegexOptions.Singleline));
                        item._Cuenta = cuentaOfuscada;
                    }
                }

            }

            /// <summary>
            /// Masking is applied after the base load, so freshly loaded accounts are masked
            /// whenever the flag was already set.
            /// </summary>
            public override void _Load()
            {
                base._Load();
                if (_OfuscarCuenta)
                    _OfuscarDatos();
            }

            /// <summary>
            /// Defines the table, database and column mapping for the grid. Each _AddCampoTRel call
            /// binds a DatoBancario property name to a table column; an optional trailing label is
            /// the grid title. The optional columns below are added only when the table really has
            /// them. This keeps the mapping working against databases where those columns do not
            /// exist.
            /// </summary>
            private void CrearEstructura()
            {
                ewCampoTRel loCampo;

                // Atributos generales
                _DataBase = "Gestion";
                _Tabla = "Banc_cli";
                _Condicion = "";

                _AddCampoTRel("_Cliente", "Cliente");
                _AddCampoTRel("_Orden", "Orden", true, true, true, "Predet.", gridColumnsTypes.Lógico);
                _AddCampoTRel("_Banco", "Banco", true, true, true, "Banco");
                _AddCampoTRel("_TipoCta", "TipoCta");
                // _Cuenta is given an empty column name and the title "Cuenta". Its value comes
                // from the row's getter, which builds it from the account parts.
                _AddCampoTRel("_Cuenta", "", true, false, false, "Cuenta");
                _AddCampoTRel("_Iban", "Iban");
                _AddCampoTRel("_CuentaIban", "CuentaIban");
                _AddCampoTRel("_CtaBanco", "CtaBanco");
                _AddCampoTRel("_CtaSucur", "CtaSucur");
                _AddCampoTRel("_DigCon", "DigCon");
                _AddCampoTRel("_CtaCuenta", "CtaCuenta");
                _AddCampoTRel("_Swift", "Swift");
                _AddCampoTRel("_Direccion", "Direccion", true, true, true, "Dirección");
                // The postal code is checked against the CodPos table's Codigo column. On a match,
                // its Poblacion and Provincia values are copied into _Poblacion and _Provincia. A
                // code that does not exist produces the error message set below.
                loCampo = _AddCampoTRel("_CodPos", "Codpos", true, true, true, "C. Postal");
                loCampo._Validar_Dato_BaseDatos = "Gestion";
                loCampo._Validar_Dato_Tabla = "CodPos";
                loCampo._Validar_Dato_Clave = "Codigo";
                loCampo._Validar_Dato_Campos = "Poblacion,Provincia";
                loCampo._Validar_Dato_CampoTRel_Asignar = "_Poblacion,_Provincia";
                loCampo._Error_Validar_Dato = "El código postal indicado no existe.";
                // A browse button lists postal codes by code, town and province, returning Codigo.
                // A maintenance button opens the CODPOS maintenance.
                loCampo._Browser = new brinoria.botones.btBrowser();
                loCampo._Browser._Campos = "Codigo,Poblacion,Provincia";
                loCampo._Browser._Campo_Predet = "Poblacion";
                loCampo._Browser._Clave = "Codigo";
                loCampo._Browser._DataBase = "Gestion";
                loCampo._Browser._Tabla = "CodPos";
                loCampo._Browser._Titulo = "Listado de códigos postales";
                loCampo._Browser._Titulos_Campos = "Código,Población,Provincia";
                loCampo._Browser.NombreMantenimiento = "CODPOS";
                loCampo._Mante = new brinoria.botones.btMante();
                loCampo._Mante._NombreManteNet = "CODPOS";
                _AddCampoTRel("_Poblacion", "Poblacion", true, true, true, "Población");
                _AddCampoTRel("_Provincia", "Provincia", true, true, true, "Provincia");
                // The line number is stored in the table's Codigo column.
                _AddCampoTRel("_Linia", "Codigo");
                // Each existence check queries the database schema, so building the structure
                // costs one lookup per optional column.
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                {
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                {
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                {
                    _AddCampoTRel("_Guid_exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                {
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                {
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                {
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                {
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                {
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
                if (db.DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Id"))
                {
                    _AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                }
            }

            /// <summary>
            /// Pending mandates are synchronised before the rows are saved. This update runs
            /// whatever the base save later returns.
            /// </summary>
            public override bool _Save()
            {
                RevisarBancosMandatos();

                return base._Save();
            }

            /// <summary>
            /// The new-row handler is attached only when a grid exists, so without a grid no
            /// defaults are filled for new rows.
            /// </summary>
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();

                if (_ManteGrid != null)
                    _ManteGrid._DataSource_Row_New_Event += new brinoria.objetos.UserControls.Mantegrid._DataSource_Row_New_Event_Handler(Bancos_ManteGrid__DataSource_Row_New_Event);
            }

            /// <summary>
            /// Revisar si todos los mandatos del cliente son correctos con el tema bancario
            /// por si en el perfil del cliente se han cambiado los datos bancarios
            /// </summary>
            /// <returns></returns>
            private bool RevisarBancosMandatos()
            {
                // The result starts as true and nothing in the method changes it.
                bool llOk = true;
                string lcIban;
                string lcBic;
                string lcSqlMandat1;
                string lcSqlMandat2;
                DataTable ldtMandatos = new DataTable();

                // The query groups the main record's mandates that still have numefpro = 0 by
                // customer, IBAN, BIC and bank line, giving one row per distinct account
                // combination in use.
                lcSqlMandat1 = "Select MAX(cliente) AS cliente, " +
                                     "MAX(linia) AS linia,  " +
                                     "MAX(mandato) AS mandato,  " +
                                     "MAX(cli_iban) AS cli_iban,  " +
                                     "MAX(cli_bic) AS cli_bic," +
                                     "MAX(banc_cli) AS banc_cli,  " +
                                     "MAX(numefpro) AS numefpro  " +
                               $"From {db.DB.SQLDatabase("COMUNES", "MANDATOS")}" +
                               $"  Where cliente = {db.DB.SQLString(_ewMantePrincipal._Codigo)}" +
                                    "  AND numefpro = 0" +
                                    " GROUP BY cliente, cli_iban, cli_bic, banc_cli";
                db.DB.SQLExec(lcSqlMandat1, ref ldtMandatos);
                // With no pending mandates, no bank item is examined.
                if (ldtMandatos != null && ldtMandatos.Rows.Count > 0)
                {
                    // Se recorren los bancos 
                    foreach (DatoBancario item in this._Items)
                    {
                        // Convert.ToInt16 throws OverflowException for a line number above 32767.
                        int iLinBanco = Convert.ToInt16(item._Linia);
                        // The IBAN compared with the mandate is the country/check part followed by
                        // the rest of the account. For example, "ES00" and "1111222233334444" give
                        // "ES001111222233334444". The BIC is the Swift code.
                        lcIban = Convert.ToString(item._Iban)+ Convert.ToString(item._CuentaIban);
                        lcBic = Convert.ToString(item._Swift);
                        // Se buscan los mandatos del banco actual
                        DataRow[] lrowBancMandat = ldtMandatos.Select(
                            "banc_cli = " + Convert.ToString(iLinBanco) +
                            "  AND numefpro = 0" +
                            "  AND cli_iban + cli_bic <> '" + (lcIban + lcBic).Replace("'", "''") + "' "
                            );

                        if (lrowBancMandat != null && Enumerable.Count(lrowBancMandat) > 0)
                        {

                            // The update touches only this customer's mandates for this bank line
                            // that still have numefpro = 0 and differ in IBAN or BIC. Mandates
                            // already matching are left as they are.
                            lcSqlMandat2 = "UPDATE" +
                            db.DB.SQLDatabase("COMUNES", "MANDATOS") +
                            $"  SET cli_iban = {db.DB.SQLString(lcIban)}, " +
                                $"cli_bic = {db.DB.SQLString(lcBic)}" +
                                $" Where cliente = {db.DB.SQLString(_ewMantePrincipal._Codigo)}" +
                                $"  AND banc_cli = {db.DB.SQLString(iLinBanco)}" +
                                $"  AND numefpro = 0" +
                                $" AND (cli_iban != {db.DB.SQLString(lcIban)} OR cli_bic != {db.DB.SQLString(lcBic)}) ";
                            db.DB.SQLExec(lcSqlMandat2);
                        }
                    }
                }
                // The mandate table is released whether or not any update ran.
                functions.FUNCTIONS._DisposeDatatable(ldtMandatos);

                return llOk;
            }


            /// <summary>
            /// Gives each new grid row blank strings of set lengths for its text fields. Setters
            /// that compare against the previous value then start from these blanks.
            /// </summary>
            private void Bancos_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                _CurrentItem._Banco = new string(' ', 40);
                _CurrentItem._CodPos = new string(' ', 5);
                _CurrentItem._CtaBanco = new string(' ', 54);
                _CurrentItem._CtaCuenta = new string(' ', 30);
                _CurrentItem._CuentaIban = new string(' ', 50);
                _CurrentItem._DigCon = new string(' ', 2);
                _CurrentItem._Direccion = new string(' ', 30);
                _CurrentItem._Iban = new string(' ', 4);
                // The first account added becomes the default: _Orden is true only while the grid
                // holds at most one row, that is the row being inserted.
                _CurrentItem._Orden = (_ManteGrid._Grid.Rows.Count <= 1);
                _CurrentItem._Poblacion = new string(' ', 30);
                _CurrentItem._Provincia = new string(' ', 30);
                _CurrentItem._Swift = new string(' ', 11);
                _CurrentItem._TipoCta = new string(' ', 4);
            }



            /// <summary>
            /// Key of a bank account row: _Cliente restricts which rows are loaded, and _Linia
            /// numbers the rows within one customer.
            /// </summary>
            public class Clave : interficies.IClaves
            {
                public ClaveTRel _Cliente { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                }
            }

            /// <summary>
            /// One bank account row. Its tracked setters require _Parent to be set first, because
            /// each change calls the parent's _Exportar_Null.
            /// </summary>
            public class DatoBancario : interficies.ILinTRel
            {
                private string _cCliente = "";
                private string _cBanco = "";
                private string _cDireccion = "";
                private string _cCodPos = "";
                private string _cPoblacion = "";
                private string _cProvincia = "";
                private string _cTipoCta = "";
                private string _cCuenta = "";
                private string _cIban = "";
                private string _cCtaBanco = "";
                private string _cCtaSucur = "";
                private string _cDigCon = "";
                private string _cCtaCuenta = "";
                private string _cSwift = "";
                private string _cCuentaIban = "";
                private bool _bOrden = false;
                private int _nLinia = 0;
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private DateTime? _dImportar;
                private DateTime? _dExportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private string _cSucursal = "";
                private string _cGuid_Id = "";
                private DatosBancarios loParent;

                public string _Cliente
                {
                    get
                    {
                        return _cCliente;
                    }
                    set
                    {
                        // Assigning the same value does nothing. Only a real change updates the
                        // field and calls the parent's _Exportar_Null.
                        if (!(value == _cCliente))
                        {
                            _cCliente = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Banco
                {
                    get
                    {
                        return _cBanco;
                    }
                    set
                    {
                        if (!(value == _cBanco))
                        {
                            _cBanco = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Direccion
                {
                    get
                    {
                        return _cDireccion;
                    }
                    set
                    {
                        if (!(value == _cDireccion))
                        {
                            _cDireccion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CodPos
                {
                    get
                    {
                        return _cCodPos;
                    }
                    set
                    {
                        // Validation runs only for a real change made outside loading, and only
                        // when a parent exists. Loading from the database therefore assigns codes
                        // without querying CodPos.
                        if (loParent != null)
                        {
                            if (!loParent._bIsLoading)
                            {
                                if (_cCodPos != value)
                                {
                                    // When the validation call returns true, the incoming value is
                                    // replaced by the current stored code and the column is
                                    // refreshed. The comparison below then finds no change for
                                    // this assignment.
                                    if (loParent.CamposTRel_Validar_Valor(nameof(_CodPos), value, this))
                                    {
                                        value = _cCodPos;
                                        loParent._Refresh(nameof(_CodPos));
                                    }
                                }
                            }
                        }
                        // This step runs even without a parent. A changed code with loParent null
                        // then throws NullReferenceException when _Exportar_Null is called.
                        if (!(value == _cCodPos))
                        {
                            _cCodPos = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Poblacion
                {
                    get
                    {
                        return _cPoblacion;
                    }
                    set
                    {
                        if (!(value == _cPoblacion))
                        {
                            _cPoblacion = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Provincia
                {
                    get
                    {
                        return _cProvincia;
                    }
                    set
                    {
                        if (!(value == _Provincia))
                        {
                            _cProvincia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _TipoCta
                {
                    get
                    {
                        return _cTipoCta;
                    }
                    set
                    {
                        if (!(value == _TipoCta))
                        {
                            _cTipoCta = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// The account text is derived from its parts unless masking is on and a value is
                /// already stored. For CCC it is bank-branch-check digits-account; for IBAN the
                /// IBAN prefix comes first. Any other type gives an empty string. For example, CCC
                /// with "1111", "2222", "33", "4444444444" gives "1111-2222-33-4444444444".
                /// </summary>
                public string _Cuenta
                {
                    get
                    {
                        bool lOfuscarcuenta = false;
                        // Masking is detected only when the parent is a DatosBancarios; any other
                        // parent leaves the text rebuilt on every read.
                        if (_Parent != null)
                        {
                            if (_Parent is DatosBancarios)
                            {
                                DatosBancarios gr = (DatosBancarios)_Parent;
                                lOfuscarcuenta = gr._OfuscarCuenta;
                            }
                        }

                        if (string.IsNullOrWhiteSpace(_cCuenta) || !lOfuscarcuenta)
                        {
                            if (_cTipoCta == "CCC")
                            {
                                _cCuenta = _cCtaBanco + "-" + _cCtaSucur + "-" + _cDigCon + "-" + _cCtaCuenta;
                            }
                            else if (_cTipoCta == "IBAN")
                            {
                                _cCuenta = _cIban + "-" + _cCtaBanco + "-" + _cCtaSucur + "-" + _cDigCon + "-" + _cCtaCuenta;
                            }
                            else
                                _cCuenta = "";
                        }
                        return _cCuenta;
                    }
                    // Unlike the other fields, setting the account calls no _Exportar_Null, and a
                    // rebuild on the next read can overwrite it.
                    set
                    {
                        _cCuenta = value;
                    }
                }

                public string _Iban
                {
                    get
                    {
                        return _cIban;
                    }
                    set
                    {
                        if (!(value == _cIban))
                        {
                            _cIban = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CtaBanco
                {
                    get
                    {
                        return _cCtaBanco;
                    }
                    set
                    {
                        if (!(value == _cCtaBanco))
                        {
                            _cCtaBanco = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CtaSucur
                {
                    get
                    {
                        return _cCtaSucur;
                    }
                    set
                    {
                        if (!(value == _cCtaSucur))
                        {
                            _cCtaSucur = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _DigCon
                {
                    get
                    {
                        return _cDigCon;
                    }
                    set
                    {
                        if (!(value == _cDigCon))
                        {
                            _cDigCon = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CtaCuenta
                {
                    get
                    {
                        return _cCtaCuenta;
                    }
                    set
                    {
                        if (!(value == _cCtaCuenta))
                        {
                            _cCtaCuenta = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _Swift
                {
                    get
                    {
                        return _cSwift;
                    }
                    set
                    {
                        if (!(value == _cSwift))
                        {
                            _cSwift = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public string _CuentaIban
                {
                    get
                    {
                        return _cCuentaIban;
                    }
                    set
                    {
                        if (!(value == _cCuentaIban))
                        {
                            _cCuentaIban = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public bool _Orden
                {
                    get
                    {
                        return _bOrden;
                    }
                    set
                    {
                        if (!(value == _bOrden))
                        {
                            _bOrden = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                public int _Linia
                {
                    get
                    {
                        return _nLinia;
                    }
                    set
                    {
                        if (!(value == _nLinia))
                        {
                            _nLinia = value;
                            loParent._Exportar_Null();
                        }
                    }
                }

                /// <summary>
                /// This and the following synchronisation and status fields are plain stores:
                /// setting them calls no _Exportar_Null.
                /// </summary>
                public string _Guid_Exp
                {
                    get
                    {
                        return _cGuid_Exp;
                    }
                    set
                    {
                        _cGuid_Exp = value;
                    }
                }

                public string _Guid
                {
                    get
                    {
                        return _cGuid;
                    }
                    set
                    {
                        _cGuid = value;
                    }
                }

                public DateTime? _Importar
                {
                    get
                    {
                        return _dImportar;
                    }
                    set
                    {
                        _dImportar = value;
                    }
                }

                public DateTime? _Exportar
                {
                    get
                    {
                        return _dExportar;
                    }
                    set
                    {
                        _dExportar = value;
                    }
                }

                public int _Com_estado
                {
                    get
                    {
                        return _nCom_estado;
                    }
                    set
                    {
                        _nCom_estado = value;
                    }
                }

                public DateTime _Com_fecha
                {
                    get
                    {
                        return _dCom_fecha;
                    }
                    set
                    {
                        _dCom_fecha = value;
                    }
                }

                public DateTime _Com_ini
                {
                    get
                    {
                        return _dCom_ini;
                    }
                    set
                    {
                        _dCom_ini = value;
                    }
                }

                public string _Sucursal
                {
                    get
                    {
                        return _cSucursal;
                    }
                    set
                    {
                        _cSucursal = value;
                    }
                }

                /// <summary>
                /// A blank identifier is replaced on first read by a new upper-case GUID, so
                /// reading this property can change the row. Later reads return that same value
                /// until it is set again.
                /// </summary>
                public string _Guid_Id
                {
                    get
                    {
                        if (string.IsNullOrWhiteSpace(_cGuid_Id))
                        {
                            _cGuid_Id = Guid.NewGuid().ToString().ToUpper();
                        }
                        return _cGuid_Id;
                    }
                    set
                    {
                        _cGuid_Id = value;
                    }
                }

                /// <summary>
                /// The setter casts to DatosBancarios, so assigning any other non-null type throws
                /// InvalidCastException.
                /// </summary>
                public object _Parent { get => loParent; set => loParent = (DatosBancarios)value; }

                public DatoBancario()
                {
                }

                /// <summary>
                /// A row counts as filled when it has a bank name, a bank code, or is marked as the
                /// default. Rows with only an address or an account number do not count.
                /// </summary>
                public bool Fila_Plena()
                {
                    bool llReturn = false;
                    llReturn = !string.IsNullOrWhiteSpace(_Banco) || !string.IsNullOrWhiteSpace(_CtaBanco) || _Orden;
                    return llReturn;
                }
            }
        }

        public partial class Telefonos : ewManteTRel<Telefonos.Telefono, Telefonos.Clave>
        {
            public override string _NombreManteTRel
            {
                get
                {
                    return "Teléfonos";
                }
            }

            /// <summary>
            /// Builds the grid structure with no customer key; the parameterised constructor also
            /// sets the customer filter.
            /// </summary>
            public Telefonos()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Structure is built first because it creates the keys; the customer code is then
            /// stored as the filter value.
            /// </summary>
            public Telefonos(string tcCodigoCliente)
            {
                CrearEstructura();

                _Claves._Cliente._Valor = tcCodigoCliente;
            }
        }
    }
}
