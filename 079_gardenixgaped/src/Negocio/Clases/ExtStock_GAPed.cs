/*
 * Rewrites the SQL text that the base stock extension builds for sales-order queries. It splices
 * in a join to the GAPED d_pedivees table (alias g) and then adds conditions on that table's
 * columns. Both sales methods call the base first and edit only in the After pass. The join goes
 * before the first "where" and the conditions go before "group by". Purchase-order queries and the
 * DataTable overloads pass straight through to the base.
 */
using brinoria.db;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.gaped.Negocio.Clases
{
    public class ExtStock_GAPed : StockExtension
    {
        /// <summary>
        /// Warehouse code that restricts the sales-order query; while it is blank, the query stays
        /// exactly as the base produced it.
        /// </summary>
        public string _AlmacenDisponible { get => almacendisponible; set => almacendisponible = value; }
        string almacendisponible = "";

        public override void _ConsultarPedVenta(TipoExecute teBeforeAfter, ref DataTable dataTablePedidos)
        {
            base._ConsultarPedVenta(teBeforeAfter, ref dataTablePedidos);
        }

        public override void _ConsultarPedVenta(TipoExecute teBeforeAfter, ref string consultaSql)
        {
            base._ConsultarPedVenta(teBeforeAfter, ref consultaSql);

            // Only the After pass edits the SQL; in the Before pass the text is left as the base
            // call left it.
            if (teBeforeAfter == TipoExecute.After)
            {
                string sconsultaGAPed = "";
                if (!string.IsNullOrWhiteSpace(_AlmacenDisponible))
                {
                    // Keeps lines in state DI in the chosen warehouse that have ordered units and
                    // none served yet. Each fragment starts with "and" so it extends the existing
                    // where clause.
                    sconsultaGAPed = " and (g.estado = 'DI') ";
                    sconsultaGAPed += " and c.almacen = " + _AlmacenDisponible.SQLString() + " ";
                    sconsultaGAPed += " and d.unidades > 0 ";
                    sconsultaGAPed += " and d.servidas = 0 ";
                }

                if (!string.IsNullOrWhiteSpace(sconsultaGAPed))
                {
                    string sConsulta = consultaSql;
                    if (!string.IsNullOrWhiteSpace(sConsulta))
                    {
                        // Case-insensitive search for the first "where"; if the SQL is blank or
                        // has no where, it is returned unchanged.
                        int posWhere = sConsulta.IndexOf("where", System.StringComparison.OrdinalIgnoreCase);
                        if (posWhere > -1)
                        {
                            // Joins each order line (alias d) on company, number, letter and line,
                            // plus the fiscal year from the global wc_any. For example, "from t d
                            // where x group by y" becomes "from t d inner join … g on … where x
                            // group by y".
                            sConsulta = sConsulta.Substring(0, posWhere) + " inner join " + DB.SQLDatabase("GAPED", "d_pedivees") + " g on g.empresa = d.empresa and g.numero = d.numero and g.letra = d.letra and g.linia = d.linia and g.ejercici = " + EW_GLOBAL._GetVariable("wc_any").ToString().SQLString() + " " + sConsulta.Substring(posWhere);
                            // If there is no "group by", the join is still added but no condition
                            // is, so the inner join alone drops lines that have no g row.
                            posWhere = sConsulta.IndexOf("group by", System.StringComparison.OrdinalIgnoreCase);
                            if (posWhere > -1)
                            {
                                sConsulta = sConsulta.Substring(0, posWhere) + sconsultaGAPed + sConsulta.Substring(posWhere);
                            }
                        }
                        consultaSql = sConsulta;
                    }
                }

            }
        }


        /// <summary>
        /// Real-stock variant that is not an override, so it runs only when called directly. It
        /// uses the same join and insertion steps but always adds a state filter.
        /// </summary>
        public void _ConsultarPedVenta_StockReal(TipoExecute teBeforeAfter, ref string consultaSql)
        {
            base._ConsultarPedVenta(teBeforeAfter, ref consultaSql);

            if (teBeforeAfter == TipoExecute.After)
            {
                // Excludes blank and AN states; configuration flags can also exclude DI, and PE,
                // PC and PR.
                string sconsultaGAPed = " and (g.estado != '' and g.estado != 'AN' ";
                if (GAPED._GAPedConfig._NoTenerEnCuentaUnidadesCalculo)
                {
                    sconsultaGAPed += " and g.estado != 'DI' ";
                }
                if (GAPED._GAPedConfig._TenerEnCuentaUnidadesProducCalc)
                {
                    sconsultaGAPed += " and g.estado != 'PE' and g.estado != 'PC' and g.estado != 'PR' ";
                }
                sconsultaGAPed += ") ";

                if (!string.IsNullOrWhiteSpace(sconsultaGAPed))
                {
                    string sConsulta = consultaSql;
                    if (!string.IsNullOrWhiteSpace(sConsulta))
                    {
                        int posWhere = sConsulta.IndexOf("where", System.StringComparison.OrdinalIgnoreCase);
                        if (posWhere > -1)
                        {
                            sConsulta = sConsulta.Substring(0, posWhere) + " inner join " + DB.SQLDatabase("GAPED", "d_pedivees") + " g on g.empresa = d.empresa and g.numero = d.numero and g.letra = d.letra and g.linia = d.linia and g.ejercici = " + EW_GLOBAL._GetVariable("wc_any").ToString().SQLString() + " " + sConsulta.Substring(posWhere);
                            posWhere = sConsulta.IndexOf("group by", System.StringComparison.OrdinalIgnoreCase);
                            if (posWhere > -1)
                            {
                                sConsulta = sConsulta.Substring(0, posWhere) + sconsultaGAPed + sConsulta.Substring(posWhere);
                            }
                        }
                        consultaSql = sConsulta;
                    }
                }

            }
        }

        public override void _ConsultarPedCompra(TipoExecute teBeforeAfter, ref DataTable dataTablePedidos)
        {
            base._ConsultarPedCompra(teBeforeAfter, ref dataTablePedidos);
        }

        public override void _ConsultarPedCompra(TipoExecute teBeforeAfter, ref string consultaSql)
        {
            base._ConsultarPedCompra(teBeforeAfter, ref consultaSql);
        }
    }
}
