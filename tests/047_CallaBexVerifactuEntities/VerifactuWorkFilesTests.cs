using System;
using System.IO;
using CallaBex.Verifactu.Entities;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Tools;
using Xunit;

namespace Tests.CallaBexVerifactuEntities
{
    // Where Generate keeps its work files: the temporary XML and its signed copy.
    public class VerifactuWorkFilesTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "t047w_" + Guid.NewGuid().ToString("N"));

        public VerifactuWorkFilesTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void ASignedRecordsWorkFilesLieInTheTempFolderAndAreRemoved()
        {
            string pfx = Path.Combine(_folder, "firma.pfx");
            File.WriteAllBytes(pfx, Convert.FromBase64String(Tests.CallaBexERPSignXAdES.SignXAdESTests.Pfx));
            var alta = new RegistroFacturacionAltaCom
            {
                IDVersion = VersionEnum.Item10,
                IDFactura = new IDFacturaExpedidaCom { IDEmisorFactura = "B12345678", NumSerieFactura = "A-1", FechaExpedicionFactura = "01-05-2024" },
                NombreRazonEmisor = "Empresa Prueba SL",
                TipoFactura = ClaveTipoFacturaEnum.F1,
                DescripcionOperacion = "Venta",
                CuotaTotal = "21.00",
                ImporteTotal = "121.00",
                Encadenamiento = new RegistroFacturacionAltaTypeEncadenamientoCom { Item = PrimerRegistroCadenaEnum.S },
                SistemaInformatico = new SistemaInformaticoCom { Item = "B12345678", NombreRazon = "Empresa Prueba SL", NombreSistemaInformatico = "ERP", IdSistemaInformatico = "01", Version = "1.0", NumeroInstalacion = "1" },
                FechaHoraHusoGenRegistro = new DateTime(2024, 5, 1, 10, 30, 0),
                TipoHuella = TipoHuellaEnum.Item01
            };
            alta.AddDesglose(new DetalleCom { Impuesto = ImpuestoEnum.Item01, ImpuestoSpecified = true, Item = CalificacionOperacionEnum.S1, TipoImpositivo = "21", BaseImponibleOimporteNoSujeto = "100.00", CuotaRepercutida = "21.00" });
            string salida = Path.Combine(_folder, "firmada.xml");
            var config = new Config { TraceFile = Path.Combine(_folder, "trace.log"), CertificateFileName = pfx, CertificatePassword = "1234", FirmarDocumento = true, UrlQR = "https://qr.example/ValidarQR" };
            var process = new Process { ShowProgressbar = false, Config = config, FacturasEmitidasCom = alta, OutputFileName = salida };

            process.GenerateCom();

            Assert.True(File.Exists(salida), process.InfoError?.Categoria + ": " + process.InfoError?.Detalle);
            string signedWorkFile = SignatureXML.FilesXsig;
            Assert.Equal(Path.GetFullPath(Path.GetTempPath()), Path.GetDirectoryName(signedWorkFile) + Path.DirectorySeparatorChar);
            Assert.True(Guid.TryParse(Path.GetFileNameWithoutExtension(signedWorkFile), out _), signedWorkFile);
            Assert.False(File.Exists(signedWorkFile));
        }
    }
}
