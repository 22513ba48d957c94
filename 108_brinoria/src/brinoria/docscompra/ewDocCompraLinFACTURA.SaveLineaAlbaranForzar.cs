/*
 * Saves an invoice line into the delivery-note line it mirrors, which is looked up by the line's
 * trimmed _Numero in the referenced document's _dicAlbaranes. _nTipoLinea picks the path: 0 reuses
 * the note line at _nLineaReal, 1 appends a new one, and 2 inserts one mid-note and re-points the
 * later invoice lines. The invoice line is then copied into the note line and saved. If that save
 * changed something and the document has an asiento numbered above zero, the note number is
 * recorded in lstAlbaranesActualiza.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq;
    using brinoria.db;

    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    {
        #region 0. Funciones de guardado

        private bool SaveLineaAlbaran(bool tlForzar = false)
        {
            bool llOk = true;
            var lcNumero = _Numero.Trim();
            ewDocCompraLinALBARAN loLinAbr = null;
            // Without a loaded note for this number nothing is saved and false is returned.
            if (!_oDocumentoRef._dicAlbaranes.ContainsKey(lcNumero)) return false;
            if (_nTipoLinea == 0)
            {
                loLinAbr = ((ewDocCompraALBARAN)_oDocumentoRef._dicAlbaranes[lcNumero])._FindLinea(_nLineaReal);
                // The referenced note line no longer exists, so a new one is appended and this
                // line is pointed at it.
                if (loLinAbr == null)
                {
                    loLinAbr = _oDocumentoRef._dicAlbaranes[lcNumero]._AddLinea();
                    _cNumeroReal = loLinAbr._Numero;
                    _nLineaReal = loLinAbr._Linea;
                }
            }
            else if (_nTipoLinea == 1)
            {
                // After appending, the type becomes 0 so later saves reuse this note line instead
                // of adding another.
                loLinAbr = _oDocumentoRef._dicAlbaranes[lcNumero]._AddLinea();
                _cNumeroReal = loLinAbr._Numero;
                _nLineaReal = loLinAbr._Linea;
                _nTipoLinea = 0;
            }
            else if (_nTipoLinea == 2)
            {
                // Note lines at or after the insertion point are keyed by their line number before
                // the insert, so each object's _Linea can be read back under its old key
                // afterwards.
                IEnumerable<ewDocCompraLinALBARAN> loLinAbrGroup = ((ewDocCompraALBARAN)_oDocumentoRef._dicAlbaranes[lcNumero])._Lineas.Where(lin => lin._Linea >= _nLineaReal);
                Dictionary<int, ewDocCompraLinALBARAN> nLineasReal = new Dictionary<int, ewDocCompraLinALBARAN>(); // Actualizamos las lineas del documentos que tengan un _nLineaReal y un _cNumeroReal mayor a la linea del batch actual.
                foreach (ewDocCompraLinALBARAN loLinAlbaran in loLinAbrGroup)
                    if (!nLineasReal.ContainsKey(loLinAlbaran._Linea))
                        nLineasReal.Add(loLinAlbaran._Linea, loLinAlbaran);

                loLinAbr = _oDocumentoRef._dicAlbaranes[lcNumero]._InsertLinea(_nLineaReal); // Se inserta una linea nueva en medio del albarán
                // Other pending inserts (type 2) are skipped. For example, if the note line keyed
                // 5 reports _Linea 6 after the insert, the invoice line at 5 moves to 6 and is
                // saved.
                foreach (ewDocCompraLinFACTURA loLinFra in ((ewDocCompraFACTURA)_oDocumentoRef)._Lineas.Where(lin => lin._nTipoLinea != 2 && lin._Numero == this._Numero && lin._nLineaReal >= this._nLineaReal))
                {
                    if (nLineasReal.ContainsKey(loLinFra._nLineaReal))
                    {
                        loLinFra._cNumeroReal = nLineasReal[loLinFra._nLineaReal]._Numero; // Actualizamos las lineas en la factura con el _nLineaReal y _cNumeroReal de la nueva linea insertada
                        loLinFra._nLineaReal = nLineasReal[loLinFra._nLineaReal]._Linea;
                        loLinFra._Save(tlForzar);
                    }
                }
                nLineasReal.Clear();
                _cNumeroReal = loLinAbr._Numero;
                _nLineaReal = loLinAbr._Linea;
                _nTipoLinea = 0;
            }
            if (loLinAbr != null)
            {
                // Units and boxes are set explicitly after cloning.
                loLinAbr._Clonar(this);
                loLinAbr._Doc_Unid = this._Doc_Unid;
                loLinAbr._Doc_Caja = this._Doc_Caja;
                llOk = loLinAbr._Save(tlForzar);
                // Each note number is added to the list at most once.
                if (loLinAbr._eInsertUpdate != brinoria.enumerations.eTipoActualizacionDocumento.Nothing && !_oDocumentoRef.lstAlbaranesActualiza.Contains(lcNumero)
                    && _oDocumentoRef._loAsiento != null && _oDocumentoRef._loAsiento._Numero > 0)
                    _oDocumentoRef.lstAlbaranesActualiza.Add(lcNumero);
            }
            return llOk;
        }
        #endregion

    }
}
