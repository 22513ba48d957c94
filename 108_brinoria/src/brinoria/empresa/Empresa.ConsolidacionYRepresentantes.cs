/*
 * Part of the Empresa class, covering checks, lookups and helpers for a company record.
 * _ValidaContadores compares the document counters stored in the database and the counters held on
 * the object against the _Contadores snapshot. _GetOpcionesGenerales builds the general options
 * list from OPCFLAG left-joined to this company's OPCEMP rows, then drops rows whose condition or
 * checksum fails. _GetConsolidadas and _SetConsolidadas read and rewrite the CONSOLID rows that
 * link a consolidated company to its sections. Nested models handle legal-entity representatives
 * and series counters. Other methods supply report variables, open the configuration screen and
 * forward export and import to the add-ons.
 */
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;
using brinoria.functions.Clases;
using brinoria.db;
using brinoria.@global;
using Newtonsoft.Json.Linq;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        /// <summary>
        /// Returns true only when two things hold for each counter group checked: the stored
        /// counters equal the _Contadores snapshot, and the object's current properties equal that
        /// same snapshot. Example: stored TRASPASO 12, snapshot 12, _Traspaso 13 gives lvResult
        /// true but lvMostrarAvisoLicencia true, so the method returns false.
        /// </summary>
        public Boolean _ValidaContadores()
        {
            DataTable ldtContadores = new DataTable();
            Boolean lvResult = true;
            Boolean lvMostrarAvisoLicencia = false;
            //Comprobar Contadores de albaranes/facturas/pedidos/presupuestos
            DB.SQLChangeConnection("zallavia", false);
            // Reads the four general document counters of this company. When no row comes back,
            // this group is skipped and counts as matching.
            DB.SQLExec("SELECT TRASPASO, REGULARIZA, IVASOPOR, COMUNICA  FROM " + DB.SQLDatabase("GESTION", "EMPRESA") + " WHERE CODIGO = " + DB.SQLString(_Codigo) + " ", ref ldtContadores);
            if (ldtContadores != null && ldtContadores.Rows.Count > 0)
            {
                // _NVL turns a NULL column into 0 before the comparison, so a NULL counter matches
                // a snapshot value of 0.
                lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["TRASPASO"], 0)) == _Contadores["TRASPASO"];
                lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["REGULARIZA"], 0)) == _Contadores["REGULARIZA"];
                lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["IVASOPOR"], 0)) == _Contadores["IVASOPOR"];
                lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["COMUNICA"], 0)) == _Contadores["COMUNICA"];


                // This flag tracks differences between the in-memory properties and the snapshot,
                // separately from the database comparison above.
                lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_Traspaso == _Contadores["TRASPASO"]);
                lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_Regulariza == _Contadores["REGULARIZA"]);
                lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_FacturasRectificativas == _Contadores["IVASOPOR"]);
                lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_Comunicados == _Contadores["COMUNICA"]);
            }

            //Comprobar Contadores de Peds Interno/Transformado/Producción
            if (lvResult && EW_WEBSERVICES_API_TOKEN._company_compatibility[36])
            {
                // A fresh table stops the columns of the previous query from mixing with this
                // result.
                ldtContadores = new DataTable();
                // Runs only when the earlier groups still match and compatibility flag 36 is set.
                DB.SQLExec("SELECT TRANSFORM, PRODUCCION FROM " + DB.SQLDatabase("GESTION", "CONTADOR") + " WHERE EMPRESA = " + DB.SQLString(_Codigo) + " ", ref ldtContadores);
                if (ldtContadores != null && ldtContadores.Rows.Count > 0)
                {
                    lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["TRANSFORM"], 0)) == _Contadores["TRANSFORM"];
                    lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["PRODUCCION"], 0)) == _Contadores["PRODUCCION"];

                    lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_Transform == _Contadores["TRANSFORM"]);
                    lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_Produccion == _Contadores["PRODUCCION"]);
                }
            }

            //Comprobar Contadores de Arqueo Z/FRA-Simplificada/TPV-PedInterno
            if (lvResult && EW_WEBSERVICES_API_TOKEN._company_compatibility[5])
            {
                ldtContadores = new DataTable();
                // Runs only when the earlier groups still match and compatibility flag 5 is set.
                DB.SQLExec("SELECT ARQUEO, FACTICK  FROM " + DB.SQLDatabase("TPV", "CONFTICK") + " WHERE EMPRESA = " + DB.SQLString(_Codigo) + " ", ref ldtContadores);
                if (ldtContadores != null && ldtContadores.Rows.Count > 0)
                {
                    lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["ARQUEO"], 0)) == _Contadores["ARQUEO"];
                    lvResult = lvResult && Convert.ToInt32(FUNCTIONS._NVL(ldtContadores.Rows[0]["FACTICK"], 0)) == _Contadores["FACTICK"];

                    lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_ConfigTPV._ContadorArqueo == _Contadores["ARQUEO"]);
                    lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_ConfigTPV._ContadorFRATickets == _Contadores["FACTICK"]);
                    // PEDINT is not part of the select above. It is only compared between the TPV
                    // configuration and the snapshot, and never read from CONFTICK.
                    lvMostrarAvisoLicencia = lvMostrarAvisoLicencia || !(_ConfigTPV._ContadorPedInt == _Contadores["PEDINT"]);
                }
            }
            // Any database mismatch, or any property that differs from the snapshot, makes the
            // validation fail.
            if (!lvResult || (lvResult && lvMostrarAvisoLicencia) || (lvResult && lvMostrarAvisoLicencia))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <param name="tlConsultarStock">Valor por defecto false</param>
        public string _Consolida(string tcNombreCampo, bool tlConsultarStock = false, bool tlConsultarDocumentosStock = false, string tcDataBase = "")
        {
            // Forwards every argument unchanged to EW_GLOBAL._Consolida and returns its string.
            return EW_GLOBAL._Consolida(tcNombreCampo, tlConsultarStock, tlConsultarDocumentosStock, tcDataBase);
        }

        //Accede a _GetOpcionesGenerales()
        public Boolean _OpcionesGeneralesAccedidas()
        {
            // Reports only whether _oOpcionesGenerales currently holds an object.
            if (_oOpcionesGenerales != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns an empty string when wl_factser is false. Otherwise it tries the TPV letter
        /// (only for tnTipoDoc 1), then wc_letra, then the first letter by code in COMUNES.
        /// Example: tnTipoDoc 1 with wc_letratpv blank and wc_letra "B" found in letras gives "B".
        /// </summary>
        public string _Letra_Defecto(int tnTipoDoc = 0)
        {
            string lcLetra = string.Empty;

            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")))
            {

                if (tnTipoDoc == 1)
                {
                    lcLetra = Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv"));
                    if (!string.IsNullOrWhiteSpace(lcLetra))
                    {
                        // The configured letter is replaced by the codigo that the lookup in
                        // COMUNES.letras returns for it. A blank result lets the next fallback
                        // run.
                        lcLetra = DB.SQLValor("letras", "codigo", lcLetra, "codigo", "COMUNES").ToString();
                    }
                }
                if (string.IsNullOrWhiteSpace(lcLetra))
                {
                    lcLetra = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
                    if (!string.IsNullOrWhiteSpace(lcLetra))
                    {
                        lcLetra = DB.SQLValor("letras", "codigo", lcLetra, "codigo", "COMUNES").ToString();
                    }
                }
                if (string.IsNullOrWhiteSpace(lcLetra))
                {
                    DataTable ldtResult = new DataTable();
                    // Last fallback: the lowest codigo in letras. The value stays empty if that
                    // table has no rows or the query fails.
                    if (DB.SQLExec("select codigo, codigo+' '+nombre as nombre from " + DB.SQLDatabase("comunes", "letras") + " order by codigo", ref ldtResult) && ldtResult.Rows.Count > 0)
                    {
                        lcLetra = Convert.ToString(ldtResult.Rows[0]["codigo"]);
                    }
                }
            }

            return lcLetra;
        }

        /// <summary>
        /// Returns an empty table when _Codigo is empty. The left join keeps every flag in OPCFLAG
        /// even when the company has no OPCEMP row, in which case estado defaults to false and
        /// empresa and tipo_opc are filled from the company and the flag code.
        /// </summary>
        public DataTable _GetOpcionesGenerales(Boolean bTorbetro = false, Boolean tlS50 = false, string tcFiltro = "")
        {
            DataTable ldtData = new DataTable();
            string lcSql;
            String lcWhereFiltro = string.Empty;
            if (!string.IsNullOrEmpty(_Codigo))
            {
                //Antes de realizar la select, revisa que se actualicen las opciones
                FUNCTIONS._RevisarOpcempRECC(_Codigo, _Critcaja);

                // Si la pantalla es invocado por el buscador por Encontrar o por Reemplazar
                if (!string.IsNullOrEmpty(tcFiltro))
                {
                    //se va a añadir a la Select los grupos cuyos elementos han sido filtrado porque se añade todo su grupo correspondiente.
                    lcWhereFiltro = string.Format(" WHERE ( F.NOMBRE LIKE '%{0}%' OR F.VARIABLE LIKE '%{0}%' OR F.PREGUNTA LIKE '%{0}%')  ", tcFiltro.ToUpper().Replace("'", "''"));
                    // This subquery collects the groups that contain at least one matching option.
                    // It is embedded below so that the title rows of those groups are returned
                    // along with the matches.
                    lcSql = "SELECT DISTINCT F.GRUPO ";
                    lcSql += " FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " AS F ";
                    lcSql += " LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " AS E ON  F.CODIGO = E.TIPO_OPC AND E.EMPRESA = " + DB.SQLString(_Codigo) + "  ";
                    // se añade el Where
                    if (!string.IsNullOrEmpty(lcWhereFiltro.Trim()))
                    {
                        lcSql += lcWhereFiltro;
                    }
                    // se añade al Where anterior por la condicion de que todos los grupos que tengan el grupo, sea Titulo, y el _cFiltro tambien esta en el var de WHERE_GRUPOS_ER, se añade todos sus grupos
                    lcWhereFiltro = string.Format(" WHERE (( F.NOMBRE LIKE '%{0}%' OR F.VARIABLE LIKE '%{0}%' OR F.PREGUNTA LIKE '%{0}%') OR ( F.TITULO = 'true' AND F.GRUPO IN ({1}) )) ",
                        tcFiltro.ToUpper().Replace("'", "''"), lcSql);
                }

                // The final select adds MODIFICADO as 0 on every row. Any WHERE clause is appended
                // after the join condition.
                lcSql = "SELECT " + DB.SQLNvl("e.empresa", _Codigo) + " as empresa, ";
                lcSql += DB.SQLNvl("e.tipo_opc", "f.codigo") + " as tipo_opc, ";
                lcSql += DB.SQLNvl("e.estado", "cast(0 as bit)") + " as estado, f.*, 0 as MODIFICADO ";
                lcSql += " FROM " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " AS F LEFT JOIN " + DB.SQLDatabase("COMUNES", "OPCEMP") + " AS E ON  F.CODIGO = E.TIPO_OPC ";
                lcSql += " AND E.EMPRESA = " + DB.SQLString(_Codigo);

                #region no revisa segun la solución
                // An advisor level above 0 limits rows by SMALLPROF; otherwise they are limited by
                // the current solution through SOLUCION. Both branches always open a WHERE clause,
                // so the AND appended for wl_solofactu below is valid.
                int lnAsesorContable = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable"));
                if (lnAsesorContable > 0)
                {
                    if (!string.IsNullOrEmpty(lcWhereFiltro.Trim()))
                    {
                        lcSql += lcWhereFiltro + " AND F.SMALLPROF <= " + lnAsesorContable.ToString().Trim() + " ";
                    }
                    else
                    {
                        lcSql += " WHERE F.SMALLPROF <= " + lnAsesorContable.ToString().Trim() + " ";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(lcWhereFiltro.Trim()))
                    {
                        lcSql += lcWhereFiltro + " AND F.SOLUCION <= " + DB.SQLString(EW_GLOBAL._Solucion) + " ";
                    }
                    else
                    {
                        lcSql += " WHERE F.SOLUCION <= " + DB.SQLString(EW_GLOBAL._Solucion) + " ";
                    }
                }
                #endregion

                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu")))
                    lcSql += " AND SOLOFACTU = 1 ";

                // Title rows sort before the other rows of the same group because TITULO is
                // ordered descending.
                lcSql += " ORDER BY F.GRUPO, F.TITULO DESC, F.CODIGO, F.NOMBRE";

                // Switches the connection only when the EW management database flag is off.
                if (!EW_GLOBAL.lBDGestionEW) DB.SQLChangeConnection("zallavia", false);
                string oldDB = DB.CurrentAlias;
                // For bTorbetro the query runs against the zallavia database, and the previous alias is
                // restored right after the select.
                if (bTorbetro)
                {
                    DB.SQLDatabase("zallavia");
                }
                // The select result is not checked. A failed query leaves ldtData empty, and the
                // loop below does nothing.
                DB.SQLExec(lcSql, ref ldtData);
                if (bTorbetro)
                {
                    DB.SQLDatabase(oldDB);
                }

                //Bucle para marcar con .Delete() todos aquellos que tenga el checksum incorrecto
                for (int i = 0; i < ldtData.Rows.Count; i++)
                {
                    DataRow dr = ldtData.Rows[i];
                    // Passed as the default result to the condition evaluator.
                    Boolean retorno = true;
                    //Si no cumple la condición, elimina la opción general
                    if (!(FUNCTIONS._EvaluarCondicionFinal(Convert.ToString(dr["condicion"]), retorno) && Criptografia.ChecksumValidoOpcion(Convert.ToString(dr["variable"]).Trim(), Convert.ToString(dr["condicion"]).Trim(), Convert.ToString(dr["checksum"]))))
                    {
                        // A row is kept only when its condition evaluates true and its checksum
                        // matches the trimmed variable and condition. Marked rows leave the table
                        // once AcceptChanges runs below.
                        dr.Delete();
                    }
                }

                //confirmamos la eliminación de las filas.
                ldtData.AcceptChanges();
            }

            return ldtData;
        }

        /// <summary>
        /// Returns CODIGO and PASWORD for every company row, with no filter.
        /// </summary>
        public DataTable _GetEmpresasPassword()
        {
            DataTable ldtRetorno = new DataTable();
            DB.SQLExec("Select CODIGO, PASWORD From " + DB.SQLDatabase("Empresa"), ref ldtRetorno);
            return ldtRetorno;
        }

        /// <summary>
        /// Produces one row per series letter in COMUNES.LETRAS, with the company's counter for
        /// TIPODOC 1, 2, 3, 4, 7 and 8 in named columns. When SERIES has no row for a letter and
        /// type, the column is NULL, because ISNULL only covers a stored NULL counter.
        /// </summary>
        public DataTable _GetSeriesContador()
        {
            string lcSql = string.Format("SELECT CODIGO + ' - ' + NOMBRE as NOMBRE, "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2}  WHERE EMPRESA={0} AND SERIE= l.CODIGO  AND TIPODOC = 1 ) AS ALBARANES, "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA={0}  AND SERIE = l.CODIGO  AND TIPODOC=2 ) AS PEDIDOS, "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA={0}  AND SERIE = l.CODIGO  AND TIPODOC=3 ) AS PRESUPUESTOS, "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA={0}  AND SERIE = l.CODIGO  AND TIPODOC=4 ) AS DEPOSITOS_CLIENTE,  "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA={0}  AND SERIE = l.CODIGO  AND TIPODOC=7 ) AS  FACTURAS,  "
                                        + " (SELECT ISNULL(CONTADOR, 0) FROM {2} WHERE EMPRESA={0}  AND SERIE = l.CODIGO  AND TIPODOC=8 ) AS  FRA_SIMPLIFICADA  "
                                        + " , CODIGO FROM {1} AS l ORDER BY CODIGO "
                                        , DB.SQLString(_Codigo), DB.SQLDatabase("COMUNES", "LETRAS"), DB.SQLDatabase("GESTION", "SERIES"));

            DataTable ldtRetorno = new DataTable();
            DB.SQLExec(lcSql, ref ldtRetorno);
            return ldtRetorno;
        }

        /// <summary>
        /// Lists the companies whose consolidation includes this company as a section.
        /// </summary>
        public DataTable _EmpreConsolFormaParte()
        {
            DataTable ldtRetorno = new DataTable();
            DB.SQLExec("SELECT empresa FROM " + DB.SQLDatabase("CONSOLID") + " WHERE seccion= " + DB.SQLString(_Codigo) + " ORDER BY empresa", ref ldtRetorno);
            return ldtRetorno;
        }

        /// <summary>
        /// Returns null for a Normal company. Otherwise it returns every non-consolidated company
        /// except this one with sel false, and marks as true those stored in CONSOLID as sections
        /// of this company.
        /// </summary>
        public DataTable _GetConsolidadas(Boolean tlMarcarConsolidadas = false)
        {
            DataTable ldtToday = new DataTable();
            DataTable ldtEmpresasConsolidadas = new DataTable();
            if (_Tipo == System.Convert.ToString(TipoEmpresa.Normal))
            {
                return null;
            }
            else
            {
                // The table is returned even when this query finds nothing, in which case it is
                // empty.
                if (DB.SQLExec("SELECT codigo, nombre, " + DB.SQLFalse() + " as sel  FROM " + DB.SQLDatabase("EMPRESA") + " WHERE " + DB.SQLAlltrim("tipo") + " != 'Consolidada'  And codigo != " + DB.SQLString(_Codigo) + " ORDER BY codigo", ref ldtToday) && ldtToday.Rows.Count > 0)
                {
                    //Leer la tabla de consolidación
                    if (DB.SQLExec("SELECT empresa, seccion FROM " + DB.SQLDatabase("CONSOLID") + " WHERE empresa = " + DB.SQLString(_Codigo) + " ORDER BY seccion", ref ldtEmpresasConsolidadas) && ldtEmpresasConsolidadas.Rows.Count > 0)
                    {
                        //Establecer el Caption de las columnas en castellano
                        ldtToday.Columns["codigo"].Caption = "Código";
                        ldtToday.Columns["nombre"].Caption = "Nombre";
                        ldtToday.Columns["sel"].Caption = "Sel.";

                        // The primary key on codigo is what lets Rows.Find below look up a company
                        // by its code.
                        ldtToday.PrimaryKey = new DataColumn[] { ldtToday.Columns["codigo"] };

                        //Recorrer los registros de la tabla de consolidación
                        foreach (DataRow dr in ldtEmpresasConsolidadas.Rows)
                        {
                            DataRow loDr;

                            //Buscar si la empresa de la tabla de consolidación esta dentro de la tabla de todas las empresas
                            //Si esta dentro de la tabla de todas las empresas se pone Sel = True
                            loDr = ldtToday.Rows.Find(dr["seccion"]);
                            // Column lookup in a DataTable falls back to a case-insensitive match,
                            // so "Sel" reaches the column selected as "sel".
                            if (loDr != null) loDr["Sel"] = true;
                        }
                    }
                    else if (tlMarcarConsolidadas)
                    {
                        // Runs only when this company has no stored sections and the caller asked
                        // for everything to be preselected.
                        foreach (DataRow dr in ldtToday.Rows)
                        {
                            dr["Sel"] = true;
                        }
                    }
                }

                return ldtToday;
            }
        }

        /// <summary>
        /// Replaces the company's consolidation: it deletes all of the company's CONSOLID rows,
        /// then inserts one row per input row whose Sel is true. A null or empty table only clears
        /// the rows. The returned value is that of the delete or of the last insert executed.
        /// </summary>
        public Boolean _SetConsolidadas(DataTable tdtConsolida)
        {
            Boolean lvretorno = false;
            lvretorno = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("CONSOLID") + " WHERE empresa = " + DB.SQLString(_Codigo));

            if (lvretorno == true && tdtConsolida != null && tdtConsolida.Rows.Count > 0)
            {
                foreach (DataRow dr in tdtConsolida.Rows)
                {
                    if (Convert.ToBoolean(dr["Sel"]))
                    {
                        // The section stored is the row's codigo, matching the codigo column
                        // returned by _GetConsolidadas.
                        lvretorno = DB.SQLExec("INSERT INTO " + DB.SQLDatabase("CONSOLID") + "(empresa,seccion) VALUES(" + DB.SQLString(_Codigo) + "," + DB.SQLString(dr["codigo"]) + ")");
                    }
                }
            }

            return lvretorno;
        }

        /// <summary>
        /// Looks for this company's code in the purchase order, purchase delivery note, sales
        /// order, sales delivery note and journal entry tables of GESTION, in that order, and stops
        /// at the first table where the lookup returns a non-blank EMPRESA.
        /// </summary>
        public Boolean _HayMovimiento()
        {
            Boolean bRetorno = false;
            string cTablasGestion = "C_PEDICO|C_ALBCOM|C_PEDIVE|C_ALBVEN|ASIENTOS";

            foreach (string lcTabla in cTablasGestion.Split('|'))
            {
                if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor(lcTabla, "EMPRESA", _Codigo, "EMPRESA", "GESTION"))))
                {
                    bRetorno = true;
                    break;
                }
            }

            return bRetorno;
        }

        /// <summary>
        /// Returns true when any prorrata field differs from its loaded value: apply flag, start
        /// date, cancellation flag, end date, type or percentage. For a date, a stored NULL with a
        /// current value counts as a change, and so does a stored value that differs from the
        /// current one.
        /// </summary>
        private bool _DetectarCambiosConfigProrrata()
        {
            bool lbFechaIni = false;
            bool lbFechaFin = false;


            object lOld = _lisCampos["PRTFECHA"]._OldVal;
            if (((lOld == DBNull.Value || lOld == null) && _Prorrata_Fini != null) || (lOld != DBNull.Value && lOld != null && _Prorrata_Fini != Convert.ToDateTime(lOld)))
                lbFechaIni = true;


            lOld = _lisCampos["PRTFECHADS"]._OldVal;
            if (((lOld == DBNull.Value || lOld == null) && _Prorrata_Ffin != null) || (lOld != DBNull.Value && lOld != null && _Prorrata_Ffin != Convert.ToDateTime(lOld)))
                lbFechaFin = true;

            if (!(
                 System.Convert.ToBoolean(_lisCampos["PRTAPLICAR"]._OldVal) != _Prorrata_Aplicar
                    || lbFechaIni
                    || System.Convert.ToBoolean(_lisCampos["PRTBAJA"]._OldVal) != _Prorrata_Baja
                    || lbFechaFin
                    || System.Convert.ToInt32(_lisCampos["PRTTIPO"]._OldVal) != _Prorrata_Tipo
                    || System.Convert.ToDecimal(_lisCampos["PRTPRC"]._OldVal) != _Prorrata_Prc
                    ))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Delegates entirely to actualizarHistoricoPrcProrrata.
        /// </summary>
        private void _SaveHistoPrcProrrata()
        {

            actualizarHistoricoPrcProrrata();
        }

        /// <summary>
        /// Grid line model for the representatives of a legal entity, stored in the Gestion
        /// database. Rows are keyed by company and line number.
        /// </summary>
        public class RepresentantesPersonasJuridicasModelo : ewManteTRel<RepresentantesPersonasJuridicasModelo.RepresentantePersonaJuridica, RepresentantesPersonasJuridicasModelo.Clave>
        {
            public RepresentantesPersonasJuridicasModelo()
            {
                CrearEstructura();
            }

            /// <summary>
            /// The table name is set before CrearEstructura, and the company key value is set after
            /// it.
            /// </summary>
            public RepresentantesPersonasJuridicasModelo(string tcEmpresa, string tcTabla)
            {
                _Tabla = tcTabla;
                CrearEstructura();
                _Claves._Empresa._Valor = tcEmpresa;
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Condicion = "";
                // Empresa and Linea are hidden and cannot be edited, but they are updatable, so
                // they are written when saved without appearing in the grid.
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Nif", "NIF", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "NIF", gridColumnsTypes.Texto)._AnchoColumna = 15;
                _AddCampoTRel("_Nombre", "Nombre", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Apellidos y nombre", gridColumnsTypes.Texto)._AutoModeSizeColumna = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
                _AddCampoTRel("_Fecha_Poder", "Fecha_po", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Fecha poder", gridColumnsTypes.Fecha)._AnchoColumna = 8;
                _AddCampoTRel("_Notaria", "Notaria", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Notaria", gridColumnsTypes.Texto)._AnchoColumna = 15;
            }

            public class Clave : IClaves
            {
                #region Propiedades
                public ClaveTRel _Empresa { get; set; }
                public ClaveTRel _Linea { get; set; }
                #endregion

                #region Constructores
                /// <summary>
                /// Empresa is marked as a filter so rows are selected per company. Linea is marked
                /// as the line field and not as a filter.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsFiltro = false;
                    _Linea._EsCampoLinea = true;
                }
                #endregion
            }

            /// <summary>
            /// One representative row. Its date defaults to the moment of creation and its line to
            /// 1.
            /// </summary>
            public class RepresentantePersonaJuridica : ILinTRel
            {
                #region Atributos
                private RepresentantesPersonasJuridicasModelo _oParent;
                private string _cEmpresa = string.Empty;
                private string _cNif = string.Empty;
                private string _cNombre = string.Empty;
                private DateTime _dFecha_Poder = DateTime.Now;
                private string _cNotaria = string.Empty;
                private int _nLinea = 1;
                #endregion

                #region Propiedades
                public string _Empresa { get { return this._cEmpresa; } set { this._cEmpresa = value; } }
                /// <summary>
                /// The new value is stored only when _ValidarNIF accepts it; otherwise the previous
                /// NIF stays. Validation receives the value by ref, so it is at least trimmed
                /// before storage.
                /// </summary>
                public string _Nif
                {
                    get { return this._cNif; }
                    set
                    {
                        if (_ValidarNIF(ref value))
                        { this._cNif = value; }
                    }
                }
                public string _Nombre { get { return this._cNombre; } set { this._cNombre = value; } }
                public DateTime _Fecha_Poder { get { return this._dFecha_Poder; } set { this._dFecha_Poder = value; } }
                public string _Notaria { get { return this._cNotaria; } set { this._cNotaria = value; } }
                public int _Linea { get { return this._nLinea; } set { this._nLinea = value; } }
                /// <summary>
                /// Assigning anything other than a RepresentantesPersonasJuridicasModelo throws
                /// InvalidCastException. The parent must be set before _Nif is assigned, because
                /// validation reads _oParent._bIsLoading.
                /// </summary>
                public object _Parent { get { return _oParent; } set { _oParent = (RepresentantesPersonasJuridicasModelo)value; } }
                #endregion

                #region Costructores
                public RepresentantePersonaJuridica()
                { }
                #endregion

                #region Métodos públicos
                /// <summary>
                /// A row counts as complete when NIF, name and notary are non-blank. The
                /// power-of-attorney date is not checked.
                /// </summary>
                public bool Fila_Plena()
                { return !string.IsNullOrWhiteSpace(_cNif) && !string.IsNullOrWhiteSpace(_cNombre) && !string.IsNullOrWhiteSpace(_cNotaria); }
                #endregion

                #region Privados
                /// <summary>
                /// Validation is skipped while the parent is loading or when the trimmed value
                /// equals the current NIF. Otherwise FUNCTIONS._ValidarNIF decides, with the
                /// current NIF passed for reference.
                /// </summary>
                private bool _ValidarNIF(ref string tcNif)

                {
                    tcNif = tcNif.Trim();
                    string lcNifActual = this._cNif.Trim();

                    if (this._oParent._bIsLoading || tcNif == lcNifActual)
                    {
                        return true;
                    }
                    else
                    { return FUNCTIONS._ValidarNIF(ref tcNif, lcNifActual, true, false); }

                }
                #endregion
            }
        }

        /// <summary>
        /// Switches the connection to zallavia and returns true.
        /// </summary>
        private bool _SaveContadores()
        {
            Boolean lbSaved = true;
            DataTable ldtCambios= new DataTable();
            DB.SQLChangeConnection("zallavia", false);

            return lbSaved;
        }
        #region Implementación interfaz IModulo



        /// <summary>
        /// Loads the configuration code before showing the form.
        /// </summary>
        public virtual void _ShowConfig()
        {
            _Load_Codigo_Config();
            _Show();
        }
        /// <summary>
        /// _ModuloSeleccionado is set after _Load_Codigo_Config and before _Show.
        /// </summary>
        public virtual void _ShowConfig(string tcModulo)
        {
            _Load_Codigo_Config();
            _ModuloSeleccionado = tcModulo;
            _Show();
        }
        /// <summary>
        /// Casts each add-on value to IModulo and calls its parameterless _Exportar. A value that
        /// does not implement IModulo throws InvalidCastException. The result is always true.
        /// </summary>
        public bool _Exportar(string tcRutaFileExportar)
        {
            bool lresult = true;
            foreach (var laddon in _Addons)
            {
                ((IModulo)(laddon.Value))._Exportar();
            }

            return lresult;
        }
        /// <summary>
        /// Passes the import path to every add-on's _Importar. The result is always true, whatever
        /// the add-ons do.
        /// </summary>
        public bool _Importar(string tcRutaFileImportar)
        {
            bool lresult = true;
            foreach (var laddon in _Addons)
            {
                ((IModulo)(laddon.Value))._Importar(tcRutaFileImportar);
            }

            return lresult;
        }
        #endregion
        /// <summary>
        /// Clears the SII flag after the base class has unloaded its data.
        /// </summary>
        protected override void _DescargarDatos()
        {
            base._DescargarDatos();
            _SII = false;
        }
        /// <summary>
        /// Returns false without changes when the company has no code. Otherwise it applies the TPV
        /// defaults with the given invoice series and saves the TPV configuration.
        /// </summary>
        public bool _AplicarConfigDefectoTPV(string tcSerieFactura = "")
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
                return false;

            ValoresPorDefectoTPV(false, null, tcSerieFactura);
            _ConfigTPV._Save();

            return true;
        }

        #region Métodos referentes a la interface "ISageReportsFilterProvider"
        /// <summary>
        /// Builds the company variables for reports. The phone and fax values appear twice: once
        /// with a "TELÉF.:" or "FAX:" label and once bare. The tdicParametros argument is not read.
        /// </summary>
        public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            var ldicRetorno = new Dictionary<string, object>
            {
                {"wc_NombreEmpresa",_Nombre},
                {"wc_NombreEmpresa2",_Nombre2},
                {"wc_EmpresaTelf",string.Format("TELÉF.: {0}", this._Telefono)},
                {"wc_EmpresaFAX",string.Format("FAX: {0}", this._Fax)},
                {"wc_EmpresaNumTelf",this._Telefono},
                {"wc_EmpresaNumFAX",this._Fax},
                {"wc_EmpresaEmail",this._Email},
                {"wc_EmpresaWeb",this._HTTP}
            };
            // The address value has three lines: the street, then the postal code and town
            // separated by a space, then the province, each trimmed.
            var lcDireccionEmpresa = string.Format("{0}{1}", this._Direccion.Trim(), Environment.NewLine);
            lcDireccionEmpresa += string.Format("{0} {1}{2}", this._Codpos.Trim(), this._Poblacion.Trim(), Environment.NewLine);
            lcDireccionEmpresa += this._Provincia.Trim();
            ldicRetorno.Add("wc_DireccionEmpresa", lcDireccionEmpresa);
            ldicRetorno.Add("wc_PoblacionEmpresa", this._Poblacion.Trim());
            ldicRetorno.Add("wc_ProvinciaEmpresa", this._Provincia.Trim());
            ldicRetorno.Add("wc_CPEmpresa", this._Codpos.Trim());
            ldicRetorno.Add("wc_CalleEmpresa", this._Direccion.Trim());
            ldicRetorno.Add("wc_EmpresaCIF", this._Cif);
            // The logo entry is the full image path that
            // FUNCTIONS._GetDefaultFullPathFilenameImage builds from _Foto.
            ldicRetorno.Add("wc_EmpresaLogo", FUNCTIONS._GetDefaultFullPathFilenameImage(this._Foto, true));

            //Asignar los comentarios
            ldicRetorno.Add("wc_ComentarioAlbaran", ToMensaje(this._Mensaje_Albaran_1, this._Mensaje_Albaran_2));
            ldicRetorno.Add("wc_ComentarioFactura", ToMensaje(this._Mensaje_Factura_1, this._Mensaje_Factura_2));
            ldicRetorno.Add("wc_ComentarioPedidoCompra", ToMensaje(this._Mensaje_Albaran_1, this._Mensaje_Albaran_2));
            ldicRetorno.Add("wc_ComentarioFacturaCompra", ToMensaje(this._Mensaje_Factucom_1, this._Mensaje_Factucom_2));
            return ldicRetorno;
        }

        /// <summary>
        /// Joins two message lines with a newline. String.Format writes null arguments as empty
        /// text, so two empty lines give just the newline.
        /// </summary>
        private string ToMensaje(string tcTextoLinea1, string tcTextoLinea2)
        {
            return String.Format("{0}{1}{2}", tcTextoLinea1, Environment.NewLine, tcTextoLinea2);
        }
        #endregion


        public partial class ContadoresSerie : ewManteTRel<ContadoresSerie.ContadorSerie, ContadoresSerie.Clave>
        {
            /// <summary>
            /// Holds the contadoresTPV argument of the second constructor and is false otherwise.
            /// </summary>
            private Boolean ContadoresTPV = false;

            #region Propiedades
            private string _cCodigoEmpresa;
            /// <summary>
            /// Los contadores de la tabla gestion_series dependen de la empresa. La propiedad _CodigoEmpresa obtiene el codigo de la empresa correspondiente si esta definida.
            /// Este campo es clave en la búsqueda de los registros.
            /// </summary>
            public string _CodigoEmpresa
            {
                // The getter returns the main maintenance object's code. A value assigned through
                // the setter is kept in _cCodigoEmpresa but never returned here.
                get { return _ewMantePrincipal._Codigo; }

                set { _cCodigoEmpresa = value; }
            }

            #endregion

            #region Constructores

            /// <summary>
            /// Under C# overload rules, a call with only a company code binds to this constructor
            /// rather than the one with the optional flag.
            /// </summary>
            public ContadoresSerie(string tcCodigoEmpresa)
            {
                _CodigoEmpresa = tcCodigoEmpresa;
                CrearEstructura();
            }

            public ContadoresSerie(string tcCodigoEmpresa, Boolean contadoresTPV = false)
            {
                // The flag is stored before CrearEstructura runs.
                ContadoresTPV = contadoresTPV;
                _CodigoEmpresa = tcCodigoEmpresa;
                CrearEstructura();
            }
            #endregion
        }
    }
}
