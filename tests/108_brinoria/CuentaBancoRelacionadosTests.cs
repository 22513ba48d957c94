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
    /// The accounts screen's default bank of an employee's account and the related record (the
    /// supplier) that it edits, saved with the account. No SQL Server here:
    /// each statement is captured at DB._SQLEXEC_Before and the queries the chain needs are
    /// answered from the program's query cache (DB._SetTimeCacheTo).
    /// </summary>
    [Collection("Sesion108")]
    public class CuentaBancoRelacionadosTests : IDisposable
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
        private readonly brinoria.interficies.Diccionario.IDiccionarioTabla _dicCfgFact = EW_GLOBAL._diccionarioCfgFact;
        private readonly System.Globalization.CultureInfo _oCultura = System.Threading.Thread.CurrentThread.CurrentCulture;

        public CuentaBancoRelacionadosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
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
            // The accounts of the company's settings the accounts screen reads.
            Global("wc_varia", "61000001");
            Global("wc_anticiprem", "46000000");
            Global("wc_banco", "57200000");
            Global("wc_remupenpag", "4650000");
            Global("wc_proveed", "4000000");
            Global("wo_Nivel3Clientes", null);
            Global("wo_Nivel3Proveedores", null);
            EW_GLOBAL._Empresa = null;
            EW_GLOBAL._Moneda = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            System.Threading.Thread.CurrentThread.CurrentCulture = _oCultura;
            _lstTablas.ForEach(t => DB._DeleteSchema("GESTION", t));
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            EW_GLOBAL._diccionarioCfgFact = _dicCfgFact;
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

        private void Respuesta(string tcSql, string tcColumnas, params object[][] taFilas)
        {
            lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
            MemoryCache.Default.Set(tcSql, Tabla(tcColumnas, taFilas), DateTimeOffset.Now.AddMinutes(1));
        }

        private static DataTable Tabla(string tcColumnas, params object[][] taFilas)
        {
            var ldt = new DataTable();
            foreach (string[] laColumna in tcColumnas.Split(',').Select(c => c.Trim().Split(':')))
                ldt.Columns.Add(laColumna[0], laColumna.Length > 1 ? Type.GetType("System." + laColumna[1]) : typeof(string));
            foreach (object[] laFila in taFilas)
                ldt.Rows.Add(laFila);
            return ldt;
        }

        /// <summary>The columns of a table of GESTION ("NAME type length"), as INFORMATION_SCHEMA gives them.</summary>
        private void Columnas(string tcTabla, params string[] taColumnas)
        {
            _lstTablas.Add(tcTabla);
            // A structure another test left read would stand in place of this one.
            DB._DeleteSchema("GESTION", tcTabla);
            Respuesta("SELECT * FROM [2024AB].INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + tcTabla + "' ORDER BY ORDINAL_POSITION",
                "COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, COLUMN_DEFAULT",
                taColumnas.Select(c => c.Split(' ')).Select(c => new object[] { c[0], c[1], c[2], c[2], c[1] == "char" ? "('')" : "((0))" }).ToArray());
        }

        /// <summary>
        /// An account and its row of CUENTAS (its level 3 is no group: the company's prefixes say
        /// whose it is).
        /// </summary>
        private Cuenta CuentaDe(string tcCodigo)
        {
            foreach (string lcCampo in new[] { "CLIENTE", "PROVEEDOR" })
                Respuesta("SELECT TOP 1 " + lcCampo + " FROM [2024AB].dbo.NIVEL3 WHERE CODIGO = '" + tcCodigo.Substring(0, 3) + "'", lcCampo + ":Boolean");
            // The columns that the screen reads as numbers and marks.
            Columnas("CUENTAS", "CODIGO char 8", "NOMBRE char 40", "DIAPAG int 10", "DIAPAG2 int 10", "CSB bit 1", "GIRMESCOMP bit 1", "RECARGO bit 1", "RETENCION bit 1", "TPCRET numeric 5", "CLAVEIRPF int 10");
            Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '" + tcCodigo + "'", "CODIGO, NOMBRE, DIAPAG:Int32, DIAPAG2:Int32, CSB:Boolean, GIRMESCOMP:Boolean, RECARGO:Boolean, RETENCION:Boolean, TPCRET:Decimal, CLAVEIRPF:Int32",
                new object[] { tcCodigo, "Cuenta " + tcCodigo, 0, 0, false, false, false, false, 0m, 0 });
            return new Cuenta(tcCodigo);
        }

        // 1: the accounts screen shows an employee's account (465) with its default bank's name,
        // bound on the account itself (frmCuentasContables._BindingAsesorSoloConta): the row of
        // BANC_CUE marked as the default.
        [Fact]
        public void Pantalla_LaCuentaDeUnTrabajadorMuestraSuBancoPredeterminado()
        {
            // The account's banks in BANC_CUE (a second one is the default) and no due dates.
            _fnResponder = s =>
            {
                if (s.StartsWith("Select Giro_cue.") && s.Contains("Where Giro_cue.Cuenta = '46500001'"))
                    return Tabla("Cuenta, Giro:Int32, Prcreparto:Decimal, Linea:Int32");
                if (!s.StartsWith("Select Banc_cue.") || !s.Contains("Where Banc_cue.Cuenta = '46500001'"))
                    return null;
                DataTable ldtFilas = Tabla("CUENTA, CODIGO:Int32, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA, ORDEN:Boolean, IBAN, CUENTAIBAN, SWIFT, TIPOCTA",
                    new object[] { "46500001", 1, "OTRO BANCO", "", "", "", "", "", "", "", "", false, "", "", "", "" },
                    new object[] { "46500001", 2, "BANCO DEL TRABAJADOR", "C/ MAYOR 1", "46001", "VALENCIA", "VALENCIA", "", "", "", "", true, "", "", "", "" });
                string lcCampos = s.Substring("Select ".Length, s.IndexOf(" From ") - "Select ".Length);
                return ldtFilas.DefaultView.ToTable(false, lcCampos.Split(',').Select(c => c.Trim().Substring("Banc_cue.".Length).ToUpper()).ToArray());
            };
            // The same row, as the screen's bank box reads it (Cuenta._Banco_Predeterminado).
            Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.banc_cue WHERE cuenta = '46500001' AND orden = '1'", "CUENTA, CODIGO:Int32, BANCO, ORDEN:Boolean", new object[] { "46500001", 2, "BANCO DEL TRABAJADOR", true });
            Cuenta loCuenta = CuentaDe("46500001");
            string lcBanco = null;
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new frmCuentasContables())
                {
                    typeof(brinoria.formul.Forms.FormMante).GetField("_oewMante", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(loForm, loCuenta);
                    loCuenta._FormMante = loForm;
                    try
                    {
                        loForm.Show();
                        lcBanco = ((Control)VentanaPrograma.Campo(loForm, "ewtxtBancoNombre")).Text;
                    }
                    finally
                    {
                        loCuenta._FormMante = null;
                        loForm.Close();
                    }
                }
                return null;
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _oSalida.WriteLine("bank box: " + lcBanco);

            Assert.Empty(loResultado.Errores);
            Assert.Equal("BANCO DEL TRABAJADOR", lcBanco);
        }

        // 2: the planned bank of a supplier's account, chosen on the accounts screen in the box
        // bound to the account's related data (the supplier's _FactBanco), is saved in the
        // supplier's row (PROVEED) when the account is saved.
        [Fact]
        public void Guardar_LaCuentaDeUnProveedorGuardaLosDatosDeSuProveedor()
        {
            Columnas("PROVEED", "CODIGO char 8", "NOMBRE char 40", "BANCO char 8");
            Respuesta("SELECT TOP 1 * FROM [2024AB].dbo.PROVEED WHERE CODIGO = '40000001'", "CODIGO, NOMBRE, BANCO", new object[] { "40000001", "Proveedor 1", "" });
            // The bank's account, which the supplier checks in CUENTAS.
            Respuesta("SELECT TOP 1 CODIGO FROM [2024AB].dbo.CUENTAS WHERE CODIGO = '57200001'", "CODIGO", new object[] { "57200001" });
            Cuenta loCuenta = CuentaDe("40000001");

            loCuenta._DatosRelacionados._DatosFacturacion._Banco = "57200001";
            // What the account's _Save runs once its own statement is done (SQL Server, absent here).
            loCuenta._Save_After(true);

            string[] laSql;
            lock (_lstSql) laSql = _lstSql.ToArray();
            // Whichever database the session's year names (DB.Ejercicio_EW): the supplier's row.
            string lcCambio = laSql.LastOrDefault(s => s.StartsWith("UPDATE [") && s.Contains(".dbo.PROVEED SET"));
            Array.ForEach(laSql, s => _oSalida.WriteLine("SQL: " + s));
            Assert.NotNull(lcCambio);
            Assert.Contains("BANCO = '57200001'", lcCambio);
            Assert.EndsWith("WHERE CODIGO = '40000001';", lcCambio.Trim());
        }
    }
}
