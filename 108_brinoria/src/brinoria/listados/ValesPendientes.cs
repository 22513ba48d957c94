/*
 * Produces a listing of pending vouchers from the VALES table of the TPV database. _DataTable
 * builds and runs the query, applies the filters and the chosen sort order, and appends a total
 * for the amount column. _ReportColumns, _SetColumnCaptions and _DataTable share the same column
 * keys; "no_borrar_caduca" is the query alias for caducidad. _Navigate opens either the ticket
 * screen or the voucher screen for a selected row, matching the button keys that _NavigateButtons
 * offers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Security;
using brinoria.db;
using brinoria.listados.Clases;

namespace brinoria.listados
{
    namespace Listados
    {
        public class ValesPendientes : brinoria.listados.Clases.Listados
        {
            #region PROPIEDADES

            #region _ReportColumns

            public override List<string> _ReportColumns
            {
                get
                {
                    // Every read of this property rebuilds _dicDefEntidades. The entity
                    // definitions therefore exist only after the property has been read at least
                    // once.
                    _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();
                    _dicDefEntidades.Add("letra", new brinoria.listados.Clases.DefEntidad { _DB = "TPV", _Tabla = "VALES", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    // _Relacion chains the keys: ticket points to letra, and orden points to
                    // ticket.
                    _dicDefEntidades.Add("ticket", new brinoria.listados.Clases.DefEntidad { _DB = "TPV", _Tabla = "VALES", _Campo = "TICKET", _Relacion = "letra", _Empresa = true });
                    _dicDefEntidades.Add("orden", new brinoria.listados.Clases.DefEntidad { _DB = "TPV", _Tabla = "VALES", _Campo = "ORDEN", _Relacion = "ticket", _Empresa = true });
                    // Each returned key must match a column name or alias that _DataTable selects.
                    // Otherwise the report has no data for that column.
                    return new List<string>
                    {
                        "letra",
                        "ticket",
                        "fecha",
                        "no_borrar_caduca",
                        "importe"
                    };
                }
            }

            #endregion //_ReportColumns

            #region _ReportFile

            public override string _ReportFile
            {
                get
                {
                    return "list_vales_pendientes.report";
                }
            }

            #endregion //_ReportFile

            #region _NavigateButtons

            public override Dictionary<string, string> _NavigateButtons
            {
                get
                {
                    // The keys "Ticket" and "Vale" are the exact values that _Navigate switches
                    // on. The values are the button captions, with & marking the access key.
                    return new Dictionary<string, string>
                    {
                        { "Ticket", "&Ver documento" },
                        { "Vale", "&Ver vale" }
                    };
                }

                set
                {
                    base._NavigateButtons = value;
                }
            }

            #endregion //_NavigateButtons

            #endregion //PROPIEDADES

            #region METODOS

            #region _Navigate

            public override void _Navigate(string tcKeyNavigate, DataRow trRowList)
            {
                if (trRowList == null)
                    return;
                // The company comes from a global variable rather than from the row, so navigation
                // uses the current company.
                string lcEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
                // Convert.ToString turns DBNull into an empty string. A missing value then fails
                // the whitespace checks below instead of throwing.
                string lcTicket = Convert.ToString(trRowList["ticket"]);
                string lcLetra = Convert.ToString(trRowList["letra"]);
                // Any key other than "Ticket" or "Vale" does nothing.
                switch (tcKeyNavigate)
                {
                    case "Ticket":
                        // The ticket screen needs both company and ticket, but letra may be empty.
                        // Its arguments go in the order company, ticket, letra.
                        if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcTicket))
                            _Navegar(Pantalla.Ticket, new List<string> { lcEmpresa, lcTicket, lcLetra }, null);
                        break;
                    case "Vale":
                        {
                            // For the voucher screen only orden is checked. Its arguments go in
                            // the order company, letra, ticket, orden, which differs from the
                            // ticket case.
                            var lcOrden = Convert.ToString(trRowList["orden"]);
                            if (!string.IsNullOrWhiteSpace(lcOrden))
                                _Navegar(Pantalla.Vale, new List<string> { lcEmpresa, lcLetra, lcTicket, lcOrden }, null);
                        }
                        break;
                }
            }

            #endregion //_Navigate

            #region _SetColumnCaptions

            public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
            {
                // These keys must match _ReportColumns. The tldTranslate argument is not used;
                // this fixed dictionary is passed to the base class instead.
                Dictionary<string, string> dic = new Dictionary<string, string>
                {
                    { "letra", "Serie" },
                    { "ticket", "Número" },
                    { "fecha", "Fecha" },
                    { "no_borrar_caduca", "Caducidad" },
                    { "importe", "Importe" }
                };
                base._SetColumnCaptions(dic);
            }

            #endregion //_SetColumnCaptions

            #region _DataTable

            public override DataTable _DataTable()
            {
                DataTable dtbListados = new DataTable();
                string lcQuery = string.Empty;
                int lnFechaFiltro, lnFechaCaducidadTic;
                string lcFiltroCaducidad = string.Empty;

                // The condition built by _Consolida on v.Empresa starts the WHERE clause, so every
                // later filter can be appended with a leading And.
                lcQuery = "SELECT v.ticket, v.importe, v.caducidad as no_borrar_caduca, v.fecha, v.letra, v.ejercicio, v.orden " +
                        "FROM " + DB.SQLDatabase("TPV", "VALES") + " v " +
                        "WHERE " + global.EW_GLOBAL._Consolida("v.Empresa", false) + " ";
                // Solo serie seleccionada, si tiene activada la gestión de series
                lcQuery = lcQuery + "And v.ticket2  = " + DB.SQLString("") + " ";
                // Convert.ToBoolean returns false for a null variable, in which case no series
                // filter is added.
                if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_factser")))
                    lcQuery += _Filtro_String(_Filtros, _Tipo_Filtro_String.Letra, "v", "letra", _Operador_Condicional.And);

                lcQuery = lcQuery + _Filtro_String(_Filtros, _Tipo_Filtro_String.Operario, "v", "operario", _Operador_Condicional.And);
                // An option value of 1 filters the date range on caducidad. Any other value
                // filters on fecha.
                lnFechaFiltro = _Opcion_Entero("nFechadevaleFechad");
                if (lnFechaFiltro == 1)   //La fecha se filtrará por caducidad
                {
                    // The None operator returns the condition without a leading And, so the code
                    // can wrap it itself. For example, a returned "v.caducidad >= X" becomes " AND
                    // ((v.caducidad >= X) OR v.caducidad IS NULL ) ". This keeps vouchers without
                    // an expiry date in the list.
                    lcFiltroCaducidad = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "v", "caducidad", _Operador_Condicional.None);
                    //Si se da valor a lcFiltroCaducidad, se añade al filtro
                    if (!string.IsNullOrEmpty(lcFiltroCaducidad))
                    {
                        lcQuery += " AND ((" + lcFiltroCaducidad + ") ";
                        //Los que no tienen caducidad no quedan pendientes nunca y deben salir siempre que esté seleccionado el filtro por caducidad
                        lcQuery += " OR v.caducidad IS NULL ) ";
                    }
                }
                else
                {
                    //Por defecto se filtra por la fecha.
                    lcQuery = lcQuery + _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "v", "fecha", _Operador_Condicional.And);
                }
                lnFechaCaducidadTic = _Opcion_Entero("nFechaCaducidadTic");
                // The sort option works as follows: 1 sorts by caducidad, 2 by letra then ticket,
                // and 0 or any other value by fecha. Each case appends the ORDER BY last, after
                // all the filters.
                switch (lnFechaCaducidadTic)
                {
                    case 0:
                    default:
                        lcQuery += " ORDER BY v.fecha ";
                        break;
                    case 1:
                        lcQuery += " ORDER BY v.caducidad ";
                        break;
                    case 2:
                        lcQuery += " ORDER BY v.letra, v.ticket ";
                        break;
                }

                // When exercises are selected, the query runs through SQLExecEjer with that list.
                // Otherwise it runs once with SQLExec.
                if (_Ejercicios != null && _Ejercicios.Length > 0)
                    DB.SQLExecEjer(lcQuery, ref dtbListados, _Ejercicios);
                else
                    DB.SQLExec(lcQuery, ref dtbListados);

                #region Totales
                List<int> lnColumnsTotalizar = new List<int>();
                // DataColumnCollection.IndexOf ignores case, so "IMPORTE" finds the "importe"
                // column. If the column is absent, it returns -1.
                lnColumnsTotalizar.Add(dtbListados.Columns.IndexOf("IMPORTE"));

                // A total row labelled "TOTAL" is added with the sum of the amount column, and the
                // empty condition string is passed for tcCondicion.
                dtbListados.__Totalizar(lnColumnsTotalizar,
                                    1,
                                    "TOTAL",
                                    toOperacion: _Operacion_Calculo.Suma,
                                    tcCondicion: "");

                #endregion 
                return dtbListados;
            }

            #endregion //_DataTable

            #region _GetDeleteColumnsList

            public override List<string> _GetDeleteColumnsList()
            {
                // Any caducidad column is dropped from the base class's list. The expiry date then
                // reaches the report only through the no_borrar_caduca alias.
                List<string> lctColumns = base._GetDeleteColumnsList();

                //Si la fecha de caducidad llega hasta el informe, la eliminamos ya que en el eliminable aparecerá la que se filtre
                if (lctColumns.Contains("caducidad"))
                    lctColumns.Remove("caducidad");

                return lctColumns;
            }

            #endregion //_GetDeleteColumnsList

            #endregion //METODOS
        }
    }
}
