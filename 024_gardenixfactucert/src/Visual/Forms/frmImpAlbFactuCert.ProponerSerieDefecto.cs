/*
 * Proposes the default invoice series for the chosen document type, filling the series box only
 * when a default exists, then updates the mark text for that type.
 */
using gardenix.factucert.Negocio.Enums;
using System;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Actualiza la serie por defecto. Si la serie por defecto está vacía, no la cambia.
        /// </summary>
        private void proponerSerieDefecto()
        {
            // Does nothing unless both the type and series controls exist.
            if (_txtTipoCrearFactura != null && _txtSerie != null)
            {
                // The type control's code must convert to a 16-bit integer matching a
                // TipoDocCrearFactura value.
                TipoDocCrearFactura tipoDoc = (TipoDocCrearFactura)Convert.ToInt16(_txtTipoCrearFactura._Codigo);
                string _SerieDefecto = FACTUCERT._GetSerieDefectoFactura(_oFormImpAlb._GetDocumento, tipoDoc);
                // A blank or whitespace default keeps whatever series the user already has.
                if (!string.IsNullOrWhiteSpace(_SerieDefecto))
                {
                    _txtSerie._Codigo = _SerieDefecto;

                }

                // Runs even when no default series was found.
                cambiarTextoMarca(tipoDoc);
                if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                {
                    if (FACTUCERT._FactuCertConfig._Activar)
                        return;
                }
            }
        }
    }
}
