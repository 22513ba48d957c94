namespace brinoria.contabilidad
{
  public partial class LegalizacionLibros : brinoria.ewbase.DocumentoBase, brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider
  {
    /// <summary>Estado de generación de las firmas de los libros.</summary>
    public enum EstadoFirmasLibros
    {
      /// <summary>
      /// Zero means the signatures have not been checked yet, not that none exist.
      /// </summary>
      NoEvaluado = 0,
      NingunaFirmaGenerada = 1,
      AlgunaFirmaGenerada = 2,
      TodasFirmasGeneradas = 3
    }

    /// <summary>Tipo de documento a imprimir.</summary>
    public enum TipoImpresion
    {
      /// <summary>
      /// Selects which document is printed: the legalization request or the signature certificate.
      /// </summary>
      SolicitudLegalizacion = 0,
      CertificadoFirmas = 1
    }
  }
}
