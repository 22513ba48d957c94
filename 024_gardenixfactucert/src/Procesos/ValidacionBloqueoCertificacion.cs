/*
 * Runs the certification lock check, unless the `_Enc_Disp` configuration flag is set. A failure
 * records a warning with the reason that `FunctionsFactuCert._ValidarBloqueoCertificacion` wrote
 * into `mens`. A skipped or passed check records the description.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.enumerations;

namespace gardenix.factucert.Procesos
{
    public class ValidacionBloqueoCertificacion : ValidacionFacturaCertificada
    {
        public override string _Descripcion { get { return "Validación del sistema de bloqueo de certificación"; } }

        private bool _lTicket;

        public ValidacionBloqueoCertificacion(bool tlTicket)
        {
            _lTicket = tlTicket;
        }

        public override bool _Execute()
        {
            bool r = true;
            string mens = "";

            if (!FACTUCERT._FactuCertConfig._Enc_Disp)
            {
                // The constructor's flag is forwarded unchanged, and `mens` is passed by ref so
                // the helper can fill in the reason.
                r = FunctionsFactuCert._ValidarBloqueoCertificacion(_lTicket, ref mens);
                if (!r)
                {
                    _NewResult(r, mens, TipoMensaje.Warning);
                }
            }

            // Both a skipped check and a passed one reach here, so a pass is always recorded as a
            // `Warning` whose text is `_Descripcion`.
            if (r)
            {
                _NewResult(r, _Descripcion, TipoMensaje.Warning);
            }

            return r;
        }
    }
}
