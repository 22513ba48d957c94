namespace CallaBex.SII.Interfaces.Controllers
{
    using Entities.ValidarNif;

    /// <summary>
    /// Interface para la validación masiva de nifs.
    /// </summary>
    public interface IControllerValidarNifMasivo
    {
        /// <summary>
        /// Array form; ValidarNifList below offers the same check through the list wrapper types.
        /// </summary>
        INIFMasivoResult[] ValidarNifMasivo(INIF[] nifs);

        /// <summary>
        /// Validar el nif masivo usando un array y Lists.
        /// </summary>
        /// <param name="nifs">Input list.</param>
        /// <returns>Output list</returns>
        INIFMasivoResultList ValidarNifList(INIFMasivoList nifs);
    }
}
