/*
 * Keeps the processed giro list per albaran, reading and writing the matching entry of the
 * referenced document's albaran dictionary, else a local field.
 */
using System.ComponentModel;
using brinoria.docventatpv;
using brinoria.ewbase.Clases;

namespace brinoria.docsven;

/// <summary>
/// Clase para Documentos de VENTA - CABECERA - (SF_FACTURA_CLI : SF_FACTURA_CLILConsolidada : ALBARAN_CLI : SF_PEDIDO_CLI : SF_PRESUPUESTO_CLI)
/// </summary>
public partial class obveVanCabFRA : obveVanCabTPV
{
    protected override BindingList<LineaGiro> _lsGirosPrc
    {
        get
        {
            // Key joins letter and number, e.g. "A" and "15" give "A15"; a matching read also
            // overwrites the local field, so later misses return that list.
            var setCobro = (string)(_oDocVentaRef._LetraAlb + _oDocVentaRef._NumeroAlb);
            if (!string.IsNullOrWhiteSpace(_oDocVentaRef._NumeroAlb) && _oDocVentaRef._dicAlbaranes.ContainsKey(setCobro))
                lsGirosPrc = (BindingList<LineaGiro>)_oDocVentaRef._dicAlbaranes[setCobro]._GirosPrc;
            return lsGirosPrc;
        }

        set {
            // Guardamos en el diccionario
            var setCobro = (string)(_oDocVentaRef._LetraAlb + _oDocVentaRef._NumeroAlb);
            // A blank number or unknown key stores into the local field only, leaving the
            // dictionary untouched.
            if (!string.IsNullOrWhiteSpace(_oDocVentaRef._NumeroAlb) && _oDocVentaRef._dicAlbaranes.ContainsKey(setCobro))
                _oDocVentaRef._dicAlbaranes[setCobro]._GirosPrc = value;
            else
                lsGirosPrc = value;
        }
    }
}
