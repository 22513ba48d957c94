// Written from its callers: the account maintenance frmCuentasContables and every file that loads
// an account of the chart (CUENTAS, keyed by CODIGO) by its code. Its levels are the NIVEL1 to
// NIVEL4 records named by the first one to four digits of the code; its related data is the
// customer, supplier or bank record that shares its code (CONTABILIDAD's _EsCliente, _EsProveedor
// and _EsBanco tell which), whose address, billing and bank data the account screens edit.
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.cliente;
using brinoria.db;
using brinoria.@global;
using brinoria.docscompra;
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Cuenta contable del plan de cuentas (CUENTAS), con clave CODIGO.
    /// </summary>
    public partial class Cuenta : ewMante, brinoria.interficies.ICuenta
    {
        private DatosRelacionadosCuenta _oDatosRelacionados;

        public Cuenta()
        {
            _CargaPropiedades();
        }

        public Cuenta(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "CUENTAS";
            _TituloMantenimiento = "Mantenimiento de cuentas contables";
            _TituloCabecera = "Cuentas contables";
            _TituloMenu = "Cuentas contables";
            _FormManteBaseType = typeof(Forms.frmCuentasContables);
            _Pantalla = "CUENTAS";
        }

        #region Campos de CUENTAS
        public string _CIF
        {
            get { return Convert.ToString(_Campo("CIF")); }
            set { _Campo("CIF", value); }
        }

        public string _Pais
        {
            get { return Convert.ToString(_Campo("PAIS")); }
            set { _Campo("PAIS", value); }
        }

        public string _Divisa
        {
            get { return Convert.ToString(_Campo("DIVISA")); }
            set { _Campo("DIVISA", value); }
        }

        public string _ConceptoGastoIngreso
        {
            get { return Convert.ToString(_Campo("CONGASING")); }
            set { _Campo("CONGASING", value); }
        }

        public string _ConceptoIRPF
        {
            get { return Convert.ToString(_Campo("CONIRPF")); }
            set { _Campo("CONIRPF", value); }
        }

        /// <summary>Concepto de gastos e ingresos (EOS) de la cuenta.</summary>
        public string _ConceptoEOS
        {
            get { return _ConceptoGastoIngreso; }
            set { _ConceptoGastoIngreso = value; }
        }

        /// <summary>Moneda de la cuenta (su divisa).</summary>
        public string _Moneda
        {
            get { return _Divisa; }
            set { _Divisa = value; }
        }

        /// <summary>
        /// Imputación analítica de la cuenta: "S" o "T" cuando lleva cuentas secundarias.
        /// </summary>
        public string _Secundaria
        {
            get { return Convert.ToString(_Campo("SECUNDARIA")); }
            set { _Campo("SECUNDARIA", value); }
        }

        public string _Direccion
        {
            get { return Convert.ToString(_Campo("DIRECCION")); }
            set { _Campo("DIRECCION", value); }
        }

        public string _CodPost
        {
            get { return Convert.ToString(_Campo("CODPOST")); }
            set { _Campo("CODPOST", value); }
        }

        public string _Poblacion
        {
            get { return Convert.ToString(_Campo("POBLACION")); }
            set { _Campo("POBLACION", value); }
        }

        public string _Provincia
        {
            get { return Convert.ToString(_Campo("PROVINCIA")); }
            set { _Campo("PROVINCIA", value); }
        }

        public string _Telefono
        {
            get { return Convert.ToString(_Campo("TELEFONO")); }
            set { _Campo("TELEFONO", value); }
        }

        public string _Email
        {
            get { return Convert.ToString(_Campo("EMAIL")); }
            set { _Campo("EMAIL", value); }
        }

        public string _Observacio
        {
            get { return Convert.ToString(_Campo("OBSERVACIO")); }
            set { _Campo("OBSERVACIO", value); }
        }

        // Written from their callers in 074 (the import add-on's account tab imexasiCUENTAS and its
        // account import): the VAT type, surcharge and IRPF key of a VAT or withholding account.
        public string _TipoIVA
        {
            get { return Convert.ToString(_Campo("TIPOIVA")); }
            set { _Campo("TIPOIVA", value); }
        }

        public bool _Recargo
        {
            get { return Convert.ToBoolean(_Campo("RECARGO")); }
            set { _Campo("RECARGO", value); }
        }

        public int _ClaveIRPF
        {
            get { return Convert.ToInt32(_Campo("CLAVEIRPF")); }
            set { _Campo("CLAVEIRPF", value); }
        }

        /// <summary>
        /// Written from its caller in 074 (new VAT and withholding accounts): the highest numeric
        /// account code under the prefix, as Cliente._MaxCodigo gives it for customers; empty when
        /// there is none.
        /// </summary>
        public string _MaxCodigo(string tcPrefijo)
        {
            DataTable ldtCuentas = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@prefijo", (tcPrefijo ?? string.Empty).Trim() + "%", SqlDbType.VarChar)
            };
            DB.SQLExecParams("SELECT MAX(codigo) AS maximo FROM " + DB.SQLDatabase("GESTION", "CUENTAS") +
                             " WHERE codigo NOT LIKE '%[^0-9]%' AND codigo LIKE @prefijo", ref ldtCuentas, llParametros);
            string lcReturn = ldtCuentas != null && ldtCuentas.Rows.Count > 0 ? Convert.ToString(ldtCuentas.Rows[0]["maximo"]) : "";
            return lcReturn;
        }
        #endregion

        /// <summary>
        /// La cuenta se crea o se modifica desde la ficha de su cliente, proveedor o banco.
        /// </summary>
        public bool _VeDeClientProveidor { get; set; }

        /// <summary>
        /// Saldo (debe menos haber) de la cuenta en los asientos de la empresa activa.
        /// </summary>
        public decimal _Saldo()
        {
            DataTable ldtSaldo = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar),
                new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar)
            };
            DB.SQLExecParams("SELECT SUM(debe - haber) AS saldo FROM " + DB.SQLDatabase("GESTION", "ASIENTOS") +
                             " WHERE empresa = @empresa AND cuenta = @cuenta", ref ldtSaldo, llParametros);
            if (ldtSaldo == null || ldtSaldo.Rows.Count == 0 || ldtSaldo.Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToDecimal(ldtSaldo.Rows[0][0]);
        }

        /// <summary>
        /// Saldo (debe menos haber) de la cuenta en los asientos de la empresa activa de la base de
        /// datos tcDatabase (vacía: la del ejercicio activo), con la condición tcWhere, que empieza
        /// por " and ", añadida tal cual. Written from its caller, the VAT settlement.
        /// </summary>
        public decimal _Saldo(string tcDatabase, string tcWhere)
        {
            DataTable ldtSaldo = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar),
                new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar)
            };
            DB.SQLExecParams("SELECT SUM(debe - haber) AS saldo FROM " + DB.SQLDatabase(string.IsNullOrWhiteSpace(tcDatabase) ? "GESTION" : tcDatabase, "ASIENTOS") +
                             " WHERE empresa = @empresa AND cuenta = @cuenta" + tcWhere, ref ldtSaldo, llParametros);
            if (ldtSaldo == null || ldtSaldo.Rows.Count == 0 || ldtSaldo.Rows[0][0] == DBNull.Value)
                return 0;
            return Convert.ToDecimal(ldtSaldo.Rows[0][0]);
        }

        /// <summary>
        /// Written from its caller, the bank account deletion: true when no entry (ASIENTOS) nor
        /// VAT book record (IVAREPER, IVASOPOR) of the active company uses the account; otherwise
        /// false, and tcComentarios gets one line per table that does.
        /// </summary>
        public bool _ValidateDelete(ref string tcComentarios)
        {
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>
            {
                new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar),
                new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar)
            };
            bool llSinMovimientos = true;
            foreach (string lcTabla in new[] { "ASIENTOS", "IVAREPER", "IVASOPOR" })
            {
                DataTable ldtMovimientos = new DataTable();
                DB.SQLExecParams("SELECT TOP 1 cuenta FROM " + DB.SQLDatabase("GESTION", lcTabla) +
                                 " WHERE empresa = @empresa AND cuenta = @cuenta", ref ldtMovimientos, llParametros);
                if (ldtMovimientos != null && ldtMovimientos.Rows.Count > 0)
                {
                    llSinMovimientos = false;
                    tcComentarios += lcTabla + Environment.NewLine;
                }
            }
            return llSinMovimientos;
        }

        /// <summary>Saldo de una cuenta dada por su código.</summary>
        public static decimal GetSaldoCuenta(string tcCuenta)
        {
            return new Cuenta(tcCuenta)._Saldo();
        }

        /// <summary>
        /// NIF de la cuenta: el de su cliente o proveedor cuando lo es, si no el de la propia cuenta.
        /// </summary>
        public string _GetCif()
        {
            TipoDatosRelacionadosCuenta leTipo = _DatosRelacionados._TipoDatosRelacionadosCuenta;
            if ((leTipo == TipoDatosRelacionadosCuenta.Cliente || leTipo == TipoDatosRelacionadosCuenta.Proveedor) && _DatosRelacionados._Entidad != null)
                return Convert.ToString(_DatosRelacionados._Entidad._NIF);
            return _CIF;
        }

        /// <summary>
        /// Planes analíticos (codigo, nombre) asignados a la cuenta en OTRAS; con un plan dado,
        /// sólo ese plan.
        /// </summary>
        public DataTable _DtPlanes(string tcPlan = "")
        {
            DataTable ldtPlanes = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams>();
            string lcSql;
            if (string.IsNullOrWhiteSpace(tcPlan))
            {
                lcSql = "SELECT DISTINCT p.codigo, p.nombre FROM " + DB.SQLDatabase("GESTION", "PLANS") + " p " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "OTRAS") + " o ON o.plancont = p.codigo " +
                        " WHERE o.codigo = @cuenta ORDER BY p.codigo";
                llParametros.Add(new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar));
            }
            else
            {
                lcSql = "SELECT codigo, nombre FROM " + DB.SQLDatabase("GESTION", "PLANS") + " WHERE codigo = @plan";
                llParametros.Add(new DB.QueryParams("@plan", tcPlan, SqlDbType.VarChar));
            }
            DB.SQLExecParams(lcSql, ref ldtPlanes, llParametros);
            return ldtPlanes ?? new DataTable();
        }

        private Secundarias _oSecundarias;

        /// <summary>
        /// Written from its caller, the budget import: the analytic distribution of the account
        /// (OTRAS), read on first use.
        /// </summary>
        public Secundarias _Secundarias
        {
            get
            {
                if (_oSecundarias == null)
                    _oSecundarias = new Secundarias(_Codigo);
                return _oSecundarias;
            }
        }

        /// <summary>
        /// Reparto analítico de una cuenta: sus líneas de OTRAS (plan, nivel 1, nivel 2 y
        /// porcentaje). Written from its caller, the budget import.
        /// </summary>
        public class Secundarias
        {
            public List<Secundaria> _Items { get; } = new List<Secundaria>();

            public Secundarias(string tcCuenta)
            {
                DataTable ldtOtras = new DataTable();
                List<DB.QueryParams> llParametros = new List<DB.QueryParams>
                {
                    new DB.QueryParams("@cuenta", tcCuenta ?? string.Empty, SqlDbType.VarChar)
                };
                DB.SQLExecParams("SELECT plancont, secundaria, secnivel2, porcentaje FROM " + DB.SQLDatabase("GESTION", "OTRAS") +
                                 " WHERE codigo = @cuenta ORDER BY plancont, secundaria, secnivel2", ref ldtOtras, llParametros);
                if (ldtOtras == null)
                    return;
                foreach (DataRow ldrOtra in ldtOtras.Rows)
                {
                    _Items.Add(new Secundaria
                    {
                        _Plancont = Convert.ToString(ldrOtra["plancont"]),
                        _Secundaria = Convert.ToString(ldrOtra["secundaria"]),
                        _Secnivel2 = Convert.ToString(ldrOtra["secnivel2"]),
                        _Porcentaje = ldrOtra["porcentaje"] == DBNull.Value ? 0 : Convert.ToDecimal(ldrOtra["porcentaje"])
                    });
                }
            }

            /// <summary>Una línea del reparto analítico de la cuenta.</summary>
            public class Secundaria
            {
                public string _Plancont { get; set; }
                public string _Secundaria { get; set; }
                public string _Secnivel2 { get; set; }
                public decimal _Porcentaje { get; set; }
            }
        }

        #region Niveles
        private string _Prefijo(int tnDigitos)
        {
            string lcCodigo = (_Codigo ?? string.Empty).Trim();
            return lcCodigo.Length >= tnDigitos ? lcCodigo.Substring(0, tnDigitos) : lcCodigo;
        }

        /// <summary>Nivel 1 de la cuenta: su primer dígito.</summary>
        public Nivel1 _Nivel1
        {
            get { Nivel1 loNivel = new Nivel1(_Prefijo(1)); loNivel._Load(); return loNivel; }
        }

        /// <summary>Nivel 2 de la cuenta: sus dos primeros dígitos.</summary>
        public Nivel2 _Nivel2
        {
            get { Nivel2 loNivel = new Nivel2(_Prefijo(2)); loNivel._Load(); return loNivel; }
        }

        /// <summary>Nivel 3 de la cuenta: sus tres primeros dígitos, que dicen si es de cliente o de proveedor.</summary>
        public Nivel3 _Nivel3
        {
            get { Nivel3 loNivel = new Nivel3(_Prefijo(3)); loNivel._Load(); return loNivel; }
        }

        /// <summary>Nivel 4 de la cuenta: sus cuatro primeros dígitos.</summary>
        public Nivel4 _Nivel4
        {
            get { Nivel4 loNivel = new Nivel4(_Prefijo(4)); loNivel._Load(); return loNivel; }
        }

        /// <summary>La cuenta es de un cliente o de un proveedor.</summary>
        public bool _EsClienteProveedor
        {
            get { return CONTABILIDAD._EsCliente(_Codigo) || CONTABILIDAD._EsProveedor(_Codigo); }
        }

        /// <summary>La cuenta es de un banco.</summary>
        public bool _EsBanco
        {
            get { return CONTABILIDAD._EsBanco(_Codigo); }
        }
        #endregion

        #region Tipo de cuenta
        /// <summary>La cuenta es de IVA repercutido.</summary>
        public bool _EsIvaRepercutido()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.IVARepercutido;
        }

        /// <summary>La cuenta es de IVA soportado.</summary>
        public bool _EsIvaSoportado()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.IVASoportado;
        }

        /// <summary>La cuenta es de recargo de equivalencia repercutido.</summary>
        public bool _EsRecargoRepercutido()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.RecargoRepercutido;
        }

        /// <summary>La cuenta es de recargo de equivalencia soportado.</summary>
        public bool _EsRecargoSoportada()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.RecargoSoportado;
        }

        /// <summary>La cuenta es de retenciones repercutidas.</summary>
        public bool _EsRetencionRepercutida()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.RetencionRepercutida;
        }

        /// <summary>La cuenta es de retenciones soportadas.</summary>
        public bool _EsRetencionSoportada()
        {
            return CONTABILIDAD._Tipo_Cuenta(_Codigo) == eTipoCuenta.RetencionSoportada;
        }
        #endregion

        /// <summary>
        /// Datos del cliente, proveedor o banco que comparte el código de la cuenta. Se crean al
        /// leerlos por primera vez y se vuelven a crear cuando cambia el código.
        /// </summary>
        public DatosRelacionadosCuenta _DatosRelacionados
        {
            get
            {
                if (_oDatosRelacionados == null || _oDatosRelacionados._Codigo != _Codigo)
                    _oDatosRelacionados = new DatosRelacionadosCuenta(this);
                return _oDatosRelacionados;
            }
        }

        /// <summary>
        /// Registro relacionado con una cuenta: su tipo y la entidad (Cliente, Proveedor,
        /// CuentaBancaria, o la propia cuenta para las de remuneraciones y deudas) cuyos datos de
        /// domicilio, facturación y banco muestra el mantenimiento de cuentas.
        /// </summary>
        public partial class DatosRelacionadosCuenta
        {
            internal readonly string _Codigo;
            private readonly Cuenta _oCuenta;
            private object _oEntidad;
            private DomicilioCuenta _oDomicilio;

            public DatosRelacionadosCuenta(Cuenta toCuenta)
            {
                _oCuenta = toCuenta;
                _Codigo = toCuenta._Codigo;
                if (string.IsNullOrWhiteSpace(_Codigo))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.SinDefinir;
                else if (CONTABILIDAD._EsCliente(_Codigo))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.Cliente;
                else if (CONTABILIDAD._EsProveedor(_Codigo))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.Proveedor;
                else if (CONTABILIDAD._EsBanco(_Codigo))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.Banco;
                else if (CONTABILIDAD._EsTrabajador(_Codigo, 3))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.Cuenta465;
                else if (CONTABILIDAD._EsDeudaCortoLargoPlazo(_Codigo))
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo;
                else
                    _TipoDatosRelacionadosCuenta = TipoDatosRelacionadosCuenta.SinDefinir;
            }

            public TipoDatosRelacionadosCuenta _TipoDatosRelacionadosCuenta { get; private set; }

            /// <summary>
            /// Cliente, Proveedor o CuentaBancaria con el código de la cuenta; la propia cuenta en
            /// las de remuneraciones y deudas; null cuando no tiene datos relacionados.
            /// </summary>
            public dynamic _Entidad
            {
                get
                {
                    if (_oEntidad == null)
                    {
                        switch (_TipoDatosRelacionadosCuenta)
                        {
                            case TipoDatosRelacionadosCuenta.Cliente:
                                Cliente loCliente = new Cliente();
                                loCliente._Codigo = _Codigo;
                                loCliente._Load();
                                _oEntidad = loCliente;
                                break;
                            case TipoDatosRelacionadosCuenta.Proveedor:
                                _oEntidad = new Proveedor(_Codigo);
                                break;
                            case TipoDatosRelacionadosCuenta.Banco:
                                _oEntidad = new CuentaBancaria(_Codigo);
                                break;
                            case TipoDatosRelacionadosCuenta.Cuenta465:
                            case TipoDatosRelacionadosCuenta.DeudaCortoLargoPlazo:
                                _oEntidad = _oCuenta;
                                break;
                        }
                    }
                    return _oEntidad;
                }
            }

            /// <summary>Cuenta de las de remuneraciones y deudas (la propia cuenta).</summary>
            public Cuenta _Cuenta
            {
                get { return _oCuenta; }
            }

            /// <summary>Domicilio de la entidad relacionada.</summary>
            public DomicilioCuenta _Domicilio
            {
                get
                {
                    if (_oDomicilio == null)
                        _oDomicilio = new DomicilioCuenta(this);
                    return _oDomicilio;
                }
            }

            /// <summary>Datos de facturación (forma de pago, moneda, banco...) de la entidad relacionada.</summary>
            public dynamic _DatosFacturacion
            {
                get { return _Entidad; }
            }

            /// <summary>Datos bancarios de la entidad relacionada.</summary>
            public dynamic _DatosBancarios
            {
                get { return _Entidad; }
            }

            /// <summary>Datos de giros de la entidad relacionada.</summary>
            public dynamic _Giros
            {
                get { return _Entidad; }
            }

            /// <summary>Datos del ordenante (la entidad relacionada).</summary>
            public dynamic _DatosOrdenante
            {
                get { return _Entidad; }
            }

            /// <summary>
            /// Cuentas bancarias (BANCOS) de la empresa activa que llevan esta cuenta contable.
            /// Written from its caller, the bank account deletion.
            /// </summary>
            public DataTable _Bancos
            {
                get
                {
                    DataTable ldtBancos = new DataTable();
                    List<DB.QueryParams> llParametros = new List<DB.QueryParams>
                    {
                        new DB.QueryParams("@empresa", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), SqlDbType.VarChar),
                        new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar)
                    };
                    DB.SQLExecParams("SELECT * FROM " + DB.SQLDatabase("GESTION", "BANCOS") +
                                     " WHERE empresa = @empresa AND cuenta = @cuenta", ref ldtBancos, llParametros);
                    return ldtBancos;
                }
            }
        }

        /// <summary>
        /// Domicilio de la entidad relacionada con una cuenta; lee y escribe los campos de la entidad.
        /// </summary>
        public class DomicilioCuenta
        {
            private readonly DatosRelacionadosCuenta _oDatos;

            public DomicilioCuenta(DatosRelacionadosCuenta toDatos)
            {
                _oDatos = toDatos;
            }

            public dynamic _Entidad
            {
                get { return _oDatos._Entidad; }
            }

            public string _Direccion
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Direccion; }
                set { if (_Entidad != null) _Entidad._Direccion = value; }
            }

            public string _CodigoPostal
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._CodPost; }
                set { if (_Entidad != null) _Entidad._CodPost = value; }
            }

            public string _Poblacion
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Poblacion; }
                set { if (_Entidad != null) _Entidad._Poblacion = value; }
            }

            public string _Provincia
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Provincia; }
                set { if (_Entidad != null) _Entidad._Provincia = value; }
            }

            public string _Pais
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Pais; }
                set { if (_Entidad != null) _Entidad._Pais = value; }
            }
        }
    }
}
