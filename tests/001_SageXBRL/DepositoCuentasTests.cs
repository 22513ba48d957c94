using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Sage.XBRL;
using Sage.XBRL.Enums;
using Xunit;

namespace Tests.SageXBRL
{
	/// <summary>
	/// The deposit of annual accounts as the program (108, DepositoCuentas) drives the engine: the
	/// D2 version first, then the years, the header with the model, the data and the D2 steps.
	/// </summary>
	public class DepositoCuentasTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "deposito_" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_dir))
			{
				Directory.Delete(_dir, true);
			}
		}

		// Code=value; a six-digit balance code ending in 9 is the previous year's.
		private static readonly string[] Portada = { "01010=B12345678", "01012=1", "01020=Talleres Norte SL", "01022=Calle Mayor 1", "01023=Burgos", "01024=09001", "01025=09", "01031=947000000", "02001=4520", "02009=Reparación de vehículos", "01101=2023-12-31", "01102=2023-01-01", "01901=12", "04001=3", "04002=1" };
		private static readonly string[] PortadaAnterior = { "01101=2022-12-31", "01102=2022-01-01", "04001=3", "04002=1" };
		private static readonly string[] Deposito = { "8080811=1", "8080819=1", "8009050=1", "8081001=Burgos", "8081201=Ana Ruiz", "8081202=12345678Z", "8081203=Calle Mayor 1", "8081204=Burgos", "8081205=09001", "8081206=09", "8081208=947000000", "8081209=ana@example.com", "8091001=Luis Gil" };
		private static readonly string[] Balance = { "10000=1000", "11000=600", "11100=600", "12000=400", "12700=400", "20000=1000", "21000=1000", "21100=6000", "21110=6000", "21700=-5000", "30000=1000", "40600=-5000", "40610=-5000", "49100=-5000", "49300=-5000", "49500=-5000",
			"100009=900", "110009=500", "111009=500", "120009=400", "127009=400", "200009=900", "210009=900", "211009=4900", "211109=4900", "217009=-4000", "300009=900", "406009=-4000", "406109=-4000", "491009=-4000", "493009=-4000", "495009=-4000" };
		// The documents the cover sheet marks (balance, P&L, notes, statement of changes in equity...) and their own lines.
		private static readonly string[] DepositoAbreviado = { "8080801=1", "8080803=1", "8080805=1", "8080854=1", "8080809=1" };
		private static readonly string[] BalanceAbreviado = { "59100=-5000", "59400=-5000", "591009=-4000", "594009=-4000" };
		private static readonly string[] DepositoNormal = { "8080802=1", "8080804=1", "8080806=1", "8080853=1", "8080856=1", "8080807=1", "8080817=1" };
		private static readonly string[] BalanceNormal = { "11110=600", "12710=400", "49400=-5000", "111109=500", "127109=400", "494009=-4000" };
		// The legal limits of the abridged accounts (assets, turnover, staff) that the warnings read.
		private static readonly string[] Legales = { "L1=2850000", "L2=5700000", "L3=50", "K1=2850000", "K2=5700000", "K3=50", "N1=11400000", "N2=22800000", "N3=250", "M1=11400000", "M2=22800000", "M3=250" };

		private static string Codigo(string dato) { return dato.Split('=')[0]; }

		private static string Valor(string dato) { return dato.Substring(dato.IndexOf('=') + 1); }

		private CCXBRL NewDeposit(TiposBalance modelo)
		{
			Directory.CreateDirectory(_dir);
			CCXBRL deposito = new CCXBRL { D2File = Path.Combine(_dir, "D2", "D2.exe"), DestinationPath = _dir, TempPath = Path.Combine(_dir, "tmp"), NombreDeposito = "B12345678_2023" };
			Assert.Equal("", deposito.ProductVersion());
			Assert.False(deposito.CorrectVersionD2("12.3.0.0"));
			deposito.Ejercicios.Add(2023, new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
			deposito.Ejercicios.Add(2022, new DateTime(2022, 1, 1), new DateTime(2022, 12, 31));
			Ejercicio actual = deposito.Ejercicios[0], anterior = deposito.Ejercicios[1];
			deposito.DatosCabecera.TipoBalance = modelo;
			deposito.DatosCabecera.TipoCuestionario = modelo.ToString();
			deposito.DatosCabecera.Empresa = "Talleres Norte SL";
			deposito.DatosCabecera.Ejercicio = 2023;
			foreach (string dato in Portada)
				deposito.DatosPortada.Add(actual, Codigo(dato), Valor(dato));
			foreach (string dato in PortadaAnterior)
				deposito.DatosPortada.Add(anterior, Codigo(dato), Valor(dato));
			foreach (string dato in Deposito.Concat(modelo == TiposBalance.Normal ? DepositoNormal : DepositoAbreviado))
				deposito.DatosDeposito.Add(Codigo(dato), Valor(dato));
			foreach (string dato in Balance.Concat(modelo == TiposBalance.Normal ? BalanceNormal : BalanceAbreviado))
				deposito.DatosBalance.Add(Codigo(dato).StartsWith("4") ? "pyg" : "bal", Codigo(dato).Length == 6 ? anterior : actual, Codigo(dato), double.Parse(Valor(dato)), "");
			foreach (string dato in Legales)
				deposito.DatosLegales.Add(Codigo(dato), Valor(dato));
			foreach (TiposFichero tipo in modelo == TiposBalance.Normal ? new[] { TiposFichero.Memoria, TiposFichero.Gestion, TiposFichero.Auditoria } : new[] { TiposFichero.Memoria })
			{
				string fichero = Path.Combine(_dir, tipo + ".pdf");
				File.WriteAllText(fichero, tipo.ToString());
				deposito.Ficheros.Add(fichero, (int)tipo);
			}
			return deposito;
		}

		[Theory]
		[InlineData(TiposBalance.Abreviado)]
		[InlineData(TiposBalance.Normal)]
		public void ACorrectDeposit_WithoutD2_ValidatesClean_AndGivesItsXbrlFingerprintAndZip(TiposBalance modelo)
		{
			CCXBRL deposito = NewDeposit(modelo);

			deposito.ValidarDepositoD2();
			deposito.GenerarDepositoD2();

			Assert.Empty(deposito.Errores);
			Assert.Matches("^[0-9A-F]{64}$", deposito.Huella);
			Assert.Matches("^[0-9A-F]{32}$", deposito.GetMD5);
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(_dir, "B12345678_2023.zip")))
			using (StreamReader xbrl = new StreamReader(zip.GetEntry("B12345678_2023.xbrl").Open()))
			{
				Assert.Contains("TipoBalance=\"" + modelo + "\"", xbrl.ReadToEnd());
				Assert.Contains(zip.Entries, e => e.Name == "Memoria.pdf");
			}
		}

		[Fact]
		public void ADepositThatDoesNotAddUp_IsToldItsFaultOnce_AndGetsNoZip()
		{
			CCXBRL deposito = NewDeposit(TiposBalance.Abreviado);
			deposito.DatosBalance.Find(d => d.CodigoPreimpreso == "12700").Importe = 450;

			Assert.ThrowsAny<Exception>(() => deposito.GenerarDepositoD2());

			Assert.Equal(new[] { "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ACTUAL." }, deposito.Errores.Select(e => e.Descripcion).ToArray());
			Assert.Equal("", deposito.Huella);
			Assert.False(File.Exists(Path.Combine(_dir, "B12345678_2023.zip")));
		}

		[Fact]
		public void FinishingTheFiling_LeavesItsFilesInTheChosenFolder_OnceTheProgramDeletesTheZip()
		{
			CCXBRL deposito = NewDeposit(TiposBalance.Abreviado);
			deposito.AdjuntarHuella = "SI";

			// As DepositoCuentas.GenerateXBRL does (its data come from SQL Server): the filing is
			// finished, then its compressed output deleted, and the user told it is in the folder.
			deposito.TerminarEnvioD2();
			File.Delete(deposito.GetNameZIP);

			string carpeta = Path.Combine(_dir, "B12345678_2023");
			Assert.Equal(new[] { "B12345678_2023.xbrl", "Memoria.pdf", "huella.txt" }, Directory.GetFiles(carpeta).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
			Assert.Equal(deposito.Huella, File.ReadAllText(Path.Combine(carpeta, "huella.txt")));
		}
	}
}
