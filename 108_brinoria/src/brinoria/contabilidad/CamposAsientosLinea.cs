/*
 * Names the editable fields of a journal entry line.
 */
namespace brinoria.contabilidad;

public enum CamposAsientosLinea
{
	Cuenta,
	Definicion,
	Debe,
	DebeDiv,
	Haber,
	HaberDiv,
	Punteo,
	PlanContable1,
	PlanContable2,
	ContrapartidaAsiento,
	Observacion,
	Referencia,
	IVACuenta,
	IVANOSujetoCuenta,
	RetencionCuenta,
	// Written from their callers in 024 (Visual/Forms/frmAsientosFatuCert.cs)
	Base,
	CC,
	Descripcion,
	NotaAnalitica
}
