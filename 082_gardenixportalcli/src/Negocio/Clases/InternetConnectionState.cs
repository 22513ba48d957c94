namespace gardenix.portalcli.Negocio.Clases
{
	/// <summary>
	/// Valores que se le pasan al método InternetGetConnectedState. Definir conexión a internet
	/// </summary>
	public enum InternetConnectionState : int
	{
		/// <summary>
		/// Bit flags; a connection state can combine several of them, for example LAN plus
		/// configured gives 66.
		/// </summary>
		INTERNET_CONNECTION_MODEM = 1,
		INTERNET_CONNECTION_LAN = 2,
		INTERNET_CONNECTION_PROXY = 4,
		INTERNET_RAS_INSTALLED = 16,
		INTERNET_CONNECTION_OFFLINE = 32,
		INTERNET_CONNECTION_CONFIGURED = 64
	}
}
