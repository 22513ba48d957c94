namespace Sage.XBRL
{
	using System;
	using Sage.XBRL.Enums;

	/// <summary>
	/// Un error de la generación del depósito: de una regla de validación (ErrorBOEAttribute), de
	/// un dato obligatorio, de un fichero adjunto o del sistema.
	/// </summary>
	public class Error
	{
		public Error(TiposError tipoError, int codigo, string descripcion)
		{
			TipoError = tipoError;
			Codigo = codigo;
			Descripcion = descripcion;
			Fecha = DateTime.Now;
			Cuadro = "";
			OriginalCondition = "";
			Condition = "";
			Codes = "";
			Values = "";
		}

		public TiposError TipoError { get; private set; }

		/// <summary>
		/// Orden de la regla que falla, o 0 para los errores que no vienen de una regla.
		/// </summary>
		public int Codigo { get; private set; }

		public DateTime Fecha { get; private set; }

		public string Descripcion { get; private set; }

		public string Cuadro { get; set; }

		/// <summary>
		/// La condición de la regla tal como está escrita, con los códigos entre corchetes.
		/// </summary>
		public string OriginalCondition { get; set; }

		/// <summary>
		/// La condición con el valor de cada código en lugar del código.
		/// </summary>
		public string Condition { get; set; }

		public string Codes { get; set; }

		/// <summary>
		/// Los valores de los códigos de Codes, en el mismo orden.
		/// </summary>
		public string Values { get; set; }

		public static bool IsValid(int tipoError)
		{
			return Enum.IsDefined(typeof(TiposError), tipoError);
		}

		public static bool TipoErrorObligatorio(Error error)
		{
			return error.TipoError == TiposError.Obligatorio;
		}

		public static bool TipoErrorRecomendado(Error error)
		{
			return error.TipoError == TiposError.Recomendado;
		}

		public static bool TipoErrorValidacion(Error error)
		{
			return error.TipoError == TiposError.Validacion;
		}

		public static bool TipoErrorMemoria(Error error)
		{
			return error.TipoError == TiposError.Memoria;
		}

		/// <summary>
		/// Errores del sistema: los de la generación de los ficheros XBRL y de la llamada al D2.
		/// </summary>
		public static bool TipoErrorXBRL(Error error)
		{
			return error.TipoError == TiposError.Sistema;
		}
	}
}
