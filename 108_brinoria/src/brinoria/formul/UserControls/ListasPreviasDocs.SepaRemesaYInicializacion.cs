/*
 * Runs a SEPA remittance button's action on the current document, and tears down this list
 * control's menus and event hookups. accionSepaRemesa builds the document code, then either warns
 * and abandons the document or passes it to the button, clicks it, abandons it and refreshes.
 * Dispose drops references, unhooks the browser and grid handlers and disposes every menu item
 * before the base class runs.
 */
using System;

using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using Sage.ConnectedServicesHub.Control.Common;
using CallaBex.Onboarding.Interfaces;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : UserControls.ListasPreviasUI, interficies.IListasPreviasDocumento, interficies.IListasPreviasPage
    {
        #region "Privades"

        protected void accionSepaRemesa(dynamic toDoc, brinoria.contabilidad.UserControls.btRemesaGenerarSepa toBoton)
        {
            string sCodigo = "";
            string sEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // Nothing happens unless both arguments are set and RecuperarCodigo returns true after
            // filling sCodigo.
            if (toDoc != null && toBoton != null && RecuperarCodigo(ref sCodigo, "|"))
            {
                // A code without "|" gets the company prefix and is right-aligned to ten
                // characters, so "42" under company "01" becomes "01|" plus eight spaces and "42".
                // A code already holding "|" is used as it is.
                if (!sCodigo.Contains("|"))
                    toDoc._Codigo = sEmpresa + "|" + sCodigo.Trim().PadLeft(10, ' ');
                else
                    toDoc._Codigo = sCodigo;

                // Viewing needs a stored SEPA path; without one the user is warned and the
                // document is released without clicking.
                if ((toBoton._eAccion == brinoria.contabilidad.AccionGenerarVisualizarSepaRemesa.Visualizar && string.IsNullOrWhiteSpace(toDoc._RutaSEPA)))
                {
                    FUNCTIONS._MessageBox(("El fichero SEPA no ha sido generado todavía." + System.Environment.NewLine + System.Environment.NewLine + "Para visualizarlo se debe generar préviamente el fichero."), "Visualización de fichero SEPA", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    toDoc._Abandonar_Documento();
                }
                else
                {
                    // The button gets the document and is enabled before PerformClick, since a
                    // disabled button ignores it.
                    toBoton._Documento = toDoc;
                    toBoton.Enabled = true;
                    toBoton.PerformClick();
                    toDoc._Abandonar_Documento();
                    Refresco();
                }
            }
        }

        #endregion

        #region "Liberar"

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _oFrmFormbase = null;
                btBrowDocuments = null;
                if (ElementosMenuOpciones != null)
                {
                    ElementosMenuOpciones.Clear();
                    ElementosMenuOpciones = null;
                }
                if (components != null)
                    components.Dispose();
            }

            // These handlers are detached whether or not disposing is true.
            this.browserUserControl1._Aceptar -= new BrowserUserControl.AceptarEventHandler(this.BrowserUserControl1__Aceptar);
            this.browserUserControl1._Grid.MouseClick -= new MouseEventHandler(this.ewdataGridViewDades_MouseClick);
            this.browserUserControl1._Grid.CellDoubleClick -= new DataGridViewCellEventHandler(this.ewdataGridViewDades_CellDoubleClick);

            if (_MenuListaPrevia != null)
            {
                int j = _MenuListaPrevia.Items.Count;
                ToolStripItem oItem;
                // Items are walked from the end so that disposing one, which removes it from its
                // owner's collection, does not shift the indices still to visit.
                for (int i = j; i > 0; i--)
                {
                    oItem = _MenuListaPrevia.Items[i - 1];
                    FUNCTIONS._DisposeEvents(oItem);
                    oItem.Dispose();
                }
                _MenuListaPrevia.Dispose();
            }
            foreach (KeyValuePair<string, ewcontextmenustrip> kvp in _MenusStrip)
            {
                int j = kvp.Value.Items.Count;
                ToolStripItem oItem;
                for (int i = j; i > 0; i--)
                {
                    oItem = kvp.Value.Items[i-1];
                    FUNCTIONS._DisposeEvents(oItem);
                    oItem.Dispose();
                }
                kvp.Value.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
        #region "Dades"

        /// <summary>
        /// The components container created here is the one Dispose frees.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }

}
