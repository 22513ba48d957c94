/*
 * Extension methods that hook sales-document headers and lines into extended behaviour. Most of
 * them build a fresh VentasExtendidas or TraspasoVentasExtendido for the line and forward the
 * call, so nothing is kept between calls except what is written back onto the line, such as
 * _Traspasar_Extensiones. The automatic and manual transfer methods work out the quantity to carry
 * to the destination document. They start from the requested value and let a series branch and
 * then a lots branch replace it, or stop at 0 when the transfer is refused.
 * ParametrosTraspasosExtendidos carries their inputs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.interficies;
using System.Data.SqlClient;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.lote.Clases;

namespace brinoria.docsven {

	
	public static class ExtensionesVentasExt {
	
		
		/// <summary>
		/// Gestion del cambio del campo Cliente. Validaciones de Extension
		/// </summary>
		/// <param name="toCabecera"></param>
		/// <param name="teTipoExtension"></param>
		/// <param name="toLineas"></param>
		/// <param name="toValue"></param>
		/// <returns></returns>
		public static bool __Gestion_Delegada_Ext_Cliente(this Docsven.IDocVentaCab toCabecera, eTipoExtension teTipoExtension, IEnumerable<Docsven.IDocVentaLin> toLineas, object toValue) {

			// A new VentasExtendidas is built for the header's extension type on each call, and
			// the whole set of lines goes with the change so the validation can look at all of
			// them.
			return new VentasExtendidas(teTipoExtension, toCabecera)._Update(toCabecera, toLineas, CampsDocVentaCab.Cliente, toValue);
		}

		/// <summary>
		/// Gestion del cambio del campo Fecha. Validaciones de Extension
		/// </summary>
		/// <param name="toCabecera"></param>
		/// <param name="teTipoExtension"></param>
		/// <param name="toLineas"></param>
		/// <param name="toValue"></param>
		/// <returns></returns>
		public static bool __Gestion_Delegada_Ext_Fecha(this Docsven.IDocVentaCab toCabecera, eTipoExtension teTipoExtension, IEnumerable<Docsven.IDocVentaLin> toLineas, object toValue) {

			return new VentasExtendidas(teTipoExtension, toCabecera)._Update(toCabecera, toLineas, CampsDocVentaCab.Fecha, toValue);
		}

		/// <summary>
		/// Gestion del cambio del campo Unidades. Validaciones de Extension
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __Gestion_Delegada_Ext_Unidades(this Docsven.IDocVentaLin toLinea, object toValue, ref string tcMensajeError ) {

			// A null restrictions argument separates an ordinary units change from the credit-note
			// variant below, which passes its own restrictions.
			return new VentasExtendidas(toLinea)._Insertar(toLinea, CampsDocVentaLin.Unidades, toValue,null, ref tcMensajeError);
		}

		/// <summary>
		/// Gestion del cambio del campo Peso. Validaciones de Extension
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="toValue"></param>
		/// <param name="tcMensajeError"></param>
		/// <returns></returns>
		public static bool __Gestion_Delegada_Ext_Peso(this Docsven.IDocVentaLin toLinea, object toValue, ref string tcMensajeError) {

			return new VentasExtendidas(toLinea)._Insertar(toLinea, CampsDocVentaLin.Peso, toValue, null, ref tcMensajeError);
		}

		/// <summary>
		/// Gestion del cambio del campo Unidades para abonos
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __Gestion_Delegada_Ext_Unidades_Abono(this Docsven.IDocVentaLin toLinea, object toValue, object toRestricciones) {

			string mensaje = string.Empty;
			// The error text is collected into a local and thrown away, so this caller only gets
			// the yes/no result.
			return new VentasExtendidas(toLinea)._Insertar(toLinea, CampsDocVentaLin.Unidades, toValue, toRestricciones, ref mensaje);
		}


		public static bool __Gestion_Delegada_Ext_Articulo_Before_Check(this Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeError) {
			// The article, colour and talla checks share one implementation; only the teCampo
			// argument passed in tells them apart.
			return new VentasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
		}


		public static bool __Gestion_Delegada_Ext_Color_Before_Check(this Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeError) {
			return new VentasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
		}

		public static bool __Gestion_Delegada_Ext_Talla_Before_Check(this Docsven.IDocVentaLin toLinea, CampsDocVentaLin teCampo, Object toValue, ref string tcMensajeError) {
			return new VentasExtendidas(toLinea)._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
		}
		
		/// <summary>
		/// Gestion del borrado del artículo. Validaciones de extensión
		/// </summary>
		/// <param name="toLinea"></param>
		/// <param name="tcMensajeError"></param>
		/// <returns></returns>
		public static bool __Comprobaciones_Borrado_Extendido(this Docsven.IDocVentaLin toLinea, out	String	tcMensajeError) {

			// Only when deletion is refused is a reason worked out below. Series is checked first,
			// then lots, and a generic text is used otherwise.
			var lbretorno = new VentasExtendidas(toLinea)._Se_Puede_Borrar(toLinea);

			if (lbretorno) {

				tcMensajeError = "";
				
				return lbretorno;

			} else {

				//Obtenemos la razón por la que no se puede borrar
				if (toLinea._UsaSeries) {
					// Assembly articles get the word "montajes" and other serialised articles get
					// "series", so the same line-level series flag gives two different messages.
					tcMensajeError = "Esta línea contiene información de " +
									 ((toLinea._oArticulo._EsMontaje) ? "montajes" : "series") +
									 " que no puede ser borrada";
					return lbretorno;

				} else if (toLinea._UsaLotes) {
					tcMensajeError = "Esta línea contiene información de lotes que no puede ser borrada";
					return lbretorno;
				} else {
					tcMensajeError = "Esta línea contiene información que no puede ser borrada";
				}

			}

			// This is reached only from the generic-reason branch, where lbretorno is false.
			return lbretorno;
		}

		/// <summary>
		/// Actuaciones extendidas para el Update del documento
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __Update_Extendido(this Docsven.IDocVentaLin toLinea) {

			return new VentasExtendidas(toLinea)._Update(toLinea);

		}

		/// <summary>
		/// Actuaciones extendidas para obtener los costes totales que deben asignarse a la cabecera de la línea
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __ObtenerCosteLineaDesdeExtensiones(this Docsven.IDocVentaLin toLinea) {

			return new VentasExtendidas(toLinea)._ObtenerCosteLinea(toLinea);
		}

		/// <summary>
		/// Actuaciones extendidas para el Delete del documento
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __Delete_Extendido(this Docsven.IDocVentaLin toLinea, bool tlAbono) {

			return new VentasExtendidas(toLinea)._Delete(toLinea, tlAbono);
		}

		/// <summary>
		/// Actuaciones extendidas para el ObterDetalle del documento
		/// </summary>
		/// <param name="toLinea"></param>
		/// <returns></returns>
		public static bool __Obtener_Detalle(this Docsven.IDocVentaLin toLinea, ref DataTable tdtResultados) {

			return new VentasExtendidas(toLinea)._Obtener_Detalle(toLinea, ref tdtResultados);
		}


		/// <summary>
		/// Traspasos extendiddos de ventas
		/// </summary>
		/// <param name="toLineaOrigen"></param>
		/// <param name="toLineaDestino"></param>
		/// <returns></returns>
		public static bool __Traspaso_Extendido_Ventas(this Docsven.IDocVentaLin toLineaOrigen, Docsven.IDocVentaLin toLineaDestino, object toValores) {

			// The transfer goes through TraspasoVentasExtendido, which returns true when no
			// extension applies to the origin line.
			return new TraspasoVentasExtendido(toLineaOrigen)._Traspasar(toLineaOrigen, toLineaDestino, toValores);

		}

		/// <summary>
		/// Traspasos extendidos de ventas automáticos
		/// </summary>
		/// <param name="toLineaOrigen"></param>
		/// <returns></returns>
		public static decimal __TraspasoAutomatico_Extendido_Ventas(this Docsven.IDocVentaLin toLineaOrigen, ParametrosTraspasosExtendidos toParametros) {

			// The requested quantity is returned unchanged when the article uses neither series
			// nor lots.
			decimal dCantidadEstablecida = toParametros._Valor;

			if (toLineaOrigen._oArticulo._UsaSeries) {

				// The negative-units-to-deposit guard runs before any series handling; a refusal
				// shows a message and ends with 0.
				if (!Operacion_Permitida(toLineaOrigen, toParametros)) {
					return 0;
				}

				// For deposit lines every available item is collected with no dialog. The result
				// is stored on the line as _Traspasar_Extensiones, and the quantity becomes
				// whatever count _ObtenerTodos returns.
				if (toLineaOrigen is obveVanLinDEPOSITO) {
					object toResultados = new object();
					decimal dCantidadEstablecidaTemporal = new TraspasoVentasExtendido(toLineaOrigen)._ObtenerTodos(toLineaOrigen, toParametros._Valor, ref toResultados, toParametros._AlmacenOperaciones, toParametros._FechaOperaciones);
					toLineaOrigen._Traspasar_Extensiones = toResultados;
					dCantidadEstablecida = dCantidadEstablecidaTemporal;
				} else if (toParametros._FormularioPadreVisible || toLineaOrigen is obveVanLinPED) {

					// Budget lines open the dialog only for an undetermined, sale-deposit or
					// ticket destination. The lots branch below does not list the sale-deposit
					// destination.
					if (toLineaOrigen is obveVanLinPED ||
					   (toLineaOrigen is obveVanLinPRESUP && (toParametros._TipoDocDestino == eTipoDocumento.Indeterminado || toParametros._TipoDocDestino == eTipoDocumento.DepositoVenta || toParametros._TipoDocDestino == eTipoDocumento.Ticket))
					  ) {
						// Series can't be picked without a warehouse, so an empty or blank
						// warehouse stops the transfer with 0.
						if (string.IsNullOrWhiteSpace(toParametros._AlmacenOperaciones)) {
							FUNCTIONS._MessageBox("No se indicado almacén para poder asignar series", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
							return 0;
						}
						dCantidadEstablecida = new TraspasoVentasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones);
					}
				}

			}
			// Lots are checked by the operation date and run independently of the series branch.
			// When both apply and the line type matches, the lots result replaces the series one.
			if (toLineaOrigen._oArticulo._Con_Lotes(toParametros._FechaOperaciones)) {
				#region GESTION DE TRASPASO DE LOTES EN VENTA

				if (!Operacion_Permitida(toLineaOrigen, toParametros)) {
					return 0;
				}

				// Lots are never chosen through a dialog in the automatic path; for the listed
				// line types everything available is collected at once.
				if ((toLineaOrigen is obveVanLinDEPOSITO) ||
					toLineaOrigen is obveVanLinPED ||
				   (toLineaOrigen is obveVanLinPRESUP && (toParametros._TipoDocDestino == eTipoDocumento.Indeterminado || toParametros._TipoDocDestino == eTipoDocumento.Ticket)))
				  {
					object toResultados = new object();
					decimal dCantidadEstablecidaTemporal = new TraspasoVentasExtendido(toLineaOrigen)._ObtenerTodos(toLineaOrigen, toParametros._Valor, ref toResultados, toParametros._AlmacenOperaciones, toParametros._FechaOperaciones);
					toLineaOrigen._Traspasar_Extensiones = toResultados;
					dCantidadEstablecida = dCantidadEstablecidaTemporal;
				}
				#endregion
			}
			return dCantidadEstablecida;
		}
		/// <summary>
		/// Refuses a transfer when the origin line has negative units and the destination is a
		/// purchase or sale deposit, and tells the user why. For example, _Unidades -2 going to
		/// DepositoVenta returns false.
		/// </summary>
		private static bool Operacion_Permitida(Docsven.IDocVentaLin toLineaOrigen, ParametrosTraspasosExtendidos toParametros) {
			if (toLineaOrigen._Unidades < 0 && (toParametros._TipoDocDestino == eTipoDocumento.DepositoCompra || toParametros._TipoDocDestino == eTipoDocumento.DepositoVenta)) {
				FUNCTIONS._MessageBox("No se permiten operaciones de traspaso a depósito de unidades en negativo para este tipo de artículo.", "Operación de traspaso no permitida", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Traspasos extendidos de ventas automáticos
		/// </summary>
		/// <param name="toLineaOrigen"></param>
		/// <returns></returns>
		public static bool __CancelarTraspasoAutomatico_Extendido_Ventas(this Docsven.IDocVentaLin toLineaOrigen) {

			// Returns false when no extension applies to this line.
			return new TraspasoVentasExtendido(toLineaOrigen)._CancelarTraspaso(toLineaOrigen);
		}


		/// <summary>
		/// Asignación extendida de códigos EAN128 en ventas
		/// </summary>
		/// <param name="toLineaOrigen"></param>
		/// <param name="toBarras"></param>
		/// <returns></returns>
		public static bool __AsignacionEAN128_Extendido_Ventas(this Docsven.IDocVentaLin toLineaOrigen,brinoria.articulo.BuscarPorBarras toBarras) {

			// Returns false when no extension applies, so the barcode is left for other handling.
			return new TraspasoVentasExtendido(toLineaOrigen)._AsignacionEAN128(toLineaOrigen, toBarras);

		}

		/// <summary>
		/// Traspasos extendidos de ventas manuales
		/// </summary>
		/// <param name="toLineaOrigen"></param>
		/// <returns></returns>
		public static decimal __TraspasoManual_Extendido_Ventas(this Docsven.IDocVentaLin toLineaOrigen, ParametrosTraspasosExtendidos toParametros) {

			// Unlike the automatic path, the manual one has no deposit-only collection. Each
			// matching line type goes through the interactive _Show.
			decimal dCantidadEstablecida = toParametros._Valor;

			if (toLineaOrigen._oArticulo._UsaSeries) {

				if (!Operacion_Permitida(toLineaOrigen, toParametros)) {
					return 0;
				}

				if (toLineaOrigen is obveVanLinDEPOSITO ||
					toLineaOrigen is obveVanLinPED ||
				   (toLineaOrigen is obveVanLinPRESUP && (toParametros._TipoDocDestino == eTipoDocumento.Indeterminado || toParametros._TipoDocDestino == eTipoDocumento.Ticket))
				  ) {
					// The false argument is passed as _Show's tlAuto parameter for series, and no
					// date is passed.
					dCantidadEstablecida = new TraspasoVentasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, false);
				}
			}

			if (toLineaOrigen._oArticulo._Con_Lotes(toParametros._FechaOperaciones)) {

				if (!Operacion_Permitida(toLineaOrigen, toParametros)) {
					return 0;
				}

				#region GESTION DE TRASPASO DE LOTES EN VENTA
				// Lots are handled only for deposit, order, and budget lines whose destination is
				// undetermined or a ticket.
				if (toLineaOrigen is obveVanLinDEPOSITO ||
					toLineaOrigen is obveVanLinPED ||
				   (toLineaOrigen is obveVanLinPRESUP && (toParametros._TipoDocDestino == eTipoDocumento.Indeterminado || toParametros._TipoDocDestino == eTipoDocumento.Ticket))) {

					// Order and budget lines skip the pending-quantity clamp when the GAPED module
					// is inactive. In that case TraspasoVentasExtendido lets the request exceed
					// the origin line.
					bool lbPaso = (toLineaOrigen is obveVanLinPED || toLineaOrigen is obveVanLinPRESUP) && !EW_GLOBAL._ModuloActivo("GAPED");
					if (toLineaOrigen is ILineaTraspasable && !lbPaso) {

						var loLinea = toLineaOrigen as ILineaTraspasable;

						//Si es una línea, en la que controlamos la caja,  lo de las unidades no significa nada
						if (toLineaOrigen._Cajas != 0) {
							if (Math.Abs(toParametros._Valor) > Math.Abs(toLineaOrigen._Cajas - loLinea._CajaServ)) {
								// The clamped amount is stored on the line's _Traspaso. The value
								// returned by this method is then set by _Show on the next step,
								// which receives the original _Valor.
								dCantidadEstablecida = toLineaOrigen._Cajas - loLinea._CajaServ;
								loLinea._Traspaso = dCantidadEstablecida;
							}
						} else {
							if (Math.Abs(toParametros._Valor) > Math.Abs(toLineaOrigen._Unidades - loLinea._Servidas)) {
								dCantidadEstablecida = toLineaOrigen._Unidades - loLinea._Servidas;
								loLinea._Traspaso = dCantidadEstablecida;
							}
						}
					}

					// The dialog gets the operation date so lot availability matches it, and the
					// _Auto flag from the parameters.
					dCantidadEstablecida = new TraspasoVentasExtendido(toLineaOrigen)._Show(toLineaOrigen, toLineaOrigen._Traspasar_Extensiones, toParametros._Valor, toParametros._AlmacenOperaciones, toParametros._Auto, toParametros._FechaOperaciones);
				}
				#endregion
			}
			return dCantidadEstablecida;
		}


	}

	/// <summary>
	/// Holds the inputs of one transfer: requested quantity, warehouse, operation date, destination
	/// document type, and the auto and parent-form-visible flags. By default auto is false and the
	/// parent form is treated as visible.
	/// </summary>
	public class ParametrosTraspasosExtendidos {
		#region Variables
		private decimal			_nValor;
		private String			_cAlmacenOperaciones;
		private DateTime		_dFechaOperaciones;
		private eTipoDocumento	_eTipoDocDestino;
		private bool			_lAuto;
		private bool			_lFormularioPadreVisible;
		#endregion variables

		#region properties

		public decimal _Valor {
			get { return _nValor; }
			set { _nValor = value; }
		}

		public String _AlmacenOperaciones {
			get { return _cAlmacenOperaciones; }
			set { _cAlmacenOperaciones = value; }
		}

		public DateTime _FechaOperaciones {
			get { return _dFechaOperaciones; }
			set { _dFechaOperaciones = value; }
		}

		public eTipoDocumento _TipoDocDestino {
			get { return _eTipoDocDestino; }
			set { _eTipoDocDestino = value; }
		}
		
		public bool _Auto {
			get { return _lAuto; }
			set { _lAuto = value; }
		}

		public bool _FormularioPadreVisible {
			get { return _lFormularioPadreVisible; }
			set { _lFormularioPadreVisible = value; }
		}

		#endregion properties
		public ParametrosTraspasosExtendidos(Decimal tnValor, String tcAlmacenOperaciones, DateTime tdFechaOperaciones, eTipoDocumento teTipoDocDestino, bool tlAuto = false, bool tlFormularioPadreVisible = true) {
			_nValor = tnValor;
			_cAlmacenOperaciones = tcAlmacenOperaciones;
			_dFechaOperaciones = tdFechaOperaciones;
			_eTipoDocDestino = teTipoDocDestino;
			_lAuto = tlAuto;
			_lFormularioPadreVisible = tlFormularioPadreVisible;
		}
	}
}
