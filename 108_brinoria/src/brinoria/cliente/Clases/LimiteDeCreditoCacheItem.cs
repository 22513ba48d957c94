/*
 * Holds one customer's cached pending totals for orders and delivery notes, each with a Divisa
 * counterpart; construction records the creation time and the customer code.
 */
using System;

namespace brinoria.cliente.Clases {
	public sealed class LimiteDeCreditoCacheItem {
		public decimal _TotalPedidosPendiente { get; set; }
		public decimal _TotalPedidosPendienteDivisa { get; set; }
		public decimal _TotalAlbaranesPendiente { get; set; }
		public decimal _TotalAlbaranesPendienteDivisa { get; set; }

		private readonly DateTime _created;
		private readonly string _codigo = string.Empty;

		private LimiteDeCreditoCacheItem() {
			this._created = DateTime.Now;
		}

		public LimiteDeCreditoCacheItem(string codigoCliente) : this() {
			this._codigo = codigoCliente;
		}
	}
}
