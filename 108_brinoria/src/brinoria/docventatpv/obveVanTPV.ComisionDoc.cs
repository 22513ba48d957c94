// Written from its callers (obveVanTPV.cs, docsven/obveVanFRA.cs, formul/Forms/frmDocVentaComisiones.cs):
// the constructor that builds a line's commission entry and the values the commissions screen
// shows and edits. The entry takes the line's article, description, price, commission amount
// (_ImpCom) and percentage (_Comision), cost and account; the profit percentage is the line's own
// (_BeneficioPorcentajeLinea, by weight where the document works by weight). An edit in the
// screen's grid goes back to the line.
namespace brinoria.docventatpv
{
    public partial class obveVanTPV
    {
        public partial class ComisionDoc
        {
            public ComisionDoc(obveVanLinTPV toLinea)
            {
                _oLinea = toLinea;
                _cArticulo = toLinea._Articulo;
                _cDefinicion = toLinea._Definicion;
                _dPVP = toLinea._Precio;
                _dPrecio = toLinea._Precio;
                _dComision = toLinea._ImpCom;
                _dComisionTPC = toLinea._Comision;
                _dCoste = toLinea._Coste;
                _cCuenta = toLinea._Cuenta;
                _dBeneficioTPC = toLinea._BeneficioPorcentajeLinea();
            }

            public decimal _Precio { get { return _dPrecio; } set { _dPrecio = value; _oLinea._Precio = value; } }
            // A typed amount gives the line its percentage and a typed percentage its amount,
            // through the line's own calculations; the entry then shows both as the line has them.
            public decimal _Comision { get { return _dComision; } set { _oLinea._Calcular_Porcentaje_Comision(value); _dComision = _oLinea._ImpCom; _dComisionTPC = _oLinea._Comision; } }
            public decimal _ComisionTPC { get { return _dComisionTPC; } set { _oLinea._Calcular_Comision("", true, value); _dComision = _oLinea._ImpCom; _dComisionTPC = _oLinea._Comision; } }
            public decimal _BeneficioTPC { get { return _dBeneficioTPC; } }
            public decimal _Coste { get { return _dCoste; } set { _dCoste = value; _oLinea._Coste = value; } }
            public string _Cuenta { get { return _cCuenta; } set { _cCuenta = value; _oLinea._Cuenta = value; } }
        }
    }
}
