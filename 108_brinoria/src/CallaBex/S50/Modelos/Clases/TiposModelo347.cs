using System;
using System.Collections.Generic;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase que genera los tipos de operaciones posibles para el modelo 347
    /// </summary>
    public class TiposModelo347 : TiposModelo
    {
		/// <summary>
		/// Offers the single "EXCLUI" type, matching the only list in ConfigModelo347. It is not
		/// marked unique, unlike the "EXCLUI" type for model 349.
		/// </summary>
		protected override List<ITipoOperacionModelo> _GetTiposOperacionModelos()
		{
			List<ITipoOperacionModelo> laTipos = new List<ITipoOperacionModelo>();

			laTipos.Add(new TipoOperacionModelo("347", "EXCLUI", "Tipos de IVA excluidos", "En este apartado se deben indicar el o los tipos de IVA que no deben acumular para la generación del modelo 347.", false, eConfiguracioInformacionModelo.SinInformacion));

			return laTipos;
		}

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="tcCodigo">Código del modelo asociado al objeto que se está creando.</param>
		public TiposModelo347(String tcCodigo) : base(tcCodigo, TipoImpuestoModelos.IVAyIGIC, "347") { }
    }
}
