using CallaBex.S50;
using brinoria.interficies;
using System;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    /// <summary>
    /// The members here match IProduccionPartesDA exactly. Keep both contracts in step when adding
    /// or changing signatures.
    /// </summary>
    public interface ITransformacionPartesDA : IBaseDA
    {
        /// <summary>
        /// Desasocia un albarán de un parte de operación
        /// </summary>
        /// <param name="tcNumero">Número del parte</param>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tnLinea">Número de línea del albarán a desasociar</param>
        /// <returns>True si la operación fue exitosa</returns>
        bool DesasociarAlbaranDeParte(string tcNumero, string tcEmpresa, int tnLinea);

        /// <summary>
        /// The argument is a code, not a part number, unlike the other lookups in this interface.
        /// </summary>
        bool ObtenerTipoCalculoCoste(string tcCodigo);

        Tuple<string, string> ObtenerTipoCosteParte(string tcNumero);

        string ObtenerNombreOperacion(string tcOperacion);
    }
}
