/*
 * Tidies sale price lists after installation. For the Gestion action, RevisionTarifas works on the
 * exercise database. It gives companies with a blank default tariff a tariff of their own, derives
 * tipocalc from coste, and zeroes minimo for coste 1. For the Comunes action, RevisionTcps adjusts
 * red_1 in the common tcp table. _Execute always returns true; problems surface only through
 * NotificarError inside RevisarTarifaPredet.
 */
using Instalador.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases
{
    public class ProcesoDTSTarifas : ProcesoDTSPostBase
    {
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }
        private string _cDataBaseComunes { get { return _oInfoGrupo._ComunesInfo._bd; } }

        public ProcesoDTSTarifas()
        {
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> oAcciones = new List<AccionProcesoAdicional>();
                oAcciones.Add(AccionProcesoAdicional.Gestion);
                oAcciones.Add(AccionProcesoAdicional.Comunes);
                return oAcciones;
            }
        }

        public override string _Descripcion
        {
            get
            {
                return "Revisión de tarifas de venta.";
            }
        }

        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true whatever the helper methods do, so callers never see a failure here.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;

            // Both actions share one case body, and the inner if picks the helper; any other
            // action does nothing.
            switch (toAction)
            {
                case AccionProcesoAdicional.Comunes:
                case AccionProcesoAdicional.Gestion:
                    if (toAction == AccionProcesoAdicional.Gestion)
                    {
                        RevisionTarifas();
                    }
                    else if(toAction == AccionProcesoAdicional.Comunes)
                    {
                        RevisionTcps();
                    }

                    break;
            }

            return true;
        }

        private bool RevisionTarifas()
        {
            // The three steps are independent updates, run in this fixed order.
            RevisarTarifaPredet();

            RevisarTipoCalc();

            RevisarPrecioMinimo();

            return true;
        }

        /// <summary>
        /// Creates a default tariff with a pvp row for every article, then assigns it where
        /// factucnf.tarifapret is blank. Any exception is caught and reported, so callers continue.
        /// </summary>
        private void RevisarTarifaPredet()
        {

            string cEmpresa = string.Empty;
            string cTarifa = string.Empty;
            string cMoneda = string.Empty;
            string cArtic = string.Empty;
            DataTable dtNulls = new DataTable();
            DataTable dtTarifas = new DataTable();
            DataTable dtMonedaPred = new DataTable();
            int iDecimales = 0;
            int iVuelta = 0;

            try
            {
                // Only companies of type "Normal" with an empty tarifapret trigger the work; with
                // none, it returns at once.
                DB.SQLExec("select f.* from " + DB.SQLDatabaseReal(_cDataBaseGestion, "factucnf") + " f inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "empresa") + " e on f.empresa= e.codigo where f.tarifapret=" + DB.SQLString("") + " and e.tipo=" + DB.SQLString("Normal") + " ", ref dtNulls);

                if (dtNulls.Rows.Count == 0)
                {
                    Functions._DisposeDatatable(dtNulls);
                    return;
                }

                DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(_cDataBaseGestion, "tarifas"), ref dtTarifas);

                bool lCrearTarifa = false;

                // Prefers code "TD". If that exists, it tries 00 to 99 and takes the first code
                // missing from tarifas that also has no pvp rows. Example: with TD and 00 present
                // and 01 unused in both tables, 01 is chosen.
                cTarifa = "TD";

                DataTable dtPvp = new DataTable();

                if (dtTarifas.Select("codigo=" + DB.SQLString(cTarifa)).Count() != 0)
                {
                    for (int i = 0; i <= 99; i++)
                    {
                        cTarifa = (Convert.ToString(i)).Trim().PadLeft(2, '0');

                        if (dtTarifas.Select("codigo=" + DB.SQLString(cTarifa)).Count() == 0)
                        {
                            DB.SQLExec("select top 1 * from " + DB.SQLDatabaseReal(_cDataBaseGestion, "pvp") + " where tarifa=" + DB.SQLString(cTarifa), ref dtPvp);

                            if (dtPvp.Rows.Count == 0)
                            {
                                lCrearTarifa = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    lCrearTarifa = true;
                }

                // If all 100 codes are taken, nothing is created and the blank tarifapret values
                // are left as they are.
                if (!lCrearTarifa)
                {
                    Functions._DisposeDatatable(dtNulls);
                    Functions._DisposeDatatable(dtTarifas);
                    return;
                }

                // Currency and decimals come from the first normal company with a currency;
                // decimals fall back to 0 if that currency is missing from moneda.
                DB.SQLExec("select e.moneda, " + DB.SQLNvl("m.decimales", 0) + " as decimales from " + DB.SQLDatabaseReal(_cDataBaseGestion, "empresa") + " e left join " + DB.SQLDatabaseReal(_cDataBaseGestion, "moneda") + " m on e.moneda=m.codigo where e.tipo=" + DB.SQLString("Normal") + " and e.moneda!=" + DB.SQLString(""), ref dtMonedaPred);

                // With no such company, the fixed fallbacks "000" and 2 are used.
                cMoneda = dtMonedaPred.Rows.Count > 0 ? Convert.ToString(dtMonedaPred.Rows[0]["moneda"]) : "000";
                iDecimales = dtMonedaPred.Rows.Count > 0 ? Convert.ToInt32(dtMonedaPred.Rows[0]["decimales"]) : 2;

                // The new tariff is created with coste 1 and iva_inc false.
                DB.SQLExec("insert into " + DB.SQLDatabaseReal(_cDataBaseGestion, "tarifas") + " (codigo, nombre, coste, numdec, moneda, iva_inc) values (" + DB.SQLString(cTarifa) + "," + DB.SQLString("TARIFA POR DEFECTO") + "," + DB.SQLString(1) + "," + DB.SQLString(iDecimales) + ", " + DB.SQLString(cMoneda) + "," + DB.SQLFalse() + ")");


                DataTable dtArticulos = new DataTable();
                DB.SQLExec("select codigo from " + DB.SQLDatabaseReal(_cDataBaseGestion, "articulo") + " where codigo != " + DB.SQLString(""), ref dtArticulos);

                cArtic = "";

                // The pvp inserts are sent in batches of 60 statements. iVuelta counts the
                // statements in the buffer, and the 60th append flushes it and resets the count to
                // 1. With 130 articles, flushes happen at 60 and 120, leaving 10 statements and
                // iVuelta 11.
                StringBuilder bufferSql = new StringBuilder("");
                iVuelta = 1;
                var cCodTarifa = DB.SQLString(cTarifa);
                var cTablaPvp = DB.SQLDatabaseReal(_cDataBaseGestion, "pvp");

                foreach (DataRow dr in dtArticulos.Rows)
                {
                    cArtic = Convert.ToString(dr["codigo"]);

                    bufferSql.Append("insert into " + cTablaPvp + " (articulo,tarifa) values (" + DB.SQLString(cArtic) + ", " + cCodTarifa + ");");

                    if (iVuelta % 60 == 0)
                    {
                        DB.SQLExec(bufferSql.ToString());
                        iVuelta = 1;
                        bufferSql = new StringBuilder("");
                    }
                    else
                    {
                        iVuelta++;
                    }
                }

                // iVuelta above 1 means there are unsent statements; with zero articles, nothing
                // is sent.
                if (iVuelta > 1)
                {
                    DB.SQLExec(bufferSql.ToString());
                }

                // This update has no company-type filter, so every row with a blank tarifapret
                // gets the new code.
                DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseGestion, "factucnf") + " set tarifapret=" + DB.SQLString(cTarifa) + " where tarifapret=" + DB.SQLString(""));
            }
            catch (Exception ex)
            {
                NotificarError("ERROR se ha producido un error al revisar las existencia de tarifas de venta predeterminadas para todas las empresas." +
                    "Mensaje de error: " + ex.Message);
            }

            Functions._DisposeDatatable(dtNulls);
            Functions._DisposeDatatable(dtTarifas);
            Functions._DisposeDatatable(dtMonedaPred);

            return;
        }

        /// <summary>
        /// Maps coste to tipocalc: 2 or 5 gives 1, and 3 or 4 gives 2. Other coste values keep
        /// their tipocalc.
        /// </summary>
        private void RevisarTipoCalc()
        {

            string cTarifa = string.Empty;

            DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseGestion, "tarifas") + " set tipocalc=1 where coste=2 or coste=5");

            DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseGestion, "tarifas") + " set tipocalc=2 where coste=3 or coste=4");

        }

        private void RevisarPrecioMinimo()
        {
            string cTarifa = string.Empty;

            // Applies to every coste 1 tariff, including one just created by RevisarTarifaPredet.
            DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseGestion, "tarifas") + " set minimo=0 where coste=1");

        }

        private bool RevisionTcps()
        {
            string cDataBaseComunes = string.Empty;

            // Runs against the common database: each tcp row with red_1 = 0 is set to 2, and
            // others are left unchanged.
            DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseComunes, "tcp") + " set red_1=2 where red_1=0");

            return true;

        }
    }
}
