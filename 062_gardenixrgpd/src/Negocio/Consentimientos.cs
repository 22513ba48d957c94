/*
 * Builds the consent listing for the selected entity. _DataTable composes one SQL query that
 * left-joins the entity's own table to RGPD.TRATAENT for the current company, then narrows the
 * rows by the state chosen in the nTodosSingestionde option, where 0 or any unlisted value means
 * all states. The same option decides which columns _ReportColumns hands to the report, so that
 * list must stay in step with the SELECT list. In the all-states mode the query can also carry an
 * ESTADOINT sort key so the rows can be grouped by state. _Valid switches that grouping off when a
 * single state is chosen.
 */
using gardenix.rgpd.Negocio.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace gardenix.rgpd.Negocio
{
    public class Consentimientos : RGPDListadoBase
    {
        public override string _ReportFile
        {
            get { return "consentimientos.report"; }
        }

        /// <summary>
        /// Option name handed to the base class; its suffix matches the integer option
        /// nTodosSingestionde read in _DataTable and _ReportColumns.
        /// </summary>
        protected override string _NombreOpcionFecha
        {
            get { return "cmbTodosSingestionde"; }
        }

        protected override string _NombreOpcionFiltroFecha
        {
            get { return "cmbNoaplicaNoaplicaE"; }
        }

        /// <summary>
        /// Returns an empty table when the entity code resolves to nothing. Otherwise each case
        /// below fills SQL fragments that are concatenated into one query further down, so the
        /// leading commas and ANDs inside them are part of how they fit together.
        /// </summary>
        public override DataTable _DataTable()
        {
            string where = "";
            string sqlJoin2 = "";
            string stradicional = "";
            string sqlOrderBy = "";
            string sqlTraFil = "";

            DataTable dtData = new DataTable();
            ewtxtcodlabel entdocumentos = null;

            string sqlLeft = "", sqlLeftWhere = "", estadoCaption = "";

            EntidadInfo objentidad = EntidadInfo.ObtenerEntidad(_Entidad);

            if (objentidad != null)
            {
                entdocumentos = objentidad.InstanciarFiltro();

                int intEstado2 = _Opcion_Entero("nNoaplicaNoaplicaE");
                int intEstado1 = _Opcion_Entero("nTodosSingestionde");
                bool lAgrupadoPorEstado = _Opcion_Logico("lAgrupadoporestado");

                // sqlLeft adds the date column that the chosen state shows, sqlLeftWhere tests
                // that date, sqlTraFil tests the TRATAMIE flag and sqlJoin2 widens the join. Only
                // states 3 and 5 and the all mode add a date-range filter.
                switch (intEstado1)
                {
                    case 1: // Sin gestión de datos personales
                        estadoCaption = "'Sin gestión de datos personales'";
                        sqlLeft = "";
                        // Adding OR tra.CODENT is null to both the join and the WHERE lets entity
                        // rows with no TRATAENT row through. The left join leaves every tra column
                        // null, which passes the FSOLICIT and TRATAMIE tests, so those rows are
                        // listed together with rows that have TRATAMIE = 0.
                        sqlLeftWhere = " AND tra.FSOLICIT is null";
                        sqlJoin2 = " OR tra.CODENT is null ";
                        sqlTraFil = "AND (tra.TRATAMIE = 0 OR tra.TRATAMIE is null )";
                        break;
                    case 2: // No enviada
                        estadoCaption = "'No enviada'";
                        sqlLeft = ""; //Se devuelven todos los que tienen fSolicit a null
                        sqlLeftWhere = " AND tra.FSOLICIT is null";
                        // Without sqlJoin2, the WHERE on tra.CODENT drops entity rows that have no
                        // TRATAENT row, so only records with TRATAMIE = 1 remain.
                        sqlTraFil = "AND tra.TRATAMIE = 1";
                        break;
                    case 3: // Enviada
                        estadoCaption = "'Enviada'";
                        sqlLeft = ", tra.FSOLICIT "; //Se devuelven todos los que tienen fSolicit no a null
                        sqlLeftWhere = " AND tra.FSOLICIT is not null";
                        sqlTraFil = "AND tra.TRATAMIE = 1";
                        where += _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "FSOLICIT");
                        break;
                    case 4: // No recibida
                        estadoCaption = "'No recibida'";
                        sqlLeft = ""; //Se devuelven todos los que tienen fconsent a null
                        sqlLeftWhere = " AND tra.FCONSENT is null";
                        sqlTraFil = "AND tra.TRATAMIE = 1";
                        break;
                    case 5: // Recibida
                        estadoCaption = "'Recibida'";
                        sqlLeft = ", tra.FCONSENT "; //Se devuelven todos los que tienen fconsent no a null
                        sqlLeftWhere = " AND tra.FCONSENT is not null";
                        where += _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "FCONSENT");
                        sqlTraFil = "AND tra.TRATAMIE = 1";
                        break;
                    default: // Todos
                        // Dates are shown only for TRATAMIE = 1. For other rows the IIF yields
                        // NULL, so a stored date on a record without data processing never reaches
                        // the report.
                        sqlLeft = ", " + DB.SQLIif("tra.TRATAMIE = 1", "tra.FSOLICIT", "NULL") + " as 'FSOLICIT', " + DB.SQLIif("tra.TRATAMIE = 1", "tra.FCONSENT", "NULL") + " as 'FCONSENT'"; //Se devuelve tambien la fecha de CONSENTIMIENTO
                        sqlLeftWhere = "";
                        sqlJoin2 = " OR tra.CODENT is null ";
                        sqlTraFil = "";
                        // Worked example: a row with TRATAMIE = 1, FSOLICIT set and FCONSENT null
                        // yields 'No recibida/Enviada'. An entity with no TRATAENT row has CODENT
                        // null and yields 'Sin gestión de datos personales'.
                        estadoCaption = DB.SQLIif(" tra.CODENT is null OR tra.TRATAMIE = 0 ", "'Sin gestión de datos personales'",
                                            DB.SQLIif("tra.FCONSENT is null", DB.SQLIif("tra.FSOLICIT is null", "'No recibida/No enviada'", "'No recibida/Enviada'"), DB.SQLIif("tra.FSOLICIT is null", "'Recibida/No enviada'", "'Recibida/Enviada'")));
                        if(lAgrupadoPorEstado)
                        {
                            // ESTADOINT ranks the same five states 0 to 4, in the order of the
                            // captions above; the example row gets 2. The ORDER BY therefore keeps
                            // each state's rows together before grouping.
                            stradicional = ", " + DB.SQLIif(" tra.CODENT is null OR tra.TRATAMIE = 0 ", "0",
                                    DB.SQLIif("tra.FCONSENT is null", DB.SQLIif("tra.FSOLICIT is null", "1", "2"), DB.SQLIif("tra.FSOLICIT is null", "3", "4")))
                                + " as 'ESTADOINT'";
                            sqlOrderBy = " ORDER BY ESTADOINT ASC, tra.FSOLICIT ASC, tra.FCONSENT ASC ";
                        }

                        // In the all mode, nNoaplicaNoaplicaE picks which date the range applies
                        // to: 1 means the request date, 2 means the consent date, and any other
                        // value applies no range.
                        switch(intEstado2)
                        {
                            case 1:
                                where += _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "FSOLICIT");
                                break;
                            case 2:
                                where += _Filtro_Fecha(_Filtros, "Rango_partido", "tra", "FCONSENT");
                                break;
                        }
                        break;
                }
                // The ORDER BY must come after the filter fragments collected in where, which is
                // why it is held apart in sqlOrderBy. The company condition inside the join keeps
                // TRATAENT rows of other companies from matching.
                String strSQLEntidad = "SELECT ent.CODIGO" +
                                        ", ent.NOMBRE " +
                                        sqlLeft + " , " + estadoCaption + " as 'ESTADO' " + stradicional + 
                                        " FROM " + DB.SQLDatabase(entdocumentos._Database, entdocumentos._Tabla) + " ent" +
                                        " LEFT JOIN " + DB.SQLDatabase("RGPD", "TRATAENT") + " tra ON ent.CODIGO = tra.CODIGO AND (tra.CODENT = " + DB.SQLString(objentidad._Codigo) + " " + sqlJoin2 + ") AND tra.EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                                        " WHERE (tra.CODENT = " + DB.SQLString(objentidad._Codigo) + " " + sqlJoin2 + ") " + sqlTraFil + " " + sqlLeftWhere;
                where += _Filtro_String(_Filtros, "entidadvalor", "ent", "CODIGO");
                DB.SQLExec(strSQLEntidad + where + sqlOrderBy, ref dtData);

                // Grouping happens only in the all mode with the option set. ESTADOINT was needed
                // only for ordering, so it is dropped after __Agrupar builds the grouped table on
                // ESTADO.
                if (intEstado1 == 0 && lAgrupadoPorEstado)
                {
                    dtData = dtData.__Agrupar("ESTADO", "", "", true, "");
                    dtData.Columns.Remove("ESTADOINT"); // Se elimina la columna ESTADINT
                }

                // Maps the CODIGO column to the entity's database and table. The map is assigned
                // only when the entity resolved, so a missing entity leaves it unchanged.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>()
                {
                    { "CODIGO", new DefEntidad() { _DB = entdocumentos._Database, _Tabla = entdocumentos._Tabla }}
                };
            }
            return dtData;
        }

        /// <summary>
        /// Must list only columns the query produced for the same option: FSOLICIT exists only in
        /// state 3 and the all mode, and FCONSENT only in state 5 and the all mode. The grouped
        /// layout lists 'titulo' in place of ESTADO, so that column has to come from the grouped
        /// table.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                int intEstado1 = _Opcion_Entero("nTodosSingestionde");
                switch (intEstado1)
                {
                    case 3:
                        return new List<string>() { "CODIGO", "NOMBRE", "FSOLICIT", "ESTADO" };
                    case 5:
                        return new List<string>() { "CODIGO", "NOMBRE", "FCONSENT", "ESTADO" };
                    case 1:
                    case 2:
                    case 4:
                        return new List<string>() { "CODIGO", "NOMBRE", "ESTADO" };
                    default:
                        if (_Opcion_Logico("lAgrupadoporestado"))
                            return new List<string>() { "titulo", "CODIGO", "NOMBRE", "FSOLICIT", "FCONSENT" };
                        else
                            return new List<string>() { "CODIGO", "NOMBRE", "FSOLICIT", "FCONSENT", "ESTADO" };
                }
            }
        }

        /// <summary>
        /// Supplies captions for the two date columns and for the grouped 'titulo' column to the
        /// base implementation.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> dicMenu = new Dictionary<string, string>()
                                                 {
                                                   { "titulo", "Estado" }
                                                   , { "fsolicit", "Fecha enviada" }
                                                   , { "fconsent", "Fecha recibida" }
                                                 };

            base._SetColumnCaptions(dicMenu);
        }

        /// <summary>
        /// Fixed widths for the two date columns.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> miniddw = new Dictionary<string, int>()
                                                 {
                                                   { "fsolicit", 100 }
                                                   , { "fconsent", 100 }
                                                 };

            base._SetColumnWidth(miniddw);
        }

        /// <summary>
        /// Never blocks the report. When a single state is chosen with grouping ticked, it informs
        /// the user and unticks the checkbox, because _DataTable groups only in the all mode.
        /// </summary>
        public override bool _Valid()
        {
            if (_Opcion_Entero("nTodosSingestionde") != 0 && _Opcion_Logico("lAgrupadoporestado"))
            {
                FUNCTIONS._MessageBox("Los datos no se mostrarán agrupados ya que solamente se esta consultando un estado"
                            , _Nombre
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information
                            , MessageBoxDefaultButton.Button1);
                ewcheckbox eChk = (ewcheckbox)diccionarioControlesOpciones["chAgrupadoporestado"];
                eChk.Checked = false;
            }

            return true;
        }


    }
}
