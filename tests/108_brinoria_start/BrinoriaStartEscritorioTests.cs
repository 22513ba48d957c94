using System;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.functions.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using Xunit;

namespace Tests.BrinoriaStart
{
    // The stand-in library Criptografia (stubs/) is a namespace of that name, which would win over the using above.
    using Criptografia = brinoria.functions.Clases.Criptografia;

    public class BrinoriaStartCriptografiaTests
    {
        [Fact]
        public void TextoCifrado_SoloSeDescifraConSuClave()
        {
            var loCripto = new Criptografia();
            string lcCifrado = loCripto.EncriptaSimetricaAES("contraseña de correo", "clave-1", "", true);

            Assert.NotEqual("contraseña de correo", lcCifrado);
            Assert.Equal("contraseña de correo", loCripto.DesencriptaSimetricaAES(lcCifrado, "clave-1"));
            Assert.ThrowsAny<CryptographicException>(() => loCripto.DesencriptaSimetricaAES(lcCifrado, "clave-2"));
        }

        [Fact]
        public void ConClavePublicaYSinVector_ElCifradoEsElMismoCadaVez()
        {
            var loCripto = new Criptografia();
            Assert.Equal(loCripto.EncriptaSimetricaAES("{\"cif\":\"B1\"}", "k", "0123456789ABCDEF0123456789ABCDEF", false),
                         loCripto.EncriptaSimetricaAES("{\"cif\":\"B1\"}", "k", "0123456789ABCDEF0123456789ABCDEF", false));
            Assert.NotEqual(loCripto.EncriptaSimetricaAES("x", "k"), loCripto.EncriptaSimetricaAES("x", "k"));
        }

        [Fact]
        public void FicheroCifrado_SeRecuperaIgual()
        {
            string lcOrigen = Path.GetTempFileName(), lcCifrado = Path.GetTempFileName(), lcDestino = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(lcOrigen, new byte[] { 1, 2, 3, 250, 0, 7 });
                var loCripto = new Criptografia();
                Assert.True(loCripto.EncriptaFileSimetricaAES(lcOrigen, lcCifrado, "k"));
                Assert.True(loCripto.DesencriptaFileSimetricaAES(lcCifrado, lcDestino, "k"));
                Assert.Equal(File.ReadAllBytes(lcOrigen), File.ReadAllBytes(lcDestino));
                Assert.False(loCripto.DesencriptaFileSimetricaAES(lcCifrado, lcDestino, "otra"));
            }
            finally
            {
                File.Delete(lcOrigen); File.Delete(lcCifrado); File.Delete(lcDestino);
            }
        }

        [Fact]
        public void ChecksumDeOpcion_ValeEnMayusculasOMinusculasYDetectaCambios()
        {
            string lcChecksum = Criptografia.GenerarChecksumOpciones("Listados", "wl_contabilidad");

            Assert.True(Criptografia.ChecksumValidoOpcion("Listados", "wl_contabilidad", lcChecksum.ToLower()));
            Assert.True(Criptografia.ChecksumValidoOpcion(" Listados ", "wl_contabilidad", lcChecksum));
            Assert.False(Criptografia.ChecksumValidoOpcion("Listados", "wl_contabilidad OR .T.", lcChecksum));
            Assert.False(Criptografia.ChecksumValidoOpcion("Listados", "wl_contabilidad", ""));
        }
    }

    public class BrinoriaStartAccesoLicenciaTests : IDisposable
    {
        private readonly string _cServidor = Path.Combine(Path.GetTempPath(), "t108acc_" + Guid.NewGuid().ToString("N"));

        public BrinoriaStartAccesoLicenciaTests()
        {
            Directory.CreateDirectory(_cServidor);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cServidor);
        }

        public void Dispose()
        {
            Directory.Delete(_cServidor, true);
        }

        [Fact]
        public void ActualizarAcceso_ConUnFicheroSinFirmaValida_NoDaModulos()
        {
            File.WriteAllText(Path.Combine(_cServidor, "sagelic.xml"),
                "<sagelic><licencia>ABC</licencia><fechaexpiracion>2099-12-31</fechaexpiracion><modulos><modulo><nombre>TPV</nombre></modulo></modulos></sagelic>");

            Assert.False(LICENCIAS._ActualizarAccesolic());
            Assert.Empty(LICENCIAS._Modulos);
            Assert.False(string.IsNullOrWhiteSpace(LICENCIAS._MensajeError));
        }
    }

    public class BrinoriaStartEscritorioTests
    {
        [Fact]
        public void DisenoBase_NoLoEditaNadie_YElPropioSoloSuUsuario()
        {
            EW_GLOBAL.ValorEnClave_VarGlob("wc_usuario", "ANA");
            var loDesktop = new sage._50.Desktop { _Usuario = "", _Base = true };
            Assert.False(loDesktop._EditDesktop);

            loDesktop = new sage._50.Desktop { _Usuario = "ANA", _Base = false };
            Assert.True(loDesktop._EditDesktop);

            loDesktop = new sage._50.Desktop { _Usuario = "LUIS", _Base = false };
            Assert.False(loDesktop._EditDesktop);
        }

        [Fact]
        public void ElementoSeleccionado_TieneOchoCuadrosAlrededor()
        {
            using (var loElemento = new UserElementoDesktop { Location = new System.Drawing.Point(100, 50), Size = new System.Drawing.Size(200, 80) })
            {
                loElemento.Actualizar_Posicion_Rectangulos_Seleccion_Control();
                int lnCuadro = sage._50.Forms.Estilo_Seleccion_Control._AnchoCuadrosEsquinas;
                System.Drawing.Rectangle loPanel = loElemento._oRectPanelSel;
                System.Drawing.Rectangle[] laCuadros = loElemento._oRect8Selec;

                Assert.Equal(new System.Drawing.Point(100 - lnCuadro - 1, 50 - lnCuadro - 1), loPanel.Location);
                Assert.Equal(System.Drawing.Point.Empty, laCuadros[0].Location);
                Assert.Equal(loPanel.Width - lnCuadro - 1, laCuadros[4].X);
                Assert.Equal(loPanel.Height - lnCuadro - 1, laCuadros[4].Y);
            }
        }
    }
}
