/*
 * Decides whether a header field of a purchase invoice may be edited, by checking that every entry
 * in _dicAlbaranes shares one value for that field. Only invoices that are not direct and hold two
 * or more entries are checked; the rest are editable. When values differ, the method returns false
 * and can optionally show a warning naming the field.
 */
using brinoria.db;
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase.Clases;
using brinoria.objetos.UserControls;
using Microsoft.Win32.TaskScheduler;
using brinoria.reports;

namespace brinoria.docscompra
{
        public partial class ewDocCompraCabFACTURA : ewDocCompraCabALBARAN
        {

            /// <summary>
            /// tlPresentarMensaje only controls whether the warning dialog appears; the result is
            /// the same either way, so a caller can test silently first.
            /// </summary>
            protected internal bool _PuedoModificarValor(CampsDocCompraCab teCampo, bool tlPresentarMensaje)
            {
                // With zero or one merged entry there is nothing to conflict with, so the field
                // stays editable. The cast assumes _oDocumentoRef is an ewDocCompraFACTURA
                // whenever _FacturaDirecta is false.
                if (_FacturaDirecta == false && ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.Count >= 2)
                {
                    // Starts true, so any field not handled by the switch is editable and its
                    // message text stays empty.
                    bool llUnico = true;
                    string lcModifica = "";
                    string lcMostrar = "";
                    switch (teCampo)
                    {
                        case CampsDocCompraCab.Almacen:
                            // Values are trimmed before grouping, so codes differing only by
                            // padding count as one: entries with "01 " and "01" form a single
                            // group and the field stays editable.
                            var oAlmacenGroup = ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.GroupBy(lin => lin.Value._Cabecera._Almacen.Trim());
                            if (oAlmacenGroup != null && oAlmacenGroup.Count() > 1)
                            {
                                llUnico = false;
                            }
                            lcMostrar = "almacén";
                            lcModifica = "el almacén";
                            break;
                        case CampsDocCompraCab.Cambio:
                            // The exchange rate is grouped by exact value, without trimming.
                            var oCambioGroup = ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.GroupBy(lin => lin.Value._Cabecera._Cambio);
                            if (oCambioGroup != null && oCambioGroup.Count() > 1)
                            {
                                llUnico = false;
                            }
                            lcMostrar = "cambio";
                            lcModifica = "el cambio";
                            break;
                        case CampsDocCompraCab.Operario:
                            var oOperarioGroup = ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.GroupBy(lin => lin.Value._Cabecera._Operario.Trim());
                            if (oOperarioGroup != null && oOperarioGroup.Count() > 1)
                            {
                                llUnico = false;
                            }
                            lcMostrar = "operario";
                            lcModifica = "el operario";
                            break;
                        case CampsDocCompraCab.Obra:
                            var oObraGroup = ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.GroupBy(lin => lin.Value._Cabecera._Obra.Trim());
                            if (oObraGroup != null && oObraGroup.Count() > 1)
                            {
                                llUnico = false;
                            }
                            lcMostrar = "obra";
                            lcModifica = "la obra";
                            break;
                        case CampsDocCompraCab.Encargado:
                            var oEncargadoGroup = ((ewDocCompraFACTURA)this._oDocumentoRef)._dicAlbaranes.GroupBy(lin => lin.Value._Cabecera._Encargado.Trim());
                            if (oEncargadoGroup != null && oEncargadoGroup.Count() > 1)
                            {
                                llUnico = false;
                            }
                            lcMostrar = "encargado";
                            lcModifica = "el encargado";
                            break;

                    }
                    if (llUnico == false && tlPresentarMensaje)
                    {
                        // lcModifica first held the field name with its article and is reused here
                        // for the full warning text.
                        lcModifica = "La factura está formada por albaranes con diferente " + lcMostrar + "." + Environment.NewLine + Environment.NewLine +
                                     "Para modificar " + lcModifica + " deberá borrar la factura y modificarlo desde el albarán.";
                        _oDocumentoRef._MessageBox(lcModifica, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                    // False tells the caller to block the edit.
                    return (llUnico);
                }
                return (true);
            }
        }

}
