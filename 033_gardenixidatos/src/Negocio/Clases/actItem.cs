/*
 * Reads one typed value for a field id from the current CSV row held by an ImportManager. Each
 * read resolves the id in two steps. First, the ldPlid_D1 row whose IDCAMPO equals ID gives an
 * ID_D. Second, the ldPlid_D row whose ID_RELA equals that ID_D gives a column name. That column
 * is then read from filaCSV through getValue and converted. itemMgr must be assigned before any
 * method other than the constructor runs. When the id has no mapping, the To* methods return their
 * default.
 */
using brinoria.db;
using brinoria.functions;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace gardenix.idatos.Negocio.Clases
{
    public class actItem
    {
        /// <summary>
        /// Must be set before SetData or any To* call. It supplies the two mapping tables, the
        /// current row (filaCSV) and the cell lookup (getValue).
        /// </summary>
        public ImportManager itemMgr;
        /// <summary>
        /// Field id, matched against the IDCAMPO column of itemMgr.ldPlid_D1.
        /// </summary>
        public int ID;
        public Type type;
        /// <summary>
        /// Column name found for ID. It stays empty until a lookup succeeds, and each successful
        /// To* call rewrites it.
        /// </summary>
        public string columna;

        public actItem(int id)
        {
            this.ID = id;
            this.columna = string.Empty;
        }

        public void SetData(DataTable ldPlidD, DataTable ldPlidD1)
        {
            GetColumn();
        }

        /// <summary>
        /// Spreadsheet-style letters to an index from 0, using ASCII 'A' = 65. "C" gives 2. For
        /// "1B": 26 * 1 + 1 = 27. An empty name gives 0.
        /// </summary>
        private int posicionColumna(string nombreColumna)
        {
            int iValor = 0;
            if (nombreColumna.Length == 1)
            {
                iValor = System.Text.Encoding.ASCII.GetBytes(nombreColumna)[0] - 65;
            }
            else if (!string.IsNullOrWhiteSpace(nombreColumna))
            {
                // Only the first two characters are read. The first must be a digit, or
                // Convert.ToInt32 throws FormatException.
                int iNum = Convert.ToInt32(nombreColumna.Substring(0, 1));
                iValor = ((System.Text.Encoding.ASCII.GetBytes("Z")[0] - 65 + 1) * iNum) + (System.Text.Encoding.ASCII.GetBytes(nombreColumna)[1] - 65);
            }
            return iValor;
        }

        private void GetColumn()
        {
            string id = null;
            try
            {
                // If no row has this IDCAMPO, First throws, and the empty catch swallows it. The
                // same happens when IDCAMPO holds a non-numeric value. In both cases id stays null
                // and columna is left unchanged.
                id = (from F in itemMgr.ldPlid_D1.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == this.ID select F).First()["ID_D"].ToString().Trim();
            }
            catch
            {
            }
            // Only null is checked here, so an empty ID_D still runs the second lookup and
            // searches for an ID_RELA equal to "".
            if (id != null)
            {
                // This second lookup sits outside the try. If no ldPlid_D row has a matching
                // ID_RELA, First throws InvalidOperationException to the caller.
                this.columna = (from F in itemMgr.ldPlid_D.Rows.OfType<DataRow>() where Convert.ToString(F["ID_RELA"]).Trim() == id select F).First()["COLUMNA"].ToString().Trim();
            }
        }

        /// <summary>
        /// Each To* method repeats the two-step lookup itself rather than reusing columna. def is
        /// returned only when the first step finds no row or yields an empty ID_D.
        /// </summary>
        public int ToInt32(int def = 0)
        {
            int retval = def;
            string id = string.Empty;
            try
            {
                id = (from F in itemMgr.ldPlid_D1.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == this.ID select F).First()["ID_D"].ToString().Trim();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(id))
            {
                this.columna = (from F in itemMgr.ldPlid_D.Rows.OfType<DataRow>() where Convert.ToString(F["ID_RELA"]).Trim() == id select F).First()["COLUMNA"].ToString().Trim();
                // Conversion errors are not caught, so a cell that is not numeric throws instead
                // of falling back to def.
                retval = Convert.ToInt32(itemMgr.getValue(this.columna, itemMgr.filaCSV));
            }
            return retval;
        }
        public string ToString(string def = "")
        {
            string retval = def;
            string id = string.Empty;
            try
            {
                id = (from F in itemMgr.ldPlid_D1.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == this.ID select F).First()["ID_D"].ToString().Trim();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(id))
            {
                this.columna = (from F in itemMgr.ldPlid_D.Rows.OfType<DataRow>() where Convert.ToString(F["ID_RELA"]).Trim() == id select F).First()["COLUMNA"].ToString().Trim();
                retval = Convert.ToString(itemMgr.getValue(this.columna, itemMgr.filaCSV));
            }
            return retval;
        }
        public bool ToBoolean(bool def = false)
        {
            bool retval = def;
            string id = string.Empty;
            try
            {
                id = (from F in itemMgr.ldPlid_D1.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == this.ID select F).First()["ID_D"].ToString().Trim();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(id))
            {
                this.columna = (from F in itemMgr.ldPlid_D.Rows.OfType<DataRow>() where Convert.ToString(F["ID_RELA"]).Trim() == id select F).First()["COLUMNA"].ToString().Trim();
                // If the cell arrives as text, only "true" or "false" in any letter case convert.
                // Text such as "1" or "S" throws FormatException.
                retval = Convert.ToBoolean(itemMgr.getValue(this.columna, itemMgr.filaCSV));
            }
            return retval;
        }
        public DateTime ToDateTime(DateTime? dt = null)
        {
            // With no argument, the fallback is the moment of the call rather than a fixed date.
            DateTime retval = (dt ?? DateTime.Now);
            string id = string.Empty;
            try
            {
                id = (from F in itemMgr.ldPlid_D1.Rows.OfType<DataRow>() where Convert.ToInt32(F["IDCAMPO"]) == this.ID select F).First()["ID_D"].ToString().Trim();
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(id))
            {
                this.columna = (from F in itemMgr.ldPlid_D.Rows.OfType<DataRow>() where Convert.ToString(F["ID_RELA"]).Trim() == id select F).First()["COLUMNA"].ToString().Trim();
                retval = Convert.ToDateTime(itemMgr.getValue(this.columna, itemMgr.filaCSV));
            }
            return retval;
        }
    }
}
