using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using brinoria.objetos;
using Xunit;

namespace Tests.BrinoriaStart
{
    /// <summary>
    /// Exportar / importar un diseño del escritorio (.odf) del formulario principal.
    /// </summary>
    public class BrinoriaStartDesktopOdfTests : IDisposable
    {
        private static readonly Type _tPrincipal = typeof(sage._50.Forms.frmPrincipal);
        private static readonly Type _tDatos = _tPrincipal.GetNestedType("ImportExportDesktop", BindingFlags.NonPublic);
        private readonly string _cDir = Path.Combine(Path.GetTempPath(), "t108odf_" + Guid.NewGuid().ToString("N"));

        public BrinoriaStartDesktopOdfTests()
        {
            Directory.CreateDirectory(Path.Combine(_cDir, "origen"));
        }

        public void Dispose()
        {
            Directory.Delete(_cDir, true);
        }

        private object NuevoDatos(string tcSabor, params string[] taImagenes)
        {
            object loDatos = Activator.CreateInstance(_tDatos);
            _tDatos.GetField("_Nombre").SetValue(loDatos, "Ventas");
            _tDatos.GetField("_Desktop").SetValue(loDatos, "[{\"_Clase\":\"Menu50\",\"_NombreID\":\"Menu501\",\"_X\":0,\"_Y\":0}]");
            _tDatos.GetField("_DeskProp").SetValue(loDatos, "{\"_ImagenSinPath\":\"fondo.png\"}");
            _tDatos.GetField("_Sabor").SetValue(loDatos, tcSabor);
            _tDatos.GetField("_Imagenes").SetValue(loDatos, new List<string>(taImagenes));
            return loDatos;
        }

        private static void Escribir(string tcFichero, object toDatos, string tcPathImagenes)
        {
            _tPrincipal.GetMethod("EscribirDesktopExportado", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new[] { tcFichero, toDatos, tcPathImagenes });
        }

        private static object Leer(string tcFichero, string tcPathImagenes, string tcSabor)
        {
            try
            {
                return _tPrincipal.GetMethod("LeerDesktopExportado", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { tcFichero, tcPathImagenes, tcSabor });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        [Fact]
        public void DisenoExportado_SeImportaIgualConSusImagenes()
        {
            string lcOrigen = Path.Combine(_cDir, "origen");
            string lcDestino = Path.Combine(_cDir, "destino");
            File.WriteAllBytes(Path.Combine(lcOrigen, "fondo.png"), new byte[] { 137, 80, 78, 71, 1, 2, 3 });
            string lcFichero = Path.Combine(_cDir, "ventas.odf");

            Escribir(lcFichero, NuevoDatos("S50", "fondo.png", "noexiste.png"), lcOrigen);
            object loLeido = Leer(lcFichero, lcDestino, "S50");

            Assert.Equal("Ventas", _tDatos.GetField("_Nombre").GetValue(loLeido));
            Assert.Equal(_tDatos.GetField("_Desktop").GetValue(NuevoDatos("S50")), _tDatos.GetField("_Desktop").GetValue(loLeido));
            Assert.Equal("{\"_ImagenSinPath\":\"fondo.png\"}", _tDatos.GetField("_DeskProp").GetValue(loLeido));
            Assert.Equal(File.ReadAllBytes(Path.Combine(lcOrigen, "fondo.png")), File.ReadAllBytes(Path.Combine(lcDestino, "fondo.png")));
            Assert.False(File.Exists(Path.Combine(lcDestino, "noexiste.png")));
        }

        [Fact]
        public void DisenoDeOtraVersion_NoSeImportaNiDejaImagenes()
        {
            string lcOrigen = Path.Combine(_cDir, "origen");
            string lcDestino = Path.Combine(_cDir, "destino");
            File.WriteAllBytes(Path.Combine(lcOrigen, "fondo.png"), new byte[] { 1 });
            string lcFichero = Path.Combine(_cDir, "otro.odf");

            Escribir(lcFichero, NuevoDatos("PremiumSoloConta", "fondo.png"), lcOrigen);

            Assert.Null(Leer(lcFichero, lcDestino, "S50"));
            Assert.False(Directory.Exists(lcDestino));
        }

        [Fact]
        public void FicheroSinDiseno_DaError()
        {
            string lcFichero = Path.Combine(_cDir, "vacio.odf");
            using (ZipArchive loZip = ZipFile.Open(lcFichero, ZipArchiveMode.Create))
            {
                loZip.CreateEntry("otra.txt");
            }

            Assert.Throws<InvalidDataException>(() => Leer(lcFichero, _cDir, "S50"));
        }
    }

    public class BrinoriaStartSelectorDesktopAddonTests
    {
        private static DataRow Fila(int tnId, object toAcceso)
        {
            DataTable ldt = new DataTable();
            ldt.Columns.Add("id", typeof(int));
            ldt.Columns.Add("nombre", typeof(string));
            ldt.Columns.Add("acceso", typeof(int));
            return ldt.Rows.Add(tnId, "Diseño " + tnId + "  ", toAcceso);
        }

        [Fact]
        public void SinAccesoRegistrado_ElDisenoTieneAccesoPermitido()
        {
            using (var loItem = new ItemSelectorDesktopAddon(null, Fila(1001, DBNull.Value), 0, System.Drawing.Color.Green, 0))
            {
                Assert.Equal(2, loItem._Acceso);
                Assert.Equal("Diseño 1001", loItem._NombreDesktop);
            }
            using (var loItem = new ItemSelectorDesktopAddon(null, Fila(1002, 0), 0, System.Drawing.Color.Green, 1))
            {
                Assert.Equal(0, loItem._Acceso);
                Assert.Equal(1, loItem._Columna);
            }
        }

        [Fact]
        public void Clic_MarcaYDesmarcaYAvisaAlSelector()
        {
            using (var loItem = new ItemSelectorDesktopAddon(null, Fila(1001, 2), 1001, System.Drawing.Color.Green, 0))
            {
                int lnAvisos = 0;
                loItem._Click_Select_Desktop += item => lnAvisos++;
                MethodInfo loClick = typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);

                loClick.Invoke(loItem, new object[] { EventArgs.Empty });
                Assert.True(loItem._Seleccionado);
                Assert.Equal(System.Drawing.Color.Green, loItem.BackColor);

                loClick.Invoke(loItem, new object[] { EventArgs.Empty });
                Assert.False(loItem._Seleccionado);
                Assert.Equal(2, lnAvisos);
            }
        }
    }
}
