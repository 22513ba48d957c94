namespace gardenix.rgpd.Negocio.Mantes;

using brinoria.ewbase;
using gardenix.rgpd.Visual.Forms;

/// <summary>
/// Clase publica
/// </summary>
public class motisupr : ewMante
{
	/// <summary>
	/// Marks whether the reason is in use; it is never set here.
	/// </summary>
	public bool _EnUso;

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	public motisupr()
	{
		Inicializar();
	}

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	/// <param name="tcCodigo">Código</param>
	public motisupr(string tcCodigo)
	{
		// Initialize runs first because it resets _Codigo; then the code is set and the record
		// loaded.
		Inicializar();
      _Codigo = tcCodigo;
		_Load();
	}




	private void Inicializar()
   {
      this._Clave            = "Codigo";
      this._DataBase         = "RGPD";
      this._Tabla            = "motisupr";
      this._TituloMantenimiento  = "Mantenimiento de motivos de supresión";
      this._Pantalla = "rgpdmotisupr";
      this._FormManteBaseType = typeof(frmmotisupr);
      _Codigo = string.Empty;
   }


}
