/*
 * A button that turns either the current line or the whole ticket of its assigned document into an
 * invitation. On click it runs a chain of checks on _Documento, and the first one that fails sets
 * the error message that is shown. If every check passes, subscribers to the before-event can
 * cancel the action. Otherwise the user answers a Yes/No/Cancel question, the matching _Invitacion
 * call is made on the document, the after-event is raised and the form's "gridArtDocVenta" grid is
 * refreshed. The caller must set _Documento and _Linea before the button is clicked.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;

namespace brinoria.botones.Clases
{
    public class btInvitacion : ewbutton, IObjetoDocumento
    {

        /// <summary>
        /// The after-event gets the final flag by value, so its handlers cannot change the outcome.
        /// </summary>
        public delegate void _Click_After_Handler(Boolean tlOk);
        public delegate void _Click_Before_Handler(ref Boolean tlOk);

        /// <summary>
        /// It is typed dynamic, so every member used below (_Numero, _Cabecera, _MessageBox,
        /// _Invitacion…) is bound at run time.
        /// </summary>
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public event _Click_Before_Handler _Click_Before;
        public event _Click_After_Handler _Click_After;
        public string _Articulo = "";
        /// <summary>
        /// Only its _Linea member is read, and only when the user picks Yes.
        /// </summary>
        public obveVanLin _Linea;

        /// <summary>
        /// The click handler is wired here, so each instance reacts to its own Click.
        /// </summary>
        public btInvitacion()
        {
            this.Text = "Convertir en invitación";
            this.Click += new EventHandler(btInvitacion_Click);
        }


        /// <summary>
        /// Because the checks form an else-if chain, only the first failing condition is reported.
        /// </summary>
        public void btInvitacion_Click(System.Object sender, System.EventArgs e)
        {
            Boolean tlOk = true;
            string lsMensaje = string.Empty;


            //Comporbamos todas las opciones para que el botón pueda ejecutarse
            if (_Documento == null)
            {
                // No hay ningún documento.
                tlOk = false;
                lsMensaje = "Debe haber un número de documento en pantalla";
            }
            else if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                // No hay ningún documento.
                tlOk = false;
                lsMensaje = "Debe haber un número de documento en pantalla";
            }
            else if (_Documento._Cabecera._Tipo_Doc != 1)
            {
                //Documento que no sea un ticket
                tlOk = false;
                // Only documents whose header _Tipo_Doc equals 1 pass this check.
                lsMensaje = "Este botón solo está disponible para tickets.";
            }
            else if (tlOk && _Documento._Solo_Lectura)
            {
                // El documento en pantalla no se puede modificar
                tlOk = false;
                lsMensaje = "El documento no se puede modificar";
            }
            else if (_Documento._Documento_Vacio())
            {
                // El documento no tiene ninguna línea.
                tlOk = false;
                lsMensaje = "El documento no tiene ninguna línea.";
            }
            else if (tlOk && _Documento._Documento_CobradoOPagado())
            {
                // El documento está cobrado.
                tlOk = false;
                lsMensaje = "El documento está cobrado y no se puede modificar";
            }
            else if (tlOk && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                // El documento está facturado.
                tlOk = false;
                lsMensaje = "El documento está facturado y no se puede modificar";
            }
            else if (tlOk && string.IsNullOrEmpty(_Documento._Cabecera._Operario))
            {
                // No hay operario.
                tlOk = false;
                lsMensaje = "Falta seleccionar el operario";
            }

            else if (tlOk && !string.IsNullOrEmpty(_Documento._Cabecera._Operario) && !new Operario(_Documento._Cabecera._Operario)._Permitir_Precios_0)
            {
                // El usuario no tiene permisos para realizar la operación 
                tlOk = false;
                // This is reached only when an operator is set, and fails when that operator's
                // _Permitir_Precios_0 is false.
                lsMensaje = "El usuario no tiene permisos para realizar la operación ";
            }

            if (tlOk)
            {
                //Aplicamos el evento 
                if (_Click_Before != null)
                {
                    // A handler can set tlOk to false; the question below is then not asked, and
                    // the after-event and grid refresh are skipped.
                    _Click_Before(ref tlOk);
                }

                // The question defaults to Yes, so pressing Enter picks the current line.
                if (tlOk)
                switch ((DialogResult)_Documento._MessageBox(string.Format("¿ Desea marcar la línea actual como INVITACIÓN o todo el ticket como INVITACIÓN ?{0}Sí: línea actual. {0}NO: todo el ticket ", Environment.NewLine), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                {
                    case DialogResult.Yes:
                        // Yes passes false together with the selected line's number, which limits
                        // the change to that line.
                        _Documento._Invitacion(false, _Linea._Linea);
                        break;
                    case DialogResult.No:
                        // No passes only true, which applies the change to the whole ticket.
                        _Documento._Invitacion(true);
                        break;
                    // Cancel, or any other result, calls nothing, yet tlOk stays true, so the
                    // after-event and grid refresh below still run.
                    default:
                        break;
                }
                //Miramos si se ejecuta el evento para cancelarlo
                if (tlOk)
                {
                    // The grid is looked up by name across the whole parent form, searching nested
                    // controls.
                    if (_Click_After != null)
                    {
                        _Click_After(tlOk);
                    }
                    //Actualizamos la grid para actualizar las lineas.
                    this.FindForm().Controls.Find("gridArtDocVenta", true)[0].Refresh();
                }
            }
            else
            {
                // With no document there is no _MessageBox to call, so the standard Windows Forms
                // box is used instead.
                if (_Documento == null)
                    MessageBox.Show(lsMensaje, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                else
                    _Documento._MessageBox(lsMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        /// <summary>
        /// The body is empty, so calling it does nothing.
        /// </summary>
        public void _Refresh()
        {
        }

    }

}
