using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using CallaBex.S50.Fabricacion.Visual.Forms;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Manufacturing: the cost report lines of production and transformation notes, the
    /// cost summary of a cost report and the list of manufacturing templates. Statements are captured
    /// through DB._SQLEXEC_Before; an operation's look-up is answered from the query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class FabricacionPartesYPlantillasTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        // Statement fragment -> the rows that answer it.
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly object _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa");

        // Operation code -> name of its operation type (OPERACION joined to TIPOOPERAC).
        private readonly Dictionary<string, string> _dicTiposOperacion = new Dictionary<string, string>
        {
            { "OP1", "Corte" }, { "OP2", "Pintura" }, { "OP3", "Montaje" }
        };

        public FabricacionPartesYPlantillasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _cEmpresa);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            Match loCodigo = Regex.Match(tcSql, @"OPERACION AS T .* WHERE T\.CODIGO = '(\w+)'");
            if (loCodigo.Success && _dicTiposOperacion.ContainsKey(loCodigo.Groups[1].Value))
            {
                var ldt = new DataTable();
                foreach (string lcColumna in new[] { "CODIGO", "NOM_TIPO", "TIPO", "NOM_OPERA" })
                    ldt.Columns.Add(lcColumna);
                ldt.Rows.Add(loCodigo.Groups[1].Value, "", "", _dicTiposOperacion[loCodigo.Groups[1].Value]);
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(tcSql);
            }
            string lcSql = tcSql;
            KeyValuePair<string, DataTable> loRespuesta = _dicRespuestas.FirstOrDefault(r => lcSql.Contains(r.Key));
            if (loRespuesta.Value != null)
            {
                MemoryCache.Default.Set(tcSql, loRespuesta.Value.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(tcSql);
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        // The template list of a manufacturing type: the PREDET_TIPO column and FROM are apart, so the
        // statement is valid SQL.
        [Fact]
        public void PlantillasDeFabricacion_ConTipo_LaConsultaSeparaLaColumnaDelFrom()
        {
            var loPlantillas = new ReportTemplatesFabricacion("01") { _TipoFabricacion = "T1" };

            loPlantillas._GetReportsPredetByTipo();

            string lcSql = _lstSql.Single(s => s.Contains("REPLAN r"));
            Assert.Contains("as PREDET_TIPO FROM [COMU0001].dbo.REPLAN r", lcSql);
        }

        // Hours typed on a cost report line before its start time (and the same report number on two
        // lines, with no cost type found) neither throw nor invent an end time.
        [Fact]
        public void LineasDePartes_HorasSinHoraDeInicioYParteRepetido_NoFallan()
        {
            var loProduccion = new ProduccionPartes();
            var loLineaP1 = new ProduccionPartes.Linia { _Parent = loProduccion };
            var loLineaP2 = new ProduccionPartes.Linia { _Parent = loProduccion };
            var loTransformacion = new TransformacionPartes();
            var loLineaT1 = new TransformacionPartes.Linia { _Parent = loTransformacion };
            var loLineaT2 = new TransformacionPartes.Linia { _Parent = loTransformacion };

            loLineaP1._Horas = "02:30";
            loLineaT1._Horas = "02:30";
            loLineaP1._Numero = "7";
            loLineaP2._Numero = "7";
            loLineaT1._Numero = "7";
            loLineaT2._Numero = "7";

            Assert.Equal(new[] { "02:30", "", "02:30", "" }, new[] { loLineaP1._Horas, loLineaP1._Hora_Fin, loLineaT1._Horas, loLineaT1._Hora_Fin });
            Assert.Equal(new[] { "         7", "         7" }, new[] { loLineaP2._Numero, loLineaT2._Numero });
        }

        // A line's operation changes to one of another type: its cost leaves the old type's row and
        // goes to the new type's row, whether that row exists (Pintura) or is new (Montaje).
        [Fact]
        public void ResumenDeCostes_AlCambiarLaOperacion_PasaElCosteDeTipoATipo()
        {
            var loParte = (PartesCostes)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(PartesCostes));
            loParte._dtResumenPorTipoOperacion = new DataTable();
            loParte._dtResumenPorTipoOperacion.Columns.Add(frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString(), typeof(string));
            loParte._dtResumenPorTipoOperacion.Columns.Add(frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString(), typeof(decimal));
            loParte._dtResumenPorTipoOperacion.Columns.Add(frmPartesCostes.NomColsTipoOperaciones.PorcTipoOperacion.ToString(), typeof(decimal));
            loParte._dtResumenPorTipoOperacion.Rows.Add("Corte", 100m, 0m);
            loParte._dtResumenPorTipoOperacion.Rows.Add("Pintura", 50m, 0m);

            // A line of 30 moves from OP1 (Corte) to OP2 (Pintura), then to OP3 (Montaje) costing 20.
            loParte._RecalculoLineas("OP2", "OP1", 30m, 30m);
            var laPaso1 = Totales(loParte);
            loParte._RecalculoLineas("OP3", "OP2", 20m, 30m);

            Assert.Equal(new Dictionary<string, decimal> { { "Corte", 70m }, { "Pintura", 80m } }, laPaso1);
            Assert.Equal(new Dictionary<string, decimal> { { "Corte", 70m }, { "Pintura", 50m }, { "Montaje", 20m } }, Totales(loParte));
        }

        /// <summary>
        /// Runs a step on the program's UI thread in company 01 of 2024 as the start leaves it
        /// (its user, company, lot settings and data access), putting everything back afterwards.
        /// </summary>
        private VentanaPrograma.Resultado EnLaEmpresa(Func<object> toPaso)
        {
            var loGlobales = new[] { "wl_normal", "wo_lotesconfig", "wc_usuario", "wc_any", "wc_point", "wc_separator" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));
            var loSesion = brinoria.usuario.Usuario._This;
            var loEmpresa = EW_GLOBAL._Empresa;
            var loEsquemas = DB._dicCacheSchema;
            try
            {
                DB._dicCacheSchema = new Dictionary<string, DB._TableInformationSchema>();
                sage._50.main_s50.RegisterTypesDependencyInjector();
                new CallaBex.S50.AddonsVirtuales.RegisterTypesAddon().RegisterTypes();
                EW_GLOBAL.ValorEnClave_VarGlob("wl_normal", true);
                EW_GLOBAL.ValorEnClave_VarGlob("wo_lotesconfig", new LotesConfig());
                EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
                EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
                EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
                brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
                EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
                var loResultado = VentanaPrograma.Abrir(toPaso);
                VentanaPrograma.Escribir(_oSalida, loResultado);
                return loResultado;
            }
            finally
            {
                brinoria.usuario.Usuario._This = loSesion;
                EW_GLOBAL._Empresa = loEmpresa;
                DB._dicCacheSchema = loEsquemas;
                foreach (KeyValuePair<string, object> loGlobal in loGlobales)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            }
        }

        // A production note's screen rebound after its note was replaced by another (the note
        // refreshes its screen through _Refresh) shows the new note's reference and total cost,
        // not the previous note's.
        [Fact]
        public void AlbaranDeProduccion_OtraNotaEnLaPantalla_MuestraSusDatos()
        {
            var laMostrado = new List<string>();
            // The columns of the note's header (C_PROD) that the screen shows, and the company's
            // production defaults.
            var ldtEsquema = new DataTable();
            foreach (string lcColumna in new[] { "COLUMN_NAME", "DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "NUMERIC_PRECISION", "COLUMN_DEFAULT" })
                ldtEsquema.Columns.Add(lcColumna);
            foreach (string lcColumna in new[] { "EMPRESA", "NUMERO", "ALMACEN", "OPERARIO", "OBRA", "ARTICULO", "TALLA", "COLOR", "OBSERVA", "REFERENCIA", "ASI" })
                ldtEsquema.Rows.Add(lcColumna, "char", "10", null, null);
            foreach (string lcColumna in new[] { "FECHA", "F_ACABADO" })
                ldtEsquema.Rows.Add(lcColumna, "smalldatetime", null, null, null);
            foreach (string lcColumna in new[] { "ACABADO", "TRASPASADO", "ACTCOSTPRI" })
                ldtEsquema.Rows.Add(lcColumna, "bit", null, null, null);
            foreach (string lcColumna in new[] { "ENTRADA", "PESO", "PORC_ESTRU", "PMCOM", "COMPONUNIT", "PARTEUNIT", "ESTRUCUNIT", "TOTALCOSTE", "TOTALCOMPO", "TOTALPARTE", "TOTALESTRU" })
                ldtEsquema.Rows.Add(lcColumna, "numeric", null, "15", null);
            _dicRespuestas["INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'C_PROD'"] = ldtEsquema;
            foreach (string lcCampo in new[] { "PORESTRUP", "ACTCOSTPRI", "STOCK" })
            {
                var ldtValor = new DataTable();
                ldtValor.Columns.Add(lcCampo, lcCampo == "PORESTRUP" ? typeof(decimal) : typeof(bool));
                ldtValor.Rows.Add(lcCampo == "PORESTRUP" ? (object)0m : false);
                _dicRespuestas["SELECT TOP 1 " + lcCampo + " FROM"] = ldtValor;
            }
            var loResultado = EnLaEmpresa(() =>
            {
                var loForm = new frmAlbaranProduccion();
                try
                {
                    // The screen's note is set as the Documento setter sets it (that setter's
                    // _RemoveEvent looks up Control's field EventMouseClick, which Mono's Control
                    // lacks, so Mono stops there).
                    var loDocumento = typeof(brinoria.formul.FormBaseDocumento).GetField("_oDocumento", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    foreach (int lnNota in new[] { 1, 2 })
                    {
                        var loNota = new AlbaranProduccion { _Referencia = "REF" + lnNota, _Total_Coste = 100m * lnNota };
                        loDocumento.SetValue(loForm, loNota);
                        loForm._Refresh();
                    }
                    laMostrado.Add(((System.Windows.Forms.Control)VentanaPrograma.Campo(loForm, "ewtextboxReferencia")).Text.Trim());
                    laMostrado.Add(((System.Windows.Forms.Control)VentanaPrograma.Campo(loForm, "ewlabelTotalCosteValor")).Text.Trim());
                }
                finally
                {
                    loForm.Close();
                    loForm.Dispose();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(2, laMostrado.Count);
            Assert.Equal("REF2", laMostrado[0]);
            Assert.StartsWith("200", laMostrado[1]);
        }

        private static Dictionary<string, decimal> Totales(PartesCostes toParte)
        {
            return toParte._dtResumenPorTipoOperacion.AsEnumerable()
                .ToDictionary(r => r.Field<string>(frmPartesCostes.NomColsTipoOperaciones.TipoOperacion.ToString()),
                              r => r.Field<decimal>(frmPartesCostes.NomColsTipoOperaciones.TotCoste.ToString()));
        }
    }
}
