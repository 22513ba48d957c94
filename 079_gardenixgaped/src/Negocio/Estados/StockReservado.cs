using gardenix.gaped.Negocio.Clases;
using gardenix.gaped.Negocio.Interficies;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.interficies;

namespace gardenix.gaped.Negocio.Estados
{
  /// <summary>
  /// Line state RE: stock reserved. It adds no behaviour of its own beyond the code and name.
  /// </summary>
  public class StockReservado : EstadoDeLinea
  {
    // The state's code, as GestorDeEstados reads it (written from its callers).
    public const string CODIGO = "RE";
    public StockReservado() : base("RE", "Stock reservado") { }
    public StockReservado(Mantes.estados estado) : base(estado) { }
  }
}
