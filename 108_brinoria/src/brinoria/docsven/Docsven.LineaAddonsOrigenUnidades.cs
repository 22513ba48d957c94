/*
 * Lets each add-on registered on the parent sales document act on this line: one method asks each
 * add-on's line extension to update the origin document, and the other asks each add-on to
 * validate a change of units. Both loop over the document's add-on dictionary in its order and
 * stop with false at the first add-on that refuses. An exception from one add-on is reported
 * through _Addons_Messagebox, and the loop goes on to the next add-on. With a blank _Numero or no
 * add-ons, both return true at once.
 */
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.ERP.SignXAdES;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        
        /// <summary>
        /// ============================
        /// C L A S E   D E   L I N E A 
        /// ============================
	    /// </summary>
        public partial class obveVanLin : IDocVentaLin
        {
            #region III Addons
            protected internal bool AddonsActualizarDocumentoOrigen()
            {
                if (!string.IsNullOrWhiteSpace(_Numero) && _oDocVentaRef._Addons.Count > 0)
                {
                    foreach (KeyValuePair<string, object> addOn in _oDocVentaRef._Addons)
                    {
                        try
                        {
                            // Each add-on value must be a document extension that returns a line
                            // extension; a failed cast throws and is caught below.
                            var aObject = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)addOn.Value)._Get_Linea_Ext(this);
                            // A null line extension means the add-on does nothing for this line.
                            if (aObject != null && !aObject._ActualizarDocumentoOrigen())
                                return false;
                        }
                        catch(Exception ex)
                        {
                            // Reporting instead of rethrowing means a throwing add-on does not
                            // make the result false.
                            _oDocVentaRef._Addons_Messagebox(addOn.Key , "_ExisteLineaOrigen", ex.Message);
                        }
                    }
                }
                return true;
            }
            protected internal bool Addons_ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados)
            {
                if (!string.IsNullOrWhiteSpace(_Numero) && _oDocVentaRef._Addons.Count > 0)
                {
                    foreach (KeyValuePair<string, object> addOn in _oDocVentaRef._Addons)
                    {
                        try
                        {
                            // The old units, the origin flag and the results table are passed on
                            // unchanged, together with this line.
                            if (!((_ExtensionDocVentaDocumento)addOn.Value)._ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, toResultados, this))
                                return false;
                        }
                        catch (Exception ex)
                        {
                            _oDocVentaRef._Addons_Messagebox(addOn.Key, "_ValidacionModificacionUnidades", ex.Message);
                        }
                    }
                }
                // This is also reached when every add-on threw, since caught exceptions never
                // return false.
                return true;
            }
            #endregion
        }
    }
}
