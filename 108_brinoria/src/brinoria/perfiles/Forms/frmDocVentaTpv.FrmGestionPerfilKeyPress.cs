/*
 * Overrides key handling for the point-of-sale sales form so that Escape closes out an open,
 * editable, numbered document. A non-empty ticket with no invoice is sent to the cash-collection
 * button for charging, while an empty one is replaced by a new sales document. Any case that does
 * not return early falls through to the base handler.
 */
using System;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using System.Management;
using brinoria.interficies;
using log4net;
using brinoria.tpv;
using System.Runtime.Serialization.Json;
using CallaBex.S50.CloudId;
using static brinoria.perfiles.Forms.frmGestionPerfil;
using brinoria.docsven;
using CallaBex.S50.WebView;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
    {

        protected override void _FrmGestionPerfil_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Character 27 is Escape; the override acts only outside management mode.
            if (_lGestion == false && e.KeyChar == 27)
            {
                if (_Documento != null && String.IsNullOrWhiteSpace(_Documento._Numero) == false && _Documento._Solo_Lectura == false)
                {
                    // With an S50 profile on the "albaven" screen, ticket checks are skipped and
                    // the else branch starts a new document.
                    if (_lPerfilS50 == false || _Pantalla != "albaven")
                    {
                        if (_Documento._TipoDocumento == eTipoDocumento.Ticket && String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
                        {
                            if (!_Documento._Documento_Vacio())
                            {
                                // Searches nested child controls; if no such button exists,
                                // execution falls through to the base handler.
                                Control[] loControles = this.Controls.Find("btCobrosCaja", true);
                                if (loControles.Length != 0)
                                {
                                    ((brinoria.tpv.btCobrosCaja)(loControles[0]))._CobrarTiquet(false);
                                    return;
                                }
                            }
                            else
                            {
                                _NuevoDocumentoVentas();
                                return;
                            }
                        }
                    }
                    else
                    {
                        _NuevoDocumentoVentas();
                        return;
                    }
                }
            }

            // Reached for other keys, non-ticket or invoiced documents, and unhandled cases above.
            base._FrmGestionPerfil_KeyPress(sender, e);
        }


    }
}
