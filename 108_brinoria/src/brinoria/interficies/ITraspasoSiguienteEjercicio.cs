/*
 * Holds a settable AccionTraspasoUltimoEjercicio choice and exposes a read-only
 * ResultadoTraspasoSiguienteEjercicio.
 */
using brinoria.enumerations;

namespace brinoria.interficies
{
    public interface ITraspasoSiguienteEjercicio
    {
        AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; set; }
        ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio { get; }
    }
}
