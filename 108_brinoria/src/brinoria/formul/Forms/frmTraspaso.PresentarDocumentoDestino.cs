/*
 * Opens the document a transfer produced, choosing the route by the general document kind (sales
 * or purchases) and the destination document type. The fixed-layout key string is cut into series,
 * number and, for purchase delivery notes, an account prefix. These parts and the company of
 * _oDocumento go into a navigation button object whose PerformClick is then raised. Sales tickets
 * without the wl_sage50 variable go through the listings navigator instead. Kind and type pairs
 * not handled here do nothing.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        private void Presentar_Documento_Destino(string tcNumDocDestino)
        {
            // The database cache time is set to zero before any branch runs, including those that
            // end up opening nothing.
            brinoria.db.DB._SetTimeCacheTo(0);

            switch (_TipoDocumentoGeneral)
            {
                case brinoria.@global.eTipoDocumentoGeneral.Ventas:
                    switch (_TipoDocDestino)
                    {
                        case brinoria.docsven.eTipoDocumento.AlbaranVenta:
                        case brinoria.docsven.eTipoDocumento.Ticket:
                            // Delivery notes always take the button route. Tickets take it only
                            // when wl_sage50 converts to true.
                            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_sage50")) || _TipoDocDestino != brinoria.docsven.eTipoDocumento.Ticket)
                            {
                                // Sales keys hold the trimmed series in characters 0-1, skip
                                // character 2, and hold a ten-character number in 3-12. For
                                // example, "01 0000000123" gives series "01" and number
                                // "0000000123". A key shorter than 13 characters makes Substring
                                // throw.
                                brinoria.botones.Clases.btNavegarAlbaran btNavegarAlbaran13 = new brinoria.botones.Clases.btNavegarAlbaran(tcNumDocDestino.Substring(3, 10), tcNumDocDestino.Substring(0, 2).Trim(), ((dynamic)_oDocumento)._Empresa);
                                btNavegarAlbaran13.PerformClick();
                            }
                            else
                            {
                                brinoria.listados.Clases.Listados oListados13 = new brinoria.listados.Clases.Listados();
                                string lcTipoDoc = tcNumDocDestino.Substring(0, 2).Trim();
                                string lcNumDoc = tcNumDocDestino.Substring(3, 10);
                                // Nothing is opened when the company or the number is blank.
                                if (!string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Empresa) && !string.IsNullOrWhiteSpace(lcNumDoc))
                                {
                                    // The listings navigator receives company, number and type in
                                    // this order for the AlbaVen screen.
                                    System.Collections.Generic.List<string> ppzPedir = new System.Collections.Generic.List<string>();
                                    ppzPedir.Add(((dynamic)_oDocumento)._Empresa);
                                    ppzPedir.Add(lcNumDoc);
                                    ppzPedir.Add(lcTipoDoc);

                                    oListados13._Navegar(brinoria.listados.Clases.Listados.Pantalla.AlbaVen, ppzPedir, null);
                                }
                            }
                            return;
                        case brinoria.docsven.eTipoDocumento.PedidoVenta:
                            brinoria.botones.Clases.btNavegarPedido btNavegarPedido13 = new brinoria.botones.Clases.btNavegarPedido(tcNumDocDestino.Substring(3, 10), tcNumDocDestino.Substring(0, 2).Trim(), ((dynamic)_oDocumento)._Empresa);
                            btNavegarPedido13.PerformClick();
                            return;
                        case brinoria.docsven.eTipoDocumento.DepositoVenta:
                            brinoria.botones.Clases.btNavegarDeposito btNavegarDeposito13 = new brinoria.botones.Clases.btNavegarDeposito(tcNumDocDestino.Substring(3, 10), tcNumDocDestino.Substring(0, 2).Trim(), ((dynamic)_oDocumento)._Empresa);
                            btNavegarDeposito13.PerformClick();
                            return;
                    }

                    // Sales destination types other than the three above fall through to here and
                    // open nothing.
                    break;
                case brinoria.@global.eTipoDocumentoGeneral.Compras:
                    switch (_TipoDocDestino)
                    {
                        case brinoria.docsven.eTipoDocumento.AlbaranCompra:
                            // Purchase delivery keys start with an account of _lnLenCuenta
                            // characters, then one skipped character, then the ten-character
                            // number. The series is passed empty. With _lnLenCuenta = 9, the
                            // account is characters 0-8 and the number is 10-19.
                            brinoria.botones.Clases.btNavegarAlbaran btNavegarAlbaran13 = new brinoria.botones.Clases.btNavegarAlbaran(tcNumDocDestino.Substring(_lnLenCuenta + 1, 10), "", ((dynamic)_oDocumento)._Empresa, tcNumDocDestino.Substring(0, _lnLenCuenta));
                            btNavegarAlbaran13.PerformClick();
                            return;
                        case brinoria.docsven.eTipoDocumento.PedidoCompra:
                            // Purchase order and deposit keys begin directly with the
                            // ten-character number and carry no series. The button's
                            // _TipoDocumentoGeneral is set to Compras before it is clicked.
                            brinoria.botones.Clases.btNavegarPedido btNavegarPedido13 = new brinoria.botones.Clases.btNavegarPedido(tcNumDocDestino.Substring(0, 10), ((dynamic)_oDocumento)._Empresa)

                            {
                                _TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Compras
                            };
                            btNavegarPedido13.PerformClick();
                            return;
                        case brinoria.docsven.eTipoDocumento.DepositoCompra:
                            brinoria.botones.Clases.btNavegarDeposito btNavegarDeposito13 = new brinoria.botones.Clases.btNavegarDeposito(tcNumDocDestino.Substring(0, 10), ((dynamic)_oDocumento)._Empresa)

                            {
                                _TipoDocumentoGeneral = brinoria.@global.eTipoDocumentoGeneral.Compras
                            };
                            btNavegarDeposito13.PerformClick();
                            return;
                    }
                    // Purchase destination types not matched above open nothing.
                    break;
            }
        }
    }
}
