/*
 * Checks the device certificate through `FunctionsFactuCert._ConfigurarCertificadoDelDispositivo`.
 * `_Sistema` 3 skips it without recording anything, and `_Sistema` 1 is passed to the helper as a
 * flag.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.enumerations;

namespace gardenix.factucert.Procesos
{
    public class ValidacionFacturaCertificadaCertificado : ValidacionFacturaCertificada
    {
        public override string _Descripcion
        {
            get
            {
                return "Validación del certificado";
            }
        }

        public override bool _Execute()
        {
            if (FACTUCERT._FactuCertConfig._Sistema == 3)
            {
                return true;
            }

            var result = true;

            bool lVerifactu = FACTUCERT._FactuCertConfig._Sistema == 1;

            // A true return from the helper is treated as failure. The helper's message is
            // recorded as a `Warning` whether the check passes or fails.
            if (FunctionsFactuCert._ConfigurarCertificadoDelDispositivo(out var cMensaje, lVerifactu))
                result = false;

            _NewResult(result, cMensaje, TipoMensaje.Warning);

            return result;
        }
    }
}
