using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Xml;
using System.Xml.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Predefined entries (templates, their chains, lines and schedules) and the
    /// collections' portfolio listings. No SQL Server here: statements are captured at
    /// DB._SQLEXEC_Before; those a test answers are served from the program's query cache, the rest
    /// cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class AsientosPredefinidosYCarteraTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<Tuple<Func<string, bool>, DataTable>> _lstRespuestas = new List<Tuple<Func<string, bool>, DataTable>>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly Dictionary<KeyDiccionarioLenCampos, int?> _dicLongitudes = new Dictionary<KeyDiccionarioLenCampos, int?>();
        // Answers stop after this many statements, so a walk that never ends stops in the test.
        private int _nMaxRespuestas = int.MaxValue;

        public AsientosPredefinidosYCarteraTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wa_consolid", new[] { "01" });
            Global("wc_pathinicio", Path.GetTempPath());
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            if (_lstRespuestas.Count > 0)
                DB._SetTimeCacheTo(0);
            _lstRespondidas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int?> loLongitud in _dicLongitudes)
                if (loLongitud.Value.HasValue)
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loLongitud.Key, loLongitud.Value.Value);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(loLongitud.Key);
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Longitud(KeyDiccionarioLenCampos teCampo, int tnLongitud)
        {
            if (!_dicLongitudes.ContainsKey(teCampo))
                _dicLongitudes[teCampo] = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(teCampo, out int lnLongitud) ? lnLongitud : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(teCampo, tnLongitud);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            _lstSql.Add(lcSql);
            DataTable ldt = _lstSql.Count > _nMaxRespuestas ? null : _lstRespuestas.Where(r => r.Item1(lcSql)).Select(r => r.Item2).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespondidas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        // The statements that meet toSi get one row per value of tcColumna from the query cache.
        private void Responder(Func<string, bool> toSi, string tcColumna, params object[] taValores)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna, taValores.Length > 0 ? taValores[0].GetType() : typeof(string));
            foreach (object loValor in taValores)
                ldt.Rows.Add(loValor);
            _lstRespuestas.Add(Tuple.Create(toSi, ldt));
            DB._SetTimeCacheTo(1);
        }

        // 1. Concatenating a template with one whose stored chain loops without passing through it
        // is refused once the loop is seen, instead of walking it without end.
        [Fact]
        public void Concatenar_ConUnaCadenaGuardadaEnBucle_SeRechazaAlVerElBucle()
        {
            Responder(s => s.Contains("SELECT CONCATENAR FROM") && s.Contains("CODIGO = 'B'"), "CONCATENAR", "C");
            Responder(s => s.Contains("SELECT CONCATENAR FROM") && s.Contains("CODIGO = 'C'"), "CONCATENAR", "B");
            var loPlantilla = new AsientoPredefinido();
            loPlantilla._Codigo = "A";
            _lstSql.Clear();
            _nMaxRespuestas = 50;

            loPlantilla._Concatenar = "B";

            Assert.Contains("recursividad", loPlantilla._Error_Message);
            Assert.True(_lstSql.Count(s => s.Contains("SELECT CONCATENAR FROM")) < 10);
        }

        // 2. A line whose account, typed in, does not exist keeps its account and its analytic
        // distribution.
        [Fact]
        public void LineaPredefinida_CuentaQueNoExiste_ConservaSuRepartoAnalitico()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loPlantilla = new AsientoPredefinido();
            var loLineas = new AsientoPredefinido.LineasAsientoPredefinido("A") { _ewMantePrincipal = loPlantilla };
            var loLinea = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 1, _Parent = loLineas };
            typeof(AsientoPredefinido.LineaAsientoPredefinido).GetField("_cCuenta", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loLinea, "62900001");
            loLinea._PlanesAnaliticos._Items.Add(new brinoria.contabilidad.Predefinidos.SecundariasPredefinidos.Secundaria(loLinea._PlanesAnaliticos));

            // Group 9 does not exist (its look-up finds no row).
            loLinea._Cuenta = "9";

            Assert.Equal("El código de nivel 1 9 no existe.", loPlantilla._Error_Message);
            Assert.Equal("62900001", loLinea._Cuenta);
            Assert.Single(loLinea._PlanesAnaliticos._Items);
        }

        // 3. A second configuration given to the same schedule replaces its accounts and variables.
        [Fact]
        public void Tarea_UnaSegundaConfiguracion_SustituyeSusCuentasYVariables()
        {
            var loTarea = new AsientoPredefinidoTarea();

            loTarea._Configuracion = Configuracion(loTarea, "CTA1", "43000001", "IMPORTE", "100");
            loTarea._Configuracion = Configuracion(loTarea, "CTA1", "43000002", "IMPORTE", "250");

            Assert.Equal(new Dictionary<string, string> { { "CTA1", "43000002" }, { "IMPORTE", "250" } }, loTarea._VariablesInformadas);
        }

        // The schedule's configuration as its screen writes it (frmAsientosPredefinidosProgramador._GetXmlConfiguracion).
        private static string Configuracion(AsientoPredefinidoTarea toTarea, string tcCuenta, string tcValorCuenta, string tcVariable, string tcValorVariable)
        {
            DataTable ldtCuentas = toTarea._dtCuentas.Clone();
            ldtCuentas.Rows.Add(tcCuenta, tcValorCuenta, "CLIENTE");
            DataTable ldtVariables = toTarea._dtVariables.Clone();
            ldtVariables.Rows.Add(tcVariable, tcValorVariable);
            var loCuentas = new XElement(ldtCuentas.TableName);
            using (XmlWriter loWriter = loCuentas.CreateWriter()) ldtCuentas.WriteXml(loWriter, true);
            var loVariables = new XElement(ldtVariables.TableName);
            using (XmlWriter loWriter = loVariables.CreateWriter()) ldtVariables.WriteXml(loWriter, true);
            var loPeriodicidad = new XElement("Periodicidad",
                new XElement("habilitado", "True"), new XElement("nombre", "T1"), new XElement("siempre", "True"),
                new XElement("tipoperiodicidad", "ewrbDiariamente"), new XElement("diariamente_repetir", "1"),
                new XElement("semanalmente_repetir", "1"), new XElement("semanalmente_dias", ""),
                new XElement("mensualmente_meses", ""), new XElement("mensualmente_tab", "Dias"),
                new XElement("mensualmente_dias", ""), new XElement("mensualmente_el1", ""), new XElement("mensualmente_el2", ""));
            return new XElement("Config", loPeriodicidad, new XElement("Variables", loCuentas, loVariables)).ToString();
        }

        // 4. A posted line whose account repeats in the template with no line of its amount takes
        // the first template line, instead of failing after the entry was saved.
        [Fact]
        public void RestablecerDefiniciones_CuentaRepetidaSinSuImporte_TomaLaPrimeraLinea()
        {
            var loPrimera = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 1, _Definicion = "PRIMERA", _Debe = "30" };
            var loSegunda = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 2, _Definicion = "SEGUNDA", _Debe = "40" };
            var loCuenta = typeof(AsientoPredefinido.LineaAsientoPredefinido).GetField("_cCuenta", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            loCuenta.SetValue(loPrimera, "62900001");
            loCuenta.SetValue(loSegunda, "62900001");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loAsiento = new Asientos();
            var loLinea = new AsientosLinea(loAsiento) { _Debe = 50m };
            // The posted line's account as the entry holds it once saved (its setter checks CUENTAS).
            object loCampoCuenta = typeof(AsientosLinea).GetField("_ewCampoCuenta", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(loLinea);
            System.Reflection.PropertyInfo loNewVal = loCampoCuenta.GetType().GetProperty("_NewVal");
            if (loNewVal != null) loNewVal.SetValue(loCampoCuenta, "62900001");
            else loCampoCuenta.GetType().GetField("_NewVal").SetValue(loCampoCuenta, "62900001");

            // The generator runs it on each entry it saved (_GenerarAsientos), with the entry's lines.
            typeof(AsientosPredefinidosGenerador).GetMethod("RestablecerDefinicionesLineas", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null,
                    new[] { typeof(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido>), typeof(IEnumerable<IAsientosLinea>), typeof(Dictionary<string, string>) }, null)
                .Invoke(null, new object[] { new[] { loPrimera, loSegunda }, new IAsientosLinea[] { loLinea }, null });

            Assert.Equal("PRIMERA", loLinea._Definicion);
        }

        // 5. The portfolio listing with only the lower end of the salesperson range, or only one
        // end of the note due dates, keeps that condition.
        [Fact]
        public void AutoCartera_SoloElPrincipioDelRango_FiltraDesdeEl()
        {
            Global("wl_vencob", false);
            var loListado = new AutoCartera();
            loListado._Filtros = new Dictionary<string, object> { { "Vendedor2Desde", "V5" }, { "FechaDesde", new DateTime(2024, 3, 1) } };
            loListado._Opciones = new Dictionary<string, object> { { "lFiltrarprevisiones", true } };

            try { loListado._DataTable(); } catch (Exception) { }

            string lcSql = Assert.Single(_lstSql, s => s.Contains("PREVI_CL"));
            Assert.Contains("AND p.vendedor >= 'V5'", lcSql);
            Assert.Contains("p.vencim >= '2024-03-01T00:00:00'", lcSql);
        }

        // 6. The note due dates picked one by one go into the statement quoted.
        [Fact]
        public void AutoCartera_ListaDeFechas_VaEntreComillas()
        {
            Global("wl_vencob", false);
            var loListado = new AutoCartera();
            loListado._Filtros = new Dictionary<string, object> { { "FechaLista", new List<string> { "2024-03-01", "2024-03-05" } } };
            loListado._Opciones = new Dictionary<string, object> { { "lFiltrarprevisiones", true } };

            try { loListado._DataTable(); } catch (Exception) { }

            string lcSql = Assert.Single(_lstSql, s => s.Contains("PREVI_CL"));
            Assert.Contains("(p.vencim = '2024-03-05' AND p.pagare = '' ) OR (p.vencim2 = '2024-03-05' AND p.pagare <> '')", lcSql);
        }

        // 7. The notes' portfolio with only the lower end of the salesperson range looks for the
        // notes' instalments from that salesperson on.
        [Fact]
        public void AutoCarteraPagares_SoloElPrincipioDelRangoDeVendedores_FiltraDesdeEl()
        {
            Global("wl_vencob", false);
            var loListado = new AutoCarteraPagares();
            loListado._Filtros = new Dictionary<string, object> { { "Vendedor2Desde", "V5" } };
            loListado._Opciones = new Dictionary<string, object>();

            try { loListado._DataTable(); } catch (Exception) { }

            // The first instalments' query is the one that takes the salesperson filter.
            string lcSql = _lstSql.First(s => s.Contains("PREVI_CL"));
            Assert.Contains("AND p.vendedor >= 'V5'", lcSql);
        }

        // 8. A payment grouping opened by its typed number looks the number up padded to the
        // invoice width, as PREVIS keeps it.
        [Fact]
        public void AgrupacionPrevisionesPago_ConSuNumeroCorto_LoBuscaAlineado()
        {
            Longitud(KeyDiccionarioLenCampos.wn_factcompra, 10);
            Longitud(KeyDiccionarioLenCampos.wn_digitos, 9);

            new AgrupacionPrevisionesPago("A5", "400000001");

            string lcSql = Assert.Single(_lstSql, s => s.StartsWith("select factura from"));
            Assert.Contains("proveedor='400000001' and factura='        A5'", lcSql);
        }
    }
}
