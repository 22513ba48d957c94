/*
 * Copies an invoice line into the albarán it refers to, which is looked up by letter plus number
 * in the referenced document's dictionary. A product line reuses its stored albarán line or adds
 * one. An instalment line always adds a new one. A comment line is inserted at its position, and
 * later invoice lines are re-pointed. The chosen albarán line is then cloned from this line and
 * saved, and the albarán key is queued once for update when an accounting entry exists.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using brinoria.enumerations;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class obveVanLinFRA : obveVanLinTPV
	{
        #region Funciones

        #region SaveLineaAlbaran
        /// <summary>
        /// Returns false when the albarán is not in the dictionary; otherwise returns the save
        /// result, or true when no branch produced a line.
        /// </summary>
        private bool SaveLineaAlbaran()
        {
            bool lGuardado = true;
            string lAlbaran = _Letra + _Numero;
            obveVanLinTPV lLineaFra = null;

            //Se valida si existe ese Albaran
            if (!_oDocVentaRef._dicAlbaranes.ContainsKey(lAlbaran))
                return false;

            //Se comprueba si ese albaran es de tipo Producto
            if (_nTipoLinea == (int)enumerations.eTipoLineaVenta.Producto)
            {
                lLineaFra = ((obveVanTPV)_oDocVentaRef._dicAlbaranes[lAlbaran])._FindLinea(_nLineaReal);
                if (lLineaFra == null)
                {
                    // The stored real line was not found, so a line is appended and this line's
                    // real letter, number and line are repointed to it, letting later saves find
                    // it.
                    lLineaFra = _oDocVentaRef._dicAlbaranes[lAlbaran]._AddLinea();
                    _cNumeroReal = lLineaFra._Numero;
                    _cLetraReal = lLineaFra._Letra;
                    _nLineaReal = lLineaFra._Linea;
                }
            }

            //Si es de tipo Plazos se añade una nueva linea al albaran
            else if (_nTipoLinea == (int)enumerations.eTipoLineaVenta.Plazos)
            {
                lLineaFra = _oDocVentaRef._dicAlbaranes[lAlbaran]._AddLinea();
                _cNumeroReal = lLineaFra._Numero;
                _cLetraReal = lLineaFra._Letra;
                _nLineaReal = lLineaFra._Linea;
                // Switching to Producto makes the next save look the line up instead of appending
                // another.
                _nTipoLinea = (int)eTipoLineaVenta.Producto;
            }

            else if (_nTipoLinea == (int)enumerations.eTipoLineaVenta.Comentario)
            {
                //Se crea un diccionario de todas las lineas del albaran cuya linea sea mayor o igual a la del parametro
                var query = ((obveVanTPV)_oDocVentaRef._dicAlbaranes[lAlbaran])._Lineas.Where((Func<obveVanLinTPV, bool>)(lin => lin._Linea >= _nLineaReal));
                // The snapshot is taken before _InsertLinea and keyed by each line's number at
                // that moment. For a line with a repeated number, the first one wins.
                Dictionary<int, obveVanLinTPV> diccionarioLineasAlb = new Dictionary<int, obveVanLinTPV>();

                foreach (obveVanLinTPV item in query)
                {
                    if (!diccionarioLineasAlb.ContainsKey(item._Linea))
                    {
                        diccionarioLineasAlb.Add(item._Linea, item);
                    }
                }

                //Se replican todas las lineas que vayan despues del comentario
                lLineaFra = _oDocVentaRef._dicAlbaranes[lAlbaran]._InsertLinea(_nLineaReal);

                // Invoice lines at or after this position in the same albarán read the current
                // letter, number and line of the captured albarán line, so any renumbering from
                // the insert is carried over.
                foreach (obveVanLinFRA linTemp in ((obveVanFRA)_oDocVentaRef)._Lineas.Where (lin => lin._nTipoLinea != (int)eTipoLineaVenta.Comentario && lin._Letra == _Letra && lin._Numero == _Numero && lin._nLineaReal >= _nLineaReal))
                {
                    // Invoice lines with no captured match keep their old references.
                    if (diccionarioLineasAlb.ContainsKey(linTemp._nLineaReal))
                    {
                        linTemp._cNumeroReal = diccionarioLineasAlb[linTemp._nLineaReal]._Numero;
                        linTemp._cLetraReal = diccionarioLineasAlb[linTemp._nLineaReal]._Letra;
                        linTemp._nLineaReal = diccionarioLineasAlb[linTemp._nLineaReal]._Linea;
                        linTemp._Save();
                    }
                }

                diccionarioLineasAlb.Clear();
                _cNumeroReal = lLineaFra._Numero;
                _cLetraReal = lLineaFra._Letra;
                _nLineaReal = lLineaFra._Linea;
                _nTipoLinea = (int)eTipoLineaVenta.Producto;
            }

            if (lLineaFra != null)
            {
                lLineaFra._Clonar(this, false);
                lLineaFra._Doc_Unid = _Doc_Unid;
                lLineaFra._Doc_Caja = _Doc_Caja;
                // The flag is set only around this save and cleared afterwards.
                lLineaFra._lGuardarCamposDistintos = true;
                lLineaFra.DocVenta._Solo_Lectura_disabled = _oDocVentaRef._Solo_Lectura_disabled;
                lGuardado = lLineaFra._Save();
                lLineaFra._lGuardarCamposDistintos = false;

                // AddListaAlbaran runs last, only when the save changed something, the key is not
                // yet queued and the entry number is positive.
                if (lLineaFra._eInsertUpdate != eTipoActualizacionDocumento.Nothing
                    && !_oDocVentaRef.lstAlbaranesActualiza.Contains(lAlbaran)
                    && _oDocVentaRef._loAsiento != null
                    && _oDocVentaRef._loAsiento._Numero > 0
                    && AddListaAlbaran(lLineaFra))
                {
                    _oDocVentaRef.lstAlbaranesActualiza.Add(lAlbaran);
                }
            }
            return lGuardado;
        }
        #endregion
        #endregion

    }
}
