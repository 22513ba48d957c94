using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.interficies;

namespace gardenix.gaped.Negocio.Estados
{
  /// <summary>
  /// Line state SV: served. Its units are locked, it cannot go back to no state, and cancelling
  /// just returns the cancelled state.
  /// </summary>
  public class Servida : EstadoDeLinea
  {
    // The state's code, as GestorDeEstados reads it (written from its callers).
    public const string CODIGO = "SV";
    public Servida() : base("SV", "Servida") { }
    public Servida(Mantes.estados estado) : base(estado) { }

    /// <summary>
    /// Estado actual SV.
    /// Estado final -> Línea sin modificar. No se pueden modificar.
    /// </summary>
    public override IResultadoCambioEstado _CambiarUnidades(_Extension_Lin_PV linea, decimal unidadesDiferencia)
    {
      // A served line has been transferred to a delivery note, so any unit change is refused
      // whatever the difference.
      return new ResultadoCambioEstado { Resultado = false, Motivo = "No se pueden modificar las unidades. La línea está traspasada a albarán.", ObjetoResultado = this };
    }

    /// <summary>
    /// Estado actual SV.
    /// Estado final -> Eliminar la línea.
    /// </summary>
    public override IResultadoCambioEstado _CambiarEstadoA_Anulada(_Extension_Lin_PV linea)
    {
      // Nothing is unlinked or deleted here. The line simply moves to the cancelled state.
      return new ResultadoCambioEstado { Resultado = true, Motivo = "", ObjetoResultado = new Anulada() };
    }

    public override IResultadoCambioEstado _CambiarEstadoA_SinEstado()
    {
      return new ResultadoCambioEstado { Resultado = false, Motivo = "El estado actual de la línea (SV) no permite pasar a sin estado.", ObjetoResultado = this };
    }
  }
}
