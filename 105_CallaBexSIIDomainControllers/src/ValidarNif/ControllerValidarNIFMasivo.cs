/*
 * Offers two bulk NIF-validation entry points, one taking a plain array and one taking a list
 * wrapper. Each forwards its input to the matching method of the injected INifMasivoRepository and
 * returns the result as is.
 */
namespace CallaBex.SII.Domain.Controllers.ValidarNif {
    using CallaBex.SII.Interfaces.Controllers;
    using CallaBex.SII.Interfaces.Entities.ValidarNif;
    using CallaBex.SII.Interfaces.Repositories;
    public class ControllerValidarNIFMasivo: IControllerValidarNifMasivo {
        private readonly INifMasivoRepository _nifMasivoRepository;

        public ControllerValidarNIFMasivo(INifMasivoRepository nifRepository) {
            _nifMasivoRepository = nifRepository;
        }

        /// <summary>
        /// The array form maps to the repository's ValidarNif. An empty or null array is passed on
        /// unchecked.
        /// </summary>
        public INIFMasivoResult[] ValidarNifMasivo(INIF[] nifs) {
            return _nifMasivoRepository.ValidarNif(nifs);
        }

        /// <summary>
        /// The wrapper form maps to ValidarNifList and returns INIFMasivoResultList instead of an
        /// array.
        /// </summary>
        public INIFMasivoResultList ValidarNifList(INIFMasivoList nifs) {
            return _nifMasivoRepository.ValidarNifList(nifs);
        }
    }
}
