/*
 * Declares, within the partial class obveVanTPV, a delegate type for handlers of header field
 * changes.
 */
using ew = brinoria;
using articulo = brinoria.articulo;
using ewbase = brinoria.ewbase;
using db = brinoria.db;
using docven = brinoria.docsven.Docsven;
using Microsoft.VisualBasic;
using brinoria.reports;
using lote = brinoria.lote;
using empres = brinoria.empresa;
using brinoria.docsven;
using System.Data.SqlTypes;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : docven.obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, interficies.IDocumentoImprimible, interficies.ISageReportsFilterProvider, interficies.ISageReportsDataProvider, interficies.IDocumentoImprimibleVFP, interficies.IMarcaImpreso, interficies.IDocumentoMarcas
    {
        /// <summary>
        /// A handler receives the changed field as a CampsDocVentaCab value, together with its
        /// ewbase.ewCampo object, and returns nothing. No event of this type is declared or raised
        /// in this part of the class.
        /// </summary>
        public delegate void _Event_Camps_Cab_TPV_Change_Handler(CampsDocVentaCab teCampo, ewbase.ewCampo toewCampo);
    }
}
