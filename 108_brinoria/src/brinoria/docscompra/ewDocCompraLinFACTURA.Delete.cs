/*
 * Deletes one line of a purchase invoice whose lines are grouped by delivery-note number
 * (_Numero), where each group also has virtual lines that only identify the note. It refuses
 * virtual lines and lines already transferred to a sales note, and asks for confirmation. It then
 * calls DeleteLineaAlbaran, removes the line and, for the last real line of a group, also removes
 * that group's virtual lines. Finally it refills an emptied document with a fresh line and
 * recalculates totals.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using brinoria.functions;
using brinoria.db;
using brinoria.formul;
using System.Linq;
using Newtonsoft.Json;
using brinoria.docscompra;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    { public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        { _oDocumentoRef._Mensaje_Error = "";

            //Mirar si es la única línea real del albarán
            if (!tlUltimo)
                tlUltimo = (bool)(_oDocumentoRef._Lineas != null && ((BindingList<ewDocCompraLinFACTURA>)_oDocumentoRef._Lineas)
                    .Where(lin => !lin._LineaVirtual && lin._Numero == _Numero).Count() == 1);

            //Comprobar si el documento tiene opción de borrado de líneas
            if (_oDocumentoRef.SoloLecturaSinOpcionDeBorrado()){ return false;};

            // Virtual lines exist only to head a delivery-note group, so they cannot be deleted on
            // their own.
            if (_LineaVirtual)
            { _oDocumentoRef._MessageBox("No es posible borrar la línea que identifica el albarán.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            //Si el documento se hace desde una factura directa avisar del borrado en traspaso a venta
            if (!string.IsNullOrWhiteSpace(_AlbaranVenta))
            {
                _oDocumentoRef._MessageBox("No es posible borrar la línea ya que está traspasada a albarán de venta.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // A line with no article, description or VAT type is treated as a blank new line; it
            // skips confirmation and is removed from the list even if DeleteLineaAlbaran returns
            // false.
            Boolean newLineaVacia = (String.IsNullOrWhiteSpace(this._Articulo) && String.IsNullOrWhiteSpace(this._Definicion) && String.IsNullOrWhiteSpace(this._TipoIva));

            string tlMensaje = "¿Quiere borrar el " + (tlUltimo ? "último registro?" : "registro actual?");

            // For example, with tlUltimo true and no direct invoice, the prompt warns that the
            // whole purchase note will be removed.
            if (tlUltimo && !((dynamic)this._oDocumentoRef)._Cabecera._FacturaDirecta)
            {
                tlMensaje = "Esta es la última línea del albarán " + this._Numero.Trim() + " si se borra se eliminará el correspondiente albarán de compra." ;

                // The message is passed by ref so this call can extend it before the closing
                // question is added.
                MirarDocumentoEjercicioAnterior(ref tlMensaje);

                tlMensaje = tlMensaje + Environment.NewLine + "¿Desea continuar?";
            };

            //Si es la que se ha ido a leer
            if (tlCapsalera && !newLineaVacia)
            {
                // This is null when no form is attached to the document.
                String lcValor = ((dynamic)this._oDocumentoRef)._FormDocumento == null ? null : ((dynamic)this._oDocumentoRef)._FormDocumento._Pantalla;

                // Fixed identifiers that pick a different automatic answer for the last-line
                // prompt and the ordinary prompt.
                String lcMensajeAutomaticoId = (tlUltimo) ? "C4DEEAFA-388E-4894-A832-C1F0AB30B567" : "6457E75A-E7BB-4833-B05B-B83FEB3E8625";

                // No is the default button, so an unattended answer leaves the line untouched.
                if (this._oDocumentoRef._MessageBox(tlMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No,
                                                        FUNCTIONS._MessageBoxAutomatico(lcValor, lcMensajeAutomaticoId)) == DialogResult.No) { return false; };
            };

            this._oDocumentoRef._Mensaje_Error = string.Empty;

            bool tlbool = DeleteLineaAlbaran(tlUltimo, tlForzar);

            if (tlbool || newLineaVacia)
            {                
                this._Delete_After(tlCapsalera);

                //Esta parte ha de buscar las líneas virtuales de factura directa que tengan el mismo número y borrarlas ...
                this._oDocumentoRef._Lineas.Remove(this);

                bool ultimoAlbaran = tlUltimo && !_oDocumentoRef._Cabecera._FacturaDirecta;

                if (ultimoAlbaran)
                {
                    // Where is lazy, so ToList below copies the matches before any removal alters
                    // the list being read.
                    var lineas = ((BindingList<ewDocCompraLinFACTURA>)_oDocumentoRef._Lineas).Where(lin => lin._LineaVirtual && lin._Numero == _Numero);

                    if (lineas != null && lineas.Count() > 0)
                    {
                        lineas.ToList().ForEach((lin) =>
                        {
                            _oDocumentoRef._Lineas.Remove(lin);
                        });
                    }
                }

                //Mirar si queda alguna línea real
                tlUltimo = (bool)(_oDocumentoRef._Lineas != null && ((BindingList<ewDocCompraLinFACTURA>)_oDocumentoRef._Lineas)
                    .Where(x => !x._LineaVirtual).Count() == 0);

                // tlUltimo now means that no real line is left in the whole document, not just in
                // this group, so an empty invoice gets a fresh line and is switched to
                // direct-invoice mode.
                if(tlCapsalera && tlUltimo && tlbool)
                {_oDocumentoRef._AddLinea();
                    _oDocumentoRef._Cabecera._ActivarFacturaDirecta(true);
                }

                // Totals are skipped while the whole document is being deleted.
                if (tlbool && !_oDocumentoRef._Cabecera._BorrandoDocumento)
                {_oDocumentoRef._Totalizar();
                    _oDocumentoRef._Refrescar_Form();
                }
            };

            // The method also returns true when DeleteLineaAlbaran returned false; it returns
            // false only for the refusals and the No answer above.
            return true;
        }
    }
}
