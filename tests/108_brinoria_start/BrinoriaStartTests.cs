using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.netvfp;
using sage._50.Forms;
using Xunit;

namespace Tests.BrinoriaStart
{
    public class BrinoriaStartLicenciasTests : IDisposable
    {
        private readonly string _cServidor = Path.Combine(Path.GetTempPath(), "t108lic_" + Guid.NewGuid().ToString("N"));

        public BrinoriaStartLicenciasTests()
        {
            Directory.CreateDirectory(_cServidor);
            EW_GLOBAL.ValorEnClave_VarGlob("wc_iniservidor", _cServidor);
        }

        public void Dispose()
        {
            Directory.Delete(_cServidor, true);
        }

        [Fact]
        public void SinFicheroDeLicencia_LaSuscripcionNoSeValida()
        {
            Assert.Equal("", LICENCIAS._ObtenerLicenciaActual());
            Assert.False(LICENCIAS._Validar_Licencia_Suscripcion(true));
            Assert.Contains("licencia", LICENCIAS._MensajeError.ToLower());
            Assert.True(LICENCIAS._LicenciaCaducada);
            Assert.Empty(LICENCIAS._Modulos);
        }

        [Fact]
        public void LicenciaFirmadaConOtraClave_SeRechaza()
        {
            var loDoc = new XmlDocument { PreserveWhitespace = true };
            loDoc.LoadXml("<sagelic><licencia>SY000000000000000000001</licencia><fechaexpiracion>2999-12-31</fechaexpiracion></sagelic>");
            using (var loRsa = new RSACryptoServiceProvider(2048))
            {
                var loSigned = new SignedXml(loDoc) { SigningKey = loRsa };
                var loRef = new Reference("");
                loRef.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                loSigned.AddReference(loRef);
                loSigned.KeyInfo = new KeyInfo();
                loSigned.KeyInfo.AddClause(new RSAKeyValue(loRsa));
                loSigned.ComputeSignature();
                loDoc.DocumentElement.AppendChild(loDoc.ImportNode(loSigned.GetXml(), true));
            }
            loDoc.Save(Path.Combine(_cServidor, "sagelic.xml"));

            Assert.False(LICENCIAS._ValidarFirmaFicheroSagelic(Path.Combine(_cServidor, "sagelic.xml")));
            Assert.Equal("", LICENCIAS._ObtenerLicenciaActual());
            Assert.False(LICENCIAS._Validar_Licencia_Suscripcion(true));
        }
    }

    public class BrinoriaStartNetVfpTests
    {
        [Fact]
        public void ToString_DaLiteralesFoxPro()
        {
            Assert.Equal(".T.", NETVFP._ToString(true));
            Assert.Equal("12.5", NETVFP._ToString(12.5m));
            Assert.Equal("{^2024-03-01}", NETVFP._ToString(new DateTime(2024, 3, 1)));
            Assert.Equal("\"abc\"", NETVFP._ToString("abc"));
            Assert.Equal("'di \"x\"'", NETVFP._ToString("di \"x\""));
            Assert.Equal(".NULL.", NETVFP._ToString(null));
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [Fact]
        public void MensajeDeFoxPro_QuedaEnParametros()
        {
            byte[] laDatos = Encoding.Default.GetBytes("<VFPData><parametros><responder>.F.</responder><opcion>graficas</opcion><tipo>valor</tipo><valor>tipo_grafico</valor><paradi1>Pie</paradi1></parametros></VFPData>");
            IntPtr lnDatos = Marshal.AllocHGlobal(laDatos.Length);
            IntPtr lnCds = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(COPYDATASTRUCT)));
            try
            {
                Marshal.Copy(laDatos, 0, lnDatos, laDatos.Length);
                Marshal.StructureToPtr(new COPYDATASTRUCT { cbData = laDatos.Length, lpData = lnDatos }, lnCds, false);
                Message loMsg = Message.Create(IntPtr.Zero, 0x004A, IntPtr.Zero, lnCds);

                NETVFP._ReceiveMessageFromVfp(ref loMsg);

                Assert.Equal("graficas", NETVFP._Parametros["opcion"]);
                Assert.Equal("tipo_grafico", NETVFP._Parametros["valor"]);
                Assert.Equal("Pie", NETVFP._Parametros["paradi1"]);
                Assert.Equal(false, NETVFP._Parametros["responder"]);
            }
            finally
            {
                Marshal.FreeHGlobal(lnCds);
                Marshal.FreeHGlobal(lnDatos);
            }
        }
    }
}
