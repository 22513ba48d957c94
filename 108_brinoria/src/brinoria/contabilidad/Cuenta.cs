// Written from its callers: the account maintenance frmCuentasContables and every file that loads
// an account of the chart (CUENTAS, keyed by CODIGO) by its code. Its levels are the NIVEL1 to
// NIVEL4 records named by the first one to four digits of the code; its related data is the
// customer or supplier record that shares its code, or the bank account (BANCOS) that carries it
// (CONTABILIDAD's _EsCliente, _EsProveedor and _EsBanco tell which), whose address, billing and bank data the account screens edit.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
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

        public string _Fax
        {
            get { return Convert.ToString(_Campo("FAX")); }
            set { _Campo("FAX", value); }
        }

        /// <summary>Cuenta de variación de existencias de la cuenta.</summary>
        public string _Varia
        {
            get { return Convert.ToString(_Campo("VARIA")); }
            set { _Campo("VARIA", value); }
        }

        /// <summary>Cuenta de anticipos de remuneraciones del trabajador.</summary>
        public string _AnticipRem
        {
            get { return Convert.ToString(_Campo("ANTICIPREM")); }
            set { _Campo("ANTICIPREM", value); }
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

        /// <summary>
        /// Banco tcCodigo de la cuenta (BANC_CUE), como el proveedor lee los suyos; vacío sin código.
        /// </summary>
        public Dictionary<string, object> _Banco(string tcCodigo)
        {
            if (string.IsNullOrEmpty(tcCodigo)) { return new Dictionary<string, object>(); }
            return DB.SQLREGValor("banc_cue", new string[] { "cuenta", "codigo" }, new object[] { _Codigo, tcCodigo });
        }

        /// <summary>Banco predeterminado (ORDEN) de la cuenta en BANC_CUE; null sin código de cuenta.</summary>
        public Dictionary<string, object> _Banco_Predeterminado()
        {
            if (string.IsNullOrWhiteSpace(_Codigo)) { return null; }
            return DB.SQLREGValor("banc_cue", new string[] { "cuenta", "orden" }, new object[] { _Codigo, DB.SQLString(true) });
        }

        /// <summary>Bancos de la cuenta (BANC_CUE), como el proveedor lee los suyos en BANC_PRO.</summary>
        public DataTable _Bancos()
        {
            DataTable ldtBancos = new DataTable();
            List<DB.QueryParams> llParametros = new List<DB.QueryParams> { new DB.QueryParams("@cuenta", _Codigo, SqlDbType.VarChar) };
            DB.SQLExecParams("SELECT CODIGO, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, CTABANCO, CTASUCUR, DIGCON, CTACUENTA FROM " + DB.SQLDatabase("GESTION", "BANC_CUE") +
                             " WHERE CUENTA = @cuenta ORDER BY ORDEN ASC", ref ldtBancos, llParametros);
            return ldtBancos;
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
        /// Written from its callers, the budget import and 038's account extension (which compares
        /// it at load and at save): the analytic distribution of the account, the lines of
        /// _CuentaPlanes once the account edits them, otherwise read from OTRAS for the account's
        /// code.
        /// </summary>
        public Secundarias _Secundarias
        {
            get
            {
                if (_oCuentaPlanes != null)
                    return new Secundarias(_CuentaPlanes._Items);
                if (_oSecundarias == null || _oSecundarias._Cuenta != _Codigo)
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

            internal string _Cuenta { get; }

            /// <summary>Las líneas llenas del reparto analítico que edita la cuenta (_CuentaPlanes).</summary>
            internal Secundarias(IEnumerable<CuentaPlanes.CuentaPlan> toLineas)
            {
                _Items.AddRange(toLineas.Where(l => l.Fila_Plena()).Select(l => new Secundaria { _Plancont = l._Plancont, _Secundaria = l._Secundaria, _Secnivel2 = l._Secnivel2, _Porcentaje = l._Porcentaje }));
            }

            public Secundarias(string tcCuenta)
            {
                _Cuenta = tcCuenta;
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

        private readonly ewMante[] _aNiveles = new ewMante[5];
        private readonly string[] _aPrefijosNiveles = new string[5];

        /// <summary>
        /// Un único objeto por nivel, que se vuelve a leer cuando cambia el prefijo del código de
        /// la cuenta: la pantalla lo liga una vez y crea en él el nivel que falta.
        /// </summary>
        private T _Nivel<T>(int tnDigitos) where T : ewMante, new()
        {
            string lcPrefijo = _Prefijo(tnDigitos);
            if (_aNiveles[tnDigitos] == null)
                _aNiveles[tnDigitos] = new T();
            if (_aPrefijosNiveles[tnDigitos] != lcPrefijo)
            {
                _aPrefijosNiveles[tnDigitos] = lcPrefijo;
                _aNiveles[tnDigitos]._Codigo = lcPrefijo;
                _aNiveles[tnDigitos]._Load();
            }
            return (T)_aNiveles[tnDigitos];
        }

        /// <summary>Nivel 1 de la cuenta: su primer dígito.</summary>
        public Nivel1 _Nivel1
        {
            get { return _Nivel<Nivel1>(1); }
        }

        /// <summary>Nivel 2 de la cuenta: sus dos primeros dígitos.</summary>
        public Nivel2 _Nivel2
        {
            get { return _Nivel<Nivel2>(2); }
        }

        /// <summary>Nivel 3 de la cuenta: sus tres primeros dígitos, que dicen si es de cliente o de proveedor.</summary>
        public Nivel3 _Nivel3
        {
            get { return _Nivel<Nivel3>(3); }
        }

        /// <summary>Nivel 4 de la cuenta: sus cuatro primeros dígitos.</summary>
        public Nivel4 _Nivel4
        {
            get { return _Nivel<Nivel4>(4); }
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
            /// Cliente o Proveedor con el código de la cuenta, o la primera CuentaBancaria que la lleva; la propia cuenta en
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
                                DataTable ldtBancos = _Bancos;
                                _oEntidad = new CuentaBancaria(ldtBancos.Rows.Count > 0 ? Convert.ToString(ldtBancos.Rows[0]["CODIGO"]) : _Codigo);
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

            /// <summary>
            /// Saves the related record that the accounts screen edits (customer, supplier or bank)
            /// when it was read and is not the account itself, which saves with the account; marked
            /// as saved from its account (_VeDeCuentas), so it does not save the account back.
            /// </summary>
            internal void _Save()
            {
                if (_oEntidad == null || _oEntidad == _oCuenta)
                    return;
                ((dynamic)_oEntidad)._VeDeCuentas = true;
                ((dynamic)_oEntidad)._Save();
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

            private DatosFacturacionCuenta _oDatosFacturacion;
            private DatosBancariosCuenta _oDatosBancarios;
            private GirosCuenta _oGiros;
            private DatosOrdenanteCuenta _oDatosOrdenante;

            /// <summary>Datos de facturación (forma de pago, moneda, banco...) de la entidad relacionada.</summary>
            public DatosFacturacionCuenta _DatosFacturacion
            {
                get { return _oDatosFacturacion ?? (_oDatosFacturacion = new DatosFacturacionCuenta(this)); }
            }

            /// <summary>Datos bancarios de la entidad relacionada.</summary>
            public DatosBancariosCuenta _DatosBancarios
            {
                get { return _oDatosBancarios ?? (_oDatosBancarios = new DatosBancariosCuenta(this)); }
            }

            /// <summary>Datos de giros de la entidad relacionada.</summary>
            public GirosCuenta _Giros
            {
                get { return _oGiros ?? (_oGiros = new GirosCuenta(this)); }
            }

            /// <summary>Datos del ordenante (la entidad relacionada).</summary>
            public DatosOrdenanteCuenta _DatosOrdenante
            {
                get { return _oDatosOrdenante ?? (_oDatosOrdenante = new DatosOrdenanteCuenta(this)); }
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

            public string _Telefono
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Telefono; }
                set { if (_Entidad != null) _Entidad._Telefono = value; }
            }

            public string _Fax
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Fax; }
                set { if (_Entidad != null) _Entidad._Fax = value; }
            }

            public string _EMail
            {
                get { return _Entidad == null ? string.Empty : (string)_Entidad._Email; }
                set { if (_Entidad != null) _Entidad._Email = value; }
            }
        }

        /// <summary>
        /// Datos de la entidad relacionada con una cuenta que leen el mantenimiento de cuentas y las
        /// previsiones: cada miembro es el de la entidad (con su nombre o con el que ésta le da)
        /// cuando la entidad lo tiene; si no (cuentas sin datos relacionados, entidades sin ese
        /// dato), su valor se guarda aquí, vacío al empezar.
        /// </summary>
        public class DatosEntidadCuenta
        {
            private readonly Dictionary<string, object> _dicValores = new Dictionary<string, object>();

            public DatosEntidadCuenta(DatosRelacionadosCuenta toDatos)
            {
                _DatosRelacionados = toDatos;
            }

            public DatosRelacionadosCuenta _DatosRelacionados { get; }

            public dynamic _Entidad
            {
                get { return _DatosRelacionados._Entidad; }
            }

            protected PropertyInfo _Propiedad(string tcNombre, string[] taNombresEntidad)
            {
                object loEntidad = _Entidad;
                return loEntidad == null ? null : (taNombresEntidad.Length > 0 ? taNombresEntidad : new[] { tcNombre })
                    .Select(n => loEntidad.GetType().GetProperty(n)).FirstOrDefault(p => p != null);
            }

            protected T _Leer<T>(string tcNombre, params string[] taNombresEntidad)
            {
                PropertyInfo loPropiedad = _Propiedad(tcNombre, taNombresEntidad);
                object loValor;
                if (loPropiedad != null)
                    loValor = loPropiedad.GetValue((object)_Entidad);
                else if (!_dicValores.TryGetValue(tcNombre, out loValor))
                    loValor = typeof(T) == typeof(string) ? string.Empty : default(T);
                return (T)loValor;
            }

            protected void _Escribir(string tcNombre, object toValor, params string[] taNombresEntidad)
            {
                PropertyInfo loPropiedad = _Propiedad(tcNombre, taNombresEntidad);
                if (loPropiedad != null)
                    loPropiedad.SetValue((object)_Entidad, toValor);
                else
                    _dicValores[tcNombre] = toValor;
            }

            /// <summary>El método de la entidad con esos argumentos; null cuando la entidad no lo tiene.</summary>
            protected object _Llamar(string tcMetodo, params object[] taArgumentos)
            {
                object loEntidad = _Entidad;
                MethodInfo loMetodo = loEntidad?.GetType().GetMethod(tcMetodo, taArgumentos.Select(a => a.GetType()).ToArray());
                return loMetodo?.Invoke(loEntidad, taArgumentos);
            }
        }

        /// <summary>
        /// Condiciones de facturación de la entidad relacionada; el banco previsto es el _BancoPrevisto
        /// del cliente y de la cuenta y el _FactBanco del proveedor.
        /// </summary>
        public class DatosFacturacionCuenta : DatosEntidadCuenta
        {
            public DatosFacturacionCuenta(DatosRelacionadosCuenta toDatos) : base(toDatos) { }

            public string _FormaPago { get { return _Leer<string>("_FormaPago"); } set { _Escribir("_FormaPago", value); } }
            public string _Contrapartida { get { return _Leer<string>("_Contrapartida"); } set { _Escribir("_Contrapartida", value); } }
            public string _EmailFacturacion { get { return _Leer<string>("_EmailFacturacion"); } set { _Escribir("_EmailFacturacion", value); } }
            public int _DiaPago1 { get { return _Leer<int>("_DiaPago1"); } set { _Escribir("_DiaPago1", value); } }
            public int _DiaPago2 { get { return _Leer<int>("_DiaPago2"); } set { _Escribir("_DiaPago2", value); } }
            public string _Banco { get { return _Leer<string>("_Banco", "_BancoPrevisto", "_FactBanco"); } set { _Escribir("_Banco", value, "_BancoPrevisto", "_FactBanco"); } }
            public decimal _Cambio { get { return _Leer<decimal>("_Cambio"); } set { _Escribir("_Cambio", value); } }
            public DateTime? _FechaLimiteCambio { get { return _Leer<DateTime?>("_FechaLimiteCambio"); } set { _Escribir("_FechaLimiteCambio", value); } }
            public string _Moneda { get { return _Leer<string>("_Moneda"); } set { _Escribir("_Moneda", value); } }
            public string _LimiteCreditoMoneda { get { return _Leer<string>("_LimiteCreditoMoneda"); } set { _Escribir("_LimiteCreditoMoneda", value); } }
            public bool _Excluir349 { get { return _Leer<bool>("_Excluir349"); } set { _Escribir("_Excluir349", value); } }
            public string _TipoIVA { get { return _Leer<string>("_TipoIVA"); } set { _Escribir("_TipoIVA", value); } }
            public bool _Recargo { get { return _Leer<bool>("_Recargo"); } set { _Escribir("_Recargo", value); } }
            public bool _RECC { get { return _Leer<bool>("_RECC"); } set { _Escribir("_RECC", value); } }
            public decimal _RecargoFinanciero { get { return _Leer<decimal>("_RecargoFinanciero"); } set { _Escribir("_RecargoFinanciero", value); } }
            public string _ReferCatastral { get { return _Leer<string>("_ReferCatastral"); } set { _Escribir("_ReferCatastral", value); } }
            public bool _RetencionFiscal { get { return _Leer<bool>("_RetencionFiscal"); } set { _Escribir("_RetencionFiscal", value); } }
            public string _RetencionTipo { get { return _Leer<string>("_RetencionTipo"); } set { _Escribir("_RetencionTipo", value); } }
            /// <summary>Cliente.TipoRetencion o Proveedor.TipoRetencion, según la entidad.</summary>
            public object _RetencionBaseFactura { get { return _Leer<object>("_RetencionBaseFactura"); } set { _Escribir("_RetencionBaseFactura", value); } }
            public object _RetencionNoFiscalBaseFactura { get { return _Leer<object>("_RetencionNoFiscalBaseFactura"); } set { _Escribir("_RetencionNoFiscalBaseFactura", value); } }
            public bool _RetencionNoFiscal { get { return _Leer<bool>("_RetencionNoFiscal"); } set { _Escribir("_RetencionNoFiscal", value); } }
            public decimal _RetencionNoFiscalTPC { get { return _Leer<decimal>("_RetencionNoFiscalTPC"); } set { _Escribir("_RetencionNoFiscalTPC", value); } }
            public bool _CSB_Sepa { get { return _Leer<bool>("_CSB_Sepa"); } set { _Escribir("_CSB_Sepa", value); } }
            public bool _Refundir { get { return _Leer<bool>("_Refundir"); } set { _Escribir("_Refundir", value); } }
        }

        /// <summary>
        /// Cuentas bancarias de la entidad relacionada (la cuenta 465 o de deudas lee BANC_CUE). Los
        /// datos que la entidad no tiene con su nombre (el cliente, el proveedor y la cuenta) son
        /// los de su banco predeterminado: la fila con _Orden de sus _TRelDatosBancarios, que se
        /// guarda con ella y se crea al escribirlos si no la hay; sin ella, los de
        /// _Banco_Predeterminado().
        /// </summary>
        public class DatosBancariosCuenta : DatosEntidadCuenta
        {
            public DatosBancariosCuenta(DatosRelacionadosCuenta toDatos) : base(toDatos) { }

            public Dictionary<string, object> _Banco(string tcCodigo) { return (Dictionary<string, object>)_Llamar("_Banco", tcCodigo); }
            public Dictionary<string, object> _Banco_Predeterminado() { return (Dictionary<string, object>)_Llamar("_Banco_Predeterminado"); }
            public DataTable _Bancos() { return (DataTable)_Llamar("_Bancos"); }

            public string _TipoCta { get { return _LeerBanco("_TipoCta", "_TipoCta", "tipocta"); } set { _EscribirBanco("_TipoCta", "_TipoCta", value); } }
            public string _Iban { get { return _LeerBanco("_Iban", "_Iban", "iban"); } set { _EscribirBanco("_Iban", "_Iban", value); } }
            public string _CodBan { get { return _LeerBanco("_CodBan", "_CtaBanco", "ctabanco"); } set { _EscribirBanco("_CodBan", "_CtaBanco", value); } }
            public string _Succur { get { return _LeerBanco("_Succur", "_CtaSucur", "ctasucur"); } set { _EscribirBanco("_Succur", "_CtaSucur", value); } }
            public string _Digcon { get { return _LeerBanco("_Digcon", "_DigCon", "digcon"); } set { _EscribirBanco("_Digcon", "_DigCon", value); } }
            public string CtaCuenta { get { return _LeerBanco("CtaCuenta", "_CtaCuenta", "ctacuenta"); } set { _EscribirBanco("CtaCuenta", "_CtaCuenta", value); } }
            public string _CuentaIban { get { return _LeerBanco("_CuentaIban", "_CuentaIban", "cuentaiban"); } set { _EscribirBanco("_CuentaIban", "_CuentaIban", value); } }
            public string _Swift { get { return _LeerBanco("_Swift", "_Swift", "swift"); } set { _EscribirBanco("_Swift", "_Swift", value); } }

            /// <summary>La fila del banco predeterminado de la entidad; null cuando no tiene bancos o, sin tlCrear, fila predeterminada.</summary>
            private object _FilaBancoPredeterminado(bool tlCrear)
            {
                object loEntidad = _Entidad;
                dynamic loBancos = loEntidad?.GetType().GetProperty("_TRelDatosBancarios")?.GetValue(loEntidad);
                if (loBancos == null)
                    return null;
                object loFila = ((System.Collections.IEnumerable)loBancos._Items).Cast<object>().FirstOrDefault(f => (bool)f.GetType().GetProperty("_Orden").GetValue(f));
                if (loFila == null && tlCrear)
                {
                    loFila = loBancos._NewItem();
                    loFila.GetType().GetProperty("_Orden").SetValue(loFila, true);
                }
                return loFila;
            }

            private string _LeerBanco(string tcNombre, string tcCampoFila, string tcColumna)
            {
                bool llDelBanco = _Propiedad(tcNombre, new string[0]) == null;
                object loFila = llDelBanco ? _FilaBancoPredeterminado(false) : null;
                if (loFila != null)
                    return Convert.ToString(loFila.GetType().GetProperty(tcCampoFila).GetValue(loFila));
                Dictionary<string, object> ldicBanco = llDelBanco ? _Banco_Predeterminado() : null;
                if (ldicBanco != null && ldicBanco.ContainsKey(tcColumna))
                    return Convert.ToString(ldicBanco[tcColumna]);
                return _Leer<string>(tcNombre);
            }

            private void _EscribirBanco(string tcNombre, string tcCampoFila, string tcValor)
            {
                object loFila = _Propiedad(tcNombre, new string[0]) == null ? _FilaBancoPredeterminado(true) : null;
                if (loFila != null)
                    loFila.GetType().GetProperty(tcCampoFila).SetValue(loFila, tcValor);
                else
                    _Escribir(tcNombre, tcValor);
            }
        }

        /// <summary>Vencimientos de la entidad relacionada; null cuando ésta no los tiene.</summary>
        public class GirosCuenta : DatosEntidadCuenta
        {
            public GirosCuenta(DatosRelacionadosCuenta toDatos) : base(toDatos) { }

            public bool _GirosMesesCompletos { get { return _Leer<bool>("_GirosMesesCompletos"); } set { _Escribir("_GirosMesesCompletos", value); } }
            public List<int> _Giros() { return (List<int>)_Llamar("_Giros"); }
            public List<ewbase.Clases.LineaGiro> _GirosPrc() { return (List<ewbase.Clases.LineaGiro>)_Llamar("_GirosPrc"); }
        }

        /// <summary>Ordenante de las remesas (el del banco).</summary>
        public class DatosOrdenanteCuenta : DatosEntidadCuenta
        {
            public DatosOrdenanteCuenta(DatosRelacionadosCuenta toDatos) : base(toDatos) { }

            public string _CifOrdenante { get { return _Leer<string>("_CifOrdenante"); } set { _Escribir("_CifOrdenante", value); } }
            public string _NombreOrdenante { get { return _Leer<string>("_NombreOrdenante"); } set { _Escribir("_NombreOrdenante", value); } }
        }
    }
}
