/*
 * Creates the actexes table in the ZALLAVIASYS database, keyed by executable name, then attaches
 * defaults to its two text columns. Any failing step copies DB.Error_Message into _ErrorMessage
 * and returns false.
 */
using System;

namespace Instalador.Clases
{
    public class UpdateTableBaseActExes : UpdateTableBase
    {
        public override string _TableName => "actexes";

        public override bool _CreateTable()
        {
            var lcResult = false;

            // The clustered primary key on EJECUTABLE allows each executable only once. The table
            // and its index both go to the zallaviad filegroup.
            lcResult = DB.SQLExec(
                " CREATE TABLE " + DB.SQLDatabase("ZALLAVIASYS", _TableName) + " ( " + Environment.NewLine
                          + " [EJECUTABLE] [char](200) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine
                          + " [CHECKSUM] [char](40) COLLATE Modern_Spanish_CS_AI NOT NULL, " + Environment.NewLine
                          + " [MODIFIED] [datetime] NOT NULL " + Environment.NewLine
                     + " CONSTRAINT [pk__zallaviasys__actexes__id] PRIMARY KEY CLUSTERED  " + Environment.NewLine
                     + " ( " + Environment.NewLine
                         + " [EJECUTABLE] ASC " + Environment.NewLine
                     + " ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " + Environment.NewLine
                 + " ) ON [zallaviad] ");

            if (!lcResult) { _ErrorMessage = DB.Error_Message; return false; }

            // The && chain stops at the first failed default, so the checksum default is skipped
            // if the ejecutable one fails.
            lcResult = lcResult && DBDefaultlValues(this._TableName, "ejecutable", "''", "ZALLAVIASYS");
            lcResult = lcResult && DBDefaultlValues(this._TableName, "checksum", "''", "ZALLAVIASYS");

            if (!lcResult) { _ErrorMessage = DB.Error_Message; return false; }

            return true;
        }
    }
}
