/*
 * Declares three data holders that have public fields, empty constructors and no logic of their
 * own. They carry company, number, supplier and line keys; per-lot transfer data; and purchase
 * price and cost figures for a lot.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
  public class oAlbaranCompraProduccion
    {
        public string _Empresa;
        public string _Numero;
        public string _Proveedor;
        public int _Linia = 0;

        public  oAlbaranCompraProduccion()
        { }
    }

    public class oLotesDepositoTraspaso
    {
        public string _Codigo = string.Empty;
        /// <summary>
        /// Nullable, so a lot can be held without a Caducidad value; it starts as null.
        /// </summary>
        public DateTime? _Caducidad = null;
        public Decimal  _Unidades = 0;
        public Decimal  _Peso  = 0;
        public String _Ubicacion  = string.Empty;

        public oLotesDepositoTraspaso()
        { }
    }
    public class oCosteLote
    {
        public decimal _PCompra = 0;
        public string _Asi = "";
        public decimal _Dto1 = 0;
        public decimal _Dto2 = 0;
        public decimal _Dto3 = 0;
        public decimal _Dto4 = 0;
        public decimal _Dto5 = 0;
        public decimal _Dto6 = 0;
        public decimal _Dto7 = 0;
        public decimal _Gastos = 0;
        public decimal _Coste = 0;

        public oCosteLote()
        { }
    }

}
