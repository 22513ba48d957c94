using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.usuario;
using Xunit;

namespace Tests.Brinoria
{
    /// <summary>
    /// Whether the company works with preview lists (its options "Trabajar con listas previas en
    /// mantenimientos / en documentos", the globals WL_LISTASPREVM / WL_LISTASPREVD); statements
    /// that would reach SQL Server are cancelled.
    /// </summary>
    [Collection("Sesion108")]
    public class ListasPreviasTests : IDisposable
    {
        private readonly Usuario _oUsuario = Usuario._This;

        public ListasPreviasTests()
        {
            DB._oAliasDB = new Dictionary<string, string> { { "COMUNES", "[COMU0001].dbo." } };
            DB.DbComunes = "COMU0001";
            DB._SQLEXEC_Before += Cancelar;
            // The session's user as the start builds it (SAGESYSTEM, the program's own user, is
            // taken without reading its row); its special options are in the database.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            Usuario._This = new Usuario(true);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            Usuario._This = _oUsuario;
            DB.DbComunes = "";
            EW_GLOBAL.ValorEnClave_VarGlob("WL_LISTASPREVM", false);
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        [Fact]
        public void LaPestanaDeListasPrevias_SeAbreSegunLaOpcionDeLaEmpresaParaMantenimientosODocumentos()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("WL_LISTASPREVM", true);
            EW_GLOBAL.ValorEnClave_VarGlob("WL_LISTASPREVD", false);
            var loTab = new ListasPreviasTab();

            // Opening a tab goes on to its screen; the navigation stops at the first objects it
            // creates (velnetor.Stock), which need the rest of the session.
            Record.Exception(() => loTab.AddTabs(new[] { "ALBAVEN,ListasPreviasDocs,Albaranes", "CLIENTES,ListasPreviasMantes,Clientes" }));

            Assert.Equal(new[] { "Clientes" }, loTab.tabForms.TabPages.Cast<TabPage>().Select(p => p.Name).ToArray());
        }
    }
}
