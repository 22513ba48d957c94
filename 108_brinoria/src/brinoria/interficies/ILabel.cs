/*
 * A label definition that is itself printable and also a Sage Reports filter and data provider. It
 * wraps another IDocumentoImprimible, names its type, printer and label, carries filter values and
 * a DataTable, and serializes through ToXML.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase;


namespace brinoria.interficies
{
    public interface ILabel: IDocumentoImprimible,ISageReportsFilterProvider,ISageReportsDataProvider
    {
        IDocumentoImprimible _Document { get; set; }
        string _TipoEtiqueta { get; set; }
        string _Impresora { get; set; }
        string _Nombre { get; set; }
        bool _ImpresoraEtiqueta { get; set; }
        bool _Predeterminada { get; set; }
        Dictionary<string, object> _Filtros { get; set; }

        DataTable _DataTable { get; set; }
        string ToXML();
    }
}
