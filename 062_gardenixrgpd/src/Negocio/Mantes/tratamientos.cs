/*
 * Manages maintenance records in table "tratamientos" of the RGPD database, keyed on "Codigo" and
 * edited with form frmtratamientos. The plazo, origen and detalle fields are exposed as typed
 * properties over _lisCampos. The string constructor loads the record for the code it is given.
 */
namespace gardenix.rgpd.Negocio.Mantes;

using brinoria.ewbase;
using gardenix.rgpd.Visual.Forms;
using System;

/// <summary>
/// Clase publica
/// </summary>
public class tratamientos : ewMante
{
	public bool _EnUso;

	/// <summary>
	/// Plazo del tratamiento
	/// </summary>
	public decimal _Plazo
	{
		get
		{
			// The getter reads _NewVal, the current edited value, and returns zero when the PLAZO
			// field is not loaded. The setter does nothing in that case.
			if (_lisCampos.ContainsKey("PLAZO"))
				return Convert.ToDecimal(_lisCampos["PLAZO"]._NewVal);
			return decimal.Zero;
		}
		set
		{
			if (_lisCampos.ContainsKey("PLAZO"))
				_lisCampos["PLAZO"]._NewVal = value;
		}
	}

	/// <summary>
	/// Origen del tratamiento
	/// </summary>
	public string _Origen
	{
		get
		{
			// When the field is absent, the getter returns an empty string and the setter writes
			// nothing. The same applies to DETALLE below.
			if (_lisCampos.ContainsKey("ORIGEN"))
				return Convert.ToString(_lisCampos["ORIGEN"]._NewVal);
			return string.Empty;
		}
		set
		{
			if (_lisCampos.ContainsKey("ORIGEN"))
				_lisCampos["ORIGEN"]._NewVal = value;
		}
	}

	/// <summary>
	/// Detalle del tratamiento
	/// </summary>
	public string _Detalle
	{
		get
		{
			if (_lisCampos.ContainsKey("DETALLE"))
				return Convert.ToString(_lisCampos["DETALLE"]._NewVal);
			return string.Empty;
		}
		set
		{
			if (_lisCampos.ContainsKey("DETALLE"))
				_lisCampos["DETALLE"]._NewVal = value;
		}
	}

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	public tratamientos()
	{
		Inicializar();
	}

	/// <summary>
	/// Constructor del mantenimiento
	/// </summary>
	/// <param name="tcCodigo">Código</param>
	public tratamientos(string tcCodigo)
	{
		Inicializar();
      // This must follow Inicializar, because Inicializar resets _Codigo to an empty string.
      _Codigo = tcCodigo;
		_Load();
	}



	/// <summary>
	/// Both constructors call this method, and it clears _Codigo.
	/// </summary>
	private void Inicializar()
   {
      this._Clave            = "Codigo";
      this._DataBase         = "RGPD";
      this._Tabla            = "tratamientos";
      this._TituloMantenimiento  = "Mantenimiento de tratamientos";
      this._Pantalla = "rgpdtratamientos";
      this._FormManteBaseType = typeof(frmtratamientos);
      _Codigo = string.Empty;
   }


}
