namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los diseños de balances.
    /// </summary>
    public interface IDisenoBalances
    {
        /// <summary>
        /// Report type and code together identify the balance-sheet design.
        /// </summary>
        int _Tipo_Informe { get; set; }

        string _Codigo { get; set; }

        /// <summary>
        /// System records are built in; callers check this before editing or deleting one.
        /// </summary>
        bool EsUnRegistroDeSistema();

        bool _Existe_Registro();

        /// <summary>
        /// Copies the current design under nuevoCodigo; returns false if the copy cannot be made.
        /// </summary>
        bool Duplicar(string nuevoCodigo);

        void _Load();

        /// <summary>
        /// Produces the next available code for a new design.
        /// </summary>
        string _ObtenerNumero();
    }
}
