using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using gardenix.amortiza.Negocio.Mantes;
using Xunit;

namespace Tests.GardenixAmortiza
{
    /// <summary>
    /// Writing off an inventory item, which is done by editing it (frmPartidas._Editar asks for the
    /// reason, Partidas._Save generates the write-off). Statements are cancelled at DB._SQLEXEC_Before.
    /// </summary>
    public class PartidasBajaTests : IDisposable
    {
        private readonly Dictionary<string, string> _oAliasAnterior = DB._oAliasDB;
        private readonly brinoria.empresa.Empresa _oEmpresaAnterior = EW_GLOBAL._Empresa;
        private readonly Dictionary<string, object> _dicGlobales = new[] { "wc_empresa", "wc_any", "wd_periodoini", "wd_periodofin", "wl_secundar", "wc_point", "wc_separator" }.ToDictionary(c => c, c => EW_GLOBAL._GetVariable(c));

        public PartidasBajaTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_empresa", "01");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_any", "2024");
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodoini", new DateTime(2024, 1, 1));
            EW_GLOBAL.ValorEnClave_VarGlob("wd_periodofin", new DateTime(2024, 12, 31));
            EW_GLOBAL.ValorEnClave_VarGlob("wl_secundar", false);
            // The number separators the program reads from the system on start.
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            DB._oAliasDB = new Dictionary<string, string> { { "GESTION", "[2024AB].dbo." }, { "COMUNES", "[COMU0001].dbo." }, { "AMORTIZA", "[AMOR01].dbo." } };
            DB._SQLEXEC_Before += Cancelar;
            // The company the program has open.
            EW_GLOBAL._Empresa = new brinoria.empresa.Empresa("01");
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB._oAliasDB = _oAliasAnterior;
            EW_GLOBAL._Empresa = _oEmpresaAnterior;
            foreach (KeyValuePair<string, object> loGlobal in _dicGlobales)
                EW_GLOBAL.ValorEnClave_VarGlob(loGlobal.Key, loGlobal.Value);
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        // The item's general page, as the screen makes it, leaves the write-off date open while the
        // item is edited (not while a new one is entered).
        [Fact]
        public void PartidaEnEdicion_DejaIndicarLaFechaDeBaja()
        {
            bool? llEdicion = null, llNueva = null;
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    var loPartida = new Partidas();
                    using (var loPagina = new gardenix.amortiza.Visual.UserControls.PartidasPaginaGeneral(loPartida))
                    {
                        Control loFechaBaja = loPagina.Controls.Find("txtFechaBaja", true)[0];
                        loPartida._Estado = ewMante._EstadosMantenimiento.EditandoRegistro;
                        loPagina._BloquearControles(false);
                        llEdicion = loFechaBaja.Enabled;
                        loPartida._Estado = ewMante._EstadosMantenimiento.EntrandoNuevo;
                        loPagina._BloquearControles(false);
                        llNueva = loFechaBaja.Enabled;
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));
            Assert.Null(loError);

            Assert.True(llEdicion);
            Assert.False(llNueva);
        }
    }
}
