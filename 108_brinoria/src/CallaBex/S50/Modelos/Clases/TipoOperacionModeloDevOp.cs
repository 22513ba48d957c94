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
	public class TipoOperacionModeloDevOp : TipoOperacionModelo
	{
		/// <summary>
		/// Método que se utiliza para realizar las validaciones sobre un tipo de IVA concreto en base al tipo de impuesto
		/// </summary>
		/// <param name="tcTipoImpuesto">Tipo de impuesto</param>
		/// <param name="tcTipoIva">Tipo de IVA</param>
		public override bool _Validar(TipoImpuestoModelos toTipoImpuesto, TipoIVA toTipoIva)
		{
			// The message is cleared first, so _ErrorMessage only ever describes the latest call.
			_cErrorMessage = "";
			String lcDescripcionImpuesto = toTipoImpuesto.__GetDescription();

			// Only IGIC is checked. For any other tax type the message stays empty and the code is
			// accepted.
			switch (toTipoImpuesto)
			{
				case TipoImpuestoModelos.IGIC:
					// An IGIC code is accepted only if its rate is exactly 0, it is not marked 0 %
					// subject, and it is not exempt. For example, rate 0 with both flags false
					// passes, while rate 0 with _IVA_Exento set is rejected.
					if (toTipoIva._IVA != 0.00M || toTipoIva._IGIC_Sujeto0 || toTipoIva._IVA_Exento)
					{
						_cErrorMessage = String.Format("Únicamente se pueden asignar códigos al 0 % de {0} operaciones sujetas y que no sean de tipo de {0} 0 % sujeto.", lcDescripcionImpuesto);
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
		public TipoOperacionModeloDevOp(String tcModelo, String tcDefinicion, String tcObservaciones = "", Boolean tlUnico = false, eConfiguracioInformacionModelo teInformacion = eConfiguracioInformacionModelo.SinInformacion) : base(tcModelo, "DEV_OP", tcDefinicion, tcObservaciones, tlUnico, teInformacion) { }
	}
}
