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
		// Written from its caller in 062: the program's own install pass.
		Sage50 = 4,
	}
}
