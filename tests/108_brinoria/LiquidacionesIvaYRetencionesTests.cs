using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// VAT and withholding settlements and their reversal, the cash-basis (RECC) listings, the VAT
    /// books' period filters and the input-VAT order counters. No SQL Server here: each statement
    /// is captured and cancelled at DB._SQLEXEC_Before, except those a test answers in the
    /// program's query cache; the data a step works on is put in its tables directly.
    /// </summary>
    [Collection("Sesion108")]
    public class LiquidacionesIvaYRetencionesTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public LiquidacionesIvaYRetencionesTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SetTimeCacheTo(1);
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement that begins as one a test answers is served by the query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        /// <summary>The process or book without its constructor (which reads the session's data), with its period objects.</summary>
        private static object Crear(Type toClase)
        {
            object loObjeto = FormatterServices.GetUninitializedObject(toClase);
            foreach (FieldInfo loCampo in toClase.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (loCampo.FieldType.Name.StartsWith("Periodo") && loCampo.FieldType.IsClass && loCampo.FieldType.GetConstructor(Type.EmptyTypes) != null)
                    loCampo.SetValue(loObjeto, Activator.CreateInstance(loCampo.FieldType));
            return loObjeto;
        }

        private static T Crear<T>()
        {
            return (T)Crear(typeof(T));
        }

        private static void Poner(object toObjeto, string tcNombre, object toValor)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) { loCampo.SetValue(toObjeto, toValor); return; }
                PropertyInfo loPropiedad = loTipo.GetProperty(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loPropiedad != null && loPropiedad.CanWrite) { loPropiedad.SetValue(toObjeto, toValor); return; }
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Leer(object toObjeto, string tcNombre)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                FieldInfo loCampo = loTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loCampo != null) return loCampo.GetValue(toObjeto);
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                MethodInfo loMetodo = loTipo.GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (loMetodo != null)
                {
                    try { return loMetodo.Invoke(toObjeto, taArgs); }
                    catch (TargetInvocationException loEx) { throw loEx.InnerException; }
                }
            }
            throw new MissingMethodException(toObjeto.GetType().Name, tcMetodo);
        }

        /// <summary>Rows of a VAT book as the RECC reordering reads them (numfra, cuenta, ivacj).</summary>
        private static DataTable Libro(params object[] taNumfraCuentaIvacj)
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("numfra", typeof(string));
            ldt.Columns.Add("cuenta", typeof(string));
            ldt.Columns.Add("ivacj", typeof(bool));
            for (int i = 0; i < taNumfraCuentaIvacj.Length; i += 3)
                ldt.Rows.Add(taNumfraCuentaIvacj[i], taNumfraCuentaIvacj[i + 1], taNumfraCuentaIvacj[i + 2]);
            return ldt;
        }

        // Each period step of a settlement or its reversal, when the statement that marks the
        // period fails, reports the failure so that the caller rolls the transaction back.
        [Theory]
        [InlineData(typeof(LiquidacionIva))]
        [InlineData(typeof(LiquidacionRetenciones))]
        [InlineData(typeof(DesLiquidacionIva))]
        [InlineData(typeof(DesLiquidacionRetenciones))]
        public void Periodo_ActualizacionFallidaNoSeDaPorBuena(Type toClase)
        {
            object loProceso = Crear(toClase);
            Poner(loProceso, "_cEmpresa", "01");

            bool llOk = (bool)Llamar(loProceso, "actualizarCamposAsiPeriodo");

            Assert.False(llOk);
            Assert.Contains(_lstSql, s => s.StartsWith("update ", StringComparison.OrdinalIgnoreCase));
        }

        // Reversing a VAT settlement with a RECC entry: when the IVACJREPER rows cannot be
        // deleted, the step stops there and neither deletes the IVACJSOPOR rows nor the entry.
        [Fact]
        public void DesLiquidacionIva_BorradoIvacjreperFallidoDetieneElProceso()
        {
            var loProceso = Crear<DesLiquidacionIva>();
            Poner(loProceso, "_cEmpresa", "01");
            Poner(loProceso, "_lcAny", "2024");
            loProceso._PeriodoIvaADesLiquidar._Periodo = 3;
            loProceso._PeriodoIvaADesLiquidar._Asi_Recc = "RECC000001";

            bool llOk = (bool)Llamar(loProceso, "desLiquidarRegCriCaja");

            Assert.False(llOk);
            Assert.Contains(_lstSql, s => s.StartsWith("delete from [COMU0001].dbo.ivacjreper", StringComparison.OrdinalIgnoreCase));
            Assert.DoesNotContain(_lstSql, s => s.IndexOf("ivacjsopor", StringComparison.OrdinalIgnoreCase) >= 0 && s.StartsWith("delete", StringComparison.OrdinalIgnoreCase));
        }

        // Official input-VAT book: the cash-basis rows follow their own invoice and supplier, also
        // when two suppliers' invoices share a number, and those of an invoice with no ordinary row
        // are kept.
        [Fact]
        public void IvaSoportado_FilasReccDeCadaProveedorYFacturaSeConservan()
        {
            var loLibro = Crear<IVASoportado>();
            object[] laArgs = { Libro("F1", "400001", false, "F1", "400002", false, "F1", "400001", true, "F1", "400002", true, "F9", "400003", true) };

            Llamar(loLibro, "OrdenarRegistrosRECC", laArgs);

            DataTable ldt = (DataTable)laArgs[0];
            Assert.Equal(new[] { "F1/400001/False", "F1/400001/True", "F1/400002/False", "F1/400002/True", "F9/400003/True" },
                ldt.AsEnumerable().Select(r => r["numfra"] + "/" + r["cuenta"] + "/" + r["ivacj"]).ToArray());
        }

        // Official output-VAT book: the cash-basis rows of an invoice with no ordinary row stay.
        [Fact]
        public void IvaRepercutido_FilasReccDeFacturaSinFilasOrdinariasSeConservan()
        {
            var loLibro = Crear<IVARepercutido>();
            object[] laArgs = { Libro("A1", "430001", false, "A1", "430001", true, "A2", "430002", true) };

            Llamar(loLibro, "OrdenarRegistrosRECC", laArgs);

            DataTable ldt = (DataTable)laArgs[0];
            Assert.Equal(new[] { "A1/False", "A1/True", "A2/True" }, ldt.AsEnumerable().Select(r => r["numfra"] + "/" + r["ivacj"]).ToArray());
        }

        // Output-VAT summary box: the rows already loaded, in the book and in the corrected quotas
        // table, are marked as invoices ('N').
        [Fact]
        public void IvaRepercutido_FilasYaCargadasQuedanMarcadasComoFactura()
        {
            var loLibro = Crear<IVARepercutido>();
            Poner(loLibro, "_lCuadroResumen", true);
            object[] laArgs = { Libro("A1", "430001", false), Libro("A2", "430002", false) };

            Llamar(loLibro, "TipoRegistroFacturas", laArgs);

            Assert.Equal("N", ((DataTable)laArgs[0]).Rows[0]["tipodoc"]);
            Assert.Equal("N", ((DataTable)laArgs[1]).Rows[0]["tipodoc"]);
        }

        // VAT book of a split year filtered by a list of periods 9, 10 and 11: the range runs from
        // 9 to 11.
        [Fact]
        public void Iva_ListaDePeriodosEjercicioPartidoOrdenaPorNumero()
        {
            var loLibro = Crear<IVASoportado>();
            DataTable ldtPeriodos = new DataTable();
            ldtPeriodos.Columns.Add("periodo", typeof(string));
            ldtPeriodos.Columns.Add("sopor", typeof(DateTime));
            Poner(loLibro, "_dtPeriodos", ldtPeriodos);
            Poner(loLibro, "_lParti", true);
            Poner(loLibro, "diccionarioControlesFiltros", new Dictionary<string, object>());
            Poner(loLibro, "_Filtros", new Dictionary<string, object> { { "PeriodoLista", new List<string> { "24/9", "24/10", "24/11" } } });

            Llamar(loLibro, "_FiltroPeriodo");

            Assert.Equal("24/9", Leer(loLibro, "_cPeriodoDesde"));
            Assert.Equal("24/11", Leer(loLibro, "_cPeriodoHasta"));
        }

        // Saving a company's input-VAT order counter of one document type leaves its other
        // document types' rows of the same series in ORD_SOP.
        [Fact]
        public void ContadorOrdenSoportado_GuardarBorraSoloSuTipoDeDocumento()
        {
            Type loTipo = typeof(ContadorOrdenSoportado).GetNestedType("ContadoresEmpresa", BindingFlags.NonPublic | BindingFlags.Public);
            object loContador = Activator.CreateInstance(loTipo, "01", "10", 100000005, 2);

            Llamar(loContador, "_Save");

            string lcDelete = Assert.Single(_lstSql, s => s.StartsWith("DELETE FROM [2024AB].dbo.ORD_SOP", StringComparison.OrdinalIgnoreCase));
            Assert.Contains("TIPODOC = " + DB.SQLString(2), lcDelete);
        }

        // The cash-basis collections listing of an entry whose output-VAT row has no surcharge
        // (a database null) lists it with base plus VAT as its total.
        [Fact]
        public void CobrosPagosRecc_RecargoNuloNoRompeElListado()
        {
            DataTable ldtIva = new DataTable();
            ldtIva.Columns.Add("numfra", typeof(string));
            ldtIva.Columns.Add("asi", typeof(string));
            ldtIva.Columns.Add("tipo_iva", typeof(string));
            ldtIva.Columns.Add("bimpo", typeof(decimal));
            ldtIva.Columns.Add("iva", typeof(decimal));
            ldtIva.Columns.Add("recargo", typeof(decimal));
            ldtIva.Columns.Add("porcen_iva", typeof(decimal));
            ldtIva.Columns.Add("porcen_rec", typeof(decimal));
            ldtIva.Columns.Add("fecha", typeof(DateTime));
            ldtIva.Columns.Add("fecmax", typeof(DateTime));
            ldtIva.Rows.Add("A1", "ASI0000001", "03", 100m, 21m, DBNull.Value, 21m, 0m, new DateTime(2024, 1, 15), new DateTime(2024, 12, 31));
            _dicRespuestas["Select ivareper.* From"] = ldtIva;
            DataTable ldtCobros = new DataTable();
            foreach (string lcColumna in new[] { "tipo_iva", "factura", "cuenta" })
                ldtCobros.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in new[] { "bimpo", "iva", "recargo" })
                ldtCobros.Columns.Add(lcColumna, typeof(decimal));
            ldtCobros.Columns.Add("fechacobro", typeof(DateTime));
            ldtCobros.Columns.Add("liquidacio", typeof(int));
            ldtCobros.Columns.Add("liq_op", typeof(int));
            ldtCobros.Rows.Add("03", "A1", "43000001", 50m, 10.5m, 0m, new DateTime(2024, 3, 1), 0, 0);
            _dicRespuestas["Select * From [COMU0001].dbo.ivacjreper"] = ldtCobros;
            var loListado = new CobrosPagosRECC();
            loListado._Filtros = new Dictionary<string, object> { { "AsientoUnico", 1m } };

            DataTable ldtResultado = loListado._DataTable();

            DataRow ldrPendiente = Assert.Single(ldtResultado.Select("bold = true"));
            Assert.Equal(60.5m, ldrPendiente["total"]);
        }
    }
}
