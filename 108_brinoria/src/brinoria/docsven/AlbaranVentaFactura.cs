/*
 * Exposes a brinoria.docventatpv.obveVanTPV document through the invoice interfaces, answering
 * each property by reading the wrapped document's header, letter, number or Asi fields on every
 * access.
 */
using System;

namespace brinoria.docsven
{
    public class AlbaranVentaFactura : brinoria.interficies.IAlbaranFacturaVenta, brinoria.interficies.IAlbaranFactura
    {
        private brinoria.docventatpv.obveVanTPV loAlbaran;
        /// <summary>
        /// Setters are empty, so assignments through either interface are discarded and reads
        /// always reflect the wrapped document.
        /// </summary>
        public string _Cliente { get { return loAlbaran._Cabecera._Cliente; } set { } }
        public string _Letra { get { return loAlbaran._Letra; } set { } }
        public string _Numero { get { return loAlbaran._Numero; } set { } }
        public DateTime _Fecha { get { return loAlbaran._Cabecera._Fecha; } set { } }
        public decimal _Importe { get { return loAlbaran._Cabecera._Importe; } set { } }
        public string _Asi { get { return loAlbaran._Asi; } set { } }
        public decimal _ImporteDivisa { get { return loAlbaran._Cabecera._ImpDivisa; } set { } }
        public decimal _Cambio { get { return loAlbaran._Cabecera._Cambio; } set { } }
        public AlbaranVentaFactura(brinoria.docventatpv.obveVanTPV toAlbaran)
        {
        	loAlbaran = toAlbaran;
        }
    }
}
