using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using brinoria.db;
using brinoria.@global;
using CallaBex.S50.Comunicados.Negocio.Clases;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Communications of 108 (mailings, templates, their wizard and generation). Statements are
    /// captured and cancelled at DB._SQLEXEC_Before, except those a test answers, which are served
    /// from the program's query cache.
    /// </summary>
    [Collection("Sesion108")]
    public class ComunicadosTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstRespondidas = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cComunes = DB.DbComunes;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly object _oEmpresaCodigo = EW_GLOBAL._GetVariable("wc_empresa");

        public ComunicadosTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
        }

        public void Dispose()
        {
            DB._SetTimeCacheTo(0);
            DB._SQLEXEC_Before -= Capturar;
            _lstRespondidas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cComunes;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", _oEmpresaCodigo);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            foreach (KeyValuePair<string, DataTable> loRespuesta in _dicRespuestas)
            {
                // A record's field read alone (SELECT TOP 1 FIELD FROM TABLE WHERE ...) is answered
                // with that column of the record.
                Match loCampo = Regex.Match(tcSql, @"^SELECT TOP 1 (\w+) (FROM \S+ WHERE)");
                DataTable ldt = tcSql.Contains(loRespuesta.Key) ? loRespuesta.Value
                    : loCampo.Success && loRespuesta.Key.Contains(loCampo.Groups[2].Value) && loRespuesta.Value.Columns.Contains(loCampo.Groups[1].Value) ? loRespuesta.Value.DefaultView.ToTable(false, loCampo.Groups[1].Value)
                    : null;
                if (ldt != null)
                {
                    MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                    _lstRespondidas.Add(tcSql);
                }
            }
            tlOk = MemoryCache.Default.Contains(tcSql);
        }

        // A mailing or template loaded with its listing configuration and saved without touching
        // it keeps that configuration in CONFIG.
        [Fact]
        public void Guardar_SinTocarLaConfiguracionLaConservaEnConfig()
        {
            foreach (brinoria.ewbase.ewMante loMante in new brinoria.ewbase.ewMante[] { new Comunicados(), new PlantillasComunicados() })
            {
                // CONFIG as a load leaves it: stored text, no configuration built yet.
                loMante._Campo("CONFIG", "{\"_KeyCampoListado\":\"CLIENTE\"}");
                loMante._Save();

                Assert.Contains("\"_KeyCampoListado\":\"CLIENTE\"", Convert.ToString(loMante._Campo("CONFIG")));
            }
        }

        // Users' addresses are read from the users table's own mail column.
        [Fact]
        public void DestinatariosUsuarios_ElEmailSeFiltraPorLaColumnaMail()
        {
            var loComunicado = new Comunicados();
            loComunicado._Campo("DESTTARIOS", (int)TipoDestinatarios.Usuarios);
            var loDestinatarios = new DestinatariosUsuarios(TipoParentDestinatarios.Comunicado) { _ewMantePrincipal = loComunicado };
            loDestinatarios._RellenarColumnaEmailNormal(false, true);

            string lcSql = _lstSql.Single(s => s.Contains("mail as email"));
            Assert.Contains("[COMU0001].dbo.usuarios where mail!=''", lcSql);
        }

        // The sending history of a mailing still being sent (no end date) loads, the date left empty.
        [Fact]
        public void Historial_UnEnvioSinFechaFinalSeCargaSinElla()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "usuario", "empresa", "codigo", "clave", "nombre", "destino", "incidencia", "asunto" })
                ldt.Columns.Add(lcColumna);
            foreach (string lcColumna in new[] { "envio", "tipoenvio", "linia", "estado" })
                ldt.Columns.Add(lcColumna, typeof(int));
            foreach (string lcColumna in new[] { "fecha", "inicio", "final" })
                ldt.Columns.Add(lcColumna, typeof(DateTime));
            ldt.Columns.Add("manual", typeof(bool));
            ldt.Rows.Add("SAGESYSTEM", "01", "0000000001", "4300001", "Cliente", "a@b.es", "", "Aviso", 1, (int)TipoEnvioComunicados.EMail, 1, 0, new DateTime(2024, 5, 2), new DateTime(2024, 5, 2), DBNull.Value, true);
            _dicRespuestas.Add("h.modified as final", ldt);

            var loHistorial = FunctionsComu.HistorialEnvioComunicados("0000000001", (int)TipoDestinatarios.Clientes);

            var loEnvio = Assert.Single(loHistorial);
            Assert.Equal(new DateTime(2024, 5, 2), loEnvio.fecha);
            Assert.Null(loEnvio.final);
        }

        // A listing's rows are those of the recipient's code even when the key column is padded,
        // and a SUM over a float column (read as double) keeps its decimals.
        [Fact]
        public void ExpresionesListado_ClaveRellenadaYSumaDeDouble()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("CLIENTE");
            ldt.Columns.Add("IMPORTE", typeof(double));
            ldt.Rows.Add("4300001   ", 1.5);
            ldt.Rows.Add("4300001   ", 2.25);
            ldt.Rows.Add("4300002   ", 7.0);
            Type ltDatos = typeof(ConfiguracionExpresionesListados).GetNestedType("ListadoData", BindingFlags.NonPublic);
            object loDatos = Activator.CreateInstance(ltDatos, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { null, "CLIENTE", ldt, "4300001" }, null);
            var loSuma = new ComunicadosGenerar._ComunicadoLabel("[SUM([LIS.IMPORTE])]", "LIS", "IMPORTE");

            ltDatos.GetMethod("_GetFunctionValue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loDatos, new object[] { loSuma });

            Assert.Equal(new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)).StringFormatNet(3.75m), loSuma._Valor);
        }

        // Generation of a mailing given by its code loads it first: one with no body stops with
        // that message instead of failing.
        [Fact]
        public void Generar_PorCodigoCargaElComunicadoAntes()
        {
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "EMPRESA", "CODIGO", "NOMBRE", "ASUNTO", "CUERPO", "CONFIG" })
                ldt.Columns.Add(lcColumna);
            ldt.Columns.Add("TIPO_ENVIO", typeof(int));
            ldt.Columns.Add("DESTTARIOS", typeof(int));
            ldt.Rows.Add("01", "0000000001", "Aviso", "Aviso", "", "", (int)TipoEnvioComunicados.EMail, (int)TipoDestinatarios.NoDefinido);
            _dicRespuestas.Add("SELECT TOP 1 * FROM [2024AB].dbo.C_COMUNI WHERE", ldt);
            // No attachments.
            var ldtAdjuntos = new DataTable();
            foreach (string lcColumna in new[] { "Empresa", "Codigo", "Fichero", "Usuario" })
                ldtAdjuntos.Columns.Add(lcColumna);
            ldtAdjuntos.Columns.Add("Linea", typeof(int));
            _dicRespuestas.Add("From [2024AB].dbo.ADJUNTOC", ldtAdjuntos);
            var loGenerar = new ComunicadosGenerar("0000000001");

            Assert.False(loGenerar._Generar(new brinoria.formul.Classes.ProcessBar(false, "Generación comunicado")));
            Assert.Equal("No se ha definido el cuerpo del comunicado.", loGenerar._MsgError);
        }

        // Past ten e-mails the pause per mail follows MAXCOMU: 30 mails a minute leave half a
        // second.
        [Fact]
        public void Generar_ElLimiteDeCorreosDaUnaPausaPositiva()
        {
            var ldt = new DataTable();
            ldt.Columns.Add("MAXCOMU", typeof(int));
            ldt.Rows.Add(30);
            _dicRespuestas.Add("MAXCOMU FROM [COMU0001].dbo.CODCOM", ldt);
            var loGenerar = new ComunicadosGenerar(false);

            typeof(ComunicadosGenerar).GetMethod("GetTimeSpam", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loGenerar, null);

            double lnEspera = (double)typeof(ComunicadosGenerar).GetField("_TiempoEspera", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loGenerar);
            Assert.InRange(lnEspera, 0.4, 0.5);
        }

        // A column reached through three related entities takes each key from the entity just
        // before it.
        [Fact]
        public void GeneradorExpresiones_CadaRelacionUsaLaClaveDeLaEntidadAnterior()
        {
            var loCliente = new brinoria.formul.Clases.ColumnDefEntidad { _Tabla = "C_COMUNICA", _Campo = "CLIENTE", _DataFieldRelation = new brinoria.formul.Clases.ColumnDefEntidad { _Campo = "CODIGO" } };
            var loPais = new brinoria.formul.Clases.ColumnDefEntidad { _Tabla = "CLIENTES", _Campo = "PAIS", _DB = "GESTION", _DataFieldRelation = new brinoria.formul.Clases.ColumnDefEntidad { _Campo = "CODIGOPAIS" } };
            var loNombre = new brinoria.formul.Clases.ColumnDefEntidad { _Tabla = "PAISES", _Campo = "NOMBRE", _DB = "COMUNES" };
            var loPagina = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(CallaBex.S50.Comunicados.Visual.UserControls.ConfiguracionPlantillaComunicado));
            GC.SuppressFinalize(loPagina);

            var loExpresion = (Tuple<string, string>)loPagina.GetType().GetMethod("_MakeExpression", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(loPagina, new object[] { new List<brinoria.formul.Clases.ColumnDefEntidad> { loCliente, loPais, loNombre } });

            Assert.Equal("SQLVALOR('PAISES', 'CODIGOPAIS', SQLVALOR('CLIENTES', 'CODIGO', [C_COMUNICA.CLIENTE],'PAIS','GESTION'),'NOMBRE','COMUNES')", loExpresion.Item2);
        }

        // A failure in the wizard's background work is reported to the wizard, not thrown again.
        [Fact]
        public void AsistenteFinalizar_UnErrorDelTrabajoNoRompeElAsistente()
        {
            using (var loFinalizar = new CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteFinalizar())
            {
                var loArgs = new RunWorkerCompletedEventArgs(null, new InvalidOperationException("Error al guardar"), false);

                typeof(CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteFinalizar).GetMethod("ewWorker_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(loFinalizar, new object[] { loFinalizar, loArgs });
            }
        }
    }
}
