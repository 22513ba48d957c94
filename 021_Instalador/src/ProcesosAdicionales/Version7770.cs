/*
 * Applies the data updates for version 7770 to the common, management and add-on databases of an
 * installation group. `_Execute` stores the group and the requested action, then hands a list of
 * subprocesses to `Execute`, which calls each private method by reflection and reports progress.
 * The subprocesses do several things: recompute instalment percentage splits, copy descriptive
 * fields from base SEPA and e-invoice templates into company templates, renumber TPV cash lines,
 * and delete obsolete CONFIG entries. All database names come from `_oInfoGrupo`, so `_Execute`
 * must assign it before any subprocess runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using Instalador.Clases;
using Instalador.ProcesosAdicionales;

namespace Instalador.ProcesosAdicionales
{
    public class Version7770 : ProcesoAdicionalBase
    {
        #region Variables de instancia

        /// <summary>
        /// Assigned by `_Execute` on every call. The database-name properties below and the add-on
        /// checks read through it, so it must be set before any subprocess runs.
        /// </summary>
        private InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Management database of the group's current fiscal year; most split updates run against
        /// it.
        /// </summary>
        private string _cDataBaseGestionDestino {
            get { return _oInfoGrupo._EjercicioActual._bd; }
        }

        /// <summary>
        /// Common database of the group. It holds payment methods, SEPA and e-invoice templates,
        /// variables and CONFIG.
        /// </summary>
        private string _cDataBaseComunesDestino {
            get { return _oInfoGrupo._ComunesInfo._bd; }
        }

        #endregion

        #region Propiedades y Atributos

        public override string _Descripcion
        {
            get
            {
                return "Procesos actualización versión 7770";
            }
        }

        public override Boolean _EjecutarSiempre
        {
            get { return false; }
        }

        public override TipoProcesoAdicional _TipoProceso
        {
            get
            {
                return TipoProcesoAdicional.PostProceso;
            }
        }

        /// <summary>
        /// Builds a new list on every read. Each value in it has a matching case in `_Execute`.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> _oLstActions = new List<AccionProcesoAdicional>();

                _oLstActions.Add(AccionProcesoAdicional.Gestion);
                _oLstActions.Add(AccionProcesoAdicional.Comunes);
                _oLstActions.Add(AccionProcesoAdicional.Addon);

                return _oLstActions;

            }
        }




        #endregion

        /// <summary>
        /// Stores the group and action in fields for the subprocesses to use, then dispatches on
        /// the action. An action outside the three handled cases leaves the result false.
        /// </summary>
        public override Boolean _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            _oAction = toAction;

            Boolean lbRetorno = false;

            switch (_oAction)
            {
                case AccionProcesoAdicional.Comunes:
                    lbRetorno = ExecuteProcesosComunes();
                    break;
                case AccionProcesoAdicional.Gestion:
                    lbRetorno = ExecuteProcesosGestion();
                    break;
                case AccionProcesoAdicional.Addon:
                    lbRetorno = ExecuteProcesosAddon();
                    break;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Each dictionary key is the text inserted into the progress message, and each value is
        /// the name of a private method that `Execute` looks up by reflection. `nameof` keeps these
        /// names tied to the real methods if they are renamed.
        /// </summary>
        private Boolean ExecuteProcesosComunes()
        {
            bool lbRetorno = true;

            Dictionary<string, string> dicMetodos = new Dictionary<string, string>()
            {
                {" de actualización de % reparto en giros de las formas de pago", nameof(ActualizarPrcRepartoGirosFormaPagoComunes)},
                {" de actualización de plantillas SEPA", nameof(ActualizarPlantillasSepa)},
                {" de actualización de plantillas Factura Electrónica", nameof(ActualizarPlantillasFacturaElectronica)},
                {" de actualización variable Ayuda", nameof(ActualizarVariableAyuda)},
                {" de actualización de reposiciones", nameof(ActualizarReposiciones)},
                {" de actualización de retiros", nameof(ActualizarRetiros)},
                {" de limpieza de tabla CONFIG", nameof(ActualizarConfig)},
            };

            // The result of Execute is returned to the caller.
            lbRetorno = Execute(dicMetodos);

            return lbRetorno;
        }

        /// <summary>
        /// Management-database subprocesses: percentage splits for customer, supplier and account
        /// instalments, then for sales and purchase delivery notes.
        /// </summary>
        private Boolean ExecuteProcesosGestion()
        {
            bool lbRetorno = true;

            Dictionary<string, string> dicMetodos = new Dictionary<string, string>()
            {
                {" de actualización de % reparto en giros de clientes y proveedores", nameof(ActualizarPrcRepartoGiroCliPro)},
                {" de actualización de % reparto en giros de albaranes de venta y en albaranes de compra", nameof(ActualizarPrcRepartoGirosAlbaranes)},
            };


            lbRetorno = Execute(dicMetodos);

            return lbRetorno;
        }

        /// <summary>
        /// Only one add-on subprocess, which clears offline routing entries from the offline
        /// add-on's CONFIG table.
        /// </summary>
        private Boolean ExecuteProcesosAddon()
        {
            bool lbRetorno = true;

            Dictionary<string, string> dicMetodos = new Dictionary<string, string>()
            {
                {" de limpieza de tabla CONFIG de OFFLINE", nameof(ActualizarConfigOffline)},
            };

            lbRetorno = Execute(dicMetodos);

            return lbRetorno;
        }
        /// <summary>
        /// Runs every entry even after one fails and returns false if any of them threw. Only an
        /// exception marks a subprocess as failed, because the Boolean each subprocess returns is
        /// not read.
        /// </summary>
        private bool Execute(Dictionary<string, string> toDictProcesos)
        {
            bool lbRetorno = true;
            // The runtime type is used, so the lookup finds the private instance methods declared
            // in this class.
            Type oType = this.GetType();

            foreach (var item in toDictProcesos)
            {
                try
                {
                    // When no method matches the name, the null-conditional operator skips the
                    // call and the success message below is still reported.
                    oType.GetMethod(item.Value, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

                    NotificarProgreso("   El subproceso 'Proceso actualizacion " + item.Key + "' se ha ejecutado correctamente.");
                }
                catch (Exception ex)
                {
                    // The failure is recorded, but the loop carries on with the remaining
                    // subprocesses.
                    lbRetorno = false;
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'Proceso actualización " + item.Key + "'." + Environment.NewLine + ex.Message);
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// The three calls run in order against the management database. Their results are ignored,
        /// so this always returns true unless one throws.
        /// </summary>
        private bool ActualizarPrcRepartoGiroCliPro()
        {
            // CLIENTES
            actualizarPrcRepartoGiros("CLIENTES");

            // PROVEEDOR
            actualizarPrcRepartoGiros("PROVEED");

            // CUENTAS
            actualizarPrcRepartoGiros("CUENTAS");

            return true;
        }
        /// <summary>
        /// Runs the split recalculation for sales delivery notes and then purchase delivery notes;
        /// their results are ignored.
        /// </summary>
        private bool ActualizarPrcRepartoGirosAlbaranes()
        {
            // ALBAVEN
            actualizarPrcRepartoGirosAlbaranes("ALBAVEN");

            // ALBACOM
            actualizarPrcRepartoGirosAlbaranes("ALBACOM");
           
            return true;
        }
        /// <summary>
        /// The payment-method split is the only one that targets the common database (see the
        /// mapping in `actualizarPrcRepartoGiros`).
        /// </summary>
        private bool ActualizarPrcRepartoGirosFormaPagoComunes()
        {
            actualizarPrcRepartoGiros("FPAG");

            return true;
        }

        /// <summary>
        /// Shares out 100% across the instalments of each code in a giro table. CUENTAS maps to
        /// GIRO_CUE and CUENTA, CLIENTES to GIRO_CLI and CLIENTE, and FPAG to FPAG_GIR and FPAG.
        /// Any other name, such as PROVEED, maps to GIRO_PRO and PROVEEDOR. FPAG reads the common
        /// database and every other name reads the management database.
        /// </summary>
        private Boolean actualizarPrcRepartoGiros(string tcNombre)
        {
            // ("CLIENTES", "PROVEED", "CUENTAS" OR "FPAG")

            string lcNombreTablaGiro = tcNombre == "CUENTAS" ? "GIRO_CUE" : tcNombre == "CLIENTES" ? "GIRO_CLI" : tcNombre == "FPAG" ? "FPAG_GIR" : "GIRO_PRO";
            string lcNombreCampo = tcNombre == "CUENTAS" ? "CUENTA" : tcNombre == "CLIENTES" ? "CLIENTE" : tcNombre == "FPAG" ? "FPAG" : "PROVEEDOR";
            string lcDataBase = tcNombre == "FPAG" ? _cDataBaseComunesDestino : _cDataBaseGestionDestino;

            DataTable cursorGirosConPorcentaje = new DataTable();
            DataTable cursorNumGiros = new DataTable();
            DataTable cursorClientesGiros = new DataTable();

            StringBuilder str = new StringBuilder();
            // Looks for any instalment that already has a non-zero percentage.
            str.Append(@"
                        SELECT " + lcNombreCampo + ", GIRO, PRCREPARTO FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                        WHERE PRCREPARTO != 0");

            DB.SQLExec(str.ToString(), ref cursorGirosConPorcentaje, 0, false);

            // If even one row already has a percentage, the whole table is left unchanged. The
            // recalculation therefore only runs while every split is still zero, and a second run
            // cannot overwrite values already set.
            if (cursorGirosConPorcentaje == null || cursorGirosConPorcentaje.Rows.Count > 0)
            {
                return true;
            }

            str.Clear();
            // Counts instalments per code, skipping rows with an empty code. COUNT is at least 1,
            // so the division below never divides by zero.
            str.Append(@"
                        SELECT " + lcNombreCampo + " as codigo, COUNT(*) as numgiros FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                        WHERE " + lcNombreCampo + @" != '' 
                        GROUP BY " + lcNombreCampo);

            DB.SQLExec(str.ToString(), ref cursorNumGiros, 0, false);

            if (cursorNumGiros.Rows.Count == 0)
            {
                return true;
            }

            StringBuilder strDetalle = new StringBuilder();
            // Uses the same filter as the count query, so each code's detail rows number exactly
            // its count. Sorting by LINEA makes the highest line the one that receives the
            // remainder.
            strDetalle.Append(@"
                    SELECT " + lcNombreCampo + " as codigo, LINEA, GIRO FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                    WHERE " + lcNombreCampo + @" != '' 
                    ORDER BY CODIGO, LINEA");

            DB.SQLExec(strDetalle.ToString(), ref cursorClientesGiros, 0, false);

            string lcCliente="";
            int lnTotalVueltas = 0;
            string Cadena = ""; 

            foreach (DataRow oRow in cursorNumGiros.Rows)
            {
                lcCliente = Convert.ToString(oRow["codigo"]);
                lnTotalVueltas = Convert.ToInt32(oRow["numgiros"]);

                // The default share is 100 divided by the instalment count, rounded to two
                // decimals. For example, 3 instalments give 33.33 and 6 give 16.67.
                decimal prcRepartoDefecto=0;
                decimal prcRepartoFinal=0;
                decimal acumulado=0;

                int rowPos = 0;
                int lineaGiro=0;

                // Calculamos el porcentaje por defecto
                prcRepartoDefecto = _Round((decimal)100 / lnTotalVueltas, 2);

                // DataTable.Select takes an expression string, so single quotes in the code are
                // doubled to keep the literal valid.
                foreach (DataRow oRow2 in cursorClientesGiros.Select("codigo = '" + lcCliente.Replace("'", "''") + "'"))
                {

                    lineaGiro = Convert.ToInt32(oRow2["linea"]);
                    rowPos++;

                    // Every line before the last gets the default share and adds it to the running
                    // total. The last line gets 100 minus that total, so the shares always sum to
                    // 100. With 3 instalments: 33.33, 33.33 and 33.34. With 6: five lines of 16.67
                    // make 83.35, so the last gets 16.65.
                    if (rowPos < lnTotalVueltas) {
                        prcRepartoFinal = prcRepartoDefecto;
                        acumulado = acumulado + prcRepartoDefecto;
                    }
                    else
                    //Es el último
                    {
                        prcRepartoFinal =  _Round(100 - acumulado, 2);
                    }

                    Cadena = @"UPDATE {0} 
                                     SET PRCREPARTO = {1} 
                                     WHERE {2} = {3} AND LINEA={4}";                                 

                    // Each line is updated on its own, keyed by the code column and LINEA. The
                    // percentage and code go through DB.SQLString, and the table name comes from
                    // DB.SQLDatabaseReal.
                    DB.SQLExec(string.Format(Cadena, DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro), DB.SQLString(prcRepartoFinal, 0, ' ', false), lcNombreCampo, DB.SQLString(lcCliente, 0, ' ', false), lineaGiro
                                    ));

                }

            }

            Functions._DisposeDatatable(cursorGirosConPorcentaje);
            Functions._DisposeDatatable(cursorNumGiros);
            Functions._DisposeDatatable(cursorClientesGiros);

            return true;
        }

       

        private double _Round(double tnNumero, int tnDigitos)
        {
            return Math.Round(tnNumero, tnDigitos, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Rounds halves away from zero rather than to even, so 16.665 becomes 16.67 and not 16.66.
        /// This keeps shares consistent with the usual commercial rounding.
        /// </summary>
        private decimal _Round(decimal tnNumero, int tnDigitos)
        {
            return Math.Round(tnNumero, tnDigitos, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Works like `actualizarPrcRepartoGiros`, but for delivery-note payment tables in the
        /// management database. ALBAVEN uses ALB_FPAG keyed by EMPRESA, NUMERO and LETRA. Any other
        /// name uses ALB_FPA2 keyed by EMPRESA, PROVEEDOR and NUMERO. Here GIRO, not LINEA,
        /// identifies each instalment row.
        /// </summary>
        private Boolean actualizarPrcRepartoGirosAlbaranes(string tcNombre)
        {
            // ("ALBAVEN" OR "ALBACOM")

            string lcNombreTablaGiro = tcNombre == "ALBAVEN" ? "ALB_FPAG" : "ALB_FPA2";
            string lcDataBase = _cDataBaseGestionDestino;
            // The key columns are used in both the GROUP BY and the ORDER BY, so each group of
            // counts matches one document's detail rows.
            string columnasSelect = tcNombre == "ALBAVEN" ? "EMPRESA, NUMERO, LETRA" : "EMPRESA, PROVEEDOR, NUMERO";

            DataTable cursorGirosConPorcentaje = new DataTable();
            DataTable cursorNumGiros = new DataTable();
            DataTable cursorClientesGiros = new DataTable();

            StringBuilder str = new StringBuilder();
            str.Append(@"
                        SELECT GIRO, PRCREPARTO FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                        WHERE PRCREPARTO != 0");

            DB.SQLExec(str.ToString(), ref cursorGirosConPorcentaje, 0, false);

            // As in the account version, any existing non-zero percentage stops the whole
            // recalculation for this table.
            if (cursorGirosConPorcentaje == null || cursorGirosConPorcentaje.Rows.Count > 0)
            {
                return true;
            }

            str.Clear();
            // Counts instalments per document, skipping rows whose EMPRESA or NUMERO is empty.
            str.Append(@"
                        SELECT " + columnasSelect + ", COUNT(*) as numgiros FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                        WHERE EMPRESA!='' AND NUMERO!=''  
                        GROUP BY " + columnasSelect);

            DB.SQLExec(str.ToString(), ref cursorNumGiros, 0, false);

            if (cursorNumGiros.Rows.Count == 0)
            {
                return true;
            }

            StringBuilder strDetalle = new StringBuilder();
            // Ordering by the key and then by GIRO makes the highest GIRO of each document the one
            // that absorbs the rounding remainder.
            strDetalle.Append(@"
                    SELECT " + columnasSelect + ", GIRO FROM " + DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro) + @" 
                    WHERE  EMPRESA!='' AND NUMERO!=''   
                    ORDER BY " + columnasSelect + ", GIRO");

            DB.SQLExec(strDetalle.ToString(), ref cursorClientesGiros, 0, false);

            string lcWhere = "";

            int lnTotalVueltas = 0;
            string Cadena = "";

            foreach (DataRow oRow in cursorNumGiros.Rows)
            {
                if (tcNombre == "ALBAVEN")
                {
                    // The same condition string serves as the DataTable.Select filter and as the
                    // SQL WHERE clause of the update. Doubling single quotes escapes them in both
                    // syntaxes.
                    lcWhere = "empresa = '" + Convert.ToString(oRow["empresa"]).Replace("'", "''") + "' and numero = '" + Convert.ToString(oRow["numero"]).Replace("'", "''") + "' and letra = '" + Convert.ToString(oRow["letra"]).Replace("'", "''") + "'";
                }
                else
                {
                    lcWhere = "empresa = '" + Convert.ToString(oRow["empresa"]).Replace("'", "''") + "' and proveedor = '" + Convert.ToString(oRow["proveedor"]).Replace("'", "''") + "' and numero = '" + Convert.ToString(oRow["numero"]).Replace("'", "''") + "'";
                }

                lnTotalVueltas = Convert.ToInt32(oRow["numgiros"]);

                // Same split rule as for accounts. For example, 4 instalments give 25.00 each, and
                // the last is 100 minus 75.00, which is 25.00.
                decimal prcRepartoDefecto = 0;
                decimal prcRepartoFinal = 0;
                decimal acumulado = 0;

                int rowPos = 0;
                int lineaGiro = 0;

                // Calculamos el porcentaje por defecto
                prcRepartoDefecto = _Round((decimal)100 / lnTotalVueltas, 2);


                foreach (DataRow oRow2 in cursorClientesGiros.Select(lcWhere))
                {
                    // The GIRO value read here is what the update matches on, together with the
                    // document condition.
                    lineaGiro = Convert.ToInt32(oRow2["giro"]);
                    rowPos++;

                    if (rowPos < lnTotalVueltas)
                    {
                        prcRepartoFinal = prcRepartoDefecto;
                        acumulado = acumulado + prcRepartoDefecto;
                    }
                    else
                    //Es el último
                    {
                        prcRepartoFinal = _Round(100 - acumulado, 2);
                    }

                    Cadena = @"UPDATE {0} 
                                     SET PRCREPARTO = {1} 
                                     WHERE {2} AND GIRO={3}";

                    DB.SQLExec(string.Format(Cadena, DB.SQLDatabaseReal(lcDataBase, lcNombreTablaGiro), DB.SQLString(prcRepartoFinal, 0, ' ', false), lcWhere, lineaGiro
                                    ));

                }

            }

            Functions._DisposeDatatable(cursorGirosConPorcentaje);
            Functions._DisposeDatatable(cursorNumGiros);
            Functions._DisposeDatatable(cursorClientesGiros);

            return true;
        }

        /// <summary>
        /// Fills empty descriptive fields in company SEPA template details (non-empty empresa,
        /// regbase50 false) from base detail rows (regbase50 true). Rows are matched on tipoplant,
        /// linea and campo. Update statements are batched per template type and executed by
        /// `ActualizarDetallePlantillaSepa`. After that, the MODIF flags are synchronised for
        /// templates that share a code with a base template and then for those that do not. The
        /// result reflects only the initial query.
        /// </summary>
        private Boolean ActualizarPlantillasSepa()
        {
            StringBuilder str = new StringBuilder();
            Boolean lSW = false;
            int lnTipoPlant = 0;
            int lnlinea = 0;
            string lcCampo = string.Empty;
            string lcBloque = string.Empty;
            string lcDescripcion = string.Empty;
            string lcPadreXml = string.Empty;

            DataTable cursorTablaPadre = new DataTable();

            str.Clear();
            // Picks base rows only for template types that still have company rows with an empty
            // description. Grouping with MAX reduces possible duplicates to one value per code,
            // line, type and field. Ordering by type lets the loop flush one batch per type.
            str.Append(@"SELECT codigo, linea, tipoplant, campo, MAX(descripcio) AS descripcio, MAX(padrexml) AS padrexml, MAX(bloque) AS bloque
                            FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" 
                            WHERE regbase50 = " + DB.SQLTrue() + @" 
                            AND tipoplant IN (SELECT tipoplant FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" WHERE empresa!='' AND regbase50 = " + DB.SQLFalse() + @" AND descripcio = '')
                            GROUP BY codigo, linea, tipoplant, campo 
                            ORDER BY tipoplant");

            lSW = DB.SQLExec(str.ToString(), ref cursorTablaPadre, 0, false);

            if (!lSW)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al consultar el detalle de las plantillas de SEPA de la tabla 'plsepa_d'.");
            }

            if (lSW && cursorTablaPadre.Rows.Count > 0)
            {
                str.Clear();

                foreach (DataRow row in cursorTablaPadre.Rows)
                {
                    // El cambio de tipo de plantilla solo se aplica si hay SQL a aplicar
                    if (Convert.ToInt16(row["tipoplant"]) != lnTipoPlant)
                    {
                        // When the type changes, the statements gathered for the previous type are
                        // run before new ones are appended. On the first row the buffer is empty,
                        // so nothing runs.
                        if (!string.IsNullOrWhiteSpace(str.ToString()))
                        {
                            ActualizarDetallePlantillaSepa(str.ToString(), lnTipoPlant);
                        }

                        str.Clear();
                    }

                    lnTipoPlant = Convert.ToInt16(row["tipoplant"]);
                    lnlinea = Convert.ToInt16(row["linea"]);
                    lcCampo = Convert.ToString(row["campo"]);
                    lcBloque = Convert.ToString(row["bloque"]);
                    lcDescripcion = Convert.ToString(row["descripcio"]);
                    lcPadreXml = Convert.ToString(row["padrexml"]);

                    // Only company rows whose description is still empty are updated, so
                    // descriptions already filled in are kept and a second run has nothing left to
                    // change.
                    str.Append("UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" 
                                     SET bloque = " + DB.SQLString(lcBloque, 0, ' ', false) + @" , 
                                         descripcio = " + DB.SQLString(lcDescripcion, 0, ' ', false) + @" ,
                                         padrexml = " + DB.SQLString(lcPadreXml, 0, ' ', false) + @"
                                     WHERE empresa!='' AND regbase50 = " + DB.SQLFalse() + @" AND descripcio = '' 
                                        AND tipoplant = " + DB.SQLString(lnTipoPlant, 0, ' ', false) + @" AND linea = " + DB.SQLString(lnlinea, 0, ' ', false) + @" AND campo = " + DB.SQLString(lcCampo, 0, ' ', false) + @"   AND regbase50 = " + DB.SQLFalse() + @" AND descripcio = '' ");
                }

                // Si al recorrer el String hay datos, y despues ha habido un cambio de clave
                // hay que volver a ejecutarlo
                if (!string.IsNullOrWhiteSpace(str.ToString()))
                {
                    // Flushes the batch for the last type, which no type change follows.
                    ActualizarDetallePlantillaSepa(str.ToString(), lnTipoPlant);
                }
            }

            // Both MODIF passes run even when the detail query above failed; their results are not
            // combined into the return value.
            ActualizarDetallePlantillaSepaModif();

            ActualizarDetallePlantillaSepaModifUsuario();

            return lSW;
        }

        /// <summary>
        /// Runs one batch of updates and reports the affected row count returned in Records. Zero
        /// is reported as reviewed, and more than one row gets a plural suffix. For example, 3 rows
        /// of type 2 produce "3 registros … tipo de plantilla 2".
        /// </summary>
        private Boolean ActualizarDetallePlantillaSepa(string tcSql, int tnTipoPlant)
        {
            int Records = 0;
            bool lSW = DB.SQLExec(tcSql.ToString(), out Records);

            if (lSW)
            {
                if (Records == 0)
                {
                    NotificarProgreso(string.Format("Se ha revisado el detalle de las plantillas de SEPA de la tabla 'plsepa_d' del tipo de plantilla {0}.", tnTipoPlant));
                }
                else
                {
                    NotificarProgreso(string.Format("Se ha actualizado {0} registro{1} del detalle de las plantillas de SEPA de la tabla 'plsepa_d' del tipo de plantilla {2}.", Records, (Records > 1 ? "s" : ""), tnTipoPlant));
                }
            }
            else
            {
                NotificarProgreso(string.Format("(ERROR)    Se ha producido un error al actualizar el detalle de las plantillas de SEPA de la tabla 'plsepa_d' del tipo de plantilla {0}.", tnTipoPlant));
            }

            return lSW;
        }

        /// <summary>
        /// For company rows whose template code and line also exist in a base row (empty empresa),
        /// copies the base row's MODIF value. Company templates with a code of their own are
        /// handled by `ActualizarDetallePlantillaSepaModifUsuario`.
        /// </summary>
        private Boolean ActualizarDetallePlantillaSepaModif()
        {
            int Records = 0;
            bool lSW = DB.SQLExec(@"
                            UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" set modif = b.modif from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @"  a
                            inner join
                            (select codigo, linea, modif from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" where empresa='') as b
                            on a.CODIGO = b.CODIGO and a.LINEA = b.linea
                            where a.empresa!=''", out Records);

            if (lSW)
            {
                NotificarProgreso("Se ha revisado el campo MODIF de las plantillas de SEPA de la tabla 'plsepa_d'.");
            }
            else
            {
                NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el camp MODIF de las plantillas de SEPA de la tabla 'plsepa_d'.");
            }

            return lSW;
        }

        /// <summary>
        /// Handles company SEPA templates whose code has no base template. Each one takes its MODIF
        /// values, line by line, from the first base template of the same tipoplant. Returns true
        /// when there is nothing to do. Otherwise the result reflects only the last update that
        /// ran.
        /// </summary>
        private Boolean ActualizarDetallePlantillaSepaModifUsuario()
        {
            Boolean lSW = true;
            int Records = 0;
            string lcCodigo = string.Empty;
            string lcEmpresa = string.Empty;
            int lnTipoPlant = 0;
            string lcCodigoBase = string.Empty;

            DataTable cursorPlantSepaUsuario = new DataTable();

            DB.SQLExec("select empresa, codigo, tipoplant from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_c") + @"
                              where empresa !='' and codigo not in (select codigo from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_c") + " where empresa='')", ref cursorPlantSepaUsuario, 0, false);

            if (cursorPlantSepaUsuario == null || cursorPlantSepaUsuario.Rows.Count == 0)
            {
                Functions._DisposeDatatable(cursorPlantSepaUsuario);
                return true;
            }

            DataTable cursorPlantSepaBase = new DataTable();

            DB.SQLExec("select codigo, tipoplant from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_c") + " where empresa=''", ref cursorPlantSepaBase, 0, false);

            if (cursorPlantSepaBase == null || cursorPlantSepaBase.Rows.Count == 0)
            {
                Functions._DisposeDatatable(cursorPlantSepaUsuario);
                Functions._DisposeDatatable(cursorPlantSepaBase);
                return true;
            }

            foreach (DataRow oRow in cursorPlantSepaUsuario.Rows)
            {
                lcEmpresa = Convert.ToString(oRow["empresa"]);
                lcCodigo = Convert.ToString(oRow["codigo"]);
                lnTipoPlant = Convert.ToInt32(oRow["tipoplant"]);

                // Field<int> requires tipoplant to come back as an int column; any other type
                // makes it throw InvalidCastException. FirstOrDefault yields null when no base
                // template of that type exists, and that company template is then skipped.
                lcCodigoBase = cursorPlantSepaBase.AsEnumerable().Where(x => x.Field<int>("tipoplant") == lnTipoPlant).Select(y => y.Field<string>("codigo")).FirstOrDefault();

                // Solo se aplica si el código existe en la base
                if (!string.IsNullOrWhiteSpace(lcCodigoBase))
                {
                    // Lines are matched by LINEA alone, because the company and base codes differ.
                    lSW = DB.SQLExec(@"
                            UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" set modif = b.modif 
                                from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @"  a
                            inner join
                            (select codigo, linea, modif from " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plsepa_d") + @" 
                                where empresa='' and codigo=" + DB.SQLString(lcCodigoBase, 0, ' ', false) + @" ) as b
                            on a.LINEA = b.linea
                            where a.empresa=" + DB.SQLString(lcEmpresa, 0, ' ', false) + " and a.codigo=" + DB.SQLString(lcCodigo, 0, ' ', false), out Records);

                    if (lSW)
                    {
                        NotificarProgreso("Se ha revisado el campo MODIF de las plantillas de SEPA de la tabla 'plsepa_d', código " + lcCodigo + ".");
                    }
                    else
                    {
                        NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el camp MODIF de las plantillas de SEPA de la tabla 'plsepa_d', código " + lcCodigo + ".");
                    }
                }
            }

            Functions._DisposeDatatable(cursorPlantSepaUsuario);
            Functions._DisposeDatatable(cursorPlantSepaBase);

            return lSW;
        }

        /// <summary>
        /// Fills empty descriptions in company e-invoice template details from the first base
        /// template (empty empresa) of the same tipo. Lines are matched on LINEA, ORDENXML,
        /// CAMPOXML and PADREXML, and only base descriptions that are not empty are copied. Every
        /// statement is appended to one batch run at the end. The method returns true when the
        /// header table is empty.
        /// </summary>
        private Boolean ActualizarPlantillasFacturaElectronica()
        {
            string lcDataBase = _cDataBaseComunesDestino;
            Boolean lSW = false;

            DataTable cursorPlantillas = new DataTable();
            string lcCodigo = string.Empty;
            StringBuilder str = new StringBuilder();

            lSW = DB.SQLExec("SELECT * from  " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_c"), ref cursorPlantillas, 0, false);

            if (cursorPlantillas == null || cursorPlantillas.Rows.Count == 0)
            {
                Functions._DisposeDatatable(cursorPlantillas);
                return true;
            }

            foreach (DataRow oRow in cursorPlantillas.Rows)
            {
                //Solo miramos en plantillas de usuario
                if (!string.IsNullOrWhiteSpace(Convert.ToString(oRow["empresa"])))
                {
                    string lcCodigoUsuario = Convert.ToString(oRow["codigo"]);
                    string lcEmpresa = Convert.ToString(oRow["empresa"]);

                    int lnTipo = Convert.ToInt16(oRow["tipo"]);

                    // The header table is searched again for the base template of the same tipo.
                    // IsNullOrWhiteSpace treats a NULL empresa as base too. Field<int> requires
                    // tipo to be an int column.
                    lcCodigo = cursorPlantillas.AsEnumerable().Where(x => x.Field<int>("tipo") == lnTipo && string.IsNullOrWhiteSpace(x.Field<string>("empresa"))).Select(y => y.Field<string>("codigo")).FirstOrDefault();

                    //Seguimos si estamos en una plantilla de usuario que existe en base de datos
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        // The WHERE clause limits the update to this company template's lines that
                        // still have an empty description, so existing text is kept.
                        str.Append(@"
                                    UPDATE a 
                                    SET a.descripcio = b.descripcio 
                                    FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @" AS a
                                    INNER JOIN " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "plefact_d") + @" AS b 
                                        ON a.LINEA = b.LINEA AND a.ORDENXML = b.ORDENXML AND a.CAMPOXML = b.CAMPOXML AND a.PADREXML = b.PADREXML and 
                                           b.empresa='' and b.codigo = " + DB.SQLString(lcCodigo, 0, ' ', false) + @" and b.DESCRIPCIO<>'' 
                                    WHERE a.codigo=" + DB.SQLString(lcCodigoUsuario, 0, ' ', false) + " and a.empresa = " + DB.SQLString(lcEmpresa, 0, ' ', false) + @" and a.descripcio = ''");
                    }
                }
            }

            // Runs only when at least one company template had a matching base template. Otherwise
            // the result stays that of the header query.
            if (!string.IsNullOrWhiteSpace(str.ToString()))
            {
                lSW = DB.SQLExec(str.ToString());

                if (lSW)
                {
                    NotificarProgreso("Se ha actualizado el detalle de las plantillas de Factura electrónica de la tabla 'plefact_d'.");
                }
                else
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error al actualizar el detalle de las plantillas de Factura electrónica de la tabla 'plefact_d'.");
                }
            }

            Functions._DisposeDatatable(cursorPlantillas);

            return lSW;
        }

        /// <summary>
        /// Sets the WC_AYUDA variable in the common database to the help URL from Params. UPPER
        /// makes the name match regardless of its stored case.
        /// </summary>
        private Boolean ActualizarVariableAyuda()
        {
            return DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "variable") + @" 
                       SET 
                       valor = " + DB.SQLString(Params._UrlAyuda, 0, ' ', false) + @" 
                       where upper(variable) = 'WC_AYUDA'");
        }

        private Boolean ActualizarReposiciones()
        {
            // Nothing to do, and the step counts as a success, when the group has no tpv add-on or
            // its database name is blank.
            if (!_oInfoGrupo._dicAddons.ContainsKey("tpv") || string.IsNullOrWhiteSpace(_oInfoGrupo._dicAddons["tpv"]._bd))
                return true;

            //Para evitar conflicto en la clave primaria, cambiamos el valor de la línea temporalmente
            var lSW = DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "REPOSI") + @"
                         SET linea = (linea * -1)");

            // The renumbering runs only if negating the lines succeeded. A failure of that first
            // update is returned without a progress message here.
            if (lSW)
            {
                String lcSQLUpdate = @" UPDATE REP
                        SET REP.linea = REP_B.new_linea
                        FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "REPOSI") + @" AS REP,
		                ( SELECT empresa, caja, moneda, operario, fecha, linea, arqueo,
                                 ROW_NUMBER() OVER(PARTITION BY empresa, caja, fecha ORDER BY empresa, caja, moneda, operario, fecha, linea) AS new_linea
                        FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "REPOSI") + @"
		                ) AS REP_B
                        WHERE REP.empresa = REP_B.empresa AND
                              REP.caja = REP_B.caja AND
                              REP.moneda = REP_B.moneda AND
                              REP.operario = REP_B.operario AND
                              REP.fecha = REP_B.fecha AND
                              REP.linea = REP_B.linea AND
                              REP.arqueo = REP_B.arqueo ";

                // DB.Error_Message is added to the progress message, since this result is not read
                // by `Execute`.
                lSW = DB.SQLExec(lcSQLUpdate);

                if (!lSW)
                {
                    NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarReposiciones'." + Environment.NewLine + DB.Error_Message);                    
                }
            }

            return lSW;
        }

        /// <summary>
        /// Same renumbering as `ActualizarReposiciones`, applied to COB_PAGO in the tpv add-on
        /// database, with the same early success when there is no tpv database.
        /// </summary>
        private Boolean ActualizarRetiros()
        {
            if (!_oInfoGrupo._dicAddons.ContainsKey("tpv") || string.IsNullOrWhiteSpace(_oInfoGrupo._dicAddons["tpv"]._bd))
                return true;

            //Para evitar conflicto en la clave primaria, cambiamos el valor de la línea temporalmente
            var lSW = DB.SQLExec(@"UPDATE " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "COB_PAGO") + @"
                         SET linea = (linea * -1)");

            if (lSW)
            {
                // Partitions by empresa, caja and fecha, ordered without moneda. The negated lines
                // are numbered in reverse of their previous order within the same operario, as in
                // the repositions example.
                String lcSQLUpdate = @" UPDATE RET
                        SET RET.linea = RET_B.new_linea
                        FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "COB_PAGO") + @" AS RET,
		                ( SELECT empresa, caja, operario, fecha, linea, arqueo,
                                 ROW_NUMBER() OVER(PARTITION BY empresa, caja, fecha ORDER BY empresa, caja, operario, fecha, linea) AS new_linea
                        FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["tpv"]._bd, "COB_PAGO") + @"
		                ) AS RET_B
                        WHERE RET.empresa = RET_B.empresa AND
                              RET.caja = RET_B.caja AND
                              RET.operario = RET_B.operario AND
                              RET.fecha = RET_B.fecha AND
                              RET.linea = RET_B.linea AND
                              RET.arqueo = RET_B.arqueo ";

                lSW = DB.SQLExec(lcSQLUpdate);
            }

            // Unlike repositions, a failure of either the negation or the renumbering reports the
            // database error message.
            if (!lSW)
            {
                NotificarProgreso("(ERROR)    Se ha producido un error en el subproceso 'ActualizarRetiros'." + Environment.NewLine + DB.Error_Message);
            }

            return lSW;
        }

        /// <summary>
        /// Deletes offline routing entries, meaning rows whose fichero is CTRL_RUTA or whose clave
        /// is RUTAS. The delete result is ignored, so this returns true whenever an offline
        /// database is configured.
        /// </summary>
        private Boolean ActualizarConfigOffline()
        {
            if (!_oInfoGrupo._dicAddons.ContainsKey("offline") || string.IsNullOrWhiteSpace(_oInfoGrupo._dicAddons["offline"]._bd))
                return true;

            DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(_oInfoGrupo._dicAddons["offline"]._bd, "CONFIG") + @" WHERE fichero = " + DB.SQLString("CTRL_RUTA", 0, ' ', false) + @" OR clave = " + DB.SQLString("RUTAS", 0, ' ', false));

            return true;
        }

        /// <summary>
        /// Removes the single CONFIG entry in the common database identified by clave CUENTAS,
        /// fichero ASIDEFIN and nombre CONTRAPAR. It returns the result of the delete.
        /// </summary>
        private Boolean ActualizarConfig()
        {
            return DB.SQLExec(@"DELETE FROM " + DB.SQLDatabaseReal(_cDataBaseComunesDestino, "CONFIG") + @"  WHERE CLAVE = " + DB.SQLString("CUENTAS", 0, ' ', false) + " AND FICHERO = " + DB.SQLString("ASIDEFIN", 0, ' ', false) + " AND NOMBRE = " + DB.SQLString("CONTRAPAR", 0, ' ', false) + " ");
        }



    }
}
