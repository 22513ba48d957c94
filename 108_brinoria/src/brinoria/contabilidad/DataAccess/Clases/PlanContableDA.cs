/*
 * Reads and writes plan settings in GESTION: the ACTFILTROS flag of the PLANS table and the codes
 * in the SECUNDAR table. Each method builds its own query and runs it through brinoria.db.DB,
 * binding parameters where values come in. Exceptions are caught and logged through
 * Registrar_Error instead of being thrown, and reads then return false or the table as it stands.
 * The two write methods set the same flag on all plans, one in a single statement and the other
 * row by row. ObtenerActFiltros reads the flag back from one row.
 */
#region Using
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.@global;
#endregion

namespace Brinoria.contabilidad.DataAccess.Clases
{
    public class PlanContableDA : BaseDA, Brinoria.contabilidad.DataAccess.Interfaz.IPlanContableDA
    {
        public void ActualizarFiltrosTodosLosPlanes(bool tlActFiltros)
        {
            // A single UPDATE with no WHERE sets the flag on every row. The bool is passed as the
            // text "True" or "False", typed as Bit.
            string lcQuery = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " SET ACTFILTROS = @actFiltros";
            List<brinoria.db.DB.QueryParams> lqParametros = new List<brinoria.db.DB.QueryParams> {
                new brinoria.db.DB.QueryParams("@actFiltros", Convert.ToString(tlActFiltros), SqlDbType.Bit)
            };
            try
            {
                brinoria.db.DB.SQLExecParams(lcQuery, lqParametros);
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }
        }

        public void GuardarActFiltrosTodosLosPlanes(bool tlActFiltros)
        {
            var loDatos = new DataTable();
            string lcQuery = "SELECT CODIGO FROM " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS");
            List<brinoria.db.DB.QueryParams> lqParametros = new List<brinoria.db.DB.QueryParams> { };

            try
            {
                // Reads every plan code and then runs one UPDATE per code, so the end state
                // matches ActualizarFiltrosTodosLosPlanes. An exception stops the loop, leaving
                // the plans already updated changed and the rest unchanged.
                if (brinoria.db.DB.SQLExecParams(lcQuery, ref loDatos, lqParametros) && loDatos.Rows.Count > 0)
                {
                    foreach (var loPlan in loDatos.Rows)
                    {
                        var lcCodigoPlan = Convert.ToString(((DataRow)loPlan)["CODIGO"]);
                        var lcQueryUpdate = "UPDATE " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS") + " SET ACTFILTROS = @actFiltros WHERE CODIGO = @codigo";
                        List<brinoria.db.DB.QueryParams> lqParametrosUpdate = new List<brinoria.db.DB.QueryParams> {
                            new brinoria.db.DB.QueryParams("@actFiltros", Convert.ToString(tlActFiltros), SqlDbType.Bit),
                            new brinoria.db.DB.QueryParams("@codigo", lcCodigoPlan, SqlDbType.VarChar)
                        };

                        brinoria.db.DB.SQLExecParams(lcQueryUpdate, lqParametrosUpdate);
                    }
                }
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }
        }
        public bool ObtenerActFiltros()
        {
            var loDatos = new DataTable();
            // TOP 1 with no ORDER BY takes the flag from a single row, so the result stands for
            // all plans only while every row holds the same value.
            string lcQuery = "SELECT TOP 1 ACTFILTROS FROM " + brinoria.db.DB.SQLDatabase("GESTION", "PLANS");
            try
            {
                if (brinoria.db.DB.SQLExec(lcQuery, ref loDatos) && loDatos != null && loDatos.Rows.Count > 0)
                {
                    // A DBNull flag makes Convert.ToBoolean throw; that is logged and ends in
                    // false, the same as an empty table.
                    return Convert.ToBoolean(loDatos.Rows[0]["ACTFILTROS"]);
                }
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }
            return false;
        }

        public bool CodigoExisteEnSecundar(string tcCodigo, CuentaSecundaria.NivelCuenta? tnNivel = null)
        {
            var loDatos = new DataTable();
            string lcQuery = "SELECT codigo FROM " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") 
                            + " WHERE codigo = @codigo";

            List<brinoria.db.DB.QueryParams> lqParametros = new List<brinoria.db.DB.QueryParams> {
                new brinoria.db.DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };

            // When a level is given, the enum is cast to its int value and added as a second
            // condition; otherwise any level matches.
            if (tnNivel != null)
            {
                lcQuery += " AND NIVEL = @nivel";
                lqParametros.Add(new brinoria.db.DB.QueryParams("@nivel", Convert.ToString((int)tnNivel), SqlDbType.Int));
            }

            try
            {
                // The boolean that SQLExecParams returns is ignored: existence depends only on
                // rows coming back, and errors give false.
                brinoria.db.DB.SQLExecParams(lcQuery, ref loDatos, lqParametros);
                return (loDatos != null && loDatos.Rows.Count > 0);
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
                return false;
            }
        }

        public DataTable ObtenerSecundaria()
        {
            var loDatos = new DataTable();

            // Uses the one-argument SQLDatabase form, unlike the GESTION-qualified name in the
            // other SECUNDAR queries.
            string lcQuery = "SELECT codigo, nombre FROM " + brinoria.db.DB.SQLDatabase("SECUNDAR");
            List<brinoria.db.DB.QueryParams> lqParametros = new List<brinoria.db.DB.QueryParams> { };
            try
            {
                // Both branches return the same table, so callers get an empty table rather than
                // null when nothing is found or an error is logged.
                if (brinoria.db.DB.SQLExecParams(lcQuery, ref loDatos, lqParametros) && loDatos.Rows.Count > 0)
                {
                    return loDatos;
                }
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }
            return loDatos;
        }

        public DataTable ObtenerSecundariaPorCodigo(string tcCodigo)
        {
            var loDatos = new DataTable();
            // Also returns nivel, which ObtenerSecundaria leaves out; as there, no match or an
            // error gives an empty table.
            string lcQuery = "SELECT codigo, nombre, nivel FROM " + brinoria.db.DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE codigo = @codigo";
            List<brinoria.db.DB.QueryParams> lqParametros = new List<brinoria.db.DB.QueryParams> {
                new brinoria.db.DB.QueryParams("@codigo", tcCodigo, SqlDbType.VarChar)
            };
            try
            {
                if (brinoria.db.DB.SQLExecParams(lcQuery, ref loDatos, lqParametros) && loDatos.Rows.Count > 0)
                {
                    return loDatos;
                }
            }
            catch (Exception ex)
            {
                Registrar_Error(ex);
            }
            return loDatos;
        }
    }
}
