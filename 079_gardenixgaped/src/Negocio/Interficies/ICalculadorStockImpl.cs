/*
 * Two stock calculation contracts. One works from a sale-line extension and a field; the other
 * takes the document, line and article explicitly. Both expose an optional stock date and a
 * snapshot flag.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using System;

namespace gardenix.gaped.Negocio.Interficies
{
    public interface ICalculadorDeStocks
    {
        bool UsarSnapshot { get; set; }
        DateTime? FechaParaStock { get; }

        decimal ObtenerStockLinea(Clases._Extension_Lin_PV toExtensionDeLineaPV, ewCampo toCampo);
    }
    public interface ICalculadorStockImpl
    {
        DateTime? FechaParaStock { get; set; }
        bool UsarSnapshot { get; set; }

        decimal ObtenerStockLinea(object toDocumento, IDocumentLinea toLinea, Articulo toArticulo, ewCampo toCamp_Change);
    }
}
