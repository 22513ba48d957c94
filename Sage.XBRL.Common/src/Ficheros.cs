namespace Sage.XBRL
{
	using System.Collections.Generic;
	using Sage.XBRL.Enums;

	/// <summary>
	/// Un fichero adjunto al depósito (memoria, informe de gestión, auditoría...).
	/// </summary>
	public class Fichero
	{
		public string FullPath { get; set; }

		public TiposFichero Tipo { get; set; }
	}

	public class Ficheros : List<Fichero>
	{
		public void Add(string fullPath, int tipoFichero)
		{
			Add(new Fichero { FullPath = fullPath, Tipo = (TiposFichero)tipoFichero });
		}

		/// <summary>
		/// Hay algún fichero adjunto de ese tipo.
		/// </summary>
		public bool Contains(TiposFichero tipo)
		{
			return Exists(f => f.Tipo == tipo);
		}

		/// <summary>
		/// Los ficheros adjuntos del grupo Otros.
		/// </summary>
		public List<Fichero> OtrosFicheros
		{
			get
			{
				return FindAll(f => f.Tipo == TiposFichero.Otros);
			}
		}
	}
}
