namespace gardenix.rgpd.Negocio.Mantes;

using brinoria.ewbase;
using gardenix.rgpd.Visual.Forms;

/// <summary>
/// Clase publica
/// </summary>
public class origen : ewMante
{
	/// <summary>
	/// Marks whether the origin is in use; it is never set here.
	/// </summary>
	public bool _EnUso;

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	public origen()
	{
		Inicializar();
	}

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	/// <param name="tcCodigo">Código</param>
	public origen(string tcCodigo)
	{
		// Initialize resets _Codigo, so the code is set after it and before _Load.
		Inicializar();
      _Codigo = tcCodigo;
		_Load();
	}




	private void Inicializar()
   {
      this._Clave            = "Codigo";
      this._DataBase         = "RGPD";
      this._Tabla            = "origen";
      this._TituloMantenimiento  = "Mantenimiento de orígenes";
      this._Pantalla = "rgpdorigen";
      this._FormManteBaseType = typeof(frmorigen);
      _Codigo = string.Empty;
   }


}
