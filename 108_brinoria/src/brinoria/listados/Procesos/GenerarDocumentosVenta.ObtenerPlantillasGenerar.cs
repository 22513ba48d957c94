/*
 * Builds the in-memory list of sale-document templates to generate, one entry per row that the
 * template queries return. obtenerDtPlantillasGenerar reads templates with pending planning
 * entries, templates without them, or both, depending on _TipoPlantillasGenDoc and the current
 * filters. It merges the results into one table. obtenerPltPlanifCliGenerar turns each row into a
 * PltPlanifCliGenerar, sets its creation date, operation date and series from the class's date
 * flags, and stores the list sorted in the shared _PltPlanifCliGenerar field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using brinoria.db;
using brinoria.docsven;
using brinoria.functions;
using brinoria.@global;
using brinoria.listados.Clases;
using brinoria.reports;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : Clases.Procesos
    {
        /// <summary>
        /// Rebuilds _PltPlanifCliGenerar from the current filters, so any earlier contents are
        /// dropped even when the query finds nothing.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void obtenerPltPlanifCliGenerar()
        {
            if (_PltPlanifCliGenerar == null)
            {
                _PltPlanifCliGenerar = new List<PltPlanifCliGenerar>();
            }
            else
            {
                // The existing list is cleared rather than replaced, so it ends up empty, not
                // null, when no rows come back.
                _PltPlanifCliGenerar.Clear();
            }

            DataTable dt = obtenerDtPlantillasGenerar();

            // A null table means neither query returned rows, so the list stays empty.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            String _SerieDocumento = String.Empty;

            DateTime? _FechaCreacionDocumento;
            DateTime? _FechaOperacionDocumento;

            foreach (DataRow dr in dt.Rows)
            {
                PltPlanifCliGenerar _PltPlanifCliGenerartTmp = new PltPlanifCliGenerar();

                _PltPlanifCliGenerartTmp._Codigo = Convert.ToString(dr["codigo"]);
                _PltPlanifCliGenerartTmp._Nombre = Convert.ToString(dr["nombre"]);
                _PltPlanifCliGenerartTmp._Divisa = Convert.ToString(dr["divisa"]);
                _PltPlanifCliGenerartTmp._Banco = Convert.ToString(dr["banco"]);
                _PltPlanifCliGenerartTmp._Almacen = Convert.ToString(dr["almacen"]);
                _PltPlanifCliGenerartTmp._Vendedor = Convert.ToString(dr["vendedor"]);
                _PltPlanifCliGenerartTmp._Fpago = Convert.ToString(dr["f_pago"]);
                _PltPlanifCliGenerartTmp._Tarifa = Convert.ToString(dr["tarifa"]);
                _PltPlanifCliGenerartTmp._Operario = Convert.ToString(dr["operario"]);
                _PltPlanifCliGenerartTmp._Observacio = Convert.ToString(dr["observacio"]);
                _PltPlanifCliGenerartTmp._GuidPlanif = Convert.ToString(dr["guidplanif"]);
                // Rows without a planning entry carry a blank guidplanif (space(50)), so their
                // fechaplanif, which the query fills with getdate(), is ignored and the planned
                // date stays null.
                _PltPlanifCliGenerartTmp._FechaPlanif = !String.IsNullOrWhiteSpace(_PltPlanifCliGenerartTmp._GuidPlanif)
                                                            ?
                                                            Convert.ToDateTime(dr["fechaplanif"])
                                                            :
                                                            new Nullable<DateTime>();
                _PltPlanifCliGenerartTmp._Cliente = Convert.ToString(dr["cliente"]);
                _PltPlanifCliGenerartTmp._NombreCli = Convert.ToString(dr["nombrecli"]);
                // Electronic invoicing is set only when both the company setting and the row's
                // frae flag are true.
                _PltPlanifCliGenerartTmp._FacturaElectronica = EW_GLOBAL._Empresa._EFactura && Convert.ToBoolean(dr["frae"]);
                _PltPlanifCliGenerartTmp._BloqVentas = Convert.ToBoolean(dr["bloqventas"]);
                _PltPlanifCliGenerartTmp._Remesa = Convert.ToBoolean(dr["remesa"]);
                _PltPlanifCliGenerartTmp._Env_Cli = Convert.ToInt32(dr["env_cli"]);
                _PltPlanifCliGenerartTmp._Obra = Convert.ToString(dr["obra"]);
                _PltPlanifCliGenerartTmp._Iva_inc = Convert.ToBoolean(dr["iva_inc"]);

                // Date rule: a planned row's own date wins when dates come from planning.
                // Otherwise the fixed _FechaDocumento is used if requested, else today. For
                // example, a row planned for the 10th gets the 10th, while an unplanned row gets
                // _FechaDocumento or today.
                if (_FechaDocumentoEsFechaPlanificacion)
                {
                    _FechaCreacionDocumento = _PltPlanifCliGenerartTmp._FechaPlanif != null
                                ? Convert.ToDateTime(_PltPlanifCliGenerartTmp._FechaPlanif)
                                : _UtilizarFechaDocumentoEspecifica == true
                                    ? Convert.ToDateTime(_FechaDocumento)
                                    : DateTime.Today.Date;
                }
                else
                {
                    _FechaCreacionDocumento = _UtilizarFechaDocumentoEspecifica == true
                                ? Convert.ToDateTime(_FechaDocumento)
                                : DateTime.Today.Date;
                }

                _PltPlanifCliGenerartTmp._FechaCreacionDocumento = _FechaCreacionDocumento;

                // The operation date defaults to the creation date just computed, unless a
                // separate operation date was requested.
                _FechaOperacionDocumento = _UtilizarFechaOperacion == true
                                ? Convert.ToDateTime(_FechaOperacion)
                                : _PltPlanifCliGenerartTmp._FechaCreacionDocumento;

                _PltPlanifCliGenerartTmp._FechaOperacionDocumento = _FechaOperacionDocumento;

                // The series is worked out per row from the row's client, so rows of one template
                // can land in different series.
                _SerieDocumento = _SerieCreacionDocumento(_PltPlanifCliGenerartTmp._oCliente, _PltPlanifCliGenerartTmp._Cliente);

                _PltPlanifCliGenerartTmp._SerieCreacionDocumento = _SerieDocumento;

                _PltPlanifCliGenerar.Add(_PltPlanifCliGenerartTmp);
            }

            // The rows have all been copied into objects, so the table can be released here.
            FUNCTIONS._DisposeDatatable(dt);

            // Sorting by creation date, then series, groups documents of the same day and series
            // together. OrderBy is stable, so ties keep the query's order. The field is reassigned
            // to the new sorted list.
            _PltPlanifCliGenerar = _PltPlanifCliGenerar.OrderBy(x => x._FechaCreacionDocumento).ThenBy(x => x._SerieCreacionDocumento).ToList();
        }

        /// <summary>
        /// Returns the rows to generate from up to two queries, or null when neither query yields
        /// rows.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private DataTable obtenerDtPlantillasGenerar()
        {
            String _MasInfo = String.Empty;
            String _SQL = String.Empty;
            String _SQLC = String.Empty;
            String _SQLCSP = String.Empty;
            String _Fecha = String.Empty;

            DataTable dtConPlanificaciones = new DataTable();
            DataTable dtSinPlanificaciones = new DataTable();
            DataTable dtPlantillasGenerar = null;

            String sFrase = String.Empty;

            // For sale invoices, a non-blank cli.clifinal replaces the template's client, and the
            // name, frae and block flag come from that final client (alias clif). That alias is
            // joined only in the invoice case. Other document types always use the template's own
            // client.
            if (_TipoDocumento != eTipoDocumento.FacturaVenta)
            {
                // Missing values become blanks or false. A missing client becomes _nDigitos
                // spaces.
                sFrase = DB.SQLNvl("dc.cliente", "SPACE(" + _nDigitos.ToString().Trim() + ")") + " as cliente, " +
                         DB.SQLNvl("cli.nombre", "SPACE(50)") + " as nombrecli, " +
                         DB.SQLNvl("cli.fraesi", DB.SQLFalse()) + " as frae,  " +
                         DB.SQLNvl("cli.bloq_cli", DB.SQLFalse()) + " as bloqventas,  ";
            }
            else
            {
                sFrase = DB.SQLIif("cli.clifinal != null and cli.clifinal != ''", "cli.clifinal", DB.SQLNvl("dc.cliente", "SPACE(" + _nDigitos.ToString().Trim() + ")")) + " as cliente, " +
                         DB.SQLIif("cli.clifinal != null and cli.clifinal != ''", DB.SQLNvl("clif.nombre", "SPACE(50)"), DB.SQLNvl("cli.nombre", "SPACE(50)")) + " as nombrecli, " +
                         DB.SQLIif("cli.clifinal != null and cli.clifinal != ''", DB.SQLNvl("clif.fraesi", DB.SQLFalse()), DB.SQLNvl("cli.fraesi", DB.SQLFalse())) + " as frae,  " +
                         DB.SQLIif("cli.clifinal != null and cli.clifinal != ''", DB.SQLNvl("clif.bloq_cli", DB.SQLFalse()), DB.SQLNvl("cli.bloq_cli", DB.SQLFalse())) + " as bloqventas,  ";
            }

            // The same column list feeds both queries, so their tables share a layout and can be
            // combined below.
            _SQL = "c.codigo, c.nombre, c.divisa, c.banco, c.almacen, c.vendedor, c.f_pago, c.tarifa, c.operario, c.observacio, " + sFrase + " " +
                   DB.SQLNvl("dc.remesa", DB.SQLFalse()) + " as remesa, " +
                   DB.SQLNvl("dc.obra", "SPACE(" + _nLenObra.ToString().Trim() + ")") + " as obra, " +
                   DB.SQLNvl("dc.env_cli", "cast (0 as int)") + " as env_cli, " +
                   DB.SQLNvl("t.iva_inc", DB.SQLFalse()) + " as iva_inc";

            // _SQLCSP keeps only the template-code filter. The date filter names alias d, which
            // the unplanned query lacks in its main FROM, so there it goes inside the NOT IN
            // subquery instead.
            _SQLC = _Filtro_String(_Filtros, "PlantillasDocumentos", "c", "codigo", _Operador_Condicional.And);

            _SQLCSP = _SQLC;

            _Fecha = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "d", "fecha", _Operador_Condicional.And);

            _SQLC += _Fecha;

            // Planned rows: the inner join keeps only templates with a planning entry (estado=0)
            // for _cEmpresa, giving one row per planning entry and client.
            if (_TipoPlantillasGenDoc == TipoPlantillasGenDoc.ConPlanificacionesPendientes || _TipoPlantillasGenDoc == TipoPlantillasGenDoc.Todas)
            {
                DB.SQLExec("select " + _SQL + ", 'CONPLANIF' as tiporeg, d.guid_id as guidplanif, d.fecha as fechaplanif " +
                           "from " + DB.SQLDatabase("gestion", "c_plant") + " c " +
                           "inner join " + DB.SQLDatabase("gestion", "d_plantpla") + " d on d.empresa=" + DB.SQLString(_cEmpresa) + " and c.codigo=d.plantilla " +
                           "left join " + DB.SQLDatabase("gestion", "d_plantcli") + " dc on c.codigo=dc.plantilla " +
                           "left join " + DB.SQLDatabase("gestion", "clientes") + " cli on dc.cliente=cli.codigo " +
                           "left join " + DB.SQLDatabase("gestion", "tarifas") + " t on c.tarifa=t.codigo " +
                           (_TipoDocumento != eTipoDocumento.FacturaVenta ? " " : " left join " + DB.SQLDatabase("gestion", "clientes") + " clif on cli.clifinal=clif.codigo ") +
                           "where d.estado=0 " + _SQLC + " " +
                           "order by d.fecha, c.codigo", ref dtConPlanificaciones);
            }

            if (_TipoPlantillasGenDoc == TipoPlantillasGenDoc.SinPlanificaciones || _TipoPlantillasGenDoc == TipoPlantillasGenDoc.Todas)
            {
                // The unplanned query puts the code filter right after WHERE. A trimmed filter
                // whose first three characters read "and" in any case loses them, and " and " is
                // added before the NOT IN clause instead.
                if (!String.IsNullOrWhiteSpace(_SQLCSP))
                {
                    _SQLCSP = _SQLCSP.Trim();
                    _SQLCSP = _SQLCSP.Substring(0, 3).ToLower() == "and" ? _SQLCSP.Substring(3) : _SQLCSP;
                }

                // Unplanned rows: templates are left out when they have a pending, dated planning
                // entry for _cEmpresa that matches the date filter. A template whose pending
                // entries all fall outside the date range still appears here without planning.
                DB.SQLExec("select " + _SQL + ", 'SINPLANIF' as tiporeg,  space(50) as guidplanif, getdate() as fechaplanif " +
                           "from " + DB.SQLDatabase("gestion", "c_plant") + " c left join " + DB.SQLDatabase("gestion", "d_plantcli") + " dc on c.codigo=dc.plantilla " +
                           "left join " + DB.SQLDatabase("gestion", "clientes") + " cli on dc.cliente=cli.codigo " +
                           "left join " + DB.SQLDatabase("gestion", "tarifas") + " t on c.tarifa=t.codigo " +
                           (_TipoDocumento != eTipoDocumento.FacturaVenta ? " " : " left join " + DB.SQLDatabase("gestion", "clientes") + " clif on cli.clifinal=clif.codigo ") +
                           "where " + _SQLCSP + " " + (!String.IsNullOrWhiteSpace(_SQLCSP) ? " and " : "") +
                           " c.codigo not in (" +
                           "select distinct d.plantilla " +
                           "from " + DB.SQLDatabase("gestion", "d_plantpla") + " d " +
                           "where d.empresa=" + DB.SQLString(_cEmpresa) + " and d.fecha is not null  " +
                           _Fecha +
                            " and d.estado=0   " +
                           ") " +
                           "order by c.codigo", ref dtSinPlanificaciones);
            }

            // Both tables are merged only when both have rows. DataRow does not override equality,
            // so Union keeps every row from both sides. The result is ordered by template code,
            // then planning id.
            if (dtConPlanificaciones.Columns.Count > 0 && dtSinPlanificaciones.Columns.Count > 0 && dtConPlanificaciones.Rows.Count > 0 && dtSinPlanificaciones.Rows.Count > 0)
            {
                dtPlantillasGenerar = dtConPlanificaciones.AsEnumerable().Union(dtSinPlanificaciones.AsEnumerable()).OrderBy(d => d.Field<String>("codigo")).ThenBy(d => d.Field<String>("guidplanif")).__CopyToDataTable();
            }
            else if (dtConPlanificaciones.Columns.Count > 0 && dtConPlanificaciones.Rows.Count > 0)
            {
                // With only one non-empty table, it is returned as it came from its query, keeping
                // that query's order.
                dtPlantillasGenerar = dtConPlanificaciones;
            }
            else if (dtSinPlanificaciones.Columns.Count > 0 && dtSinPlanificaciones.Rows.Count > 0)
            {
                dtPlantillasGenerar = dtSinPlanificaciones;
            }
            else
            {
                // Tables with no columns (query not run) or no rows both lead here.
                dtPlantillasGenerar = null;
            }

            return dtPlantillasGenerar;
        }
    }
}
