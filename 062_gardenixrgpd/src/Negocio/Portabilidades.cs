/*
 * Lists entity records marked for treatment (tratamie = 1) in RGPD TRATAENT, showing whether
 * portability was requested (FSOLPORT) and issued (FEMIPORT). The nTodosNosolicitudp option either
 * picks one state or shows all of them. In the all-states view, nNoaplicaSolicitud chooses which
 * date the date filter applies to, and lAgrupadoporestado groups the rows by status.
 * _ReportColumns must match the columns _DataTable produces for each option. _Valid unticks
 * grouping when a single state is chosen.
 */
using System.Collections.Generic;
using System.Data;
using gardenix.rgpd.Negocio.Clases;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace gardenix.rgpd.Negocio
{
    public class Portabilidades : RGPDListadoBase
    {
        protected override string _NombreOpcionFecha
        {
            get
            {
                return "cmbTodosNosolicitudp";
            }
        }

        protected override string _NombreOpcionFiltroFecha
        {
            get
            {
                return "cmbNoaplicaSolicitud";
            }
        }

        /// <summary>
        /// Nombre del fichero rpt.
        /// </summary>
        public override string _ReportFile
        {
            get
            {
                return "portabilidades.report";
            }
        }

        /// <summary>
        /// Obtiene los datos a mostrar en el informe
        /// </summary>
        /// <returns></returns>
        public override DataTable _DataTable()
        {
            string columnSql;
            string sqlFiltrosFecha;
            string sqlFiltroEstado;
            string extraColumn = "";
            string sqlEstado, sqlFiltrosFechaUno = "", sqlOrderBy = "";
            DataTable dt = new DataTable();
            ewtxtcodlabel wuc_tablePerBase = null;
            int opcionFiltroFecha;
            int opcionFiltroFechaSolicitud = 0;
            bool lAgrupadoporestadoSQL = false;

            // With no entity info nothing is queried, and an empty table without columns is
            // returned.
            EntidadInfo info = EntidadInfo.ObtenerEntidad(this._Entidad);

            if (info != null)
            {
                wuc_tablePerBase = info.InstanciarFiltro();

                opcionFiltroFechaSolicitud = this._Opcion_Entero("nNoaplicaSolicitud");
                lAgrupadoporestadoSQL = this._Opcion_Logico("lAgrupadoporestado");
                opcionFiltroFecha = this._Opcion_Entero("nTodosNosolicitudp");

                // Cases 1 to 4 each show one state with a constant status text. Only the two "date
                // set" cases add that date column and a date filter on it.
                switch (opcionFiltroFecha)
                {
                    case 1:
                        sqlEstado = "'No solicitada'";
                        columnSql = "";
                        sqlFiltroEstado = " AND tra.FSOLPORT is null ";
                        break;
                    case 2:
                        sqlEstado = "'Solicitada'";
                        columnSql = ", tra.FSOLPORT ";
                        sqlFiltroEstado = " AND tra.FSOLPORT is not null ";
                        sqlFiltrosFechaUno = this._Filtro_Fecha(this._Filtros, "fecha", "tra", "FSOLPORT");
                        break;
                    case 3:
                        sqlEstado = "'No emitida'";
                        columnSql = "";
                        sqlFiltroEstado = " AND tra.FEMIPORT is null ";
                        break;
                    case 4:
                        sqlEstado = "'Emitida'";
                        columnSql = ", tra.FEMIPORT ";
                        sqlFiltroEstado = " AND tra.FEMIPORT is not null ";
                        sqlFiltrosFechaUno = this._Filtro_Fecha(this._Filtros, "fecha", "tra", "FEMIPORT");
                        break;
                    // The default branch covers 0 and any other value. The status combines both
                    // dates, so FSOLPORT null with FEMIPORT set gives 'No solicitada/Emitida'.
                    default:
                        columnSql = ", tra.FSOLPORT, tra.FEMIPORT";
                        sqlFiltroEstado = "";
                        sqlEstado = DB.SQLIif("tra.FSOLPORT is null", DB.SQLIif("tra.FEMIPORT is not null ", "'No solicitada/Emitida'", "'No solicitada/No emitida'"), DB.SQLIif("tra.FEMIPORT is not null ", "'Solicitada/Emitida'", "'Solicitada/No emitida'"));

                        if (lAgrupadoporestadoSQL)
                        {
                            // ESTADOINT orders the four combinations as 0 = neither date, 1 =
                            // issued only, 2 = requested only and 3 = both. Rows are then sorted
                            // by the two dates within each status.
                            extraColumn = string.Format(", {0} as 'ESTADOINT'", DB.SQLIif("tra.FSOLPORT is null", DB.SQLIif("tra.FEMIPORT is not null ", "1", "0"), DB.SQLIif("tra.FEMIPORT is not null ", "3", "2")));
                            sqlOrderBy = " ORDER BY ESTADOINT ASC, tra.FSOLPORT ASC, tra.FEMIPORT ASC ";
                        }

                        // Option 1 filters on the request date, option 2 on the issue date, and
                        // any other value applies no date filter.
                        switch (opcionFiltroFechaSolicitud)
                        {
                            case 1:
                                sqlFiltrosFechaUno = this._Filtro_Fecha(this._Filtros, "fecha", "tra", "FSOLPORT");
                                break;
                            case 2:
                                sqlFiltrosFechaUno = this._Filtro_Fecha(this._Filtros, "fecha", "tra", "FEMIPORT");
                                break;
                        }

                        break;
                }

                // The INNER JOIN keeps only entities that have a treatment row for this entity and
                // company. The WHERE clause ends with the state condition so that further " AND"
                // filters can be appended to it.
                string error = string.Format("SELECT  ent.CODIGO, ent.NOMBRE {3} , {5} as 'ESTADO' {6}  " +
                       "FROM {0} ent INNER JOIN {1} tra ON ent.CODIGO = tra.CODIGO AND tra.CODENT = {2} AND tra.EMPRESA = {7} " +
                       "WHERE tra.CODENT = {2} AND tra.TRATAMIE = 1 {4}",
                    DB.SQLDatabase(wuc_tablePerBase._Database, wuc_tablePerBase._Tabla), DB.SQLDatabase("RGPD", "TRATAENT"), DB.SQLString(info._Codigo), columnSql, sqlFiltroEstado, sqlEstado, extraColumn, DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")));


                sqlFiltrosFecha = sqlFiltrosFechaUno;


                // Date and code conditions are appended before the ORDER BY, which must stay the
                // last part of the query.
                sqlFiltrosFecha += _Filtro_String(this._Filtros, "entidadvalor", "ent", "CODIGO");

                error += sqlFiltrosFecha + sqlOrderBy;

                DB.SQLExec(error, ref dt);

                // Grouping is done only for option 0 with the flag set and some rows. ESTADOINT is
                // dropped afterwards because it existed only for sorting.
                if (opcionFiltroFecha == 0 && lAgrupadoporestadoSQL && dt != null && dt.Rows.Count > 0)
                {
                    dt = dt.__Agrupar("ESTADO", "", "", true);
                    //eliminamos la columna ESTADOINT
                    dt.Columns.Remove("ESTADOINT");
                }

                // Records the database and table the CODIGO column comes from, and this is set
                // only when entity info was found.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>()
                {
                    {
                        "CODIGO", new brinoria.listados.Clases.DefEntidad()
                        {
                            _DB = wuc_tablePerBase._Database,
                            _Tabla = wuc_tablePerBase._Tabla
                        }
                    }
                };
            }

            return dt;
        }

        public override List<string> _ReportColumns
        {
            get
            {
                // Each case lists exactly the date columns its query selects. The grouped view
                // replaces ESTADO with titulo, as noted below.
                switch (this._Opcion_Entero("nTodosNosolicitudp"))
                {
                    case 2: //Solicitada
                        return new List<string>() { "CODIGO", "NOMBRE", "FSOLPORT", "ESTADO" };
                    case 4: //Emitida
                        return new List<string>() { "CODIGO", "NOMBRE", "FEMIPORT", "ESTADO" };
                    case 1: //No solicitada
                    case 3: //No emitida
                        return new List<string>() { "CODIGO", "NOMBRE", "ESTADO" };
                    default:
                        if (!this._Opcion_Logico("lAgrupadoporestado"))
                        {
                            return new List<string>() { "CODIGO", "NOMBRE", "FSOLPORT", "FEMIPORT", "ESTADO" };
                        }
                        else
                        {
                            //IMPORTANTE la columna Titulo esta en el informe solo para cuando se agrupa por estado
                            return new List<string>() { "titulo", "CODIGO", "NOMBRE", "FSOLPORT", "FEMIPORT" };
                        }
                }

            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The argument is ignored, and only the two date columns get captions here.
            Dictionary<string, string> tempTranslate = new Dictionary<string, string>()
            {
                {"fsolport", "Fecha solicitud" },
                {"femiport", "Fecha emisión" },
            };

            base._SetColumnCaptions(tempTranslate);
        }

        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> tempTranslate = new Dictionary<string, int>()
            {
                {"femiport", 100 },
                {"fsolport", 100 }
            };

            base._SetColumnWidth(tempTranslate);
        }

        /// <summary>
        /// Validación del informe.
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            // Grouping only applies to the all-states view, so the checkbox is unticked instead of
            // failing. The method always returns true.
            if (this._Opcion_Entero("nTodosNosolicitudp") != 0 && this._Opcion_Logico("lAgrupadoporestado"))
            {
                FUNCTIONS._MessageBox("Los datos no se mostrarán agrupados ya que solamente se esta consultando un estado", this._Nombre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                ((ewcheckbox)this.diccionarioControlesOpciones["chAgrupadoporestado"]).Checked = false;
            }

            return true;
        }
    }
}
