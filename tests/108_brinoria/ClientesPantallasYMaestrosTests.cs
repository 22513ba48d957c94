using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Threading;
using brinoria.cliente;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Customers' masters and screens: shipments, deletes and inserts that
    /// fail in the database, instalment days, a prospect's menu. No SQL Server here: each
    /// statement is captured at DB._SQLEXEC_Before; the queries a chain needs are answered from
    /// the program's query cache (DB._SetTimeCacheTo), the rest cancelled, so every write fails.
    /// </summary>
    [Collection("Sesion108")]
    public class ClientesPantallasYMaestrosTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly List<Tuple<Func<string, bool>, Func<string, DataTable>>> _lstResponder = new List<Tuple<Func<string, bool>, Func<string, DataTable>>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();

        public ClientesPantallasYMaestrosTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_terminal", "T1");
            Global("wl_torbetro", false);
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            EW_GLOBAL._Empresa = null;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            lock (_lstRespuestas) _lstRespuestas.ForEach(q => MemoryCache.Default.Remove(q));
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

        /// <summary>Answers the statements that match with the table built for them.</summary>
        private void Responder(Func<string, bool> toSi, Func<string, DataTable> toTabla)
        {
            _lstResponder.Add(Tuple.Create(toSi, toTabla));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            string lcSql = tcSql;
            var loRespuesta = _lstResponder.FirstOrDefault(r => r.Item1(lcSql));
            tlOk = false;
            if (loRespuesta != null)
            {
                MemoryCache.Default.Set(tcSql, loRespuesta.Item2(tcSql), DateTimeOffset.Now.AddMinutes(1));
                lock (_lstRespuestas) _lstRespuestas.Add(tcSql);
                tlOk = true;
            }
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

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
        }

        /// <summary>The payment method has no instalments stored: their load gives the columns and no row.</summary>
        private void SinGirosGuardados()
        {
            Responder(s => s.StartsWith("Select") && s.Contains("FPag_Gir."), s =>
            {
                var ldt = new DataTable();
                foreach (string lcCampo in s.Substring(6, s.IndexOf(" From ") - 6).Split(',').Select(c => c.Trim().Substring(c.Trim().IndexOf('.') + 1)))
                    ldt.Columns.Add(lcCampo, typeof(int));
                return ldt;
            });
        }

        private List<string> Sentencias(Func<string, bool> toSi)
        {
            lock (_lstSql) return _lstSql.Where(toSi).ToList();
        }

        // 1. A shipment number is asked for while the company's counter cannot be read: no
        // number was reserved, so none is given, and the shipment is not saved under a blank one.
        [Fact]
        public void EnvioSinContadorLeido_NoSeNumeraEnBlanco()
        {
            var loEnvio = new EtiquetasEnvio();

            bool llNumerado = loEnvio._Suma_Numero();

            Assert.False(llNumerado);
            Assert.Equal("", loEnvio._Codigo.Trim());
            Assert.Contains(_lstSql, s => s.StartsWith("UPDATE") && s.Contains("CONTADOR"));
        }

        // 2. A deposit's shipment is overwritten from its document: the old shipment's rows, those
        // of the deposit (ALB_DEPO 'D'), are the ones deleted.
        [Fact]
        public void SobrescribirElEnvioDeUnDeposito_BorraLasFilasDelDeposito()
        {
            Responder(s => s.StartsWith("SELECT contador FROM") && s.Contains("ALB_DEPO = 'D'"), s => Tabla("contador", new object[] { "    42" }));
            var loEnvio = new EtiquetasEnvio();
            loEnvio._EventoSobreescribirEtiqueta += () => true;
            string lcContador = "";

            loEnvio._Localizar_EtiquetaEnvio("01", "     5", "A", ref lcContador, true);

            string lcBorrado = Assert.Single(Sentencias(s => s.StartsWith("DELETE") && s.Contains("ENVIOETI")));
            Assert.Contains("42", lcBorrado);
            Assert.Contains("ALB_DEPO= 'D'", lcBorrado);
        }

        // 3. Masters whose delete fails in the database (a service definition, a zone, a
        // language with no record using it) do not report it as done.
        [Fact]
        public void BorradoQueFallaEnLaBaseDeDatos_NoSeDaPorHecho()
        {
            bool llServicio = new DefinicionServicio("05")._Delete();
            bool llZona = new ZonaTorbetro("N1")._Delete();
            bool llIdioma = new Idiomas("001")._Delete();

            foreach (string lcTabla in new[] { "[2024AB].dbo.DESCSERV", "[COMU0001].dbo.ZONAS", "[2024AB].dbo.IDIOMA" })
                Assert.Contains(_lstSql, s => s.TrimStart().StartsWith("Delete") && s.Contains(lcTabla));
            Assert.False(llServicio);
            Assert.False(llZona);
            Assert.False(llIdioma);
        }

        // 4. Days to maturity already used by another instalment of the payment method are
        // refused, and the instalment keeps its days.
        [Fact]
        public void DiasDeGiroRepetidosEnLaFormaDePago_SeRechazan()
        {
            SinGirosGuardados();
            int lnDias = 0;
            var loResultado = Abrir(() =>
            {
                var loGiros = new GirosFPag("01");
                loGiros._Load();
                loGiros._NewItem(-1)._Giro = 30;
                var loSegundo = loGiros._NewItem(-1);
                loSegundo._Giro = 60;
                loSegundo._Giro = 30;
                lnDias = loSegundo._Giro;
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(60, lnDias);
        }

        // 5. A prospect being entered (new, not saved yet) is not offered for conversion to a
        // customer.
        [Fact]
        public void ClientePotencialNuevo_NoOfreceConvertirlo()
        {
            bool llOfrecido = true;
            var loResultado = Abrir(() =>
            {
                var loFuturo = new FuturoCliente();
                using (var loPantalla = new brinoria.cliente.Forms.frmFuturosClientes(loFuturo))
                {
                    loFuturo._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                    loPantalla.GetType().GetMethod("_MenuOpcProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPantalla, null);
                    loPantalla._MenuContext_OpcProc.Close();
                    llOfrecido = loPantalla._MenuContext_OpcProc.Items["convertircliente"].Enabled;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.False(llOfrecido);
        }

        // 6. The payment method's instalment days carried to its customers: an insert that
        // fails after the customers' old instalments were deleted ends the run with that error,
        // not with the count of a finished update.
        [Fact]
        public void GirosDeClientesQueNoSeInsertan_ElProcesoTerminaConError()
        {
            Responder(s => s.StartsWith("SELECT CODIGO, GIRMESCOMP") && s.Contains("CLIENTES"), s => Tabla("CODIGO, GIRMESCOMP:Boolean", new object[] { "43000001", false }));
            var loGiros = new BindingList<FormaDePago.FPagoGiro> { new FormaDePago.FPagoGiro("01", 1, 30, 100) };
            var loProceso = new FormaDePago.UpdateGirosAsync("01", loGiros, false, FormaDePago.FPagoGiro.eActualizarGiros.Clientes);
            brinoria.cliente.EwAsyncCompletedEventArgs loFin = null;
            var loTerminado = new ManualResetEvent(false);
            loProceso._Completed += (s, e) => { loFin = e; loTerminado.Set(); };

            loProceso._UpdateGirosAsync();

            Assert.True(loTerminado.WaitOne(60000), "the update did not end");
            Assert.Contains(Sentencias(s => true), s => s.StartsWith("INSERT INTO") && s.Contains("GIRO_CLI"));
            Assert.NotNull(loFin.Error);
            Assert.Contains("43000001", loFin.Error.Message);
        }

        // 7. The payment methods screen gets such a failed run: it shows the error and lets the
        // update of that method be launched again (its code leaves the running processes).
        [Fact]
        public void PantallaDeFormasDePago_RecibeElErrorDelProceso_LoMuestraYLoDaPorTerminado()
        {
            // The screen reads the company's e-invoicing flag and loads the method's instalments.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            SinGirosGuardados();
            int lnProcesos = -1;
            var loResultado = Abrir(() =>
            {
                using (var loPantalla = new brinoria.cliente.Forms.frmFormasPago())
                {
                    // Shown, as the screen is when its processes end (its messages need a window).
                    loPantalla.Show();
                    var ldicProcesos = (Dictionary<string, FormaDePago.UpdateGirosAsync>)VentanaPrograma.Campo(loPantalla, "_dicProcesos");
                    var loProceso = new FormaDePago.UpdateGirosAsync("01", new BindingList<FormaDePago.FPagoGiro>(), FormaDePago.FPagoGiro.eActualizarGiros.Clientes);
                    ldicProcesos.Add("01", loProceso);
                    var loFin = new brinoria.cliente.EwAsyncCompletedEventArgs("01", 0, new Exception("Error al insertar el giro 30 del cliente 43000001"), false, null);
                    loPantalla.GetType().GetMethod("_Evento_UpdateCompleted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loPantalla, new object[] { loProceso, loFin });
                    lnProcesos = ldicProcesos.Count;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(0, lnProcesos);
            Assert.Contains(loResultado.Mensajes, m => m.StartsWith("Actualizar días de giros"));
        }

        // An invoice's stored administrative centre (CentrosAdministrativosFactura) loads: each
        // line keeps a snapshot of its properties, the role among them, for the save to compare.
        [Fact]
        public void CentrosDeLaFactura_SeCarganConSuRol()
        {
            Responder(s => s.StartsWith("Select CCAAFAC."),
                s => Tabla("empresa, cliente, env_cli:Int32, rol, codcentro, descripcio, direccion, codpost, poblacion, provincia, pais, responsa, apellido1, apellido2, telefono, fax, url, email, contacto, ejercicio, factura, xml",
                    new object[] { "01", "43000001", 0, "01", "C1", "Centro", "", "", "", "", "", "", "", "", "", "", "", "", "", "2024", "F1", "" }));
            string lcRol = null;
            var loResultado = Abrir(() =>
            {
                var loCentros = new CentrosAdministrativosFactura();
                loCentros._Load();
                lcRol = loCentros._Items.Single()._Rol;
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal("01", lcRol);
        }

        // The credit-limit screen's pending delivery notes (frmLimiteCredito opens
        // frmAlbaranesPendientes): the window builds with its designer resources.
        [Fact]
        public void AlbaranesPendientesDelLimiteDeCredito_SeAbre()
        {
            var loResultado = Abrir(() =>
            {
                using (var loPantalla = new brinoria.cliente.Forms.frmAlbaranesPendientes(false, "", 1))
                    return loPantalla.Text;
            });

            Assert.Empty(loResultado.Errores);
        }
    }
}
