// Written from its callers (frmImpAlbFactuCert.EventosSerieYTipoFactura.cs and frmImpAlbFactuCert.FechaFacturaYPestanas.cs): the agreements tab of the invoicing
// dialog, as frmFechaFacturaVentaFactuCert.ctrlVisibilidadTpAcuerdos does it for the invoice-date
// dialog. The tab is shown for certified or draft invoices of a certifiable series not certified
// by third parties; hiding it clears the authorisations so stale agreement data is not passed on.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        private void ctrlVisibilidadTpAcuerdos()
        {
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada() || _oDatosCertifica == null || _ewTabImpr == null) return;

            string lcSerie = _txtSerie != null ? _txtSerie._Codigo : string.Empty;
            bool llVisible = (_oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Certificada ||
                              _oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Borrador)
                             && !string.IsNullOrWhiteSpace(lcSerie) && !FACTUCERT.SerieNoCertificada(lcSerie)
                             && !FACTUCERT.SerieCertificadaTerceros(lcSerie);

            if (!_ewTabImpr.TabPages.Cast<TabPage>().Any(tp => tp.Name == "tpAcuerdos"))
            {
                if (!llVisible)
                {
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutorif = "";
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutoriz = "";
                    return;
                }

                ewTabPage tpAcuerdos = new ewTabPage() { Name = "tpAcuerdos", Text = "Registro de acuerdos" };
                _ewTabImpr.TabPages.Add(tpAcuerdos);
                DatosAcuerdosFacturaVeriFactu usrCtrAcuerdosFacturaVerifactu = new DatosAcuerdosFacturaVeriFactu()
                {
                    Name = "usrCtrAcuerdosFacturaVerifactu",
                    Location = new Point(0, 0),
                    _ReadOnly = false,
                    _Documento = _oDatosCertifica._DatosAdicionalesFacturarAlbaran
                };
                usrCtrAcuerdosFacturaVerifactu._Binding();
                tpAcuerdos.Controls.Add(usrCtrAcuerdosFacturaVerifactu);
            }
            else if (!llVisible)
            {
                _ewTabImpr.TabPages.Remove(_ewTabImpr.TabPages["tpAcuerdos"]);
                _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutorif = "";
                _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutoriz = "";
            }
        }
    }
}
