/*
 * Chooses, for a sales line, one extended transfer implementation through the dependency injector,
 * based on the line type and on whether the line or article uses series, assemblies or lots. It
 * forwards each operation to that implementation. The constructor also sets two correction flags
 * that decide whether the quantity the implementation returns replaces the requested one. When no
 * implementation is chosen, each method falls back: transfer succeeds, show and collect return the
 * requested quantity, maximum returns 0, and cancel and barcode assignment return false.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.lote.Clases;
using brinoria.interficies;
using brinoria.lote;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.functions;
using brinoria.@global.DependencyInjection;
using brinoria.articulo;
using brinoria.ewbase;

namespace brinoria.docsven {
	public class TraspasoVentasExtendido{


		#region Variables
		private ITraspasosExtendidos _oInstancia;

		/// <summary>
		/// _lCorreccionPorExceso lets _Show return the implementation's quantity only when it is
		/// larger in magnitude than the request. _lCorreccionIncondicional always takes it.
		/// </summary>
		private bool _lCorreccionPorExceso;
		private bool _lCorreccionIncondicional;

		private bool _lPermitirExcederUnidadesOrigen;
		#endregion
		
		#region Properties
		private ITraspasosExtendidos _Extension {
			get { return _oInstancia; }
			set {
				_oInstancia = value;
			}
		}

		#endregion Properties

		/// <summary>
		/// Read once per instance from a global variable; it gates the whole series branch of the
		/// constructor.
		/// </summary>
		private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Series"));

		public TraspasoVentasExtendido() {

		}

		public TraspasoVentasExtendido(Docsven.IDocVentaLin toLinea) {
			this._lCorreccionPorExceso = false;
			this._lCorreccionIncondicional = false;

			if (toLinea is obveVanLinPRESUP || toLinea is obveVanLinPED)
			{
				// Only set for budget and order lines. It is true when the GAPED module is
				// inactive, letting _Show go beyond the units still pending.
				_lPermitirExcederUnidadesOrigen = !EW_GLOBAL._ModuloActivo("GAPED");
			}

			//ARTICULOS CON SERIES
			if (_lSeries) {

				if (toLinea._UsaSeries) {

					//Para que cuando haya un deposito con series se ponga el estado a traspasado necesito que este asi
					if (toLinea is obveVanLinDEPOSITO) {

						this._lCorreccionIncondicional = true;
						
						if (!toLinea._oArticulo._EsMontaje) {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoDepositoVentaSeries.ToString());
						} else {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoDepositoVentaMontajes.ToString());
						}

					}
					
					// The article's series flag is also tested here; an article without series
					// leaves any deposit choice above in place.
					if ((toLinea is obveVanLinPRESUP || toLinea is obveVanLinPED) && toLinea._oArticulo._UsaSeries) {

						this._lCorreccionPorExceso = true;

						if (!toLinea._oArticulo._EsMontaje) {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoVentaSeriesParaNoSeriados.ToString());
						} else {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoVentaMontajes.ToString());
						}
					}
				} else if (toLinea is obveVanLinPRESUP || toLinea is obveVanLinPED) {

					if (toLinea._oArticulo._UsaSeries) {

						this._lCorreccionPorExceso = true;

						if (!toLinea._oArticulo._EsMontaje) {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoVentaSeriesParaNoSeriados.ToString());
						} else {
							this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoVentaMontajes.ToString());
						}
					}
				}

			}



			//ARTICULOS CON LOTES
			if (toLinea._UsaLotes) {
				// Lots turn both corrections on and run after the series branch, so for these line
				// types the lots implementation replaces any series one.
				this._lCorreccionIncondicional = this._lCorreccionPorExceso = true;

				//Para que cuando haya un deposito esten asi
				if (toLinea is obveVanLinDEPOSITO) {
					this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoDepositoVentaLotes.ToString());
				}

				if (toLinea is obveVanLinPED) {
					// Si son líneas de pedido de venta utilizaremos traspaso pedido venta lotes
                    this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoPedidoVentaLotes.ToString());
                    // Turning off stock control in the lots implementation turns the unconditional
                    // correction back off. The excess correction stays on.
                    if (((LoteTraspasoPedVenta)this._oInstancia)._Desactivar_Control_Stock())
                    {
                        _lCorreccionIncondicional = false;
                    }
                }
				if (toLinea is obveVanLinPRESUP) {
					// Si son líneas de presupuesto de venta utilizaremos traspaso presupuesto venta lotes
                    this._oInstancia = DependencyInjector.Instance.Retrieve<ITraspasosExtendidos>(FuncionalidadExtendida.TraspasoPresupuestoVentaLotes.ToString());
                    if (((LoteTraspasoPresuVenta)this._oInstancia)._Desactivar_Control_Stock())
                    {
                        _lCorreccionIncondicional = false;
                    }
                }
			}
		}


		public bool _Traspasar(Docsven.IDocVentaLin toLineaOrigen, Docsven.IDocVentaLin toLineaDestino, object toValores) {

			// With no implementation the transfer counts as successful.
			return this._oInstancia == null || this._oInstancia._Traspasar(toLineaOrigen, toLineaDestino, toValores);
		}

		public decimal _Show(IDocumentLinea toLinea, object toValores, decimal toValor, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null) {

			if (this._oInstancia != null) {
				var lcToLinea = toLinea as ILineaTraspasable;
				decimal cantidadInicial = toLinea._Unidades;
				bool excedeLinea = false;
				decimal unidadesServidas = 0;
				decimal toValorActualizado = 0;
				// Pending is measured in boxes only when the line has boxes and the article's
				// _Unicaja is non-zero. Otherwise it is measured in units. For example, _Unidades
				// 5, _Servidas 2 and a request of 4 gives 3 < 4, so the request exceeds the line.
				if (lcToLinea._Cajas != 0 && lcToLinea._oArticulo._Unicaja != 0) {
					excedeLinea = (Math.Abs(lcToLinea._Cajas) - Math.Abs(lcToLinea._CajaServ)) < Math.Abs(toValor);
					unidadesServidas = lcToLinea._Servidas;
					toValorActualizado = toValor;
				} else {
					excedeLinea = (Math.Abs(toLinea._Unidades) - Math.Abs(lcToLinea._Servidas)) < Math.Abs(toValor);
					unidadesServidas = lcToLinea._Servidas;
					toValorActualizado = toValor;
				}

				// When exceeding is allowed, the line is silently set to the requested units with
				// nothing served, so the implementation sees the full request as pending.
				if (this._lPermitirExcederUnidadesOrigen && (excedeLinea)) {
					ewCampo coToVal = new ewCampo() { _OldVal = toValorActualizado, _NewVal = toValorActualizado };
					toLinea._UpdateSilent(new Dictionary<string, object> { { "_nUnidades", coToVal } });
					ewCampo coServ = new ewCampo() { _OldVal = 0m, _NewVal = 0m};
					toLinea._UpdateSilent(new Dictionary<string, object> { { "_nServidas", coServ } });
				}

				decimal retorno = this._oInstancia._Show(toLinea, toValores, tcAlmacen, tlAuto, tdFecha);

				// The original units and served values are restored after the implementation
				// returns, so the temporary change is never left on the line.
				if (this._lPermitirExcederUnidadesOrigen && excedeLinea) {
					ewCampo cOldUnid = new ewCampo() { _OldVal = cantidadInicial, _NewVal = cantidadInicial };
					toLinea._UpdateSilent(new Dictionary<string, object> { { "_nUnidades", cOldUnid } });
					ewCampo cOlServ = new ewCampo() { _OldVal = unidadesServidas, _NewVal = unidadesServidas };
					toLinea._UpdateSilent(new Dictionary<string, object> { { "_nServidas", cOlServ } });
				}
				// Example: a request of 3 with only the excess correction on. A return of 5 gives
				// 5, and a return of 2 gives 3. With the unconditional correction on, the return
				// is always used.
				return (this._lCorreccionIncondicional || (this._lCorreccionPorExceso && Math.Abs(retorno) > Math.Abs(toValor))) ? retorno : toValor;
			}
			return toValor;
		}

		public decimal _ObtenerTodos(IDocumentLinea toLinea, decimal tnCantidadPropuesta, ref object toResultados, string tcAlmacen = "", DateTime? tdFecha = null) {

			if (this._oInstancia != null) {
				// The proposed quantity is ignored when an implementation exists; its own count is
				// returned instead.
				return this._oInstancia._ObtenerTodos(toLinea, ref toResultados, tcAlmacen, tdFecha);
			}
			return tnCantidadPropuesta;
		}

		public decimal _MaximoDisponible(IDocumentLinea toLinea) {

			if (this._oInstancia != null) {
				object oResultados = new object();
				// Collects with no warehouse or date and discards the collected items, keeping
				// only the count.
				return this._oInstancia._ObtenerTodos(toLinea, ref oResultados,"",null);
			}
			return 0;
		}


		public bool _CancelarTraspaso(IDocumentLinea toLinea) {

			return this._oInstancia != null && this._oInstancia._CancelarTraspaso(toLinea);
		}

		public bool _AsignacionEAN128(IDocumentLinea toLinea, BuscarPorBarras toBarras) {

			return this._oInstancia != null && this._oInstancia._AsignacionEAN128(toLinea, toBarras);
		}
	}
}
