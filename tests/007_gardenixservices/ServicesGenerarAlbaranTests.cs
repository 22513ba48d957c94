using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using gardenix.services.Negocio.Documentos;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// frmGenerarAlbaran's constructor, written since the first commit, against frmServices, which
    /// opens it for a service. Statements are captured at DB._SQLEXEC_Before: the work
    /// site's lookup is answered from the program's query cache, the rest are cancelled.
    /// </summary>
    public class ServicesGenerarAlbaranTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_usuario", "wc_empresa", "wc_any", "wl_obra" }.ToDictionary(v => v, v => EW_GLOBAL._GetVariable(v));
        private readonly brinoria.usuario.Usuario _oSesionAnterior = brinoria.usuario.Usuario._This;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;

        public ServicesGenerarAlbaranTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
            EW_GLOBAL._Empresa._Addons["SERVICES"] = new gardenix.services.Negocio.Clases.ServicesConfig();
            // The company works with work sites.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_obra", true);
            DB._SetTimeCacheTo(1);
            DB._SQLEXEC_Before += Capturar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Capturar;
            DB._SetTimeCacheTo(0);
            DB._oAliasDB = _oAliasAnterior;
            DB.DbComunes = _cComunesAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
            brinoria.usuario.Usuario._This = _oSesionAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
        }

        private readonly List<string> _lstSql = new List<string>();

        // The work site OB1 exists (COMUNES.OBRA).
        private void Capturar(ref string tcSql, ref bool tlOk)
        {
            lock (_lstSql) _lstSql.Add(tcSql);
            tlOk = tcSql.Contains("[COMU0001].dbo.OBRA ") && tcSql.Contains("'OB1'");
            if (tlOk)
            {
                var ldt = new DataTable();
                ldt.Columns.Add("CODIGO", typeof(string));
                ldt.Columns.Add("NOMBRE", typeof(string));
                ldt.Rows.Add("OB1", "Reforma local");
                MemoryCache.Default.Set(tcSql, ldt, DateTimeOffset.Now.AddMinutes(1));
            }
        }

        // The generate dialog of a service with a work site (frmServices' "Albarán de venta") offers
        // that site for the document it generates.
        [Fact]
        public void GenerarDocumentoDeUnServicio_OfreceSuObra()
        {
            var loResultado = Tests.Brinoria.VentanaPrograma.Abrir(() =>
            {
                var loServicio = new Services();
                loServicio._Obra = "OB1";
                using (var loForm = new gardenix.services.Visual.Forms.frmGenerarAlbaran(brinoria.docsven.eTipoDocumento.AlbaranVenta, loServicio, null))
                {
                    loForm.Show();
                    var loObra = (brinoria.txtbox.UserControls.txtObraVentas)loForm.Controls.Find("txtObra", true).Single();
                    return new object[] { loObra.Visible, loObra._Codigo.Trim() };
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new object[] { true, "OB1" }, (object[])loResultado.Estado);
            lock (_lstSql) Assert.Contains(_lstSql, s => s.Contains("[COMU0001].dbo.OBRA "));
        }
    }
}
