// Written from its callers: the filing's third-party services page DepositoCuentasServiciosTerceros
// (the check, the three combos filled from the enums below, whose values equal their list
// positions, the place texts and the numeric boxes bound to the properties) and DepositoCuentas,
// which loads it per company, saves it with the filing and writes it as XBRL codes 8080832 and
// 831001 to 831071 (an empty answer, 0, is sent as a blank). The row is kept in DC_SERVT, one per
// company, as DC_INSP is.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Documento de prestadores de servicios a terceros del depósito de cuentas (Ley 10/2010).
    /// </summary>
    public class DepositoCuentas_ServTerceros : ewbase.ewMante
    {
        public enum AmbitoTerritorial
        {
            [Description("")]
            Vacio = 0,
            [Description("Local")]
            A = 1,
            [Description("Provincial")]
            B = 2,
            [Description("Autonómico")]
            C = 3,
            [Description("Nacional")]
            D = 4,
            [Description("Internacional")]
            E = 5
        }

        public enum ServiciosResidentes
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum ActividadUnica
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            S = 1,
            [Description("NO")]
            N = 2
        }

        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        public DepositoCuentas_ServTerceros()
        {
            inicializarConstructor();
            _Codigo = _lcEmpresa;
        }

        /// <summary>Constructor de la clase</summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        public DepositoCuentas_ServTerceros(string tcCodigo)
        {
            inicializarConstructor(tcCodigo);
        }

        private void inicializarConstructor(string tcCodigo = "")
        {
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DC_SERVT";
            _Pantalla = "DEPOCUEN";
            _FormManteBaseType = typeof(frmDepositoCuentas);
            _Codigo = tcCodigo;
        }

        private int _Entero(string tcCampo)
        {
            object loValor = _Campo(tcCampo);
            return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToInt32(loValor);
        }

        private decimal _Decimal(string tcCampo)
        {
            object loValor = _Campo(tcCampo);
            return loValor == null || loValor == DBNull.Value ? 0 : Convert.ToDecimal(loValor);
        }

        /// <summary>Ha prestado servicios a terceros.</summary>
        public bool _PrestSev
        {
            get { object loValor = _Campo("PRESTSEV"); return loValor != null && loValor != DBNull.Value && Convert.ToBoolean(loValor); }
            set { _Campo("PRESTSEV", value); }
        }

        public int _Territorio
        {
            get { return _Entero("TERRITORIO"); }
            set { _Campo("TERRITORIO", value); }
        }

        public AmbitoTerritorial _AmbitoTerritorio
        {
            get { return (AmbitoTerritorial)_Territorio; }
            set { _Territorio = (int)value; }
        }

        [DefaultValue("")]
        public string _Paises
        {
            get { return Convert.ToString(_Campo("PAISES")); }
            set { _Campo("PAISES", value); }
        }

        [DefaultValue("")]
        public string _Provincias
        {
            get { return Convert.ToString(_Campo("PROVINCIAS")); }
            set { _Campo("PROVINCIAS", value); }
        }

        [DefaultValue("")]
        public string _Municipios
        {
            get { return Convert.ToString(_Campo("MUNICIPIOS")); }
            set { _Campo("MUNICIPIOS", value); }
        }

        public int _Servnresid
        {
            get { return _Entero("SERVNRESID"); }
            set { _Campo("SERVNRESID", value); }
        }

        public ServiciosResidentes _ServiciosResidentes
        {
            get { return (ServiciosResidentes)_Servnresid; }
            set { _Servnresid = (int)value; }
        }

        public int _ActivUnica
        {
            get { return _Entero("ACTIVUNICA"); }
            set { _Campo("ACTIVUNICA", value); }
        }

        public ActividadUnica _ActividadUnica
        {
            get { return (ActividadUnica)_ActivUnica; }
            set { _ActivUnica = (int)value; }
        }

        /// <summary>Volumen facturado en el último ejercicio.</summary>
        public decimal _VolFraAct
        {
            get { return _Decimal("VOLFRAACT"); }
            set { _Campo("VOLFRAACT", value); }
        }

        /// <summary>Volumen facturado en el ejercicio precedente.</summary>
        public decimal _VolFraAnt
        {
            get { return _Decimal("VOLFRAANT"); }
            set { _Campo("VOLFRAANT", value); }
        }

        /// <summary>El volumen facturado es incuantificable.</summary>
        public bool _VolIncuant
        {
            get { object loValor = _Campo("VOLINCUANT"); return loValor != null && loValor != DBNull.Value && Convert.ToBoolean(loValor); }
            set { _Campo("VOLINCUANT", value); }
        }

        public int _NoPerServ
        {
            get { return _Entero("NOPERSERV"); }
            set { _Campo("NOPERSERV", value); }
        }

        public int _NoPerPres
        {
            get { return _Entero("NOPERPRES"); }
            set { _Campo("NOPERPRES", value); }
        }

        public int _NoPerSoci
        {
            get { return _Entero("NOPERSOCI"); }
            set { _Campo("NOPERSOCI", value); }
        }

        public int _NoPerProv
        {
            get { return _Entero("NOPERPROV"); }
            set { _Campo("NOPERPROV", value); }
        }

        public int _NoPerFidu
        {
            get { return _Entero("NOPERFIDU"); }
            set { _Campo("NOPERFIDU", value); }
        }

        public int _NoPerAcc
        {
            get { return _Entero("NOPERACC"); }
            set { _Campo("NOPERACC", value); }
        }

        /// <summary>
        /// Carga los datos de la empresa; la primera vez crea su fila, sin respuestas.
        /// </summary>
        public override void _Load()
        {
            _Pantalla = "DEPOCUEN";
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@codigo", _Codigo, SqlDbType.VarChar)
            };
            DataTable ldtServicios = new DataTable();
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "DC_SERVT") + " WHERE codigo = @codigo", ref ldtServicios, llParametros);
            if (ldtServicios != null && ldtServicios.Rows.Count == 0)
                DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", "DC_SERVT") + " (codigo) VALUES (@codigo)", llParametros);
            base._Load();
        }

        public override void _Cancel()
        {
            base._Cancel();
            this._Load();
        }
    }
}
