/*
 * Repairs currency data in the management database after an install, as a post-process for the
 * management action. _Execute stores the group info, then RevisarDivisas runs fixed SQL steps in
 * order: set the ISO code of currency '000', blank out country, customer and supplier currency
 * codes missing from MONEDA, right-align the mask fields, and swap quotations for currencies
 * flagged CME. It then inverts the exchange rate on document tables, and on forecast tables in the
 * common database when _NumeroEjercicio allows. The field _BdCambio carries the target database
 * from each caller into CotizacionesUpdate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace Instalador.Clases
{
    public class ProcesoDTSPostDivisas : ProcesoDTSPostBase
    {
        /// <summary>
        /// Set by _Execute; the database name properties below read it, so every step must run
        /// after that assignment.
        /// </summary>
        private InfoGrupo _oInfoGrupo;
        private string _cDataBaseGestion => _oInfoGrupo._EjercicioActual._bd;
        private string _cDataBaseComunes => _oInfoGrupo._ComunesInfo._bd;
        public override TipoProcesoAdicional _TipoProceso => TipoProcesoAdicional.PostProceso;
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> lReturn = new List<AccionProcesoAdicional>();
                lReturn.Add(AccionProcesoAdicional.Gestion);
                return lReturn;
            }
        }
        public override string _Descripcion => "Revisión tabla MONEDA - ISO";
        public override bool _EjecutarSiempre => true;

        /// <summary>
        /// Any assignment stores -10 in the base order, whatever value is given.
        /// </summary>
        public override short _Orden { get => base._Orden; set => base._Orden = -10; }

        /// <summary>
        /// Database holding the tables that CotizacionesUpdate rewrites; each caller sets it before
        /// building the SQL.
        /// </summary>
        private string _BdCambio = string.Empty;

        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return RevisarDivisas();
        }

        /// <summary>
        /// Every step runs even when an earlier one fails; the value returned is that of the last
        /// step run, since each result overwrites lReturn.
        /// </summary>
        bool RevisarDivisas()
        {
            bool lReturn = true;

            lReturn = UpdateDivisa();

            lReturn = RevisarDivisaPaises();

            lReturn = RevisarDivisaClientes();

            lReturn = RevisarDivisaProveedores();

            lReturn = AlinearMascaras();
            lReturn = Cotizaciones();
            lReturn = CotizacionesDocumentos();
            if (_NumeroEjercicio(_oInfoGrupo, _cDataBaseGestion, 1))
            {
                lReturn = CotizacionesPrevisiones();
            }

            return lReturn;
        }

        bool UpdateDivisa()
        {

            bool lReturn = DB.SQLExec("Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + " Set iso = 'EUR' Where codigo = '000'");
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el campo ISO en la divisa '000' (MONEDA).");
            }

            return lReturn;

        }

        /// <summary>
        /// PAISES lives in the common database but is checked against MONEDA in the management
        /// database, so a country currency is cleared when the current year's MONEDA lacks it.
        /// </summary>
        bool RevisarDivisaPaises()
        {
            bool lReturn = DB.SQLExec("Update " + DB.SQLDatabaseReal(_oInfoGrupo._ComunesInfo._bd, "PAISES") + 
                    " Set moneda = '' Where (moneda) Not in (Select codigo From " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + ")");
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el campo divisa en los clientes (CLIENTES).");
            }

            return lReturn;

        }

        bool RevisarDivisaClientes()
        {
            bool lReturn = DB.SQLExec("Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "CLIENTES") +
                    " Set divisa = '' Where (divisa) Not in (Select codigo From " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + ")");
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el campo divisa en los clientes (CLIENTES).");
            }

            return lReturn;

        }

        bool RevisarDivisaProveedores()
        {
            bool lReturn = DB.SQLExec("Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "PROVEED") +
                    " Set divisa = '' Where (divisa) Not in (Select codigo From " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + ")");
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar el campo divisa en los proveedores (PROVEED).");
            }

            return lReturn;

        }

        /// <summary>
        /// Pads each trimmed mask with 18 spaces and keeps the rightmost 18 characters,
        /// right-aligning it: an 8-character mask gets 10 leading spaces, and a mask longer than 18
        /// keeps only its last 18 characters.
        /// </summary>
        bool AlinearMascaras()
        {
            bool lReturn = DB.SQLExec(@"
                   Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + @"
                   Set grantotal = Right(Replicate(' ', 18) + " + DB.SQLAlltrim("grantotal") +@", 18), 
                      total = Right(Replicate(' ', 18) + " + DB.SQLAlltrim("total") + @", 18), 
                      subtotal = Right(Replicate(' ', 18) + " + DB.SQLAlltrim("subtotal") + @", 18), 
                      preuventa = Right(Replicate(' ', 18) + " + DB.SQLAlltrim("preuventa") + @", 18) ");
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar los campos máscara (MONEDA).");
            }

            return lReturn;

        }

        /// <summary>
        /// In one UPDATE both right-hand sides read the values from before the update, so COTIZA
        /// and COTEUROS trade values for each currency whose CME flag is true.
        /// </summary>
        bool Cotizaciones()
        {
            bool lReturn = DB.SQLExec(@"
                  Update " + DB.SQLDatabaseReal(_cDataBaseGestion, "COTIZA") + @"  
                  Set COTIZA = COTEUROS, COTEUROS = COTIZA 
                  From " + DB.SQLDatabaseReal(_cDataBaseGestion, "COTIZA") + @" c
                  Inner Join " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + @" m on c.codigo = m.codigo
                  Where m.CME = " + DB.SQLTrue());
            if (!lReturn)
            {
                NotificarError("ERROR Se ha producido un error al actualizar las cotizaciones de las monedas (COTIZA). " + Environment.NewLine + DB.Error_Message);
            }

            return lReturn;

        }

        /// <summary>
        /// The MONEDA query only checks that some currency has CME set; if the query fails or
        /// returns no rows, nothing is changed and the result is true.
        /// </summary>
        bool CotizacionesDocumentos()
        {
            bool lReturn = true;
            bool lContinue;
            DataTable dtMoneda = new DataTable();
            if ((!DB.SQLExec(@"
                    SELECT * FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "MONEDA") + @" 
                    WHERE CME = " + DB.SQLTrue(), ref dtMoneda, 0, false)) || dtMoneda == null || dtMoneda.Rows.Count == 0)
            {
                Functions._DisposeDatatable(dtMoneda);
                return true;
            }

            // Must be set before CotizacionesTablas, because CotizacionesUpdate builds table names
            // from _BdCambio at that time.
            _BdCambio = _cDataBaseGestion;
            List<string> lstTabla = new List<string>() { "c_albven",
                        "c_albdep",
                        "c_presuv",
                        "c_pedive" };

            lContinue = CotizacionesTablas(lstTabla);

            lstTabla = new List<string>() { "c_albcom",
                        "c_depcom",
                        "c_precom",
                        "c_pedico" };
            // Purchase tables run as a second batch even if the sales batch failed; & still
            // combines both results.
            lReturn = CotizacionesTablas(lstTabla);


            Functions._DisposeDatatable(dtMoneda);
            return lContinue & lReturn;
        }



        bool CotizacionesPrevisiones()
        {
            // Forecast tables sit in the common database, while the currency join in
            // CotizacionesUpdate still uses the management database's MONEDA.
            _BdCambio = _cDataBaseComunes;
            List<string> lstTablas = new List<string>() { "previs",
                        "previ_cl" };

            return CotizacionesTablas(lstTablas);
        }

        /// <summary>
        /// Joins one UPDATE per table into a single batch and sends it in one call; an empty list
        /// sends nothing and returns true.
        /// </summary>
        bool CotizacionesTablas(List<string> lstTabla)
        {
            bool lReturn = true;
            StringBuilder lcSqlUpdates = new StringBuilder();
            foreach (string lcTabla in lstTabla)
            {
                lcSqlUpdates.Append(CotizacionesUpdate(lcTabla));
            }
            if (!string.IsNullOrWhiteSpace(lcSqlUpdates.ToString()))
            {
                lReturn = DB.SQLExec(lcSqlUpdates.ToString());
                if (!lReturn)
                {
                    NotificarError("ERROR Se ha producido un error al actualizar las cotizaciones. " + Environment.NewLine + DB.Error_Message);
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Replaces each rate with its reciprocal for rows whose currency has CME set, e.g. 0.5
        /// becomes 2; rows with cambio 0 are skipped so no division by zero occurs. The trailing
        /// semicolon and newline let several statements share one batch.
        /// </summary>
        string CotizacionesUpdate(string tcTabla)
        {
            return $@"
                   Update { DB.SQLDatabaseReal(_BdCambio, tcTabla)} Set cambio = 1 / cambio 
                   from {DB.SQLDatabaseReal(_BdCambio, tcTabla)} c
                   Inner Join {DB.SQLDatabaseReal(_cDataBaseGestion, "moneda")} m on c.divisa = m.codigo
                   WHERE CME = {DB.SQLTrue()} and c.cambio != 0; {Environment.NewLine}";
        }
    }
}
