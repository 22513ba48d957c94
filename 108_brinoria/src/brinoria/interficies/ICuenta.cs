namespace brinoria.interficies
{
    /// <summary>
    /// Ledger account.
    /// </summary>
    public interface ICuenta
    {
        /// <summary>
        /// Código de la Cuenta
        /// </summary>
        string _Codigo { get; set; }
        /// <summary>
        /// Nombre de la Cuenta
        /// </summary>
        string _Nombre { get; set; }
        /// <summary>
        /// Nombre comercial de la Cuenta
        /// </summary>
        string _Secundaria { get; set; }
        /// <summary>
        /// Tipo de concepto EOS
        /// </summary>
        string _ConceptoEOS { get; set; }

        /// <summary>
        /// Cargar la Cuenta
        /// </summary>
        void _Load();
        /// <summary>
        /// Obtener el saldo de la cuenta
        /// </summary>
        /// <returns>Saldo de la cuenta</returns>
        decimal _Saldo();
    }
}
