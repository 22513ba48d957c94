using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Predefined and collections' entries, commissions, margins, risk, shipping costs,
    /// charts and menu access, followed from their callers. The statements are captured and
    /// cancelled at DB._SQLEXEC_Before (no SQL Server here).
    /// </summary>
    [Collection("Sesion108")]
    public class ContabilidadGeneradoresTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly string _cDbComunes = DB.DbComunes;
        // Read before a test sets wc_usuario: the first read of Usuario makes the session's user
        // (Usuario._This) from it and the registered types; Dispose puts back this one.
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;

        public ContabilidadGeneradoresTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "TPV", "[TPV2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            EW_GLOBAL._Empresa = _oEmpresa;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            _lstSql.Add(tcSql);
            tlOk = false;
        }

        private static FieldInfo Campo(Type toTipo, string tcNombre)
        {
            for (; toTipo != null; toTipo = toTipo.BaseType)
            {
                FieldInfo loCampo = toTipo.GetField(tcNombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (loCampo != null)
                    return loCampo;
            }
            return null;
        }

        [Fact]
        public void AsientoPredefinido_SusCuentasDeLaLongitudDeLaEmpresaPasanLasComprobaciones()
        {
            Global("wl_normal", true);
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 8);
            try
            {
                var loGen = new AsientosPredefinidosGenerador();
                // The lines as loaded from ASIDEFIN (their account setter checks CUENTAS).
                FieldInfo loCuenta = Campo(typeof(AsientoPredefinido.LineaAsientoPredefinido), "_cCuenta");
                var loDebe = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 1, _Definicion = "PAGO", _Debe = "100" };
                var loHaber = new AsientoPredefinido.LineaAsientoPredefinido { _Asiento = 1, _Orden = 2, _Definicion = "PAGO", _Haber = "100" };
                loCuenta.SetValue(loDebe, "57000001");
                loCuenta.SetValue(loHaber, "62900001");
                loGen._LineasAsientoPredefinido.Add(loDebe);
                loGen._LineasAsientoPredefinido.Add(loHaber);
                try { loGen._GenerarAsientos(false); } catch (Exception) { }

                Assert.DoesNotContain("longitud", loGen._Error_Message ?? "");
            }
            finally
            {
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            }
        }

        [Fact]
        public void Cobro_LaCuentaDeLaLineaSeCompruebaConParametros()
        {
            new AsientosCobrosGeneradorLinea()._Validar_Cuenta("4300'0001");

            string lcSql = Assert.Single(_lstSql, s => s.Contains("CUENTAS"));
            Assert.Contains("codigo = @cuenta", lcSql);
            Assert.DoesNotContain("4300", lcSql);
        }

        [Fact]
        public void ComisionDeLinea_ElImporteTecleadoDaSuPorcentaje()
        {
            Global("wo_lotesconfig", new LotesConfig());
            // No company object is loaded here (its till settings come from the database).
            EW_GLOBAL._Empresa = null;
            var loDoc = new brinoria.docventatpv.obveVanTPV();
            loDoc._Cabecera._Vendedor = "V1";
            var loVendedores = (Dictionary<string, Dictionary<string, object>>)Campo(loDoc.GetType(), "_VendedoresDocumento").GetValue(loDoc);
            // The salesperson's and VAT type's rows as the document keeps them once read.
            loVendedores["V1"] = new Dictionary<string, object> { { "codigo", "V1" }, { "menoscomi", false }, { "com_dto", false }, { "comision", 0m } };
            var loIvas = (Dictionary<string, Dictionary<string, object>>)Campo(loDoc.GetType(), "_TiposIvaDocumento").GetValue(loDoc);
            foreach (string lcIva in new[] { "", "03" })
                loIvas[lcIva] = new[] { "iva", "recarg", "cta_iv_sop", "cta_iv_rep", "cta_re_sop", "cta_re_rep", "comunitari", "inmovil", "iva_cee", "deduce", "exento", "ag_viaje", "pendevrep", "pendedsop", "importar", "guid", "recsopcdev", "recrepcdev", "grupoiva", "ivaequierp", "territerp" }
                    .ToDictionary(c => c, c => (object)null, StringComparer.OrdinalIgnoreCase);
            var loLinea = new brinoria.docventatpv.obveVanLinTPV(loDoc);
            // One unit at 200 (the price's setter goes on to the article's prices).
            foreach (var loValor in new[] { Tuple.Create("_nUnidades", 1m), Tuple.Create("_nPrecio", 200m) })
            {
                object loCampo = Campo(loLinea.GetType(), loValor.Item1).GetValue(loLinea);
                PropertyInfo loNewVal = loCampo.GetType().GetProperty("_NewVal");
                if (loNewVal != null) loNewVal.SetValue(loCampo, loValor.Item2);
                else Campo(loCampo.GetType(), "_NewVal").SetValue(loCampo, loValor.Item2);
            }
            var loComision = new brinoria.docventatpv.obveVanTPV.ComisionDoc(loLinea);

            // A typed amount gives the line, and the entry, its percentage of the line's base.
            loComision._Comision = 10;
            Assert.Equal(5m, loLinea._Comision);
            Assert.Equal(5m, loComision._ComisionTPC);
            Assert.Equal(10m, loLinea._ImpCom);
        }

        [Fact]
        public void Numeros_MargenDeLaVentaYResultadoEnLaCulturaDelPrograma()
        {
            // ComparativoMensual and VentasClienteArticulo pass the sales and the profit.
            Assert.Equal(25m, FUNCTIONS._TPCBeneficioVenta(1000m, 250m));

            CultureInfo loCultura = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                string lcSalida, lcError;
                Assert.True(FUNCTIONS.ComputeMathString("1000.5 + 234.06", out lcSalida, out lcError));
                // SageDashboard reads it with Convert.ToDecimal in the program's culture.
                Assert.Equal(1234.56m, Convert.ToDecimal(lcSalida));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = loCultura;
            }
        }

        [Fact]
        public void Riesgo_DespuesDeUnaRemesaSeRecalculaEnLaTablaDeRiesgo()
        {
            Global("wl_sagecontacts", true);

            // The calculation itself stops here at the listings (no company data); the customer's
            // stored risk row (RIESGO, whose database is looked up in INFORMATION_SCHEMA, cancelled
            // here) is looked for before it.
            Record.Exception(() => FUNCTIONS._RecalcularRiesgoDesdeFox(new List<string> { "43000001" }));

            Assert.Contains(_lstSql, s => s.StartsWith("SELECT codigo FROM") && s.Contains("AND codigo = '43000001'"));
            Assert.DoesNotContain(_lstSql, s => s.IndexOf("cobrado", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        [Fact]
        public void Portes_ElDialogoLlevaElPanelDePortesDelDocumento()
        {
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_point", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            brinoria.usuario.Usuario loUsuario = brinoria.usuario.Usuario._This;
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            try
            {
                // As ewPortesVenta._Show opens it.
                using (var loForm = new brinoria.docsven.Forms.Portes(new brinoria.docsven.ewPortesVenta(), null))
                {
                    Assert.Contains(loForm.Controls.Cast<Control>(), c => c is brinoria.docsven.UserControls.PortesDoc);
                }
            }
            finally
            {
                brinoria.usuario.Usuario._This = loUsuario;
            }
        }

        [Fact]
        public void Traspaso_AUnDestinoSinControlDePortesAvisaQueNoSeTraspasan()
        {
            // The common database's name, which the customer box reads the edition from.
            DB.DbComunes = "COMU0001";
            Global("wc_point", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    // A sales invoice as destination: its configurator gives no shipping-cost control.
                    using (var loForm = new brinoria.formul.Forms.frmTraspaso())
                    {
                        Type loTipo = loForm.GetType();
                        Campo(loTipo, "_TipoDocumentoGeneral").SetValue(loForm, eTipoDocumentoGeneral.Ventas);
                        Campo(loTipo, "_ConfTraspaso").SetValue(loForm, new brinoria.docsven.ConfiguradorTraspasoAlbaran());
                        Campo(loTipo, "_oPortes").SetValue(loForm, new brinoria.docsven.ewPortesVenta { _Importe = 12m });
                        loTipo.GetMethod("chTraspasarPortes_CheckedChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loForm, new object[] { null, EventArgs.Empty });
                    }
                }
                catch (TargetInvocationException ex) { loError = ex.InnerException; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));

            // The dialog is not shown: the program's message box reports its text as an exception.
            Assert.Contains("No se traspasarán los portes", loError?.Message);
        }

        [Fact]
        public void Usuario_ElAccesoCompletoAMenusSeGuardaConElValorDelMenu()
        {
            Global("wc_usuario", "SAGESYSTEM");
            var loUsuario = new brinoria.usuario.Usuario();
            // Its callers (_Copiar_Accesos, the new user's save) stop at the database first.
            typeof(brinoria.usuario.Usuario).GetMethod("crearAccesoMenus", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loUsuario, new object[] { "01" });

            string lcSql = Assert.Single(_lstSql, s => s.Contains("MENUS"));
            Assert.Matches(new Regex(@"UPPER\(NOMBRE\), '01', '[^']*', 1\s"), lcSql);
        }
    }
}
