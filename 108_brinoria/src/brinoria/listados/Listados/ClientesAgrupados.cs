/*
 * Builds a client listing grouped by route, seller, agency or activity, chosen by the
 * nRutaVendedorAgenc option. _DataTable adds that choice's grouping columns and join to a query
 * over clientes and applies the field, date and activity filters. It then sorts by group and then
 * by client, and passes the rows to __Agrupar with the group column, its name column and the label
 * used for rows without a group. Each contact phone gives its own row, so repeated client details
 * are then blanked. _SetColumnCaptions reads the same option to name the group column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.reports;
using brinoria.listados.Clases;
using brinoria.interficies;
using brinoria.@global;
using DB = brinoria.db.DB;
using brinoria.functions;

namespace brinoria.listados.Listados {
    public class ClientesAgrupados : ListadosClientes {
        /// <summary>
        /// Read once when the listing is created, so this instance keeps the value wl_torbetro had
        /// at that moment.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        public override DataTable _DataTable() {
            var ldtDataTable = new System.Data.DataTable();
            string lsSQLDatosBancarios = string.Empty;
            string lsSQLFiltros = string.Empty;
            string lsFiltroActividad = string.Empty;
            string lsFiltroFecha = string.Empty;
            string lsCamposAgrupacion = string.Empty;
            string lsCodigoAnt = "|@#~";
            int nRVA = 0;
            int nAA = 0;
            string lsSQLAgrupacion = string.Empty;
            string lsJoin = string.Empty;
            string lsFiltroFechaAux = string.Empty;
            //Comprobamos si hay filtros por agenda, ruta o vendedor

            lsFiltroActividad += _Filtro_String(_Filtros, _Tipo_Filtro_String.Actividad, "ac", "actividad", _Operador_Condicional.And, false);

            // The activity filter is built before this switch because grouping 3 needs it for its
            // join. Values 0 to 2 left-join the route, seller or agency table and label clients
            // without one with the matching SIN text. Any other value leaves the grouping fields,
            // the join and the ORDER BY empty.
            nRVA = _Opcion_Entero("nRutaVendedorAgenc", 0);
            switch (nRVA) {
                case 0: lsCamposAgrupacion = " c.RUTA, COALESCE(r.nombre, 'SIN RUTA') AS nombre_ruta, "; lsJoin = " LEFT JOIN " + DB.SQLDatabase("rutas") + " AS r ON c.ruta = r.codigo "; lsSQLAgrupacion = " ORDER BY c.ruta, c.codigo "; break;
                case 1: lsCamposAgrupacion = " c.vendedor, COALESCE(v.nombre, 'SIN VENDEDOR') AS nombre_vendedor, "; lsJoin = " LEFT JOIN " + DB.SQLDatabase("vendedor") + " AS v ON c.vendedor = v.codigo "; lsSQLAgrupacion = " ORDER BY c.vendedor, c.codigo "; break;
                case 2: lsCamposAgrupacion = " c.agencia, COALESCE(g.nombre, 'SIN AGENCIA') AS nombre_agencia, "; lsJoin = " LEFT JOIN " + DB.SQLDatabase("agencia") + " AS g ON c.agencia = g.codigo "; lsSQLAgrupacion = " ORDER BY c.agencia, c.codigo "; break;
                case 3: lsCamposAgrupacion = " COALESCE(ac.actividad,'') as actividad, COALESCE(a.nombre,'SIN ACTIVIDAD') as nombre_actividad, ";
                    // With a real activity filter, the joins are INNER, and the filter text is
                    // appended straight after the ON condition of activi. Only matching activities
                    // then appear, and a client comes once per matching activity. With no filter,
                    // or the empty-activity filter, the joins are LEFT, so clients without
                    // activities stay and get '' and SIN ACTIVIDAD.
                    if (!string.IsNullOrEmpty(lsFiltroActividad) && lsFiltroActividad.Trim() != "And ac.actividad = ''") {
                        lsJoin = " INNER JOIN " + DB.SQLDatabase("acti_cli") + " ac ON C.CODIGO = ac.cliente "
                                    + " INNER JOIN " + DB.SQLDatabase("activi") + " AS a ON A.CODIGO = ac.actividad " + lsFiltroActividad;
                        lsSQLAgrupacion = " ORDER BY ac.actividad, c.codigo ";
                    } else {
                        lsJoin = " LEFT JOIN " + DB.SQLDatabase("acti_cli") + " ac ON C.CODIGO = ac.cliente "
                                    + " LEFT JOIN " + DB.SQLDatabase("activi") + " AS a ON A.CODIGO = ac.actividad ";
                        lsSQLAgrupacion = " ORDER BY ac.actividad, c.codigo ";
                    }

                    break;
            }
            //Comprobamos si es todos o altas o bajas
            nAA = _Opcion_Entero("nTodosAltasBajasco", 0);
            // Option 1 keeps active clients and applies the date range to f_alta; option 2 keeps
            // dropped clients and applies it to fecha_baj; any other value sets no date filter.
            switch (nAA) {
                case 1: lsFiltroFechaAux = " AND c.fecha_baj IS NULL "; lsFiltroFecha = "f_alta"; break;
                case 2: lsFiltroFechaAux = " AND c.fecha_baj IS NOT NULL "; lsFiltroFecha = "fecha_baj"; break;
                case 0: default: lsFiltroFechaAux = string.Empty; break;
            }

            // FechaHasta is passed as entered here, with no end-of-day time added and no
            // FechaUnico rewrite.
            if (!string.IsNullOrWhiteSpace(lsFiltroFecha)) {
                lsSQLFiltros += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "c", lsFiltroFecha, _Operador_Condicional.And);
            }
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "c", "codigo", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoPostal, "c", "codpost", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Ruta, "c", "ruta", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "c", "vendedor", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.Agencia, "c", "agencia", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_String(_Filtros, _Tipo_Filtro_String.TipoFacturacion, "c", "tipofac", _Operador_Condicional.And, false);
            lsSQLFiltros += _Filtro_Cliente_Delegacion("c");
            // When wl_torbetro is set, the client code is shown as clienteerp, and repeated rows are
            // detected on that value.
            lsSQLDatosBancarios = "SELECT " + (_lTorbetro ? "c.clienteerp" : "c.codigo") + " as codigo, "
                                  + " c.nombre, c.nombre2, c.direccion, c.codpost, c.codpost AS codpos, "
                                  + " c.poblacion, c.provincia, c.cif, c.email, "
                                  + lsCamposAgrupacion
                                  + " COALESCE(telf.telefono, '') as telefono, COALESCE(telf.observa, '') as observa, "
                                  + " COALESCE(c.tipofac, '') as tipofac "
                                  + " FROM " + DB.SQLDatabase("clientes") + " AS c "
                                  + " LEFT JOIN " + DB.SQLDatabase("contlf_cli") + " as telf ON c.CODIGO = telf.cliente "
                                  + lsJoin
                                  + "WHERE 1=1 ";

            //Este filtro se realiza ya que el usuario ha filtrado por actividad vacía,
            //si no se añade este filtro no se devuelven clientes, aún teniendo activado el parámetro
            //de incluir aquellos clientes sin actividades asignadas
            if (lsFiltroActividad.Trim() == "And ac.actividad = ''")
                lsSQLDatosBancarios += " AND c.codigo NOT IN (" +
                                            " SELECT ac.cliente as codigo " +
                                                " FROM " + DB.SQLDatabase("acti_cli") + " AS ac " +
                                             " WHERE 1=1 " +
                                            " ) ";
            else if (!string.IsNullOrEmpty(lsFiltroActividad))
                lsSQLDatosBancarios += " AND c.codigo IN (" +
                                            " SELECT ac.cliente as codigo " +
                                                " FROM " + DB.SQLDatabase("acti_cli") + " AS ac " +
                                             " WHERE 1=1 " + lsFiltroActividad + " ) ";

            // The filters and the altas/bajas condition extend the WHERE before the ORDER BY is
            // appended.
            lsSQLDatosBancarios += lsSQLFiltros;
            lsSQLDatosBancarios += lsFiltroFechaAux;
            // The order is by the grouping column and then the client, and __Agrupar receives the rows in that
            // order.
            lsSQLDatosBancarios += lsSQLAgrupacion;
            DB.SQLExec(lsSQLDatosBancarios, ref ldtDataTable);

            // Each case passes its key and name columns along with the same SIN label the query's
            // COALESCE uses. For an unknown option, the table stays as read.
            switch (nRVA) {
                case 0:
                    ldtDataTable = ldtDataTable.__Agrupar("ruta", "nombre_ruta", "", false, "SIN RUTA");
                    break;
                case 1:
                    ldtDataTable = ldtDataTable.__Agrupar("vendedor", "nombre_vendedor", "", false, "SIN VENDEDOR");
                    break;
                case 2:
                    ldtDataTable = ldtDataTable.__Agrupar("agencia", "nombre_agencia", "", false, "SIN AGENCIA");
                    break;
                case 3:
                    ldtDataTable = ldtDataTable.__Agrupar("actividad", "nombre_actividad", "", false, "SIN ACTIVIDAD");
                    break;
            }

            // The contlf_cli join has no predet condition, so a client with several contacts gives
            // a row for each. Rows whose codigo equals the last kept one lose their client data
            // but keep telefono, observa and the grouping columns. Since codigo is blanked,
            // lsCodigoAnt stays put, and every later repeat of that client is blanked too.
            foreach (DataRow ldrDataRow in ldtDataTable.Rows) {
                if (lsCodigoAnt == Convert.ToString(ldrDataRow["codigo"])) {

                    ldrDataRow["codigo"] = string.Empty;
                    ldrDataRow["nombre"] = string.Empty;
                    ldrDataRow["nombre2"] = string.Empty;
                    ldrDataRow["codpost"] = string.Empty;
                    ldrDataRow["codpos"] = string.Empty;
                    ldrDataRow["direccion"] = string.Empty;
                    ldrDataRow["poblacion"] = string.Empty;
                    ldrDataRow["provincia"] = string.Empty;
                    ldrDataRow["cif"] = string.Empty;
                    ldrDataRow["email"] = string.Empty;
                } else {
                    lsCodigoAnt = Convert.ToString(ldrDataRow["codigo"]);
                }
            }

            //Almacenamos _RefDtGoogleMaps en el listado de Clientes con el dtClientes
            _RefDtGoogleMaps = ldtDataTable;

            return ldtDataTable;
        }

        /// <summary>
        /// Sobre carga el tipo de report
        /// </summary>
        public override string _ReportFile {
            get {
                return "list_cliente_agrupado.report";
            }
        }

        /// <summary>
        /// Se sobrecarga las columnas del Report para que se imprima la información adicional del cliente almacenada en la base de datos.
        /// </summary>
        public override List<string> _ReportColumns {
            get {
                // Rebuilt on each read with the same codigo and codpost links as the plain client
                // listing.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>
                {
                    {"codigo",new Clases.DefEntidad{ _DB="GESTION", _Tabla="CLIENTES" , _Campo="CODIGO", _Relacion="" , _Empresa=false }},
                    {"codpost",new Clases.DefEntidad{ _DB="GESTION", _Tabla="CODPOS" , _Campo="CODIGO" }}
                };

                //Opciones incluidas a nivel de formulario y del listado
                var lsColumnsListado = new List<string>() { "titulo", "codigo", "nombre", "nombre2", "direccion", "codpost", "poblacion", "provincia", "cif", "telefono", "observa", "email"
            };
                // The list is fixed, with titulo first; titulo is not one of the columns the query
                // selects.
                return lsColumnsListado;
            }
        }


        /// <summary>
        /// Sobrecarga del estilo a aplicar en la impresión
        /// </summary>
        /// <param name="tldTranslate"></param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null) {
            var ldcColumnsCaptions = new Dictionary<string, string>() { {"codigo","Cliente"},
                                                                        {"nombre","Nombre"},
                                                                        {"nombre2","Razón Comercial"},
                                                                        {"cif","*C.I.F."},
                                                                        {"direccion","Dirección"},
                                                                        {"codpost","@C. Postal"},
                                                                        {"poblacion","Población"},
                                                                        {"provincia","Provincia"},
                                                                        {"telefono","Teléfono"},
                                                                        {"observa", "Observaciones contacto"},
                                                                        {"email","Email"}
                                                                        };

            // NombreAgrupacion is dropped from the filters, and the titulo caption and Agrupacion
            // entry are set for the chosen option. Any other value adds neither.
            _Filtros.Remove("NombreAgrupacion");
            switch (_Opcion_Entero("nRutaVendedorAgenc", 0)) {
                case 0:
                    ldcColumnsCaptions.Add("titulo", "Ruta");
                    _AddFilterReport("Agrupacion", "Ruta", FilterReportBase.TypeFilter.Especial);
                    break;
                case 1:
                    ldcColumnsCaptions.Add("titulo", "Vendedor");
                    _AddFilterReport("Agrupacion", "Vendedor", FilterReportBase.TypeFilter.Especial);
                    break;
                case 2:
                    ldcColumnsCaptions.Add("titulo", "Agencia");
                    _AddFilterReport("Agrupacion", "Agencia", FilterReportBase.TypeFilter.Especial);
                    break;
                case 3:
                    ldcColumnsCaptions.Add("titulo", "Actividad");
                    _AddFilterReport("Agrupacion", "Actividad", FilterReportBase.TypeFilter.Especial);
                    break;
            }

            base._SetColumnCaptions(ldcColumnsCaptions);
        }
    }
}
