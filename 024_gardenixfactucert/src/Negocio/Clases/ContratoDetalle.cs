/*
 * Holds one flag for a contract detail, AceptadoUsoCertificadoSageSerie, which starts false and is
 * read and written without checks.
 */
using System;

namespace gardenix.factucert.Negocio.Clases
{
    public class ContratoDetalle
    {
        private Boolean _lAceptadoUsoCertificadoSageSerie = false;

        public Boolean AceptadoUsoCertificadoSageSerie
        {
            get { return _lAceptadoUsoCertificadoSageSerie; }
            set { _lAceptadoUsoCertificadoSageSerie = value; }
        }
    }
}
