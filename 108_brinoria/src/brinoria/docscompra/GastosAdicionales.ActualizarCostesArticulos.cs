/*
 * Refreshes purchase costs after additional expenses change. For any document that is not a
 * purchase invoice, each line recalculates its additional-process amount and the document is saved
 * once. For a purchase invoice with a number, the invoice's delivery-note costs are recalculated
 * instead. A second method pushes one line's cost into stock and then writes it to that line's
 * D_ALBCOM row.
 */
using brinoria.db;
using brinoria.ewbase;
using velnetor;
using System;

namespace brinoria.docscompra
{

    public partial class GastosAdicionales
    {
        private void ActualizarCostesArticulos()
        {
            if (_Documento._TipoDocumento != docsven.eTipoDocumento.FacturaCompra)
            {
                // The foreach casts every line to ewDocCompraLinALBARAN, so a line of another type
                // would throw InvalidCastException.
                foreach (ewDocCompraLinALBARAN toLinea in _Documento._Lineas)
                {
                    toLinea._Recalcular_Importe_Procesos_Adicionales();
                }
                _Documento._Save();
            }
            else if (_Documento._TipoDocumento == docsven.eTipoDocumento.FacturaCompra && !string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._RecalcularCosteAlbaranesFactura();
            }
        }

        private void ActualizarCostesArticulo(ewDocCompraLinALBARAN toLinea)
        {
            Update_Stocks _upd = new Update_Stocks();
            _upd._Documento = Update_Stocks._TipoDocumento.Albacom;
            _upd._Almacen = new ewCampo();
            // Each key field gets the same old and new value, and Coef is 1, so the line's cost,
            // passed as both amounts, is what this update carries.
            _upd._Almacen._OldVal = _upd._Almacen._NewVal = Convert.ToString(toLinea._Almacen);
            _upd._Fecha = new ewCampo();
            _upd._Fecha._OldVal = _upd._Fecha._NewVal = Convert.ToDateTime(toLinea._Fecha);
            _upd._Articulo = new ewCampo();
            _upd._Articulo._OldVal = _upd._Articulo._NewVal = Convert.ToString(toLinea._Articulo);
            _upd._Talla = new ewCampo();
            _upd._Talla._OldVal = _upd._Talla._NewVal = Convert.ToString(toLinea._Talla);
            _upd._Color = new ewCampo();
            _upd._Color._OldVal = _upd._Color._NewVal = Convert.ToString(toLinea._Color);
            _upd._Unidades = new ewCampo();
            _upd._Unidades._OldVal = _upd._Unidades._NewVal = Convert.ToDecimal(toLinea._Unidades);
            _upd._Importe1 = toLinea._nCoste;
            _upd._Importe2 = toLinea._nCoste;
            _upd._Coef = new ewCampo();
            _upd._Coef._OldVal = _upd._Coef._NewVal = 1;

            _upd._Update();

            // The cost field is updated only after the stock update has run.
            toLinea._nCoste._Update();

            // The row is found by company, supplier, number, article, size, colour and line.
            DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBCOM") +
                "   SET coste = " + DB.SQLString(Convert.ToDecimal(toLinea._nCoste._NewVal), 0, ' ', false) +
                " WHERE empresa = " + DB.SQLString(_cEmpresa, 0, ' ', false) +
                " AND proveedor = " + DB.SQLString(_cProveedor, 0, ' ', false) +
                " AND numero = " + DB.SQLString(toLinea._Numero, 0, ' ', false) +
                "  AND articulo = " + DB.SQLString(toLinea._Articulo, 0, ' ', false) +
                " AND talla = " + DB.SQLString(toLinea._Talla, 0, ' ', false) +
                " AND color = " + DB.SQLString(toLinea._Color, 0, ' ', false) +
                " AND linia = " + DB.SQLString(toLinea._Linea, 0, ' ', false));
        }
    }
}
