/*
 * Copies the articulo, tarifa and margen columns of one DataRow into read-write properties that
 * satisfy the IArticuloAsignarTarifaMargen contract; nothing is written back to the row.
 */
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;



namespace brinoria.articulo
{
    public class ArticuloAsignarTarifaMargen : brinoria.interficies.IArticuloAsignarTarifaMargen
    {
        private decimal _nMargen = 0;

        public string _Articulo
        {
            get { return _cArticulo; }
            set { this._cArticulo = value; }
        }

        public string _Tarifa
        {
            get { return _cTarifa; }
            set { this._cTarifa = value; }
        }

        public decimal _Margen
        {
            get { return _nMargen; }
            set { this._nMargen = value; }
        }


        private string _cArticulo = "";
        private string _cTarifa = "";


        public ArticuloAsignarTarifaMargen(DataRow tdrRow)
        {
            // Field<string> returns null for a DBNull cell, so these properties can end up null
            // despite their empty-string defaults.
            _Articulo = tdrRow.Field<string>("articulo");
            _Tarifa = tdrRow.Field<string>("tarifa");
            // Field<decimal> throws InvalidCastException on a DBNull margen, and a missing column
            // name throws too.
            _Margen = tdrRow.Field<decimal>("margen");

        }
    }

}
