// Written from its callers: the maintenance frmCuentaSituacion (screen INVENTAR, which binds
// _Orden, _Activo and _Pasivo and hides the order because it is calculated) and the offline
// extension of part 038 (_Codigo, _DataBase, _Tabla, _Estado). The balance queries read the same
// table: INVENTAR (CODIGO, NOMBRE, ACPAS 'A'/'P', ORDEN), joined from NIVEL4.CTASITUA.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Cuenta de situación (activo o pasivo) de los balances, tabla INVENTAR.
    /// </summary>
    public class CuentaSituacion : ewMante
    {
        public CuentaSituacion()
        {
            _CargaPropiedades();
        }

        public CuentaSituacion(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
            _Load();
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "INVENTAR";
            _TituloMantenimiento = "Mantenimiento de cuentas de situación";
            _TituloCabecera = "Cuentas de situación";
            _TituloMenu = "Cuentas de situación";
            _Pantalla = "INVENTAR";
            _FormManteBaseType = typeof(Forms.frmCuentaSituacion);
        }

        /// <summary>Orden de la cuenta en el balance.</summary>
        public int _Orden
        {
            get { return Convert.ToInt32(_Campo("ORDEN")); }
            set { _Campo("ORDEN", value); }
        }

        /// <summary>Cuenta de activo (ACPAS = 'A').</summary>
        public bool _Activo
        {
            get { return Convert.ToString(_Campo("ACPAS")).Trim().ToUpper() == "A"; }
            set { if (value) _Campo("ACPAS", "A"); else if (_Activo) _Campo("ACPAS", "P"); }
        }

        /// <summary>Cuenta de pasivo (ACPAS = 'P').</summary>
        public bool _Pasivo
        {
            get { return Convert.ToString(_Campo("ACPAS")).Trim().ToUpper() == "P"; }
            set { if (value) _Campo("ACPAS", "P"); else if (_Pasivo) _Campo("ACPAS", "A"); }
        }

        /// <summary>
        /// The order is not entered on screen: a record without one takes the next order after
        /// the highest of its side (asset or liability).
        /// </summary>
        public override bool _Save_Before()
        {
            bool llOk = base._Save_Before();
            if (llOk && _Orden == 0)
            {
                DataTable ldtOrden = new DataTable();
                List<DB.QueryParams> llParametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@acpas", _Activo ? "A" : "P", SqlDbType.VarChar)
                };
                DB.SQLExecParams("SELECT MAX(ORDEN) AS ORDEN FROM " + DB.SQLDatabase("GESTION", "INVENTAR") + " WHERE ACPAS = @acpas", ref ldtOrden, llParametros);
                int lnOrden = ldtOrden != null && ldtOrden.Rows.Count > 0 && ldtOrden.Rows[0]["ORDEN"] != DBNull.Value ? Convert.ToInt32(ldtOrden.Rows[0]["ORDEN"]) : 0;
                _Orden = lnOrden + 1;
            }
            return llOk;
        }
    }
}
