/*
 * Copies the current balance design into other company groups or other exercises, and prints
 * design listings. ExportarGrupo and ExportarEjercicio each offer their candidate targets in a
 * multi-select Seleccionar dialog. A first pass finds which of the ticked targets already hold a
 * design with this _Codigo and asks before anything is overwritten. A second pass resolves each
 * target's database through EJERCICI.CONEXION and runs the balance* helpers, which delete and then
 * re-insert the design's rows table by table. _Pb picks the design table and the extra tables that
 * go with it. The print methods fill a btImprimir and trigger it.
 */
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.formul.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class DisenoBalances
    {

        #region Métodos públicos

        public void ExportarGrupo()
        {
            // Takes the four characters at positions 4 to 7 of the trimmed common-database name,
            // so a name shorter than eight characters throws ArgumentOutOfRangeException. The
            // result is used as the current group's code: it is left out of the candidate list,
            // and target databases are later addressed as [COMU + code].
            string lcTaula = DB.DbComunes.Trim().Substring(4, 4);
            // The returned value filters gruposemp.codpripal below, so the list holds only groups
            // that share this principal code with the current group.
            string codigoPrincipal = GrupoempTools._Obtener_CodGrupoPripal(lcTaula);
            string lcSql = string.Empty;
            string lcConexion = string.Empty;
            string lcBalanceDatabase = string.Empty;
            string lcTabla = string.Empty;
            DataTable dataTableGrupoEmp = new DataTable();
            DataTable dataTable = new DataTable();

            // Sel starts as a false bit in every row and is the checkbox column the dialog toggles
            // (_CampoSeleccion = "Sel"). Excluding the current group keeps the design from being
            // exported onto itself.
            lcSql = (" SELECT cast(0 as bit) as Sel, codigo, nombre " + " FROM " + DB.SQLDatabase("ZALLAVIASYS", "gruposemp") + " WHERE codpripal = " + DB.SQLString(codigoPrincipal) + " AND codigo != " + DB.SQLString(lcTaula));
            DB.SQLExec(lcSql, ref dataTableGrupoEmp);

            // With no other group in the same principal group, the method returns without showing
            // any message.
            if (dataTableGrupoEmp != null && dataTableGrupoEmp.Rows.Count > 0)
            {
                var lofrmseleccionar = new Seleccionar()
                {
                    _Boto_Aceptar = true,

                    #region dimensionar

                    MinimumSize = new Size(400, 250),
                    MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width,
                        Screen.PrimaryScreen.Bounds.Height - 100),
                    _Ajustar_Alto_A_Registros = true,
                    _HeightMin = 250,

                    #endregion dimensionar

                    _Texto_Cancelar = "&Salir",
                    _Redimensionable = false,
                    _MultipleSeleccion = true,
                    _Titulo = "Grupos de empresa",
                    _Texto_Aceptar = "&Aceptar",

                    _DataTable = dataTableGrupoEmp,

                    _MostrarCheckTodos = true,

                    _CampoSeleccion = "Sel",
                    _Info = "Este proceso creará un nuevo diseño con las mismas características que el diseño original en los grupos seleccionados",

                };
                // The handler leaves only the Sel column editable, so the user can tick groups but
                // cannot change their code or name.
                lofrmseleccionar._AfterLoadEvent += new Seleccionar._AfterLoad(LoFormSeleccionar__AfterLoadEvent);
                lofrmseleccionar._ShowDialog();

                // The ticked state is read back from the same _DataTable the dialog was given. Any
                // result other than OK ends the method without writing anything.
                if (lofrmseleccionar.DialogResult == DialogResult.OK)
                {
                    var lcEmpresas = string.Empty;
                    var lcComa = string.Empty;
                    var lcError = string.Empty;
                    var lgExportarDiseno = true;

                    // First pass, read-only: for each ticked group it checks whether the design
                    // already exists there, so the overwrite warning can name every clash at once.
                    foreach (DataRow dr in lofrmseleccionar._DataTable.Rows)
                    {
                        if (Convert.ToBoolean(dr["Sel"]))
                        {
                            // The group's default exercise (PREDET = 1) supplies CONEXION, the
                            // database that holds its designs. Only exactly one default row
                            // counts; zero or several rows skip the group silently in both passes.
                            lcSql = (" SELECT CONEXION FROM [COMU" + Convert.ToString(dr["codigo"]) + "].dbo.EJERCICI ");
                            lcSql = lcSql + " WHERE PREDET = 1 ";
                            DB.SQLExec(lcSql, ref dataTable);

                            if (dataTable.Rows.Count == 1)
                            {
                                lcConexion = dataTable.Rows[0]["CONEXION"].ToString().TrimEnd();
                                lcSql = " SELECT * FROM [" + lcConexion + "].dbo.";
                                // _Pb selects the design table. B uses CTAANUAL, P uses PERANUAL,
                                // and N, T and F share ECPN, where tipo holds the same letter.
                                // lcBalanceDatabase keeps that name for the copy pass.
                                switch (_Pb)
                                {
                                    case "B":
                                        lcBalanceDatabase = "CTAANUAL";
                                        // WHERE 1=1 lets the CODIGO condition below be appended
                                        // with AND in every branch.
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE 1=1 ";
                                        break;

                                    case "P":
                                        lcBalanceDatabase = "PERANUAL";
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE 1=1 ";
                                        break;

                                    case "N":
                                    case "T":
                                    case "F":
                                        lcBalanceDatabase = "ECPN";
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE tipo = " + DB.SQLString(_Pb);
                                        break;
                                }
                                lcSql = lcSql + " AND CODIGO = " + DB.SQLString(_Codigo);

                                DB.SQLExec(lcSql, ref dataTable);
                                // Any matching row means this group already has a design with the
                                // same code. Example: clashes in groups 0002 and 0005 give the
                                // list "0002, 0005".
                                if (dataTable.Rows.Count > 0)
                                {
                                    lcEmpresas = lcEmpresas + lcComa + Convert.ToString(dr["codigo"]).TrimEnd();
                                    // The separator is set only after the first code is added, so
                                    // the list never starts with a comma.
                                    if (string.IsNullOrWhiteSpace(lcComa))
                                    {
                                        lcComa = ", ";
                                    }
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcEmpresas))
                    {
                        // The question defaults to No (Button2). Answering No cancels the export
                        // for every selected group, not only for the groups that clash.
                        if (DialogResult.No == functions.FUNCTIONS._MessageBox("Se ha detectado que el diseño ya existe en los siguientes grupos: " + lcEmpresas + Environment.NewLine + Environment.NewLine +
                                       "Si continua con el proceso se reemplazará el diseño en los grupos de empresa seleccionados. ¿ Desea continuar ? ",
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true))
                        {
                            lgExportarDiseno = false;
                        }
                    }

                    // Second pass: the CONEXION lookup is repeated per group. lcBalanceDatabase is
                    // the value left by the first pass; because it depends only on _Pb, it is the
                    // same for every group.
                    if (lgExportarDiseno)
                    {
                        // Realizar el proceso de exportación

                        foreach (DataRow dr in lofrmseleccionar._DataTable.Rows)
                        {
                            if (Convert.ToBoolean(dr["Sel"]))
                            {
                                lcSql = (" SELECT CONEXION FROM [COMU" + Convert.ToString(dr["codigo"]) + "].dbo.EJERCICI ");
                                lcSql = lcSql + " WHERE PREDET = 1 ";
                                DB.SQLExec(lcSql, ref dataTable);

                                if (dataTable.Rows.Count == 1)
                                {
                                    lcConexion = dataTable.Rows[0]["CONEXION"].ToString().TrimEnd();
                                    // The main design rows are replaced first, then the ANUALES
                                    // lines for _Pb. T designs also copy their column and
                                    // ANUALES_IS rows, and F designs copy column, observation and
                                    // sign rows.
                                    balanceMante(lcBalanceDatabase, lcConexion);
                                    balanceAnuales(lcConexion);
                                    if (_Pb == "T")
                                    {
                                        balanceECPNB(lcConexion);
                                    }
                                    if (_Pb == "F")
                                    {
                                        balanceEFE(lcConexion);
                                    }

                                }
                            }
                        }
                        // The message is set whenever the user confirms, even if no selected group
                        // passed the single-default-exercise check.
                        _Info_Message = "Proceso finalizado";
                    }
                }
            }
        }

        private void LoFormSeleccionar__AfterLoadEvent(object sender)
        {
            // sender is the Seleccionar form that raised _AfterLoad; its _Grid columns are
            // available only once the form has loaded.
            foreach (DataGridViewColumn col in ((Seleccionar)sender)._Grid.Columns)
            {
                col.ReadOnly = (col.Name != "Sel");
            }
        }

        /// <summary>
        /// Works like ExportarGrupo, but the targets are other exercises in the current COMUNES
        /// database rather than other groups.
        /// </summary>
        public void ExportarEjercicio()
        {
            // The current exercise comes from the global wc_any and is excluded from the list
            // below, so the design is never copied onto its own exercise.
            string lcEjercicio = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_any"));
            string lcSql = string.Empty;
            string lcConexion = string.Empty;
            string lcBalanceDatabase = string.Empty;
            string lcTabla = string.Empty;
            DataTable dataTableEjercicios = new DataTable();
            DataTable dataTable = new DataTable();

            // [any] is bracketed because ANY is a reserved word in SQL Server. The exercise year
            // is exposed as codigo, the same column name the group export uses.
            lcSql = (" SELECT cast(0 as bit) as Sel, [any] as codigo " + " FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] != " + DB.SQLString(lcEjercicio));
            DB.SQLExec(lcSql, ref dataTableEjercicios);

            if (dataTableEjercicios != null && dataTableEjercicios.Rows.Count > 0)
            {
                //Seleccionar Ejercicio
                var lofrmseleccionar = new Seleccionar()
                {
                    _Boto_Aceptar = true,

                    #region dimensionar

                    MinimumSize = new Size(400, 250),
                    MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width,
                        Screen.PrimaryScreen.Bounds.Height - 100),
                    _Ajustar_Alto_A_Registros = true,
                    _HeightMin = 250,

                    #endregion dimensionar

                    _Texto_Cancelar = "&Salir",
                    _Redimensionable = false,
                    _MultipleSeleccion = true,
                    _Titulo = "Ejercicios",
                    _Texto_Aceptar = "&Aceptar",

                    _DataTable = dataTableEjercicios,

                    _MostrarCheckTodos = true,

                    _CampoSeleccion = "Sel",
                    _Info = "Este proceso creará un nuevo diseño con las mismas características que el diseño original en los ejercicios seleccionados",

                };
                lofrmseleccionar._AfterLoadEvent += new Seleccionar._AfterLoad(LoFormSeleccionar__AfterLoadEvent);
                lofrmseleccionar._ShowDialog();

                if (lofrmseleccionar.DialogResult == DialogResult.OK)
                {
                    // Despite its name, lcEmpresas collects exercise codes here.
                    var lcEmpresas = string.Empty;
                    var lcSeparador = string.Empty; 
                    var lcConexionMaster = string.Empty;
                    var lcError = string.Empty;
                    var lgExportarDiseno = true;

                    foreach (DataRow dr in lofrmseleccionar._DataTable.Rows)
                    {
                        if (Convert.ToBoolean(dr["Sel"]))
                        {
                            // Unlike the group export, there is no PREDET filter: the exercise row
                            // is located by its year. Exactly one match is still required.
                            lcSql = " SELECT CONEXION FROM " + DB.SQLDatabase("COMUNES", "EJERCICI");
                            lcSql = lcSql + " WHERE [any] = " + DB.SQLString(dr["codigo"]);
                            DB.SQLExec(lcSql, ref dataTable);

                            if (dataTable.Rows.Count == 1)
                            {
                                lcConexion = dataTable.Rows[0]["CONEXION"].ToString().TrimEnd();

                                lcSql = " SELECT * FROM [" + lcConexion + "].dbo.";
                                switch (_Pb)
                                {
                                    case "B":
                                        lcBalanceDatabase = "CTAANUAL";
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE 1=1 ";
                                        break;

                                    case "P":
                                        lcBalanceDatabase = "PERANUAL";
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE 1=1 ";
                                        break;

                                    case "N":
                                    case "T":
                                    case "F":
                                        lcBalanceDatabase = "ECPN";
                                        lcSql = lcSql + lcBalanceDatabase + " WHERE tipo = " + DB.SQLString(_Pb);
                                        break;
                                }
                                lcSql = lcSql + " AND CODIGO = " + DB.SQLString(_Codigo);

                                DB.SQLExec(lcSql, ref dataTable);
                                // A row means the design code already exists in that exercise's
                                // database; the year is added to the warning list.
                                if (dataTable.Rows.Count > 0)
                                {
                                    lcEmpresas = lcEmpresas + lcSeparador + Convert.ToString(dr["codigo"]).TrimEnd();
                                    if (string.IsNullOrWhiteSpace(lcSeparador))
                                    {
                                        lcSeparador = ", ";
                                    }
                                }
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcEmpresas))
                    {
                        if (DialogResult.No == functions.FUNCTIONS._MessageBox("Se ha detectado que el diseño ya existe en los siguientes ejercicios: " + lcEmpresas + Environment.NewLine + Environment.NewLine +
                                       "Si continua con el proceso se reemplazará el diseño en los ejercicios seleccionados. ¿ Desea continuar ? ",
                                       MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true))
                        {
                            lgExportarDiseno = false;
                        }
                    }

                    // Same second pass as the group export. Each exercise's own CONEXION database
                    // receives the delete-and-insert copies.
                    if (lgExportarDiseno)
                    {
                        foreach (DataRow dr in lofrmseleccionar._DataTable.Rows)
                        {
                            if (Convert.ToBoolean(dr["Sel"]))
                            {
                                lcSql = " SELECT CONEXION FROM " + DB.SQLDatabase("COMUNES", "EJERCICI");
                                lcSql = lcSql + " WHERE [any] = " + DB.SQLString(dr["codigo"]);
                                DB.SQLExec(lcSql, ref dataTable);

                                if (dataTable.Rows.Count == 1)
                                {
                                    lcConexion = dataTable.Rows[0]["CONEXION"].ToString().TrimEnd();
                                    balanceMante(lcBalanceDatabase, lcConexion);
                                    balanceAnuales(lcConexion);
                                    if (_Pb == "T")
                                    {
                                        balanceECPNB(lcConexion);
                                    }
                                    if (_Pb == "F")
                                    {
                                        balanceEFE(lcConexion);
                                    }
                                }
                            }
                        }
                        _Info_Message = "Proceso finalizado";
                    }
                }
            }
        }
        /// <summary>
        /// Función para guardar datos en la tabla del diseño. codigo original - balance, cuenta o depende del tipo.
        /// </summary>
        private void balanceMante(string lcTaula, string lcConexion)
        {
            // Replaces the main design rows in the target database with the rows from the current
            // one. lcTaula is the table name chosen from _Pb by the caller.
            string lcSql = string.Empty;
            string lcDelete = string.Empty;

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo." + lcTaula;
            // The DELETE and the INSERT are built with identical filters, so the target loses
            // exactly the rows that are about to be copied.
            lcSql = " INSERT INTO [" + lcConexion + "].dbo." + lcTaula;
            // SELECT * into the target needs the source and target tables to have the same column
            // layout and order.
            lcSql = lcSql + " SELECT * FROM " + DB.SQLDatabase(lcTaula);
            // N, T and F share one table, so tipo must also match. Otherwise a copy of an N design
            // would erase T or F designs with the same code.
            switch (_Pb)
            {
                case "N":
                case "T":
                case "F":
                    lcDelete = lcDelete + " WHERE tipo = " + DB.SQLString(_Pb);
                    lcSql = lcSql + " WHERE tipo = " + DB.SQLString(_Pb);
                    break;

                default:
                    lcDelete = lcDelete + " WHERE 1=1 ";
                    lcSql = lcSql + " WHERE 1=1 ";
                    break;
            }

            // Nuevoa regisros de MANTANU
            lcDelete = lcDelete + " AND CODIGO = " + DB.SQLString(_Codigo);
            // The delete must run before the insert. Without it, the copied rows would duplicate
            // or collide with the target's existing ones.
            DB.SQLExec(lcDelete);

            lcSql = lcSql + " AND CODIGO = " + DB.SQLString(_Codigo);
            DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Replaces this design's ANUALES lines in the target. The rows are keyed by FITXER (the
        /// design code) and PB (_Pb).
        /// </summary>
        private void balanceAnuales(string lcConexion)
        {
            string lcSql = string.Empty;
            string lcDelete = string.Empty;

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.ANUALES " + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_Pb);
            // The old lines are removed first, so rows deleted from the design since the last
            // export also disappear from the target.
            DB.SQLExec(lcDelete);

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.ANUALES " + " SELECT * FROM " + DB.SQLDatabase("ANUALES") + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_Pb);
            DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Used only for F designs, after balanceAnuales. It copies the ANUALES rows whose PB is
        /// _PbColumna, which adds to the _Pb rows already copied, together with the BALOBSV and
        /// BALSIGNO rows under the same PB.
        /// </summary>
        private void balanceEFE(string lcConexion)
        {
            string lcSql = string.Empty;
            string lcDelete = string.Empty;

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.ANUALES " + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcDelete);

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.ANUALES " + " SELECT * FROM " + DB.SQLDatabase("ANUALES") + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcSql);

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.BALOBSV " + " WHERE FICHERO = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            // BALOBSV and BALSIGNO name the design-code column FICHERO, not FITXER as in ANUALES.
            DB.SQLExec(lcDelete);

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.BALOBSV " + " SELECT * FROM " + DB.SQLDatabase("BALOBSV") + " WHERE FICHERO = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcSql);

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.BALSIGNO " + " WHERE FICHERO = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcDelete); 

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.BALSIGNO " + " SELECT * FROM " + DB.SQLDatabase("BALSIGNO") + " WHERE FICHERO = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Used only for T designs. ANUALES is copied under _PbColumna, while ANUALES_IS is copied
        /// under _Pb.
        /// </summary>
        private void balanceECPNB(string lcConexion)
        {
            string lcSql = string.Empty;
            string lcDelete = string.Empty;

            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.ANUALES " + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcDelete);

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.ANUALES " + " SELECT * FROM " + DB.SQLDatabase("ANUALES") + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_PbColumna);
            DB.SQLExec(lcSql);


            // Borro los datos
            lcDelete = " DELETE FROM [" + lcConexion + "].dbo.ANUALES_IS " + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_Pb);
            DB.SQLExec(lcDelete);

            // Nuevoa regisros
            lcSql = " INSERT INTO [" + lcConexion + "].dbo.ANUALES_IS (FITXER, PB, CLAU, COLUMNA, CODIGOIS, REGBASE50) " + " SELECT FITXER, PB, CLAU, COLUMNA, CODIGOIS, REGBASE50 FROM " + DB.SQLDatabase("ANUALES_IS") + " WHERE FITXER = " + DB.SQLString(_Codigo) + " AND PB = " + DB.SQLString(_Pb);
            // The explicit column list copies only these six columns. Any other columns in the
            // target's ANUALES_IS get their default or null.
            DB.SQLExec(lcSql);
        }

        #endregion

        #region Funciones de impresión
        /// <summary>
        /// Builds one DataTable from the design's columns followed by its rows, indents the
        /// definitions by tree level, and sends the result to the disenobalances.report printout.
        /// </summary>
        public void Imprimir(IEnumerable<DisenoBalances_Anuales> toFilas, IEnumerable<DisenoBalances_Anuales> toColumnas)
        {
            // CrearDatatableItems gives the column names that every SetField call below must
            // match; an unknown name throws ArgumentException.
            DataTable dataTable = CrearDatatableItems();

            foreach (DisenoBalances_Anuales anualItem in toColumnas)
            {
                DataRow newRow = dataTable.NewRow();
                newRow.SetField("Definicion", anualItem._Definicio);
                newRow.SetField("Codigo", anualItem._Clau);
                newRow.SetField("Padre", anualItem._Pare);
                newRow.SetField("Tipo", anualItem._Fc);
                // Column entries carry no condition, extra formula, group flag or notes, so these
                // cells get fixed empty values.
                newRow.SetField("Condicion", (int)DisenoBalances_Anuales.CondicionInfo.NoInformada);
                newRow.SetField("Formula", anualItem._Descripcion);
                newRow.SetField("Adicional", string.Empty);
                newRow.SetField("Grupo", false);
                newRow.SetField("Notas", string.Empty);
                newRow.SetField("CondicionNombre", string.Empty); ;

                // F prints as Fórmula and C as Cuenta; any other value, including null, prints as
                // Título.
                switch (anualItem._Fc)
                {
                    case "F":
                        newRow.SetField("TipoNombre", "Fórmula");
                        break;
                    case "C":
                        newRow.SetField("TipoNombre", "Cuenta");
                        break;
                    default:
                        newRow.SetField("TipoNombre", "Título");
                        break;
                }
                dataTable.Rows.Add(newRow);
            }


            foreach (DisenoBalances_Anuales anualItem in toFilas)
            {
                DataRow newRow = dataTable.NewRow();
                newRow.SetField("Definicion", anualItem._Definicio);
                newRow.SetField("Codigo", anualItem._Clau);
                newRow.SetField("Padre", anualItem._Pare);
                newRow.SetField("Tipo", anualItem._Fc);
                newRow.SetField("Condicion", anualItem._Condicion);
                newRow.SetField("Formula", anualItem._Descripcion);
                newRow.SetField("Adicional", anualItem._Formula);
                newRow.SetField("Grupo", anualItem._Fet);
                newRow.SetField("Notas", anualItem._Notas);


                switch (anualItem._Fc)
                {
                    case "F":
                        newRow.SetField("TipoNombre", "Fórmula");
                        break;
                    case "C":
                        newRow.SetField("TipoNombre", "Cuenta");
                        break;
                    default:
                        newRow.SetField("TipoNombre", "Título");
                        break;
                }

                // _Condicion is stored as an int and compared against the CondicionInfo values;
                // codes it does not recognise print blank, as NoInformada does.
                switch (anualItem._Condicion)
                {
                    case (int)DisenoBalances_Anuales.CondicionInfo.NoInformada:
                        newRow.SetField("CondicionNombre", string.Empty);
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.Siempre:
                        newRow.SetField("CondicionNombre", "Siempre");
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.SiPositivo:
                        newRow.SetField("CondicionNombre", "Positivo");
                        break;
                    case (int)DisenoBalances_Anuales.CondicionInfo.SiNegativo:
                        newRow.SetField("CondicionNombre", "Negativo");
                        break;
                    default:
                        newRow.SetField("CondicionNombre", string.Empty);
                        break;
                }


                dataTable.Rows.Add(newRow);
            }

            if (dataTable != null)
            {
                var lofrmmantime = new btImprimir();

                // Indentation runs after all rows are added, because IndentDescription needs every
                // parent row to come before its children in table order.
                IndentDescription(ref dataTable);

                lofrmmantime._DataTable = dataTable;
                lofrmmantime._Report = "disenobalances.report";
                lofrmmantime._Pantalla = "Diseño de balances";
                lofrmmantime._Title = string.Format("Diseño de balances {0} - {1}", _Codigo, _Nombre);

                // _DataTable, _Report, _Pantalla and _Title are all set before this call, which
                // starts the print.
                lofrmmantime.PerformClick(); // Este botón es una clase. No lo borréis pensando que no se utiliza
            }
        }

        /// <summary>
        /// Prints the incident table that ComprobarDiseno returns.
        /// </summary>
        public void ImprimirComprobarDiseno(DataTable datatable)
        {
            if (datatable != null)
            {
                var lofrmmantime = new btImprimir();

                // Item holds objects and Registro is hidden, so both are dropped before printing.
                // This changes the caller's table, and Remove throws ArgumentException if either
                // column is missing.
                datatable.Columns.Remove("Item");
                datatable.Columns.Remove("Registro");

                lofrmmantime._DataTable = datatable;

                switch (_Pb)
                {
                    case "T":
                    case "F":
                        lofrmmantime._Report = "disenobalances_comprobar.report";
                        break;
                    default:
                        lofrmmantime._Report = "disenobalances_comprobar.report";
                        break;
                }

                lofrmmantime._Pantalla = "Comprobar diseño";
                lofrmmantime._Title = string.Format("Comprobar diseño {0} - {1}", _Codigo, _Nombre);

                lofrmmantime.PerformClick(); // Este botón es una clase. No lo borréis pensando que no se utiliza
            }
        }

        #region funciones auxiliares

        /// <summary>
        /// Walks the rows in order. A row whose Padre is already known gets its parent's level plus
        /// one; any other row starts a new root at level 0. Codigo and Padre must not be null,
        /// because Dictionary keys cannot be null.
        /// </summary>
        private void IndentDescription(ref DataTable dataTable)
        {
            Dictionary<string, int> hierarchy = new Dictionary<string, int>();
            int indentation = 0;

            foreach (DataRow row in dataTable.Rows)
            {
                if (hierarchy.ContainsKey(row.Field<string>("Padre")))
                {
                    if (!hierarchy.ContainsKey(row.Field<string>("Codigo")))
                    {
                        // Example: A (no known parent) is level 0, B with Padre A is level 1, and
                        // C with Padre B is level 2.
                        hierarchy.Add(row.Field<string>("Codigo"), hierarchy[row.Field<string>("Padre")] + 1);
                        indentation = hierarchy[row.Field<string>("Codigo")];
                    }
                }
                else
                {
                    if (!hierarchy.ContainsKey(row.Field<string>("Codigo")))
                    {
                        hierarchy.Add(row.Field<string>("Codigo"), 0);
                        indentation = 0;
                    }
                }



                // Five spaces per level: level 2 gets 10 leading spaces before its Definicion.
                row["Definicion"] = new string(' ', indentation * 5) + row.Field<string>("Definicion");
            }
        }

        #endregion funciones auxiliares

        #endregion funciones de impresión
    }
}
