// Written from its callers: the filing's general data page DepositoCuentasDatosBalanceI (its
// numeric boxes, texts and micro-company check bound to the properties below) and DepositoCuentas,
// which loads it per company, saves it with the filing and writes it on the cover sheet of the
// XBRL file (codes 01040 to 01903 and the workforce codes 04001 to 04213 of this year and the
// previous one). The row is kept in DC_DBI, one per company, as DC_INSP is (the deposit tables
// the company deletion clears, Empresa._Delete, name DC_DBI beside DC_DBII).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.db;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Datos generales del depósito de cuentas (informe I): sociedades dominantes, páginas,
    /// microempresa, causas de falta de cifras y personal medio y al cierre.
    /// </summary>
    public class DepositoCuentas_DB : ewbase.ewMante
    {
        /// <summary>Constructor de la clase</summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        public DepositoCuentas_DB(string tcCodigo)
        {
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DC_DBI";
            _Pantalla = "DEPOCUEN";
            _FormManteBaseType = typeof(frmDepositoCuentas);
            _Codigo = tcCodigo;
        }

        private decimal _Decimal(string tcCampo)
        {
            object loValor = _Campo(tcCampo);
            return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToDecimal(loValor);
        }

        /// <summary>La empresa es una microempresa.</summary>
        public bool _Micro
        {
            get { object loValor = _Campo("MICRO"); return loValor != null && loValor != DBNull.Value && Convert.ToBoolean(loValor); }
            set { _Campo("MICRO", value); }
        }

        public decimal _Fijo
        {
            get { return _Decimal("FIJO"); }
            set { _Campo("FIJO", value); }
        }

        public decimal _Fijoa
        {
            get { return _Decimal("FIJOA"); }
            set { _Campo("FIJOA", value); }
        }

        public decimal _NoFijo
        {
            get { return _Decimal("NOFIJO"); }
            set { _Campo("NOFIJO", value); }
        }

        public decimal _NoFijoa
        {
            get { return _Decimal("NOFIJOA"); }
            set { _Campo("NOFIJOA", value); }
        }

        public decimal _Discapac
        {
            get { return _Decimal("DISCAPAC"); }
            set { _Campo("DISCAPAC", value); }
        }

        public decimal _Discapaca
        {
            get { return _Decimal("DISCAPACA"); }
            set { _Campo("DISCAPACA", value); }
        }

        public decimal _FHombres
        {
            get { return _Decimal("FHOMBRES"); }
            set { _Campo("FHOMBRES", value); }
        }

        public decimal _FHombresa
        {
            get { return _Decimal("FHOMBRESA"); }
            set { _Campo("FHOMBRESA", value); }
        }

        public decimal _FMujeres
        {
            get { return _Decimal("FMUJERES"); }
            set { _Campo("FMUJERES", value); }
        }

        public decimal _FMujeresa
        {
            get { return _Decimal("FMUJERESA"); }
            set { _Campo("FMUJERESA", value); }
        }

        public decimal _NFijoHom
        {
            get { return _Decimal("NFIJOHOM"); }
            set { _Campo("NFIJOHOM", value); }
        }

        public decimal _NFijoHoma
        {
            get { return _Decimal("NFIJOHOMA"); }
            set { _Campo("NFIJOHOMA", value); }
        }

        public decimal _NFijoMuj
        {
            get { return _Decimal("NFIJOMUJ"); }
            set { _Campo("NFIJOMUJ", value); }
        }

        public decimal _NFijoMuja
        {
            get { return _Decimal("NFIJOMUJA"); }
            set { _Campo("NFIJOMUJA", value); }
        }

        public decimal _NMiembrosAdmin
        {
            get { return _Decimal("NMIEMBROSADMIN"); }
            set { _Campo("NMIEMBROSADMIN", value); }
        }

        public decimal _NMiembrosAdminAnt
        {
            get { return _Decimal("NMIEMBROSADMINANT"); }
            set { _Campo("NMIEMBROSADMINANT", value); }
        }

        public decimal _NMujeresAdmin
        {
            get { return _Decimal("NMUJERESADMIN"); }
            set { _Campo("NMUJERESADMIN", value); }
        }

        public decimal _NMujeresAdminAnt
        {
            get { return _Decimal("NMUJERESADMINANT"); }
            set { _Campo("NMUJERESADMINANT", value); }
        }

        public decimal _NPagDep
        {
            get { return _Decimal("NPAGDEP"); }
            set { _Campo("NPAGDEP", value); }
        }

        [DefaultValue("")]
        public string _Causa
        {
            get { return Convert.ToString(_Campo("CAUSA")); }
            set { _Campo("CAUSA", value); }
        }

        [DefaultValue("")]
        public string _SDDirecta
        {
            get { return Convert.ToString(_Campo("SDDIRECTA")); }
            set { _Campo("SDDIRECTA", value); }
        }

        [DefaultValue("")]
        public string _NIFDirecta
        {
            get { return Convert.ToString(_Campo("NIFDIRECTA")); }
            set { _Campo("NIFDIRECTA", value); }
        }

        [DefaultValue("")]
        public string _SDUGrp
        {
            get { return Convert.ToString(_Campo("SDUGRP")); }
            set { _Campo("SDUGRP", value); }
        }

        [DefaultValue("")]
        public string _NIFSDUGrp
        {
            get { return Convert.ToString(_Campo("NIFSDUGRP")); }
            set { _Campo("NIFSDUGRP", value); }
        }

        /// <summary>
        /// Carga los datos de la empresa; la primera vez crea su fila, vacía.
        /// </summary>
        public override void _Load()
        {
            _Pantalla = "DEPOCUEN";
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", _Codigo, SqlDbType.VarChar)
            };
            DataTable ldtDatos = new DataTable();
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "DC_DBI") + " WHERE codigo = @codigo", ref ldtDatos, llParametros);
            if (ldtDatos != null && ldtDatos.Rows.Count == 0)
                DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", "DC_DBI") + " (codigo) VALUES (@codigo)", llParametros);
            base._Load();
        }

        public override void _Cancel()
        {
            base._Cancel();
            this._Load();
        }
    }
}
