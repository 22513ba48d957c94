namespace Sage.XBRL
{
	using System.Collections.Generic;

	/// <summary>
	/// Un dato de la hoja de portada (identificación) de un ejercicio.
	/// </summary>
	public class DatosPortada
	{
		public Ejercicio Ejercicio { get; set; }

		public string CodigoPreimpreso { get; set; }

		public string Valor { get; set; }
	}

	public class DatosPortadaCollection : List<DatosPortada>
	{
		public void Add(Ejercicio ejercicio, string codigoPreimpreso, string valor)
		{
			Add(new DatosPortada { Ejercicio = ejercicio, CodigoPreimpreso = codigoPreimpreso, Valor = valor });
		}
	}

	/// <summary>
	/// Un importe de un estado contable (bloque "bal", "pyg"...) de un ejercicio, con su nota de la memoria.
	/// </summary>
	public class DatosBalance
	{
		public string CodigoBalance { get; set; }

		public Ejercicio Ejercicio { get; set; }

		public string CodigoPreimpreso { get; set; }

		public double Importe { get; set; }

		public string Nota { get; set; }
	}

	public class DatosBalanceCollection : List<DatosBalance>
	{
		public void Add(string codigoBalance, Ejercicio ejercicio, string codigoPreimpreso, double importe, string nota)
		{
			Add(new DatosBalance { CodigoBalance = codigoBalance, Ejercicio = ejercicio, CodigoPreimpreso = codigoPreimpreso, Importe = importe, Nota = nota });
		}
	}

	/// <summary>
	/// Un dato del depósito que no depende del ejercicio (fechas, socios, aplicación del resultado...).
	/// </summary>
	public class DatosDeposito
	{
		public string CodigoPreimpreso { get; set; }

		public object Valor { get; set; }
	}

	public class DatosDepositoCollection : List<DatosDeposito>
	{
		public void Add(string codigoPreimpreso, object valor)
		{
			Add(new DatosDeposito { CodigoPreimpreso = codigoPreimpreso, Valor = valor });
		}
	}

	/// <summary>
	/// Un dato legal (límites y parámetros que leen las reglas) por su código.
	/// </summary>
	public class DatosLegales
	{
		public string Codigo { get; set; }

		public object Valor { get; set; }
	}

	public class DatosLegalesCollection : List<DatosLegales>
	{
		public void Add(string codigo, object valor)
		{
			Add(new DatosLegales { Codigo = codigo, Valor = valor });
		}
	}
}
