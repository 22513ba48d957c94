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
	public class TipoOperacionModeloDev00 : TipoOperacionModelo
	{
		/// <summary>
		/// Método que se utiliza para realizar las validaciones sobre un tipo de IVA concreto en base al tipo de impuesto
		/// </summary>
		/// <param name="tcTipoImpuesto">Tipo de impuesto</param>
		/// <param name="tcTipoIva">Tipo de IVA</param>
		public override bool _Validar(TipoImpuestoModelos toTipoImpuesto, TipoIVA toTipoIva)
		{
			// The check applies only to IVA, unlike DEV_OP and DEV_ON, which check only IGIC.
			_cErrorMessage = "";
			String lcDescripcionImpuesto = toTipoImpuesto.__GetDescription();

			switch (toTipoImpuesto)
			{
				case TipoImpuestoModelos.IVA:
					// An IVA code must have a 0 rate, must not be exempt, and must be marked 0 %
					// subject. Failing any one of the three sets the message.
					if (toTipoIva._IVA != 0.00M || toTipoIva._IVA_Exento || !toTipoIva._IVA_Sujeto0)
					{
						_cErrorMessage = String.Format("Únicamente se pueden asignar códigos al 0 % de {0} operaciones sujetas.", lcDescripcionImpuesto);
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
		public TipoOperacionModeloDev00(String tcModelo, String tcDefinicion, String tcObservaciones = "", Boolean tlUnico = false, eConfiguracioInformacionModelo teInformacion = eConfiguracioInformacionModelo.SinInformacion) : base(tcModelo, "DEV_00", tcDefinicion, tcObservaciones, tlUnico, teInformacion) { }
	}
}
