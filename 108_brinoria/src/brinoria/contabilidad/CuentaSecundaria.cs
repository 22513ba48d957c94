// Written from its callers: the analytic account maintenance frmCuentaSecundaria (level combo,
// grid of the plans that use the account), tvPlanesContables, the analytic code pickers and the
// PLAN_D/SECUNDAR queries beside them (SECUNDAR holds CODIGO, NOMBRE and NIVEL; a plan line
// PLAN_D names its level-1 account in SECNIVEL1 and its level-2 account in SECNIVEL2).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Cuenta secundaria (nivel analítico) guardada en SECUNDAR, con clave CODIGO.
    /// </summary>
    public class CuentaSecundaria : ewMante
    {
        /// <summary>
        /// Nivel analítico de la cuenta; su valor es el que guarda SECUNDAR.NIVEL.
        /// </summary>
        public enum NivelCuenta
        {
            [Description("Nivel 1")]
            Nivel1 = 1,
            [Description("Nivel 2")]
            Nivel2 = 2
        }

        public CuentaSecundaria()
        {
            _CargaPropiedades();
        }

        public CuentaSecundaria(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "SECUNDAR";
            _TituloMantenimiento = "Mantenimiento de cuentas secundarias";
            _TituloCabecera = "Cuentas secundarias";
            _TituloMenu = "Cuenta secundaria";
            _FormManteBaseType = typeof(Form.frmCuentaSecundaria);
            _Pantalla = "SECUNDAR";
        }

        /// <summary>
        /// Nivel de la cuenta. Un valor vacío o fuera del enumerado se lee como nivel 1.
        /// </summary>
        [DefaultValue(NivelCuenta.Nivel1)]
        public NivelCuenta _NivelCuenta
        {
            get
            {
                object loNivel = _Campo("NIVEL");
                int lnNivel = loNivel == null || loNivel == DBNull.Value ? 0 : Convert.ToInt32(loNivel);
                return lnNivel == (int)NivelCuenta.Nivel2 ? NivelCuenta.Nivel2 : NivelCuenta.Nivel1;
            }
            set { _Campo("NIVEL", (int)value); }
        }

        /// <summary>
        /// Hay alguna cuenta secundaria de nivel 2; si no, lo explica en _Error_Message.
        /// </summary>
        public bool _ExistenRegistrosNivel2()
        {
            DataTable ldtNivel2 = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@nivel", Convert.ToString((int)NivelCuenta.Nivel2), SqlDbType.Int)
            };
            DB.SQLExecParams("SELECT TOP 1 codigo FROM " + DB.SQLDatabase("GESTION", "SECUNDAR") + " WHERE nivel = @nivel", ref ldtNivel2, llParametros);
            if (ldtNivel2 != null && ldtNivel2.Rows.Count > 0)
                return true;
            _Error_Message = "No existen cuentas secundarias de nivel 2.";
            return false;
        }

        /// <summary>
        /// Planes contables (Plan, la columna que lee la pantalla, y nombre) en cuyas líneas figura
        /// la cuenta, en el nivel 1 o en el 2.
        /// </summary>
        public DataTable _PlanesAsociados()
        {
            DataTable ldtPlanes = new DataTable();
            string lcSql = "SELECT DISTINCT p.codigo AS [Plan], p.nombre FROM " + DB.SQLDatabase("GESTION", "PLANS") + " p " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "PLAN_D") + " d ON p.codigo = d.plancont " +
                           " WHERE d.secnivel1 = @codigo OR d.secnivel2 = @codigo ORDER BY [Plan]";
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", _Codigo, SqlDbType.VarChar)
            };
            DB.SQLExecParams(lcSql, ref ldtPlanes, llParametros);
            return ldtPlanes ?? new DataTable();
        }
    }
}
