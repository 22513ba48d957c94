using System;
using System.IO;
using System.Linq;
using Sage.XBRL;
using Sage.XBRL.Enums;
using Xunit;

namespace Tests.SageXBRLExpressions
{
	/// <summary>
	/// The validation rules run as the program runs them: the engine (CCXBRL) loads
	/// Sage.XBRL.Expressions by name and reports each rule that the deposit breaks.
	/// </summary>
	public class SageXBRLExpressionsTests : IDisposable
	{
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "xbrlexp_" + Guid.NewGuid().ToString("N"));

		public void Dispose()
		{
			if (Directory.Exists(_dir))
			{
				Directory.Delete(_dir, true);
			}
		}

		private CCXBRL NewDeposit(bool ejercicioAnterior)
		{
			Directory.CreateDirectory(_dir);
			CCXBRL deposito = new CCXBRL { NombreDeposito = "B12345678_2023", TempPath = _dir, DestinationPath = _dir };
			// The current year first, as DepositoCuentas registers it.
			deposito.Ejercicios.Add(2023, new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
			if (ejercicioAnterior)
			{
				deposito.Ejercicios.Add(2022, new DateTime(2022, 1, 1), new DateTime(2022, 12, 31));
			}
			deposito.DatosPortada.Add(deposito.Ejercicios[0], "01010", "B12345678");
			return deposito;
		}

		private static Error[] ErrorsOf(CCXBRL deposito, string descripcion)
		{
			return deposito.Errores.Where(e => e.Descripcion == descripcion).ToArray();
		}

		[Fact]
		public void Simulate_ReportsTheRuleTheBalanceBreaks_AndNoneOnceItAddsUp()
		{
			const string cuadreActivo = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ACTUAL.";
			CCXBRL deposito = NewDeposit(false);
			Ejercicio actual = deposito.Ejercicios[0];
			deposito.DatosBalance.Add("bal", actual, "10000", 1500.5, "");
			deposito.DatosBalance.Add("bal", actual, "11000", 1000.25, "");
			deposito.DatosBalance.Add("bal", actual, "12000", 500, "");

			deposito.Simulate();

			Error[] errores = ErrorsOf(deposito, cuadreActivo);
			Assert.NotEmpty(errores);
			Assert.All(errores, e => Assert.Equal(TiposError.Validacion, e.TipoError));
			Assert.Equal(string.Join(", ", 1500.5.ToString(), 1000.25.ToString(), 500.ToString()), errores[0].Values);
			Assert.DoesNotContain(deposito.Errores, e => e.TipoError == TiposError.Sistema);

			deposito.DatosBalance.Find(d => d.CodigoPreimpreso == "12000").Importe = 500.25;
			deposito.Simulate();

			Assert.Empty(ErrorsOf(deposito, cuadreActivo));
		}

		[Fact]
		public void PriorYearRules_ReadTheBalanceOfThePreviousYear()
		{
			const string activoPasivoAnterior = "ACTIVO NO IGUAL A PASIVO EJERCICIO ANTERIOR.";
			CCXBRL deposito = NewDeposit(true);
			Ejercicio actual = deposito.Ejercicios[0], anterior = deposito.Ejercicios[1];
			deposito.DatosBalance.Add("bal", actual, "10000", 900, "");
			deposito.DatosBalance.Add("bal", actual, "30000", 900, "");
			// DepositoCuentas keys the prior year's lines with the mark "9".
			deposito.DatosBalance.Add("bal", anterior, "100009", 800, "");
			deposito.DatosBalance.Add("bal", anterior, "300009", 700, "");

			deposito.Simulate();

			Error[] errores = ErrorsOf(deposito, activoPasivoAnterior);
			Assert.NotEmpty(errores);
			Assert.Equal(string.Join(", ", 800.ToString(), 700.ToString()), errores[0].Values);
			Assert.Empty(ErrorsOf(deposito, "ACTIVO NO IGUAL A PASIVO EJERCICIO ACTUAL."));

			// Without a previous year the prior-year codes read empty, and the rule holds.
			deposito.Ejercicios.Remove(anterior);
			deposito.DatosBalance.RemoveAll(d => d.Ejercicio == anterior);
			deposito.Simulate();

			Assert.Empty(ErrorsOf(deposito, activoPasivoAnterior));
		}

		[Fact]
		public void FileRules_MatchTheIndicatorsAgainstTheAttachedFiles()
		{
			const string gestionSinIndicador = "HA ADJUNTADO UN FICHERO DE INFORME DE GESTIÓN Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.";
			const string indicadorSinGestion = "HA MARCADO EL INDICADOR DE INFORME DE GESTIÓN EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.";
			const string otros = "NO COINCIDE EL NÚMERO DE OTROS FICHEROS CON LOS FICHEROS ADJUNTOS.";
			CCXBRL deposito = NewDeposit(false);
			string gestion = Path.Combine(_dir, "gestion.pdf"), otro = Path.Combine(_dir, "otro.pdf");
			File.WriteAllText(gestion, "");
			File.WriteAllText(otro, "");
			deposito.Ficheros.Add(gestion, (int)TiposFichero.Gestion);
			deposito.Ficheros.Add(otro, (int)TiposFichero.Otros);
			deposito.DatosDeposito.Add("8080807", 0);
			deposito.DatosDeposito.Add("8080814", 2);

			deposito.Simulate();

			Assert.NotEmpty(ErrorsOf(deposito, gestionSinIndicador));
			Assert.Empty(ErrorsOf(deposito, indicadorSinGestion));
			Assert.NotEmpty(ErrorsOf(deposito, otros));

			deposito.DatosDeposito.Find(d => d.CodigoPreimpreso == "8080807").Valor = 1;
			deposito.DatosDeposito.Find(d => d.CodigoPreimpreso == "8080814").Valor = 1;
			deposito.Simulate();

			Assert.Empty(ErrorsOf(deposito, gestionSinIndicador));
			Assert.Empty(ErrorsOf(deposito, indicadorSinGestion));
			Assert.Empty(ErrorsOf(deposito, otros));

			deposito.Ficheros.RemoveAll(f => f.Tipo == TiposFichero.Gestion);
			deposito.Simulate();

			Assert.NotEmpty(ErrorsOf(deposito, indicadorSinGestion));
		}

		[Fact]
		public void CurrentYearEnvironmentalProvisionRules_ReadTheCurrentYearFields()
		{
			const string movimiento = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.";
			const string ajustes = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.";
			CCXBRL deposito = NewDeposit(false);
			Ejercicio actual = deposito.Ejercicios[0];
			deposito.DatosBalance.Add("bal", actual, "99012", 100, "");
			deposito.DatosBalance.Add("bal", actual, "99005", 40, "");
			deposito.DatosBalance.Add("bal", actual, "99008", 30, "");
			deposito.DatosBalance.Add("bal", actual, "99009", 10, "");

			deposito.Simulate();

			Assert.NotEmpty(ErrorsOf(deposito, movimiento));
			Assert.NotEmpty(ErrorsOf(deposito, ajustes));

			deposito.DatosBalance.Find(d => d.CodigoPreimpreso == "99012").Importe = 70;
			deposito.DatosBalance.Find(d => d.CodigoPreimpreso == "99009").Importe = 30;
			deposito.Simulate();

			Assert.Empty(ErrorsOf(deposito, movimiento));
			Assert.Empty(ErrorsOf(deposito, ajustes));
		}
	}
}
