// Written from its caller: FirmaElectronica.UploadFaceB2B sends the signed e-invoice file through
// it and shows _Mensaje_Error when the sending fails. It drives the FACeB2B client of the part
// CallaBex.FaceB2B (Services), identifying the company with the e-invoice certificate configured
// in its settings (_NomCertFacturae), looked up in the certificate store by name as
// FirmaElectronica._ExisteCertificadoEmpresa does.
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using CallaBex.FaceB2B.Interfaces;

namespace brinoria.docsven
{
    /// <summary>
    /// Sends a signed e-invoice to the FACeB2B platform.
    /// </summary>
    public class FaceB2B
    {
        /// <summary>Code of the platform's answer for an accepted invoice.</summary>
        private const string CodigoCorrecto = "0";

        public string _Mensaje_Error { get; private set; } = string.Empty;

        /// <summary>
        /// Sends the file; false with _Mensaje_Error set when the certificate is missing, the
        /// service fails or the platform rejects the invoice.
        /// </summary>
        public bool _SendInvoice(string tcFichero)
        {
            _Mensaje_Error = string.Empty;
            string lcCertificado = Convert.ToString(EW_GLOBAL._Empresa._NomCertFacturae).Trim();
            X509Certificate2 loCertificado = FUNCTIONS._GetCertificatesList(new X509Store())
                .FirstOrDefault(c => string.Equals(c.GetNameInfo(X509NameType.SimpleName, false), lcCertificado, StringComparison.OrdinalIgnoreCase));
            if (loCertificado == null)
            {
                _Mensaje_Error = "No se encuentra el certificado '" + lcCertificado + "' de la empresa para enviar la factura a FACeB2B.";
                return false;
            }

            CallaBex.FaceB2B.Services loServicio = new CallaBex.FaceB2B.Services();
            try
            {
                loServicio.CreateConfig();
                loServicio.CertificationKey = loCertificado.Thumbprint;
                loServicio.Initialize();
                IResultStatusType loResultado = loServicio.SendInvoice(tcFichero);
                if (loResultado == null)
                {
                    _Mensaje_Error = loServicio.Error_message;
                    return false;
                }
                if (loResultado.Code != CodigoCorrecto)
                {
                    _Mensaje_Error = (loResultado.Message + " " + loResultado.Detail).Trim();
                    return false;
                }
                return true;
            }
            finally
            {
                loServicio.Dispose();
            }
        }
    }
}
