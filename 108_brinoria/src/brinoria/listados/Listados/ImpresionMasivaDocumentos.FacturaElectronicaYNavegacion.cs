/*
 * Supports a bulk document printing listing by deciding whether an electronic invoice should be
 * emailed, loading documents whose load signature depends on their type, and opening related
 * screens from a clicked grid row. _Navigate reads key columns from the row and passes them,
 * prefixed with the current company code, to _Navegar. For "documento" it picks the target screen
 * and the two key values from the listing's _TipoDocumento. It does nothing when the row is null
 * or the navigation key is not recognised.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.listados.Clases;
using brinoria.docsven;
using brinoria.docsven.Clases;
using brinoria.docsven.Forms;

namespace brinoria.listados.Listados
{
    public abstract partial class ImpresionMasivaDocumentos : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Determinar si un documento es una factura electrónica y si se tiene que enviar
        /// </summary>
        /// <param name="toDocument">Documento</param>
        private bool EnviarFacturaElectronica(object toDocument)
        {
            // Only obveVanFRA instances can return true; any other object, including null, fails
            // the is check before the cast is reached, so the cast never yields null here.
            return toDocument is obveVanFRA && (toDocument as obveVanFRA)._DatosFraElectronicaDoc._EnviarFraElectrEmail;
        }

        private bool _DocumentLoad(ref dynamic document, string lcNumero, string lcLetra, string lcEmpresa)
        {
            // Invoices load by company and number only, while other documents also need the
            // letter. Because document is dynamic, the matching _Load overload is bound at
            // runtime, so an object without a suitable _Load throws at that point rather than at
            // compile time.
            return document is obveVanFRA
                    ? document._Load(lcEmpresa, lcNumero)
                    : document._Load(lcEmpresa, lcNumero, lcLetra);
        }

        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            // A null row means there is nothing to navigate to, so every key is silently ignored.
            if (trRow != null)
            {
                switch (tcKeyNavigate)
                {
                    case "cliente":
                        // Each entity screen receives a single key value read from the row column
                        // of the same name, so the row must contain that column.
                        _Navegar(Pantalla.Clientes, new List<String>{Convert.ToString(trRow["CLIENTE"])});
                        break;
                    case "proveedor":
                        _Navegar(Pantalla.Proveedores,new List<string> { Convert.ToString(trRow["PROVEEDOR"]) });
                        break;
                    case "efactura":
                        // The invoice is loaded for the current company from the FACTURA column,
                        // then wrapped in the data object the electronic invoice form expects.
                        obveVanFRA loDoc = new obveVanFRA();
                        loDoc._Load(EW_GLOBAL._Empresa._Codigo, Convert.ToString(trRow["FACTURA"]));

                        DatosFraElectronicaDoc ldatosFraElect = new DatosFraElectronicaDoc();
                        ldatosFraElect._Documento = loDoc;

                        using (var lFormulario = new frmDatosFraElectronicaDoc(ldatosFraElect))
                        {
                            // Automatic sending is switched off so the dialog only shows the
                            // invoice data; the using block disposes the form once the modal
                            // dialog closes.
                            lFormulario._EnvioAutomaticoActivo = false;
                            lFormulario._ShowDialog();
                        }
                        break;
                    case "documento":
                        Pantalla lcPantalla; String lcDocumento; String lcRegimen;
                        // Sales documents use the LETRA column as the second key and purchase
                        // documents use PROVEEDOR; any type not listed falls to the default branch
                        // and opens the sales delivery note screen.
                        switch (_TipoDocumento)
                        {
                            //Ventas
                            case eTipoDocumento.PedidoVenta:
                                lcPantalla = Pantalla.Pediven;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["LETRA"]);
                                break;
                            case eTipoDocumento.PresupuestoVenta:
                                lcPantalla = Pantalla.Presupuestos;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["LETRA"]);
                                break;
                            case eTipoDocumento.DepositoVenta:
                                lcPantalla = Pantalla.Depositos;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["LETRA"]);
                                break;
                            case eTipoDocumento.FacturaVenta:
                                lcPantalla = Pantalla.Factuven;
                                lcDocumento = Convert.ToString(trRow["FACTURA"]);
                                lcRegimen = "";
                                // With both flags set, the first two characters of FACTURA are
                                // taken as the series and the rest is trimmed and right-aligned to
                                // 8, so "A1     123" gives series "A1" and number "     123".
                                // Otherwise the series stays empty and the whole value is
                                // right-aligned to 10, so "123" becomes seven spaces followed by
                                // "123".
                                if (_lFactSer && _lSerFact)
                                {
                                    lcRegimen = lcDocumento.Substring(0, 2);
                                    lcDocumento = lcDocumento.Substring(2).Trim().PadLeft(8);
                                }
                                else
                                    lcDocumento = lcDocumento.Trim().PadLeft(10);
                                break;
                            case  eTipoDocumento.AlbaranCompra:
                                lcPantalla = Pantalla.AlbaCom;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["PROVEEDOR"]);
                                break;
                            case eTipoDocumento.FacturaCompra:
                                lcPantalla = Pantalla.FactuCom;
                                lcDocumento = Convert.ToString(trRow["FACTURA"]);
                                lcRegimen = Convert.ToString(trRow["PROVEEDOR"]);
                                break;
                            case  eTipoDocumento.PedidoCompra:
                                lcPantalla = Pantalla.Pedicom;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["PROVEEDOR"]);
                                break;
                            case eTipoDocumento.PropuestaCompra:
                                lcPantalla = Pantalla.Propuestas;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["PROVEEDOR"]);
                                break;
                            case eTipoDocumento.DepositoCompra:
                                lcPantalla = Pantalla.DepoCom;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["PROVEEDOR"]);
                                break;
                            default:
                                lcPantalla = Pantalla.AlbaVen;
                                lcDocumento = Convert.ToString(trRow["NUMERO"]);
                                lcRegimen = Convert.ToString(trRow["LETRA"]);
                                break;
                        }
                        // The parameters are always passed as company, document number, then the
                        // second key.
                        var lvParametros = new List<string>();
                        lvParametros.Add(EW_GLOBAL._Empresa._Codigo);
                        lvParametros.Add(lcDocumento);
                        lvParametros.Add(lcRegimen);
                        _Navegar(lcPantalla, lvParametros);

                        break;
                    default:
                        // Unrecognised navigation keys leave the listing unchanged.
                        return;
                }
            }
        }
    }
}
