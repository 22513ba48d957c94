namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los documentos que se pueden imprimir.
    /// </summary>
	public interface IDocumentoImprimible: ISageReportsFilterProvider, ISageReportsDataProvider
	{
        /// <summary>
        /// Document date held as text for printing.
        /// </summary>
        string _Fecha { get;}
        
        /// <summary>
        /// Empresa del documento.
        /// </summary>
        string _Empresa { get; set; }

        /// <summary>
        /// Base report and the title shown in preview.
        /// </summary>
        string _ReportBase { get; set; }
        string _ReportTitlePreview { get; set; }
        /// <summary>
        /// Read-only document name used when printing.
        /// </summary>
        string _Nombre { get; }

        /// <summary>
        /// Print helper that performs the document's printing.
        /// </summary>
        IDocPrint _DocPrint { get; set; }

        /// <summary>
		/// Muestra el diàleg d'impressió per la impressió
		/// </summary>
        /// <param name="tnAbrirEn">Parametro para sobreescribir _AbrirEn especificado por el constructor de clsDocPrint.</param>
		/// <returns>true si la preview és oberta; altrament, false</returns>
        bool _Show_Print(int tnAbrirEn = 1);
	}
	
    
    /// <summary>
    /// Una clase de tipo IDocumentoImprimible solo puede tener un report asociado
    /// por cada tipo de documento. Sin embargo algunos documentos heredados de un
    /// documento base tendrán que imprimir de forma diferente (por ejemplo facturas de
    /// compra y rectificativas de compra). Para indicar que el reportDesigner
    /// que documento tiene que imprimir, la clase IDocumentoImprimible
    /// implementará este interface que defininirá una propiedad readonly que devolverá
    /// el report asociado a ese documento.
    /// </summary>
    public interface IDocumentoImprimibleVFP
    {
        
        /// <summary>
        /// Imprime
        /// </summary>
        /// <returns></returns>
        bool _PrintVFP();
    }
}
