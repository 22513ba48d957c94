using System;
using System.Collections.Generic;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;
using Xunit.Abstractions;

namespace Tests.GardenixFactucert
{
    /// <summary>
    /// "Modificar ticket enviado" (LibroEmitidasCertificadas): the ticket's data controls, as
    /// frmEntregaFactuCert adds them to the form, are saved on accepting. Statements are captured
    /// and cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class ModificacionTicketTests : IDisposable
    {
        private readonly List<string> _lstSql = new List<string>();
        private readonly List<string> _lstEnCache = new List<string>();
        private readonly ITestOutputHelper _oSalida;
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly Dictionary<string, object> _dicGlobales = new Dictionary<string, object>();
        private readonly brinoria.usuario.Usuario _oUsuario = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresa = EW_GLOBAL._Empresa;
        private readonly brinoria.ewbase.Divisa _oMoneda = EW_GLOBAL._Moneda;
        private readonly brinoria.docventatpv.obveVanTPV _oTicket;

        private class Formulario : gardenix.factucert.Visual.Forms.frmDatosModificacionTicket
        {
            public Formulario(object toTicket) : base(toTicket) { }
            public void Aceptar() => _DoAceptar();
        }

        public ModificacionTicketTests(ITestOutputHelper toSalida)
        {
            _oSalida = toSalida;
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "FACTUCERT", "[2024AB].dbo." } };
            DB._SQLEXEC_Before += Capturar;
            DB._SetTimeCacheTo(1);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            Global("wc_empresa", "01");
            Global("wc_any", "2024");
            Global("wc_usuario", "SAGESYSTEM");
            Global("wo_lotesconfig", new LotesConfig());
            Global("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            Global("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            Global("wc_moneda", "EUR");
            // The session's currency is loaded by the chain (a blank one another test leaves would be the ticket's).
            EW_GLOBAL._Moneda = null;
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario();
            // The ticket (made before the company: its documents' constructor reads the company's data from SQL Server).
            EW_GLOBAL._Empresa = null;
            _oTicket = new brinoria.docventatpv.obveVanTPV { _Empresa = "01", _Numero = "         1", _Letra = "AB" };
            // What the add-on registers on loading, and the session's company with its configuration.
            new gardenix.factucert.RegisterTypesAddon().RegisterTypes();
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa();
            EW_GLOBAL._Empresa._Addons["FACTUCERT"] = new gardenix.factucert.Negocio.Clases.ConfigFactuCert();
        }

        private void Global(string tcNombre, object toValor)
        {
            if (!_dicGlobales.ContainsKey(tcNombre))
                _dicGlobales[tcNombre] = EW_GLOBAL._GetVariable(tcNombre);
            EW_GLOBAL.ValorEnClave_VarGlob(tcNombre, toValor);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            _lstEnCache.ForEach(s => System.Runtime.Caching.MemoryCache.Default.Remove(s));
            DB._oAliasDB = _oAliasDB;
            brinoria.usuario.Usuario._This = _oUsuario;
            EW_GLOBAL._Empresa = _oEmpresa;
            EW_GLOBAL._Moneda = _oMoneda;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        // The rectified ticket's origin lines (D_TICKERECT) are answered, empty, from the program's query cache.
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = tcSql.StartsWith("Select D_TICKERECT.");
            if (tlOk)
            {
                var ldt = new System.Data.DataTable();
                ldt.Columns.Add("LINEA", typeof(int));
                System.Runtime.Caching.MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
                _lstEnCache.Add(tcSql);
            }
        }

        [Fact]
        public void AlAceptarSeGuardanLosDatosDelTicketEditadosEnSusControles()
        {
            var loTicket = _oTicket;
            // A line at a zero rate: the exempt data its panel edits (FunctionsFactuCert._HayDatosAdicionalesTicket).
            loTicket._Pie._Iva = new System.Data.DataTable();
            loTicket._Pie._Iva.Columns.Add("codigo", typeof(string));
            loTicket._Pie._Iva.Columns.Add("iva_tan", typeof(decimal));
            loTicket._Pie._Iva.Columns.Add("baseiva", typeof(decimal));
            loTicket._Pie._Iva.Rows.Add("00", 0m, 100m);
            VentanaPrograma.Resultado loResultado = VentanaPrograma.Abrir(() =>
            {
                using (var loForm = new Formulario(loTicket))
                {
                    loForm._CobrosCaja = new brinoria.tpv.Clases.CobrosCaja();
                    loForm._CobrosCaja._Documento = loTicket;
                    // The exempt data's panel, as frmEntregaFactuCert.AddDatosEnCobrosCaja adds it to this form.
                    loForm._AddonsAddCustomObject(new gardenix.factucert.Visual.UserControls.DatosTicketExento { _Documento = loTicket });
                    loForm.Aceptar();
                    return null;
                }
            });
            VentanaPrograma.Escribir(_oSalida, loResultado);
            _lstSql.ForEach(s => _oSalida.WriteLine("SQL: " + s));

            Assert.Empty(loResultado.Errores);
            Assert.Contains(_lstSql, s => s.Contains("FCTICKETS") && s.TrimStart().StartsWith("UPDATE", StringComparison.OrdinalIgnoreCase));
        }
    }
}
