/*
 * Toggles the reservation flag on the header of the attached sales document. First it checks, in
 * order, that a document is attached, that its type is 1, 2 or 3, that it has a number and a
 * client, that it is not read-only and that it is not yet collected or paid. A failed check shows
 * an error through the document's own message box and stops. After the toggle, the button takes
 * its caption from _TituloMenu, so the label follows the flag.
 */
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.tpv
{
    public class btReservarTiquet : brinoria.objetos.ewbutton, IBotonMenuDoc, IObjetoDocumento, IObjetoRefresh
    {
        #region IObjetoDocumento
        /// <summary>
        /// The document is set from outside through _Documento and is dynamic, so a missing member
        /// fails only at run time, when it is reached.
        /// </summary>
        private dynamic _oDocumento = null;
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }
        #endregion

        public btReservarTiquet()
        {
            this.Text = "Reservar ticket";            
            Click += btReservarTiquet_Click;
        }
        public void btReservarTiquet_Click(object sender, EventArgs e)
        {
            if (_oDocumento == null)
                return;

            // Only types 1, 2 and 3 pass. For example, type 4 shows the error and leaves the flag
            // unchanged.
            if (_Documento._Cabecera._Tipo_Doc != 1 && _Documento._Cabecera._Tipo_Doc != 2 && _Documento._Cabecera._Tipo_Doc != 3)
            {
                _oDocumento._MessageBox("Esta opción está sólo disponible en caso que el documento sea un ticket o un albarán.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (string.IsNullOrWhiteSpace(_Documento._Numero) || string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                _Documento._MessageBox("Para poder reservar un documento de venta debe tener cargado un ticket.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            //Informamos que está en sólo lectura
            if (_Documento._Solo_Lectura)
            {
                _Documento._MessageBox("El documento es de solo lectura, imposible realizar acción.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // This check comes after the read-only one, so a read-only document reports that
            // reason first.
            if (_Documento._Documento_CobradoOPagado())
            {
                _Documento._MessageBox("El documento ya está cobrado, no se puede reservar.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The flag flips each time, so a second click undoes the first.
            if (_Documento._Cabecera._Reservar)//Si ya está marcada nos la desmarca (para poderla coger)
                _Documento._Cabecera._Reservar = false;
            else
                _Documento._Cabecera._Reservar = true;

            // After the flag is set, the caption changes to "Anular reserva".
            _Refresh();

        }

        #region IObjetoRefresh
        public void _Refresh()
        {
            if (_oDocumento == null)
                return;

            this.Text = _TituloMenu;
        }
        #endregion
        #region IBotonMenuDoc
        public string _TituloMenu
        {
            get
            {
                string sTitle = "Reservar ticket";
                // The null check stops evaluation before _Cabecera is read, so with no document
                // the default caption stays.
                if ((_Documento != null) && (_Documento._Cabecera._Reservar))
                    sTitle = "Anular reserva";
                return sTitle;
            }
        }

        public string _TooltipMenu
        {
            get
            {
                // No tooltip text is given.
                return "";
            }
        }
        #endregion

    }
}
