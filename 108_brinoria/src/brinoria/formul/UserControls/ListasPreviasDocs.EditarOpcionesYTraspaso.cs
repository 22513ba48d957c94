/*
 * Handles the edit, options and transfer actions of the document list control. Editar stops with a
 * warning on an empty grid, sends grouped collection and payment forecast lists to their own
 * editors, and for sales lists first runs a shared check for the selected customer and document
 * type; if that check allows it, only the tab is refreshed. Trapaso loads the selected document
 * into a given document object, hands it to a button, clicks it, then unloads the data and
 * refreshes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Xml.Serialization;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
    {
        public void Editar()
        {
            // With no rows there is nothing selected to act on, so the user is warned and nothing
            // runs.
            if (_Browser._Grid.Rows.Count <= 0)
            {
                FUNCTIONS._MessageBox("No existen registros para este tipo de documento, la acción no se ejecutará.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                                MessageBoxDefaultButton.Button1, null);

                return;
            }

            // Grouped forecast lists return here, so they never reach the generic edit at the end.
            if (this is ListasPreviasDocsAgrupacionPrevisionesCobro)
            {
                EditarAgrupacionPrevisionesCobro();
                return;
            }

            if (this is ListasPreviasDocsAgrupacionPrevisionesPago)
            {
                EditarAgrupacionPrevisionesPago();
                return;
            }

            if ((this is ListasPreviasDocsPresupuestoVenta) ||
                (this is ListasPreviasDocsPedidoVenta) ||
                (this is ListasPreviasDocsDepositoVenta) ||
                (this is ListasPreviasDocsAlbaranVenta) ||
                (this is ListasPreviasDocsTicket) ||
                (this is ListasPreviasDocsFacturaVenta))
            {
                string codigoCliente = "";
                // Fills codigoCliente from the current selection and passes an empty separator.
                RecuperarCodigo(ref codigoCliente, "");

                string tipoDocumento = string.Empty;
                if (this is ListasPreviasDocsPresupuestoVenta)
                    tipoDocumento = "PRESUVEN";
                else if (this is ListasPreviasDocsDepositoVenta)
                    tipoDocumento = "DEPOVEN";
                else if (this is ListasPreviasDocsPedidoVenta)
                    tipoDocumento = "PEDIVEN";
                else if (this is ListasPreviasDocsAlbaranVenta)
                    tipoDocumento = "ALBAVEN";
                else if (this is ListasPreviasDocsTicket)
                    tipoDocumento = "TICKET";
                else if (this is ListasPreviasDocsFacturaVenta)
                    tipoDocumento = "FACTUVEN";

                Boolean retPermitirCargaDoc;
                FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(tipoDocumento, codigoCliente, out retPermitirCargaDoc);
                // When the check sets the flag, the tab is refreshed instead of opening the
                // editor; otherwise control falls through to the generic edit.
                if (retPermitirCargaDoc)
                {
                    brinoria.formul.Forms.ListasPreviasTab._This.RefreshTab(_Browser);
                    return;
                }
            }

            EjecutarAccion(AccionesBrowserTab.Editar, true);
        }

        public void Opciones()
        {
            ShowOpciones();
        }

        #region WEB SERVICES
        protected virtual internal void Trapaso(dynamic toDoc, dynamic toBoton)
        {
            {
                string Codigo = "";
                // The code is recovered with a "|" separator.
                if (toDoc != null && toBoton != null && RecuperarCodigo(ref Codigo, "|"))
                {
                    string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    // For "A|123", this calls _Load(empresa, "123", "A"). A code that starts with
                    // "|" gives index 0 and is passed whole.
                    if (Codigo.IndexOf("|") > 0)
                        toDoc._Load(empresa, Codigo.Substring(Codigo.IndexOf("|") + 1), Codigo.Substring(0, Codigo.IndexOf("|")));
                    else
                        toDoc._Load(empresa, Codigo);

                    // The document is set before the button is enabled and clicked, so the click
                    // sees it. Its data is unloaded and the list refreshed afterwards.
                    toBoton._Documento = toDoc;
                    toBoton.Enabled = true;
                    toBoton.PerformClick();
                    toBoton._Documento._DescargarDatos();
                    Refresco();
                }
            }
        }

        #endregion
    }
}
