/*
 * Part of the TPV sales document class: small helpers for its lines, form focus and dictionary
 * merging, plus creation of a rectifying ticket. That ticket copies the current header, footer and
 * every line into a new document, negates quantities, weight and commission amount, keeps
 * discounts and commission rates, then saves it and returns it, or null on failure.
 */
using System;
using System.Collections.Generic;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.docsven.UserControls;
using System.Data.SqlClient;
using brinoria.interficies;
using System.Windows.Forms;

using brinoria.txtbox.UserControls;
using CallaBex.ERP.SEPA;
using brinoria.docventatpv;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV : obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IMarcaImpreso, IDocumentoMarcas
    {

        private bool EsArticuloDolar(IDocVentaLin toLinea)
        {
            // True only when the line has no article code but does have a VAT type.
            return (string.IsNullOrWhiteSpace(toLinea._Articulo) && !(string.IsNullOrWhiteSpace(toLinea._TipoIva)));
        }

        private void DesvicularDeDocumentoOrigen(IDocVentaLin toLineaOrigen)
        {
            // Breaks the link to the source document by zeroing its id and emptying its number.
            toLineaOrigen._Doc = 0;
            toLineaOrigen._Doc_Num = "";
        }


        /// <summary>
        /// Folds one series of per-key values into the shared nested dictionary under the inner key
        /// tcKeyDatos, creating the inner dictionary on first sight of an outer key. Example:
        /// tdicDatos {5: 10} with tcKeyDatos "A" gives tdicGeneral[5]["A"] = 10; a later call with
        /// the same pair overwrites it.
        /// </summary>
        private static void albaranToAlbaranCrearDiccionario(string tcKeyDatos, Dictionary<int, decimal> tdicDatos, 
                                                      ref Dictionary<int, Dictionary<string, decimal>> tdicGeneral)
        {
            foreach (var item in tdicDatos)
            {
                if (tdicGeneral.ContainsKey(item.Key))
                {
                    tdicGeneral[item.Key][tcKeyDatos] = item.Value;
                }
                else
                {
                    tdicGeneral.Add(item.Key, new Dictionary<string, decimal>() { { tcKeyDatos, item.Value } });
                }
            }
        }

        private void preciosACero(IDocVentaLin toLinea)
        {
            toLinea._Precio = Decimal.Zero;
            toLinea._PrecioIva = Decimal.Zero;
            toLinea._PrecioDivisa = Decimal.Zero;
            toLinea._PrecioDivisaIva = Decimal.Zero;
        }

        private void _setFocusCliente()
        {
            // Searches the form's controls recursively for a plain customer box first; if none
            // exists, it focuses the inner box of the composite customer control, and if neither
            // is found nothing gets focus.
            Control[] flist = ((Control[])((dynamic)_oForm).Controls.Find("txtCliente", true));

            if (flist.Length != 0)
            {
                ((txtCliente)flist[0]).Focus();
            }
            else
            {
                flist = ((Control[])((dynamic)_oForm).Controls.Find("txtClienteDocVen", true));

                if (flist.Length != 0)
                {
                    flist = ((txtClienteDocVen)flist[0]).Controls.Find("txtCliente1", true);

                    ((txtCliente)flist[0]).Focus();
                }
            }
        }


        private obveVanTPV CrearTicketRectificativo(string tcSerie, DateTime tdFecha, bool tlTraspasando)
        {
            decimal ldDescuento1 = 0;
            decimal ldDescuento2 = 0;
            decimal ldPeso = 0;
            decimal ldComision = 0;
            decimal ldImporteComision = 0;

            obveVanTPV loDoc = new obveVanTPV();
            // The document type is set before _New, and the header is cloned afterwards, so the
            // source's header values replace the new defaults.
            loDoc._Cabecera._Tipo_Doc = 1;
            loDoc._New(_Empresa, tcSerie, "");
            loDoc._Cabecera._Clonar(_Cabecera);
            // Invoice link, cash-count id, print flags and asiento are reset after cloning so the
            // copy does not inherit them from the source.
            loDoc._Cabecera._Factura = "";
            loDoc._Cabecera._Arqueo = 0;
            loDoc._Cabecera._Imprimir_Albaran = false;
            loDoc._Cabecera._Imprimir_Tiquet = false;
            loDoc._cAsi = "";
            loDoc._Pie._Clonar(_Pie);
            foreach (var loLinea in _Lineas)
            {
                obveVanLinTPV loLin = loDoc._AddLinea(-1);
                loLin._Clonar(loLinea);
                // _Abonando, and _Traspasando when the caller is not already transferring, stay on
                // only while the line is edited and are switched back off at the end of the loop.
                loLin._Abonando = true;
                if (!tlTraspasando)
                {
                    loLin._Traspasando = true;
                }
                // Discounts, weight and commission are saved before the edits and written back
                // afterwards. Example: Dto1 10 and ImpCom 3 become Dto1 10 and ImpCom -3.
                ldDescuento1 = loLin._Dto1;
                ldDescuento2 = loLin._Dto2;
                ldPeso = loLin._Peso;
                ldComision = loLin._Comision;
                ldImporteComision = loLin._ImpCom;

                loLin._Unidades *= -1;
                loLin._Cajas *= -1;
                loLin._Peso *= -1;
                loLin._Dto1 = ldDescuento1;
                loLin._Dto2 = ldDescuento2;
                loLin._Peso = ldPeso * -1;
                loLin._Comision = ldComision;
                loLin._ImpCom = ldImporteComision * -1;
                loLin._Abonando = false;
                if (!tlTraspasando)
                {
                    loLin._Traspasando = false;
                }
            }
            loDoc._Fecha = tdFecha;
            // On a failed save the error is shown and null is returned, so callers must check for
            // null.
            if (!loDoc._Save())
            {
                _MessageBox(loDoc._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return null;
            }

            return loDoc;
        }
    }


}
