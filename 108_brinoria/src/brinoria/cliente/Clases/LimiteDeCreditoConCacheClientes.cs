/*
 * Caches pending credit totals for a fixed list of customer codes so the overridden
 * clsLimiteCredito calculations can read them rather than running their own calculation.
 * PreCalcular must run first: it seeds a zero item for each code, then runs the pending-orders
 * listing and the pending-delivery-notes listing once for the whole list, groups their rows by
 * customer and stores the sums. Each override copies the cached values into the base totals when
 * the current _CodigoCliente is found, and otherwise calls the base calculation. Clear drops the
 * dictionary, so lookups miss until PreCalcular runs again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.listados;

namespace brinoria.cliente.Clases {
	public sealed class LimiteDeCreditoConCacheClientes : clsLimiteCredito {
		private Dictionary<string, LimiteDeCreditoCacheItem> _dicItems;
		/// <summary>
		/// Built lazily, so after Clear nulls the field the next access yields a new empty
		/// dictionary.
		/// </summary>
		private Dictionary<string, LimiteDeCreditoCacheItem> _Items {
			get {
				if (this._dicItems == null) {
					this._dicItems = new Dictionary<string, LimiteDeCreditoCacheItem>();
				}
				return this._dicItems;
			}
		}

		private readonly List<string> _listaCodigos = new List<string>();

		private LimiteDeCreditoConCacheClientes() { }

		/// <summary>
		/// Copies the codes into a new list; a null argument makes ToList throw.
		/// </summary>
		public LimiteDeCreditoConCacheClientes(IEnumerable<string> listaCodigos) : this() {
			this._listaCodigos = listaCodigos.ToList();
		}

		/// <summary>
		/// Duplicate codes in the list, or a second call without Clear, make Dictionary.Add throw.
		/// </summary>
		public LimiteDeCreditoConCacheClientes PreCalcular() {
			this._listaCodigos.ForEach(c => this._Items.Add(c, new LimiteDeCreditoCacheItem(c)));
			EjecutarCalculo(this._listaCodigos);
			return this;
		}

		public void Clear() {
			_dicItems = null;
		}

		/// <summary>
		/// Only trailing whitespace is trimmed, so "C001  " finds "C001"; null or blank codes
		/// return false without touching the dictionary.
		/// </summary>
		public bool GetByCodigoCliente(string codigoCliente, out LimiteDeCreditoCacheItem cacheItem) {	
			cacheItem = null;
			
			if(string.IsNullOrWhiteSpace(codigoCliente) == false) {
				codigoCliente = codigoCliente.TrimEnd();
				
				if(this._Items.ContainsKey(codigoCliente)) {
					cacheItem = this._Items[codigoCliente];
					return true;
				}
			}

			return false;
		}

		public override void _CalcularPedidosPendientesServir() {
			// A seeded customer with no listing rows still hits and gets zero totals, so the base
			// calculation is skipped for it.
			if(this.GetByCodigoCliente(base._CodigoCliente, out var item)) {
				base._TotalPedidosPendiente = item._TotalPedidosPendiente;
				base._TotalPedidosPendienteDivisa = item._TotalPedidosPendienteDivisa;
			} else {
				base._CalcularPedidosPendientesServir();
			}
		}

		public override void _CalcularPendientesFacturar() {
			if(this.GetByCodigoCliente(base._CodigoCliente, out var item)) {
				base._TotalAlbaranesPendiente = item._TotalAlbaranesPendiente;
				base._TotalAlbaranesPendienteDivisa = item._TotalAlbaranesPendienteDivisa;
			} else {
				base._CalcularPendientesFacturar();
			}
		}

		private void EjecutarCalculo(IEnumerable<string> codigosClientes) {
			this.CrearCachePedidosPendientesServir();
			this.CrearCachePendientesFacturar();
		}

		private void CrearCachePendientesFacturar() {
			var lFiltros = new Dictionary<string, object>();
			var dicOpciones = new Dictionary<string, object>();

			var listado = new brinoria.listados.Listados.AlbaranesPendientesFacturar();
			
			lFiltros.Add("ClienteLista", this._listaCodigos);

			dicOpciones.Add("lAgrupadoporarticulo", false);
			dicOpciones.Add("nClienteArticulo", 1);
			dicOpciones.Add("Riesgo", 1);

			listado._Filtros = lFiltros;
			// Clearing here means only Facturadas, Riesgo and nTicketAlbaranTodo reach the listing
			// as options.
			dicOpciones.Clear();
			dicOpciones.Add("Facturadas", 2);
			dicOpciones.Add("Riesgo", 1); 
			dicOpciones.Add("nTicketAlbaranTodo", 2);
			
			listado._Opciones = dicOpciones;
			listado._Filtros = lFiltros;
			
			var __df = listado._DataTable();
			if(__df.Rows.Count > 0) {
				// Rows are grouped by the cliente column and a null totaldoc counts as zero, so
				// rows of 100, null and 50 for one customer give 150.
				var datosCliente =
					from c in __df.AsEnumerable()
					group c by new { cliente = c.Field<string>("cliente") }
					into gcs
					select new {
						cliente = gcs.Key.cliente,
						totaldoc = gcs.Sum((x) => (x["totaldoc"] == null || x.IsNull("totaldoc"))
							? 0
							: x.Field<decimal>("totaldoc"))
					};

				// Customers returned by the listing but absent from the list get a new item
				// through GetOrCreateLimiteCredito.
				foreach (var r in datosCliente) {
					this.SetImporteAlbaranesPendiente(r.cliente, r.totaldoc);
				}
			}

			// Disposal runs whether or not rows were returned.
			FUNCTIONS._DisposeDatatable(__df);
		}

		private void CrearCachePedidosPendientesServir() {
			var listado = new brinoria.listados.Listados.PedidosPendientesServir();
			var lFiltros = new Dictionary<string, object>();
			var lOpciones = new Dictionary<string, object>();

			lFiltros.Add("ClienteLista", this._listaCodigos);
			lOpciones.Add("lAgrupadoporarticulo", false);
			lOpciones.Add("nClienteArticulo", 1);
			lOpciones.Add("Riesgo", 1);

			listado._Filtros = lFiltros;
			listado._Opciones = lOpciones;

			var __df = listado._DataTable();
			if(__df.Rows.Count > 0) {
				var datosCliente =
					from c in __df.AsEnumerable()
					group c by new { cliente = c.Field<string>("cliente") }
					into gcs
					select new {
						cliente = gcs.Key.cliente, 
						importeivapte = gcs.Sum(
							(x) => (x["importeivapte"] == null || x.IsNull("importeivapte")) ? 0 : 
							       x.Field<decimal>("importeivapte")
						)
					};

				foreach(var r in datosCliente) {
					this.SetImportePedidosPendientesServir(r.cliente, r.importeivapte);
				}
			}

			FUNCTIONS._DisposeDatatable(__df);
		}

		/// <summary>
		/// The same sum goes into both the base and Divisa fields, so the cached Divisa total
		/// always equals the base total.
		/// </summary>
		private void SetImportePedidosPendientesServir(string cliente, decimal importe) {	
			this.GetOrCreateLimiteCredito(cliente)._TotalPedidosPendiente = importe;
			this.GetOrCreateLimiteCredito(cliente)._TotalPedidosPendienteDivisa = importe;
		}

		private void SetImporteAlbaranesPendiente(string cliente, decimal importe) {
			this.GetOrCreateLimiteCredito(cliente)._TotalAlbaranesPendiente = importe;
			this.GetOrCreateLimiteCredito(cliente)._TotalAlbaranesPendienteDivisa = importe;
		}

		/// <summary>
		/// Returns the existing item or adds a new zero-valued one under the exact, untrimmed code.
		/// </summary>
		private LimiteDeCreditoCacheItem GetOrCreateLimiteCredito(string codigoCliente) {
			if(!this._Items.ContainsKey(codigoCliente)) {
				this._Items.Add(codigoCliente, new LimiteDeCreditoCacheItem(codigoCliente));
			}

			return this._Items[codigoCliente];
		}
	}
}
