/*
 * Defines the HojaA4 rows handled by DepositoCuentasA4. Each row carries company, line, date,
 * shares, cause and capital, and reports itself complete unconditionally.
 */
namespace brinoria.contabilidad
{
    public partial class DepositoCuentas
    {
        public partial class DepositoCuentasA4 : brinoria.ewbase.ewManteTRel<DepositoCuentasA4.HojaA4, DepositoCuentasA4.Clave>
        {
            public partial class HojaA4 : brinoria.interficies.ILinTRel
            {
                public string _Empresa { get => _cEmpresa; set => _cEmpresa = value; }
                public int _Linea { get => _nLinea; set => _nLinea = value; }
                public System.DateTime _Fecha { get => _dFecha; set => _dFecha = value; }
                /// <summary>
                /// Unlike the other share grids, _Acciones here holds text, with "" as its starting
                /// value.
                /// </summary>
                public string _Acciones { get => _cAcciones; set => _cAcciones = value; }
                public string _CausaBaja { get => _cCausaBaja; set => _cCausaBaja = value; }
                public decimal _Capital { get => _dCapital; set => _dCapital = value; }
                public object _Parent
                {
                    get { return loParent; }
                    // Any object other than a DepositoCuentasA4 throws InvalidCastException; null
                    // is accepted.
                    set { loParent = (DepositoCuentas.DepositoCuentasA4)value; }
                }

                public bool Fila_Plena() => true;

                private string _cEmpresa = "";
                private string _cAcciones = "";
                private string _cCausaBaja = "";
                private decimal _dCapital = 0.0m;
            }
        }
    }
}
