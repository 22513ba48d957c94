/*
 * Builds SQL for a sales delivery note whose number changes, and updates single fields on its
 * add-on table. The OFFLINE and ticket methods only append statements to a StringBuilder owned by
 * the caller, so nothing runs until the caller executes that batch. ModificarDocumento instead
 * runs its UPDATE at once against the table from TablaSql, filtered by CondicionSql. It will not
 * move a ticket's ESTADO back below 2 once the stored value is above 1.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using brinoria.db;
using brinoria.@global;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        #region Métodos

        // Actualitza l'albarà a la taula OFFLINE.CTRL_ALBV.
        private void UpdateTablasOFFLINE(string tcOldNumero, string tcNewNumero, ref StringBuilder toSql)
        {
            // The builder is left untouched unless the OFFLINE module is active.
            if (EW_GLOBAL._ModuloActivo("OFFLINE"))
            {
                // The wc_any variable is written into EJERCICIO, so the year is taken from global
                // state at call time rather than from the document.
                string serie = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
                // The NOT EXISTS guard skips the renumbering when a row with the new number
                // already exists for the same year, company and letter, so the update never
                // produces two rows with that key.
                toSql.Append((string.Format(@"
                            IF NOT EXISTS(SELECT * FROM {0} 
                            Where EJERCICIO = {1} and empresa = {2} and NUMERO = {3} and LETRA = {4} ) 
                            Update {5} 
                            Set NUMERO = {6} 
                            Where EJERCICIO = {7} and empresa = {8} and NUMERO = {9} and LETRA = {10} ; ",
                    DB.SQLDatabase("OFFLINE", "CTRL_ALBV"),
                    DB.SQLString(serie, 0, ' ', false),
                    DB.SQLString(base._Documento._Empresa),
                    DB.SQLString(tcNewNumero, 0, ' ', false),
                    DB.SQLString(base._Documento._Letra),
                    DB.SQLDatabase("OFFLINE", "CTRL_ALBV"),
                    DB.SQLString(tcNewNumero, 0, ' ', false),
                    DB.SQLString(serie, 0, ' ', false),
                    DB.SQLString(base._Documento._Empresa),
                    DB.SQLString(tcOldNumero, 0, ' ', false),
                    DB.SQLString(base._Documento._Letra)
                )) + Environment.NewLine + Environment.NewLine);
            }
        }

        /// <summary>
        /// Appends deletions keyed by the new number, using the same wc_any year and the document's
        /// company and letter as the OFFLINE update.
        /// </summary>
        private void BorrarFCTicketsNuevo(string tcNewNumero, ref StringBuilder toSql)
        {
            string serie = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            toSql.Append((string.Format(@"
                           DELETE FROM {0} 
                           Where empresa = {1} and numero = {2} 
                           and letra = {3} and ejercicio = {4}; ",
                DB.SQLDatabase("FACTUCERT", "FCTICKETS"),
                DB.SQLString(base._Documento._Empresa),
                DB.SQLString(tcNewNumero, 0, ' ', false),
                DB.SQLString(base._Documento._Letra),
                DB.SQLString(serie, 0, ' ', false)
            )) + Environment.NewLine + Environment.NewLine);
            // The ESTVERICER deletion is added only when the VeriFactu certification system is
            // enabled; otherwise only FCTICKETS is cleared.
            if ((!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu))
            {
                return;
            }
            toSql.Append((string.Format(@"
                               DELETE FROM {0} 
                               Where empresa = {1} and numero = {2} 
                               and letra = {3} and ejercicio = {4}; ",
                DB.SQLDatabase("FACTUCERT", "ESTVERICER"),
                DB.SQLString(base._Documento._Empresa),
                DB.SQLString(tcNewNumero, 0, ' ', false),
                DB.SQLString(base._Documento._Letra),
                DB.SQLString(serie, 0, ' ', false)
            )) + Environment.NewLine + Environment.NewLine);
        }

        /// <summary>
        /// Does nothing when no document is loaded; the field name goes into the SQL text as given,
        /// and only the value is formatted by SQLString.
        /// </summary>
        private void ModificarDocumento(string tcCampo, Int32 tnValor)
        {
            if ((base._Documento == null))
            {
                return;
            }
            // TrimEnd lets the comparison with "FCTICKETS" below match even if TablaSql returns
            // trailing spaces.
            String loTabla = TablaSql().TrimEnd();
            System.String SQLCommand = ("UPDATE " 
                        + (DB.SQLDatabase(FACTUCERT._NombreAddOn, loTabla) 
                        + (" SET " 
                        + (tcCampo 
                        + (" = " 
                        + (DB.SQLString(tnValor, 0, ' ', false) 
                        + (" " 
                        + CondicionSql())))))));
            // The guard covers only the ESTADO field of FCTICKETS, matched case-insensitively and
            // ignoring surrounding spaces; any other field or table is updated directly.
            if ((loTabla.Equals("FCTICKETS") 
                        && tcCampo.ToLower().Trim().Equals("estado")))
            {
                // Applies when the new value is below 2. For example, a new value of 1 against a
                // stored ESTADO of 2 returns without updating, while a new value of 2 or more
                // always updates.
                if (tnValor.CompareTo(2).Equals(-1))
                {
                    DataTable loRegistro = new DataTable();
                    // If the SELECT fails or finds no row, the check does not block and the update
                    // goes ahead.
                    if ((DB.SQLExec(("SELECT ESTADO FROM " 
                                        + (DB.SQLDatabase(FACTUCERT._NombreAddOn, loTabla) + (" " + (CondicionSql() + " "))))
                                        , ref loRegistro, 0, false) 
                                        && (loRegistro.Rows.Count > 0 
                                        && (Convert.ToInt32(loRegistro.Rows[0]["ESTADO"]) > 1))))
                    {
                        return;
                    }
                }
            }
            DB.SQLExec(SQLCommand);
        }
        #endregion Métodos
    }
}
