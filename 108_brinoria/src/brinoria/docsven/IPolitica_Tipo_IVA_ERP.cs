using System;

namespace brinoria.docsven
{
    /// <summary>
    /// Política para obtener el tipo de IVA a aplicar según empresa, cliente, artículo y fecha.
    /// </summary>
    public interface IPolitica_Tipo_IVA_ERP
    {
        /// <summary>
        /// The inputs are set through the properties first, and _Tipo_IVA then returns the VAT
        /// code. _Fecha is nullable, so a missing date has to be handled by the implementation.
        /// </summary>
        string _Empresa { get; set; }
        string _Cliente { get; set; }
        string _Articulo { get; set; }
        DateTime? _Fecha { get; set; }
        string _Tipo_IVA();
    }
}
