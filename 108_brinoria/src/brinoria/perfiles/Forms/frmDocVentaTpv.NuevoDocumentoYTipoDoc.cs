/*
 * Handles two actions on the TPV sales form: starting a new sales document by running the
 * new-document button's own click action, and handing the loaded document to a ticket or
 * delivery-note conversion when the type selector is clicked. Both methods look up child controls
 * by name with Controls.Find, searching nested containers, and do nothing if the control is
 * absent.
 */
#define Clases

using System;
using System.Windows.Forms;
using brinoria.tpv;
using Microsoft.VisualBasic;
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.docsven.Forms;

using brinoria.interficies;

namespace brinoria.perfiles.Forms
{
    //---------------------------------------------------------------------------------
    public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
    {
        private void _NuevoDocumentoVentas()
        {
            if (Controls.Find("btDocNuevoVentas", true).Length > 0)
            {
                var _btNuevoVen = (brinoria.botones.btDocNuevoVentas)Controls.Find("btDocNuevoVentas", true)[0];
                // The Tag marker is set only for this programmatic click and cleared to an empty
                // string afterwards, so ordinary clicks on the button are unaffected.
                _btNuevoVen.Tag = "NoHacerIntroAutomatico";
                _btNuevoVen._Ejecutar_Accion_BtNuevo_Click(false);

                // On the S50 profile's albaven screen, a new document whose type is not
                // AlbaranVenta gets header type 2 forced, the same code as option "2" below.
                if (_lPerfilS50 && _Pantalla == "albaven" && _Documento._TipoDocumento != eTipoDocumento.AlbaranVenta)
                {
                    _Documento._Cabecera._Tipo_Doc = 2;
                }
                _btNuevoVen.Tag = "";
            }
        }
        //---------------------------------------------------------------------------------
        protected override void _TxtSelTipoDoc_Click()
        {
            int iTipoDocSelec = 0;
            Control[] tmp = null;
            tmp = Controls.Find("gridArtDocVenta", true);
            var gridLineasVenta = tmp.Length > 0 ? (gridArtDocVenta)tmp[0] : null;
            if (gridLineasVenta != null)
            {
                // Without both a document number and a client, the click is ignored.
                if (!String.IsNullOrWhiteSpace(gridLineasVenta._Documento._Numero) && !String.IsNullOrWhiteSpace(gridLineasVenta._Documento._Cabecera._Cliente))
                {
                    tmp = Controls.Find("txtSelTipoDoc", true);
                    if (tmp.Length > 0)
                    {
                        String strOpcion = ((txtSelTipoDoc)tmp[0])._Codigo.Trim();
                        // The current type is read from the grid's document, while the conversions
                        // below run on the form's _Documento.
                        iTipoDocSelec = gridLineasVenta._Documento._Cabecera._Tipo_Doc;
                        // Any code other than "1", "2" or "3" does nothing.
                        switch (strOpcion)
                        {
                            case "1":
                                #region Facturar(enviar a tiquet = "1")
                                // Options "1" and "3" call the same conversion; each skips it only
                                // when the type already equals that code, so type 3 with option
                                // "1" still converts.
                                if (iTipoDocSelec != 1)//pasar albarán a factura
                                    _Documento._Albaran_to_Tiquet();
                                #endregion
                                break;
                            case "2":
                                #region modificar documento (imprimir documento = "2")
                                // Passes the current type along, with both flags false.
                                if (iTipoDocSelec != 2)
                                    _Documento._Tiquet_to_albaran(iTipoDocSelec, false, false);
                                #endregion
                                break;
                            case "3":
                                #region Tiquet (Simplificada = "3")
                                if (iTipoDocSelec != 3)
                                    _Documento._Albaran_to_Tiquet();
                                #endregion
                                break;

                        }
                    }
                }
            }
        }
    }
}
