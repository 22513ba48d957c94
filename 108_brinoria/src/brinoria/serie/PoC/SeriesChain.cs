/*
 * Calculate loads, for one Serie, the purchase row from COMPRAS and every history row from
 * HISSERIE into private fields.
 */
using brinoria.db;
using System.Collections.Generic;
using System.Data;

namespace brinoria.serie.PoC
{
    public sealed class SeriesChain
	{
		private ComprasDTO _compras;
		private List<HisserieDTO> _hisserie;
        public string Serie { get; private set; }
        public SeriesChain()
		{

		}
		public SeriesChain(string serie):this()
		{
			this.Serie = serie;
		}
        public void Calculate()
		{
			//Cargar registro "padre"
			string sentence = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "COMPRAS") + " WHERE SERIE = " + DB.SQLString(Serie) + " ";
            DataTable dataTable = new DataTable();
			// Only the first matching row is kept. With no ORDER BY, the query does not fix which
			// row that is, and if nothing matches, _compras keeps its previous value.
			if (DB.SQLExec(sentence, ref dataTable, 0, false) && dataTable.Rows.Count > 0)
			{
				_compras = new ComprasDTO(dataTable.Rows[0]);
			}

            //Cargar registros "hijos"
            sentence = "SELECT * FROM " + DB.SQLDatabase("COMUNES", "HISSERIE") + " WHERE SERIE = " + DB.SQLString(Serie) + " ";
            dataTable = new DataTable();
            // A new list is made on each call, so earlier history rows are dropped, and a failed
            // or empty query leaves the list empty.
            _hisserie = new List<HisserieDTO>();
			if (DB.SQLExec(sentence,ref dataTable, 0, false) && dataTable.Rows.Count > 0)
			{
				foreach (DataRow row in dataTable.Rows)
				{
                   _hisserie.Add(new HisserieDTO(row));
                }
            }
        }
    }
}
