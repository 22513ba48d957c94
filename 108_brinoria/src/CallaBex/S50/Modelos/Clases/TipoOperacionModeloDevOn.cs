using System;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.articulo;
using brinoria.objetos;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.Clases
{
	/// <summary>
	/// Clase que generaliza el concepto de TipoOperacionModelo
	/// </summary>
	public class TipoOperacionModeloDevOn : TipoOperacionModelo
	{
		/// <summary>
		/// Método que se utiliza para realizar las validaciones sobre un tipo de IVA concreto en base al tipo de impuesto
		/// </summary>
		/// <param name="tcTipoImpuesto">Tipo de impuesto</param>
		/// <param name="tcTipoIva">Tipo de IVA</param>
		public override bool _Validar(TipoImpuestoModelos toTipoImpuesto, TipoIVA toTipoIva)
		{
			// The check applies only to IGIC; every other tax type returns true.
			String lcDescripcionImpuesto = toTipoImpuesto.__GetDescription();

			_cErrorMessage = "";

			switch (toTipoImpuesto)
			{
				case TipoImpuestoModelos.IGIC:
					// An IGIC code must have a 0 rate and be marked exempt. A 0 % code that is not
					// exempt is rejected, and so is any non-zero rate.
					if (toTipoIva._IVA != 0.00M || !toTipoIva._IVA_Exento)
					{
						_cErrorMessage = "Únicamente se pueden asignar códigos al 0 % de " + lcDescripcionImpuesto + " de operaciones no sujetas.";
					}
					break;
			}

			return String.IsNullOrEmpty(_cErrorMessage);
		}

		/// <summary>
		/// Constructor de la clase predeterminado
		/// <param name="tcModelo">Modelo en el que es válido el tipo de operación</param>
		/// <param name="tcDefinicion">Literal para el tipo de operación</param>
		/// <param name="tcObservaciones">Observaciones complementarias</param>
		/// <param name="tlUnico">Indica si el tipo de operación debe registrarse un máximo de 1 vez.</param>
		/// <param name="teInformacion">Enumerando que indica si el tipo de operación contiene información adicional</param>
		/// </summary>
		public TipoOperacionModeloDevOn(String tcModelo, String tcDefinicion, String tcObservaciones = "", Boolean tlUnico = false, eConfiguracioInformacionModelo teInformacion = eConfiguracioInformacionModelo.SinInformacion) : base(tcModelo, "DEV_ON", tcDefinicion, tcObservaciones, tlUnico, teInformacion) { }
	}
}
