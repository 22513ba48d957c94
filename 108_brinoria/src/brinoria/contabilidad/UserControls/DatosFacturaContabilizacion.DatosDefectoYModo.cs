/*
 * Fills default exemption or non-subjection data for each VAT type of a document that has no
 * posting or invoice number yet, and hides or moves controls when the control works in asientos or
 * delivery mode. Defaults are set only while the control is not yet marked created.
 */
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        private void EstablecerDatosDefecto()
        {
            if (!_lControlCreado && _oDocumento != null)
            {
                // For obveVanFRA documents the check is on _Asi, for all others on
                // _Cabecera._Factura; defaults are applied only when that value is null or
                // whitespace.
                if (_oDocumento is brinoria.docsven.obveVanFRA ? string.IsNullOrWhiteSpace(_oDocumento._Asi) : string.IsNullOrWhiteSpace(_oDocumento._Cabecera._Factura))
                {
                    foreach (string sTipoIVA in ObtenerTiposIVAS())
                    {
                        eTipoOperacionEmitidasSII eTipoGenerico = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII(sTipoIVA);

                        // VAT types that map to any other operation kind get no default.
                        switch (eTipoGenerico)
                        {
                            case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                            case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                            case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:

                                EstablecerExencionDefecto(eTipoGenerico);
                                break;

                            case eTipoOperacionEmitidasSII.NacionalNoSujeta:
                            case eTipoOperacionEmitidasSII.ComunitariaNoSujeta:
                            case eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta:
                                EstablecerNoSujecionDefecto(eTipoGenerico);
                                break;
                        }
                    }
                }
            }
        }
        private void ConfigurarModoAsientos()
        {
            int iAjusteTop = 0;
            bool lModoAsientos = ((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._lModoAsientos;

            ewPanelTituloOperacion.Visible = !lModoAsientos && !_lModoEntregas;
            lblTipoOperacion.Visible = !lModoAsientos && !_lModoEntregas;
            txtTipoOperacion.Visible = !lModoAsientos && !_lModoEntregas;

            lblFraDescripcion.Visible = !_lModoEntregas;
            txtFraDescripcion.Visible = !_lModoEntregas;

            datosFacturaContabilizacionRegimenViajeros._Visible = !_lModoEntregas;

            // Delivery mode adds 25 to the 70 below, so controls move up 95, PanelInferior grows
            // by 95, and ewtcAsiento shrinks by 55.
            if (_lModoEntregas)
                iAjusteTop += 25;

            // In asientos mode alone the shift is 70, and ewtcAsiento grows by the same 70.
            if (lModoAsientos || _lModoEntregas)
            {
                iAjusteTop += 70;

                ewPanelTituloAsiento.Top -= iAjusteTop;
                PanelInferior.Top -= iAjusteTop;
                PanelInferior.Height += iAjusteTop;

                ewtcAsiento.Height += _lModoEntregas ? -55 : iAjusteTop;
            }
        }

        /// <summary>
        /// Compares the given operation with what OperacionAsiento() returns.
        /// </summary>
        private bool EsTipoOperacion(eOperacionesAsientos toOpe) => OperacionAsiento() == toOpe;

        /// <summary>
        /// Only the three subject-but-exempt kinds count; non-subject kinds return false.
        /// </summary>
        private bool EsIvaExento(eTipoOperacionEmitidasSII toTipoOper)
        {
            switch (toTipoOper)
            {
                case eTipoOperacionEmitidasSII.NacionalSujetaExenta:
                case eTipoOperacionEmitidasSII.ComunitariaSujetaExenta:
                case eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta:
                    return true;

                default: return false;
            }
        }
    }
}
