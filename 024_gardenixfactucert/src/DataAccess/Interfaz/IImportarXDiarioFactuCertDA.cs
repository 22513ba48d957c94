using brinoria.interficies;

namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IImportarXDiarioFactuCertDA
    {
        /// <summary>
        /// tipoContador defaults to 0; returns the number as text.
        /// </summary>
        string SumaNumeroFacturaVenta(string empresa, string serie, int tipoContador = 0);

        /// <summary>
        /// Comprueba que la cuenta obtenida es de un cliente
        /// </summary>
        /// <param name="cuenta">Código de la cuenta a validar</param>
        /// <returns>Devuelve <b>True</b> si es una cuenta valida de cliente, en caso contrario <b>False</b></returns>
        bool EsCliente(string cuenta);
    }
}
