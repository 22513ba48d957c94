/*
 * Exposes the control's runtime inputs (a document, an invoice, a bound accounting entry and its
 * cadastral reference list) and derives the VAT percentage and withholding mode from whichever
 * source is present. When the document is set, it takes precedence over the entry for both derived
 * values. Assigning a non-null entry or reference list reconfigures the control, so these should
 * be assigned once their data is ready.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.docsven;

namespace brinoria.contabilidad.UserControls
{
    public partial class MantegridReferenciasCatastrales : UserControl
    {
        #region Propiedades
        /// <summary>
        /// Hidden stops the Windows Forms designer from writing this runtime-only value into
        /// generated designer code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public obveVanFRA _Factura
        {
            get { return _oFactura;  }
            set { _oFactura = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _AsientoBind
        {
            get { return _oAsientoBind; }
            set 
            { 
                _oAsientoBind = value;
                // Reconfiguration runs on every non-null assignment, even when the same entry is
                // assigned again; assigning null only clears the field.
                if (_oAsientoBind != null) ConfigurarControl();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<IAsientosDatosReferenciaCatastral> _DatosReferenciaCatastral
        {
            get { return _oDatosReferenciaCatastral; }
            set 
            { 
                _oDatosReferenciaCatastral = value;
                if (_oDatosReferenciaCatastral != null) ConfigurarControl();
            }
        }

        public decimal _PorcenIva
        {
            get 
            {
                // If there is no document and the entry has no IVA lines, neither branch assigns,
                // so the previously cached _nPorcenIva is returned unchanged rather than zero.
                if (_oDocumento != null)
                {
                    if (_oDocumento._Pie._Iva.Rows.Count > 0)
                    {
                        // Only the first IVA row is read, so a document with several VAT rates
                        // reports the first row's rate.
                        _nPorcenIva = (decimal)_oDocumento._Pie._Iva.Rows[0]["iva_tan"];
                    }
                    else _nPorcenIva = 0;
                }
                else if (_AsientoBind._LineasIVA.Count > 0)
                    _nPorcenIva = _AsientoBind._LineasIVA[0]._PorcenIVA;

                return _nPorcenIva; 
            }
           
        }

        public int _ModoRetencion
        {
            get
            {
                if (_oDocumento != null)
                {
                    _nModoRetencion = (int)_oDocumento._Pie._RetencionModo;
                }
                else
                {
                    IAsientosDatosReferenciaCatastral loRef = ObtenerLineaReferencia();
                    // Sales-invoice entries accept any retention line that has retention data;
                    // other entry types only accept lines whose _Asi equals the reference line's
                    // _AsiRet.
                    var loLineas = (((Asientos)_oAsientoBind)._eTipoAsiento == eTipoAsiento.AsientoFacturaVenta) ?
                        this._AsientoBind._Lineas.Where(l => l._EsRetencion == true && l._DatosRetencion != null) :
                        this._AsientoBind._Lineas.Where(l => l._EsRetencion == true && l._DatosRetencion != null && l._Asi == loRef._AsiRet);

                    if (loLineas != null && loLineas.Count() > 0)
                    {
                        // With several matches, the first line's mode wins; no match yields 0.
                        var loLinea = loLineas.First();
                        _nModoRetencion = loLinea._DatosRetencion._ModoRetencion;
                    }
                    else _nModoRetencion = 0;
                }
                return _nModoRetencion;
            }
        }
        public string _Mensaje_Error
        {
            get { return _cMensaje_Error; }
            set { _cMensaje_Error = value; }
        }
        #endregion
    }
}
