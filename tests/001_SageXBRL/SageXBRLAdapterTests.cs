using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using Sage.XBRL;
using Sage.XBRL.HB;
using Xunit;

namespace Tests.SageXBRL
{
	public class SageXBRLAdapterTests : IDisposable
	{
		// TiposError as the COM caller passes them.
		private const int Obligatorio = 0, Validacion = 2, Memoria = 3, Sistema = 4;

		private readonly string _dir = Path.Combine(Path.GetTempPath(), "xbrl_" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_dir))
			{
				Directory.Delete(_dir, true);
			}
		}

		private CCXBRLAdapter NewDeposit()
		{
			Directory.CreateDirectory(_dir);
			CCXBRLAdapter adapter = new CCXBRLAdapterHB2017();
			adapter.TempPath = Path.Combine(_dir, "tmp");
			adapter.DestinationPath = _dir;
			adapter.NombreDeposito = "B12345678_2023";
			adapter.AddEjercicio(2023, "01/01/2023", "31/12/2023");
			adapter.AddDatosCabecera("Empresa", "Talleres Norte SL");
			adapter.AddDatosCabecera("TipoBalance", "Pymes");
			adapter.AddDatosCabecera("Ejercicio", "2023");
			adapter.AddDatosPortada(2023, "01010", "B12345678");
			adapter.AddDatosBalance("bal", 2023, "10000", 1500.5, "");
			adapter.AddDatosDeposito("011011", 2023);
			return adapter;
		}

		private static string ReadEntry(string zip, string name)
		{
			using (ZipArchive archive = ZipFile.OpenRead(zip))
			using (StreamReader reader = new StreamReader(archive.GetEntry(name).Open()))
			{
				return reader.ReadToEnd();
			}
		}

		[Fact]
		public void Execute_IgnoringErrors_WritesZipWithTheDataAndItsMd5()
		{
			CCXBRLAdapter adapter = NewDeposit();
			adapter.AdjuntarHuella = "SI";

			adapter.Execute(true);

			string zip = adapter.GetFileNameZIP();
			Assert.Equal(Path.Combine(_dir, "B12345678_2023.zip"), zip);
			string xbrl = ReadEntry(zip, "B12345678_2023.xbrl");
			Assert.Contains(">B12345678</", xbrl);
			Assert.Contains("Talleres Norte SL", xbrl);
			Assert.Contains("TipoBalance=\"Pymes\"", xbrl);
			Assert.Contains(">1500.5</", xbrl);
			Assert.Contains("2023-12-31", xbrl);
			Assert.Equal(adapter.Huella(), ReadEntry(zip, "huella.txt"));
			using (MD5 md5 = MD5.Create())
			{
				Assert.Equal(BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(zip))).Replace("-", ""), adapter.GetMD5());
			}
		}

		[Fact]
		public void Execute_WithBlockingErrors_WritesNothingAndListsThem()
		{
			CCXBRLAdapter adapter = NewDeposit();

			adapter.Execute(false);

			Assert.False(File.Exists(adapter.GetFileNameZIP()));
			// The validation rules (Sage.XBRL.Expressions) beside the engine list what the deposit lacks.
			Assert.Equal(0, adapter.CountErrors(Sistema));
			string descripcion = null, cuadro = null, condicion = null, evaluada = null, codigos = null, valores = null;
			int orden = -1;
			adapter.GetError(0, Validacion, ref descripcion, ref orden, ref cuadro, ref condicion, ref evaluada, ref codigos, ref valores);
			Assert.Equal("COMPROBAR LA DESCRIPCIÓN DE LA FORMA JURÍDICA DE LA SOCIEDAD.", descripcion);
			Assert.Equal(2, orden);
			Assert.Equal("01011, 01012, 01013", codigos);
			Assert.Equal(adapter.CountErrors(Validacion), adapter.CountAllErrors());
			Assert.Throws<Exception>(() => adapter.GetError(adapter.CountAllErrors(), -1, ref descripcion, ref orden, ref cuadro, ref condicion, ref evaluada, ref codigos, ref valores));
		}

		[Fact]
		public void Simulate_CountsMissingMandatoryDataAndMissingFiles()
		{
			CCXBRLAdapter adapter = new CCXBRLAdapter();
			adapter.AddFile(Path.Combine(_dir, "memoria.pdf"), 1);
			Assert.Throws<Exception>(() => adapter.CountErrors(Obligatorio));

			adapter.Simulate();

			Assert.Equal(2, adapter.CountErrors(Obligatorio));
			Assert.Equal(1, adapter.CountErrors(Memoria));
			Assert.Throws<Exception>(() => adapter.CountErrors(99));
		}

		[Fact]
		public void AddDatos_RejectUnknownFieldsValuesAndYears()
		{
			CCXBRLAdapter adapter = NewDeposit();

			Assert.Throws<ArgumentException>(() => adapter.AddDatosCabecera("Inexistente", "1"));
			Assert.Throws<ArgumentException>(() => adapter.AddDatosCabecera("MemoriaNormalizada", "si"));
			Assert.Throws<ArgumentException>(() => adapter.AddDatosCabecera("TipoBalance", "pymes"));
			Assert.Throws<Exception>(() => adapter.AddDatosPortada(2022, "01010", "B12345678"));
			Assert.Throws<Exception>(() => adapter.AddDatosBalance("bal", 2022, "10000", 1, ""));
			Assert.Throws<ArgumentException>(() => adapter.FormatoSalida = 7);
		}

		[Fact]
		public void CargarYBorrarDeposito_WriteAndRemoveTheLoadedDeposit()
		{
			CCXBRLAdapter adapter = NewDeposit();
			adapter.AddDatosCabecera("MemoriaNormalizada", "1");
			string xbrl = Path.Combine(_dir, "tmp", "B12345678_2023", "B12345678_2023.xbrl");

			adapter.CargarDepositoD2();
			Assert.Contains("MemoriaNormalizada=\"True\"", File.ReadAllText(xbrl));

			adapter.BorrarDepositoD2();
			Assert.False(Directory.Exists(Path.GetDirectoryName(xbrl)));
		}

		[Fact]
		public void D2Steps_WithBlockingErrors_ThrowAndLeaveNoFingerprint()
		{
			CCXBRLAdapter adapter = NewDeposit();

			Assert.ThrowsAny<Exception>(() => adapter.PreGenerarDepositoD2());
			Assert.Equal("", adapter.Huella());
			Assert.ThrowsAny<Exception>(() => adapter.ValidarDepositoD2());
			Assert.ThrowsAny<Exception>(() => adapter.GenerarDepositoD2());
			Assert.False(File.Exists(adapter.GetFileNameZIP()));
			Assert.NotEqual(0, adapter.CountErrors(Validacion));
		}

		[Fact]
		public void CreatePDF_WritesTheDraftBesideTheZipAndThe2DCodeNamesTheDeposit()
		{
			CCXBRLAdapter adapter = NewDeposit();
			adapter.Execute(true);

			string pdf = adapter.CreatePDF();

			Assert.Equal(Path.Combine(_dir, "B12345678_2023.pdf"), pdf);
			string text = File.ReadAllText(pdf);
			Assert.StartsWith("%PDF-1.4", text);
			Assert.Contains("(2023  01010  B12345678) Tj", text);
			Assert.Equal("B12345678|2023|Pymes|" + adapter.GetMD5() + "|" + adapter.Huella(), adapter.Create2D());
			Assert.Equal(adapter.Create2D(), adapter.Get2D());
		}

		[Fact]
		public void CreatePDFPapelBlanco_WritesOnlyTheLinesOfTheBlock()
		{
			CCXBRLAdapter adapter = NewDeposit();
			adapter.AddDatosBalance("pyg", 2023, "40100", 900, "");
			string pdf = Path.Combine(_dir, "pyg.pdf");

			Assert.True(adapter.CreatePDFPapelBlanco(2, "pyg", pdf));

			string text = File.ReadAllText(pdf);
			Assert.Contains("Modelo Pymes - pyg", text);
			Assert.Contains("40100", text);
			Assert.DoesNotContain("10000", text);
		}

		[Fact]
		public void SendToWebD2_HandsZipAndPdfToTheD2AndReturnsItsResult()
		{
			CCXBRLAdapter adapter = NewDeposit();
			adapter.Execute(true);
			string pdf = adapter.CreatePDF();
			// A D2 that succeeds only when both files it is given exist.
			string d2 = Path.Combine(_dir, "d2.sh");
			File.WriteAllText(d2, "#!/bin/sh\n[ -f \"$1\" ] && [ -f \"$2\" ]\n");
			System.Diagnostics.Process.Start("chmod", "+x " + d2).WaitForExit();
			adapter.EjecutableD2 = d2;

			Assert.True(adapter.SendToWebD2(adapter.GetFileNameZIP(), pdf));
			Assert.False(adapter.SendToWebD2(Path.Combine(_dir, "otro.zip"), pdf));
		}
	}
}
