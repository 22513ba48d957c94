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
    /// The formula screen under Xvfb; statements are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class TrazabilidadFormulasYConfiguracionTests : System.IDisposable
    {
        private readonly Dictionary<string, string> _oAliasDB = DB._oAliasDB;
        private readonly string _cDbComunes = DB.DbComunes;
        private readonly object _oUsuario = EW_GLOBAL._GetVariable("wc_usuario");
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;

        public TrazabilidadFormulasYConfiguracionTests()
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

        // The add-on's page of the company screen starts read-only (viewing the company): switching
        // multiple production on and off there clears only what depends on it, not the options that
        // are merely locked (the needed-lots option while it is on, the yield option while it is off).
        [Fact]
        public void LaPaginaDeConfiguracionEnSoloLectura_NoBorraLasOpcionesBloqueadas()
        {
            var loLotesConfig = new LotesConfig();
            typeof(LotesConfig).GetField("_lisCamposLOTES", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(loLotesConfig, new Dictionary<string, object> { { "mult_pro", false }, { "asigauto", true }, { "avanmer", false } });

            var loResultado = VentanaPrograma.Abrir(() =>
            {
                var loEmpresa = new brinoria.empresa.Empresa();
                typeof(brinoria.empresa.Empresa).GetField("_oLotesConfig", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(loEmpresa, loLotesConfig);
                using (var loPagina = new gardenix.trazabilidad.Visual.UserControls.Configtrazabilidad(new gardenix.trazabilidad.Negocio.Clases.Configtrazabilidad(false)))
                {
                    loPagina._ewMante = loEmpresa;
                    var loMultiple = (CheckBox)loPagina.Controls.Find("ewchkActivacionProduccionMultiple", true).Single();
                    loMultiple.Checked = true;
                    bool llNecesarias = loLotesConfig._Asignacion_Necesarias;
                    loLotesConfig._Mermas = true;
                    loMultiple.Checked = false;
                    return new object[] { llNecesarias, loLotesConfig._Mermas };
                }
            });

            Assert.Empty(loResultado.Errores);
            Assert.Equal(new object[] { true, true }, (object[])loResultado.Estado);
        }
    }
}
