namespace brinoria.interficies
{
	/// <summary>
	/// Enumerado que indica el tipo de update que permite la función _Update() del Objeto
	/// </summary>
	public enum TiposUpdate
	{
		/// <summary>
		/// 0 is the default, so by default the update is done as a delete followed by an insert.
		/// </summary>
		DeleteInsert = 0,
		Update = 1,
	}
}
