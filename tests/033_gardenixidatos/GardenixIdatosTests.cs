using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.interficies;
using CallaBex.S50.Addons;
using Xunit;

namespace Tests.GardenixIdatos
{
    /// <summary>
    /// The data-exchange add-on as the program loads it: 108's add-on manager looks for
    /// &lt;librerias&gt;\gardenix.idatos.dll and creates gardenix.idatos.idatos.
    /// </summary>
    public class GardenixIdatosLoaderTests : IDisposable
    {
        private readonly string _cLibrerias = Path.Combine(Path.GetTempPath(), "t033_" + Guid.NewGuid().ToString("N"), "librerias");

        public GardenixIdatosLoaderTests()
        {
            // What the program registers at start (main_s50), the add-on manager's type registrar among it.
            new sage._50.Clases.RegisterTypesSage50().RegisterTypes();
            Directory.CreateDirectory(_cLibrerias);
            File.Copy(typeof(gardenix.idatos.idatos).Assembly.Location, Path.Combine(_cLibrerias, "gardenix.idatos.dll"));
        }

        public void Dispose()
        {
            try { Directory.Delete(Path.GetDirectoryName(_cLibrerias), true); } catch (IOException) { }
        }

        private static IModulo CargarNuevoAddon(AddonsManager toManager, string tcPathLibrerias, out string tcError)
        {
            Assembly loCore = typeof(AddonsManager).Assembly;
            Type ltData = loCore.GetType("CallaBex.S50.Addons.AddonData", true);
            object loData = Activator.CreateInstance(ltData, true);
            ltData.GetProperty("PathServerLib").SetValue(loData, tcPathLibrerias);
            ltData.GetProperty("Libreria").SetValue(loData, "gardenix.idatos");
            ltData.GetProperty("LibreriaModulo").SetValue(loData, "gardenix.idatos");
            ltData.GetProperty("Clase").SetValue(loData, "idatos");
            ltData.GetProperty("Nombre").SetValue(loData, "IDATOS");
            ltData.GetProperty("Nombre2").SetValue(loData, "Intercambio de datos");
            ltData.GetProperty("NombreConex").SetValue(loData, "IDATOS");
            ltData.GetProperty("Tipo").SetValue(loData, 1);
            ltData.GetProperty("Checksum").SetValue(loData, "");

            MethodInfo loCargar = typeof(AddonsManager).GetMethod("_CargarNuevoAddon", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] laArgs = { loData, "", false, true, false };
            try
            {
                object loModulo = loCargar.Invoke(toManager, laArgs);
                tcError = (string)laArgs[1];
                return (IModulo)loModulo;
            }
            catch (TargetInvocationException ex)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        [Fact]
        public void ElGestorDeAddons_CreaLaClaseIdatosDesdeLaCarpetaDeLibrerias()
        {
            var loManager = new AddonsManager();
            IModulo loModulo = CargarNuevoAddon(loManager, _cLibrerias, out string lcError);

            Assert.Equal("", lcError);
            Assert.NotNull(loModulo);
            Assert.Equal("gardenix.idatos.idatos", loModulo.GetType().FullName);
            Assert.Same(loModulo, loManager.GetAddons()["IDATOS"]);
        }
    }

    /// <summary>
    /// What the module does as the program opens a company (_Load) and as it makes or restores a
    /// backup (_CopiaSeguridad). brinoria.db.DB, the program's way to SQL Server, is answered by
    /// cancelling each statement at DB._SQLEXEC_Before.
    /// </summary>
    public class GardenixIdatosModuloTests : IDisposable
    {
        private readonly string _cRaiz = Path.Combine(Path.GetTempPath(), "t033_" + Guid.NewGuid().ToString("N"));
        private readonly string _cComunesAnterior = DB.DbComunes;
        private readonly object _oServidorAnterior = EW_GLOBAL._GetVariable("wc_iniServidor");

        public GardenixIdatosModuloTests()
        {
            DB._SQLEXEC_Before += Cancelar;
            // The open company group is read from the name of its common database (COMU<grupo>).
            DB.DbComunes = "COMU0001";
            Directory.CreateDirectory(_cRaiz);
        }

        public void Dispose()
        {
            DB._SQLEXEC_Before -= Cancelar;
            DB.DbComunes = _cComunesAnterior;
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniServidor", _oServidorAnterior);
            try { Directory.Delete(_cRaiz, true); } catch (IOException) { }
        }

        private static void Cancelar(ref string tcSql, ref bool tlOk)
        {
            tlOk = false;
        }

