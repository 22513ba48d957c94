/*
 * Handles two list actions: charging the selected ticket through a cash button, and opening a
 * dialog to edit a grouping of collection forecasts. Both read the selected code with
 * RecuperarCodigo and then load or hand it to a document object.
 */
using System;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.functions;
using brinoria.tpv;

namespace brinoria.formul.UserControls
{
	public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
	{

		#region Eventos del Boton



        protected internal virtual void CobrarTicket(dynamic toDoc, btCobrosCaja toBoton)
        {
            string DocCode = "";
            // The code is fetched with "|" as separator; if "|" sits after position 0, e.g. "A|B",
            // _Load gets "B" then "A", otherwise the whole code.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref DocCode, "|"))
            {
                // Adjuntamos salto de documento para que sea más rápida la carga en el TPV
                if (DocCode.IndexOf("|") > 0)
                    toDoc._Load(_EmpresaActual, DocCode.Substring(DocCode.IndexOf("|") + 1), DocCode.Substring(0, DocCode.IndexOf("|")));
                else
                    toDoc._Load(_EmpresaActual, DocCode);

                if (toDoc._TipoDocumento == brinoria.docsven.eTipoDocumento.Ticket)
                {
                    // An empty invoice field on the header is taken to mean the ticket is still
                    // unpaid.
                    if (string.IsNullOrWhiteSpace(toDoc._Cabecera._Factura))
                    {
                        // The button charges whatever is in its _Documento, and the error is read
                        // back from there, so this must be set first.
                        toBoton._Documento = toDoc;
                        toBoton._CobrarTiquet(true);
                        if (!string.IsNullOrWhiteSpace(toBoton._Documento._Mensaje_Error))
                            FUNCTIONS._MessageBox(toBoton._Documento._Mensaje_Error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        // The list is refreshed after any charge attempt, even one that reported
                        // an error.
                        Refresco();
                    }
                    else
                        FUNCTIONS._MessageBox("El documento ya está cobrado.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                    FUNCTIONS._MessageBox("El documento seleccionado no es un ticket.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        protected void EditarAgrupacionPrevisionesCobro()
        {
            string Code = "";
            // The result is ignored, so Code may still be empty when assigned to _Numero.
            RecuperarCodigo(ref Code, "");
            brinoria.contabilidad.AgrupacionPrevisionesCobro toDoc = new brinoria.contabilidad.AgrupacionPrevisionesCobro();
            brinoria.contabilidad.Form.frmAgrupacionPrevisionesCobro toForm = new brinoria.contabilidad.Form.frmAgrupacionPrevisionesCobro(toDoc);
            toDoc._FormMante = toForm;
            toDoc._Numero = Code;
            toForm.ActivarBotonEditarCerrarAlInicio();
            toForm._ShowDialog();
        }

		#endregion
	}
}
