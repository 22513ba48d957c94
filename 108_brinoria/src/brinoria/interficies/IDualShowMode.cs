namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que se encarga de definir métodos para modo dual.
    /// </summary>
    public interface IDualShowMode
	{
		/// <summary>
		/// Muestra en el modo que tenga asignado.
		/// </summary>
		/// <returns></returns>
		bool _Show();

		/// <summary>
		/// Muestra en modo dialog en cualquier caso.
		/// </summary>
		/// <returns></returns>
		bool _ShowDialog();
	}
}
