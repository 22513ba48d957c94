using System;

namespace brinoria.cliente.Clases
{
	public partial class clsLimiteCredito : IDisposable
	{
		public enum _TipoRecalculo
		{
			PedidosPendServir,
			AlbPendFacturar,
			FactNegCobro,
			FactPendCobro,
			Remesas,
			Impagados,
			MedDiasPago,
			Todos
		}
	}
}
