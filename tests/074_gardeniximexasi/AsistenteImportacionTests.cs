using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.global.Diccionarios;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Visual.Forms;
using gardenix.imexasi.Visual.UserControls;
using Xunit;

namespace Tests.GardenixImexasi
{
    /// <summary>The journal import wizard's pages, as the wizard defines them.</summary>
    public class AsistenteImportacionTests
    {
        // The wizard opens on its first page (pgInicio), which FormWizard creates from the class name
        // the page gives (CargarPaginaWizard: FUNCTIONS._GetType, Activator.CreateInstance). The
        // whole window can't be built here: without a licence the screen is read-only, and the
        // wizard's _RevisarControles then reads a null page.
        [Fact]
        public void LaPrimeraPaginaDelAsistenteSeCreaPorSuNombreDeClase()
        {
            var loAsistente = (frmAsistenteImportacion)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmAsistenteImportacion));
            loAsistente._ListaPaginas = new System.Collections.Generic.List<PaginaPasoWizard>();
            typeof(frmAsistenteImportacion).GetMethod("DefinirPasosAsistente", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(loAsistente, null);
            PaginaPasoWizard loPagina = loAsistente._ListaPaginas.First();

            string lcTipo = null;
            var loHilo = new Thread(() =>
            {
                Type loClase = FUNCTIONS._GetType(loPagina._ClasePagina, false);
                if (loClase != null)
                    using (var loControl = (Control)Activator.CreateInstance(loClase))
                        lcTipo = loControl.GetType().Name;
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));

            Assert.Equal("pgInicio", loPagina._NombrePagina);
            Assert.Equal("AsistenteImportacionInicio", lcTipo);
        }
    }

    /// <summary>The wizard's validation step over an accounts file, as the file's checks leave it.</summary>
    [Collection("Sesion108")]
    public class AsistenteImportacionValidacionTests : IDisposable
    {
        // Accounts of 8 digits; the analytic and tax id widths as a company keeps them.
        private static readonly Dictionary<KeyDiccionarioLenCampos, int> _dicLongitudes = new Dictionary<KeyDiccionarioLenCampos, int>
        {
            { KeyDiccionarioLenCampos.wn_digitos, 8 }, { KeyDiccionarioLenCampos.wn_secundarias, 6 }, { KeyDiccionarioLenCampos.wn_cif, 15 }
        };
        private readonly Dictionary<KeyDiccionarioLenCampos, int> _dicAnteriores = new Dictionary<KeyDiccionarioLenCampos, int>();
        private readonly string _cCarpeta = Path.Combine(Path.GetTempPath(), "t074_" + Guid.NewGuid().ToString("N"));

        public AsistenteImportacionValidacionTests()
        {
            foreach (KeyValuePair<KeyDiccionarioLenCampos, int> loLongitud in _dicLongitudes)
            {
                if (DiccionarioFactory.GetDiccionarioLenCampos().TryGetValue(loLongitud.Key, out int lnAnterior))
                    _dicAnteriores[loLongitud.Key] = lnAnterior;
                DiccionarioFactory.GetDiccionarioLenCampos().SetValue(loLongitud.Key, loLongitud.Value);
            }
            Directory.CreateDirectory(_cCarpeta);
        }

        public void Dispose()
        {
            foreach (KeyDiccionarioLenCampos leLongitud in _dicLongitudes.Keys)
            {
                if (_dicAnteriores.TryGetValue(leLongitud, out int lnAnterior))
                    DiccionarioFactory.GetDiccionarioLenCampos().SetValue(leLongitud, lnAnterior);
                else
                    DiccionarioFactory.GetDiccionarioLenCampos().Remove(leLongitud);
            }
            try { Directory.Delete(_cCarpeta, true); } catch (IOException) { }
        }

        // A file that gives the same account twice, both times longer than the company's accounts:
        // each line is an error, so none of the two is imported.
        [Fact]
        public void LasCuentasRepetidasConError_CuentanCadaUnaEnElResumen()
        {
            string lcLinea = new string(' ', 400).Remove(0, 12).Insert(0, "430000001".PadRight(12)).Remove(382, 1).Insert(382, "1");
            string lcFichero = Path.Combine(_cCarpeta, "XSubCta.txt");
            File.WriteAllLines(lcFichero, new[] { lcLinea, lcLinea });
            const BindingFlags Privado = BindingFlags.Instance | BindingFlags.NonPublic;
            var loImportacion = (ImportacionXDiario)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario));
            typeof(ImportacionXDiario).GetField("_oFuenteOrigenDatos", Privado).SetValue(loImportacion, new FuenteOrigenDatosTXT());
            // The file's checks without the company settings that the checker reads from SQL Server
            // (the accounts' width is the one given above).
            var loValidacion = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ImportacionXDiario.Validaciones));
            typeof(ImportacionXDiario.Validaciones).GetField("_oImportacionaXDiario", Privado).SetValue(loValidacion, loImportacion);
            typeof(ImportacionXDiario.Validaciones).GetField("_lstIncidenciasCuentas", Privado).SetValue(loValidacion, new List<IncidenciaLineaCuenta>());
            typeof(ImportacionXDiario).GetField("_oValidacion", Privado).SetValue(loImportacion, loValidacion);
            Assert.True(loImportacion._LeerFicheroCuentas(lcFichero), loImportacion._Mensaje_Error);

            string lcResumen = null;
            Exception loError = null;
            var loHilo = new Thread(() =>
            {
                try
                {
                    using (var loPaso = new AsistenteImportacionValidacionCuentas())
                    {
                        loPaso._ImportaXDiario = loImportacion;
                        lcResumen = loPaso.Controls.Find("lblRegistros", true)[0].Text;
                    }
                }
                catch (Exception ex) { loError = ex; }
            });
            loHilo.SetApartmentState(ApartmentState.STA);
            loHilo.Start();
            Assert.True(loHilo.Join(60000));
            Assert.Null(loError);

            Assert.Equal("Se importarán 0 cuentas de un total de 2", lcResumen);
        }
    }
}
