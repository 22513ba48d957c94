/*
 * Creates the acttables table in ZALLAVIASYS, with one row per database and table pair, three
 * 64-character text columns and a modification time. It then adds empty-string defaults to its
 * five text columns. A failed CREATE returns false at once, and failures while adding defaults are
 * collected through an && chain.
 */
using System;

namespace Instalador.Clases
{
    public class UpdateTableBaseActTables : UpdateTableBase
    {
        /// <summary>
        /// This upper-case name still matches the lower-case table created below, because
        /// DBDefaultlValues lower-cases the table name when it builds its ALTER TABLE statement.
        /// </summary>
        public override string _TableName => @"ACTTABLES";

        public override bool _CreateTable()
        {
            bool lValidarde = true;
            string ccSql;
                     
            // The clustered primary key spans DBREAL and TABLA, so a table name may repeat across
            // databases but not within one.
            ccSql = ""
                  + " CREATE TABLE " + DB.SQLDatabase("ZALLAVIASYS", "acttables") + "("  + Environment.NewLine
                  + " [DBREAL] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL, "  + Environment.NewLine
                  + " [TABLA] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, "  + Environment.NewLine
                  + " [ESTRUCTURA] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL, "  + Environment.NewLine
                  + " [INDICES] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL, "  + Environment.NewLine
                  + " [CONTENIDO] [char](64) COLLATE Modern_Spanish_CS_AI NOT NULL, "  + Environment.NewLine
                  
                  + " [MODIFIED] [datetime] NOT NULL "  + Environment.NewLine
                  + " CONSTRAINT [pk__zallaviasys__acttables__id] PRIMARY KEY CLUSTERED "  + Environment.NewLine
                      + " ( "  + Environment.NewLine
                           + " [DBREAL] ASC, [TABLA] ASC "  + Environment.NewLine 
                      + " ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] "  + Environment.NewLine
                  + " ) ON [zallaviad] ";  

            if (! DB.SQLExec(ccSql))
            {
                _ErrorMessage = DB.Error_Message;
                return false;
            }
            // Each step runs only while all earlier defaults succeeded. After the first failure
            // the rest are skipped and lValidarde stays false.
            lValidarde = lValidarde && DBDefaultlValues(this._TableName, "dbreal", "''", "ZALLAVIASYS");
            lValidarde = lValidarde && DBDefaultlValues(this._TableName, "tabla", "''", "ZALLAVIASYS");
            lValidarde = lValidarde && DBDefaultlValues(this._TableName, "estructura", "''", "ZALLAVIASYS");
            lValidarde = lValidarde && DBDefaultlValues(this._TableName, "indices", "''", "ZALLAVIASYS");
            lValidarde = lValidarde && DBDefaultlValues(this._TableName, "contenido", "''", "ZALLAVIASYS");

            if (!lValidarde) { _ErrorMessage = DB.Error_Message; }
            return lValidarde;
        }

    
    }
}
