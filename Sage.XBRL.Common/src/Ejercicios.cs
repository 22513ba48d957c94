namespace Sage.XBRL
{
	using System;
	using System.Collections.Generic;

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
	}
}
