using System;
using brinoria.interficies;

namespace CallaBex.S50.Fabricacion.DataAccess
{
    /// <summary>
    /// The members here match ITransformacionPartesDA exactly. A change to one contract usually
    /// needs the same change in the other.
    /// </summary>
    public interface IProduccionPartesDA : IBaseDA
    {
        /// <summary>
        /// Desasocia un albarán de un parte de operación
        /// </summary>
        /// <param name="tcNumero">Número del parte</param>
        /// <param name="tcEmpresa">Código de empresa</param>
        /// <param name="tnLinea">Número de línea del albarán a desasociar</param>
        /// <returns>True si la operación fue exitosa</returns>
        bool DesasociarAlbaranDeParte(string tcNumero, string tcEmpresa, int tnLinea);

        bool ObtenerTipoCalculoCoste(string tcCodigo);

        /// <summary>
        /// The meaning of the two strings is left to the implementer. Callers must not swap Item1
        /// and Item2.
        /// </summary>
        Tuple<string, string> ObtenerTipoCosteParte(string tcNumero);

        string ObtenerNombreOperacion(string tcOperacion);
    }
}
