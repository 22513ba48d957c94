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

		/// <summary>
		/// Ejercicio y código que busca SearchCodigoPreimpreso; las expresiones los fijan antes de
		/// cada búsqueda.
		/// </summary>
		public static Ejercicio _searchEjercicio;

		public static string _searchCodigoPreimpreso;

		/// <summary>
		/// El dato es del ejercicio y tiene el código buscados.
		/// </summary>
		public static bool SearchCodigoPreimpreso(DatosPortada dato)
		{
			return dato.Ejercicio == _searchEjercicio && dato.CodigoPreimpreso == _searchCodigoPreimpreso;
		}

		public static int OrdenarPorEjercicio(DatosPortada x, DatosPortada y)
		{
			return x.Ejercicio.Anyo.CompareTo(y.Ejercicio.Anyo);
		}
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

		/// <summary>
		/// Ejercicio y código que busca SearchCodigoPreimpreso; las expresiones los fijan antes de
		/// cada búsqueda.
		/// </summary>
		public static Ejercicio _searchEjercicio;

		public static string _searchCodigoPreimpreso;

		/// <summary>
		/// El importe es del ejercicio y tiene el código buscados. Los importes del ejercicio
		/// anterior se guardan también con la marca "9" al final del código (110009), la que las
		/// expresiones quitan antes de buscar.
		/// </summary>
		public static bool SearchCodigoPreimpreso(DatosBalance dato)
		{
			return dato.Ejercicio == _searchEjercicio && (dato.CodigoPreimpreso == _searchCodigoPreimpreso || dato.CodigoPreimpreso == _searchCodigoPreimpreso + "9");
		}

		public static int OrdenarPorEjercicio(DatosBalance x, DatosBalance y)
		{
			return x.Ejercicio.Anyo.CompareTo(y.Ejercicio.Anyo);
		}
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

		/// <summary>
		/// Posición del dato de ese código, o -1 si no está.
		/// </summary>
		public int IndexOf(string codigoPreimpreso)
		{
			return FindIndex(d => d.CodigoPreimpreso == codigoPreimpreso);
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

		/// <summary>
		/// Posición del dato legal de ese código, o -1 si no está.
		/// </summary>
		public int IndexOf(string codigo)
		{
			return FindIndex(d => d.Codigo == codigo);
		}
	}
}
