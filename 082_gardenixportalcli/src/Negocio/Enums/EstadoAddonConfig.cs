namespace gardenix.portalcli.Negocio.Enums
{
	/// <summary>
	/// Estado del Add-On en el entorno sage del cliente
	/// </summary>
	public enum EstadoAddonConfig
	{
		/// <summary>
		/// The numeric values may be stored, so keep the existing numbers when adding members.
		/// </summary>
		AddonNoInstalado = 0,
		InstaladoNoConfigurado = 1,
		InstaladoConfigurado = 2,
		UsuarioActivoConCredenciales = 3,
		UsuarioActivoConCredencialesEmpresaNoConfigurada = 4,
		UsuarioActivonSinCredenciales = 5
	}

}
