using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Interficies;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Bank reconciliation (statement import, manual checks, the listing),
    /// tax transaction codes and collection remittances. No SQL Server here: each statement is
    /// captured and cancelled at DB._SQLEXEC_Before, except those a test answers in the
    /// program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ConciliacionYRemesasTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public ConciliacionYRemesasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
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
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key, StringComparison.OrdinalIgnoreCase)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespuestas) _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private static object Miembro(object toObjeto, string tcNombre, object toValor = null)
        {
            for (Type loTipo = toObjeto.GetType(); loTipo != null; loTipo = loTipo.BaseType)
            {
                const BindingFlags lnFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo loCampo = loTipo.GetField(tcNombre, lnFlags);
                if (loCampo != null) { if (toValor != null) loCampo.SetValue(toObjeto, toValor); return loCampo.GetValue(toObjeto); }
                PropertyInfo loPropiedad = loTipo.GetProperty(tcNombre, lnFlags);
                if (loPropiedad != null) { if (toValor != null) loPropiedad.SetValue(toObjeto, toValor); return loPropiedad.GetValue(toObjeto); }
            }
            throw new MissingMemberException(toObjeto.GetType().Name, tcNombre);
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            MethodInfo loMetodo = toObjeto.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == tcMetodo && m.GetParameters().Length == taArgs.Length);
            try { return loMetodo.Invoke(toObjeto, taArgs); }
            catch (TargetInvocationException loEx) { throw loEx.InnerException; }
        }

        /// <summary>A VAT entry as the tax books read it, with the fields that pick its code.</summary>
        private static DatosIVABase DatosIva(int tnOperacion, bool tlExento, bool tlServicios, int tnTipo = 0, string tcTipoIva = "")
        {
            var loDatos = new DatosIVABase();
            Miembro(loDatos, "_nOperacion", tnOperacion);
            Miembro(loDatos, "_lEsIvaExento", tlExento);
            Miembro(loDatos, "_lIvaServ", tlServicios);
            Miembro(loDatos, "_nIVATipo", tnTipo);
            Miembro(loDatos, "_cTipoIVA", tcTipoIva);
            return loDatos;
        }

        private class CodigoConGanchoDeducible : CodigoTransaccionBase
        {
            public CodigoConGanchoDeducible(IDatosIVA toDatos) : base(toDatos, false) { }
            public override eCodigosTransacciones? _CodigoTransaccionDeducible() { return eCodigosTransacciones.OperacionesExentas; }
        }

        // Charged OSS/IOSS entries: one not exempt gets the subject code (goods or services), and
        // an exempt delivery of goods the not-subject goods code.
        [Theory]
        [InlineData(32, false, false, eCodigosTransacciones.EntregasBienesSujetasRegUnionOSS)]
        [InlineData(32, false, true, eCodigosTransacciones.PrestacionServiciosSujetasRegUnionOSS)]
        [InlineData(34, false, false, eCodigosTransacciones.VentasDistanciaBienesSujetasImportadosIOSS)]
        [InlineData(32, true, false, eCodigosTransacciones.EntregasBienesNoSujetasRegUnionOSS)]
        public void CodigoTransaccion_OperacionesOssDevengadas(int tnOperacion, bool tlExento, bool tlServicios, eCodigosTransacciones teEsperado)
        {
            using (var loCodigo = new CodigoTransaccionBase(DatosIva(tnOperacion, tlExento, tlServicios), true))
                Assert.Equal(teEsperado, loCodigo._CodigoTransaccion);
        }

        // Deductible entries: an IGIC import (DUA) whose rate is flagged as investment good in
        // TIPO_IVA (b_inv, a bit) gets the investment import code; a subclass's deductible hook
        // decides the code of a deductible entry.
        [Fact]
        public void CodigoTransaccion_DeducibleImportacionIgicDeInversionYGancho()
        {
            DataTable ldtTipos = new DataTable();
            ldtTipos.Columns.Add("codigo", typeof(string));
            ldtTipos.Columns.Add("tipo", typeof(int));
            ldtTipos.Columns.Add("b_inv", typeof(bool));
            ldtTipos.Rows.Add("I7", 1, true);
            ldtTipos.Rows.Add("I3", 1, false);
            _dicRespuestas["SELECT codigo, nombre, iva, recarg,cero, b_inv, tipo,"] = ldtTipos;

            using (var loInversion = new CodigoTransaccionBase(DatosIva(9, false, false, 1, "I7"), false))
            using (var loCorriente = new CodigoTransaccionBase(DatosIva(9, false, false, 1, "I3"), false))
            using (var loGancho = new CodigoConGanchoDeducible(DatosIva(9, false, false, 1, "I3")))
            {
                Assert.Equal(eCodigosTransacciones.ImportacionesBienesServiciosInversion, loInversion._CodigoTransaccion);
                Assert.Equal(eCodigosTransacciones.ImportacionesBienesServiciosCorrientes, loCorriente._CodigoTransaccion);
                Assert.Equal(eCodigosTransacciones.OperacionesExentas, loGancho._CodigoTransaccion);
            }
        }

        // A CSB43 file with a movement dated outside the reconciliation's range, when the user
        // does not answer Yes to recovering such movements: only the movement in range is imported.
        [Fact]
        public void Conciliacion_Csb43SinRecuperarLosDeFueraDeFechas()
        {
            string lcFichero = Path.Combine(Path.GetTempPath(), "csb43_" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(lcFichero, new[]
            {
                "22" + "    0000" + "240315" + "240315" + "02000" + "2" + "00000000012345" + "0000000000" + "DENTRO DEL PERIODO",
                "22" + "    0000" + "240415" + "240415" + "02000" + "2" + "00000000067890" + "0000000000" + "FUERA DEL PERIODO"
            });
            List<DateTime> llFechas = null;
            try
            {
                var loResultado = VentanaPrograma.Abrir(() =>
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                    var loConciliacion = new Conciliacion { _CuentaTesoreria = "5720001", _FechaIni = new DateTime(2024, 3, 1), _FechaFin = new DateTime(2024, 3, 31) };
                    loConciliacion._CSB43(lcFichero);
                    llFechas = ((IEnumerable<Conciliacion.ExtractoBancario>)Miembro(loConciliacion, "_LineasExtractoBancario")).Select(l => l._Fecha).ToList();
                    return null;
                });
                VentanaPrograma.Escribir(_oSalida, loResultado);
                Assert.Empty(loResultado.Errores);
            }
            finally
            {
                File.Delete(lcFichero);
            }

            Assert.Equal(new[] { new DateTime(2024, 3, 15) }, llFechas);
        }

        // Saving a statement that holds no lines (all of them deleted) is a no-op.
        [Fact]
        public void Conciliacion_GuardarExtractoSinLineas()
        {
            var loConciliacion = new Conciliacion();

            Assert.True(loConciliacion._SaveExtractoBancario());
        }

        // The reconciliation listing opened with its saved status "all": the status combo sets
        // the status (not the date type), and the reconciled statement lines are filtered by the
        // chosen bank account.
        [Fact]
        public void ConciliacionBancaria_ConciliadosDelExtractoFiltradosPorCuenta()
        {
            var loListado = new ConciliacionBancaria();
            loListado._Filtros = new Dictionary<string, object> { { "BancoUnico", "5720001" } };
            using (var loEstado = new ewcombobox())
            {
                loEstado.Items.AddRange(new object[] { "Conciliados", "Pendientes extracto", "Pendientes apuntes", "Todos" });
                loEstado.SelectedIndex = 3;
                loListado._SetDefaultValues(null, new Dictionary<string, object> { { "cmbConciliadosPendie", loEstado } });
            }

            Llamar(loListado, "Proceso");

            string lcSql = _lstSql.Single(s => s.Contains("concilia.CONCILIADO = 1"));
            Assert.Contains("concilia.cuenta = '5720001'", lcSql);
        }

        // Forecast rows added to a new collection remittance: one line each, no empty line left.
        [Fact]
        public void RemesaDeCobro_PrevisionesPorFilasUnaLineaCadaUna()
        {
            Global("wc_cliente", "4300000");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            DataTable ldtPrevis = new DataTable();
            foreach (string lcColumna in new[] { "asi", "banco", "factura", "cliente", "divisa", "concepto", "mandato", "tipade19" })
                ldtPrevis.Columns.Add(lcColumna, typeof(string));
            foreach (string lcColumna in new[] { "remesa", "periodo", "orden", "pendiente", "impagado" })
                ldtPrevis.Columns.Add(lcColumna, typeof(int));
            foreach (string lcColumna in new[] { "importe", "importediv", "cambio" })
                ldtPrevis.Columns.Add(lcColumna, typeof(decimal));
            foreach (string lcColumna in new[] { "emision", "vencim", "fecreme" })
                ldtPrevis.Columns.Add(lcColumna, typeof(DateTime));
            ldtPrevis.Columns.Add("asiento", typeof(bool));
            ldtPrevis.Rows.Add("", "", "F-1", "43000001", "000", "Fra F-1", "", "", 0, 2024, 1, 0, 0, 100m, 100m, 1m, new DateTime(2024, 3, 1), new DateTime(2024, 4, 1), null, false);
            ldtPrevis.Rows.Add("", "", "F-2", "43000002", "000", "Fra F-2", "", "", 0, 2024, 1, 0, 0, 50m, 50m, 1m, new DateTime(2024, 3, 2), new DateTime(2024, 4, 2), null, false);
            var loRemesa = new RemesaBancariaCobro();
            loRemesa._Numero = "7";
            loRemesa._TipoDocumentoRemesa = TipoDocumentoRemesa.Previsiones;

            Assert.True(loRemesa._AddPrevisiones(ldtPrevis.Select(), out DataRow[] laNoAnadidas), loRemesa._Error_Message);

            var loDetalle = (RemesaBancariaCobro.RemesaBancariaDetallePreviCl)Miembro(loRemesa, "remesaBancariaDetallePreviCl");
            Assert.Empty(laNoAnadidas);
            Assert.Equal(new[] { "F-1", "F-2" }, loDetalle._Items.Select(l => (l._Factura ?? "").Trim()).ToArray());
        }

        // Payment forecasts that could not be added to a payment remittance: their list opens
        // (its key columns hidden) and holds the columns that "Ver previsión" reads back.
        [Fact]
        public void RemesaDePago_ListaDePrevisionesNoAnadidas()
        {
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            List<string> llColumnas = null;
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                // The list is read and then left with Cancel, which ends its loop.
                var loTimer = new System.Windows.Forms.Timer { Interval = 300 };
                loTimer.Tick += (s, e) =>
                {
                    foreach (Seleccionar loLista in System.Windows.Forms.Application.OpenForms.OfType<Seleccionar>().Where(f => f.Visible).ToList())
                    {
                        llColumnas = loLista._DataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
                        loLista.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                        loLista.Close();
                    }
                };
                loTimer.Start();
                try
                {
                    var loPrevision = new PrevisionPago { _Empresa = "01", _Proveedor = "40000001", _Factura = "F-1", _Ejercicio = 2024, _Numereb = 1 };
                    using (var loForm = new brinoria.contabilidad.Form.frmRemesaBancariaPago())
                        Llamar(loForm, "mostrarPrevPagoNoAnadidas", new List<PrevisionPago> { loPrevision });
                }
                finally
                {
                    loTimer.Stop();
                    loTimer.Dispose();
                }
                return null;
            }, false);
            VentanaPrograma.Escribir(_oSalida, loResultado);

            Assert.Empty(loResultado.Errores);
            Assert.NotNull(llColumnas);
            Assert.Subset(new HashSet<string>(llColumnas), new HashSet<string> { "empresa", "ejercicio", "proveedor", "factura", "numereb", "pendiente" });
        }

        // A note line taken out of a collection remittance releases the note (PAGARE_C.REMESA = 0).
        [Fact]
        public void RemesaDeCobro_QuitarUnPagareLoLibera()
        {
            Global("wc_cliente", "4300000");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            var loRemesa = new RemesaBancariaCobro();
            loRemesa._Numero = "7";
            loRemesa._TipoDocumentoRemesa = TipoDocumentoRemesa.Pagares;
            var loDetalle = (RemesaBancariaCobro.RemesaBancariaDetallePagares)Miembro(loRemesa, "remesaBancariaDetallePagares");
            var loLinea = loDetalle._NewItem();
            loLinea._Empresa = "01";
            loLinea._Cuenta = "43000001";
            loLinea._Pagare = "P-1";
            loDetalle._Items.Remove(loLinea);
            _lstSql.Clear();

            loDetalle._UpdateItem(loLinea);

            Assert.Contains(_lstSql, s => s.StartsWith("Update [2024AB].dbo.pagare_c set remesa=0 Where empresa='01'", StringComparison.OrdinalIgnoreCase) && s.Contains("P-1"));
        }
    }
}
