// Written from its callers (obveVanTPV.NumeracionCabeceraYGiros.cs): the document kind of a counter row of the SERIES
// table (column tipodoc). The codes are the ones brinoria.empresa.ContadoresSeries writes:
// 6 for tickets, whose counter a ticket numbered by series (outside CONFTICK) takes.
namespace brinoria.docventatpv
{
    public enum eTipoSerieDocumento
    {
        Venta = 6
    }
}
