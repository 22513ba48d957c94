using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.docscompra
{
    /// <summary>
    /// En esta clase se definen las operaciones de la clase sobre las FACTURAS por lo que respecta a los
    /// cálculos y a el borrado y actualización de cantidades en tablas relacionadas
    /// </summary>
    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    {
        #region METODOS PRIVADOS

        /// <summary>
        /// Deletes the delivery-note line matching this invoice line. Returns false when the note
        /// is not in the document's list, or when an add-on vetoes the deletion.
        /// </summary>
        private bool DeleteLineaAlbaran(bool tlUltimo, bool tlForzar)
        {
            bool rlBien = false;
            string lsCod = _Numero.Trim();

            if (_oDocumentoRef._dicAlbaranes.ContainsKey(lsCod))
            {
                // The key is the trimmed _Numero, so a padded number still finds its note. The
                // line is looked up by _nLineaReal, not by display position.
                ewDocCompraLinALBARAN loLin = ((ewDocCompraALBARAN)_oDocumentoRef._dicAlbaranes[lsCod])._FindLinea(_nLineaReal);
                if (loLin != null)
                {
                    if (!_oDocumentoRef._Addons_DeleteLinea(TipoExecute.Before, this)) return false;
                    rlBien = loLin._Delete(false, tlUltimo, tlForzar);
                    if (!rlBien)
                        _oDocumentoRef._Mensaje_Error = ((ewDocCompraALBARAN)_oDocumentoRef._dicAlbaranes[lsCod])._Mensaje_Error;
                }
                else
                {
                    // With no matching line, this counts as success unless the line is of type
                    // ALBFAC, which must have a delivery-note line behind it.
                    rlBien = (_nTipoLinea != DocLinCompra.ALBFAC);
                }

                if (rlBien)
                {
                    // Si el albarán ha quedado vacío lo guardamos y lo quitamos de la lista
                    if (_oDocumentoRef._dicAlbaranes[lsCod]._Documento_Vacio() && _oDocumentoRef._dicAlbaranes.Count > 1)
                    {
                        // An empty note is saved before removal so the deletion persists. The last
                        // remaining note is never removed.
                        _oDocumentoRef._dicAlbaranes[lsCod]._Save();
                        _oDocumentoRef._dicAlbaranes.Remove(lsCod);
                    }

                    // Avisamos (para actualizar) de los albaranes afectados
                    if (_oDocumentoRef._loAsiento != null && _oDocumentoRef._loAsiento._Numero > 0 && !_oDocumentoRef.lstAlbaranesActualiza.Contains(lsCod))
                    {
                        // Each note is queued at most once, and only when an accounting entry with
                        // a positive number exists.
                        _oDocumentoRef.lstAlbaranesActualiza.Add(lsCod);
                    }

                    _oDocumentoRef._Addons_DeleteLinea(TipoExecute.After, this);
                }
            }
            return rlBien;
        }
        #endregion

    } // Fin de la clase

}
