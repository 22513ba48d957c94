using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.contabilidad.Forms;
using brinoria.db;
using brinoria.@global;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The related data of employee-advance (465) accounts and their banks, the analytic
    /// distribution 038 compares, and the level-4 situation box, run from
    /// their first-commit callers. No SQL Server here: each statement is captured at
    /// DB._SQLEXEC_Before and the queries the chain needs are answered from the program's query
    /// cache (DB._SetTimeCacheTo).
    /// </summary>
    [Collection("Sesion108")]
    public class CuentasDatosRelacionadosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly List<string> _lstTablas = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly System.Globalization.CultureInfo _oCultura = System.Threading.Thread.CurrentThread.CurrentCulture;

        public CuentasDatosRelacionadosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            // The program runs with day/month/year dates (its start refuses any other format).
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_moneda", "000");
            // The pending-remuneration accounts (465) of the company's settings.
            Global("wc_remupenpag", "4650000");
            Global("wo_Nivel3Clientes", null);
            Global("wo_Nivel3Proveedores", null);
            // No company loaded: a screen built by an earlier test may leave a blank one (FormBase).
            EW_GLOBAL._Empresa = null;
            // The company's currency is made from wc_moneda on first use (Proveedor._CambioPactado).
            EW_GLOBAL._Moneda = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            System.Threading.Thread.CurrentThread.CurrentCulture = _oCultura;
            // The columns answered below stay in DB's schema cache: they are forgotten.
            _lstTablas.ForEach(t => DB._DeleteSchema("GESTION", t));
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>Answers the statements it knows with the table they give (null for the others).</summary>
        private Func<string, DataTable> _fnResponder = tcSql => null;

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            DataTable ldtRespuesta = _fnResponder(tcSql);
            if (ldtRespuesta != null)
            {
                lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
                MemoryCache.Default.Set(tcSql, ldtRespuesta, DateTimeOffset.Now.AddMinutes(1));
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        /// <summary>
        /// The answer of a statement, held in the program's query cache: the columns ("NAME" or
        /// "NAME:type", string by default) and the rows.
        /// </summary>
        private void Respuesta(string tcSql, string tcColumnas, params object[][] taFilas)
        {
            DataTable ldt = Tabla(tcColumnas, taFilas);
            lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in tcColumnas.Split(','))
            {
                string[] laColumna = lcColumna.Trim().Split(':');
                ldt.Columns.Add(laColumna[0], laColumna.Length > 1 ? Type.GetType("System." + laColumna[1]) : typeof(string));
            }
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        /// <summary>
        /// The columns of a table of GESTION ("NAME type length"), as INFORMATION_SCHEMA gives them,
        /// with SQL Server's defaults of the program's tables ('' and 0).
        /// </summary>
        private void Columnas(string tcTabla, params string[] taColumnas)
        {
            _lstTablas.Add(tcTabla);
            Respuesta("SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "' ORDER BY ORDINAL_POSITION",
                "COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, COLUMN_DEFAULT",
                taColumnas.Select(c => c.Split(' ')).Select(c => new object[] { c[0], c[1], c[2], c[2], c[1] == "char" ? "('')" : "((0))" }).ToArray());
        }

        /// <summary>
        /// Account 46500001, an employee's pending remuneration (465, not a customer's nor a
        /// supplier's group): its row of CUENTAS with its pay days, planned bank and payment
        /// method, as Nivel3 copies them.
        /// </summary>
        private Cuenta Cuenta465()
        {
            foreach (string lcCampo in new[] { "CLIENTE", "PROVEEDOR" })
                Respuesta("SELECT TOP 1 " + lcCampo + " FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '465'", lcCampo + ":Boolean");
            Columnas("CUENTAS", "CODIGO char 8", "NOMBRE char 40", "FPAG char 2", "DIAPAG int 10", "DIAPAG2 int 10", "BANCO_PREV char 30", "CSB bit 1", "GIRMESCOMP bit 1");
            Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '46500001'", "CODIGO, NOMBRE, FPAG, DIAPAG:Int32, DIAPAG2:Int32, BANCO_PREV, CSB:Boolean, GIRMESCOMP:Boolean",
                new object[] { "46500001", "Trabajador 1", "", 15, 0, "BANCO PAGADOR", true, false });
            return new Cuenta("46500001");
        }

        // A purchase entry's payment forecasts for an employee's pending
        // remuneration (GeneradorPrevisionesPago, as Asientos.GenerarPrevisionesPago runs it) take
        // the account's own data: one forecast per due date of GIRO_CUE with its share, due on the
        // account's pay day (DIAPAG), paid from its planned bank (BANCO_PREV) and its default bank.
        [Fact]
        public void Previsiones_DeUnaCuenta465_TomanSusGirosDiaDePagoYBanco()
        {
            brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().SetValue(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra, 10);
            try
            {
                Cuenta465();
                Respuesta("Select Giro_cue.Cuenta, Giro_cue.Giro, Giro_cue.Prcreparto, Giro_cue.Linea From [2024AB].dbo.Giro_cue Giro_cue  Where Giro_cue.Cuenta = '46500001' Order By Giro_cue.Linea",
                    "Cuenta, Giro:Int32, Prcreparto:Decimal, Linea:Int32", new object[] { "46500001", 30, 40m, 1 }, new object[] { "46500001", 60, 60m, 2 });
                Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.banc_cue WHERE cuenta = '46500001' AND orden = '1'", "CUENTA, CODIGO:Int32, BANCO, ORDEN:Boolean", new object[] { "46500001", 2, "BANCO DEL TRABAJADOR", true });
                // No forecast of the invoice exists yet.
                foreach (int lnOrden in new[] { 1, 2 })
                    Respuesta("select empresa,periodo,factura from [COMU0001].dbo.previs where empresa='01' and proveedor='46500001' and factura='        F1' and numereb=" + lnOrden + " and pendiente=0 and periodo=2024", "empresa, periodo, factura");

                var loGenerador = new GeneradorPrevisionesPago { _Cuenta = "46500001", _Factura = "F1", _Divisa = "000", _Cambio = 1, _FechaFactura = new DateTime(2024, 3, 10), _Importe = 100 };
                Exception loError = Record.Exception(() => loGenerador._Save());

                List<string> laAltas = _lstSql.Where(s => s.StartsWith("insert into [COMU0001].dbo.previs")).ToList();
                laAltas.ForEach(s => _oSalida.WriteLine(s));
                Assert.Null(loError);
                // Bank 2, 'BANCO PAGADOR', the share, the invoice's date and the due date.
                Assert.Equal(2, laAltas.Count);
                Assert.Contains(",2,'BANCO PAGADOR',40,40,'2024-03-10T00:00:00','2024-04-15T00:00:00',", laAltas[0]);
                Assert.Contains(",2,'BANCO PAGADOR',60,60,'2024-03-10T00:00:00','2024-05-15T00:00:00',", laAltas[1]);
            }
            finally
            {
                brinoria.@global.Diccionarios.DiccionarioFactory.GetDiccionarioLenCampos().Remove(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);
            }
        }

        /// <summary>
        /// The account's bank row in BANC_CUE, as Nivel3 copies them: whatever columns the banks'
        /// relation reads (Banc_cue.X) are answered from it.
        /// </summary>
        private static DataTable BancoCuenta(string tcSql)
        {
            if (!tcSql.StartsWith("Select Banc_cue.") || !tcSql.Contains("From [2024AB].dbo.Banc_cue Banc_cue  Where Banc_cue.Cuenta = '46500001'"))
                return null;
            DataTable ldtFila = Tabla("CUENTA, CODIGO:Int32, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA, ORDEN:Boolean, IBAN, CUENTAIBAN, SWIFT, TIPOCTA",
                new object[] { "46500001", 1, "BANCO DEL TRABAJADOR", "C/ MAYOR 1", "46001", "VALENCIA", "VALENCIA", "2100", "0418", "45", "0200051332", true, "ES91", "21000418450200051332", "CAIXESBBXXX", "IBAN" });
            string lcCampos = tcSql.Substring("Select ".Length, tcSql.IndexOf(" From ") - "Select ".Length);
            return ldtFila.DefaultView.ToTable(false, lcCampos.Split(',').Select(c => c.Trim().Substring("Banc_cue.".Length).ToUpper()).ToArray());
        }

        // The IBAN typed on the accounts screen for an employee's account
        // (the bank box's IBAN dialog, then the screen's handler TxtCuentaBancaria__btIban_Click_After)
        // goes to the account's default bank row (BANC_CUE, code 1), whose columns the account's
        // banks read and write, saved with the account.
        [Fact]
        public void Iban_DeLaPantallaDeCuentas_SeGuardaEnElBancoPredeterminadoDeLaCuenta()
        {
            _fnResponder = BancoCuenta;
            Cuenta loCuenta = Cuenta465();
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                // The program's window, over which the failed save of the account's own row (no SQL
                // Server here) shows its message.
                using (var loPrincipal = new Form())
                using (var loForm = new frmCuentasContables())
                {
                    loPrincipal.Show();
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, loCuenta);
                    loCuenta._FormMante = loForm;
                    // What the IBAN dialog leaves in the screen's bank box, which then raises its event.
                    var loCaja = (brinoria.txtbox.UserControls.txtCuentaBancaria_Base)VentanaPrograma.Campo(loForm, "txtCuentaBancariaCuentaContable");
                    loCaja._TipoCta = "IBAN";
                    loCaja._Iban = "ES76";
                    loCaja._CuentaIban = "00491500051234567892";
                    loCaja._Swift = "BSCHESMMXXX";
                    ((Delegate)typeof(brinoria.txtbox.UserControls.txtCuentaBancaria_Base).GetField("_btIban_Click_After", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loCaja)).DynamicInvoke(loCaja);
                    loCuenta._Save();
                    loCuenta._FormMante = null;
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);

            string lcCambio = _lstSql.LastOrDefault(s => s.StartsWith("Update [2024AB].dbo.Banc_cue", StringComparison.OrdinalIgnoreCase));
            _oSalida.WriteLine(lcCambio ?? "(no update of BANC_CUE)");
            Assert.Empty(loResultado.Errores);
            Assert.NotNull(lcCambio);
            Assert.All(new[] { "Iban = 'ES76'", "CuentaIban = '00491500051234567892", "Swift = 'BSCHESMMXXX'", "CtaBanco = '0049'", "CtaSucur = '1500'", "DigCon = '05'", "CtaCuenta = '1234567892'" }, v => Assert.Contains(v, lcCambio));
            Assert.EndsWith("Where Cuenta = '46500001' and Codigo = 1 ; ", lcCambio);
        }

        // 038's account extension compares the account's analytic distribution
        // (_Secundarias) at load and at save to queue the removed lines: it is the lines the
        // analytic tab edits (_CuentaPlanes), and it follows the account shown.
        [Fact]
        public void Secundarias_SiguenLasLineasDelRepartoYLaCuenta()
        {
            const string lcOtras = "Select Otras.Codigo, Otras.Plancont, Otras.Secundaria, Otras.Secnivel2, Otras.Porcentaje From [2024AB].dbo.Otras Otras  Where Otras.Codigo = '{0}'";
            _fnResponder = s =>
            {
                foreach (string lcCodigo in new[] { "46500001", "62900001" })
                    if (s.StartsWith(string.Format(lcOtras, lcCodigo)))
                        return lcCodigo == "46500001"
                            ? Tabla("Codigo, Plancont, Secundaria, Secnivel2, Porcentaje:Decimal", new object[] { lcCodigo, "01", "A1", "", 60m }, new object[] { lcCodigo, "01", "A2", "", 40m })
                            : Tabla("Codigo, Plancont, Secundaria, Secnivel2, Porcentaje:Decimal", new object[] { lcCodigo, "02", "B1", "", 100m });
                return null;
            };
            // The company, loaded at login (its row is in the database): the analytic lines' lookups read how it imputes.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            Cuenta loCuenta = Cuenta465();
            // The analytic tab binds the account's lines and the user removes the second.
            Cuenta.CuentaPlanes loPlanes = loCuenta._CuentaPlanes;
            loPlanes._Items.Remove(loPlanes._Items.Single(l => l._Secundaria == "A2"));

            Assert.Equal(new[] { "01A1" }, loCuenta._Secundarias._Items.Select(l => l._Plancont + l._Secundaria));

            loCuenta._Codigo = "62900001";

            Assert.Equal(new[] { "02B1" }, loCuenta._Secundarias._Items.Select(l => l._Plancont + l._Secundaria));
        }

        // On the level-4 screen the general situation account may be a liability
        // one (Nivel4._ValidaCtaSituacionDoble wants 'P' there): its box looks the code up in
        // INVENTAR without the asset condition, which only the double-nature box carries.
        [Fact]
        public void Nivel4_LaCuentaDeSituacionGeneralAdmiteUnaDePasivo()
        {
            // A liability situation account (ACPAS 'P').
            const string lcExiste = "SELECT CODIGO, nombre FROM [2024AB].dbo.INVENTAR WHERE CODIGO = '0000000021'";
            Respuesta(lcExiste, "CODIGO, nombre", new object[] { "0000000021", "Deudas a corto plazo" });
            bool llExiste = false;
            string lcCondicionDoble = null;
            // The boxes load their settings (ewtxtcodlabel's constructor) once the start has set
            // wl_designmode off.
            object loDesignMode = EW_GLOBAL._GetVariable("wl_designmode", true);
            EW_GLOBAL.ValorEnClave_VarGlob("wl_designmode", false);
            VentanaPrograma.Resultado loResultado;
            try
            {
                loResultado = VentanaPrograma.Abrir(() =>
                {
                    using (var loForm = new frmNivel4())
                    {
                        string lcCodigo = "0000000021";
                        llExiste = ((brinoria.txtbox.UserControls.txtCuentaSituacion)VentanaPrograma.Campo(loForm, "txtCuenta"))._Existe_Codigo(ref lcCodigo, true);
                        lcCondicionDoble = ((brinoria.txtbox.UserControls.txtCuentaSituacion)VentanaPrograma.Campo(loForm, "txtCuentaDoble"))._Browser_Condicion;
                    }
                    return null;
                });
            }
            finally
            {
                EW_GLOBAL.ValorEnClave_VarGlob("wl_designmode", loDesignMode);
            }
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.Where(s => s.Contains("INVENTAR")).ToList().ForEach(s => _oSalida.WriteLine("SQL: " + s));

            Assert.Empty(loResultado.Errores);
            Assert.Contains(lcExiste, _lstSql);
            Assert.True(llExiste);
            Assert.Equal("ACPAS = 'A'", lcCondicionDoble);
        }
    }
}