        [Fact]
        public void AlCargar_LaCuentaDePartidasPendientesTieneLaLongitudDeLasCuentas()
        {
            DiccionarioFactory.GetDiccionarioLenCampos().SetValue(KeyDiccionarioLenCampos.wn_digitos, 10);

            try
            {
                Assert.True(new gardenix.idatos.idatos()._Load());

                Assert.Equal("5550009999", Convert.ToString(EW_GLOBAL._GetVariable("wc_parpend")));
            }
            finally
            {
                DiccionarioFactory.GetDiccionarioLenCampos().Remove(KeyDiccionarioLenCampos.wn_digitos);
            }
        }

        [Fact]
        public void LaCopiaDeSeguridad_CopiaLasGuiasDelGrupoALaCarpetaLocal()
        {
            string lcServidor = Path.Combine(_cRaiz, "servidor");
            string lcLocal = Path.Combine(_cRaiz, "local");
            Directory.CreateDirectory(Path.Combine(lcServidor, "MODULOS", "idatos", "guias", "0001", "GUIA1"));
            File.WriteAllText(Path.Combine(lcServidor, "MODULOS", "idatos", "guias", "0001", "GUIA1", "muestra.csv"), "CODIGO;NOMBRE");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniServidor", lcServidor);

            Assert.True(new gardenix.idatos.idatos()._CopiaSeguridad(1, lcLocal));

            Assert.Equal("CODIGO;NOMBRE", File.ReadAllText(Path.Combine(lcLocal, "MODULOS", "idatos", "guias", "GUIA1", "muestra.csv")));
        }

        [Fact]
        public void LaRestauracion_DevuelveLasGuiasAlGrupoDelServidor()
        {
            string lcServidor = Path.Combine(_cRaiz, "servidor");
            string lcLocal = Path.Combine(_cRaiz, "local");
            Directory.CreateDirectory(Path.Combine(lcLocal, "MODULOS", "idatos", "guias", "GUIA1"));
            File.WriteAllText(Path.Combine(lcLocal, "MODULOS", "idatos", "guias", "GUIA1", "muestra.csv"), "CODIGO;NOMBRE");
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniServidor", lcServidor);

            Assert.True(new gardenix.idatos.idatos()._CopiaSeguridad(2, lcLocal));

            Assert.Equal("CODIGO;NOMBRE", File.ReadAllText(Path.Combine(lcServidor, "MODULOS", "idatos", "guias", "0001", "GUIA1", "muestra.csv")));
        }
    }

    /// <summary>
    /// A page of a guide's additional information, as the guide screen shows it for a column
    /// (frmDatosAdicionales), under Xvfb.
    /// </summary>
    public class GardenixIdatosPaginasTests
    {
        private static Exception EnHiloUI(Action toAccion)
        {
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try { toAccion(); }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            loHilo.Join();
            return loError;
        }

        [Fact]
        public void LaRetencionDeClientes_SobreBaseQuedaComoValorDeLaGuia()
        {
            var loLinea = new gardenix.idatos.Negocio.Clases.plinter_d2 { _IdCampo = 70, _ValDef = ".F." };
            Exception loError = EnHiloUI(() =>
            {
                using (var loForm = new Form())
                using (var loPagina = new gardenix.idatos.Visual.UserControls.inforadiRetCliTipo())
                {
                    loForm.Controls.Add(loPagina);
                    loForm.Show();
                    loPagina._Plinter_d2 = new System.ComponentModel.BindingList<gardenix.idatos.Negocio.Interficies.ILineaPlinterD2> { loLinea };
                    var loCombo = (ComboBox)loPagina.Controls.Find("ewcmbRetencionFiscal", true)[0];

                    loCombo.SelectedValue = ".T.";

                    Assert.Equal("Sobre base", loCombo.Text);
                }
            });
            Assert.Null(loError);
            Assert.Equal(".T.", loLinea._ValDef);
        }

        // The guides' pages and the guide copy dialog read their designer resources as they are built.
        [Fact]
        public void SeConstruyenSusPaginasYElDuplicadoDeGuias()
        {
            Assert.Equal("", Tests.Brinoria.Pantallas.Construir(
                () => (IDisposable)Activator.CreateInstance(typeof(gardenix.idatos.idatos).Assembly.GetType("gardenix.idatos.Visual.UserControls.inforadiPrecio"), true),
                () => new gardenix.idatos.Visual.UserControls.inforadiSaldo(),
                () => new gardenix.elvotec.Visual.Forms.frmDuplicarGuia()));
        }
    }
}
