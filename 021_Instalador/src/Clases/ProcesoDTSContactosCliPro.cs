/*
 * For customers and then suppliers, merges the contact table (cont_cli/cont_pro) and the phone
 * table (telf_cli/telf_pro) into one table (contlf_cli/contlf_pro), but only while that target is
 * empty. Rows are read into DataTables and merged in memory into a table shaped like the target,
 * then inserted in batches of 100. Phones are walked figure by figure. A phone whose number
 * matches a contact of the same figure becomes a combined row and uses up that contact, and the
 * figure's leftover contacts follow its phones. Contacts of figures without a usable phone are
 * added last.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;

namespace Instalador.Clases
{
    public class ProcesoDTSContactosCliPro : ProcesoDTSPostBase
    {
        #region Declaraciones

        InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Reads through _oInfoGrupo, which only _Execute sets, so it throws NullReferenceException
        /// before then.
        /// </summary>
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }

        #endregion

        #region Constructores

        public ProcesoDTSContactosCliPro()
        {
        }

        #endregion

        #region Propiedades
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> list = new List<AccionProcesoAdicional>();
                list.Add(AccionProcesoAdicional.Gestion);
                return list;
            }
        }
        public override string _Descripcion
        {
            get
            {
                return "Unificación tablas teléfonos y contactos (clientes, proveedores) en tablas CONTLF_CLI CONTLF_PRO.";
            }
        }
        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Ejecución del proceso
        /// <summary>
        /// Returns true in every case; failed inserts are only reported through NotificarError.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            if (toAction != AccionProcesoAdicional.Gestion)
                return true;

            // The field name drives table and column names through its first three letters:
            // "cliente" gives cli and "proveedor" gives pro.
            UnificarContacTelefs("cliente"); 
            UnificarContacTelefs("proveedor"); 
            return true;
        }
        #endregion

        #region Privados
        public void UnificarContacTelefs(string tcCampo)
        {
            string lcTableContacto = "contlf_" + tcCampo.Substring(0, 3);
            string lcTableCont = "cont_" + tcCampo.Substring(0, 3);
            string lcTableTelefono = "telf_" + tcCampo.Substring(0, 3);

            DataTable loTableCurUni = new DataTable();
            DataTable loTableCurCon = new DataTable();
            DataTable loTableCurTel = new DataTable();

            // The extra predet_tel column, false here, marks rows that came from a phone flagged
            // as default. The result also serves as the shape of the in-memory target.
            DB.SQLExec(@"select *, " + DB.SQLFalse() + @" as predet_tel from " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTableContacto) + " ", ref loTableCurUni);

            // Any existing row, including one left by a partly failed earlier load, makes this
            // pass skip that figure type entirely.
            if (loTableCurUni.Rows.Count > 0)
            {
                Functions._DisposeDatatable(loTableCurUni);
                return;
            }
            // With the key on figure and line, adding a row that repeats a line number for the
            // same figure throws ConstraintException. So lines have to run without repeats within
            // each figure.
            loTableCurUni.PrimaryKey = new DataColumn[] { loTableCurUni.Columns[tcCampo], loTableCurUni.Columns["linea"] };

            DB.SQLExec(@"select " + tcCampo + " as figura, * from " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTableCont)
                                        + " where " + tcCampo + "!=' ' and (persona != ' '  or cargo!=' ' or email!=' ' or telefono!=' ')", ref loTableCurCon);

            DB.SQLExec(@"select " + tcCampo + " as figura, * from " + DB.SQLDatabaseReal(_cDataBaseGestion, lcTableTelefono)
                                        + " where " + tcCampo + "!=' ' and (telefono != ' '  or texto!=' ')", ref loTableCurTel);

            // Contacts are sorted by figure. Phones are sorted by figure and then by orden
            // descending, so a phone flagged as default comes first within its figure.
            DataTable loTableOrderCurCon = new DataView(loTableCurCon, "", "figura ASC", DataViewRowState.CurrentRows).ToTable();
            DataTable loTableOrderCurTel = new DataView(loTableCurTel, "", "figura ASC, orden DESC", DataViewRowState.CurrentRows).ToTable();

            // bucle que recorre las claves de clientes o proveedores de telefonos
            int lnlinia = 1;

            string lcCliente = "";
            string lcTelefono = "";
            string lcClienteRow = "";

            bool llPredentCon = false;
            bool llExisteContac = false;
            bool llPredetTel = false;

            foreach (DataRow loDatarowCurCel in loTableOrderCurTel.Rows)
            {
                lcTelefono = Convert.ToString(loDatarowCurCel["telefono"]);
                // Phones kept by the query only for their text have a blank number and are
                // skipped, so they add no row.
                if (!string.IsNullOrWhiteSpace(lcTelefono))
                {
                    lcClienteRow = Convert.ToString(loDatarowCurCel["figura"]);
                    // When the figure changes, the previous figure's leftover contacts are added
                    // after its phones, numbered from the current line. On the first phone
                    // lcCliente is empty and tratarDatosCliente returns at once.
                    if (lcClienteRow != lcCliente)
                    {
                        tratarDatosCliente(loTableOrderCurCon, loTableCurUni, lcCliente, lnlinia, tcCampo);
                        lcCliente = lcClienteRow;
                        llPredentCon = false;
                        lnlinia = 1;
                    }

                    loTableOrderCurCon.CaseSensitive = false;

                    // Matches a contact of the same figure with the same number; the table was set
                    // above to compare ignoring case.
                    DataRow[] toRowCurCon = loTableOrderCurCon.Select("figura=" + DB.SQLString(lcClienteRow) + " and telefono=" + DB.SQLString(lcTelefono));

                    llExisteContac = toRowCurCon.Count() > 0;
                    llPredetTel = llExisteContac && !llPredentCon;

                    // Kind 0 (combined phone and contact, tipo 1) when a contact matched, kind 1
                    // (phone only, tipo 2) when not.
                    tratarTablaContactosTelefono(loTableCurUni, loDatarowCurCel,
                                                    llExisteContac ? toRowCurCon[0] : null,
                                                    !llExisteContac ? 1 : 0, lnlinia, tcCampo, false, llPredetTel);

                    // Once a phone of this figure has matched, the flag stays set, so only the
                    // first matched phone of a figure gets the default mark.
                    llPredentCon = llPredentCon || llExisteContac;

                    lnlinia++;
                    
                    // Removing the matched contact stops a second phone with the same number from
                    // pairing with it, and keeps it out of the leftover contacts. AcceptChanges
                    // drops the deleted row, because reading a field of a Deleted row in the later
                    // loops would throw DeletedRowInaccessibleException.
                    if (llExisteContac)
                    {
                        // lo borro pra el siguiente recorrido de la tabbla de contactos
                        toRowCurCon[0].Delete();
                        loTableOrderCurCon.AcceptChanges();
                    }
                }
            }

            // The loop closes a figure only when the next one starts, so the last figure is
            // finished here.
            tratarDatosCliente(loTableOrderCurCon, loTableCurUni, lcCliente, lnlinia, tcCampo);

            // Tratar la nueva tabla con los continuks que no han sido borrados
            tratarTablaContactos(loTableOrderCurCon, loTableCurUni, tcCampo);

            volcarTablaUnifAServer(loTableCurUni, tcCampo);

            Functions._DisposeDatatable(loTableCurUni);
            Functions._DisposeDatatable(loTableCurCon);
            Functions._DisposeDatatable(loTableCurTel);
            Functions._DisposeDatatable(loTableOrderCurCon);
            Functions._DisposeDatatable(loTableOrderCurTel);
        }

        /// <summary>
        /// Sets the figure's default row and adds its leftover contacts. First choice is a combined
        /// row already marked predet. Failing that, the first row flagged predet_tel (a default
        /// phone) is marked predet. Only when neither exists do the added contacts keep their own
        /// orden flag as predet.
        /// </summary>
        private void tratarDatosCliente(DataTable tdtCurCon, DataTable tdtCurUni, string tcCliente, int tnLinia, string tcCampo)
        {
            bool llPredentTelTel = false;

            if (string.IsNullOrWhiteSpace(tcCliente))
                return;

            tdtCurUni.CaseSensitive = false;
            DataRow[] toRowCurTel = tdtCurUni.Select(tcCampo + "=" + DB.SQLString(tcCliente) + " and predet=true");

            llPredentTelTel = toRowCurTel.Count() == 0;

            // Buscar contacto principal hasta ahora
            if (llPredentTelTel)
            {
                toRowCurTel = tdtCurUni.Select(tcCampo + "=" + DB.SQLString(tcCliente) + " and predet_tel=true");
                if (toRowCurTel.Count() > 0)
                {
                    toRowCurTel[0]["predet"] = true;
                    llPredentTelTel = false;
                }
            }

            tdtCurCon.CaseSensitive = false;
            DataRow[] toRowCurCon = tdtCurCon.Select("figura=" + DB.SQLString(tcCliente));

            foreach (DataRow toDataRowCon in toRowCurCon)
            {
                tratarTablaContactosTelefono(tdtCurUni, null, toDataRowCon, 2, tnLinia, tcCampo, llPredentTelTel);
                tnLinia++;
            }

            bool llDelete = false;

            // Borrar las lineas tartadas
            foreach (DataRow toDataRowCon in toRowCurCon)
            {
                // Deleting every handled contact leaves only contacts of figures with no phone for
                // tratarTablaContactos.
                toDataRowCon.Delete();
                llDelete = true;
            }
            if (llDelete)
                tdtCurCon.AcceptChanges();

        }

        /// <summary>
        /// Adds the contacts still unused, which belong to figures with no usable phone. Rows come
        /// sorted by figure, so line numbers start again at 1 for each figure, and predet follows
        /// each contact's orden flag.
        /// </summary>
        private void tratarTablaContactos(DataTable tdtCurCon, DataTable tdtCurUni, string tcCampo) 
        { 
            string lcClienteAnt = string.Empty;
            string lcCliente = string.Empty;
            int lnlinia = 1;

            foreach (DataRow toRowCurCon in tdtCurCon.Rows)
            {
                lcCliente = Convert.ToString(toRowCurCon["figura"]);
                if (lcCliente != lcClienteAnt)
                {
                    lcClienteAnt = lcCliente;
                    lnlinia = 1;
                }
                tratarTablaContactosTelefono(tdtCurUni, null, toRowCurCon, 2, lnlinia, tcCampo, true);
                lnlinia++;
            }
        }

        /// <summary>
        /// tnActuaTabla 0 builds a combined row, 1 a phone-only row and 2 a contact-only row. tipo
        /// becomes 1 for a combined row and 2 for the other two.
        /// </summary>
        private void tratarTablaContactosTelefono(DataTable tdtCurUni, DataRow toRowCurTel, DataRow toRowCurCon, int tnActuaTabla, int tnLinia, string tcCampo, bool tlPredentCon, bool tlPredetTel = false)
        {
            string lcLintelfCli = string.Empty;
            string lcLincontCli = string.Empty;

            lcLintelfCli = "lintelf" + tcCampo.Substring(0, 3);
            lcLincontCli = "lincont" + tcCampo.Substring(0, 3);

            DataRow toRow = tdtCurUni.NewRow();
            toRow["linea"] = tnLinia;

            if (tnActuaTabla == 0 || tnActuaTabla == 1)
            {
                toRow[tcCampo] = Convert.ToString(toRowCurTel["figura"]);
                toRow["telefono"] = Convert.ToString(toRowCurTel["telefono"]);
                toRow["observa"] = Convert.ToString(toRowCurTel["texto"]);
                toRow[lcLintelfCli] = Convert.ToInt32(toRowCurTel["linea"]);
                toRow[lcLincontCli] = 0;
                toRow["predet_tel"] = Convert.ToBoolean(toRowCurTel["orden"]);
                toRow["predet"] = tlPredetTel;
                toRow["persona"] = "";
                toRow["cargo"] = "";
                toRow["email"] = "";
            }
            // For a combined row this overwrites figure and number with the contact's values,
            // which are equal by the match; observa keeps the phone text.
            if (tnActuaTabla == 0 || tnActuaTabla == 2)
            {
                if (toRowCurCon != null)
                {
                    toRow[tcCampo] = Convert.ToString(toRowCurCon["figura"]);
                    toRow["telefono"] = Convert.ToString(toRowCurCon["telefono"]);
                    toRow["persona"] = Convert.ToString(toRowCurCon["persona"]);
                    toRow["cargo"] = Convert.ToString(toRowCurCon["cargo"]);
                    toRow["email"] = Convert.ToString(toRowCurCon["email"]);
                    toRow[lcLincontCli] = Convert.ToInt32(toRowCurCon["linea"]);
                }
                // A contact-only row has no phone line or text, so they default to 0 and "".
                if (toRow[lcLintelfCli] == System.DBNull.Value)
                    toRow[lcLintelfCli] = 0;

                if (toRow["observa"] == System.DBNull.Value)
                    toRow["observa"] = "";

                // predet is set here only for contact-only rows; a combined row keeps the
                // tlPredetTel value from above.
                if (tnActuaTabla == 2)
                    toRow["predet"] = tlPredentCon && toRowCurCon != null ? Convert.ToBoolean(toRowCurCon["orden"]) : false;
            }

            toRow["tipo"] = tnActuaTabla == 0 ? 1 : 2;

            tdtCurUni.Rows.Add(toRow);
        }

        /// <summary>
        /// Builds INSERT statements joined by ";" and runs them every 100 rows. The counter starts
        /// at 1 and reaches 100 on the 100th row, which runs 100 statements and resets. A failed
        /// batch is reported and the loop goes on.
        /// </summary>
        private void volcarTablaUnifAServer(DataTable tdtCurUni, string tcCampo) 
        {
            string lcinsert = string.Empty; 
            string lctable = "contlf_" + tcCampo.Substring(0, 3);
            int lnRecort = 1;

            foreach (DataRow toRowCur in tdtCurUni.Rows)
            {
                lcinsert = lcinsert + 
                    "insert into " + DB.SQLDatabaseReal(_cDataBaseGestion, lctable)
                        + " (" + tcCampo + ", linea, predet, persona, cargo, telefono, observa, email, lincont" 
                        + tcCampo.Substring(0, 3) + ", lintelf" + tcCampo.Substring(0, 3) + ", tipo) values "
                        + "(" + DB.SQLString(Convert.ToString(toRowCur[tcCampo]))
                        + "," + DB.SQLString(Convert.ToInt32(toRowCur["linea"])) 
                        + "," + DB.SQLString(Convert.ToBoolean(toRowCur["predet"])) 
                        + "," + DB.SQLString(Convert.ToString(toRowCur["persona"])) 
                        + "," + DB.SQLString(Convert.ToString(toRowCur["cargo"]))
                        + "," + DB.SQLString(Convert.ToString(toRowCur["telefono"])) 
                        + "," + DB.SQLString(Convert.ToString(toRowCur["observa"])) 
                        + "," + DB.SQLString(Convert.ToString(toRowCur["email"])) 
                        + "," + DB.SQLString(Convert.ToInt32(toRowCur["lincont" + tcCampo.Substring(0, 3)]))
                        + "," + DB.SQLString(Convert.ToInt32(toRowCur["lintelf" + tcCampo.Substring(0, 3)])) 
                        + "," + DB.SQLString(Convert.ToInt32(toRowCur["tipo"])) 
                    + ");";

                if (lnRecort % 100 == 0)
                {
                    if (!DB.SQLExec(lcinsert))
                        NotificarError("ERROR Se ha producido un error en la actualización de la tabla " + lctable + $". {Environment.NewLine + DB.Error_Message}.");
                    
                    lnRecort = 1;
                    lcinsert = "";
                }
                else
                    lnRecort++;
            }
            // A counter above 1 means statements are still queued; with exactly 100 rows nothing
            // is left and no extra call is made.
            if(lnRecort > 1)
            {
                if (!DB.SQLExec(lcinsert))
                    NotificarError("ERROR Se ha producido un error en la actualización de la tabla " + lctable + $". {Environment.NewLine + DB.Error_Message}.");
            }
        }

        #endregion

    }
}
