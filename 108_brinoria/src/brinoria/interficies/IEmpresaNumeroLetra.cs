namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que define las propiedades mínimas de un identificador Empresa-Número-Letra
    /// </summary>
    public interface IEmpresaNumeroLetra
    {
        /// <summary>
        /// Composite key of company, number and letter, all kept as strings.
        /// </summary>
        string _Empresa { get; set; }
        string _Numero { get; set; }
        string _Letra { get; set; }
    }
}
