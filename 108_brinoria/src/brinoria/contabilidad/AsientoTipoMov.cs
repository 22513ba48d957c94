using System.ComponentModel;

namespace brinoria.contabilidad;

public enum AsientoTipoMov
{
	Todos = 0,
	LiquidacionIva = 7,
	CobroRecc = 8,
	PagoRecc = 9,
	LiquidacionRetenciones = 10,
	LiquidacionProrrataIva = 11,
	LiquidacionProrrataIgic = 12,
	AperturaEjercicio = 13,
	AplicPerdidasGananciasResultados = 14,
	Regularizacion = 15,
	CierreEjercicio = 16,
	RegularizacionExistencias = 17,
	[Description("Regularización de bienes IVA")]
	LiquidacionBienesIva = 18,
	[Description("Regularización de bienes IGIC")]
	LiquidacionBienesIgic = 19,
	RemesaCobroPrevisiones = 20,
	RemesaCobroPagares = 21,
	RemesaPagoPrevisiones = 22,
	[Description("Diferencias cambio cobro o cliente")]
	DiferenciasCambioCobro = 23,
	[Description("Diferencias cambio pago o proveedor")]
	DiferenciasCambioPago = 24,
	/// <summary>
	/// DiferenciasCambioCierreCobro and DiferenciasCambioCierrePago share the same description, so
	/// only the member tells them apart.
	/// </summary>
	[Description("Diferencias de cambio en cierre")]
	DiferenciasCambioCierreCobro = 25,
	[Description("Diferencias de cambio en cierre")]
	DiferenciasCambioCierrePago = 26,
	[Description("Diferencias de cambio banco/caja")]
	DiferenciasCambioBancoCaja = 33,
	[Description("Diferencias de cambio banco/caja en cierre")]
	DiferenciasCambioBancoCajaCierre = 34
}
