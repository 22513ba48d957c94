/*
 * Declares the line contract for stock documents on top of IDocumentLinea. It is the constraint
 * that IDocument places on its line type.
 */
namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las líneas de los documentos de stock.
    /// </summary>
    public interface IDocStockLinea : IDocumentLinea
    {
        decimal _Cajas { get; set; }

        decimal _Peso { get; set; }

        bool _UsaSeries { get; }

        bool _UsaLotes { get; }

        string _NombreArticulo { get; }

        decimal _Coste { get; set; }

        string _Documento { get; }

        string _AlmacenDestino { get; }

        string _Escandal { get; }

        bool _Save();

        bool _Delete();

        /// <summary>
        /// Only tcArticulo is required; units, size, colour, boxes and weight default to zero or
        /// empty.
        /// </summary>
        void _Add(string tcArticulo, decimal tnUnidades = 0.0m, string tcTalla = "", string tcColor = "", decimal tnCajas = 0.0m, decimal tnPeso = 0.0m);

        bool _Validar_Stock(decimal tnUnidadesAnt, decimal tnUnidadesAct, string tcMensaje = "");

        /// <summary>
        /// The five ref parameters let validation hand back units, weight, units per box, a barcode
        /// flag and the article name through the caller's variables.
        /// </summary>
        bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, string tcCodigoCandidato = "", int tnLineaExcluir = 0);
    }
}
