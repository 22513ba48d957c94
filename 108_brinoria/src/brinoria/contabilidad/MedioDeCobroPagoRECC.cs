/*
 * Payment methods, numbered from 1, so the default value 0 is no named member.
 */
using System.ComponentModel;

namespace brinoria.contabilidad;

public enum MedioDeCobroPagoRECC
{
	[Description("Transferencia")]
	Transferencia = 1,
	[Description("Cheque")]
	Cheque = 2,
	[Description("No se cobra/paga")]
	No_se_cobra_paga = 3,
	[Description("Otros medios de cobro/pago")]
	Otros_medios_cobro_pago = 4,
	[Description("Domiciliación bancaria")]
	Domiciliacion_bancaria = 5
}
