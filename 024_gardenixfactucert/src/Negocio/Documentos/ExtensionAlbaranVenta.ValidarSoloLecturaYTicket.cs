/*
 * Overrides two sales delivery-note checks: read-only status for certified invoices after
 * execution, and a zero-amount ticket check that yields false on certified series.
 */
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        public override bool _Validar_Solo_Lectura()
        {
            // True only in the After phase, with document and extra invoice data present,
            // read-only checking not disabled, and the invoice certified.
            return base._eBeforeAfter == brinoria.interficies.TipoExecute.After && _Documento != null && _oDatosAdicionalesFactura != null && _lNoValidarSoloLectura == false && _IsFacturaCERTIFICADA();
        }

        public override bool _Validar_Ticket0()
        {
            // A fully paid total on a certified series returns false; any other case defers to the
            // base check.
            if (_Documento._Pie._TotalDocumento - _Documento._TotalEntregas() == 0 && !FACTUCERT.SerieNoCertificada(_Documento._Letra)) return false;
            return base._Validar_Ticket0();
        }
    }
}
