/*
 * Declares communication hooks: adding extra attachments to a list, generating the message, acting
 * on email or print results, and returning extra response data.
 */
using brinoria.ewbase.Clases;
using System.Collections.Generic;

namespace brinoria.interficies
{
    public interface IExtensionComunicados
    {
        void _AdjuntarArchivosAdicionales(List<string> tlstArchivosAdjuntar);

        void _GenerarComunicado();

        void _EnviarEmailImprimir(SendMail toSendMail, string tcCuerpo, string tcCodigo, bool tlEmailEnviadoImpresoOk);

        Dictionary<string, string> _ObtenerDatosAdicXmlRespuesta();
    }
}
