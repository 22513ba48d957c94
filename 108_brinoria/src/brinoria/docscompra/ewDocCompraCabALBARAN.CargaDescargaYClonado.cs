/*
 * Loads, clears and copies the header fields specific to the purchase delivery note on top of the
 * base purchase header. _Load reads them from a DataRow and then calls the base load.
 * _DescargarDatos resets them and empties the giro lists before the base reset. _Clonar copies
 * them from another header after the base clone. _GirosPrc fills its list lazily on first read.
 */
using System;
using System.Data;
using System.ComponentModel;
using brinoria.docsven;

namespace brinoria.docscompra
{
    /// <summary>
    /// Documento de compra: CABECERA ALBARAN
    /// </summary>
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, interficies.IMarcaFacturable
    {
        public BindingList<ewbase.Clases.LineaGiro> _GirosPrc
        {
            get
            {

                // Only an AlbaranCompra reference with a non-blank number triggers _Load_Giros,
                // and only while the list is null or empty. An empty result is therefore reloaded
                // on every read.
                if (base._oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra)
                {
                    if (!String.IsNullOrWhiteSpace(_oDocumentoRef._Numero) && ((_blGirosPrc == null) || ((_blGirosPrc != null) && (_blGirosPrc.Count == 0))))
                        _Load_Giros(null);
                    return _blGirosPrc;
                }
                else
                {
                    // Other document types get a fresh empty list each time, so items added to it
                    // are not kept.
                    return new BindingList<ewbase.Clases.LineaGiro>();
                }
            }
        }

        public override Boolean _Load(DataRow tdrCab)
        {
            // Setting both old and new values marks the loaded date as unchanged.
            _ewCampoFecha._NewVal = _ewCampoFecha._OldVal = (DateTime?)Convert.ToDateTime(tdrCab["fecha"]);
            _Factura = tdrCab["factura"].ToString();
            _lFacturable = Convert.ToBoolean(tdrCab["facturable"]);
            _lRecc = Convert.ToBoolean(tdrCab["recc"]);
            _lIsp = Convert.ToBoolean(tdrCab["isp"]);
            _cAlbaranVenta = tdrCab["albven"].ToString();
            _cDescFac = tdrCab["descfac"].ToString();
            _lGirosMesesCompletos = Convert.ToBoolean(tdrCab["girmescomp"]);
            _oDocumentoRef._cAsi = tdrCab["asicab"].ToString();
            return base._Load(tdrCab);
        }

        public override Boolean _DescargarDatos()
        {
            _ewCampoFecha._NewVal = _ewCampoFecha._OldVal = null;
            _Factura = String.Empty;
            _Facturable = true;
            _Recc = false;
            _Isp = false;
            _AlbaranVenta = String.Empty;
            _DescFac = String.Empty;
            _GirosMesesCompletos = false;

            // Cleared in place, so any header that shares these lists through _Clonar also sees
            // them emptied.
            this._blGiros.Clear();
            this._blGirosPrc.Clear();
            this._GastosAdicionales._DescargarDatos();

            return base._DescargarDatos();
        }

        public override void _Clonar(object toCabecera)
        {
            var z = (ewDocCompraCabALBARAN)toCabecera;

            base._Clonar(z);

            this._cAlbaranVenta = z._AlbaranVenta;
            this._lFacturable = z._Facturable;
            this._lRecc = z._Recc;
            this._lIsp = z._Isp;
            this._cDescFac = z._DescFac;
            // Copies references: both headers then share the same giro lists.
            this._blGiros = z._blGiros;
            this._blGirosPrc = z._blGirosPrc;
            this._lGirosMesesCompletos = z._GirosMesesCompletos;
        }
    }
}
