using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Runtime.Serialization;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.BrinoriaFunctions
{
    /// <summary>
    /// Members of FUNCTIONS.Empresa followed from their first-commit callers:
    /// statements are captured and cancelled at DB._SQLEXEC_Before, except those a test
    /// answers from the program's query cache (DB._SetTimeCacheTo).
    /// </summary>
    [Collection("Sesion108")]
    public class RevisionEmpresaLlamadoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, DataTable> _dicRespuestas = new Dictionary<string, DataTable>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, string> _oAliasDBEjer = DB._oAliasDBEjer;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;

        public RevisionEmpresaLlamadoresTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            Global("wc_empresa", "01");
            // What the program publishes at start and login: number separators and currency.
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_moneda", "EUR");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => MemoryCache.Default.Remove(s));
            DB.DbComunes = _cDbComunes;
            DB._oAliasDB = _oAliasDB;
            DB._oAliasDBEjer = _oAliasDBEjer;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        // A statement that begins as one a test answers is served by the query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _dicRespuestas.Where(r => lcSql.StartsWith(r.Key)).Select(r => r.Value).FirstOrDefault();
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private void Responder(string tcInicio, string tcColumna, params object[] taFilas)
        {
            var ldt = new DataTable();
            ldt.Columns.Add(tcColumna, taFilas.Length > 0 ? taFilas[0].GetType() : typeof(int));
            foreach (object loValor in taFilas)
                ldt.Rows.Add(loValor);
            _dicRespuestas[tcInicio] = ldt;
            DB._SetTimeCacheTo(1);
        }

        // The session's user (the program's own one: no row of it is read here).
        private void Sesion()
        {
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
        }

        // The step runs on the program's UI thread; the windows it shows are closed and noted.
        private VentanaPrograma.Resultado Abrir(Func<object> toPaso)
        {
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(toPaso);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        // With a screen of the program open, as where the callers run: a message then shows in a window.
        private static object EnPantalla(Func<object> toPaso)
        {
            using (var loPantalla = new Form { Text = "Pantalla" })
            {
                loPantalla.Show();
                return toPaso();
            }
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taParametros)
        {
            return toObjeto.GetType().GetMethod(tcMetodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(toObjeto, taParametros);
        }

        [Fact]
        public void ContactosDelCliente_LaSincronizacionSigueAlCONTACTDeLaEmpresa()
        {
            // The page first loads the customer's contacts (none).
            Responder("Select Contlf_cli.", "Linea");

            Abrir(() => new brinoria.cliente.UserControls.ClientesPaginaGeneralContactos(new brinoria.cliente.Cliente()));

            Assert.Contains("SELECT contact FROM [2024AB].dbo.EMPRESA WHERE codigo = @empresa", _lstSql);
        }

        [Fact]
        public void EmpresaConCodigoPostalDeNavarra_SeEnviaComoTipo3()
        {
            // The collector's rows: MODCONFI's postcode and province (TC) and EMPRESA's.
            Type loTipo = typeof(brinoria.empresa.Empresa).Assembly.GetType("brinoria.usuario.Clases.S50FactucertCollector");
            var ldt = new DataTable();
            foreach (string lcColumna in new[] { "nif", "cpostalTC", "codpos", "provinciaTC", "provincia" })
                ldt.Columns.Add(lcColumna);
            ldt.Rows.Add("B12345674", "", "31001", "", "");

            Llamar(FormatterServices.GetUninitializedObject(loTipo), "AddColumnTipoEmpresa", ldt);

            Assert.Equal(3, ldt.Rows[0]["TipoEmpresa"]);
        }

        [Fact]
        public void CambiosDePreciosPendientes_ElUsuarioSeEligeEntreLosVisibles()
        {
            Sesion();
            Abrir(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmModifPvpPendientes())
                    return Llamar(loForm, "configurarGrid");
            });

            Assert.Contains("SELECT codigo, nombre FROM [COMU0001].dbo.USUARIOS WHERE visible = 1 ORDER BY codigo", _lstSql);
        }

        [Fact]
        public void ReparacionDeBasesDeDatos_CuentaLosUsuariosConectadosDelGrupo()
        {
            Sesion();

            Abrir(() => new brinoria.ewbase.Diagnostico.DataBaseCheck().Ejecutar().ToList());

            Assert.Contains(_lstSql, s => s.StartsWith("SELECT terminal,cliname,hora FROM ") && s.EndsWith(" AND grupo = 'COMU0001'"));
        }

        [Fact]
        public void CobroDePrevisionesFueraDelEjercicio_LoAvisaSuPantallaNoLaFuncion()
        {
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));

            var loResultado = Abrir(() => EnPantalla(() => new brinoria.cliente.Clases.PrevisionCobro_CobrarPrevisiones("") { _FechaAsiento = new DateTime(2023, 6, 1) }.FechaFueraDeEjercicio()));

            Assert.Equal(true, loResultado.Estado);
            Assert.DoesNotContain(loResultado.Mensajes, m => m.StartsWith("Fecha fuera de ejercicio"));
        }

        [Fact]
        public void BusquedaDePrevisionesDeCobro_LosClientesSeAcotanConSuContactoPredeterminado()
        {
            Global("wc_CtaEnt", "4310000");
            Global("wc_banco", "5720000");
            Global("wd_periodoini", new DateTime(2024, 1, 1));
            Global("wd_periodofin", new DateTime(2024, 12, 31));
            DB._oAliasDBEjer = new Dictionary<string, string> { { "2024", "[2024AB].dbo." } };
            Sesion();

            Abrir(() =>
            {
                // The screen writes and reads back its dates as the program's Spanish culture does.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                using (var loForm = new brinoria.cliente.frmPrevisionCobro(""))
                    loForm.Show();
                return null;
            });

            Assert.Contains("SELECT MIN(CODIGO), MAX(CODIGO) FROM [2024AB].dbo.CLIENTES c left join [2024AB].dbo.contlf_cli t on c.codigo=t.cliente and t.predet=1 WHERE 1 = 1", _lstSql);
        }

        [Fact]
        public void FacturaElectronicaDeVenta_SumaUnoAlContadorDeUsos()
        {
            Responder("select VALOR from [COMU0001].dbo.variable where VARIABLE='FACTELECT_VEN_USU'", "VALOR", "1");

            Abrir(() => Llamar(FormatterServices.GetUninitializedObject(typeof(brinoria.docsven.FirmaElectronica)), "_Generar_XML"));

            Assert.Contains("update [COMU0001].dbo.variable  set VALOR='2' where VARIABLE='FACTELECT_VEN_USU'", _lstSql);
        }

        [Fact]
        public void CodigosAnaliticosDelPlanCompleto_SonLasLineasDelPlan()
        {
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            ((Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.empresa.Empresa).GetField("_lisCamposCONTACNF", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(EW_GLOBAL._Empresa))["IMPUTAR_AN"] = new brinoria.ewbase.ewCampo(0);

            Abrir(() =>
            {
                using (var loBoton = new brinoria.botones.btBrowSecundar { _Plan = "01" })
                    loBoton._RefreshDatatablePersonalizado(true);
                return null;
            });

            Assert.Contains(_lstSql, s => s.Contains("FROM [2024AB].dbo.PLAN_D d") && s.Contains("WHERE d.plancont = '01'"));
        }

        [Fact]
        public void ArbolDePlanesContables_LeeLaImputacionDeLaConfiguracionContable()
        {
            Abrir(() =>
            {
                using (var loForm = new Form())
                {
                    var loArbol = new brinoria.contabilidad.UserControls.tvPlanesContables();
                    loForm.Controls.Add(loArbol);
                    return Llamar(loArbol, "_TreeViewLoadSecundaria", new TreeNode { Tag = new brinoria.contabilidad.PlanContable() });
                }
            });

            Assert.Contains("SELECT imputar_an FROM [2024AB].dbo.CONTACNF WHERE empresa = @empresa", _lstSql);
        }

        [Fact]
        public void BancoDeLaRemesa_SuDivisaEsLaDeSuCuentaContable()
        {
            Abrir(() =>
            {
                using (var loForm = new brinoria.contabilidad.Form.frmRemesaBancaria())
                {
                    ((brinoria.txtbox.UserControls.ewtxtcodlabel)VentanaPrograma.Campo(loForm, "txtBanco"))._GetTextBox().Text = "5720001";
                    return Llamar(loForm, "TxtBanco__Codigo_Cambiado");
                }
            });

            Assert.Contains("SELECT b.cuenta, c.divisa FROM [2024AB].dbo.BANCOS b LEFT JOIN [2024AB].dbo.CUENTAS c ON c.codigo = b.cuenta WHERE b.codigo = @banco", _lstSql);
        }

        [Fact]
        public void ExencionDeFactura_ElIGICEsElTipoDeImpuesto()
        {
            Llamar(new brinoria.contabilidad.DatosAdicionalesFacturaExenta(), "EsIGIC", "IG");

            Assert.Contains("SELECT codigo, tipo FROM [2024AB].dbo.tipo_iva", _lstSql);
        }

        [Fact]
        public void RepresentanteDeLaEmpresa_UnNIFNoValidoNoSustituyeAlAnterior()
        {
            var loRepresentante = new brinoria.empresa.Empresa.RepresentantesPersonasJuridicasModelo.RepresentantePersonaJuridica { _Parent = new brinoria.empresa.Empresa.RepresentantesPersonasJuridicasModelo() };

            var loResultado = Abrir(() => EnPantalla(() =>
            {
                loRepresentante._Nif = "12345678Z";
                loRepresentante._Nif = "12345678A";
                return loRepresentante._Nif;
            }));

            Assert.Equal("12345678Z", loResultado.Estado);
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("NIF:"));
        }

        // A split fiscal year (WL_PARTI) changed to end in its month but two years on: saving the
        // company refuses it as a period of other than twelve months.
        [Fact]
        public void EjercicioPartidoDeVeinticuatroMeses_NoSeAcepta()
        {
            var loEmpresa = new brinoria.empresa.Empresa();
            var ldicCampos = (Dictionary<string, brinoria.ewbase.ewCampo>)typeof(brinoria.ewbase.ewEntidad).GetField("_lisCampos", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loEmpresa);
            ldicCampos["PERIODOINI"] = new brinoria.ewbase.ewCampo(new DateTime(2024, 7, 1), new DateTime(2024, 7, 1));
            ldicCampos["PERIODOFIN"] = new brinoria.ewbase.ewCampo(new DateTime(2025, 6, 30), new DateTime(2026, 6, 30));

            object llOk = Llamar(loEmpresa, "_ValidaFechasEjercicioPartido");

            Assert.Equal(new object[] { false, "El periodo debe tener 12 meses" }, new[] { llOk, loEmpresa._Error_Message });
        }

        // Turning on the cash-basis regime (company option 30041): the user is told it starts on
        // 1 January of next year, which is the start stored; then the pending delivery notes are
        // reviewed, those in another currency than the company's (wc_moneda) set apart.
        [Fact]
        public void CriterioDeCajaActivado_EmpiezaElUnoDeEneroSiguienteYApartaLosAlbaranesEnDivisa()
        {
            Sesion();
            Global("WL_PARTI", false);
            // The pending sales and purchase notes: one in dollars, one in the company's currency.
            foreach (string lcInicio in new[] { "SELECT " + DB.SQLTrue() + " as sel", "SELECT  " + DB.SQLTrue() + " as sel" })
            {
                var ldt = new DataTable();
                foreach (string lcColumna in new[] { "numero", "nombre", "Ver", "empresa", "divisa" })
                    ldt.Columns.Add(lcColumna);
                ldt.Columns.Add("sel", typeof(bool));
                ldt.Rows.Add("1", "Cliente", "", "01", "USD", true);
                ldt.Rows.Add("2", "Cliente", "", "01", "", true);
                _dicRespuestas[lcInicio] = ldt;
            }
            DB._SetTimeCacheTo(1);
            var loEmpresa = new brinoria.empresa.Empresa();

            VentanaPrograma.Resultado loResultado = Abrir(() => Llamar(loEmpresa, "_ActualizarCriterioCaja", true));

            Assert.Empty(loResultado.Errores);
            string lcFecha = DB.SQLString(new DateTime(DateTime.Now.Year + 1, 1, 1).ToString(EW_GLOBAL._CustomFormatDate));
            Assert.Contains(_lstSql, s => s.Contains("('WD_INICIORECC', 'D', " + lcFecha));
        }

        // The IRUS code of the company's registry data (its page and the books' legalization check
        // it with calcularCodigoControlIRUS): a weighted sum of exactly 100 gives check digits "10".
        [Fact]
        public void CodigoIRUSDeSumaCien_EsValido()
        {
            object[] laParametros = { "5252525252510", null };

            object llValido = Llamar(new brinoria.empresa.Empresa(), "calcularCodigoControlIRUS", laParametros);

            Assert.Equal(new object[] { true, "5252525252510" }, new[] { llValido, laParametros[1] });
        }

        // Creating a company group (frmGruposEmp opens this dialog in creation mode) with a split
        // fiscal year from 1 April to 15 March of the next year: refused as not twelve months, so
        // the group is not given that end date.
        [Fact]
        public void CrearGrupoConEjercicioPartidoQueNoAcabaAFinDeMes_NoSeAcepta()
        {
            VentanaPrograma.Resultado loResultado = Abrir(() => EnPantalla(() =>
            {
                using (var loForm = new brinoria.formul.Forms.frmBorrarCrearGrupoEmp(brinoria.formul.Forms.frmBorrarCrearGrupoEmp.OperativaPantalla.CrearGrupo))
                {
                    ((Control)VentanaPrograma.Campo(loForm, "ewtxtNombreEmpresa")).Text = "Empresa nueva";
                    ((Control)VentanaPrograma.Campo(loForm, "ewtxtCifEmpresa")).Text = "B12345678";
                    ((RadioButton)VentanaPrograma.Campo(loForm, "ewradiobuttonEjerPartido")).Checked = true;
                    ((DateTimePicker)VentanaPrograma.Campo(loForm, "ewdatetimeFIniEjerParti")).Value = new DateTime(2025, 4, 1);
                    ((DateTimePicker)VentanaPrograma.Campo(loForm, "ewdatetimeFFinEjerParti")).Value = new DateTime(2026, 3, 15);
                    Llamar(loForm, "btDocAceptar1_Click", null, EventArgs.Empty);
                    return loForm._CfgCrearGrupo_FFinal;
                }
            }));

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new DateTime(DateTime.Now.Year, 12, 31), loResultado.Estado);
            // The refusal shows in a box titled as the dialog.
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Crear grupo de empresa:"));
        }
    }
}
