/*
 * Lists the operation types that can be configured for model 349. Each is built as a
 * TipoOperacionModelo with model "349" and a clave that matches a key used by ConfigModelo349. The
 * constructor passes TipoImpuestoModelos.IVA to the base, whereas TiposModelo347 passes IVAyIGIC.
 */
using System;
using System.Collections.Generic;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase que genera los tipos de operaciones posibles para el modelo 349
    /// </summary>
    public class TiposModelo349 : TiposModelo
    {

        protected override List<ITipoOperacionModelo> _GetTiposOperacionModelos()
		{
			// A new list is built on every call, so one caller changing its list does not affect
			// another caller's copy.
			List<ITipoOperacionModelo> lTipos = new List<ITipoOperacionModelo>();

			// The observations text contains a "{0}" marker that Replace turns into
			// Environment.NewLine, splitting it into two paragraphs; String.Format is not used, so
			// no other braces are interpreted.
			lTipos.Add(new TipoOperacionModelo("349", "SE_349", "IVA Devengado y Deducible en las adquisiciones intracomunitarias de servicios", "En este apartado se deben indicar los tipos de IVA utilizados para registrar los IVAS soportados ocasionados por adquisiciones intracomunitarias de servicios.{0}En configuraciones estándar, los tipos de IVA utilizados para registrar estos movimientos equivale a los Equivalentes Comunitarios / ISP o bien, a aquellos tipos que el usuario indique de forma manual al registrar adquisiciones intracomunitarias de servicios que generen autofactura.".Replace("{0}", Environment.NewLine), false, eConfiguracioInformacionModelo.SinInformacion));
			lTipos.Add(new TipoOperacionModelo("349", "EM_349", "Entregas efectuadas por un importador identificado", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las entregas efectuadas por un importador identificado.", false, eConfiguracioInformacionModelo.SinInformacion));
			lTipos.Add(new TipoOperacionModelo("349", "EH_349", "Ent. efec. por el rep. fiscal en nombre y por cuenta de un importador no identificado", "En este apartado se deben indicar los tipos de IVA utilizados para registrar las entregas efectuadas por un representante fiscal en nombre y por cuenta de un importador no identificado.", false, eConfiguracioInformacionModelo.SinInformacion));
			// Only this entry passes true for tlUnico; the other three pass false.
			lTipos.Add(new TipoOperacionModelo("349", "EXCLUI", "Tipos de IVA excluidos", "En este apartado se deben indicar el o los tipos de IVA que no deben acumular para la generación del modelo 349.", true, eConfiguracioInformacionModelo.SinInformacion));

			return lTipos;
		}

		/// <summary>
		/// Constructor de la clase
		/// </summary>
		/// <param name="tcCodigo">Código del modelo asociado al objeto que se está creando.</param>
		public TiposModelo349(String tcCodigo) : base(tcCodigo, TipoImpuestoModelos.IVA, "349") { }
    }
}
