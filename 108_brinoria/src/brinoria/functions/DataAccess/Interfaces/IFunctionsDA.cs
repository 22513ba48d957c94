using System.Collections.Generic;
using System.Data.SqlClient;


namespace brinoria.functions.DataAccess.Interfaces
{
    /// <summary>
    /// Representación gráfica de clase IFunctionsDA
    /// </summary>
    public interface IFunctionsDA
    {
        /// <summary>
        /// Suma 1 al número del campo indicado y lo devuelve.
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcCampo"></param>
        /// <param name="tcTabla"></param>
        /// <param name="tcBd"></param>
        /// <param name="tcCodigo"></param>
        string SumaNumero(string tcEmpresa, string tcCampo, string tcTabla, string tcBd, string tcCodigo = "empresa");


        /// <summary>
        /// Guarda el log del envío de un email.
        /// </summary>
        /// <param name="tcUsuario"></param>
        /// <param name="tcEmailOrigen"></param>
        /// <param name="tcEmailDestino"></param>
        /// <param name="tcMensaje"></param>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcCliente"></param>
        /// <param name="tcProveedor"></param>
        /// <param name="tcResumen"></param>
        /// <param name="toFicherosAdjuntos"></param>
        /// <param name="tcTipo"></param>
        void GuardarLogEnvioEmail(string tcUsuario, string tcEmailOrigen, string tcEmailDestino, string tcMensaje, string tcEmpresa, string tcCliente = "", string tcProveedor = "", string tcResumen = "", List<string> toFicherosAdjuntos = null, string tcTipo = "");

        /// <summary>
        /// Evalúa la condición con el id dado.
        /// </summary>
        /// <param name="id">Identificador de la condición a evaluar</param>
        /// <returns>True si se cumple la condición.</returns>
        bool EvaluarCondicion(string id);
    }
}
