/*
 * Runs the action chosen on a document list: it opens a new or selected document form, deletes the
 * selected document, refreshes the list, prints one document, or opens a bulk-print listing. The
 * base action runs first. For any action but Nuevo, the selected code is then read through
 * RecuperarCodigo, and for purchase delivery notes it gets the company code as a prefix. It is
 * stored in _CodigoDocumento, and each document type splits it into series and number in its own
 * way before loading and printing. A document form left open gets its FormClosing hooked to
 * loDoc_OnFormClose, and FormAccion is reset to Editar at the end.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.formul.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.Widgets;
using brinoria.perfiles.Forms;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.docscompra;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.UserControls
{
    public partial class ListasPreviasDocs : ListasPreviasUI, IListasPreviasDocumento, IListasPreviasPage
    {
        /// <summary>
        /// The branches below read the FormAccion property, not toAccion; toAccion and tlClose are
        /// only handed to the base implementation, which runs before anything here.
        /// </summary>
        public override void EjecutarAccion(AccionesBrowserTab toAccion = AccionesBrowserTab.Ver, bool tlClose = false)
        {
            base.EjecutarAccion(toAccion, tlClose);
            // Lets pending window messages be processed after the base action before any document
            // form is opened.
            System.Windows.Forms.Application.DoEvents();

            string lsCodigo = "";
            IFormBase loDoc = null;
            WidgetsNavigateClass loWidg = new WidgetsNavigateClass();

            // Creating a document needs no selected row, so this branch skips RecuperarCodigo
            // entirely.
            if (FormAccion == AccionesBrowserTab.Nuevo)
            {
                // Only the frmAsientos type gets a constructor argument, the string "-1"; every
                // other type is opened with a null argument list.
                if (Tipo == typeof(brinoria.contabilidad.frmAsientos))
                {
                    loWidg._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { "-1" }, Pantalla);
                }
                else
                {
                    loWidg._OpenPantallaDocument(Clase, Tipo, ref loDoc, null, Pantalla);
                }
            }
            else
            {
                // RecuperarCodigo fills lsCodigo from the current selection; a false result means
                // no row is selected and leads to the warning further down.
                if (RecuperarCodigo(ref lsCodigo, ""))
                {

                    if (_TipoDocumento == eTipoDocumento.AlbaranCompra)
                    {
                        // The company code is put in front of the selected code. For example,
                        // company "01" and code "000123B" give "01000123B". This is why the
                        // AlbaranCompra print case later skips the first two characters.
                        lsCodigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + lsCodigo;
                    }

                    // Kept in the shared field so the per-action code below, and other members of
                    // the class, work on the same code.
                    _CodigoDocumento = lsCodigo;

                    object toDoc = null;
                    string lsSerieDoc = "";
                    string lsPrefijoDoc = "";
                    string lsCodigoRemoto = "";
                    // Digit length of the document number, used only to split purchase delivery
                    // note and purchase invoice codes into number and series.
                    int liLenAlbaran = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);

                    switch (FormAccion)
                    {

                        case AccionesBrowserTab.Ver:
                        case AccionesBrowserTab.Editar:
                            {
                                // Viewing and editing open the form the same way, passing the code
                                // as the single argument; the form stays open and is hooked on
                                // exit below.
                                loWidg._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { _CodigoDocumento }, Pantalla);
                            }
                            break;

                        case AccionesBrowserTab.Borrar:
                            {
                                // Deleting also goes through an opened form, because the delete
                                // logic lives on the form's document object or its delete button.
                                loWidg._OpenPantallaDocument(Clase, Tipo, ref loDoc, new object[] { _CodigoDocumento }, Pantalla);
                                bool lbBorrar = true;
                                // For profile-managed forms of a known type, both the document
                                // validation and the pre-delete checks are always called. Either
                                // one failing blocks the delete, and _Delete runs only when both
                                // pass.
                                if (_TipoDocumento != eTipoDocumento.Indeterminado && loDoc is frmGestionPerfil)
                                {
                                    if (!((frmGestionPerfil)loDoc)._Documento._Botones._Validar_Documento(MessageBoxString.NoHayDocumento))
                                    {
                                        lbBorrar = false;
                                    }
                                    //ejecutamos el método cuando se borra un documento
                                    if (!((frmGestionPerfil)loDoc)._Documento._Comprobaciones_Antes_Delete_Documento())
                                    {
                                        lbBorrar = false;
                                    }

                                    if (lbBorrar)
                                    {
                                        lbBorrar = ((frmGestionPerfil)loDoc)._Documento._Delete();

                                        if (!lbBorrar)
                                        {
                                            // If the document reports no error text on a failed
                                            // delete, a generic message is shown instead, so the
                                            // user always sees an error dialog.
                                            string errorMSg = string.IsNullOrWhiteSpace(((frmGestionPerfil)loDoc)._Documento._Mensaje_Error) ? 
                                                "Error no determinado en el documento." : ((frmGestionPerfil)loDoc)._Documento._Mensaje_Error;
                                                
                                            ((frmGestionPerfil)loDoc)._Documento._MessageBox(errorMSg, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                        }
                                    }
                                }
                                else if (loDoc is FormBaseDocumento)
                                {
                                    // En clases de grupo borrado no deben preguntar
                                    ((FormBaseDocumento)loDoc).btBorrar.Enabled = true;
                                    ((FormBaseDocumento)loDoc).btBorrar.PerformClick();
                                }
                                    
                                    
                                
                                ((FormBase)loDoc).Close();

                                // TAREA 24056: Pedido web en albaran (puede tener webId de docuementos asociados)
                                loDoc_OnFormClose(null, null);

                                // The form was closed and loDoc_OnFormClose was called by hand
                                // before this point; clearing loDoc keeps the FormClosing hook at
                                // the end of the method off a form that is already closed.
                                loDoc = null;
                            }
                            break;

                        case AccionesBrowserTab.Refrescar:
                            {
                                // Reloads the list without opening any form.
                                Refresco();
                            }
                            break;

                        case AccionesBrowserTab.Imprimir:
                            
                              // Each printable type creates its document object, loads it with the
                              // current company code and calls _Show_Print(2). Types that are not
                              // handled fall through to the refresh only.
                              switch (_TipoDocumento)
                              {                                    

                                case eTipoDocumento.AlbaranVenta:                                
                                case eTipoDocumento.Ticket:
                                    {
                                            obveVanTPV ld = new obveVanTPV();
                                            // Sales codes carry the series in the first two
                                            // characters and the number after them. For example,
                                            // "A1000045" gives series "A1" and number "000045";
                                            // _Load takes the number before the series. A code
                                            // shorter than two characters makes Substring throw.
                                            lsSerieDoc = _CodigoDocumento.Substring(0, 2);
                                            lsPrefijoDoc = _CodigoDocumento.Substring(2);
                                                          
                                            ld._Load(EW_GLOBAL._Empresa._Codigo, lsPrefijoDoc, lsSerieDoc);
                                            ld._Show_Print(2);                                                            
                                    }        
                                    break;
                                // Sales orders split the code the same way as delivery notes: two
                                // series characters first, then the number.
                                case eTipoDocumento.PedidoVenta:
                                    {
                                        toDoc = new obveVanPED();
                                        lsSerieDoc = _CodigoDocumento.Substring(0, 2);
                                        lsPrefijoDoc = _CodigoDocumento.Substring(2);
                                        ((obveVanPED)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsPrefijoDoc, lsSerieDoc);
                                        ((obveVanPED)toDoc)._Show_Print(2);
                                    }
                                    break;
                                // Quotes use the same two-character series split.
                                case eTipoDocumento.PresupuestoVenta:
                                    {   
                                        toDoc = new obveVanPRESUP();
                                        lsSerieDoc = _CodigoDocumento.Substring(0, 2);
                                        lsPrefijoDoc = _CodigoDocumento.Substring(2);
                                        ((obveVanPRESUP)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsPrefijoDoc, lsSerieDoc);
                                        ((obveVanPRESUP)toDoc)._Show_Print(2);
                                    }
                                    break;
                                // Sales deposits use the same two-character series split.
                                case eTipoDocumento.DepositoVenta:
                                    {
                                        toDoc = new obveVanDEPOSITO();
                                        lsSerieDoc = _CodigoDocumento.Substring(0, 2);
                                        lsPrefijoDoc = _CodigoDocumento.Substring(2);
                                        ((obveVanDEPOSITO)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsPrefijoDoc, lsSerieDoc);
                                        ((obveVanDEPOSITO)toDoc)._Show_Print(2);
                                    }
                                    break;
                                    
                                case eTipoDocumento.FacturaVenta:
                                    {
                                        // Invoices are loaded with the whole code, with no split
                                        // into series and number.
                                        toDoc = new obveVanFRA();
                                        ((obveVanFRA)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, _CodigoDocumento);
                                        ((obveVanFRA)toDoc)._Show_Print(2);
                                    }
                                    break;

                                case eTipoDocumento.AlbaranCompra:
                                    {
                                        toDoc = new ewDocCompraALBARAN();

                                        // Skips the two-character company prefix added earlier,
                                        // takes liLenAlbaran characters as the number and the rest
                                        // as the series. With liLenAlbaran = 6, "01000123B" gives
                                        // number "000123" and series "B". Here _Load takes the
                                        // series before the number, the reverse of the sales
                                        // calls. The code must be at least 2 + liLenAlbaran
                                        // characters long, or Substring throws.
                                        lsPrefijoDoc = _CodigoDocumento.Substring(2, liLenAlbaran);
                                        lsSerieDoc = _CodigoDocumento.Substring(2 + liLenAlbaran);
                                        ((ewDocCompraALBARAN)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsSerieDoc, lsPrefijoDoc);
                                        ((ewDocCompraALBARAN)toDoc)._Show_Print(2);
                                    }
                                    break;
                                case eTipoDocumento.FacturaCompra:
                                    {
                                        toDoc = new ewDocCompraFACTURA();
                                        
                                        // Purchase invoice codes have no company prefix, so the
                                        // number starts at position 0. With liLenAlbaran = 6,
                                        // "000123B" gives number "000123" and series "B".
                                        lsPrefijoDoc = _CodigoDocumento.Substring(0, liLenAlbaran);
                                        lsSerieDoc = _CodigoDocumento.Substring(0 + liLenAlbaran);
                                        ((ewDocCompraFACTURA)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsSerieDoc, lsPrefijoDoc);
                                        ((ewDocCompraFACTURA)toDoc)._Show_Print(2);
                                    }
                                    break;
                                case eTipoDocumento.PedidoCompra:
                                    {
                                        toDoc = new ewDocCompraPEDIDO();
                                        
                                        // Orders, proposals and deposits on the purchase side are
                                        // loaded with the whole code in the series argument.
                                        lsSerieDoc = _CodigoDocumento;

                                        ((ewDocCompraPEDIDO)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsSerieDoc);
                                        ((ewDocCompraPEDIDO)toDoc)._Show_Print(2);
                                    }
                                    break;
                                case eTipoDocumento.PropuestaCompra:
                                    {   
                                        toDoc = new ewDocCompraPROPUESTA();                                       
                                        lsSerieDoc = _CodigoDocumento;
                                        ((ewDocCompraPROPUESTA)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsSerieDoc);
                                        ((ewDocCompraPROPUESTA)toDoc)._Show_Print(2);
                                    }
                                    break;
                                case eTipoDocumento.DepositoCompra:
                                    {
                                        toDoc = new ewDocCompraDEPOSITO();                                        
                                        lsSerieDoc = _CodigoDocumento;
                                        ((ewDocCompraDEPOSITO)toDoc)._Load(EW_GLOBAL._Empresa._Codigo, lsSerieDoc);
                                        ((ewDocCompraDEPOSITO)toDoc)._Show_Print(2);
                                    }
                                    break;
                                // These types have no print handling here; the list is still
                                // refreshed after the switch.
                                case eTipoDocumento.Indeterminado:
                                    {
                                    }
                                    break;

                                case eTipoDocumento.Asientos:
                                    {
                                    }
                                    break;
                                case eTipoDocumento.AlbaranTraspaso:
                                    {
                                    }
                                    break;                                
                                case eTipoDocumento.AlbaranRegularizacion:
                                    {
                                    }
                                    break;
                                case eTipoDocumento.StockInventario:
                                    {
                                    }
                                    break;
                                case eTipoDocumento.StockInicial:
                                    {
                                    }
                                    break;
                                case eTipoDocumento.AlbaranProduccion:
                                    {
                                    }
                                    break;
                                 case eTipoDocumento.AlbaranTransformacion:
                                    {
                                    }
                                    break;
                             }                            
                            // Refreshes after printing whatever the document type, including the
                            // types that printed nothing.
                            Refresco();
                            break;

                        case AccionesBrowserTab.ImpresionMasiva:
                            // Bulk printing maps each sales type to one listing code and each
                            // purchase type to another; any other type leaves the code empty.
                            lsCodigoRemoto = "";
                            switch (_TipoDocumento)
                            {
                                case eTipoDocumento.AlbaranVenta:
                                case eTipoDocumento.Ticket:
                                case eTipoDocumento.PedidoVenta:
                                case eTipoDocumento.PresupuestoVenta:
                                case eTipoDocumento.DepositoVenta:
                                case eTipoDocumento.FacturaVenta:
                                    lsCodigoRemoto = "IMPMASVENTA";
                                    break;

                                case eTipoDocumento.AlbaranCompra:
                                case eTipoDocumento.FacturaCompra:
                                case eTipoDocumento.PedidoCompra:
                                case eTipoDocumento.PropuestaCompra:
                                case eTipoDocumento.DepositoCompra:
                                    lsCodigoRemoto = "IMPMASCOMPRA";
                                    break;
                            }

                            if (string.IsNullOrEmpty(lsCodigoRemoto))
                            {
                                // This break leaves the outer switch, so an unmapped type opens no
                                // listing and skips the refresh.
                                break;
                            }

                            var loFormListado = new FormListado(lsCodigoRemoto);
                            // The document type is handed to the listing when the dialog is shown.
                            // The cast expects the listing behind both codes to be an
                            // ImpresionMasivaDocumentos, or it throws.
                            loFormListado.Shown += (s, er) => 
                            {
                                ((brinoria.listados.Listados.ImpresionMasivaDocumentos)loFormListado._Listado)._TipoDocumento = _TipoDocumento;
                            };
                            // Modal, so Refresco below runs only after the bulk-print dialog
                            // closes.
                            loFormListado._ShowDialog();
                            Refresco();
                            break;
                    }
                }
                else
                {
                    if (FormAccion != AccionesBrowserTab.Nuevo)
                    {
                        // Reached when RecuperarCodigo finds no selected row; nothing is opened
                        // and the user is asked to pick a record.
                        FUNCTIONS._MessageBox("No se ha seleccionado ningún registro de la lista. Seleccione un registro y vuelva a ejecutar la acción",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }

            if (loWidg != null)
            {
                // After this, a document form that is still open (view, edit or new) gets
                // loDoc_OnFormClose hooked to its FormClosing. In the delete case loDoc is already
                // null, so no hook is added.
                loWidg = null;
            }

            //Tarea: 23796 - Pedidos web
            // Si no pillamos el form previamente al close del form, el do.cs salta después del loDoc_OnFormClose y no se ejecutará el código previo
            if (loDoc != null)
            {
                ((FormBase)loDoc).FormClosing += loDoc_OnFormClose;
            }

            // Every call ends with FormAccion set back to Editar, so a later call that does not
            // set it first will open the selected document for editing.
            FormAccion = AccionesBrowserTab.Editar;

        }
    }
}
