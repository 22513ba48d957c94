/*
 * Loads the document whose key RecuperarCodigo returns for this tab, checks that it is a ticket
 * with no invoice number yet, and hands it to the given collection button to charge it. Any error
 * the charge leaves on the document is shown, and the tab is then refreshed.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

// ----- Para poder conectar con el ERP -----
using CallaBex.ERP.SEPA;
using CallaBex.SII.Interfaces;
using CallaBex.FaceB2B.Interfaces;
using CallaBex.Onboarding.Interfaces;
using brinoria.tpv;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using CallaBex.ERP.SignXAdES;
using System.Data.Entity.Core.EntityClient;

/// <summary>
/// Definición de la pestaña del desplegable doc en un escritorio general de documentos
/// </summary>

namespace brinoria.formul.Forms
{
    public partial class BrowserTabDocs : BrowserTab, interficies.IListasPreviasDocumento, interficies.IListasPreviasPage
    {
        protected internal virtual void CobrarTicket(dynamic toDoc, btCobrosCaja toBoton)
        {
            string __Empresa = "";

            // Nothing happens and nothing is shown if either argument is null or no key is
            // recovered.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref __Empresa, "|"))
            {
                // For a key such as "A|B", the document loads with "B" then "A". A "|" at position
                // zero fails this test, so the whole string loads as one key.
                if (__Empresa.IndexOf("|") > 0)
                {
                    toDoc._Load(_EmpresaActual, __Empresa.Substring(__Empresa.IndexOf("|") + 1), __Empresa.Substring(0, __Empresa.IndexOf("|")));
                }
                else
                {
                    toDoc._Load(_EmpresaActual, __Empresa);
                }

                if ((toDoc._TipoDocumento == docsven.eTipoDocumento.Ticket))
                {
                    // A blank invoice field is the only test that the ticket is still unpaid.
                    if (string.IsNullOrWhiteSpace(toDoc._Cabecera._Factura))
                    {
                        toBoton._Documento = toDoc;
                        toBoton._CobrarTiquet(true);
                        if (!string.IsNullOrWhiteSpace(toBoton._Documento._Mensaje_Error))
                        {
                            _MessageBox(toBoton._Documento._Mensaje_Error, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                        // The refresh runs even after an error message.
                        Refresco();
                    }
                    else
                    {
                        _MessageBox("El documento ya está cobrado.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    _MessageBox("El documento seleccionado no es un ticket.", this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
        }
    }
}
