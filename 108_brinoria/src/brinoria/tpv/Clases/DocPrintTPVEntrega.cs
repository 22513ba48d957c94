/*
 * Prints down-payment receipts for cash collections. When _lSage50 is set, or both _lTorbetro and
 * the company's Sage Reports flag are set, _Print asks whether to print to a ticket or a printer.
 * Otherwise it falls back to _PrintVFP. The ticket choice switches to ticket mode and prints
 * through _PrintNET. The printer choice builds a ReciboEspecial from the CobrosCaja and shows its
 * form. _PrintVFP sends one VFP receipt call per detail line that carries a non-zero entrega.
 */
using System;
using brinoria.formul.Forms;
using brinoria.cliente;
using brinoria.cliente.Forms;

namespace brinoria.tpv.Clases
{
    public class DocPrintTPVEntrega : DocPrintTPV
    {
        public DocPrintTPVEntrega(interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible) { }

        /// <summary>
        /// Only the VFP branch can make this return false. The dialog branch returns true whatever
        /// _PrintNET or the receipt form do.
        /// </summary>
        public override bool _Print()
        {
            bool lSePrint = true;

            // && binds tighter than ||, so _lSage50 alone is enough to offer the ticket/printer
            // choice; without it, both _lTorbetro and the company's Sage Reports flag are needed.
            if (_lTorbetro && (dynamic)@global.EW_GLOBAL._Empresa._ImprimirSageReports || _lSage50)
            {
                frmSeleccionarImpresora loFrm = new frmSeleccionarImpresora();
                loFrm._Label = "¿ Desea imprimir por impresora o ticket ?";
                loFrm._Caption = "Entregas a cuenta";
                loFrm.ShowDialog();
                // Any result other than Yes or No, such as closing the dialog, prints nothing and
                // still returns true.
                switch (loFrm.DialogResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            _TipoImpresion = DocPrintTPV.TipoImpresion.Ticket;
                            _PrintNET();
                            break;
                        }
                    case System.Windows.Forms.DialogResult.No:
                        {
                            CobrosCaja loCobros = (CobrosCaja)_Documento;

                            ReciboEspecial loRecibo = new ReciboEspecial();
                            loRecibo._Cliente = loCobros._Documento._Cabecera._Cliente;
                            // With empresa "01", letra "A" and numero " 45 ", an albarán gives
                            // "ENTREGA A CUENTA DEL ALBARÁN 01-A/45: ". Any other _Tipo is
                            // labelled PEDIDO.
                            loRecibo._Concepto = String.Format("ENTREGA A CUENTA DEL {0} {1}: ", 
                                                              (loCobros._Tipo == MovCaja.TipoCobro.EntregasAlbaranes) ? "ALBARÁN" : "PEDIDO", 
                                                               String.Format("{0}{1}/{2}", 
                                                                              loCobros._Empresa, 
                                                                              (String.IsNullOrEmpty(loCobros._Letra)) ? String.Empty : "-" + loCobros._Letra, 
                                                                              loCobros._Numero.Trim()));
                            loRecibo._Importe = loCobros._Entrega;
                            loRecibo._Fecha_Expedicion = loCobros._Fecha;
                            // With letra "A" and numero "45" this gives "A CTA. -A/45". With no
                            // letra it gives "A CTA. /45", and unlike the concept it omits the
                            // company.
                            loRecibo._Recibo = String.Format("A CTA. {0}/{1}", (String.IsNullOrEmpty(loCobros._Letra)) ? String.Empty : "-" + loCobros._Letra, loCobros._Numero.Trim());
                            loRecibo._Divisa = loCobros._Divisa;
                            _TipoImpresion = DocPrintTPV.TipoImpresion.Normal;

                            // The receipt form receives the printer already chosen for this
                            // document.
                            loRecibo._Printer = _Printer;
                            new frmReciboEspecial(loRecibo, false)._ShowDialog();
                            break;
                        }
                }
            }
            else
            {
                lSePrint = _PrintVFP();
            }

            return lSePrint;
        }

        protected override bool _PrintVFP()
        {
            bool lSePrint = true;

            try
            {
                CobrosCaja loCobros = (CobrosCaja)_Documento;

                //Entregas
                foreach (MovCajaLinea item in loCobros._lisDetalleMov)
                {
                    // Lines with no delivered amount are skipped.
                    if (item._Entrega != 0)
                    {

                        // _Tipo is converted to int because the VFP routine reads these values by
                        // position.
                        object[] loParams = new object[]
                            {
                                Convert.ToInt32(loCobros._Tipo),
                                loCobros._Letra,
                                loCobros._Numero,
                                item._Linea,
                                loCobros._Documento._Cabecera._Divisa
                            };
                        netvfp.NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_RECIBO_NET", loParams);
                    }
                }
            }
            catch (Exception ex)
            {
                db.DB.Registrar_Error(ex);
                lSePrint = false;
            }

            return lSePrint;
        }

    }
}
