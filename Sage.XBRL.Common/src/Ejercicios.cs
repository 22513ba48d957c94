namespace Sage.XBRL
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	/// <summary>
	/// Un ejercicio del depósito: el año y las fechas de inicio y cierre.
	/// </summary>
	public class Ejercicio
	{
		public Ejercicio(int anyo, DateTime fechaInicio, DateTime fechaFin)
		{
			Anyo = anyo;
			FechaInicio = fechaInicio;
			FechaFin = fechaFin;
		}

		public int Anyo { get; private set; }

		public DateTime FechaInicio { get; private set; }

		public DateTime FechaFin { get; private set; }
	}

	/// <summary>
	/// Ejercicios del depósito; los datos de portada y de balance se refieren a uno de ellos.
	/// </summary>
	public class Ejercicios : List<Ejercicio>
	{
		public void Add(int ejercicio, DateTime fechaInicio, DateTime fechaFin)
		{
			Add(new Ejercicio(ejercicio, fechaInicio, fechaFin));
		}

		/// <summary>
		/// Posición del ejercicio de ese año, o -1 si no está definido.
		/// </summary>
		public int IndexOf(int ejercicio)
		{
			return FindIndex(e => e.Anyo == ejercicio);
		}

		/// <summary>
		/// El ejercicio actual: el último año definido.
		/// </summary>
		public Ejercicio Actual()
		{
			if (Count == 0)
			{
				throw new EjercicioActualException();
			}
			return this.OrderBy(e => e.Anyo).Last();
		}

		/// <summary>
		/// El ejercicio anterior al actual: el último año definido antes del actual.
		/// </summary>
		public Ejercicio ActualMenosUno()
		{
			Ejercicio anterior = Count == 0 ? null : this.Where(e => e.Anyo < Actual().Anyo).OrderBy(e => e.Anyo).LastOrDefault();
			if (anterior == null)
			{
				throw new EjercicioActualMenosUnoException();
			}
			return anterior;
		}
	}

	/// <summary>
	/// No hay ejercicio actual: no se ha definido ningún ejercicio.
	/// </summary>
	public class EjercicioActualException : Exception
	{
		public EjercicioActualException()
			: base("No se ha definido el ejercicio actual.")
		{
		}
	}

	/// <summary>
	/// No hay ejercicio anterior al actual.
	/// </summary>
	public class EjercicioActualMenosUnoException : Exception
	{
		public EjercicioActualMenosUnoException()
			: base("No se ha definido el ejercicio anterior al actual.")
		{
		}
	}
}
