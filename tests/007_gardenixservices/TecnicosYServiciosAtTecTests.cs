using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.formul.Forms;
using gardenix.services.Negocio.Mantes;
using Xunit;

namespace Tests.GardenixServices
{
    /// <summary>
    /// The technicians' and technical-service maintenances build their forms (_FormManteBaseType)
    /// and bind them to the record, as the maintenance does before showing it; SQL
    /// is cancelled at DB._SQLEXEC_Before.
    /// </summary>
    [Collection("Sesion108")]
    public class TecnicosYServiciosAtTecTests : IDisposable
    {
        private readonly brinoria.usuario.Usuario _oSesion = brinoria.usuario.Usuario._This;
        private readonly object _oPoint = EW_GLOBAL._GetVariable("wc_point"), _oSeparator = EW_GLOBAL._GetVariable("wc_separator"), _oUsuario = EW_GLOBAL._GetVariable("wc_usuario");

        public TecnicosYServiciosAtTecTests()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", System.Globalization.NumberFormatInfo.CurrentInfo.NumberGroupSeparator);
            // The program's own user, whose access level the forms read.
            sage._50.main_s50.RegisterTypesDependencyInjector();
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "SAGESYSTEM");
            brinoria.usuario.Usuario._This = new brinoria.usuario.Usuario(true);
            brinoria.db.DB._SQLEXEC_Before += Cancelar;
        }

        public void Dispose()
        {
            brinoria.db.DB._SQLEXEC_Before -= Cancelar;
            brinoria.usuario.Usuario._This = _oSesion;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_point", _oPoint);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_separator", _oSeparator);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", _oUsuario);
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk) { tlOk = false; }

        private static void EnHiloUI(brinoria.ewbase.ewMante toMante, Action<FormMante> toComprobar)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    toMante._InicializarFormMante();
                    using (FormMante loForm = toMante._FormMante)
                    {
                        loForm._Refresh();
                        toComprobar(loForm);
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            Assert.True(loError == null, loError?.ToString());
        }

        private static bool Enlazado(Control toControl, string tcCampo)
        {
            return toControl.DataBindings.Cast<Binding>().Any(b => b.BindingMemberInfo.BindingField == tcCampo)
                || toControl.Controls.Cast<Control>().Any(c => Enlazado(c, tcCampo));
        }

        [Fact]
        public void ElTecnicoMuestraSuDetalleDeCostesEnUnaRejilla()
        {
            var loTecnico = new Tecnicos();
            EnHiloUI(loTecnico, f => Assert.True(loTecnico._DetalleCoste._Grid is Control loGrid && f.Contains(loGrid)));
        }

        [Fact]
        public void ElServicioDeAsistenciaMuestraSusTresTelefonos()
        {
            EnHiloUI(new SerAtTec(), f => Assert.All(new[] { "_Telefono", "_Telefono2", "_Telefono3" }, c => Assert.True(Enlazado(f, c), c)));
        }
    }
}
