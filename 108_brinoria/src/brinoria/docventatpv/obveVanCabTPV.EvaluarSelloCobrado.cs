/*
 * Decides whether a sales document shows the collected seal. When the document is linked to a
 * form, it loads the seals and stops if the collected seal exists but does not apply to the
 * document type. Otherwise it switches that seal on when the document is invoiced or its payments
 * cover its VAT-inclusive total.
 */
using System;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using brinoria.images;
using DocumentFormat.OpenXml.EMMA;

namespace brinoria.docventatpv
{
    public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, IMarcaFacturable
    {
        internal void Evaluar_SelloCobrado()
        {
            if (_oDocVentaRef._LinkForm)
            {
                _Cargar_Sellos(false);
                // A null seal does not stop the evaluation, so the seal state is still set below.
                if (_loSelloCobrado != null && !_loSelloCobrado._UsarSelloCobrado(_oDocVentaRef._TipoDocumento))
                {
                    return;
                }

                bool loTieneDiferencia = false;
                if (String.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Factura)) //Si ya está facturado no necesitamos buscar el cobro, y hay opciones de que el doc esté acobrado y no se registre cobro (En albaranes/pedidos no es de especial importancia)
                {
                    System.Decimal loTotalMe = 0.0m;
                    System.Decimal loTotalDiferenciaMe = 0.0m;
                    DataTable ldtCobros = new DataTable();
                    loTotalMe = _oDocVentaRef._TotalCobros(ref ldtCobros);
                    loTotalDiferenciaMe = _oDocVentaRef._Cabecera._TotalImporteIva;
                    // Zero payments or a zero total leave the flag false. Comparing absolute
                    // values lets negative documents work: payments of -50 against a total of -40
                    // give true.
                    if (loTotalMe != 0 && loTotalDiferenciaMe != 0)
                    {
                        loTieneDiferencia = System.Math.Abs(loTotalMe) >= System.Math.Abs(loTotalDiferenciaMe);
                    }

                    // The payments table is only needed for the sum, so it is released here.
                    brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldtCobros);
                }
                else
                {
                    loTieneDiferencia = true;
                }

                _Activar_Sello(_TipoSello.Cobrado, loTieneDiferencia);
            }
        }
    }
}
