namespace brinoria.docsven
{
    /// <summary>
    /// Esta enumeración se usará como indicador del formato de factura electrónica para su localización y tratamiento.
    /// Existirá una variable pública en el objeto de tipo ewGeneralImpresion para que contenga el valor leído.
    /// </summary>
    public enum PlataformaFE
    {
        /// <summary>
        /// Propia is 0 and therefore the default when no value is read.
        /// </summary>
        Propia, SinFirmar, SinPlataforma
    }
}
