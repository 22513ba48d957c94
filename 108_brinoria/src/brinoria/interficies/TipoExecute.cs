namespace brinoria.interficies
{
	/// <summary>
	/// Enumerado para identificar si pueden implementarse acciones antes o despues de la extensión.
	/// </summary>
	public enum TipoExecute
	{
		/// <summary>
		/// The values start at 1, so a default of 0 is neither Before nor After.
		/// </summary>
		Before = 1,
		After = 2,
		// Written from their callers in 062: an extension that is itself the target record, and
		// the program's own install pass.
		eTarget = 3,
		Sage50 = 4,
	}
}
