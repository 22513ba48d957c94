/*
 * Imports chart-of-accounts rows from a CSV or Excel guide and then runs follow-up passes for
 * related data. The constructor builds lookup and scratch tables and calls base.Importar; while
 * fields are mapped, PrepararDtImportar and RegistroTablaRelacionada raise flags that choose the
 * passes. ImportarNegocio creates or updates one Cuenta per dtImportar row, then walks dtCSV for
 * adjustment, MODIDFIS, analytic, opening-balance, contact and IBAN data, in that order.
 * CrearAnalitica fills dtAnalitica, which AsientoSaldos reads by row index; the main loop fills
 * noActualizar, which DatoContactoCuentas skips; and TipoCuentaContable writes _oTipoCuenta, which
 * ObtenerNombreCuenta reads.
 */
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static gardenix.idatos.Negocio.Clases.ImportacionCtasContables;
using Estados = brinoria.ewbase.ewMante._EstadosMantenimiento;

namespace gardenix.idatos.Negocio.Clases
{
    class ImportacionCtasContables : ImportacionBase
    {
        #region Variables
        /// <summary>
        /// Both flags start true, but InicializarVariables sets them to false.
        /// RegistroTablaRelacionada turns them back on when a mapped field comes from related table
        /// 214 or 222. ImportarNegocio then adds one progress step for each raised flag and runs
        /// CtasAjuste or CtasModidfis.
        /// </summary>
        private bool lbAjuste = true;
        private bool lbModidfis = true;
        /// <summary>
        /// The company code is read once per instance. _ObtenerNumeroAsiento uses it to read and
        /// advance the EMPRESA entry counter and to limit its ASIENTOS lookups to this company.
        /// </summary>
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim();
        private int lnLenDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Length of analytic level codes. CrearAnalitica left-pads second-plan level codes to it,
        /// and AsignoTextosLongitud returns it for id 42.
        /// </summary>
        private int _nLongSecundaria = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
        /// <summary>
        /// ImportarNegocio runs CrearAnalitica only when this and lbPlanes are both true. When it
        /// is false, dtAnalitica stays empty and AsientoSaldos writes its lines without analytic
        /// splits.
        /// </summary>
        private bool trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
        /// <summary>
        /// Inverse of the wl_Secunico setting. ComprobarPlanesExistentes uses it to set the plan
        /// limit to two when true and to one when false.
        /// </summary>
        private bool _lColNivel2Visible = !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Secunico"));
        /// <summary>
        /// Cache of codes that ExisteCuenta has already found in CUENTAS. Only hits are stored, so
        /// a missing code is queried again on every call. A cached code keeps answering true for
        /// the life of the instance.
        /// </summary>
        private List<string> valoresCodigoCSV = new List<string>();
        /// <summary>
        /// Classification last computed by TipoCuentaContable. It is a field rather than a local
        /// because ObtenerNombreCuenta reads it to pick the default name and the table to query, so
        /// the classification must run before that call.
        /// </summary>
        private TipoCuenta _oTipoCuenta;
        /// <summary>
        /// Lookup tables loaded once in the constructor through PrepararDtAux. ValoresDtAux hands
        /// them to the base by table name, and ComprobarExiste scans dtAuxCuentas for existing
        /// codes.
        /// </summary>
        private DataTable dtAuxCuentas, dtAuxNivel3, dtAuxClientes, dtAuxProveed, dtAuxConcil, dtAuxBancos;
        /// <summary>
        /// dtAnalitica gets its schema in PrepararDtColumns. CrearAnalitica adds one row for each
        /// accepted plan and tags it in linea with the zero-based dtCSV index. AsientoSaldos
        /// filters on that index to split each balance line by plan.
        /// </summary>
        private DataTable dtCuentas, dtNivel3, dtCodCom, dtClientes, dtProveed, dtAnalitica;
        /// <summary>
        /// Set by PrepararDtImportar when field 50010 is mapped, or by RegistroTablaRelacionada for
        /// related table 64. It enables the CrearCuentaIBAN pass.
        /// </summary>
        private bool lbCuentaIBAN;
        /// <summary>
        /// These flags are reset in PrepararDtColumns and raised by PrepararDtImportar as each
        /// field group is mapped. Every raised flag adds one step to the progress bar and enables
        /// the matching pass in ImportarNegocio.
        /// </summary>
        private bool lbSaldoCta, lbPlanes, lbDatoContacto;
        /// <summary>
        /// Accounts that received their first OTRAS row during the current CrearAnalitica run.
        /// Outside update mode, Otras and OtrasDelete use it to keep adding plans to an account
        /// started in this run while leaving accounts that already had OTRAS rows alone.
        /// CrearAnalitica clears it on entry.
        /// </summary>
        private List<string> enTransaccion;
        /// <summary>
        /// Codes the main ImportarNegocio loop refused, either because they exist and updating is
        /// off or because they are missing and inserting is off. It is cleared at the start of that
        /// loop. In this class only DatoContactoCuentas reads it, to avoid writing contact data for
        /// refused accounts.
        /// </summary>
        private List<string> noActualizar;
        public ImportacionCtasContables() { }
        /// <summary>
        /// Everything the base callbacks touch is created here before base.Importar runs: the
        /// lists, the working tables, the aux lookups, the progress bar and the dtAnalitica
        /// columns. Calling the base earlier would let ImportarNegocio or PrepararDtImportar reach
        /// fields that are still null.
        /// </summary>
        public ImportacionCtasContables(DataTable dtcsv, string codigoGuia, List<CargarDatos.stInfoFields> _infoFields, DataTable dtcsvlines, string tcFichero, int tnModo = 0, ewprogressbar bar = null)
        {
            string reglaval = "CodigoCtasContables%";
            // The rule pattern and the table and field ids are passed to the base unchanged, and
            // filaexite starts empty.
            int idTablaPlinter = 287;
            int idCampoPlinter = 288;
            List<int> filaexite = new List<int>();
            noActualizar = new List<string>();
            dtCuentas = new DataTable();
            dtNivel3 = new DataTable();
            dtCodCom = new DataTable();
            dtClientes = new DataTable();
            dtProveed = new DataTable();
            dtAnalitica = new DataTable();
            dtAuxCuentas = PrepararDtAux("CUENTAS", "GESTION", "CODIGO", "NOMBRE");
            dtAuxNivel3 = PrepararDtAux("NIVEL3", "GESTION", "CODIGO", "NOMBRE");
            dtAuxClientes = PrepararDtAux("CLIENTES", "GESTION", "CODIGO", "NOMBRE");
            dtAuxProveed = PrepararDtAux("PROVEED", "GESTION", "CODIGO", "NOMBRE");
            dtAuxConcil = PrepararDtAux("CLASCONCIL", "COMUNES", "CODIGO", "NOMBRE");
            dtAuxBancos = PrepararDtAux("BANCOS", "GESTION", "CODIGO", "NOMBRE");
            enTransaccion = new List<string>();
            // ImportarNegocio sets Maximum and calls PerformStep on this bar without a null check.
            // A bar must therefore be supplied whenever the import reaches that method.
            ewprogressbar = bar;
            // This must run before base.Importar because it also resets the four pass flags that
            // PrepararDtImportar raises while the base maps fields.
            PrepararDtColumns();//Preparo dt con columnas adicionales
            base.Importar(dtcsv, codigoGuia, _infoFields, dtcsvlines, tcFichero, reglaval, idTablaPlinter, idCampoPlinter, filaexite, tnModo);//Llama a ImportarNegocio()
        }
        /// <summary>
        /// Resets the four pass flags so that only fields mapped in this run enable passes, and
        /// defines the dtAnalitica columns. AsientoSaldos reads "codigoPlan" and "nombrePlan".
        /// DataRow lookup by name falls back to a case-insensitive match, so those names resolve to
        /// the lower-case columns added here.
        /// </summary>
        private void PrepararDtColumns()
        {
            lbCuentaIBAN = false;
            lbSaldoCta = false;
            lbPlanes = false;
            lbDatoContacto = false;
            dtAnalitica.Columns.Add(new DataColumn("codigoplan", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("nombreplan", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("codigoplannivel1", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("nombreplannivel1", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("codigoplannivel2", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("nombreplannivel2", typeof(string)));
            dtAnalitica.Columns.Add(new DataColumn("linea", typeof(int)));
        }
        /// <summary>
        /// Answers from the cache first and queries CUENTAS only on a miss. Example: the first call
        /// for "43000001" runs COUNT(*); a total of 1 caches the code and returns true, and a later
        /// call returns true with no query. A total of 0, or an empty result table, returns false
        /// and caches nothing.
        /// </summary>
        private bool ExisteCuenta(string codigo)
        {
            if (!valoresCodigoCSV.Contains(codigo))
            {
                DataTable dt = new DataTable();
                DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE CODIGO = " + DB.SQLString(codigo), ref dt);
                if(dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0)
                {
                    valoresCodigoCSV.Add(codigo);
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Classifies an account by the first three characters of its trimmed code. A client NIVEL3
        /// prefix wins first, then a supplier NIVEL3 prefix, then the bank prefix; anything else is
        /// Resto. Example: "4300005" gives "430", and a NIVEL3 row with CODIGO "430" and CLIENTE
        /// true makes it Clientes. Codes shorter than three characters make Substring throw. Both
        /// tables are read again on every call, and the result is also stored in _oTipoCuenta.
        /// </summary>
        private TipoCuenta TipoCuentaContable(string codigo)
        {
            string codCta = codigo.ToString().Trim().Substring(0, 3);
            _oTipoCuenta = TipoCuenta.Resto;
            DataTable dtclientes = new DataTable(), dtcodcom = new DataTable();

            //Comparamos en NIVEL3 por CLIENTES
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "NIVEL3"), ref dtclientes);

            List<string> valoresnivel3cli = new List<string>();
            // If the CLIENTE or CODIGO column holds DBNull, Field throws and the empty catch
            // swallows it. The list then stays empty, so this step classifies no account as a
            // client.
            try
            {
                valoresnivel3cli = (from dr1 in dtclientes.AsEnumerable()
                                    where dr1.Field<bool>("CLIENTE")
                                    select dr1.Field<string>("CODIGO").Trim()).ToList();
            }
            catch { }
            // A match is an exact comparison of the three-character prefix with a trimmed NIVEL3
            // code.
            if (!string.IsNullOrEmpty(valoresnivel3cli.ToString()) && valoresnivel3cli.Contains(codCta))
            {
                _oTipoCuenta = TipoCuenta.Clientes;
                return _oTipoCuenta;
            }
            //Comparamos en NIVEL3 por PROVEEDOR
            List<string> valoresnivel3prove = new List<string>();
            // The same pattern applies to the PROVEEDOR flag; a failing row leaves the supplier
            // list empty in the same way.
            try
            {
                valoresnivel3prove = (from dr1 in dtclientes.AsEnumerable()
                                      where dr1.Field<bool>("PROVEEDOR")
                                      select dr1.Field<string>("CODIGO").Trim()).ToList();
            }
            catch { }
            if (!string.IsNullOrEmpty(valoresnivel3prove.ToString()) && valoresnivel3prove.Contains(codCta))
            {
                _oTipoCuenta = TipoCuenta.Proveedor;
                return _oTipoCuenta;
            }
            //Comparamos por BANCO
            string valoresbanco = string.Empty;
            // The bank prefix comes only from the first CODCOM row, as the first three characters
            // of its banco column, so a banco value shorter than three characters makes Substring
            // throw. Both strings then hold three characters, so Contains matches only equal
            // prefixes: banco "5720001" gives "572", which matches code "5720003".
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("COMUNES", "CODCOM")}", ref dtcodcom);
            if (string.IsNullOrEmpty(valoresbanco))
            {
                valoresbanco = dtcodcom.Rows.Count > 0 ? Convert.ToString(dtcodcom.Rows[0]["banco"].ToString().Trim().Substring(0, 3)) : "";
            }
            if (!string.IsNullOrEmpty(valoresbanco) && valoresbanco.Contains(codCta))
            {
                _oTipoCuenta = TipoCuenta.Banco;
                return _oTipoCuenta;
            }
            return _oTipoCuenta;
        }
        /// <summary>
        /// Ensures a bank-type account has a BANCOS record linked by CUENTA. If no row links to it,
        /// the empty-code load yields a new record, which gets a generated code, the account link,
        /// a fixed name and the IBAN type before it is saved. An existing record is saved again
        /// only when it loaded in the MostrandoRegistro state.
        /// </summary>
        private void ImportarNegocioBanco(Cuenta rnCuenta)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "BANCOS") + " WHERE CUENTA = " + DB.SQLString(rnCuenta._Codigo), ref dt);

            string loCuentaBancaria = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                loCuentaBancaria = dt.Rows[0]["CODIGO"].ToString();
            }

            CuentaBancaria cuentaBanco = new CuentaBancaria(loCuentaBancaria);
            cuentaBanco._Load();
            if (cuentaBanco._Estado == Estados.SinRegistro || cuentaBanco._Estado == Estados.EntrandoNuevo)
            {
                cuentaBanco._Codigo = CrearCodigo(53, null, true, "", false, true, "", false, false);
                cuentaBanco._Cuenta = rnCuenta._Codigo;
                cuentaBanco._Nombre = "CUENTA BANCARIA IMPORTADA";
                cuentaBanco._TipoCuenta = "IBAN";
                cuentaBanco._Save();
            }
            else
            {
                cuentaBanco._Codigo = loCuentaBancaria;
                if (cuentaBanco._Estado == Estados.MostrandoRegistro)
                {
                    cuentaBanco._Save();
                }
            }
        }
        /// <summary>
        /// Ensures a supplier-type account has a PROVEED record with the same code. A new supplier
        /// copies the account's code, name and retention settings. An existing supplier keeps its
        /// name, takes only the retention type and flag, and is saved only when it loaded in the
        /// MostrandoRegistro state.
        /// </summary>
        private void ImportarNegocioProveedor(Cuenta rnCuenta)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "PROVEED") + " WHERE CODIGO = " + DB.SQLString(rnCuenta._Codigo), ref dt);

