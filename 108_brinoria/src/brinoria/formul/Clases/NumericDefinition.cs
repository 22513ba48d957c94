/*
 * Builds a value definition from comma-separated "key text" pairs. One constructor parses the
 * given text directly. The XML constructor first loads the stored entries, then reads the column's
 * current VALORES text from the common CAMPOS and TABLAS metadata by field, table and database.
 * When a row is found, the list is rebuilt from that text, and colours that the stored entries had
 * customised are kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace brinoria.formul.Clases
{
	public class NumericDefinition : DefinicionValores
	{
		public NumericDefinition(ColumnDefinition toColumnDefinition, string tcValores) : base(toColumnDefinition)
		{
			_SetValores(tcValores);
		}

        public NumericDefinition(ColumnDefinition toColumnDefinition, XElement toValores) : base(toColumnDefinition, toValores)
        {
            _ComprobarValores();
        }

        private void _ComprobarValores()
        {
            DataTable loResultado = new DataTable();
            // If the query fails or finds no row, the entries loaded from XML stay as they are.
            bool lbResultado = brinoria.db.DB.SQLExec(string.Format("SELECT c.VALORES FROM {0} c INNER JOIN {1} t ON t.ID = c.IDTABLA WHERE c.CAMPO = {2} AND t.TABLA = {3} AND t.BASEDATOS = {4} ",
                                                                       brinoria.db.DB.SQLDatabase("COMUNES", "CAMPOS"),
                                                                       brinoria.db.DB.SQLDatabase("COMUNES", "TABLAS"),
                                                                       brinoria.db.DB.SQLString(this._ColumDefinition._DefEntidad._Campo),
                                                                       brinoria.db.DB.SQLString(this._ColumDefinition._DefEntidad._Tabla),
                                                                       brinoria.db.DB.SQLString(this._ColumDefinition._DefEntidad._DB)),
                                                                       ref loResultado);
            if (lbResultado && loResultado.Rows.Count > 0)
            {
                // Customised entries are captured before _SetValores clears the list; their
                // colours are reapplied only to keys that still exist, and keys that are gone are
                // dropped.
                List<DefinicionValor> loValoresConColorCambiado = _Values.Where(f => f._ColorChanged()).ToList();

                _SetValores(Convert.ToString(loResultado.Rows[0]["VALORES"]));

                foreach (DefinicionValor loDef in loValoresConColorCambiado)
                    {
                        var loValores = _Values.Where(f => f._Key == loDef._Key).ToList();

                        if(loValores.Count > 0)
                        {
                            loValores.First()._Color = loDef._Color;
                        }
                    }
            }
        }

		private void _SetValores(string tcValores)
		{
			this._Values.Clear();

			try
			{
				// A null text throws at Trim inside the try, so it also ends with an empty list.
				if (!string.IsNullOrEmpty(tcValores.Trim()))
				{
					string[] laValores = tcValores.Split(',');

					foreach (string lcValor in laValores)
					{
						string lcTrim = lcValor.Trim();

						// Example: "1 Alta, 2 Baja" gives keys "1" and "2" with values "Alta" and
						// "Baja"; a pair with no space makes IndexOf return -1, Substring throws,
						// and the catch empties the whole list.
						string lcKey = lcTrim.Substring(0, lcTrim.IndexOf(' ')); //Key
						string lcValue = lcTrim.Trim().Substring(lcTrim.IndexOf(' ') + 1); //Value

						this._SetValue(lcKey, lcValue);
					}
				}
			}
			catch
			{
				this._Values.Clear();
			}
		}
	}
}
