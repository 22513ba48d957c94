using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// The entry listings, the entries and their lines, run from their
    /// callers. No SQL Server here: each statement is captured and cancelled at
    /// DB._SQLEXEC_Before, except those a test answers in the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class AsientosYCierreTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before wc_usuario is set: the first read of Usuario makes the session's user.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public AsientosYCierreTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." }, { "2023", "[2023AB].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_moneda", "");
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // Companies 01 and 02 consolidated.
            Global("wa_consolid", new[] { "01", "02" });
            Global("wl_normal", false);
            EW_GLOBAL._ConsolidaEmp.Clear();
            // A company whose fields no test reads, and the company's currency.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Moneda = new brinoria.ewbase.Divisa();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            // A global the session lacked is taken out again, as its readers take their default then.
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            EW_GLOBAL._ConsolidaEmp.Clear();
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement a test answers is served by the query cache; the rest are cancelled.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespondidas) _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(Func<string, bool> toSi, DataTable tdtFilas)
        {
            _lstRespuestas.Add(Tuple.Create(toSi, tdtFilas));
        }

        // The lines of the entries' listing as its query returns them (ApuntesContables._DataTable).
        private static DataTable ApuntesDe(params object[][] taLineas)
        {
            var ldt = new DataTable();
            foreach (string lcColumna in "empresa numero fecha cuenta denominacion definicion debe haber contrapar contrapar_nombre operacion tipooperacion divisa importediv divisa_debe divisa_haber linea referencia observacion nota nombre_nota asi_nota".Split(' '))
                ldt.Columns.Add(lcColumna, lcColumna == "numero" || lcColumna == "linea" || lcColumna == "operacion" ? typeof(int)
                    : lcColumna == "fecha" ? typeof(DateTime)
                    : lcColumna.Contains("debe") || lcColumna.Contains("haber") || lcColumna == "importediv" ? typeof(decimal) : typeof(string));
            foreach (object[] laLinea in taLineas)
            {
                // empresa, numero, linea, cuenta, debe, haber, nota, nombre_nota, asi_nota
                DataRow ldr = ldt.NewRow();
                ldr["empresa"] = laLinea[0];
                ldr["numero"] = laLinea[1];
                ldr["linea"] = laLinea[2];
                ldr["cuenta"] = laLinea[3];
                ldr["debe"] = laLinea[4];
                ldr["haber"] = laLinea[5];
                ldr["nota"] = laLinea[6];
                ldr["nombre_nota"] = laLinea[7];
                ldr["asi_nota"] = laLinea[8];
                ldr["fecha"] = new DateTime(2024, 3, 1);
                ldr["denominacion"] = "Cuenta " + laLinea[3];
                ldr["definicion"] = "Concepto";
                ldr["contrapar"] = "";
                ldr["contrapar_nombre"] = "";
                ldr["operacion"] = 0;
                ldr["tipooperacion"] = "";
                ldr["divisa"] = "000";
                ldr["importediv"] = 0m;
                ldr["divisa_debe"] = 0m;
                ldr["divisa_haber"] = 0m;
                ldr["referencia"] = "";
                ldr["observacion"] = "";
                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        // The printout of an entry of a previous year lists it from that year's database
        // (Asientos._Print sets _DataBase); filtered by an account, the entries having a line on it
        // are looked for in that same database, not in the current year's.
        [Fact]
        public void ListadoDeApuntesDeOtroEjercicio_FiltraPorCuentaEnEseEjercicio()
        {
            var loListado = new ApuntesContables { _DataBase = "2023" };
            loListado._DivisaConfig._DivisaTodas = true;
            loListado._Filtros["CuentaUnico"] = "43000001";
            loListado._Filtros["ContraparUnico"] = "57200000";

            loListado._DataTable();

            string lcSql = _lstSql.Single(s => s.StartsWith("SELECT A.empresa as empresa"));
            Assert.Contains("[2023AB].dbo.asientos AS at  WHERE", lcSql);
            Assert.DoesNotContain("[2024AB]", lcSql);
        }

        // Grouped by note in a consolidated listing, entry 12 of company 01 has a note and entry 12
        // of company 02 has none: the lines of company 02 keep no note.
        [Fact]
        public void ListadoDeApuntesPorNotas_ConsolidadoConElMismoNumero_NoPasaLaNotaAOtraEmpresa()
        {
            Responder(s => s.StartsWith("SELECT A.empresa as empresa"), ApuntesDe(
                new object[] { "01", 12, 1, "43000001", 100m, 0m, "N1", "Nota uno", "ASI01" },
                new object[] { "01", 12, 2, "70000000", 0m, 100m, "", "SIN NOTA", "" },
                new object[] { "02", 12, 1, "43000002", 50m, 0m, "", "SIN NOTA", "" },
                new object[] { "02", 12, 2, "70000000", 0m, 50m, "", "SIN NOTA", "" }));
            var loListado = new ApuntesContables();
            loListado._DivisaConfig._DivisaTodas = true;
            loListado._Opciones["lAgruparportiposden"] = true;

            DataTable ldt = loListado._DataTable();

            List<DataRow> laEmpresa01 = ldt.AsEnumerable().Where(r => Convert.ToString(r["empresa"]) == "01").ToList();
            List<DataRow> laEmpresa02 = ldt.AsEnumerable().Where(r => Convert.ToString(r["empresa"]) == "02").ToList();
            Assert.Equal(2, laEmpresa01.Count);
            Assert.All(laEmpresa01, r => Assert.Equal("N1", Convert.ToString(r["nota"])));
            Assert.Equal(2, laEmpresa02.Count);
            Assert.All(laEmpresa02, r => Assert.Equal("", Convert.ToString(r["nota"])));
        }

        // The listing of entries with notes, with their lines, in a consolidated session: an entry
        // is taken when an entry of its own company with that number has a note.
        [Fact]
        public void AsientosConNotasConDetalle_Consolidado_BuscaLaNotaEnLaMismaEmpresa()
        {
            var loListado = new AsientosConNotas();
            loListado._DivisaConfig._DivisaTodas = true;
            loListado._Opciones["lMostrardetalleasie"] = true;

            loListado._DataTable();

            string lcSql = _lstSql.Single(s => s.StartsWith("SELECT COALESCE(am.nota, '') as nota"));
            string lcSubconsulta = lcSql.Substring(lcSql.IndexOf("a.numero IN", StringComparison.Ordinal));
            Assert.Contains("at.empresa = a.empresa", lcSubconsulta);
        }

        // A saved entry marked as closing exchange differences (TIPO_MOV 25, customers) and then
        // marked back as a normal entry keeps no trace of the exchange-difference type.
        [Fact]
        public void MarcarComoNormal_UnAsientoDeDiferenciasDeCambioDelCierre_QuitaElTipoDeMovimiento()
        {
            var loAsiento = new Asientos { _Numero = 7, _Tipo_mov = 25 };
            var ldtLineas = new DataTable();
            foreach (string lcColumna in "CUENTA DEFINICION DEBE HABER PUNTEO ASI LINEA DEBEDIV HABERDIV CAMBIO OBSERVACION PROVEEDOR CONTRAPAR FACTURA CONCICONCEP SUPLIDO MANUAL ENTRADAMAN DIVISA REFERENCIA SECUNDARIA FACTURA_EXEN".Split(' '))
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Rows.Add("43000001", "Diferencia de cambio", "10", "0", "False", "ASI1", "1", "0", "0", "1", "", "", "", "", "", "False", "False", "False", "000", "", "False", DBNull.Value);
            ldtLineas.Rows.Add("76800000", "Diferencia de cambio", "0", "10", "False", "ASI2", "2", "0", "0", "1", "", "", "", "", "", "False", "False", "False", "000", "", "False", DBNull.Value);
            foreach (DataRow ldr in ldtLineas.Rows)
                loAsiento._Lineas.Add(new AsientosLinea(loAsiento, ldr));
            Assert.Equal(eTipoMovimientoAsiento.DiferenciasCambioCierre, loAsiento._TipoMovimientoAsiento);

            Assert.True(loAsiento._MarcarTipoMovimientoAsiento(eTipoMovimientoAsiento.Normal));

            Assert.Equal(0, loAsiento._Tipo_mov);
            Assert.Equal(eTipoMovimientoAsiento.Normal, loAsiento._TipoMovimientoAsiento);
        }

        // An invoice entry (customer, income and output-VAT lines) loaded as a whole or line by
        // line asks for the output-VAT line's record in IVAREPER, and for no VAT record of the
        // other lines (whose query had no table and failed the whole batch).
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CargarAsientoDeFactura_PideElIvaDeLaLineaDeIvaRepercutido(bool tlAsientoEntero)
        {
            Global("wc_IvaRep", "47700000");
            Global("wc_IvaSop", "47200000");
            foreach (string lcCuenta in "wc_retreper wc_retsopor wc_recrep wc_recsop wc_prtivsopnd wc_prtivsndpd wc_ctasuplidos".Split(' '))
                Global(lcCuenta, "");
            var ldtTipo = new DataTable();
            ldtTipo.Columns.Add("codigo");
            ldtTipo.Rows.Add("03");
            Responder(s => s.Contains("tipo_iva where  (cta_iv_rep"), ldtTipo);
            var loAsiento = new Asientos { _Numero = 7 };
            var ldtLineas = new DataTable();
            foreach (string lcColumna in "CUENTA DEFINICION DEBE HABER PUNTEO ASI LINEA DEBEDIV HABERDIV CAMBIO OBSERVACION PROVEEDOR CONTRAPAR FACTURA CONCICONCEP SUPLIDO MANUAL ENTRADAMAN DIVISA REFERENCIA SECUNDARIA FACTURA_EXEN HaySecund".Split(' '))
                ldtLineas.Columns.Add(lcColumna);
            ldtLineas.Rows.Add("43000001", "Factura", "121", "0", "False", "ASI1", "1", "0", "0", "1", "", "", "", "F1", "", "False", "False", "False", "000", "", "False", DBNull.Value, "False");
            ldtLineas.Rows.Add("70000000", "Factura", "0", "100", "False", "ASI2", "2", "0", "0", "1", "", "", "", "F1", "", "False", "False", "False", "000", "", "False", DBNull.Value, "False");
            ldtLineas.Rows.Add("47700021", "Factura", "0", "21", "False", "ASI3", "3", "0", "0", "1", "", "", "", "F1", "", "False", "False", "False", "000", "", "False", DBNull.Value, "False");

            if (tlAsientoEntero)
                typeof(Asientos).GetMethod("Load_Asiento_Lineas", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(loAsiento, new object[] { ldtLineas });
            else
                foreach (DataRow ldr in ldtLineas.Rows)
                    loAsiento._Lineas.Add(new AsientosLinea(loAsiento, ldr));

            string lcIva = Assert.Single(_lstSql.Where(s => s.Contains("i.siicuotaaiem")));
            Assert.Contains("FROM [2024AB].dbo.Ivareper", lcIva);
            Assert.Contains("i.asi = 'ASI3'", lcIva);
            Assert.Equal(1, lcIva.Split(new[] { "Select i.empresa" }, StringSplitOptions.None).Length - 1);
        }

        // Emptying an entry while the session has no currency object (the case the reset itself
        // handles for the entry's currency field) resets it to the session's currency.
        [Fact]
        public void DescargarDatos_SinMonedaDeLaSesion_VaciaElAsiento()
        {
            var loAsiento = new Asientos { _Numero = 7 };
            EW_GLOBAL._Moneda = null;

            loAsiento._DescargarDatos();

            Assert.Equal(0, loAsiento._Numero);
            Assert.Empty(loAsiento._Lineas);
        }

        // A line built on its own, with no entry, is not saved (it has no entry number) and says
        // so, instead of failing on the entry it lacks.
        [Fact]
        public void GuardarUnaLineaSinAsiento_NoSeGuardaYNoFalla()
        {
            var loLinea = new AsientosLinea();

            Assert.False(loLinea._Save());
            Assert.DoesNotContain(_lstSql, s => s.Contains("ASIENTOS"));
        }

        // An entry made for a company and a date, as the till's and the collections' entries are
        // (CobrosPrevision, PrevisionCobro_CobrarPrevisiones), and one loaded by its code, as the
        // entry screens load it: both start from the entry's own defaults (Asientos.EventosYConstructoresOrigen.cs).
        [Fact]
        public void AsientoDeEmpresaYFecha_YAsientoPorSuCodigo_SeCrean()
        {
            var loNuevo = new Asientos("02", new DateTime(2024, 3, 1));
            Assert.Equal("02", loNuevo._Empresa);
            Assert.Equal(new DateTime(2024, 3, 1), loNuevo._Fecha);

            var loCargado = new Asientos("2024/00000007");
            Assert.Empty(loCargado._Lineas);
            lock (_lstSql) Assert.Contains(_lstSql, s => s.Contains("00000007"));
        }
    }
}