            string loProveedor = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                loProveedor = dt.Rows[0]["CODIGO"].ToString();
            }
            Proveedor cuetaProveedor = new Proveedor(loProveedor);
            cuetaProveedor._Load();
            if (cuetaProveedor._Estado == Estados.SinRegistro || cuetaProveedor._Estado == Estados.EntrandoNuevo)
            {
                cuetaProveedor._Codigo = rnCuenta._Codigo;
                cuetaProveedor._Nombre = rnCuenta._Nombre;
                cuetaProveedor._RetencionTipo = rnCuenta._RetencionTipo;
                cuetaProveedor._RetencionFiscal = rnCuenta._RetencionFiscal;
                cuetaProveedor._Save();
            }
            else
            {
                cuetaProveedor._Codigo = loProveedor;
                cuetaProveedor._RetencionTipo = rnCuenta._RetencionTipo;
                cuetaProveedor._RetencionFiscal = rnCuenta._RetencionFiscal;
                if (cuetaProveedor._Estado == Estados.MostrandoRegistro)
                {
                    cuetaProveedor._Save();
                }
            }
        }
        /// <summary>
        /// Builds a single journal entry dated today from the balance columns of the file. A first
        /// pass only checks whether any row carries a nonzero amount. The second pass adds one line
        /// per account, reports repeated accounts, refuses accounts that already have a balance,
        /// applies later repeats only in update mode and attaches analytic splits from dtAnalitica.
        /// After the save, a balancing line may be added to an account taken from the guide's
        /// defaults.
        /// </summary>
        private void AsientoSaldos()
        {
            // rmCuenta reads the entry fields mapped to ASIENTOS, and rmCuentaNa3 reads the
            // account code mapped to CUENTAS. With no ASIENTOS mapping there are no amounts, and
            // the method returns without doing anything.
            ImportManager rmCuenta = new ImportManager(this, codigoGuia, "ASIENTOS", "", "");
            ImportManager rmCuentaNa3 = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            if (rmCuenta.Empty())
            {
                return;
            }
            bool solotermino = false;
            foreach (DataRow dr in dtCSV.Rows)
            {
                rmCuenta.SetDataRow(dr);
                rmCuentaNa3.SetDataRow(dr);
                rmCuentaNa3.getValue("CODIGO");
                // Fields 50008, 50009 and 50058 are read as the debit, the credit and the signed
                // DebeDiv amount. An empty field counts as zero. Unparseable text makes
                // Convert.ToDecimal throw, and nothing here catches it.
                string CampoDebe = rmCuenta.getValue(50008, "");
                string CampoHaber = rmCuenta.getValue(50009, "");
                string DebeDiv = rmCuenta.getValue(50058, "");
                decimal debe = string.IsNullOrEmpty(CampoDebe) ? 0.0M : Convert.ToDecimal(CampoDebe);
                decimal haber = string.IsNullOrEmpty(CampoHaber) ? 0.0M : Convert.ToDecimal(CampoHaber);
                decimal debeDiv = string.IsNullOrEmpty(DebeDiv) ? 0.0M : Convert.ToDecimal(DebeDiv);
                // One nonzero amount anywhere in the file is enough. If every row is zero, no
                // entry is created and no entry number is consumed.
                if (debe != 0.0M || haber != 0.0M || debeDiv != 0.0M)
                {
                    solotermino = true;
                    break;
                }
            }
            List<string> ctasguardadas = new List<string>();
            if (solotermino)
            {
                // The header, including its number from _ObtenerNumeroAsiento, is set up lazily at
                // the first line actually inserted. A file whose amounts are all refused therefore
                // consumes no number.
                bool soloTermino = true;
                int contador = 1;
                Asientos asientos = new Asientos();
                AsientosLinea asientosLinea = null;
                decimal sumaDebe, sumaHber;
                sumaDebe = sumaHber = 0.0M;
                // Accounts already reported as repeated. The repeat incident is logged once per
                // account, on its second row that carries an amount.
                List<string> ctasajuste = new List<string>();
                // Zero-based row index. It matches the linea values CrearAnalitica writes, because
                // both loops walk dtCSV.Rows in the same order.
                var fila = -1;
                foreach (DataRow dr in dtCSV.Rows)
                {
                    fila++;
                    bool existeCuenta = false;
                    // Analytic rows that CrearAnalitica accepted for this CSV row. A run adds at
                    // most two per row, one per plan.
                    var anali = dtAnalitica.AsEnumerable().Where(row => Convert.ToInt32(row["linea"]) == fila).ToList();
                    rmCuenta.SetDataRow(dr);
                    rmCuentaNa3.SetDataRow(dr);
                    string codigo = rmCuentaNa3.getValue("CODIGO", "");
                    string CampoDebe = rmCuenta.getValue(50008, "");
                    string CampoHaber = rmCuenta.getValue(50009, "");
                    string DebeDiv = rmCuenta.getValue(50058, "");
                    decimal debe = string.IsNullOrEmpty(CampoDebe) ? 0.0M : Convert.ToDecimal(CampoDebe);
                    decimal haber = string.IsNullOrEmpty(CampoHaber) ? 0.0M : Convert.ToDecimal(CampoHaber);
                    decimal debeDiv = string.IsNullOrEmpty(DebeDiv) ? 0.0M : Convert.ToDecimal(DebeDiv);
                    // Row number in the file, used to place incidents.
                    int fichero = Convert.ToInt32(dr["filafichero"]);
                    if (!string.IsNullOrEmpty(codigo))
                    {
                        bool insertar = true;
                        if (debe != 0.0M || haber != 0.0M || debeDiv != 0.0M)
                        {
                            // Scans the lines already in the entry for this account. existeCuenta
                            // is set only on the first repeat, so a third row for the same account
                            // falls through to the balance check; ctasguardadas then still blocks
                            // a new line.
                            if (asientos != null && asientos._dicLineas.Count > 0)
                            {
                                foreach (var asiento in asientos._dicLineas)
                                {
                                    if (asiento.Value._Cuenta == codigo)
                                    {
                                        insertar = true;
                                        if (ctasajuste.Contains(codigo))
                                        {
                                            break;
                                        }
                                        ctasajuste.Add(codigo);
                                        if (!lbActualizar)
                                        {
                                            incidenc = MensajeIncidencia(fichero.ToString(), "", codigo, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y se ha creado la cuenta a partir de la información del primer registro.");
                                            existeCuenta = true;
                                        }
                                        else
                                        {
                                            incidenc = MensajeIncidencia(fichero.ToString(), "", codigo, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y se ha creado la cuenta a partir de la información del primer registro y se ha actualizado saldos con los datos del resto de registros.");
                                            existeCuenta = true;
                                        }
                                        GestionIncidencias();
                                        RegistrarIncidencia(fichero, incidenc, 2);
                                        break;
                                    }
                                }
                            }
                            // For an account seen for the first time, an existing nonzero balance
                            // blocks the line and logs an incident. Accounts that the main loop
                            // has just created have no balance and pass.
                            if (!existeCuenta)
                            {
                                decimal Saldo = 0.0M;
                                Cuenta cuentaContable = new Cuenta(codigo);
                                if (cuentaContable._Existe_Registro())
                                {
                                    Saldo = cuentaContable._Saldo();
                                }
                                if (Saldo != 0.0M)
                                {
                                    incidenc = MensajeIncidencia(fichero.ToString(), "", codigo, "No se puede importar el saldo de la cuenta contable porque la cuenta ya tiene saldo en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                    GestionIncidencias();
                                    RegistrarIncidencia(fichero, incidenc, 2);
                                    insertar = false;
                                }
                            }
                            // An account that already has a line never gets a second one. Its
                            // later rows reach the update branch below instead.
                            if (ctasguardadas.Contains(codigo))
                            {
                                insertar = false;
                            }
                            if (insertar)
                            {
                                if (soloTermino)
                                {
                                    asientos._New(eTipoOrigenAsiento.EntradaAsientos);
                                    asientos._Fecha = DateTime.Today;
                                    asientos._Referencia = "iDATOS CUENTAS";
                                    asientos._Numero = _ObtenerNumeroAsiento();
                                    soloTermino = false;
                                }
                                ctasguardadas.Add(codigo);

                                asientosLinea = new AsientosLinea(asientos, null)
                                {
                                    _Cuenta = codigo
                                };
                                // When a debit or credit is given, both are copied as they are to
                                // the local and Div columns. Otherwise the nonzero DebeDiv decides
                                // the side: 150 becomes a debit of 150, and -150 becomes a credit
                                // of 150. DebeDiv cannot be zero here because the row passed the
                                // nonzero test.
                                if (debe != 0.0M || haber != 0.0M)
                                {
                                    asientosLinea._Debe = asientosLinea._DebeDiv = Convert.ToDecimal(debe);
                                    asientosLinea._Haber = asientosLinea._HaberDiv = Convert.ToDecimal(haber);
                                }
                                else
                                {

                                    if (debeDiv > 0)
                                    {

                                        asientosLinea._Debe = asientosLinea._DebeDiv = Convert.ToDecimal(debeDiv);
                                        asientosLinea._Haber = asientosLinea._HaberDiv = 0.0M;
                                    }
                                    else
                                    {
                                        asientosLinea._Debe = asientosLinea._DebeDiv = 0.0M;
                                        asientosLinea._Haber = asientosLinea._HaberDiv = Math.Abs(Convert.ToDecimal(debeDiv));
                                    }
                                }
                                asientosLinea._Definicion = "ASIENTO DE IMPORTACIÓN DE SALDOS DE CUENTAS CONTABLES";
                                asientosLinea._Linea = contador++;
                                asientos._dicLineas.Add(asientosLinea._Linea, asientosLinea);
                                // The running totals follow the side chosen above. Example: a row
                                // with Debe 100 and a row with DebeDiv -40 leave sumaDebe at 100
                                // and sumaHber at 40.
                                if (debe != 0.0M || haber != 0.0M)
                                {
                                    sumaDebe += Convert.ToDecimal(debe);
                                    sumaHber += Convert.ToDecimal(haber);
                                }
                                else
                                {
                                    if (debeDiv > 0)
                                    {
                                        sumaDebe += Math.Abs(Convert.ToDecimal(debeDiv));
                                    }
                                    else
                                    {
                                        sumaHber += Math.Abs(Convert.ToDecimal(debeDiv));
                                    }
                                }

                                // ANALITICA

                                lineCSV lc = new lineCSV();
                                lc.codCuenta = codigo;
                                // Copies up to two analytic rows into lc. The second plan's fields
                                // are blanked when only one row exists, and a line with no
                                // analytic rows gets no split.
                                if (anali.Count > 0)
                                {
                                    lc.codPlan1 = anali[0]["codigoPlan"].ToString();
                                    lc.nomPlan1 = anali[0]["nombrePlan"].ToString();
                                    lc.codNivel1P1 = anali[0]["codigoplannivel1"].ToString();
                                    lc.nomNivel1P1 = anali[0]["nombreplannivel1"].ToString();
                                    lc.codNivel2P1 = anali[0]["codigoplannivel2"].ToString();
                                    lc.nomNivel2P1 = anali[0]["nombreplannivel2"].ToString();
                                    if (anali.Count > 1)
                                    {
                                        lc.codPlan2 = anali[1]["codigoPlan"].ToString();
                                        lc.nomPlan2 = anali[1]["nombrePlan"].ToString();
                                        lc.codNivel1P2 = anali[1]["codigoplannivel1"].ToString();
                                        lc.nomNivel1P2 = anali[1]["nombreplannivel1"].ToString();
                                        lc.codNivel2P2 = anali[1]["codigoplannivel2"].ToString();
                                        lc.nomNivel2P2 = anali[1]["nombreplannivel2"].ToString();
                                    }
                                    else
                                    {
                                        lc.codPlan2 = "";
                                        lc.nomPlan2 = "";
                                        lc.codNivel1P2 = "";
                                        lc.nomNivel1P2 = "";
                                        lc.codNivel2P2 = "";
                                        lc.nomNivel2P2 = "";
                                    }

                                    // The amount to distribute is the line's debit, or its credit
                                    // when the debit is zero.
                                    decimal impMitad = asientosLinea._Debe != 0.0M ? asientosLinea._Debe : asientosLinea._Haber;
                                    // With one plan, level 1 gets the whole amount, and level 2
                                    // gets it too when a level-2 code is present. Any list already
                                    // stored under the plan key is replaced, so the line keeps a
                                    // single split list per plan.
                                    if (anali.Count == 1)
                                    {
                                        var secundaria = new AsientosDatosSecundarias(asientosLinea, lc.codPlan1);
                                        secundaria._CuentaNA1 = lc.codNivel1P1;
                                        secundaria._NombreNA1 = lc.nomNivel1P1;
                                        secundaria._ImporteNA1 = impMitad;

                                        if(!string.IsNullOrEmpty(lc.codNivel2P1))
                                        {
                                            secundaria._CuentaNA2 = lc.codNivel2P1;
                                            secundaria._NombreNA2 = lc.nomNivel2P1;
                                            secundaria._ImporteNA2 = impMitad;
                                        }
                                        if (asientosLinea._DatosNivelesAnaliticos.ContainsKey(lc.codPlan1))
                                        {
                                            asientosLinea._DatosNivelesAnaliticos.Remove(lc.codPlan1);
                                        }
                                        asientosLinea._DatosNivelesAnaliticos.Add(lc.codPlan1, new System.ComponentModel.BindingList<IAsientosDatosSecundarias>());
                                        asientosLinea._DatosNivelesAnaliticos[lc.codPlan1].Add(secundaria);

                                    }
                                    else if (anali.Count == 2)
                                    {
                                        // With two plans, impPlan2 is half the line amount: 100.00
                                        // gives 50.00.
                                        decimal impPlan2 = impMitad / 2;
                                        var secundaria = new AsientosDatosSecundarias(asientosLinea, lc.codPlan1);
                                        var secundaria2 = new AsientosDatosSecundarias(asientosLinea, lc.codPlan2);
                                        secundaria._CuentaNA1 = lc.codNivel1P1;
                                        secundaria._NombreNA1 = lc.nomNivel1P1;
                                        secundaria2._CuentaNA1 = lc.codNivel1P2;
                                        secundaria2._NombreNA1 = lc.nomNivel1P2;

                                        secundaria._CuentaNA2 = lc.codNivel2P1;
                                        secundaria._NombreNA2 = lc.nomNivel2P1;
                                        secundaria2._CuentaNA2 = lc.codNivel2P2;
                                        secundaria2._NombreNA2 = lc.nomNivel2P2;

                                        // Both rows use the same plan code, and each level is
                                        // handled the same way. If only one of the two codes is
                                        // present, it takes the whole amount. If both are present
                                        // and differ, the first takes half and the second the
                                        // remainder, so 100.01 splits into 50.005 and 50.005. If
                                        // both are the same code, each entry carries the whole
                                        // amount.
                                        if (lc.codPlan1 == lc.codPlan2)
                                        {

                                            var cont = 0;
                                            if (!string.IsNullOrEmpty(lc.codNivel1P1))
                                            {
                                                cont++;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel1P2))
                                            {
                                                cont++;
                                            }

                                            if (!string.IsNullOrEmpty(lc.codNivel1P1))
                                            {
                                                secundaria._ImporteNA1 = cont == 1 ? impMitad : impPlan2;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel1P2))
                                            {
                                                if (lc.codNivel1P1 == lc.codNivel1P2)
                                                {
                                                    secundaria._ImporteNA1 = impMitad;
                                                    secundaria2._ImporteNA1 = impMitad;
                                                }
                                                else
                                                {
                                                    secundaria2._ImporteNA1 = cont == 1 ? impMitad : impMitad - impPlan2;
                                                }

                                            }
                                            cont = 0;

                                            if (!string.IsNullOrEmpty(lc.codNivel2P1))
                                            {
                                                cont++;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel2P2))
                                            {
                                                cont++;
                                            }

                                            if (!string.IsNullOrEmpty(lc.codNivel2P1))
                                            {
                                                secundaria._ImporteNA2 = cont == 1 ? impMitad : impPlan2;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel2P2))
                                            {
                                                if (lc.codNivel2P1 == lc.codNivel2P2)
                                                {
                                                    secundaria._ImporteNA2 = impMitad;
                                                    secundaria2._ImporteNA2 = impMitad;
                                                }
                                                else
                                                {
                                                    secundaria2._ImporteNA2 = cont == 1 ? impMitad : impMitad - impPlan2;
                                                }

                                            }

                                        }
                                        else
                                        {
                                            // With different plans, each plan spreads the whole
                                            // line on its own, so every level code present gets
                                            // the full amount.
                                            if (!string.IsNullOrEmpty(lc.codNivel1P1))
                                            {
                                                secundaria._ImporteNA1 = impMitad;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel1P2))
                                            {
                                                secundaria2._ImporteNA1 = impMitad;
                                            }
                                            if(!string.IsNullOrEmpty(lc.codNivel2P1))
                                            {
                                                secundaria._ImporteNA2 = impMitad;
                                            }
                                            if (!string.IsNullOrEmpty(lc.codNivel2P2))
                                            {
                                                secundaria2._ImporteNA2 = impMitad;
                                            }

                                        }

                                        // Each plan key is given a fresh list holding its split,
                                        // which replaces any list already stored under that key.
                                        if (asientosLinea._DatosNivelesAnaliticos.ContainsKey(lc.codPlan1))
                                        {
                                            asientosLinea._DatosNivelesAnaliticos.Remove(lc.codPlan1);
                                        }
                                        asientosLinea._DatosNivelesAnaliticos.Add(lc.codPlan1, new System.ComponentModel.BindingList<IAsientosDatosSecundarias>());
                                        asientosLinea._DatosNivelesAnaliticos[lc.codPlan1].Add(secundaria);

                                        if (asientosLinea._DatosNivelesAnaliticos.ContainsKey(lc.codPlan2))
                                        {
                                            asientosLinea._DatosNivelesAnaliticos.Remove(lc.codPlan2);
                                        }
                                        asientosLinea._DatosNivelesAnaliticos.Add(lc.codPlan2, new System.ComponentModel.BindingList<IAsientosDatosSecundarias>());
                                        asientosLinea._DatosNivelesAnaliticos[lc.codPlan2].Add(secundaria2);
                                    }
                                }
                            }
                            else if (lbActualizar && asientos._dicLineas.Count > 0)
                            {
                                // In update mode, a later row for a repeated account overwrites
                                // that account's line. The totals drop the old values and add the
                                // new ones. Example: a line with Debe 100 rewritten by a row with
                                // Debe 80 lowers sumaDebe by 100 and raises it by 80, a net change
                                // of -20.
                                foreach (var asiento in asientos._dicLineas)
                                {
                                    if (asiento.Value._Cuenta == codigo)
                                    {
                                        decimal DebeVar = new decimal(0, 0, 0, false, 1);
                                        decimal HaberVar = new decimal(0, 0, 0, false, 1);
                                        asientosLinea = asiento.Value;
                                        DebeVar = asientosLinea._Debe;
                                        HaberVar = asientosLinea._Haber;
                                        if (debe != 0.0M || haber != 0.0M)
                                        {
                                            asientosLinea._Debe = asientosLinea._DebeDiv = Convert.ToDecimal(debe);
                                            asientosLinea._Haber = asientosLinea._HaberDiv = Convert.ToDecimal(haber);
                                        }
                                        else if (debeDiv > 0)
                                        {
                                            asientosLinea._Debe = asientosLinea._DebeDiv = Convert.ToDecimal(debeDiv);
                                            asientosLinea._Haber = asientosLinea._HaberDiv = 0;
                                        }
                                        else
                                        {
                                            asientosLinea._Debe = asientosLinea._DebeDiv = 0;
                                            asientosLinea._Haber = asientosLinea._HaberDiv = Math.Abs(Convert.ToDecimal(debeDiv));
                                        }

                                        if (debe != 0.0M || haber != 0.0M)
                                        {
                                            sumaDebe -= Convert.ToDecimal(DebeVar);
                                            sumaHber -= Convert.ToDecimal(HaberVar);
                                            sumaDebe += Convert.ToDecimal(debe);
                                            sumaHber += Convert.ToDecimal(haber);
                                        }
                                        else if (debeDiv > 0)
                                        {
                                            sumaDebe -= Math.Abs(Convert.ToDecimal(DebeVar));
                                            sumaDebe += Math.Abs(Convert.ToDecimal(debeDiv));
                                        }
                                        else
                                        {
                                            sumaHber -= Math.Abs(Convert.ToDecimal(HaberVar));
                                            sumaHber += Math.Abs(Convert.ToDecimal(debeDiv));
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Añadimos cuenta de descuadre
                if (!asientos._Save() && sumaDebe != sumaHber)
                {
                    asientos._Numero = _ObtenerNumeroAsiento();
                    DataTable check = new DataTable();
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " WHERE CODIGO = " + DB.SQLString(codigoGuia) + " And idTabla = 55 And idCampo = '50028'", ref check);
                    if (check != null && check.Rows.Count != 0)
                    {
                        string codigoCuenta = check.Rows[0]["VAL_DEF"].ToString().Trim();
                        // A default containing "wc_" is treated as the name of a global variable
                        // and replaced by its value.
                        if (codigoCuenta.Contains("wc_"))
                        {
                            codigoCuenta = Convert.ToString(EW_GLOBAL._GetVariable(codigoCuenta));
                        }
                        // A missing balancing account is created with a fixed name before the line
                        // refers to it.
                        if (!ExisteCuenta(codigoCuenta))
                        {
                            Cuenta cuenta = new Cuenta() { _Codigo = codigoCuenta, _Nombre = "PARTIDAS PENDIENTES DE APLICACIÓN", };
                            cuenta._Save();
                        }
                        asientosLinea = new AsientosLinea(asientos, null)
                        {
                            _Cuenta = codigoCuenta
                        };
                        // The line takes the side that evens the totals. Debits of 100 and credits
                        // of 140 give 40, posted as a debit of 40. Debits of 140 and credits of
                        // 100 give -40, posted as a credit of 40.
                        decimal ImporteDescuadre = sumaHber - sumaDebe;
                        if(ImporteDescuadre > 0.0M)
                        {
                            asientosLinea._Debe = asientosLinea._DebeDiv = ImporteDescuadre;
                            asientosLinea._Haber = asientosLinea._HaberDiv = 0.0M;
                        }
                        else
                        {
                            asientosLinea._Debe = asientosLinea._DebeDiv = 0.0M;
                            asientosLinea._Haber = asientosLinea._HaberDiv = Math.Abs(ImporteDescuadre);
                        }
                        asientosLinea._Definicion = "ASIENTO DE IMPORTACIÓN DE SALDOS DE CUENTAS CONTABLES";
                        asientosLinea._Linea = contador;
                        asientos._dicLineas.Add(asientosLinea._Linea, asientosLinea);
                        asientos._Save();
                    }
                }
            }
        }
        /// <summary>
        /// Returns the next free entry number for the company and stores it in EMPRESA.ASIENTO, so
        /// the next call moves on. It starts at the stored counter plus one, or 1 when there is no
        /// EMPRESA row. If that number is already used in ASIENTOS, it jumps to the company's
        /// highest number plus one. Example: counter 41, number 42 taken, maximum 57 gives 58, and
        /// the counter becomes 58. Any exception is swallowed and the value reached so far is
        /// returned, possibly without the counter being updated.
        /// </summary>
        private int _ObtenerNumeroAsiento()
        {
            int lnNumAsiento = 1;
            try
            {
                DataTable dtEmpresa = new DataTable();
                DB.SQLExec("SELECT ASIENTO FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE codigo=" + DB.SQLString(_lcEmpresa) + " ", ref dtEmpresa);
                if (dtEmpresa.Rows.Count == 0)
                {
                    lnNumAsiento = 1;
                }
                else
                {
                    lnNumAsiento = Convert.ToInt32(dtEmpresa.Rows[0]["ASIENTO"]) + 1;
                }

                DataTable dtExisteAsiento = new DataTable();
                DataTable dtMaxAsiento = new DataTable();

                // The number is passed through DB.SQLString here, as it is again in the EMPRESA
                // update.
                var ExisteAsiento = DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa= " + DB.SQLString(_lcEmpresa) + " AND numero= " + DB.SQLString(lnNumAsiento) + " ", ref dtExisteAsiento);
                if (ExisteAsiento && dtExisteAsiento.Rows.Count != 0)
                {
                    DB.SQLExec("SELECT MAX(numero) AS numero FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") + " WHERE empresa= " + DB.SQLString(_lcEmpresa), ref dtMaxAsiento);
                    if (dtMaxAsiento != null && dtMaxAsiento.Rows.Count > 0 && !string.IsNullOrWhiteSpace(dtMaxAsiento.Rows[0]["numero"].ToString()))
                    {
                        lnNumAsiento = Convert.ToInt32(dtMaxAsiento.Rows[0]["numero"]) + 1;
                    }
                }

                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA") + " SET asiento = " + DB.SQLString(lnNumAsiento) + " WHERE codigo = " + DB.SQLString(_lcEmpresa));
            }
            catch { }
            return lnNumAsiento;
        }
        /// <summary>
        /// Writes the file's address, phone and email into the client, supplier or bank record that
        /// matches each account's type. Rows with no code, or with a code the main loop refused,
        /// are skipped. Nothing is written unless at least one contact field has a value.
        /// ctasguardadas records the codes handled in this pass; a repeat logs an incident and
        /// overwrites the earlier data only in update mode.
        /// </summary>
        private void DatoContactoCuentas()
        {
            ImportManager rmCodigoCta = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            if (rmCodigoCta.Empty())
            {
                return;
            }

            List<string> ctasguardadas = new List<string>();
            foreach (DataRow dr in dtCSV.Rows)
            {
                string DomicFiscal = string.Empty;
                string codigoPostal = string.Empty;
                string provincia = string.Empty;
                string poblacion = string.Empty;
                string pais = string.Empty;
                string telefono = string.Empty;
                string email = string.Empty;

                rmCodigoCta.SetDataRow(dr);

                int fichero = Convert.ToInt32(dr["filafichero"]);
                string codigoCta = rmCodigoCta.getValue("CODIGO", "");
                string nombreCta = rmCodigoCta.getValue("NOMBRE", "");
                string cif = rmCodigoCta.getValue("CIF", "");

                if (!string.IsNullOrEmpty(codigoCta) && !noActualizar.Contains(codigoCta))
                {
                    // This must run before ObtenerNombreCuenta, which reads _oTipoCuenta to choose
                    // its default name and table.
                    _oTipoCuenta = TipoCuentaContable(codigoCta);
                    switch (_oTipoCuenta)
                    {
                        case TipoCuenta.Clientes:
                            ImportManager rmDatoContClienteCliente = new ImportManager(this, codigoGuia, "CLIENTES", "", "");
                            rmDatoContClienteCliente.SetDataRow(dr);

                            // An empty name falls back to the stored name in update mode, or to a
                            // default label otherwise. Bank records never take this name.
                            if (string.IsNullOrEmpty(nombreCta))
                            {
                                nombreCta = ObtenerNombreCuenta(codigoCta);
                            }
                            // The seven contact fields, 50021 to 50027, are read through the
                            // mapping of the table that matches the account type. For Resto
                            // accounts none of these reads happen, so every field stays empty.
                            DomicFiscal = rmDatoContClienteCliente.getValue(50021, "");
                            codigoPostal = rmDatoContClienteCliente.getValue(50022, "");
                            poblacion = rmDatoContClienteCliente.getValue(50023, "");
                            provincia = rmDatoContClienteCliente.getValue(50024, "");
                            pais = rmDatoContClienteCliente.getValue(50025, "");
                            telefono = rmDatoContClienteCliente.getValue(50026, "");
                            email = rmDatoContClienteCliente.getValue(50027, "");
                            break;
                        case TipoCuenta.Proveedor:
                            ImportManager rmDatoContClienteProve = new ImportManager(this, codigoGuia, "PROVEED", "", "");
                            rmDatoContClienteProve.SetDataRow(dr);

                            if (string.IsNullOrEmpty(nombreCta))
                            {
                                nombreCta = ObtenerNombreCuenta(codigoCta);
                            }
                            DomicFiscal = rmDatoContClienteProve.getValue(50021, "");
                            codigoPostal = rmDatoContClienteProve.getValue(50022, "");
                            poblacion = rmDatoContClienteProve.getValue(50023, "");
                            provincia = rmDatoContClienteProve.getValue(50024, "");
                            pais = rmDatoContClienteProve.getValue(50025, "");
                            telefono = rmDatoContClienteProve.getValue(50026, "");
                            email = rmDatoContClienteProve.getValue(50027, "");
                            break;
                        case TipoCuenta.Banco:
                            ImportManager rmDatoContClienteBanco = new ImportManager(this, codigoGuia, "BANCOS", "", "");
                            rmDatoContClienteBanco.SetDataRow(dr);
                            DomicFiscal = rmDatoContClienteBanco.getValue(50021, "");
                            codigoPostal = rmDatoContClienteBanco.getValue(50022, "");
                            poblacion = rmDatoContClienteBanco.getValue(50023, "");
                            provincia = rmDatoContClienteBanco.getValue(50024, "");
                            pais = rmDatoContClienteBanco.getValue(50025, "");
                            telefono = rmDatoContClienteBanco.getValue(50026, "");
                            email = rmDatoContClienteBanco.getValue(50027, "");
                            break;
                    }


                    // The country value is first looked up in PAISES through the ISO column when
                    // it has two characters, and through ISO2 otherwise. If that finds nothing,
                    // the value is tried as a CODIGO, and on success pais is replaced by that
                    // country's ISO2 value. nomPais, which the records below store, holds the
                    // result of these lookups.
                    string nomPais = string.Empty;
                    if (!string.IsNullOrEmpty(pais))
                    {
                        nomPais = Convert.ToString(DB.SQLValor("PAISES", pais.Length == 2 ? "ISO" : "ISO2", pais, "CODIGO", "COMUNES"));
                        if (string.IsNullOrEmpty(nomPais))
                        {
                            nomPais = Convert.ToString(DB.SQLValor("PAISES", "CODIGO", pais, "CODIGO", "COMUNES"));
                            if (!string.IsNullOrEmpty(nomPais))
                            {
                                pais = Convert.ToString(DB.SQLValor("PAISES", "CODIGO", nomPais, "ISO2", "COMUNES"));
                            }
                        }
                        // An unresolved country logs an incident but does not stop the row. The
                        // record is still saved, with an empty country.
                        if (!string.IsNullOrEmpty(pais) && string.IsNullOrEmpty(nomPais.Trim()))
                        {
                            incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "De la cuenta contable no ha sido traspasado el país informado " + pais + " no se encuentra en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ". Debe crearlo en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " antes de realizar la importación. ");
                            RegistrarIncidencia(fichero, incidenc, 2);
                            GestionIncidencias();
                        }
                    }
                    if(!string.IsNullOrEmpty(codigoPostal))
                    {
                        // The postal code goes to the base rule through the default branch of
                        // ValidarRegla, with the town and province passed as the extra values.
                        ValidarRegla("CodigoPostal", 0, null, codigoCta, codigoPostal, null, null, false, poblacion, provincia);
                    }
                    if (!string.IsNullOrEmpty(DomicFiscal) || !string.IsNullOrEmpty(codigoPostal) || !string.IsNullOrEmpty(poblacion) || !string.IsNullOrEmpty(provincia) || !string.IsNullOrEmpty(pais) || !string.IsNullOrEmpty(telefono) || !string.IsNullOrEmpty(email))
                    {
                        switch (_oTipoCuenta)
                        {
                            case TipoCuenta.Clientes:
                                bool loGuardarClientes = true;
                                Cliente cuentaCliente = new Cliente(codigoCta);
                                cuentaCliente._Load();
                                // A missing client has its loaded code blanked before the real
                                // code is assigned below. ImportarNegocio uses the same pattern
                                // for a new Cuenta.
                                if (cuentaCliente._Estado == Estados.SinRegistro)
                                {
                                    cuentaCliente._Codigo = "";
                                }
                                // The first row for a code is recorded. A repeat always logs an
                                // incident and is saved only in update mode.
                                if (ctasguardadas.Contains(codigoCta))
                                {
                                    if (lbActualizar)
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro y se ha actualizado con los datos del resto de registros.");
                                    }
                                    else
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro.");
                                        loGuardarClientes = false;
                                    }
                                    RegistrarIncidencia(fichero, incidenc, 2);
                                    GestionIncidencias();
                                }
                                else
                                {
                                    ctasguardadas.Add(codigoCta);
                                }
                                if (loGuardarClientes)
                                {
                                    cuentaCliente._Codigo = codigoCta;
                                    cuentaCliente._Nombre = nombreCta;
                                    cuentaCliente._NIF = cif;
                                    cuentaCliente._Direccion = DomicFiscal;
                                    cuentaCliente._Poblacion = poblacion;
                                    cuentaCliente._CodPost = codigoPostal;
                                    cuentaCliente._Provincia = provincia;
                                    cuentaCliente._Pais = nomPais;
                                    cuentaCliente._Email = email;
                                    // The first contact marked as default gets the new phone only
                                    // in update mode. If no contact is marked as default, a new
                                    // default contact is added with the phone and email, even in
                                    // insert mode.
                                    cuentaCliente._TRelContacTelefs._Load();
                                    var telefsLista = cuentaCliente._TRelContacTelefs._Items.ToList();
                                    bool agregTelef = false;
                                    int posOrdenContact = 0;
                                    foreach (var x in telefsLista)
                                    {
                                        if (x._Predet == true)
                                        {
                                            if (lbActualizar)
                                            {
                                                x._Telefono = telefono;
                                            }
                                            agregTelef = true;
                                            break;
                                        }
                                        posOrdenContact++;
                                    }
                                    if (!agregTelef)
                                    {
                                        var contacto = cuentaCliente._TRelContacTelefs._NewItem();
                                        contacto._Telefono = telefono;
                                        contacto._Email = email;
                                        contacto._Predet = true;
                                    }
                                    cuentaCliente._Save();
                                }
                                break;
                            case TipoCuenta.Proveedor:
                                bool loGuardarProveedor = true;
                                brinoria.docscompra.Proveedor cuentaProveedor = new brinoria.docscompra.Proveedor(codigoCta);
                                cuentaProveedor._Load();
                                if (cuentaProveedor._Estado == Estados.SinRegistro)
                                {
                                    cuentaProveedor._Codigo = "";
                                }
                                if (ctasguardadas.Contains(codigoCta))
                                {
                                    if (lbActualizar)
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro y se ha actualizado con los datos del resto de registros.");
                                    }
                                    else
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro.");
                                        loGuardarProveedor = false;
                                    }
                                    RegistrarIncidencia(fichero, incidenc, 2);
                                    GestionIncidencias();
                                }
                                else
                                {
                                    ctasguardadas.Add(codigoCta);
                                }
                                if (loGuardarProveedor)
                                {
                                    cuentaProveedor._Codigo = codigoCta;
                                    cuentaProveedor._Nombre = nombreCta;
                                    cuentaProveedor._NIF = cif;
                                    cuentaProveedor._Direccion = DomicFiscal;
                                    cuentaProveedor._Poblacion = poblacion;
                                    cuentaProveedor._CodPost = codigoPostal;
                                    cuentaProveedor._Provincia = provincia;
                                    cuentaProveedor._Pais = nomPais;
                                    cuentaProveedor._Email = email;
                                    cuentaProveedor._TRelContacTelefs._Load();
                                    var telefsLista = cuentaProveedor._TRelContacTelefs._Items.ToList();
                                    bool agregTelef = false;
                                    int posOrdenContact = 0;
                                    foreach (var x in telefsLista)
                                    {
                                        if (x._Predet == true)
                                        {
                                            if (lbActualizar)
                                            {
                                                x._Telefono = telefono;
                                            }
                                            agregTelef = true;
                                            break;
                                        }
                                        posOrdenContact++;
                                    }
                                    if (!agregTelef)
                                    {
                                        var contacto = cuentaProveedor._TRelContacTelefs._NewItem();
                                        contacto._Telefono = telefono;
                                        contacto._Email = email;
                                        contacto._Predet = true;
                                    }
                                    cuentaProveedor._Save();
                                }
                                break;
                            case TipoCuenta.Banco:
                                bool loGuardarBanco = true;
                                // The bank record is the one BANCOS links to this account. When
                                // none loads, a generated code and a fixed name are prepared, and
                                // the record is saved only while loGuardarBanco stays true.
                                string codigoBanco = ObtenerCodigoBanco(codigoCta);
                                CuentaBancaria cuentaBanco = new CuentaBancaria(codigoBanco);
                                cuentaBanco._Load();
                                if (ctasguardadas.Contains(codigoCta))
                                {
                                    if (lbActualizar)
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro y se ha actualizado con los datos del resto de registros.");
                                    }
                                    else
                                    {
                                        incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Se ha detectado la misma cuenta contable varias veces en el fichero CSV-EXCEL y que se ha creado la cuenta a partir de la información del primer registro.");
                                        loGuardarBanco = false;
                                    }
                                    RegistrarIncidencia(fichero, incidenc, 2);
                                    GestionIncidencias();
                                }
                                else
                                {
                                    ctasguardadas.Add(codigoCta);
                                }
                                if (cuentaBanco._Estado == Estados.SinRegistro)
                                {
                                    cuentaBanco._Codigo = "";
                                    cuentaBanco._Codigo = CrearCodigo(53, null, true, "", false, true, "", false, false);
                                    cuentaBanco._Nombre = "CUENTA BANCARIA IMPORTADA";
                                }
                                else if (loGuardarBanco == true)
                                {
                                    cuentaBanco._Codigo = codigoBanco;
                                }
                                if (loGuardarBanco)
                                {
                                    cuentaBanco._Direccion = DomicFiscal;
                                    cuentaBanco._CodPost = codigoPostal;
                                    cuentaBanco._Poblacion = poblacion;
                                    cuentaBanco._Provincia = provincia;
                                    cuentaBanco._Pais = nomPais;
                                    cuentaBanco._Telefono = telefono;
                                    cuentaBanco._TipoCuenta = "IBAN";
                                    cuentaBanco._Email = email;
                                    cuentaBanco._Save();
                                }
                                break;
                            default:
                                incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "Los datos de direcciones de la cuenta contable no han sido traspasados a " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                RegistrarIncidencia(fichero, incidenc, 2);
                                GestionIncidencias();
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gives the default label for the current account type. In update mode it prefers the
        /// NOMBRE stored in the linked table: BANCOS is matched on CUENTA and the other tables on
        /// CODIGO, both compared in upper case. In this class it is called only for client and
        /// supplier accounts, so loTabla is always set when the query runs. An empty result keeps
        /// the default.
        /// </summary>
        private string ObtenerNombreCuenta(string codigoCtaContable)
        {
            string loNombreCuenta = "";
            string loTabla = "";
            switch (_oTipoCuenta)
            {
                case TipoCuenta.Clientes:
                    loNombreCuenta = "CLIENTE IMPORTADO";
                    loTabla = "CLIENTES";
                    break;
                case TipoCuenta.Proveedor:
                    loNombreCuenta = "PROVEEDOR IMPORTADO";
                    loTabla = "PROVEED";
                    break;
                case TipoCuenta.Banco:
                    loNombreCuenta = "CUENTA BANCARIA IMPORTADO";
                    loTabla = "BANCOS";
                    break;
            }
            if (lbActualizar)
            {
                DataTable dt = new DataTable();
                if (loTabla == "BANCOS")
                {
                    DB.SQLExec("SELECT NOMBRE FROM " + DB.SQLDatabase("GESTION", loTabla) + " WHERE UPPER(CUENTA)= " + DB.SQLString(codigoCtaContable.ToUpper()), ref dt);
                }
                else
                {
                    DB.SQLExec("SELECT NOMBRE FROM " + DB.SQLDatabase("GESTION", loTabla) + " WHERE UPPER(CODIGO)= " + DB.SQLString(codigoCtaContable.ToUpper()), ref dt);
                }
                if (dt != null && dt.Rows.Count > 0)
                {
                    loNombreCuenta = Convert.ToString(dt.Rows[0]["NOMBRE"]);
                }
            }
            return loNombreCuenta;
        }
        /// <summary>
        /// Returns the CODIGO of the first BANCOS row linked to the account, or an empty string
        /// when there is none.
        /// </summary>
        private string ObtenerCodigoBanco(string codigoCtaContable)
        {
            string loCodigoCuenta = "";
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "BANCOS") + " WHERE CUENTA = " + DB.SQLString(codigoCtaContable), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                loCodigoCuenta = dt.Rows[0]["CODIGO"].ToString();
            }
            return loCodigoCuenta;
        }
        /// <summary>
        /// Stores each row's IBAN column in the bank data of the client or supplier, or in the bank
        /// record, that matches the account's type. A repeated account is written again only in
        /// update mode, and no incident is logged for the repeat.
        /// </summary>
        private void CrearCuentaIBAN()
        {
            ImportManager rmCodigoCta = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            ImportManager rmCtaIBAN = new ImportManager(this, codigoGuia, "CTAIBANB", "", "");
            if (rmCodigoCta.Empty())
            {
                return;
            }

            List<string> ctasguardadas = new List<string>();
            foreach (DataRow dr in dtCSV.Rows)
            {
                // These are reset again before each scan, so a match found on an earlier row
                // cannot carry over.
                bool existIban = false;
                bool itsOrden = false;
                int nposOrden = 0;
                rmCodigoCta.SetDataRow(dr);
                rmCtaIBAN.SetDataRow(dr);

                string codigoCta = rmCodigoCta.getValue("CODIGO", "");
                int fichero = Convert.ToInt32(dr["filafichero"]);
                string IBAN = string.Empty;
                if (!string.IsNullOrEmpty(codigoCta))
                {
                    // The IBAN is only applied when it holds the 14 characters split below and
                    // ValidarIBAN accepts it. A rejected IBAN is logged and its row is skipped.
                    IBAN = rmCtaIBAN.getValue(50010, "");
                    if (!string.IsNullOrEmpty(IBAN))
                    {
                        string datosIBAN = string.Empty;
                        if (IBAN.Length >= 14 && ValidarIBAN(IBAN, ref datosIBAN))
                        {
                            _oTipoCuenta = TipoCuentaContable(codigoCta);
                            switch (_oTipoCuenta)
                            {
                                case TipoCuenta.Clientes:
                                    bool loGuardarCliente = true;
                                    Cliente cuentaCliente = new Cliente(codigoCta);
                                    cuentaCliente._Load();
                                    if (cuentaCliente._Estado == Estados.SinRegistro)
                                    {
                                        cuentaCliente._Codigo = "";
                                    }
                                    if (ctasguardadas.Contains(codigoCta))
                                    {
                                        if (!lbActualizar)
                                        {
                                            loGuardarCliente = false;
                                        }
                                    }
                                    else
                                    {
                                        ctasguardadas.Add(codigoCta);
                                    }
                                    if (loGuardarCliente)
                                    {
                                        cuentaCliente._Codigo = codigoCta;
                                        // An existing bank entry is matched by comparing its
                                        // trimmed _CtaCuenta with the ten characters after
                                        // position 14. nposOrden then points at that entry in the
                                        // snapshot list; with no match, a new IBAN entry is
                                        // created.
                                        var bancoDatosLista = cuentaCliente._TRelDatosBancarios._Items.ToList();
                                        existIban = false;
                                        itsOrden = false;
                                        nposOrden = 0;
                                        foreach (var x in bancoDatosLista)
                                        {
                                            if (x._CtaCuenta.Trim() == IBAN.Substring(14, 10))
                                            {
                                                existIban = true;
                                                itsOrden = x._Orden;
                                                break;
                                            }
                                            nposOrden++;
                                        }

                                        Cliente.DatosBancarios.DatoBancario sBancosDatos = null;
                                        if (existIban)
                                        {
                                            sBancosDatos = bancoDatosLista[nposOrden];
                                        }
                                        else
                                        {
                                            sBancosDatos = cuentaCliente._TRelDatosBancarios._NewItem();
                                            sBancosDatos._TipoCta = "IBAN";
                                        }

                                        // The IBAN is split by position. Example
                                        // "ES0012345678061234567890" gives _Iban "ES00", _CtaBanco
                                        // "1234", _CtaSucur "5678", _DigCon "06" and _CtaCuenta
                                        // "1234567890"; _CuentaIban is everything after the first
                                        // four characters.
                                        sBancosDatos._Iban = IBAN.Substring(0, 4);
                                        sBancosDatos._CtaBanco = IBAN.Substring(4, 4);
                                        sBancosDatos._CtaSucur = IBAN.Substring(8, 4);
                                        sBancosDatos._DigCon = IBAN.Substring(12, 2);
                                        sBancosDatos._CtaCuenta = IBAN.Substring(14);
                                        sBancosDatos._CuentaIban = IBAN.Substring(4);
                                        // The entry becomes the preferred one when the list was
                                        // empty before this import, or when the matched entry
                                        // already was preferred. The non-short-circuit | gives the
                                        // same result as || here.
                                        sBancosDatos._Orden = bancoDatosLista.Count == 0 | itsOrden;
                                        // Only the bank-data relation's _Save is called here;
                                        // cuentaCliente._Save is not.
                                        cuentaCliente._TRelDatosBancarios._Save();
                                    }
                                    break;
                                case TipoCuenta.Proveedor:
                                    bool loGuardarProveedor = true;
                                    brinoria.docscompra.Proveedor cuentaProveedor = new brinoria.docscompra.Proveedor(codigoCta);
                                    cuentaProveedor._Load();
                                    if (cuentaProveedor._Estado == Estados.SinRegistro)
                                    {
                                        cuentaProveedor._Codigo = "";
                                    }
                                    if (ctasguardadas.Contains(codigoCta))
                                    {
                                        if (!lbActualizar)
                                        {
                                            loGuardarProveedor = false;
                                        }
                                    }
                                    else
                                    {
                                        ctasguardadas.Add(codigoCta);
                                    }
                                    if (loGuardarProveedor)
                                    {
                                        cuentaProveedor._Codigo = codigoCta;
                                        var bancoDatosLista = cuentaProveedor._TRelDatosBancarios._Items.ToList();
                                        existIban = false;
                                        itsOrden = false;
                                        nposOrden = 0;
                                        foreach (var x in bancoDatosLista)
                                        {
                                            if (x._CtaCuenta.Trim() == IBAN.Substring(14, 10))
                                            {
                                                existIban = true;
                                                itsOrden = x._Orden;
                                                break;
                                            }
                                            nposOrden++;
                                        }

                                        brinoria.docscompra.Proveedor.DatosBancarios.DatoBancario sBancosDatosProv = null;
                                        if (existIban)
                                        {
                                            sBancosDatosProv = bancoDatosLista[nposOrden];
                                        }
                                        else
                                        {
                                            sBancosDatosProv = cuentaProveedor._TRelDatosBancarios._NewItem();
                                            sBancosDatosProv._TipoCta = "IBAN";
                                        }
                                        sBancosDatosProv._Iban = IBAN.Substring(0, 4);
                                        sBancosDatosProv._CtaBanco = IBAN.Substring(4, 4);
                                        sBancosDatosProv._CtaSucur = IBAN.Substring(8, 4);
                                        sBancosDatosProv._DigCon = IBAN.Substring(12, 2);
                                        sBancosDatosProv._CtaCuenta = IBAN.Substring(14);
                                        sBancosDatosProv._CuentaIban = IBAN.Substring(4);
                                        sBancosDatosProv._Orden = bancoDatosLista.Count == 0 | itsOrden;
                                        cuentaProveedor._TRelDatosBancarios._Save();
                                    }
                                    break;
                                case TipoCuenta.Banco:
                                    bool loGuardarBanco = true;
                                    DataTable dt = new DataTable();
                                    // A bank-type account gets its IBAN on the linked BANCOS
                                    // record. When none exists, one is prepared with a generated
                                    // code and a fixed name, and it is saved only while
                                    // loGuardarBanco stays true.
                                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "BANCOS") + " WHERE CUENTA = " + DB.SQLString(codigoCta), ref dt);

                                    string loCuentaBancaria = string.Empty;
                                    if (dt != null && dt.Rows.Count > 0)
                                    {
                                        loCuentaBancaria = dt.Rows[0]["CODIGO"].ToString();
                                    }

                                    CuentaBancaria cuentaBanco = new CuentaBancaria(loCuentaBancaria);
                                    cuentaBanco._Load();
                                    if (ctasguardadas.Contains(codigoCta))
                                    {
                                        if (!lbActualizar)
                                        {
                                            loGuardarBanco = false;
                                        }
                                    }
                                    else
                                    {
                                        ctasguardadas.Add(codigoCta);
                                    }
                                    if (cuentaBanco._Estado == Estados.SinRegistro)
                                    {
                                        cuentaBanco._Codigo = "";
                                        cuentaBanco._Codigo = CrearCodigo(53, null, true, "", false, true, "", false, false);
                                        cuentaBanco._Nombre = "CUENTA BANCARIA IMPORTADA";
                                    }
                                    else if (loGuardarBanco == true)
                                    {
                                        cuentaBanco._Codigo = loCuentaBancaria;
                                    }

                                    if (loGuardarBanco)
                                    {
                                        // Bank records keep only the first four characters and the
                                        // rest. They do not get the separate bank, branch and
                                        // check-digit parts used for clients and suppliers.
                                        cuentaBanco._Iban = IBAN.Substring(0, 4);
                                        cuentaBanco._CuentaIban = IBAN.Substring(4);
                                        cuentaBanco._TipoCuenta = "IBAN";
                                        cuentaBanco._Save();
                                    }
                                    break;
                                default:
                                    incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "La cuenta IBAN de la cuenta contable no han sido traspasados a " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                                    RegistrarIncidencia(fichero, incidenc, 2);
                                    GestionIncidencias();
                                    break;
                            }
                        }
                        else
                        {
                            incidenc = MensajeIncidencia(fichero.ToString(), "", codigoCta, "La cuenta IBAN de la cuenta contable no han sido traspasados a " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                            RegistrarIncidencia(fichero, incidenc, 2);
                            GestionIncidencias();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies each account's AJUSTE and SINAJUSTE values into CUENAJ89. Rows without an account
        /// code or without an AJUSTE value are skipped. A missing row is inserted; an existing one
        /// is overwritten only in update mode. A repeated account is therefore inserted from its
        /// first row and, in update mode, rewritten by each later row.
        /// </summary>
        private void CtasAjuste()
        {
            ImportManager rmCuena = new ImportManager(this, codigoGuia, "CUENAJ89", "", "");
            ImportManager rmCuentaNa3 = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            if (rmCuena.Empty())
            {
                return;
            }
            foreach (DataRow dr in dtCSV.Rows)
            {
                rmCuentaNa3.SetDataRow(dr);
                rmCuena.SetDataRow(dr);
                string codigoCta = rmCuentaNa3.getValue("CODIGO", "");
                string AjUEuroGasto1 = rmCuena.getValue("AJUSTE", "");
                string AjusUEuroIngr1 = rmCuena.getValue("SINAJUSTE", "");
                if (!string.IsNullOrEmpty(codigoCta) && !string.IsNullOrEmpty(AjUEuroGasto1))
                {
                    DataTable dt = new DataTable();
                    DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "CUENAJ89") + "  WHERE CODIGO = " + DB.SQLString(codigoCta), ref dt);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        // SINAJUSTE may be empty; it is inserted as read, through DB.SQLString
                        // like the other values.
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "CUENAJ89") + "(CODIGO, AJUSTE, SINAJUSTE)Values (" + DB.SQLString(codigoCta) + "," + DB.SQLString(AjUEuroGasto1) + "," + DB.SQLString(AjusUEuroIngr1) + ")");
                    }
                    else
                    {

                        if (lbActualizar)
                        {

                            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CUENAJ89") + " Set CODIGO = " + DB.SQLString(codigoCta) + ", AJUSTE = " + DB.SQLString(AjUEuroGasto1) + ", SINAJUSTE = " + DB.SQLString(AjusUEuroIngr1) + " WHERE CODIGO = " + DB.SQLString(codigoCta));
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Follows the CtasAjuste pattern for MODIDFIS keyed on CUENTA, but only the account code
        /// is required. A row whose five values are all empty still inserts a record or, in update
        /// mode, blanks the existing one.
        /// </summary>
        private void CtasModidfis()
        {
            ImportManager rmModidfis = new ImportManager(this, codigoGuia, "MODIDFIS", "", "");
            ImportManager rmCuentaNa3 = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            if (rmModidfis.Empty())
            {
                return;
            }
            foreach (DataRow dr in dtCSV.Rows)
            {
                rmCuentaNa3.SetDataRow(dr);
                rmModidfis.SetDataRow(dr);
                string codigoCta = rmCuentaNa3.getValue("CODIGO", "");
                {
                    string A_NACIM = rmModidfis.getValue("A_NACIM", "");
                    string CONTRATO = rmModidfis.getValue("CONTRATO", "");
                    string ID_FISCAL = rmModidfis.getValue("ID_FISCAL", "");
                    string NIF_CON = rmModidfis.getValue("NIF_CON", "");
                    string SITU_FAM = rmModidfis.getValue("SITU_FAM", "");
                    if (!string.IsNullOrEmpty(codigoCta))
                    {
                        rmModidfis.SetDataRow(dr);
                        DataTable dt = new DataTable();
                        DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "MODIDFIS") + "  WHERE CUENTA = " + DB.SQLString(codigoCta).ToString().Trim(), ref dt);
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "MODIDFIS") + "(CUENTA, A_NACIM, CONTRATO, ID_FISCAL, NIF_CON, SITU_FAM)Values (" + DB.SQLString(codigoCta) + "," + DB.SQLString(A_NACIM) + "," + DB.SQLString(CONTRATO) + "," + DB.SQLString(ID_FISCAL) + "," + DB.SQLString(NIF_CON) + "," + DB.SQLString(SITU_FAM) + ")");
                        }
                        else
                        {

                            if (lbActualizar)
                            {

                                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "MODIDFIS") + " Set CUENTA = " + DB.SQLString(codigoCta) + ", A_NACIM = " + DB.SQLString(A_NACIM) + ", CONTRATO = " + DB.SQLString(CONTRATO) + ", ID_FISCAL = " + DB.SQLString(ID_FISCAL) + ", NIF_CON = " + DB.SQLString(NIF_CON) + ", SITU_FAM = " + DB.SQLString(SITU_FAM) + " WHERE CUENTA = " + DB.SQLString(codigoCta));
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each reported entry becomes one incident text with its number, its date in the global
        /// custom format and its description. The text goes only to GestionIncidencias, without a
        /// file row.
        /// </summary>
        private void MsjRevAsientos(DataTable dtRevAsientos)
        {
            foreach (DataRow Resultado in dtRevAsientos.Rows)
            {
                string NumAs = Resultado["ASIENTO"].ToString().Trim();
                string FeAs = Convert.ToDateTime(Resultado["FECHA"]).ToString(EW_GLOBAL._CustomFormatDate);
                string des = Resultado["DESCRIPCION"].ToString().Trim();

                incidenc = "Revisión de asientos: " + "Asiento " + NumAs + " de fecha " + FeAs + " con incidencia. " + des + Environment.NewLine;
                GestionIncidencias();

            }
        }
        /// <summary>
        /// Each reported issue becomes an incident text holding only its description.
        /// </summary>
        private void MsjRevDatosContables(DataTable dtRevDatosContables)
        {
            foreach (DataRow Resultado in dtRevDatosContables.Rows)
            {
                string des = Resultado["DESCRIPCION"].ToString().Trim();

                incidenc = "Revisión datos contables: " + des + Environment.NewLine;
                GestionIncidencias();

            }
        }

        #endregion
        #region Métodos
        /// <summary>
        /// For fields of table 55, the balance, IBAN, analytic and contact ids are renamed to a
        /// group name and raise the matching pass flag. Example: field 50009 goes to the base as
        /// "SALDOCTA" and sets lbSaldoCta. Any other field of that table gets a dtImportar column
        /// of its own name if none exists. Every field then continues to the base implementation.
        /// </summary>
        protected override DataTable PrepararDtImportar(int idTablaCampo, bool linfadi, int idCampo, string nombre)
        {
            if (idTablaCampo == 55)
            {
                if (idCampo == 50008 || idCampo == 50009 || idCampo == 50058)//Saldo cuenta
                {
                    nombre = "SALDOCTA";
                    lbSaldoCta = true;
                }
                else if (idCampo == 50010)//Crear IBAN
                {
                    nombre = "CTAIBAN";
                    lbCuentaIBAN = true;
                }
                else if (idCampo >= 50011 && idCampo <= 50016)//Crear analítica
                {
                    nombre = "PLANES";
                    lbPlanes = true;
                }
                else if (idCampo >= 50021 && idCampo <= 50027)//Datos de contacto
                {
                    nombre = "DATOCONTACT";
                    lbDatoContacto = true;
                }
                else if (!dtImportar.Columns.Contains(nombre))
                {
                    dtImportar.Columns.Add(nombre);
                }
            }
            return base.PrepararDtImportar(idTablaCampo, linfadi, idCampo, nombre);
        }
        /// <summary>
        /// Keeps the adjustment and MODIDFIS passes off until RegistroTablaRelacionada sees a field
        /// from their related tables. The other pass flags are reset in PrepararDtColumns.
        /// </summary>
        protected override void InicializarVariables(DataTable dtPlinter_D)
        {
            lbAjuste = false;
            lbModidfis = false;
        }
        protected override void AsignarValoresVariables() { }
        /// <summary>
        /// Reports whether a field belongs to one of the four groups this class handles itself.
        /// Because &amp;&amp; binds tighter than ||, the AsientoSaldos rule alone qualifies a
        /// field, while ids 50008 and 50058 qualify only when _Juntar is not empty. Contact data
        /// qualifies by rule or by ids 50021 and 50027, analytics by rule or by 50011 to 50013, and
        /// IBAN by rule or by 50010.
        /// </summary>
        protected override bool ConsultarCampoRegistroD(RegistroPlinter_D registroD)
        {
            bool rlok = false;
            // SALDOS
            if (registroD.datosCampo._Reglas == "AsientoSaldos" || (registroD._Idcampo == 50008 || registroD._Idcampo == 50008 || registroD._Idcampo == 50058) && !string.IsNullOrEmpty(registroD.datosCampo._Juntar))
            {
                rlok = true;
            }
            // DATOS DE CONTACTO
            if (registroD.datosCampo._Reglas == "DatoContactoCuentas" || registroD._Idcampo == 50021 || registroD._Idcampo == 50027)
            {
                rlok = true;
            }
            // ANALITICAS
            if (registroD.datosCampo._Reglas == "CrearAnalitica" || registroD._Idcampo == 50011 || registroD._Idcampo == 50012 || registroD._Idcampo == 50013)
            {
                rlok = true;
            }
            // CUENTA IBAN
            if (registroD.datosCampo._Reglas == "CrearCuentaIBAN" || registroD._Idcampo == 50010)
            {
                rlok = true;
            }
            return rlok;
        }
        /// <summary>
        /// A code counts as present when it is among the existing accounts in dtAuxCuentas, which
        /// also sets the base flag lbExiste_S50. It also counts when it appears in the CODIGO
        /// column of dtImportar. Stored values are trimmed before the comparison; codigo is
        /// compared as given.
        /// </summary>
        protected override bool ComprobarExiste(string codigo)
        {
            bool lbcodigo = false;
            var valoresCoinciden = (from dr in dtAuxCuentas.AsEnumerable() select dr.Field<string>("CODIGO").Trim()).ToList();
            if (!valoresCoinciden.Contains(codigo))
            {
                var valoresCSV1 = (from dr in dtImportar.AsEnumerable() where !string.IsNullOrEmpty(dr.Field<string>("CODIGO")) select dr.Field<string>("CODIGO").Trim()).ToList();
                if (valoresCSV1.Contains(codigo))
                {
                    lbcodigo = true;
                }
            }
            else
            {
                lbcodigo = true;
                lbExiste_S50 = true;
            }
            return lbcodigo;
        }
        /// <summary>
        /// Returns the caller's flag unchanged, so this import adds no handling of its own for
        /// duplicates in the file.
        /// </summary>
        protected override bool MsjIncidenciaDuplicadoCSV(string codigoTipoImport, ref bool lbincid)
        {
            return lbincid;
        }
        /// <summary>
        /// Always returns false and leaves the ref arguments untouched.
        /// </summary>
        protected override bool VerPropiedades(string codigoTipoImport, ref bool lbincid, ref int fila, ref List<int> filaexite, ref int registroCSV, ref int pos)
        {
            return false;
        }
        /// <summary>
        /// Fields from related tables only raise pass flags: 64 enables IBAN; 42, 1553 and 1554
        /// enable analytics; 214 enables adjustments; and 222 enables MODIDFIS. For every table,
        /// the row counter is advanced by one and ltablaImportar is cleared.
        /// </summary>
        protected override void RegistroTablaRelacionada(RegistroPlinter_D registroD, ref int fila, ref string codImportar, ref string valorColumnaCSV, ref bool ltablaImportar, ref int colDt)
        {
            switch (registroD._Idtabla)
            {
                case 64:
                    lbCuentaIBAN = true;
                    break;
                case 42:
                case 1553:
                case 1554:
                    lbPlanes = true;
                    break;
                case 214:
                    lbAjuste = true;
                    break;
                case 222:
                    lbModidfis = true;
                    break;
            }
            fila++;
            ltablaImportar = false;
        }
        /// <summary>
        /// Hands the base the preloaded lookup for the table name. The "CONCILIA" key maps to the
        /// table loaded from CLASCONCIL. Unknown names leave dtMomen as passed, and the base
        /// decides what is returned.
        /// </summary>
        protected override DataTable ValoresDtAux(string nombreTabla, ref DataTable dtMomen)
        {
            switch (nombreTabla)
            {
                case "CUENTAS":
                    dtMomen = dtAuxCuentas;
                    break;
                case "CLIENTES":
                    dtMomen = dtAuxClientes;
                    break;
                case "PROVEED":
                    dtMomen = dtAuxProveed;
                    break;
                case "NIVEL3":
                    dtMomen = dtAuxNivel3;
                    break;
                case "CONCILIA":
                    dtMomen = dtAuxConcil;
                    break;
                case "BANCOS":
                    dtMomen = dtAuxBancos;
                    break;
            }
            return base.ValoresDtAux(nombreTabla, ref dtMomen);
        }
        /// <summary>
        /// Adds three label texts on every call. Dictionary.Add throws ArgumentException if any of
        /// these keys is already present, so the caller must pass a dictionary without them. The
        /// result is the code length for the given maintenance id: the analytic code length for 42,
        /// 2 for 1553 and 1539, and 0 otherwise.
        /// </summary>
        protected override int AsignoTextosLongitud(Dictionary<int, string> textos, int idMante)
        {
            int lnLongi = 0;
            textos.Add(42, "Código de nivel analítico");
            textos.Add(1553, "Código de plan analítico");
            textos.Add(1539, "Conciliación");
            switch (idMante)
            {
                case 42:
                    lnLongi = _nLongSecundaria;
                    break;
                case 1553:
                    lnLongi = 2;
                    break;
                case 1539:
                    lnLongi = 2;
                    break;
            }
            return lnLongi;
        }
        /// <summary>
        /// The four rule names run whole-file passes and return an empty string. Any other rule,
        /// such as CodigoPostal or the code-generation rules CrearAnalitica uses, goes to the base
        /// with every argument as received.
        /// </summary>
        protected override string ValidarRegla(string regla, int idTabla = 0, List<string> valorespreexistentes = null, string codigo = "", string valor = "", DataTable dtImportar = null, string nombreNegocio = "", bool nombreValDef = false, string valor2 = "", string valor3 = "", int fila = 0)
        {
            string valoresTabla = string.Empty;
            switch (regla.Trim())
            {
                case "CrearAnalitica":
                    CrearAnalitica();
                    break;
                case "CrearCuentaIBAN":
                    CrearCuentaIBAN();
                    break;
                case "DatoContactoCuentas":
                    DatoContactoCuentas();
                    break;
                case "AsientoSaldos":
                    AsientoSaldos();
                    break;
                default:
                    valoresTabla = base.ValidarRegla(regla, idTabla, valorespreexistentes, codigo, valor, dtImportar, nombreNegocio, nombreValDef, valor2, valor3, fila);
                    break;
            }
            return valoresTabla;
        }
        /// <summary>
        /// Null-or-empty tests used by the analytic checks. A string of spaces counts as not empty.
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
            return valor == 0.0M;
        }
        /// <summary>
        /// For each CSV row, reads the account and up to two plans, each with a plan code and name
        /// plus level-1 and level-2 codes and names. Rows with incomplete or clashing analytic data
        /// are skipped, some with an incident. Accepted rows write PLANS, SECUNDAR, PLAN_D and
        /// OTRAS rows and append a dtAnalitica row tagged with the row index. numeroLinea also
        /// indexes dtCSVLines, so both tables must keep the same order.
        /// </summary>
        private void CrearAnalitica()
        {
            #region CreacionVariables
            enTransaccion.Clear();
            ImportManager rmCuenta = new ImportManager(this, codigoGuia, "CUENTAS", "", "");
            ImportManager rmPlan = new ImportManager(this, codigoGuia, "PLANS", "", "");
            ImportManager rmSecundar = new ImportManager(this, codigoGuia, "SECUNDAR", "", "");
            ImportManager rmOten1993 = new ImportManager(this, codigoGuia, "OTRASIEN", "", "");
            List<string> codigosOtros = null;
            List<string> codigos = null;
            List<string> codigosCreados = new List<string>();
            List<string> codigosOtrosCreados = new List<string>();
            // Known level codes and names, seeded from SECUNDAR and extended as rows are accepted.
            // A code or name already used at one level is refused at the other level, including in
            // later rows.
            List<string> codigosP1 = ObtenerCodigosNivel(1);
            List<string> codigosP2 = ObtenerCodigosNivel(2);
            List<string> nombresP1 = ObtenerNombresNivel(1);
            List<string> nombresP2 = ObtenerNombresNivel(2);
            Dictionary<string, string> nombresCodigosP1 = new Dictionary<string, string>();
            Dictionary<string, string> nombresCodigosP2 = new Dictionary<string, string>();
            DataTable cuentasPlanes = null;
            int numeroLinea = -1;
            #endregion
            foreach (DataRow dr in dtCSV.Rows)
            {
                numeroLinea++;
                // Read again for every row, so OTRAS rows inserted for earlier rows count in the
                // duplicate checks.
                cuentasPlanes = ObtenerCuentasPlanes();
                int fichero = Convert.ToInt32(dr["filafichero"]);
                bool nivelPlan1OplanInformado = true;
                bool nivelPlan2OplanInformado = true;
                rmCuenta.SetDataRow(dr);
                rmPlan.SetDataRow(dr);
                rmSecundar.SetDataRow(dr);
                rmOten1993.SetDataRow(dr);
                String codigoCuenta = rmCuenta.getValue("CODIGO", "");
                String nombreCuenta = rmCuenta.getValue("NOMBRE", "");
                string codigoCif = rmCuenta.getValue("CIF", "");
                decimal saldoCuenta = rmCuenta.getValue(50009, decimal.Zero);
                string codigoPlan1 = rmPlan.getValue("CODIGO", 50011, "");
                // Missing names fall back to the default labels given here. The default level
                // label is exempt from the name-clash check, and first-plan labels containing
                // "IMPORTADO" are kept out of the name lists.
                string nombrePlan1 = rmPlan.getValue("NOMBRE", 50011, "PLAN ANALÍTICO IMPORTADO");
                string codigoPlan1Nivel1 = rmSecundar.getValue("CODIGO", 50012, "");
                string nombrePlan1Nivel1 = rmSecundar.getValue("NOMBRE", 50012, "NIVEL ANALÍTICO IMPORTADO");
                string codigoPlan1Nivel2 = rmSecundar.getValue("CODIGO", 50013, "");
                string nombrePlan1Nivel2 = rmSecundar.getValue("NOMBRE", 50013, "NIVEL ANALÍTICO IMPORTADO");

                string codigoPlan2 = rmPlan.getValue("CODIGO", 50014, "");
                string nombrePlan2 = rmPlan.getValue("NOMBRE", 50014, "PLAN ANALÍTICO IMPORTADO");
                string codigoPlan2Nivel1 = rmSecundar.getValue("CODIGO", 50015, "");
                string nombrePlan2Nivel1 = rmSecundar.getValue("NOMBRE", 50015, "NIVEL ANALÍTICO IMPORTADO");
                string codigoPlan2Nivel2 = rmSecundar.getValue("CODIGO", 50016, "");
                string nombrePlan2Nivel2 = rmSecundar.getValue("NOMBRE", 50016, "NIVEL ANALÍTICO IMPORTADO");

                // The first plan must have a code, and the plan must either exist already or fit
                // under the plan limit; otherwise the row is skipped.
                if (!ComprobarPlanesExistentes(codigoPlan1, codigoCuenta, fichero))
                {
                    continue;
                }
                // A first plan with no level-1 and no level-2 code is skipped without an incident,
                // whatever its name.
                if (NoVacio(codigoPlan1) && Vacio(nombrePlan1) && Vacio(codigoPlan1Nivel1) && Vacio(codigoPlan1Nivel2))
                {
                    continue;
                }
                if (Vacio(codigoPlan1) && NoVacio(nombrePlan1) && Vacio(codigoPlan1Nivel1) && Vacio(codigoPlan1Nivel2))
                {
                    continue;
                }
                if (NoVacio(codigoPlan1) && Vacio(codigoPlan1Nivel1) && Vacio(codigoPlan1Nivel2))
                {
                    continue;
                }
                if (Vacio(codigoPlan1) && Vacio(codigoPlan1Nivel1) && Vacio(codigoPlan1Nivel2))
                {
                    continue;
                }
                // Incomplete data logs an incident and passes the raw file line at the same index
                // to WriteCSVOut.
                if (!PasaTesteoDeDatos(codigoCuenta, codigoPlan1, nombrePlan1, codigoPlan1Nivel1, codigoPlan1Nivel2))
                {
                    incidenc = MensajeIncidencia(fichero.ToString(), fichero.ToString(), codigoCuenta, "No se puede añadir la analítica de la cuenta contable por falta de datos. No existe código de plan analitico o código nivel analítico");
                    RegistrarIncidencia(fichero, incidenc, 2);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[numeroLinea]["LINE"].ToString());
                    continue;
                }
                // Two plans with the same code are refused. The comparison runs before either code
                // is padded.
                if (NoVacio(codigoPlan1) && NoVacio(codigoPlan2) && codigoPlan1 == codigoPlan2)
                {
                    incidenc = MensajeIncidencia(fichero.ToString(), fichero.ToString(), codigoCuenta, "No se puede añadir la analítica por tener una misma cuenta registros con los mismos nivel 1 y nivel 2");
                    RegistrarIncidencia(fichero, incidenc, 2);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[numeroLinea]["LINE"].ToString());
                    continue;
                }

                // Level 2 counts as given only when level 1 is given too. Level-1 "10" with
                // level-2 "" sets only the first flag, and level-1 "" clears both.
                nivelPlan1OplanInformado = NoVacio(codigoPlan1Nivel1); //El primer nivel tiene valor? 
                nivelPlan2OplanInformado = nivelPlan1OplanInformado && NoVacio(codigoPlan1Nivel2); //El primer nivel tienen valor?

                // The plan code is padded to two digits, so "3" becomes "03" and longer codes are
                // unchanged. First-plan level codes are not padded.
                if (NoVacio(codigoPlan1))
                {
                    codigoPlan1 = codigoPlan1.PadLeft(2, '0');
                }

                // A level code already known at the opposite level, for either plan, skips the row
                // without an incident.
                if (!ExisteCodigoEnSuContrario(codigoPlan1Nivel1, codigoPlan1Nivel2, codigosP1, codigosP2))
                {
                    continue;
                }
                if (!ExisteCodigoEnSuContrario(codigoPlan2Nivel1, codigoPlan2Nivel2, codigosP1, codigosP2))
                {
                    continue;
                }
                if (!ExisteNombreEnSuContrario(nombrePlan1Nivel1, nombrePlan1Nivel2, nombresP1, nombresP2))
                {
                    continue;
                }
                // Outside update mode, an account already linked in OTRAS to exactly this plan and
                // level combination is skipped.
                if(cuentasPlanes.AsEnumerable().Where(row => 
                Convert.ToString(row["codigo"]).Trim() == codigoCuenta 
                && Convert.ToString(row["plancont"]).Trim() == codigoPlan1 
                && Convert.ToString(row["secundaria"]).Trim() == codigoPlan1Nivel1 
                && Convert.ToString(row["secnivel2"]).Trim() == codigoPlan1Nivel2).Count() > 0
                && ImportacionBase.lbActualizar == false)
                {
                    continue;
                }
                // validar codigos duplicados primer nivel 1

                if (nivelPlan1OplanInformado && Vacio(codigoPlan1Nivel1))
                {
                    if (!Vacio(nombrePlan1Nivel1) && nombresCodigosP1.ContainsValue(nombrePlan1Nivel1))
                    {
                        codigoPlan1Nivel1 = nombresCodigosP1.FirstOrDefault(x => x.Value == nombrePlan1Nivel1).Key;
                    }
                    if (Vacio(codigoPlan1Nivel1))
                    {
                        codigos = (from dr1 in dtValoresExistentes.AsEnumerable()
                                   where Convert.ToInt32(dr1["idcampo"]) == 2731
                                   select dr1.Field<string>("CODIGO").Trim()).ToList().Union(codigosOtrosCreados).ToList();
                        codigoPlan1Nivel1 = ValidarRegla(rmSecundar.Regla("CODIGO"), rmSecundar.ID, codigos);
                        codigosOtrosCreados.Add(codigoPlan1Nivel1);
                    }
                }
                // validar codigos duplicados primer nivel 2
                if (nivelPlan2OplanInformado && Vacio(codigoPlan1Nivel2))
                {
                    if (!Vacio(nombrePlan1Nivel2) && nombresCodigosP2.ContainsValue(nombrePlan1Nivel2))
                    {
                        codigoPlan1Nivel2 = nombresCodigosP1.FirstOrDefault(x => x.Value == nombrePlan1Nivel2).Key;
                    }

                    if (Vacio(codigoPlan1Nivel2))
                    {

                        codigos = (from dr1 in dtValoresExistentes.AsEnumerable()
                                   where Convert.ToInt32(dr1["idcampo"]) == 2731
                                   select dr1.Field<string>("CODIGO").Trim()).ToList().Union(codigosOtrosCreados).ToList();
                        codigoPlan1Nivel2 = ValidarRegla(rmSecundar.Regla("CODIGO"), rmSecundar.ID, codigos);
                        codigosOtrosCreados.Add(codigoPlan1Nivel2);
                    }
                }
                // The same code at both levels is refused with an incident.
                if (nivelPlan1OplanInformado && nivelPlan2OplanInformado && codigoPlan1Nivel1 == codigoPlan1Nivel2)
                {
                    incidenc = MensajeIncidencia(fichero.ToString(), fichero.ToString(), codigoCuenta, "No se puede añadir la analítica por tener una misma cuenta registros con los mismos nivel 1 y nivel 2");
                    RegistrarIncidencia(fichero, incidenc, 2);
                    GestionIncidencias();
                    WriteCSVOut(dtCSVLines.Rows[numeroLinea]["LINE"].ToString());
                    continue;
                }


                // Records the accepted codes and names so later rows are checked against them.
                // Names and codes containing "IMPORTADO" are not recorded.
                if (!codigosP1.Contains(codigoPlan1Nivel1))
                {
                    codigosP1.Add(codigoPlan1Nivel1);
                }
                if (!codigosP2.Contains(codigoPlan1Nivel2))
                {
                    codigosP2.Add(codigoPlan1Nivel2);
                }
                if (!nombresP1.Contains(nombrePlan1Nivel1) && !nombrePlan1Nivel1.ToUpper().Contains("IMPORTADO"))
                {
                    nombresP1.Add(nombrePlan1Nivel1);
                }
                if (!nombresP2.Contains(nombrePlan1Nivel2) && !nombrePlan1Nivel2.ToUpper().Contains("IMPORTADO"))
                {
                    nombresP2.Add(nombrePlan1Nivel2);
                }
                if (!nombresCodigosP1.ContainsKey(codigoPlan1Nivel1) && !codigoPlan1Nivel1.ToUpper().Contains("IMPORTADO"))
                {
                    nombresCodigosP1.Add(codigoPlan1Nivel1, nombrePlan1Nivel1);
                }
                if (!nombresCodigosP2.ContainsKey(codigoPlan1Nivel2) && !codigoPlan1Nivel2.ToUpper().Contains("IMPORTADO"))
                {
                    nombresCodigosP2.Add(codigoPlan1Nivel2, nombrePlan1Nivel2);
                }

                // The account is loaded so it can be saved once its plans are written. A missing
                // account is prepared as a new record with a blank code.
                Cuenta cuenta = new Cuenta();
                cuenta._Codigo = codigoCuenta;
                cuenta._Load();
                if (cuenta._Estado == Estados.SinRegistro)
                {
                    cuenta._Codigo = "";
                    cuenta._Estado = Estados.EntrandoNuevo;
                }
                else
                {
                    cuenta._Codigo = codigoCuenta;
                }
                // The write order is the plan, its level records, the PLAN_D combination and then
                // the OTRAS link for the account. Last comes the dtAnalitica row that
                // AsientoSaldos reads for this line index.
                Plans(codigoPlan1, nombrePlan1);
                if (nivelPlan1OplanInformado)
                {
                    Secundar(codigoPlan1Nivel1, nombrePlan1Nivel1, 1);
                }
                if (nivelPlan2OplanInformado)
                {
                    Secundar(codigoPlan1Nivel2, nombrePlan1Nivel2, 2);
                }
                Plan_D(codigoCuenta, codigoPlan1, codigoPlan1Nivel1, codigoPlan1Nivel2);
                Otras(codigoCuenta, codigoPlan1, codigoPlan1Nivel1, codigoPlan1Nivel2);
                var rowPlan = dtAnalitica.NewRow();
                rowPlan["codigoplan"] = codigoPlan1;
                rowPlan["nombreplan"] = nombrePlan1;
                rowPlan["codigoplannivel1"] = codigoPlan1Nivel1;
                rowPlan["nombreplannivel1"] = nombrePlan1Nivel1;
                rowPlan["codigoplannivel2"] = codigoPlan1Nivel2;
                rowPlan["nombreplannivel2"] = nombrePlan1Nivel2;
                rowPlan["linea"] = numeroLinea;
                dtAnalitica.Rows.Add(rowPlan);


                // Re-read so the OTRAS row just written for the first plan is seen by the second
                // plan's duplicate check.
                cuentasPlanes = ObtenerCuentasPlanes();
                // With no second plan, or one that fails the data test, the account is saved and
                // the row ends here.
                if ((codigoPlan2 == "" && codigoPlan2Nivel1 == "" && codigoPlan2Nivel2 == "") || !PasaTesteoDeDatos(codigoCuenta, codigoPlan2, nombrePlan2, codigoPlan2Nivel1, codigoPlan2Nivel2))
                {
                    cuenta._Save();
                    if (codigoPlan1 == "" && codigoPlan1Nivel1 == "" && codigoPlan1Nivel2 == "")
                    {
                        incidenc = MensajeIncidencia(fichero.ToString(), fichero.ToString(), codigoCuenta, "No se puede añadir la analítica de la cuenta contable por falta de datos. No existe código de plan analitico o código nivel analítico");
                        RegistrarIncidencia(fichero, incidenc, 2);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[numeroLinea]["LINE"].ToString());
                        continue;
                    }
                    continue;
                }
                // A new second plan code that would exceed the plan limit ends the row after the
                // account is saved.
                if (!string.IsNullOrEmpty(codigoPlan2) && !ComprobarPlanesExistentes(codigoPlan2, codigoCuenta, fichero))
                {
                    cuenta._Save();
                    continue;
                }

                nivelPlan1OplanInformado = NoVacio(codigoPlan2Nivel1);
                nivelPlan2OplanInformado = nivelPlan1OplanInformado && NoVacio(codigoPlan2Nivel2);

                if (NoVacio(codigoPlan2))
                {
                    codigoPlan2 = codigoPlan2.PadLeft(2, '0');
                }
                if (NoVacio(codigoPlan2Nivel1))
                {
                    // Second-plan level codes are padded to the analytic code length. With a
                    // length of 4, "7" becomes "0007".
                    codigoPlan2Nivel1 = codigoPlan2Nivel1.PadLeft(_nLongSecundaria, '0');
                }

                if (nivelPlan2OplanInformado && NoVacio(codigoPlan2Nivel2))
                {
                    codigoPlan2Nivel2 = codigoPlan2Nivel2.PadLeft(_nLongSecundaria, '0');
                }

                if (!ExisteNombreEnSuContrario(nombrePlan2Nivel1, nombrePlan2Nivel2, nombresP1, nombresP2))
                {
                    cuenta._Save();
                    continue;
                }
                if (cuentasPlanes.AsEnumerable().Where(row =>
                Convert.ToString(row["codigo"]).Trim() == codigoCuenta
                && Convert.ToString(row["plancont"]).Trim() == codigoPlan2
                && Convert.ToString(row["secundaria"]).Trim() == codigoPlan2Nivel1
                && Convert.ToString(row["secnivel2"]).Trim() == codigoPlan2Nivel2).Count() > 0
                && ImportacionBase.lbActualizar == false)
                {
                    cuenta._Save();
                    continue;
                }
                if (NoVacio(codigoPlan2) && Vacio(nombrePlan2) && Vacio(codigoPlan2Nivel1) && Vacio(codigoPlan2Nivel2))
                {
                    cuenta._Save();
                    continue;
                }
                if (Vacio(codigoPlan2) && NoVacio(nombrePlan2) && Vacio(codigoPlan2Nivel1) && Vacio(codigoPlan2Nivel2))
                {
                    cuenta._Save();
                    continue;
                }
                if (NoVacio(codigoPlan2) && Vacio(codigoPlan2Nivel1) && Vacio(codigoPlan2Nivel2))
                {
                    cuenta._Save();
                    continue;
                }
                if (Vacio(codigoPlan2) && Vacio(codigoPlan2Nivel1) && Vacio(codigoPlan2Nivel2))
                {
                    cuenta._Save();
                    continue;
                }
                // When the second plan has both level codes but no plan code, a code is generated
                // by the plan's CODIGO rule. The generated code avoids existing values tagged 2720
                // and codes already generated in this run.
                if (nivelPlan2OplanInformado && Vacio(codigoPlan2))
                {
                    codigos = (from dr1 in dtValoresExistentes.AsEnumerable()
                               where Convert.ToInt32(dr1["idcampo"]) == 2720
                               select dr1.Field<string>("CODIGO").Trim()).ToList().Union(codigosCreados).Union(codigosCreados).ToList();
                    codigoPlan2 = ValidarRegla(rmPlan.Regla("CODIGO"), rmPlan.ID, codigos);
                    codigosCreados.Add(codigoPlan2);
                }
                if (nivelPlan1OplanInformado && Vacio(codigoPlan2Nivel1))
                {
                    if (!Vacio(nombrePlan2Nivel1) && nombresCodigosP1.ContainsValue(nombrePlan2Nivel1))
                    {
                        codigoPlan2Nivel1 = nombresCodigosP1.FirstOrDefault(x => x.Value == nombrePlan2Nivel1).Key;
                    }
                    if (Vacio(codigoPlan2Nivel1))
                    {
                        codigos = (from dr1 in dtValoresExistentes.AsEnumerable()
                                   where Convert.ToInt32(dr1["idcampo"]) == 2731
                                   select dr1.Field<string>("CODIGO").Trim()).ToList().Union(codigosOtrosCreados).ToList();
                        codigoPlan2Nivel1 = ValidarRegla(rmSecundar.Regla("CODIGO"), rmSecundar.ID, codigos);
                        codigosOtrosCreados.Add(codigoPlan2Nivel1);
                    }
                }
                if (nivelPlan2OplanInformado && Vacio(codigoPlan2Nivel2))
                {
                    if (!Vacio(nombrePlan2Nivel2) && nombresCodigosP2.ContainsValue(nombrePlan2Nivel2))
                    {
                        codigoPlan2Nivel2 = nombresCodigosP2.FirstOrDefault(x => x.Value == nombrePlan2Nivel2).Key;
                    }
                    if (Vacio(codigoPlan2Nivel2))
                    {
                        codigos = (from dr1 in dtValoresExistentes.AsEnumerable()
                                   where Convert.ToInt32(dr1["idcampo"]) == 2731
                                   select dr1.Field<string>("CODIGO").Trim()).ToList().Union(codigosOtrosCreados).ToList();
                        codigoPlan2Nivel2 = ValidarRegla(rmSecundar.Regla("CODIGO"), rmSecundar.ID, codigos);
                        codigosOtrosCreados.Add(codigoPlan2Nivel2);
                    }
                }

                // The second plan's codes and names join the known lists, including default
                // labels, which the first plan's step keeps out.
                if (nivelPlan1OplanInformado)
                {
                    if (!nombresCodigosP1.ContainsKey(codigoPlan2Nivel1))
                    {
                        nombresCodigosP1.Add(codigoPlan2Nivel1, nombrePlan2Nivel1);
                    }
                    if (!codigosP1.Contains(codigoPlan2Nivel1))
                    {
                        codigosP1.Add(codigoPlan2Nivel1);
                    }
                    if (!nombresP1.Contains(nombrePlan2Nivel1))
                    {
                        nombresP1.Add(nombrePlan2Nivel1);
                    }
                }
                if (nivelPlan2OplanInformado)
                {
                    if (!nombresCodigosP2.ContainsKey(codigoPlan2Nivel2))
                    {
                        nombresCodigosP2.Add(codigoPlan2Nivel2, nombrePlan2Nivel2);
                    }
                    if (!codigosP2.Contains(codigoPlan2Nivel2))
                    {
                        codigosP2.Add(codigoPlan2Nivel2);
                    }
                    if (!nombresP2.Contains(nombrePlan2Nivel2))
                    {
                        nombresP2.Add(nombrePlan2Nivel2);
                    }
                }
                // llamar metodo de asignacion de nivel
                Plans(codigoPlan2, nombrePlan2);
                if (nivelPlan1OplanInformado)
                {
                    Secundar(codigoPlan2Nivel1, nombrePlan2Nivel1, 1);
                }
                if (nivelPlan2OplanInformado)
                {
                    Secundar(codigoPlan2Nivel2, nombrePlan2Nivel2, 2);
                }
                // The second plan is written in the same order as the first. The account is then
                // saved once, and a second dtAnalitica row is appended with the same line index.
                Plan_D(codigoCuenta, codigoPlan2, codigoPlan2Nivel1, codigoPlan2Nivel2);
                Otras(codigoCuenta, codigoPlan2, codigoPlan2Nivel1, codigoPlan2Nivel2);
                cuenta._Save();
                var rowPlan1 = dtAnalitica.NewRow();
                rowPlan1["codigoplan"] = codigoPlan2;
                rowPlan1["nombreplan"] = nombrePlan2;
                rowPlan1["codigoplannivel1"] = codigoPlan2Nivel1;
                rowPlan1["nombreplannivel1"] = nombrePlan2Nivel1;
                rowPlan1["codigoplannivel2"] = codigoPlan2Nivel2;
                rowPlan1["nombreplannivel2"] = nombrePlan2Nivel2;
                rowPlan1["linea"] = numeroLinea;
                dtAnalitica.Rows.Add(rowPlan1);
            }
        }
        /// <summary>
        /// Returns false when a level-1 name is already known as a level-2 name, or the other way
        /// round; the default label is exempt. Example: if "VENTAS" is a known level-2 name, a row
        /// that uses "VENTAS" at level 1 fails.
        /// </summary>
        private bool ExisteNombreEnSuContrario(string nombrePlanNivel1, string nombrePlanNivel2, List<string> nombresNivel1, List<string> nombresNivel2)
        {
            bool existeEnSuContrario = true;
            if (NoVacio(nombrePlanNivel1) && nombresNivel2.Contains(nombrePlanNivel1) && nombrePlanNivel1 != "NIVEL ANALÍTICO IMPORTADO")
            {
                existeEnSuContrario = false;
            }
            if (NoVacio(nombrePlanNivel2) && nombresNivel1.Contains(nombrePlanNivel2) && nombrePlanNivel2 != "NIVEL ANALÍTICO IMPORTADO")
            {
                existeEnSuContrario = false;
            }
            return existeEnSuContrario;
        }
        /// <summary>
        /// Blank codes fail at once, and existing plans pass. A new plan is refused, with an
        /// incident, only when PLANS already holds exactly the limit: two when the level-2 column
        /// is visible and one otherwise. Example: with a limit of 2 and plans "01" and "02" stored,
        /// a new "03" is refused.
        /// </summary>
        private bool ComprobarPlanesExistentes(string codigoPlan, string codigoCuenta, int nFilaFichero)
        {
            DataTable dt = new DataTable();
            if (string.IsNullOrEmpty(codigoPlan.Trim()))
            {
                return false;
            }
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "PLANS") + " WHERE CODIGO = " + DB.SQLString(codigoPlan), ref dt);
            if (dt.Rows.Count == 0)
            {
                int cont = _lColNivel2Visible == true ? 2 : 1;
                DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "PLANS"), ref dt);
                if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0 && Convert.ToInt32(dt.Rows[0]["total"]) == cont)
                {
                    incidenc = MensajeIncidencia(nFilaFichero.ToString(), "", codigoCuenta, "El plan analítico de la cuenta contable no han sido traspasados a " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " por superar el número de planes permitidos en la aplicación.");
                    RegistrarIncidencia(nFilaFichero, incidenc, 2);
                    GestionIncidencias();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Code counterpart of ExisteNombreEnSuContrario: returns false when a level-1 code is a
        /// known level-2 code, or the other way round. Empty codes never clash.
        /// </summary>
        private bool ExisteCodigoEnSuContrario(string codigoPlanNivel1, string codigoPlanNivel2, List<string> codigosNivel1, List<string> codigosNivel2)
        {
            bool existeEnSuContrario = true;
            if (NoVacio(codigoPlanNivel1) && codigosNivel2.Contains(codigoPlanNivel1))
            {
                existeEnSuContrario = false;
            }
            if (NoVacio(codigoPlanNivel2) && codigosNivel1.Contains(codigoPlanNivel2))
            {
                existeEnSuContrario = false;
            }
            return existeEnSuContrario;
        }
        /// <summary>
        /// Taken together, the data passes when a level-1 code is present, or when both a plan code
        /// and a level-2 code are present. The plan name never changes the result. Example: plan
        /// "01", level 1 "", level 2 "20" passes; plan "", level 1 "", level 2 "20" fails.
        /// </summary>
        private bool PasaTesteoDeDatos(string codigoCuenta, string codigoPlan, string nombrePlan, string codigoPlanNivel1, string codigoPlanNivel2)
        {
            bool pasatesteo = true;
            if (Vacio(codigoPlan) && Vacio(nombrePlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                pasatesteo = false;
            }
            if (Vacio(codigoPlan) && NoVacio(nombrePlan) && Vacio(codigoPlanNivel1) && NoVacio(codigoPlanNivel2))
            {
                pasatesteo = false;
            }
            if (Vacio(codigoPlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                pasatesteo = false;
            }
            if (NoVacio(codigoPlan) && Vacio(codigoPlanNivel1) && Vacio(codigoPlanNivel2))
            {
                pasatesteo = false;
            }
            if (Vacio(codigoPlan) && Vacio(codigoPlanNivel1) && NoVacio(codigoPlanNivel2))
            {
                pasatesteo = false;
            }
            return pasatesteo;
        }
        /// <summary>
        /// Links the account to a plan and its levels in OTRAS. Outside update mode, an account
        /// that already had OTRAS rows before this run is left alone. An account without rows gets
        /// its first row and joins enTransaccion, so its second plan can still be added. In update
        /// mode, or for accounts in enTransaccion, a row is inserted only if that exact combination
        /// is missing.
        /// </summary>
        private void Otras(string codigoCuenta, string codigoP1, string codigoP1N1, string codigoP1N2)
        {
            DataTable dt = new DataTable();
            bool existeLinea = false;
            var addInFirts = !lbActualizar;
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE CODIGO = " + DB.SQLString(codigoCuenta), ref dt);
            if (dt.Rows.Count > 0)
            {
                existeLinea = true;
            }
            if (addInFirts && existeLinea && !enTransaccion.Contains(codigoCuenta))
            {
                return;
            }
            if (addInFirts && !existeLinea)
            {
                if (!enTransaccion.Contains(codigoCuenta))
                {
                    enTransaccion.Add(codigoCuenta);
                }
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "OTRAS") + " (CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2 )  VALUES (" + DB.SQLString(codigoCuenta) + ", " + DB.SQLString(codigoP1) + ", " + DB.SQLString(codigoP1N1) + ", " + DB.SQLString(codigoP1N2) + ")");
                return;
            }
            // && binds tighter than ||, so this reads as update mode, or an account already in
            // enTransaccion.
            if (lbActualizar || !lbActualizar && enTransaccion.Contains(codigoCuenta))
            {
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE CODIGO = " + DB.SQLString(codigoCuenta)
                    + " AND  PLANCONT   = " + DB.SQLString(codigoP1)
                    + " AND  SECUNDARIA = " + DB.SQLString(codigoP1N1)
                    + " AND  SECNIVEL2  = " + DB.SQLString(codigoP1N2), ref dt);
                if (dt != null && dt.Rows.Count == 0)
                {
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "OTRAS") + " (CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2 )  VALUES (" + DB.SQLString(codigoCuenta) + ", " + DB.SQLString(codigoP1) + ", " + DB.SQLString(codigoP1N1) + ", " + DB.SQLString(codigoP1N2) + ")");
                }
            }
        }
        /// <summary>
        /// Deletes the exact OTRAS combination for the account, under the same guard as Otras.
        /// Outside update mode, an account that had OTRAS rows before this run is not touched.
        /// </summary>
        private void OtrasDelete(string codigoCuenta, string codigoP1, string codigoP1N1, string codigoP1N2)
        {
            DataTable dt = new DataTable();
            bool existeLinea = false;
            var addInFirts = !lbActualizar;
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE CODIGO = " + DB.SQLString(codigoCuenta), ref dt);
            if (dt.Rows.Count > 0)
            {
                existeLinea = true;
            }
            if (addInFirts && existeLinea && !enTransaccion.Contains(codigoCuenta))
            {
                return;
            }
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " WHERE CODIGO = " + DB.SQLString(codigoCuenta)
                    + " AND PLANCONT = " + DB.SQLString(codigoP1)
                    + " AND SECUNDARIA = " + DB.SQLString(codigoP1N1)
                    + " AND SECNIVEL2 = " + DB.SQLString(codigoP1N2));
        }
        /// <summary>
        /// Inserts the plan and level combination into PLAN_D when it is absent. Returns true when
        /// the lookup found no row, meaning an insert was attempted; dt is not re-read after the
        /// insert.
        /// </summary>
        private bool Plan_D(string codigoCuenta, string codigoP1, string codigoP1N1, string codigoP1N2)
        {
            DataTable dt = new DataTable();
            dt.Clear();
            DB.SQLExec("SELECT PLANCONT, SECNIVEL1, SECNIVEL2 FROM " + DB.SQLDatabase("GESTION", "PLAN_D")
                + " WHERE PLANCONT = " + DB.SQLString(codigoP1) + " AND SECNIVEL1 = " + DB.SQLString(codigoP1N1) + " AND SECNIVEL2 = " + DB.SQLString(codigoP1N2), ref dt);
            if (dt != null && dt.Rows.Count == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "PLAN_D") + "(PLANCONT, SECNIVEL1, SECNIVEL2 ) Values (" + DB.SQLString(codigoP1) + "," + DB.SQLString(codigoP1N1) + "," + DB.SQLString(codigoP1N2) + ")");
            }
            return dt.Rows.Count == 0;
        }
        /// <summary>
        /// Exactly one existing row is renamed and given the new level, and only in update mode. No
        /// row, or more than one, leads to an insert.
        /// </summary>
        private void Secundar(string codigoP1N1, string nombreP1N1, int nivel)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE CODIGO = " + DB.SQLString(codigoP1N1), ref dt);
            if (dt != null && dt.Rows.Count == 1)
            {
                if (lbActualizar)
                {
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "SECUNDAR") + " SET NOMBRE = " + DB.SQLString(nombreP1N1) + ", NIVEL = " + DB.SQLString(nivel) + " WHERE CODIGO= " + DB.SQLString(codigoP1N1));
                }
            }
            else
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "SECUNDAR") + "(CODIGO, NOMBRE, NIVEL ) Values (" + DB.SQLString(codigoP1N1) + "," + DB.SQLString(nombreP1N1) + "," + DB.SQLString(nivel) + ")");
            }
        }
        /// <summary>
        /// Inserts a missing plan or, in update mode, renames an existing one. It always returns
        /// true.
        /// </summary>
        private bool Plans(string codigoP, string nombreP)
        {
            bool exito = true;
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "PLANS") + " WHERE CODIGO= " + DB.SQLString(codigoP), ref dt);
            if (dt.Rows.Count == 0)
            {
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "PLANS") + "(CODIGO, NOMBRE ) Values (" + DB.SQLString(codigoP) + "," + DB.SQLString(nombreP) + ")");
            }
            else if (lbActualizar)
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "PLANS") + " SET NOMBRE = " + DB.SQLString(nombreP) + " WHERE CODIGO= " + DB.SQLString(codigoP));
            }
            return exito;
        }
        /// <summary>
        /// Full snapshot of OTRAS, which CrearAnalitica uses for its duplicate checks.
        /// </summary>
        private DataTable ObtenerCuentasPlanes()
        {
            DataTable sql = new DataTable();
            DB.SQLExec("SELECT CODIGO, PLANCONT, SECUNDARIA, SECNIVEL2 FROM " + DB.SQLDatabase("GESTION", "OTRAS"), ref sql);
            return sql;
        }
        /// <summary>
        /// Names come back trimmed, while ObtenerCodigosNivel returns codes untrimmed.
        /// </summary>
        private List<string> ObtenerNombresNivel(int v)
        {
            DataTable dt = new DataTable();
            List<string> nombresNivel = new List<string>();
            DB.SQLExec("SELECT NOMBRE FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE NIVEL = " + v.ToString().Trim(), ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                nombresNivel = dt.AsEnumerable().Select(row => Convert.ToString(row["NOMBRE"]).Trim()).ToList();
            }
            return nombresNivel;
        }
        private List<string> ObtenerCodigosNivel(int v)
        {
            DataTable dt = new DataTable();
            List<string> codigosNivel = new List<string>();
            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE NIVEL = " + v.ToString().Trim(), ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                codigosNivel = dt.AsEnumerable().Select(row => Convert.ToString(row["CODIGO"])).ToList();
            }
            return codigosNivel;
        }
        /// <summary>
        /// Runs the base step first, then builds one Cuenta per dtImportar row. It then runs the
        /// enabled passes in a fixed order: adjustments, MODIDFIS, analytics, balances, contact
        /// data and IBAN. Analytics must come before balances because AsientoSaldos reads
        /// dtAnalitica. Finally, the revision reports are turned into incidents.
        /// </summary>
        protected override void ImportarNegocio()
        {
            base.ImportarNegocio();
            List<string> ctsimp = new List<string>();
            // Reset here so that the list reflects only this run's refusals when
            // DatoContactoCuentas reads it.
            noActualizar.Clear();
            // Its value plus one is reported as the column in the incidents below.
            var indColConta = PosColumna(55, 287, false);

            // One step per row plus one per enabled pass. Example: 10 rows with balances and IBAN
            // flagged give a maximum of 12.
            ewprogressbar.Maximum = dtImportar.Rows.Count;
            if (lbAjuste)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            if (lbModidfis)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            if (lbPlanes)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            if (lbSaldoCta)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            if (lbDatoContacto)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            if (lbCuentaIBAN)
            {
                ewprogressbar.Maximum = ewprogressbar.Maximum + 1;
            }
            // pos is the zero-based dtImportar index. It also picks the raw line from dtCSVLines,
            // so both tables must keep the same order.
            int pos = -1;
            foreach (DataRow dr in dtImportar.Rows)
            {
                bool checkImportando = false;
                pos++;
                string codigo = FUNCTIONS._Punto_Por_Ceros(dr["CODIGO"].ToString(), 0);
                string nombre = dr["NOMBRE"].ToString().Trim();
                int fila = Convert.ToInt32(dr["filafichero"]);
                // The bar steps once for every row, including rows that are refused below.
                ewprogressbar.PerformStep();
                if (!ctsimp.Contains(codigo))
                {
                    // The two mode flags gate each row: without update, existing accounts are
                    // refused, and without insert, missing accounts are refused. Each refusal logs
                    // an incident, passes the raw line to WriteCSVOut and records the code in
                    // noActualizar.
                    if (!lbActualizar && ExisteCuenta(codigo))
                    {
                        var filaexite = fila.ToString();
                        int filaerro = indColConta + 1;
                        incidenc = MensajeIncidencia(filaexite, filaerro.ToString(), codigo, "La cuenta contable no se ha importado porque ya existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(fila, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[pos]["LINE"].ToString());
                        noActualizar.Add(codigo);
                        continue;
                    }
                    if (!lbInsertar && !ExisteCuenta(codigo))
                    {
                        var filaexite = fila.ToString();
                        int filaerro = indColConta + 1;
                        incidenc = MensajeIncidencia(filaexite, filaerro.ToString(), codigo, "La cuenta contable no se ha importado porque no existe en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
                        RegistrarIncidencia(fila, incidenc, 3);
                        GestionIncidencias();
                        WriteCSVOut(dtCSVLines.Rows[pos]["LINE"].ToString());
                        noActualizar.Add(codigo);
                        continue;
                    }
                    // A missing account becomes a new record with a blank code and counts as
                    // imported. An existing account is put in editing state and counts as updated.
                    // Both counters move before the save is known to succeed.
                    using (Cuenta cuenta = new Cuenta())
                    {
                        cuenta._Codigo = codigo;
                        cuenta._Load();
                        if (cuenta._Estado == Estados.SinRegistro)
                        {
                            cuenta._Codigo = "";
                            cuenta._Estado = Estados.EntrandoNuevo;
                            historicoGuia._Importados = historicoGuia._Importados + 1;
                        }
                        else
                        {
                            cuenta._Codigo = codigo;
                            cuenta._Estado = Estados.EditandoRegistro;
                            historicoGuia._Actualizados = historicoGuia._Actualizados + 1;
                        }
                        var estadoMante = cuenta._Estado;
                        if (!lbActualizar)
                        {
                            if (cuenta._Estado == Estados.MostrandoRegistro)
                            {
                                checkImportando = true;
                                continue;
                            }
                        }
                        if (!checkImportando)
                        {
                            // Only the listed column names are applied. Any other dtImportar
                            // column, including the group columns renamed in PrepararDtImportar,
                            // is ignored here.
                            foreach (DataColumn column in dtImportar.Columns)
                            {
                                var nmCampo = column.ColumnName.Trim();
                                switch (nmCampo)
                                {
                                    case "CODIGO":
                                        // The code is filled only when it is blank, which is the
                                        // new-account case.
                                        if (string.IsNullOrEmpty(cuenta._Codigo))
                                        {
                                            cuenta._Codigo = codigo;
                                        }
                                        continue;
                                    case "NOMBRE":
                                        if (!ImportarCampo(dr["NOMBRE"].ToString(), "NOMBRE", estadoMante))
                                        {
                                            break;
                                        }
                                        cuenta._Nombre = dr["NOMBRE"].ToString();
                                        break;
                                    case "OBSERVACIO":
                                        cuenta._Observacio = dr["OBSERVACIO"].ToString();
                                        break;
                                    // PORCEN_RET and TIPO_RET both write the retention type, so
                                    // when both columns exist, the later one in column order wins.
                                    // An empty value leaves the retention flag false.
                                    case "PORCEN_RET":
                                        cuenta._RetencionFiscal = false;
                                        if (string.IsNullOrWhiteSpace(dr["PORCEN_RET"].ToString()))
                                        {
                                            break;
                                        }
                                        cuenta._RetencionTipo = dr["PORCEN_RET"].ToString();
                                        cuenta._RetencionFiscal = true;
                                        break;
                                    case "CONCEPTO":
                                        cuenta._Campo("CONCEPTO", dr["CONCEPTO"].ToString());
                                        break;
                                    case "TIPO_RET":
                                        cuenta._RetencionFiscal = false;
                                        if (string.IsNullOrWhiteSpace(dr["TIPO_RET"].ToString()))
                                        {
                                            break;
                                        }
                                        cuenta._RetencionTipo = dr["TIPO_RET"].ToString();
                                        cuenta._RetencionFiscal = true;
                                        break;
                                    case "CIF":
                                        cuenta._CIF = dr["CIF"].ToString();
                                        break;
                                    case "VARIA":
                                        cuenta._Campo("VARIA", dr["VARIA"].ToString());
                                        break;
                                }
                            }
                            // The retention flag is kept only when CONTABILIDAD._EsTrabajador is
                            // true for the code.
                            if (CONTABILIDAD._EsTrabajador(cuenta._Codigo) == false)
                            {
                                cuenta._RetencionFiscal = false;
                            }
                            // A saved account is classified, and bank or supplier accounts get
                            // their linked records. Client accounts get no linked record here.
                            if (cuenta._Save())
                            {
                                bImportar = true;
                                _oTipoCuenta = TipoCuentaContable(codigo);
                                if (_oTipoCuenta == TipoCuenta.Banco)
                                {
                                    ImportarNegocioBanco(cuenta);
                                }
                                if (_oTipoCuenta == TipoCuenta.Proveedor)
                                {
                                    ImportarNegocioProveedor(cuenta);
                                }
                            }
                            else
                            {
                                // A failed save logs an incident with the row and column and
                                // passes the raw line to WriteCSVOut.
                                var filaexite = fila.ToString();
                                int filaerro = indColConta + 1;
                                incidenc = MensajeIncidencia(filaexite, filaerro.ToString(), cuenta._Codigo, "La cuenta contable no ha sido traspasado. Error al salvar");
                                RegistrarIncidencia(fila, incidenc, 3);
                                GestionIncidencias();
                                WriteCSVOut(dtCSVLines.Rows[pos]["LINE"].ToString());
                                continue;
                            }

                        }
                    }
                }
            }
            // The passes run only when at least one row reached dtImportar.
            if (dtImportar != null && dtImportar.Rows.Count > 0)
            {
                if (lbAjuste)
                {
                    CtasAjuste();
                    ewprogressbar.PerformStep();
                }
                if (lbModidfis)
                {
                    CtasModidfis();
                    ewprogressbar.PerformStep();
                }
                if (lbPlanes && trabajaConPlanesAnaliticos)
                {
                    ValidarRegla("CrearAnalitica");
                    ewprogressbar.PerformStep();
                }
                if (lbSaldoCta)
                {

                    ValidarRegla("AsientoSaldos");
                    ewprogressbar.PerformStep();
                }

                if (lbDatoContacto)
                {
                    ValidarRegla("DatoContactoCuentas");
                    ewprogressbar.PerformStep();
                }

                if (lbCuentaIBAN)
                {
                    ValidarRegla("CrearCuentaIBAN");
                    ewprogressbar.PerformStep();
                }

                // The revision reports run last, over whatever the passes wrote, and each returned
                // row becomes an incident message.
                DataTable dtRevAsientos = new RevisionAsientos()._Execute();
                if (dtRevAsientos != null && dtRevAsientos.Rows.Count > 0)
                {
                    MsjRevAsientos(dtRevAsientos);

                }
                DataTable dtRevDatosContables = new RevisionDatosContables()._Execute();
                if (dtRevDatosContables != null && dtRevDatosContables.Rows.Count > 0)
                {
                    MsjRevDatosContables(dtRevDatosContables);
                }
            }
        }
        /// <summary>
        /// Logs one general incident with no file row and sets the guide history result to 2.
        /// </summary>
        protected override void NoImportarNegocio()
        {
            incidenc = MensajeIncidencia("", "", "", "La cuenta contable ya existen en " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")));
            RegistrarIncidencia(0, incidenc, 3);
            GestionIncidencias();
            historicoGuia._Resultado = 2;
        }
        /// <summary>
        /// Defers to the base. ImportarNegocio sends the NOMBRE column through it together with the
        /// account's state.
        /// </summary>
        protected override bool ImportarCampo(string valor, string nombre, Estados loEstado)
        {
            return base.ImportarCampo(valor, nombre, loEstado);
        }
        /// <summary>
        /// Resto is the fallback when no prefix matches.
        /// </summary>
        private enum TipoCuenta
        {
            Resto = 0,
            Clientes = 1,
            Proveedor = 2,
            Banco = 3,
        }
        /// <summary>
        /// One CSV row's analytic data as AsientoSaldos uses it: up to two plans, each with a code
        /// and name plus level-1 and level-2 codes and names.
        /// </summary>
        private struct lineCSV
        {
            public string codCuenta;
            public string codPlan1;
            public string nomPlan1;
            public string codNivel1P1;
            public string nomNivel1P1;
            public string codNivel2P1;
            public string nomNivel2P1;
            public string codPlan2;
            public string nomPlan2;
            public string codNivel1P2;
            public string nomNivel1P2;
            public string codNivel2P2;
            public string nomNivel2P2;
        }
        #endregion
    }
}
