using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.sepa.Forms;
using Xunit;
using Xunit.Abstractions;

namespace Tests.Brinoria
{
    /// <summary>
    /// SEPA remittances: the incidents of a payment remittance as its generation
    /// screen handles them. No SQL Server here: each statement is captured and cancelled
    /// at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class SepaRemesasTests : IDisposable
    {
        private readonly ITestOutputHelper _oSalida;
        private readonly List<string> _lstSql = new List<string>();
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, Tuple<bool, object>> _dicGlobales = new Dictionary<string, Tuple<bool, object>>();
        private readonly int? _nAnchoFactCompra;

        public SepaRemesasTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Capturar;
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wc_pathinicio", System.IO.Path.GetTempPath());
            // The supplier accounts the start leaves in globals (the payment lines look them up).
            Global("wc_proveed", "4000000");
            Global("wc_acreed", "4100000");
            Global("wc_remupenpag", "4650000");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            // The purchase invoices' width, which the company's load sets (a payment line pads its invoice to it).
            _nAnchoFactCompra = DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(KeyDiccionarioLenCampos.wn_factcompra, out int lnAncho) ? lnAncho : null;
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, 10);
            // The screens take their default file's folder from the company.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            if (_nAnchoFactCompra.HasValue)
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_factcompra, _nAnchoFactCompra.Value);
            else
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_factcompra);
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

        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = false;
        }

        private VentanaPrograma.Resultado Abrir(Func<object> toAbrir)
        {
            var loResultado = VentanaPrograma.Abrir(toAbrir);
            VentanaPrograma.Escribir(_oSalida, loResultado);
            lock (_lstSql) _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));
            return loResultado;
        }

        private static object Llamar(object toObjeto, string tcMetodo, params object[] taArgs)
        {
            return toObjeto.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .Single(m => m.Name == tcMetodo && m.GetParameters().Length == taArgs.Length).Invoke(toObjeto, taArgs);
        }

        // A payment remittance whose company has no country (an informative incident of the
        // company, tied to no line), its template built after the incident dialog
        // (_GenerarPlantilla): the line goes into the template.
        [Fact]
        public void RemesaDePago_IncidenciaDeLaEmpresa_LaPlantillaSeGenera()
        {
            object loGenerada = null;
            int lnPrevisiones = 0;
            var loResultado = Abrir(() =>
            {
                var loRemesa = new RemesaBancariaPago();
                var loDetalle = (RemesaBancariaPago.RemesaBancariaDetallePrevis)loRemesa._Detalle;
                var loLinea = loDetalle._NewItem();
                loLinea._Empresa = "01";
                loLinea._Cuenta = "40000001";
                loLinea._Factura = "F1";
                loLinea._Emision = new DateTime(2024, 3, 1);
                using (var loForm = new frmGenerarSEPASCT(loRemesa))
                {
                    Llamar(loForm, "AddIncidencia", "No está informado el país de la empresa. Por favor revise el país de la empresa.", MandatoIncidencia.TipoIncidencia.Informativa);
                    loGenerada = Llamar(loForm, "_GenerarPlantilla");
                    lnPrevisiones = ((brinoria.sepa.clsSepa)VentanaPrograma.Campo(loForm, "_Sepa"))._DatosPlantilla.GetElementsByTagName("prevision").Count;
                }
                return null;
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(true, loGenerada);
            Assert.Equal(1, lnPrevisiones);
        }
    }
}
