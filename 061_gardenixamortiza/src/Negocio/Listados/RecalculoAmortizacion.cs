namespace gardenix.amortiza.Negocio.Listados
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using brinoria.db;
    using brinoria.@global;
    using gardenix.amortiza.Negocio.Clases;
    using gardenix.amortiza.Negocio.Interficies;
    using gardenix.amortiza.Negocio.Mantes;

    /// <summary>
    /// Written from its callers (AMORTIZA.RecalculoAmortizaciones, and 033's import of inventory
    /// items): rebuilds the depreciation plans of the company's items, all of them or the one the
    /// "CuentaUnico" and "ReferenciaUnico" filters select. The option "nComprobaciondeinc" is the way the
    /// pending instalment is worked out (TipoCalculoCuota: 1 net value, 2 depreciation amount).
    /// The book plan is built by the item's own method and the tax plan straight-line, as
    /// Partidas._Save does. Returns one row per item with the result of each plan.
    /// </summary>
    public class RecalculoAmortizacion : brinoria.listados.Clases.Listados
    {
        public override DataTable _DataTable()
        {
            TipoCalculoCuota leTipoCalculo = _Opciones.ContainsKey("nComprobaciondeinc")
                ? (TipoCalculoCuota)Convert.ToInt32(_Opciones["nComprobaciondeinc"])
                : TipoCalculoCuota.NoEstablecido;

            // The callers filter one item (CuentaUnico, ReferenciaUnico); its values go as parameters.
            string lcWhere = "";
            List<DB.QueryParams> loParams = new List<DB.QueryParams>();
            object loValor;
            if (_Filtros.TryGetValue("CuentaUnico", out loValor))
            {
                lcWhere += " AND p.cuenta = @Cuenta";
                loParams.Add(new DB.QueryParams("@Cuenta", Convert.ToString(loValor), SqlDbType.NVarChar));
            }
            if (_Filtros.TryGetValue("ReferenciaUnico", out loValor))
            {
                lcWhere += " AND p.referencia = @Referencia";
                loParams.Add(new DB.QueryParams("@Referencia", Convert.ToString(loValor), SqlDbType.NVarChar));
            }

            DataTable ldtPartidas = new DataTable();
            DB.SQLExecParams("SELECT p.cuenta, p.referencia FROM " + DB.SQLDatabase("AMORTIZA", "partinve") + " p "
                + " WHERE " + EW_GLOBAL._Consolida("p.Empresa") + lcWhere
                + " ORDER BY p.cuenta, p.referencia ", ref ldtPartidas, loParams);

            DataTable ldtResultado = new DataTable();
            ldtResultado.Columns.Add("cuenta", typeof(string));
            ldtResultado.Columns.Add("referencia", typeof(string));
            ldtResultado.Columns.Add("contable", typeof(bool));
            ldtResultado.Columns.Add("fiscal", typeof(bool));

            foreach (DataRow loRow in ldtPartidas.Rows)
            {
                Partidas loPartida = new Partidas(Convert.ToString(loRow["cuenta"]), Convert.ToString(loRow["referencia"]));

                AmortizacionCabecera loContable;
                switch (loPartida._Metodo_Amortizacion)
                {
                    case (int)MetodoAmortizacion.Degresivo:
                        loContable = new MetodoAmortizacionDegresivo(loPartida);
                        break;
                    case (int)MetodoAmortizacion.Creciente:
                        loContable = new MetodoAmortizacionCreciente(loPartida);
                        break;
                    case (int)MetodoAmortizacion.Decreciente:
                        loContable = new MetodoAmortizacionDecreciente(loPartida);
                        break;
                    default:
                        loContable = new MetodoAmortizacionLineal(loPartida);
                        break;
                }
                loContable.TipoCalculoCuota = leTipoCalculo;
                AmortizacionCabecera loFiscal = new MetodoAmortizacionLineal(loPartida) { TipoCalculoCuota = leTipoCalculo };

                bool llContable = ((IMetodoAmortizacion)loContable).GenerarPlanAmortizacion(TablaAmortizacion.Contable);
                bool llFiscal = ((IMetodoAmortizacion)loFiscal).GenerarPlanAmortizacion(TablaAmortizacion.Fiscal);

                ldtResultado.Rows.Add(loRow["cuenta"], loRow["referencia"], llContable, llFiscal);
            }

            return ldtResultado;
        }
    }
}
