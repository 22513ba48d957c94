/*
 * Builds a batch of T-SQL text that changes a sales delivery note's number from an old value to a
 * new one across a set of GESTION tables. It appends that text to a StringBuilder supplied by the
 * caller and runs none of it. The company and letter come from the _Documento field shared with
 * the rest of this partial class, and the two numbers come from the caller. Every statement
 * follows one pattern: update a table's rows from the old number to the new one only if that table
 * holds no row with the new number for the same key.
 */
using brinoria.db;
using System;
using System.Text;
using System.Windows.Forms;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        /// <summary>
        /// toSql is only appended to and never cleared, so any text already in the builder stays in
        /// front of these statements. The statements are added in a fixed order: seven tables keyed
        /// on numero, then PORTES, then two tables keyed on factura. The two numbers are not
        /// checked for null or for being equal. If old equals new and a matching row exists, the
        /// guard finds it and the update is skipped. If no matching row exists, the update matches
        /// nothing.
        /// </summary>
        private void UpdateTablasGestion(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            {
                // The same company and letter fill the placeholders twice. {1}-{3} form the
                // existence check on the new number, {6}-{8} form the update filter on the old
                // number, and {5} is the value written. For example, if C_ALBVEN already has a row
                // for this company, letter and new number, the update for this table is skipped
                // and its rows keep the old number.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                            DB.SQLDatabase("GESTION", "C_ALBVEN"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "C_ALBVEN"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // Each guard looks only at its own table. So D_ALBVEN can be skipped while
                // C_ALBVEN above is renamed, or the other way round, depending on which table
                // already holds the new number.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                            DB.SQLDatabase("GESTION", "D_ALBVEN"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "D_ALBVEN"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // ALB_FPAG uses the same three-column key and the same guard as the two statements
                // above.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                            DB.SQLDatabase("GESTION", "ALB_FPAG"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "ALB_FPAG"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // tipo = 1 appears in both the guard and the update filter. Rows with any other
                // tipo for the new number do not block the update. Rows with any other tipo for
                // the old number keep their old number.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} and tipo=1 ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} and tipo = 1; ",
                            DB.SQLDatabase("GESTION", "CONTADO"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "CONTADO"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // ALBV_ADI repeats the empresa/numero/letra pattern with no extra condition.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                            DB.SQLDatabase("GESTION", "ALBV_ADI"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "ALBV_ADI"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // MULTICA2 follows the same pattern. Its guard is evaluated on its own when the
                // batch runs, not against the outcome of the statements before it.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8} ; ",
                            DB.SQLDatabase("GESTION", "MULTICA2"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "MULTICA2"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);

                // REFALBCLI is the last of the numero-keyed tables. Like every statement here, it
                // ends with a semicolon followed by two blank lines, which keeps the statements
                // apart in the concatenated batch.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and numero = {2} and letra = {3} ) 
                            Update {4} 
                            Set numero = {5} 
                            Where empresa = {6} and numero = {7} and letra = {8}; ",
                            DB.SQLDatabase("GESTION", "REFALBCLI"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "REFALBCLI"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);
            }
            {
                // PORTES stores the number in a column named albaran instead of numero. Company
                // and letter still narrow both the guard and the update.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and albaran = {2} and letra = {3} ) 
                            Update {4} 
                            Set albaran = {5} 
                            Where empresa = {6} and albaran = {7} and letra = {8}; ",
                            DB.SQLDatabase("GESTION", "PORTES"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString((_Documento._Letra)),
                            DB.SQLDatabase("GESTION", "PORTES"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero),
                            DB.SQLString((_Documento._Letra))) + Environment.NewLine + Environment.NewLine);
            }
            {
                // C_FACTVANA is matched only on empresa and factura, and the delivery note number
                // is written into the factura column. With no letter filter, the update renames
                // rows with the old number under any letter of the company. A row with the new
                // number under any letter blocks the update. The placeholder numbering shifts
                // because there is no letra: {3} is the table, {4} the new value, and {5}/{6} the
                // filter.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and factura = {2}) 
                            Update {3} 
                            Set factura = {4}  
                            Where empresa = {5} and factura = {6}; ",
                            DB.SQLDatabase("GESTION", "C_FACTVANA"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLDatabase("GESTION", "C_FACTVANA"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero)) + Environment.NewLine + Environment.NewLine);
            }

            {
                // D_FACTURECT uses the same company-and-factura pattern with no letter filter.
                // This is the final statement, so the builder ends with its two trailing newlines.
                toSql.Append(string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where empresa = {1} and factura = {2}) 
                            Update {3} 
                            Set factura = {4} 
                            Where empresa = {5} and factura = {6}; ",
                            DB.SQLDatabase("GESTION", "D_FACTURECT"),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcNewNumero),
                            DB.SQLDatabase("GESTION", "D_FACTURECT"),
                            DB.SQLString(tcNewNumero),
                            DB.SQLString(_Documento._Empresa),
                            DB.SQLString(tcOldNumero)) + Environment.NewLine + Environment.NewLine);
            }

        }
    }
}
