using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Threading;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// Suppliers, their pages and the payment forecasts and notes:
    /// statements are captured at DB._SQLEXEC_Before, those given an answer answered from the
    /// program's query cache (DB._SetTimeCacheTo), a customer's or supplier's sub-tables answered
    /// with no lines, the rest cancelled (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ProveedoresYPrevisionesPagoTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstRespuestas = new List<string>();
        private readonly List<KeyValuePair<string, DataTable>> _lstTablas = new List<KeyValuePair<string, DataTable>>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly CultureInfo _oCultura = Thread.CurrentThread.CurrentCulture;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly int? _nDigitos;

        public ProveedoresYPrevisionesPagoTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_moneda", "000");
            Global("wa_consolid", new[] { "01" });
            Global("wc_proveed", "4000000");
            Global("wc_cliente", "4300000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            Global("wc_point", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            _nDigitos = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_digitos, out int lnAncho) ? lnAncho : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstRespuestas.ForEach(s => MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            if (_nDigitos.HasValue)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, _nDigitos.Value);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            foreach (KeyValuePair<string, Tuple<bool, object>> loGlobal in _dicGlobales)
                if (loGlobal.Value.Item1)
                    EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value.Item2);
                else
                    DiccionarioFactory.GetDiccionarioGlobal().Remove(loGlobal.Key);
            Thread.CurrentThread.CurrentCulture = _oCultura;
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = Tuple.Create(DiccionarioFactory.GetDiccionarioGlobal().ContainsKey(tcNombre), EW_GLOBAL._GetVariable(tcNombre));
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        /// <summary>A statement that holds tcTexto (any case) is answered with tdt.</summary>
        private void Responder(string tcTexto, DataTable tdt)
        {
            _lstTablas.Add(new KeyValuePair<string, DataTable>(tcTexto, tdt));
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            string lcSql = tcSql;
            lock (_lstSql) _lstSql.Add(lcSql);
            DataTable ldt = _lstTablas.Where(r => lcSql.IndexOf(r.Key, StringComparison.OrdinalIgnoreCase) >= 0).Select(r => r.Value).FirstOrDefault();
            // The lines of a customer's or supplier's sub-tables, which the program loads by their
            // columns: none.
            Match loTRel = Regex.Match(lcSql, @"^Select (\w+\.\w+(, \w+\.\w+)*) From .* Order By ");
            if (ldt == null && loTRel.Success)
            {
                ldt = new DataTable();
                foreach (string lcColumna in loTRel.Groups[1].Value.Split(','))
                    ldt.Columns.Add(lcColumna.Split('.')[1]);
            }
            if (ldt != null)
            {
                MemoryCache.Default.Set(lcSql, ldt.Copy(), DateTimeOffset.Now.AddMinutes(1));
                _lstRespuestas.Add(lcSql);
            }
            tlOk = ldt != null;
        }

        private static DataTable Tabla(params object[] taColumnas)
        {
            var ldt = new DataTable();
            for (int i = 0; i < taColumnas.Length; i += 2)
                ldt.Columns.Add((string)taColumnas[i], (Type)taColumnas[i + 1]);
            return ldt;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            return loResultado;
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

        // A new code asked in the "first free code" mode under a prefix no supplier or customer
        // uses yet is the block's first code (Proveedor.GuardadoYConsultas.cs, and the same search of
        // Cliente.CodigosYActividades.cs).
        [Fact]
        public void CodigoLibre_EnUnBloqueSinCodigos_EsElPrimeroDelBloque()
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("codigo", typeof(string));
            Responder("SELECT codigo FROM ", ldt);

            string lcProveedor = new Proveedor()._Obtener_Codigo(Proveedor._Tipo_Proveedor_New.Borrado, "");
            string lcERP = "";
            string lcCliente = new brinoria.cliente.Cliente()._Obtener_Codigo(brinoria.cliente.Cliente._Tipo_Cliente_New.Borrado, "", ref lcERP);

            Assert.Equal("40000000", lcProveedor);
            Assert.Equal("43000000", lcCliente);
        }

        // The phone typed for a supplier whose only contact is not the default goes to that
        // contact: no second default contact hides its name, and the phone reads back
        // (Proveedor.cs).
        [Fact]
        public void TelefonoDeUnProveedorConUnSoloContacto_VaAEseContacto()
        {
            var loProveedor = new Proveedor("40000001");
            // The supplier's stored shipping-address number (its row is in the database).
            loProveedor._Campo("ENV_PRO", 0);
            var loContacto = loProveedor._TRelContacTelefs._NewItem();
            loContacto._Persona = "Ana";

            loProveedor._Telefono = "600100200";

            Assert.Single(loProveedor._TRelContacTelefs._Items);
            Assert.Equal("Ana", loProveedor._Contacto);
            Assert.Equal("600100200", loProveedor._Telefono);
        }

        // Changing a contact's type through the grid's combo column makes the supplier's save
        // rewrite its phones (Proveedor.ContactosGirosYVacaciones.cs, _TipoCombo).
        [Fact]
        public void TipoDeContactoCambiadoEnElCombo_SeGuarda()
        {
            var loProveedor = new Proveedor("40000001");
            var loContacto = loProveedor._TRelContacTelefs._NewItem();
            loContacto._Persona = "Ana";
            loContacto._Tipo = (int)Proveedor.ContacTelefs.Tipo.Contacto;
            loProveedor._TRelContacTelefs._Save();
            lock (_lstSql) _lstSql.Clear();

            loContacto._TipoCombo = "General";
            loProveedor._TRelContacTelefs._Save();

            Assert.Contains(_lstSql, s => s.StartsWith("delete from [2024AB].dbo.telf_pro", StringComparison.OrdinalIgnoreCase));
        }

        // A holiday whose end was left blank in its masked box ("/") takes a valid start
        // (Proveedor.ContactosGirosYVacaciones.cs, _Inicio).
        [Fact]
        public void VacacionesConFinEnBlanco_AceptanElInicio()
        {
            var loProveedor = new Proveedor("40000001");
            var loVacacion = loProveedor._TRelVacaciones._NewItem();
            loVacacion._Final = "  /  ";

            loVacacion._Inicio = "01/08";

            Assert.Equal("01/08", loVacacion._Inicio);
        }

        // Printing a payment note keeps the "sel" column of the forecasts it holds, which the
        // later linking and posting read (PagarePago.cs, _Obtener_Datos_SageReports).
        [Fact]
        public void PagareImpreso_ConservaLaSeleccionDeSusPrevisiones()
        {
            var loPagare = new PagarePago();
            DataTable ldt = new DataTable();
            ldt.Columns.Add("sel", typeof(bool));
            ldt.Columns.Add("importe", typeof(decimal));
            ldt.Rows.Add(true, 100m);
            loPagare._Previsiones = ldt;

            DataTable ldtInforme = loPagare._Obtener_Datos_SageReports();

            Assert.False(ldtInforme.Columns.Contains("sel"));
            Assert.True(loPagare._Previsiones.Columns.Contains("sel"));
            Assert.Single(loPagare._Previsiones.Select("sel=true"));
        }

        // With no bank account set for the company, the payment-terms page of a supplier and of a
        // customer is built (ProveedorPaginaCondiPagoFormasPago.cs and its customer twin).
        [Fact]
        public void PaginaDeFormasDePago_SinBancoDeLaEmpresa_SeConstruye()
        {
            Global("wc_banco", "");
            // The holidays' start and end columns, which size the pages' holiday grids (their
            // definition is in the database).
            DataTable ldtColumnas = Tabla("COLUMN_NAME", typeof(string), "DATA_TYPE", typeof(string), "CHARACTER_MAXIMUM_LENGTH", typeof(int), "NUMERIC_PRECISION", typeof(int));
            ldtColumnas.Rows.Add("INICIO", "char", 5, DBNull.Value);
            ldtColumnas.Rows.Add("FINAL", "char", 5, DBNull.Value);
            Responder("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'VACA_PRO'", ldtColumnas);
            Responder("INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'VACA_CLI'", ldtColumnas);
            var loResultado = Abrir(() =>
            {
                using (new brinoria.docscompra.UserControls.ProveedorPaginaCondiPagoFormasPago(new Proveedor("40000001")))
                using (new brinoria.cliente.UserControls.ClientesPaginaCondiPagoFormasPago(new brinoria.cliente.Cliente("43000001")))
                    return null;
            });

            Assert.Empty(loResultado.Errores);
        }

        private sealed class Observador : IObserver<brinoria.docscompra.Forms.CambioDatosDireccionesProveedor>
        {
            public int Avisos;
            public void OnNext(brinoria.docscompra.Forms.CambioDatosDireccionesProveedor toValor) { Avisos++; }
            public void OnError(Exception toError) { }
            public void OnCompleted() { }
        }

        // Disposing the subscription that the supplier's other-data page returned takes the
        // observer off its list (ProveedorPaginaGeneralOtrosDatos.cs, Subscribe).
        [Fact]
        public void SuscripcionALasDirecciones_AlLiberarse_QuitaAlObservador()
        {
            List<IObserver<brinoria.docscompra.Forms.CambioDatosDireccionesProveedor>> lstObservadores = null;
            var loResultado = Abrir(() =>
            {
                using (var loPagina = new brinoria.docscompra.UserControls.ProveedorPaginaGeneralOtrosDatos())
                {
                    var loObservador = new Observador();
                    IDisposable loSuscripcion = loPagina.Subscribe(loObservador);
                    loSuscripcion.Dispose();
                    lstObservadores = (List<IObserver<brinoria.docscompra.Forms.CambioDatosDireccionesProveedor>>)VentanaPrograma.Campo(loPagina, "_lisObservadoresCambioDatosDireccionesProveedor");
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Empty(lstObservadores);
        }

        // Accepting the due-dates dialog opened for consultation leaves the instalments'
        // numbers as they are (frmVencimientosCompra.EventosYDiseno.cs, btDocAceptar1_Click).
        [Fact]
        public void VencimientosEnConsulta_AlAceptar_NoSeRenumeran()
        {
            var lstPrevisiones = new List<PrevisionPago>
            {
                new PrevisionPago { _Empresa = "01", _Proveedor = "40000001", _Factura = "F1", _Numereb = 1, _Importe = 50m },
                new PrevisionPago { _Empresa = "01", _Proveedor = "40000001", _Factura = "F1", _Numereb = 3, _Importe = 50m },
            };
            List<int> lstNumeros = null;
            var loResultado = Abrir(() =>
            {
                using (var loForm = new brinoria.docscompra.Forms.frmVencimientosCompra(null, true, lstPrevisiones))
                {
                    Llamar(loForm, "btDocAceptar1_Click", loForm, EventArgs.Empty);
                    lstNumeros = loForm._Vencimientos.Select(p => p._Numereb).ToList();
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new List<int> { 1, 3 }, lstNumeros);
        }
    }
}
