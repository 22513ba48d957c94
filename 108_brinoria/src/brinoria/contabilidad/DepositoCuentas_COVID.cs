// Written from its callers: the filing's COVID-19 page DepositoCuentasCOVID (its combos, numeric
// boxes and dates bound to the properties below, the enums listed by their descriptions) and
// DepositoCuentas, which loads it per company, saves it with the filing and writes its answers as
// XBRL codes 8220000 to 8220170 (an answer is sent as its number, SI = 1 and NO = 2, and the
// empty answer 0 is left out). The row is kept in DC_COVID, one per company, as DC_INSP is.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.@global;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Datos relevantes de la aplicación de la normativa COVID-19 en el depósito de cuentas.
    /// </summary>
    public class DepositoCuentas_COVID : ewbase.ewMante
    {
        public enum ERTE
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum Motivado
        {
            [Description("")]
            Vacio = 0,
            [Description("Fuerza mayor")]
            FuerzaMayor = 1,
            [Description("Causas económicas, técnicas, organizativas o de producción")]
            CausasETOP = 2
        }

        public enum Determinado
        {
            [Description("")]
            Vacio = 0,
            [Description("Suspensión de contratos")]
            Suspension = 1,
            [Description("Reducción de jornada")]
            Reduccion = 2
        }

        public enum Alquileres
        {
            [Description("")]
            Vacio = 0,
            [Description("Reducción del 50% de la renta")]
            Reduccion = 1,
            [Description("Moratoria en el pago de la renta")]
            Moratoria = 2,
            [Description("No ha concedido ninguna medida")]
            Ninguna = 3
        }

        public enum Arrendadores
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum Financieras
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum Moratoria
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum NoHipotecaria
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum Suministros
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        public enum Turismo
        {
            [Description("")]
            Vacio = 0,
            [Description("SI")]
            SI = 1,
            [Description("NO")]
            NO = 2
        }

        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        public DepositoCuentas_COVID()
        {
            inicializarConstructor();
            _Codigo = _lcEmpresa;
        }

        /// <summary>Constructor de la clase</summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        public DepositoCuentas_COVID(string tcCodigo)
        {
            inicializarConstructor(tcCodigo);
        }

        private void inicializarConstructor(string tcCodigo = "")
        {
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DC_COVID";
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

        private DateTime? _Fecha(string tcCampo)
        {
            object loValor = _Campo(tcCampo);
            return loValor == null || loValor == DBNull.Value ? null : Convert.ToDateTime(loValor).Date;
        }

        #region 1. ERTE
        public ERTE _SolicitudERTE
        {
            get { return (ERTE)_Entero("ERTE"); }
            set { _Campo("ERTE", (int)value); }
        }

        public Motivado _MotivoERTE
        {
            get { return (Motivado)_Entero("MOTIVADO"); }
            set { _Campo("MOTIVADO", (int)value); }
        }

        public Determinado _DeterminadoERTE
        {
            get { return (Determinado)_Entero("DETERMINA"); }
            set { _Campo("DETERMINA", (int)value); }
        }

        public int _Plantilla
        {
            get { return _Entero("PLANTILLA"); }
            set { _Campo("PLANTILLA", value); }
        }

        public int _Trabajadores
        {
            get { return _Entero("TRABAJADOR"); }
            set { _Campo("TRABAJADOR", value); }
        }

        public DateTime? _FechaInicio
        {
            get { return _Fecha("FECHAINI"); }
            set { _Campo("FECHAINI", value.HasValue ? value.Value.Date : null); }
        }

        public DateTime? _FechaFin
        {
            get { return _Fecha("FECHAFIN"); }
            set { _Campo("FECHAFIN", value.HasValue ? value.Value.Date : null); }
        }
        #endregion

        #region 2. Permiso retribuido recuperable y 3. Baja laboral
        public decimal _PorcentajePermiso
        {
            get { return _Decimal("PORPERMISO"); }
            set { _Campo("PORPERMISO", value); }
        }

        public int _DuracionPermiso
        {
            get { return _Entero("DIASPERMIS"); }
            set { _Campo("DIASPERMIS", value); }
        }

        public decimal _PorcentajeBaja
        {
            get { return _Decimal("PORBAJA"); }
            set { _Campo("PORBAJA", value); }
        }
        #endregion

        #region Arrendamientos, ayudas y moratorias
        public Alquileres _AlquieresTerceros
        {
            get { return (Alquileres)_Entero("ALQUILERES"); }
            set { _Campo("ALQUILERES", (int)value); }
        }

        public Arrendadores _PequenyosArrendadores
        {
            get { return (Arrendadores)_Entero("ARRENDADOR"); }
            set { _Campo("ARRENDADOR", (int)value); }
        }

        public Financieras _AyudasFinancieras
        {
            get { return (Financieras)_Entero("FINANCIERA"); }
            set { _Campo("FINANCIERA", (int)value); }
        }

        public decimal _Cantidad
        {
            get { return _Decimal("CANTIDAD"); }
            set { _Campo("CANTIDAD", value); }
        }

        public decimal _PorcentajeCantidad
        {
            get { return _Decimal("PORCANTIDA"); }
            set { _Campo("PORCANTIDA", value); }
        }

        [DefaultValue("")]
        public string _AyudasPublicas
        {
            get { return Convert.ToString(_Campo("AYUDASPUBL")); }
            set { _Campo("AYUDASPUBL", value); }
        }

        public Moratoria _MoratoriaHipotecaria
        {
            get { return (Moratoria)_Entero("MORATORIA"); }
            set { _Campo("MORATORIA", (int)value); }
        }

        public NoHipotecaria _MoratoriaNoHipotecaria
        {
            get { return (NoHipotecaria)_Entero("NOHIPOTECA"); }
            set { _Campo("NOHIPOTECA", (int)value); }
        }

        public Suministros _SuspensionSuministros
        {
            get { return (Suministros)_Entero("SUMINISTRO"); }
            set { _Campo("SUMINISTRO", (int)value); }
        }

        public Turismo _ApoyoTurismo
        {
            get { return (Turismo)_Entero("TURISMO"); }
            set { _Campo("TURISMO", (int)value); }
        }
        #endregion

        #region Valores del fichero XBRL
        public int _ERTE { get { return (int)_SolicitudERTE; } }
        public int _Motivado { get { return (int)_MotivoERTE; } }
        public int _Determinado { get { return (int)_DeterminadoERTE; } }
        public int _Alquileres { get { return (int)_AlquieresTerceros; } }
        public int _Arrendadores { get { return (int)_PequenyosArrendadores; } }
        public int _Financieras { get { return (int)_AyudasFinancieras; } }
        public int _Moratoria { get { return (int)_MoratoriaHipotecaria; } }
        public int _NoHipotecaria { get { return (int)_MoratoriaNoHipotecaria; } }
        public int _Suministros { get { return (int)_SuspensionSuministros; } }
        public int _Turismo { get { return (int)_ApoyoTurismo; } }
        #endregion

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
            DataTable ldtCovid = new DataTable();
            DB.SQLExecParams("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "DC_COVID") + " WHERE codigo = @codigo", ref ldtCovid, llParametros);
            if (ldtCovid != null && ldtCovid.Rows.Count == 0)
                DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", "DC_COVID") + " (codigo) VALUES (@codigo)", llParametros);
            base._Load();
        }

        public override void _Cancel()
        {
            base._Cancel();
            this._Load();
        }
    }
}
