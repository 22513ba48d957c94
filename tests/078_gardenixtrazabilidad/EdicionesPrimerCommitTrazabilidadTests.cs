using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Tests.Brinoria;
using Xunit;

namespace Tests.GardenixTrazabilidad
{
    /// <summary>
    /// The formula screen (issue 100, 15) under Xvfb; statements are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class EdicionesPrimerCommitTrazabilidadTests : System.IDisposable
    {
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly object _oUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;

        public EdicionesPrimerCommitTrazabilidadTests()
        {
            DB.DbComunes = "COMU0001";
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "LOTES", "[LOTE0001].dbo." } };
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario("SAGESYSTEM");
            DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasDB;
            DB.DbComunes = _cDbComunes;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuario);
            brinoria.usuario.Usuario._This = _oSesion;
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk) => tlOk = false;

        // Editing a stored formula (FormMante._Editar's EditandoRegistro) opens its lines and name.
        [Fact]
        public void AlEditarUnaFormula_SusLineasYSuNombreSeEditan()
        {
            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loFormula = new gardenix.trazabilidad.Negocio.Mantes.Formula();
                loFormula._Show();
                using (var loForm = (Form)loFormula._FormMante)
                {
                    loFormula._Estado = brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro;
                    return new object[] { ((brinoria.objetos.UserControls.Mantegrid)loForm.Controls.Find("mgLineasDeFormula", true).Single())._ReadOnly,
                        ((TextBoxBase)loForm.Controls.Find("txtNombre", true).Single()).ReadOnly };
                }
            });

            Assert.Equal(new object[] { false, false }, (object[])loResultado.Estado);
        }
    }
}
