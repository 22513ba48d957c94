/*
 * Copies a processed import file into a "procesados" folder under the server's module path, and
 * runs the validation of the imported journal entries. The copy step resolves a root folder,
 * creates the target folder if needed, and then copies the file under a timestamped name that does
 * not clash with existing files. A serializable import-detail record holds paths, a checksum and
 * version strings, and can turn itself into JSON. The nested Validaciones class lazily loads
 * lookup data (accounts, VAT and withholding accounts, currencies, client/supplier groups,
 * existing invoice numbers) into cached fields. It groups the import's lines by entry number and
 * gives each entry a single result: Error, Aviso or Ok.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using Newtonsoft.Json;
using System.IO;
using System.Data;
using System.Linq;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{

    public partial class ImportacionXDiario : IMethodFind, IEventos
    {

        /// <summary>
        /// Copies the file rather than moving it, and returns the full path of the copy, or "" when
        /// the file is missing or any step fails; the reason is left in _Mensaje_Error. The
        /// timestamp text in tcDateTime is used only as a prefix of the new file name.
        /// </summary>
        private string RenameFile(string tcPathFile, string tcDateTime)
        {
            try
            {
                FileInfo loFile = new FileInfo(tcPathFile);
                if (loFile.Exists)
                {
                    string lcPathProcesados;
                    // The preferred root is MODULOS\imexasi\imexasi under the folder held in the
                    // wc_iniservidor global. It falls back to MODULOS\imexasi only when the nested
                    // folder is absent and its parent exists. If neither exists, the nested path
                    // is kept, and creating the "procesados" folder below it also creates the
                    // missing parents.
                    string lcPathRoot = System.IO.Path.Combine(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi\\imexasi");
                    if (!Directory.Exists(lcPathRoot) && Directory.Exists(System.IO.Path.Combine(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi")))
                    {
                        lcPathRoot = System.IO.Path.Combine(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "MODULOS\\imexasi");
                    }

                    lcPathProcesados = Path.Combine(lcPathRoot, "procesados");

                    // When the folder cannot be created, the helper has already set
                    // _Mensaje_Error, so this method just falls through to return "".
                    if (_CreateDirectoryProcessed(lcPathProcesados))
                    {
                        return _CopyFileProcessed(loFile, lcPathProcesados, tcDateTime);
                    }
                }
                else
                {
                    _Mensaje_Error = string.Format("No se encuentra el fichero {0}, no se ha podido renombrar.", tcPathFile);
                }

            }
            catch (Exception ex) { _Mensaje_Error = ex.Message; }
            
            return "";
        }

        /// <summary>
        /// Builds "&lt;tcDateTime&gt;_&lt;original name&gt;" inside lcPathDestino. While a file
        /// with that name already exists, it rebuilds the name with a counter in parentheses before
        /// the extension and tries again. The source file is left in place. On success it returns
        /// the destination path; on failure it returns "" and writes a message naming both files.
        /// </summary>
        private string _CopyFileProcessed(FileInfo loFile, string lcPathDestino, string tcDateTime)
        {
            int lnCorrelativo = 1;
            string lcNewNameFile, lcFileProcessed = "";

            lcNewNameFile = string.Format("{0}_{1}", tcDateTime, loFile.Name);
            try
            {
                // The counter starts at 1 and goes up after each clash, so the loop ends at the
                // first name that is free on disk.
                while (File.Exists(System.IO.Path.Combine(lcPathDestino, lcNewNameFile)))
                {
                    // The extension is removed with Replace, so any other occurrence of the same
                    // text inside the name is removed as well before the counter and the extension
                    // are added back.
                    lcNewNameFile = string.Format("{0}_{1}({2}){3}", tcDateTime, lcNewNameFile.Replace(loFile.Extension, ""), lnCorrelativo++, loFile.Extension);
                }
                lcFileProcessed = System.IO.Path.Combine(lcPathDestino, lcNewNameFile);

                // File.Copy is called without overwrite. If another process creates the same name
                // between the check and the copy, the copy throws and the catch below handles it.
                File.Copy(loFile.FullName, lcFileProcessed);
                return lcFileProcessed;
            }
            catch(Exception ex)
            {
                _Mensaje_Error = string.Format("No se ha podido copiar el fichero {0}->{1}: {2}", loFile.FullName, lcNewNameFile, ex.Message);
            }
            return "";
        }

        /// <summary>
        /// Returns true when the directory already exists or was created. It returns false only
        /// when creation throws, and in that case it records the path and the exception text in
        /// _Mensaje_Error.
        /// </summary>
        private bool _CreateDirectoryProcessed(string tcPathDirectory)
        {
            try
            {
                if (!Directory.Exists(tcPathDirectory))
                {
                    Directory.CreateDirectory(tcPathDirectory);
                }
            }
            catch (Exception ex)
            {
                _Mensaje_Error = string.Format("No se ha podido crear el directorio {0}: {1}", tcPathDirectory, ex.Message);
                return false;
            }


            return true;
        }



        /// <summary>
        /// Metadata about one import: the paths of the entries, accounts and observations files, a
        /// checksum of the entries file, and two version strings. It is marked Serializable and can
        /// be written out as JSON.
        /// </summary>
        [Serializable]
        private class DetalleImportacion
        {
            private string _cCheckSumFicheroAsientos;
            private string _cPathFicheroAsientos;
            private string _cPathFicheroCuentas;
            private string _cPathFicheroObservaciones;
            private string _cVersionSage50;
            private string _cVersionProcesoImportacion;
            private IImportacionConfig _oConfiguracionUsuario;

            public IImportacionConfig _ConfiguracionUsuario
            {
                get { return _oConfiguracionUsuario; }
                set { _oConfiguracionUsuario = value; }
            }

            public string _VersionSage50
            {
                get { return _cVersionSage50; }
                set { _cVersionSage50 = value; }
            }

            public string _VersionProcesoImportacion
            {
                get { return _cVersionProcesoImportacion; }
                set { _cVersionProcesoImportacion = value; }
            }

            public string _CheckSumFicheroAsientos
            {
                get { return _cCheckSumFicheroAsientos; }
                set { _cCheckSumFicheroAsientos = value; }
            }

            public string _PathFicheroAsientos
            {
                get { return _cPathFicheroAsientos; }
                set { _cPathFicheroAsientos = value; }
            }

            public string _PathFicheroCuentas
            {
                get { return _cPathFicheroCuentas; }
                set { _cPathFicheroCuentas = value; }
            }

            public string _PathFicheroObservaciones
            {
                get { return _cPathFicheroObservaciones; }
                set { _cPathFicheroObservaciones = value; }
            }



            /// <summary>
            /// JsonConvert serializes the public properties with default settings, so the output
            /// carries the underscore-prefixed property names as they are, and the configuration
            /// object is nested inside.
            /// </summary>
            public string _ToJSON()
            {
                return JsonConvert.SerializeObject(this);
            }

            
            /// <summary>
            /// The version fields are filled at construction time. The first comes from the
            /// wc_versionexe global. The second is the _Version of the IMEXASI add-on when that
            /// add-on is loaded, and "" otherwise. Objects created earlier keep the values they
            /// read at that time.
            /// </summary>
            public DetalleImportacion()
            {
                _cVersionSage50 = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
                _cVersionProcesoImportacion = CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.IsLoaded("IMEXASI") ? ((brinoria.nortatro.Modulo)CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.GetAddon("IMEXASI"))._Version : "";
            }
        }

        public partial class Validaciones
        {
            /// <summary>
            /// Every collection below starts as null and is loaded from the database on first
            /// access through its property. After that the cached value is reused for the whole
            /// life of this instance.
            /// </summary>
            private List<string> _oNumFacturasVenta;
            private List<string> _oNumFacturasCompra;
            private List<string> _oErrorCuentas;
            private List<string> _oCuentasCliente;
            private List<string> _oCuentasProveedor;
            private List<string> _oCuentasClienteCompleto;
            private List<string> _oCuentasProveedorCompleto;
            private DataTable _oDtDivisas;
            private Dictionary<string, DataRow> _oCuentas;
            private Dictionary<string, System.Data.DataRow> _oCuentasIVA;
            private Dictionary<string, System.Data.DataRow> _oCuentasRetencion;
            List<string> loLetrasNOcert = new List<string> { "A", "C", "D", "H", "J", "L", "P", "Q", "W" };
            private int lenCuentas = 0;
            private int lenSecundarias = 0;
            private int lenCif = 0;
            /// <summary>
            /// The owning import. Its _Cuentas and _Asientos are the data being checked.
            /// </summary>
            private ImportacionXDiario _oImportacionaXDiario;


            /// <summary>
            /// Maps each account code found in the TIPO_IVA table to its row, so any line account
            /// can be looked up to find its VAT type.
            /// </summary>
            private Dictionary<string, System.Data.DataRow> _TiposIVA
            {
                get
                {
                    if (_oCuentasIVA == null)
                    {
                        _CargarIvas();
                    }
                    return _oCuentasIVA;
                }
            }

            /// <summary>
            /// Loads the whole MONEDA table once, the first time it is used.
            /// </summary>
            private DataTable _Divisas
            {
                get
                {
                    if (_oDtDivisas == null)
                    {
                        _oDtDivisas = new DataTable();
                        DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "MONEDA")} ", ref _oDtDivisas);
                    }
                    return _oDtDivisas;
                }
            }
            /// <summary>
            /// Each TIPO_IVA row can contribute up to four keys: its input and output VAT accounts
            /// and its two pending-VAT accounts. Blank values are skipped. When two rows name the
            /// same account, the first row read keeps the key and later ones are ignored, so Add
            /// never sees a duplicate.
            /// </summary>
            private void _CargarIvas()
            {
                _oCuentasIVA = new Dictionary<string, DataRow>();
                DataTable loIVAS = new DataTable();
                List<string> lcCampos = new List<string>() { "CTA_IV_SOP", "CTA_IV_REP", "PENDEVREP", "PENDEDSOP" };

                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "TIPO_IVA")} ", ref loIVAS);
                foreach (DataRow loRow in loIVAS.Rows)
                {
                    foreach (string lcCampo in lcCampos)
                    {
                        // Trim is applied before the emptiness test and before the key is stored,
                        // so codes written with padding match lookups that use the trimmed code.
                        var lcCuenta = Convert.ToString(loRow[lcCampo]).Trim();
                        if (!string.IsNullOrEmpty(lcCuenta) && !_oCuentasIVA.ContainsKey(lcCuenta))
                        {
                            _oCuentasIVA.Add(lcCuenta, loRow);
                        }
                    }
                }
            }

            /// <summary>
            /// Built the same way as the VAT map, from the two withholding account columns of
            /// TIPO_RET, with blank values skipped and the first row winning.
            /// </summary>
            private Dictionary<string, System.Data.DataRow> _TiposRetencion
            {
                get
                {
                    if (_oCuentasRetencion == null)
                    {
                        _oCuentasRetencion = new Dictionary<string, DataRow>();
                        DataTable loRetencion = new DataTable();
                        List<string> lcCampos = new List<string>() { "CTA_RE_SOP", "CTA_RE_REP" };
                        DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("GESTION", "TIPO_RET")} ", ref loRetencion);
                        foreach (DataRow loRow in loRetencion.Rows)
                        {
                            foreach (string lcCampo in lcCampos)
                            {
                                var lcCuenta = Convert.ToString(loRow[lcCampo]).Trim();
                                if (!string.IsNullOrEmpty(lcCuenta) && !_oCuentasRetencion.ContainsKey(lcCuenta))
                                {
                                    _oCuentasRetencion.Add(lcCuenta, loRow);
                                }
                            }
                        }
                    }

                    return _oCuentasRetencion;
                }
            }

            /// <summary>
            /// One row per account, holding its currency code, the currency's abbreviation and ISO
            /// code, and an ANALITICA flag. The flag is true when the account has at least one
            /// matching row in OTRAS. Because the LEFT JOIN to MONEDA can find no match, ABREV and
            /// ISO may be null.
            /// </summary>
            private Dictionary<string, DataRow> _Cuentas
            {
                get
                {
                    if (_oCuentas == null)
                    {
                        DataTable loTable = new DataTable();
                        
                        DB.SQLExec($"SELECT c.CODIGO, c.DIVISA, d.ABREV, d.ISO, {DB.SQLIif($"COUNT(o.CODIGO) > 0", DB.SQLTrue(), DB.SQLFalse())} as ANALITICA FROM " +
                            $" {DB.SQLDatabase("GESTION", "CUENTAS")} c LEFT JOIN {DB.SQLDatabase("GESTION", "MONEDA")} d ON c.DIVISA = d.CODIGO LEFT JOIN {DB.SQLDatabase("GESTION", "OTRAS")} o ON " +
                            $" c.CODIGO = o.CODIGO GROUP BY c.CODIGO, c.DIVISA, d.ABREV, d.ISO", ref loTable);

                        // GROUP BY c.CODIGO makes every CODIGO unique, which ToDictionary needs,
                        // since it throws on duplicate keys. The keys are not trimmed.
                        _oCuentas = loTable.AsEnumerable().Select(loRow => { return loRow; }).ToDictionary(f => Convert.ToString(f["CODIGO"]));
                    }
                    return _oCuentas;
                }
            }


            /// <summary>
            /// Codes of imported accounts that did not validate as Ok and that also do not exist in
            /// the accounts table. The list is computed once, so it reflects the import's account
            /// validations at the moment of first access.
            /// </summary>
            private List<string> _ErrorCuentas
            {
                get
                {
                    if (_oErrorCuentas == null)
                    {
                        _oErrorCuentas = _oImportacionaXDiario._Cuentas.Where(loIncCuenta => { return loIncCuenta._Validacion != TipoValidacion.Ok && !_Cuentas.ContainsKey(loIncCuenta._Codigo); }).Select(loIncCuenta => { return loIncCuenta._Codigo; }).ToList();
                    }
                    return _oErrorCuentas;
                }
            }

            /// <summary>
            /// The four client/supplier lists share one loader. Whichever of them is read first
            /// fills all four.
            /// </summary>
            private List<string> _CuentasCliente
            {
                get
                {
                    if (_oCuentasCliente == null)
                    {
                        _CargaCuentasClienteProveedor();
                    }
                    return _oCuentasCliente;
                }
            }


            private List<string> _CuentasProveedor
            {
                get
                {
                    if (_oCuentasProveedor == null)
                    {
                        _CargaCuentasClienteProveedor();
                    }
                    return _oCuentasProveedor;

                }
            }


            private List<string> _CuentasClienteCompleto
            {
                get
                {
                    if (_oCuentasClienteCompleto == null)
                    {
                        _CargaCuentasClienteProveedor();
                    }
                    return _oCuentasClienteCompleto;
                }
            }

            private List<string> _CuentasProveedorCompleto
            {
                get
                {
                    if (_oCuentasProveedorCompleto == null)
                    {
                        _CargaCuentasClienteProveedor();
                    }
                    return _oCuentasProveedorCompleto;

                }
            }

            /// <summary>
            /// A single query pairs each NIVEL3 group flagged as supplier or client with every
            /// account whose first three characters equal the group code. The short lists hold the
            /// group codes; the "Completo" lists hold the full account codes. A group that is both
            /// client and supplier appears in both sets of lists. Distinct removes the repeats that
            /// come from the join.
            /// </summary>
            private void _CargaCuentasClienteProveedor()
            {

                DataTable loTable = new DataTable();
                // The join is a LEFT JOIN, so a flagged group with no accounts still yields one
                // row, with CUENTA null.
                DB.SQLExec($"SELECT n.CODIGO, n.PROVEEDOR, n.CLIENTE, c.CODIGO as CUENTA FROM {DB.SQLDatabase("GESTION", "NIVEL3")} n LEFT JOIN {DB.SQLDatabase("GESTION", "CUENTAS")}" +
                            $" c ON LEFt(c.CODIGO, 3) = n.CODIGO WHERE n.PROVEEDOR = 1 OR n.CLIENTE = 1 ", ref loTable);

                _oCuentasProveedor = loTable.AsEnumerable().Where(loRow => { return Convert.ToBoolean(loRow["PROVEEDOR"]); }).Select(loRow => { return Convert.ToString(loRow["CODIGO"]); }).Distinct().ToList();
                _oCuentasCliente = loTable.AsEnumerable().Where(loRow => { return Convert.ToBoolean(loRow["CLIENTE"]); }).Select(loRow => { return Convert.ToString(loRow["CODIGO"]); }).Distinct().ToList();

                _oCuentasProveedorCompleto = loTable.AsEnumerable().
                    Where(loRow => { return Convert.ToBoolean(loRow["PROVEEDOR"]) && (!loRow.IsNull("CUENTA") || !string.IsNullOrEmpty(loRow["CUENTA"].ToString())); }).
                    Select(loRow => { return Convert.ToString(loRow["CUENTA"]); }).Distinct().ToList();

                _oCuentasClienteCompleto = loTable.AsEnumerable().
                    Where(loRow => { return Convert.ToBoolean(loRow["CLIENTE"]) && ( !loRow.IsNull("CUENTA") || !string.IsNullOrEmpty(loRow["CUENTA"].ToString())); }).
                    Select(loRow => { return Convert.ToString(loRow["CUENTA"]); }).Distinct().ToList();

            }

            private List<string> _NumFacturasCompras
            {
                get
                {
                    if (_oNumFacturasCompra == null)
                    {
                        _CargaNumFacturas();
                    }
                    return _oNumFacturasCompra;

                }
            }

            private List<string> _NumFacturasVentas
            {
                get
                {
                    if (_oNumFacturasVenta == null)
                    {
                        _CargaNumFacturas();
                    }
                    return _oNumFacturasVenta;

                }
            }

            /// <summary>
            /// These two dictionaries are cleared at the start of every validation run, so invoice
            /// numbers counted during one run do not carry over into the next.
            /// </summary>
            private Dictionary<string, int> _NumFacturasComprasImportadas
            {
                get
                {
                    return _oNumFacturasCompraImportadas;
                }
            }

            private Dictionary<string, int> _NumFacturasVentasImportadas
            {
                get
                {
                    return _oNumFacturasVentaImportadas;
                }
            }


            /// <summary>
            /// Builds the lists of invoice numbers already recorded for the current company, taken
            /// from the wc_empresa global. Purchase keys are "number_account". For example, invoice
            /// "F-12" on account "4000001" gives "F-12_4000001". Sales keys are the bare number.
            /// UNION removes duplicates within each list.
            /// </summary>
            private void _CargaNumFacturas()
            {
                // Purchase sources are the input VAT book, exempt records with TIPO = 1, and
                // purchase delivery headers keyed by their PROVEEDOR column. Blank numbers are
                // excluded from the first and third sources only. {3} is the quoted company code.
                string lcSql = "SELECT NUMFRA + '_' + CUENTA as NUMFRA FROM {0} WHERE NUMFRA <> '' AND EMPRESA = {3} ";
                lcSql += " UNION ";
                lcSql += "SELECT FACTURA  + '_' +  CUENTA as NUMFRA FROM {1} WHERE TIPO = 1 AND EMPRESA = {3} ";
                lcSql += " UNION ";
                lcSql += "SELECT FACTURA  + '_' +  PROVEEDOR as NUMFRA FROM {2} WHERE FACTURA <> '' AND EMPRESA = {3} ";

                lcSql = string.Format(lcSql, DB.SQLDatabase("GESTION", "IVASOPOR"),
                    DB.SQLDatabase("GESTION", "IVA_EXEN"),
                    DB.SQLDatabase("GESTION", "C_ALBCOM"),
                    DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")));



                _oNumFacturasCompra = _CargaDiccionarioNumFacturas(lcSql);

                // Sales sources are the output VAT book, exempt records with TIPO = 2, sales
                // delivery headers, and the PREVI_CL rows of the current DB.Ejercicio_EW period.
                // Here the company code is placeholder {4} and the period is {5}.
                lcSql = "SELECT NUMFRA as NUMFRA FROM {0} WHERE NUMFRA <> '' AND EMPRESA = {4} ";
                lcSql += " UNION ";
                lcSql += "SELECT FACTURA as NUMFRA FROM {1} WHERE TIPO = 2 AND EMPRESA = {4} ";
                lcSql += " UNION ";
                lcSql += "SELECT FACTURA as NUMFRA FROM {2} WHERE FACTURA <> '' AND EMPRESA = {4} ";
                lcSql += " UNION ";
                lcSql += "SELECT FACTURA as NUMFRA FROM {3} WHERE EMPRESA = {4} AND PERIODO = {5} GROUP BY FACTURA ";

                lcSql = string.Format(lcSql, DB.SQLDatabase("GESTION", "IVAREPER"),
                    DB.SQLDatabase("GESTION", "IVA_EXEN"),
                    DB.SQLDatabase("GESTION", "C_ALBVEN"),
                    DB.SQLDatabase("COMUNES", "PREVI_CL"),
                    DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")),
                    DB.Ejercicio_EW);

                _oNumFacturasVenta = _CargaDiccionarioNumFacturas(lcSql);



            }

            /// <summary>
            /// Returns a list, not a dictionary. Only trailing spaces are trimmed, so stored values
            /// padded on the right still compare equal to plain numbers.
            /// </summary>
            private List<string> _CargaDiccionarioNumFacturas(string tcSql)
            {
                DataTable laTable = new DataTable();

                DB.SQLExec(tcSql, ref laTable);

                return laTable.AsEnumerable().Select(loRow => { return Convert.ToString(loRow["NUMFRA"]).TrimEnd(); }).ToList();
            }

            /// <summary>
            /// Rebuilds _IncidenciasAsientos from scratch, then groups the import lines by entry
            /// number. Each entry is classified once as a purchase, sale or no-invoice entry, and
            /// that class is passed to every check. The method always returns true; the outcome
            /// lives in the incidences and in each line's _Validacion.
            /// </summary>
            protected internal bool _ValidarAsientos()
            {
                DigitosCuentasEstandard();
                _IncidenciasAsientos = new List<IncidenciaAsiento>();

                _NumFacturasComprasImportadas.Clear();
                _NumFacturasVentasImportadas.Clear();
                // Grouping uses a one-field Tuple as key, so lines with the same _Asiento value
                // form one entry whatever order they arrive in. No group is ever empty, which is
                // why the entry checks can take First() safely.
                foreach (var Asiento in _oImportacionaXDiario._Asientos.GroupBy(loAsiento => { return new Tuple<int>(loAsiento._Asiento); }).Select(g => new { Numero = g.Key.Item1, Lineas = g.ToList(), AsientoFactura = _EsAsientoConFactura(g.ToList()) }))
                {

                    TipoValidacion loValidacion = TipoValidacion.Ok;
                    try
                    {
                        // The Error pass runs first, and the Aviso pass runs only when the Error
                        // pass found nothing. An entry therefore gets one level and at most one
                        // set of incidences. For example, an entry with one error and one warning
                        // is marked Error, and the warning is never recorded.
                        if (_Valida(Asiento.Lineas, Asiento.AsientoFactura, TipoValidacion.Error))
                        {
                            loValidacion = TipoValidacion.Error;
                        }
                        else if (_Valida(Asiento.Lineas, Asiento.AsientoFactura, TipoValidacion.Aviso))
                        {
                            loValidacion = TipoValidacion.Aviso;

                        }

                    }
                    catch (Exception ex)
                    {
                        loValidacion = TipoValidacion.Error;
                        _CreaIncidenciaAsiento(loValidacion, Asiento.Lineas, new List<IncidenciaLineaAsiento>(), ex.Message);


                    }


                    // Every line of the entry receives the entry's result and invoice class. For
                    // Error entries, the line's imported currency is reset to an empty string.
                    foreach (ILineaAsiento loLinea in Asiento.Lineas)
                    {
                        loLinea._Validacion = loValidacion;
                        ((LineaAsiento)loLinea)._oDatosAsiento._TipoAsiento = Asiento.AsientoFactura;

                        if (loValidacion == TipoValidacion.Error)
                        {
                            ((LineaAsiento)loLinea)._oDatosAsiento._DivisaImportada = string.Empty;
                        }

                    }
                }


                return true;
            }



            /// <summary>
            /// First runs the per-line checks and collects an incidence for each line that returns
            /// a message. Then it runs the entry-level checks. When either step produced anything,
            /// it records one entry incidence holding the line incidences and the entry message,
            /// and returns true.
            /// </summary>
            private bool _Valida(List<ILineaAsiento> toLineas, AsientoFactura toAsientoFactura, TipoValidacion toTipoValidacion)
            {
                string lcRetorno = "";
                List<IncidenciaLineaAsiento> loIncidenciasLineas = new List<IncidenciaLineaAsiento>();
                foreach (var loLinea in toLineas)
                {
                    lcRetorno = _ValidaLinea(loLinea, toAsientoFactura, toTipoValidacion);
                    if (!string.IsNullOrEmpty(lcRetorno))
                    {
                        loIncidenciasLineas.Add(_CreaIncidenciaLinea(toTipoValidacion, loLinea, lcRetorno));
                    }

                }

                lcRetorno = _ValidacionesAsiento(toLineas, toAsientoFactura, toTipoValidacion);

                if (!string.IsNullOrEmpty(lcRetorno) || loIncidenciasLineas.Count > 0)
                {
                    _CreaIncidenciaAsiento(toTipoValidacion, toLineas, loIncidenciasLineas, lcRetorno);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Any line whose account starts with 129, 120 or 121 makes the entry SinFactura
            /// without testing for invoices. Otherwise the purchase test runs before the sale test,
            /// so an entry that matches both is classified as Compra.
            /// </summary>
            private AsientoFactura _EsAsientoConFactura(List<ILineaAsiento> toLineas)
            {
                if (!(toLineas.Where(loLin => loLin._Cuenta.StartsWith("129") || loLin._Cuenta.StartsWith("120") || loLin._Cuenta.StartsWith("121")).Count() > 0))
                {
                    if (_EsFacturaCompra(toLineas))
                    {
                        return AsientoFactura.Compra;
                    }
                    else if (_EsFacturaVenta(toLineas))
                    {
                        return AsientoFactura.Venta;
                    }

                }
                return AsientoFactura.SinFactura;
            }


            /// <summary>
            /// Runs only the checks for the requested level and joins their messages. The
            /// exercise-date, closed-month and end-of-exercise checks look only at the first line
            /// of the entry. Any other level value returns an empty string.
            /// </summary>
            private string _ValidacionesAsiento(List<ILineaAsiento> toLineas, AsientoFactura toAsientoFactura, TipoValidacion toTipoValidacion)
            {

                string lcValidacion = "";
                List<string> laRetorno = new List<string>();
                if (toTipoValidacion == TipoValidacion.Error)
                {

                    lcValidacion = _ValidaFechasEjercicio(toLineas.First());
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaMesCerrado(toLineas.First());
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaDescuadre(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaDivisa(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaTipoOperacion(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaFacturaCompraVenta(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaRectificativa(toLineas, toAsientoFactura);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaSerieDocumento(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }



                }
                else if (toTipoValidacion == TipoValidacion.Aviso)
                {
                    lcValidacion = _ValidaFechasLineas(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }
                    lcValidacion = _ValidaFechaFinalEjercicio(toLineas.First());
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaExisteDivisa(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                    lcValidacion = _ValidaFechaRectificativa(toLineas);
                    if (!string.IsNullOrEmpty(lcValidacion))
                    {
                        laRetorno.Add(lcValidacion);
                    }

                   
                }


                if (laRetorno.Count > 0)
                {
                    // Messages are joined with single spaces in check order. For example, "A" and
                    // "B" become "A B". When nothing is found, string.Empty is returned, which
                    // _Valida reads as no entry-level problem.
                    return laRetorno.Aggregate((a, b) => a + " " + b);
                }

                return string.Empty;
            }

        }

    }
}
