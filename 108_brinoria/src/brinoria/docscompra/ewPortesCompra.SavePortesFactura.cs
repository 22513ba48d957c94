/*
 * Copies freight values from each AlbaranCompraFactura entry of the invoice onto the matching
 * _Portes in _oDocCompraRef._dicAlbaranes and saves each one. Entries are matched by trimmed
 * _Numero. The amounts, delivery conditions, GastosNF, kilometres and triangular flag differ per
 * entry. VAT type, agency, country and the inclusion flags come from this object and are the same
 * for every entry.
 */
using System;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        private void SavePortesFactura()
        {
            // Nothing is written when _dtPortes is null or empty, even though the loop reads only
            // the entries and this object's fields.
            if (this._dtPortes == null ||  this._dtPortes.Rows.Count == 0)
            {
                return;
            }
            bool flag = false;
            // The cast requires _oDocCompraRef to be an ewDocCompraFACTURA; any other type throws
            // InvalidCastException here.
            foreach (AlbaranCompraFactura albaranCompraFactura in ((ewDocCompraFACTURA)this._oDocCompraRef)._AlbaranesCompraFactura)
            {
                // Trimming lets a padded number such as "A12 " match the key "A12".
                string key = albaranCompraFactura._Numero.Trim();
                // Entries with no matching key, or whose match has a null _Pie, are skipped
                // silently.
                if (this._oDocCompraRef._dicAlbaranes.ContainsKey(key) && this._oDocCompraRef._dicAlbaranes[key]._Pie != null)
                {
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._nImporte = albaranCompraFactura._Portesc_Importe;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._nImporteDivisa = albaranCompraFactura._Portesc_ImporteDiv;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._cTipo_Iva = this._Tipo_Iva;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._cAgencia = this._Agencia;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._cCondiciones_Entrega = albaranCompraFactura._Portesc_Condiciones_Entrega;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._lIva_Incluido = this._Iva_Incluido;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._lIncluir_ProntoPago = this._Incluir_ProntoPago;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._lIncluir_EnFactura = this._Incluir_EnFactura;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._cPais = this._Pais;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._nGastosNF = albaranCompraFactura._Portesc_GastosNF;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._nKmDestino = albaranCompraFactura._Portesc_KmDestino;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._nKmFrontera = albaranCompraFactura._Portesc_KmFrontera;
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._lTriangular = albaranCompraFactura._Portesc_Triangular;
                    // Saved once per matched entry, after every field above is set.
                    this._oDocCompraRef._dicAlbaranes[key]._Pie._Portes._Save();
                }
            }
            if (this._oDocCompraRef != null && flag)
            {
                this._oDocCompraRef._Cabecera._Modified = DateTime.Now;
            }
        }
    }
}
