/*
 * Both checks read the current document from the wrapped form through dynamic member access. One
 * decides whether an invoice series is certifiable and the other whether the invoice code ends in
 * "B".
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.txtbox.UserControls;
using gardenix.factucert.Visual.UserControls;
using Newtonsoft.Json;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {

        #region Eventos

        private bool serieCertificable()
        {
            object xiDocumento = null;
            string codSerie = string.Empty;

            xiDocumento = ((brinoria.docsven.frmImpAlb)_oForm!)._GetDocumento;

            if (this._txtTipoCrearFactura is null)
            {
                // The series is the first two characters of the header invoice code, taken only
                // when its trimmed length exceeds 2: "AB123" gives "AB", while "AB" gives an empty
                // series.
                codSerie = (dynamic)xiDocumento != null && ((dynamic)xiDocumento)._Cabecera._Factura.Trim().Length > 2 ?
                    ((dynamic)xiDocumento)._Cabecera._Factura.Substring(0, 2) :
                    string.Empty;
            }
            else
            {
                // A blank series textbox falls back to the document's _Letra.
                codSerie = this._txtSerie!._Codigo is null ||
                    string.IsNullOrWhiteSpace(this._txtSerie!._Codigo) ?
                    ((dynamic)xiDocumento)!._Letra :
                    this._txtSerie!._Codigo;
            }
            // All three must hold: a non-blank series, the Wl_SerFact global variable being true,
            // and the series not reported as non-certified.
            if (!string.IsNullOrWhiteSpace(codSerie) &&
                Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact"))
                && !FACTUCERT.SerieNoCertificada(codSerie))
                return true;

            return false;
        }
        private bool tieneFacturaConB()
        {
            object xiDocumento = null;

            xiDocumento = ((brinoria.docsven.frmImpAlb)this._oForm!)._GetDocumento;

            // A null document yields false.
            return (bool)((dynamic)xiDocumento != null && ((dynamic)xiDocumento)._Cabecera._Factura.EndsWith("B"));
        }

        #endregion
    }
}
