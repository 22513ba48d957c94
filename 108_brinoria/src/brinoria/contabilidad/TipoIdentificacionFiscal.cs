/*
 * Kind of tax identification document, numbered 0 to 7 in declaration order.
 */
namespace brinoria.contabilidad
{
    using System.ComponentModel;

    public enum TipoIdentificacionFiscal
    {
        /// <summary>
        /// Vacio is 0, so a default-initialised field or an unset value reads as this member.
        /// </summary>
        [Description("")]
        Vacio,
        [Description("NIF")]
        NIF,
        [Description("NIF/IVA")]
        NIFIVA,
        [Description("Pasaporte")]
        Pasaporte,
        [Description("Documento oficial")]
        DocumentoOficial,
        [Description("Certificado de residencia")]
        CertificadoResidencia,
        [Description("Otro documento probatorio")]
        OtroDocumento,
        [Description("No censado")]
        NoCensado
    }
}
