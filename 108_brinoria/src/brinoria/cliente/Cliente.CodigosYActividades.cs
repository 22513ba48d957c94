#pragma warning disable AVP9998
#pragma warning disable AVP9996
#pragma warning disable AVP9163
#pragma warning disable AVP9132
#pragma warning disable AVP9131
#pragma warning disable AVP9101
#pragma warning disable AVP9130
#pragma warning disable AVP9129
#pragma warning disable AVP9187
#pragma warning disable AVP9138
#pragma warning disable AVP9128
#pragma warning disable AVP9137
#pragma warning disable AVP9136
#pragma warning disable AVP9885
#pragma warning disable AVP10028
#pragma warning disable AVP9151
#pragma warning disable AVP9133
#pragma warning disable AVP10046
#pragma warning disable AVP9089
#pragma warning disable AVP9106
#pragma warning disable AVP9105
#pragma warning disable AVP10043
#pragma warning disable AVP10044
#pragma warning disable AVP10048
#pragma warning disable AVP9141
#pragma warning disable AVP9151, AVP9163, AVP9168
using brinoria.ewbase;
using brinoria.botones;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.cliente.Clases;
using brinoria.cliente.Forms;
using brinoria.@global;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.cliente
{
	///<summary>
    /// Maneja el comportamiento de Cliente
    ///</summary>
    public partial class Cliente : ewMante, IDirecciones, ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, IEntidadComunicado, ICliente, IMante, IGestionTipoIVA, IManteEntidadComunicados
    {
        #region FUNCTIONS

        /// <summary>
        /// Esta función obtiene el cambio fijo de la divisa pasada como parámetro para el 
        /// cliente que lo invoca a la fecha pasada como parámetro
        /// </summary>
        /// <para=stDivisa>Codigo de la divisa de la que queremos su cambio</para>
        /// <para=dtFecha>Fecha en la que queremos el cambio</para>
        /// <para=dtFechaCambio>Fecha a la que se ha encontrado el cambio</para>
        /// <para=stTipoCambio>Indica a qué momento se corresponde el tipo de cambio</para>
        public decimal _CambioFijoAFecha(string tcDivisa, DateTime tdtFechaSolicitud, out DateTime tdtFechaCambio, out eTipoCambio teTipoCambio, out string simboloDivisa)
        {
            // The company currency is loaded lazily into the global object the first time it is
            // needed, and is then reused by every later call.
            if (EW_GLOBAL._Moneda == null)
            {
                EW_GLOBAL._Moneda = new Divisa();
                EW_GLOBAL._Moneda._Codigo = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            }

            // The company currency always converts at 1 with today's date. The symbol is fixed to
            // the euro and is not read from the currency record.
            if (tcDivisa == EW_GLOBAL._Moneda._Codigo)
            {
                tdtFechaCambio = DateTime.Today;
                teTipoCambio = eTipoCambio.MonedaEmpresa;

                simboloDivisa = "€";
                return 1;
            }
            else
            {
                DateTime today = DateTime.Today;
                tdtFechaCambio = today;
                // tdtFechaCambio is passed by reference and starts as today; _Ultima_Cotizacion
                // may overwrite it with the date of the quote it finds.
                decimal ldCambio = Divisa._Ultima_Cotizacion(tcDivisa, tdtFechaSolicitud, ref tdtFechaCambio);


                // The rate type is marked exact only when the requested date is today, whatever
                // date the quote was actually found for.
                if (System.DateTime.Compare(tdtFechaSolicitud.Date, today.Date) == 0)
                {
                    teTipoCambio = eTipoCambio.FechaExacta;
                }
                else
                {
                    teTipoCambio = eTipoCambio.FechaAproximada;
                }

                // A rate of zero means no quote exists, and this overrides the exact/approximate
                // type set above. The zero is still returned to the caller.
                if (ldCambio == 0.0M)
                {
                    teTipoCambio = eTipoCambio.Inexistente;
                }

                simboloDivisa = Divisa._ObtenerSimboloDivisa(tcDivisa);

                return ldCambio;
            }
        }

        /// <summary>
        /// Obtiene el código del cliente basado en el tipo especificado y un código predeterminado.
        /// </summary>
        /// <param name="teTipoNew">El tipo de cliente nuevo.</param>
        /// <param name="tcCodigo">El código predeterminado del cliente.</param>
        /// <returns>El código del cliente.</returns>
        public string _Obtener_Codigo(_Tipo_Cliente_New teTipoNew, string tcCodigo, ref string tcCodigoERP)
        {
            // Always false here, so the last condition of the automatic-numbering test never
            // excludes anything.
            bool llIncronizaNumDoc = false;
            bool llAlta = false;
            int lnLenCampo_max = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            long lnI = 0;
            int lnGuionPos = 0;
            string lcMsgMal = "No se ha encontrado ningún código de cliente libre.";
            string tcCodigoAntiguo = tcCodigo.Trim();
            // Only the first three characters of the configured customer account are used as
            // prefix. Substring throws if the setting is shorter than three characters.
            string lcPrefijo = EW_GLOBAL._GetVariable("wc_cliente").ToString().Trim().Substring(0, 3);
            string lcCodigo = "";

            if (_Torbetro)
            {
                llAlta = obtenerSiguienteCodigo(ref lcCodigo, ref tcCodigoERP);
            }
            else if ((String.IsNullOrWhiteSpace(tcCodigoAntiguo)) ||
               (tcCodigoAntiguo.Length >= 3 && tcCodigoAntiguo.Length < lnLenCampo_max
                    && tcCodigoAntiguo.IndexOf('.') < 0 && tcCodigoAntiguo.Substring(0, 3) == lcPrefijo && !llIncronizaNumDoc)) //  Cuando pasamos 1 cliente a otro tipo el código debe de ser correcto con el tipo dest
            {
                // An empty code searches the whole prefix block.
                if (string.IsNullOrWhiteSpace(tcCodigoAntiguo)) { tcCodigoAntiguo = lcPrefijo; }

                // Only the Borrado type scans the table for the first gap; the other types take
                // the next code from obtenerSiguienteCodigo.
                if (teTipoNew == _Tipo_Cliente_New.Borrado)
                {
                    string lcSQLc = "SELECT codigo FROM " + DB.SQLDatabase("clientes") + " WHERE codigo LIKE " + DB.SQLString(tcCodigoAntiguo + "%") + " ORDER BY codigo";
                    System.Data.DataTable ltDatatable = new System.Data.DataTable();

                    // When the query fails, llAlta stays false and the "no free code" message is
                    // returned.
                    if (DB.SQLExec(lcSQLc, ref ltDatatable))
                    {
                        ltDatatable.PrimaryKey = new System.Data.DataColumn[] { ltDatatable.Columns["codigo"] };
                        // Bounds of the numeric block for the prefix: with a field length of 7 and
                        // prefix "430", the scan runs from 4300000 up to but not including
                        // 4309999. Convert.ToInt64 throws if the trimmed code holds anything but
                        // digits.
                        var lnIniCodigo = System.Convert.ToInt64(tcCodigoAntiguo.PadRight(lnLenCampo_max, '0'));
                        var lnFinCodigo = System.Convert.ToInt64(tcCodigoAntiguo.PadRight(lnLenCampo_max, '9'));

                        // The first number not present as a code in the table is taken. The upper
                        // bound itself is never tried, so the all-nines code is never handed out.
                        for (lnI = lnIniCodigo; lnI < lnFinCodigo; lnI++)
                        {
                            // ToString drops leading zeros, so the comparison relies on the prefix
                            // starting with a non-zero digit; otherwise the candidate would be
                            // shorter than the stored codes and would always look free.
                            lcCodigo = lnI.ToString().Trim();

                            if (!ltDatatable.Rows.Contains(lcCodigo)) { llAlta = true; break; }
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ltDatatable);
                    ltDatatable = null;
                }
                else
                {
                    llAlta = obtenerSiguienteCodigo(ref lcCodigo, ref tcCodigoERP);
                }
            }
            else
            {
                //Si solo escribes unos dígitos y no coinciden con los 3 del cliente pero si con el prefijo no se te aplicaba
                if (tcCodigoAntiguo.Length < 2 || (tcCodigoAntiguo.Substring(0, 2) != lcPrefijo.Substring(0, 2) && tcCodigoAntiguo.IndexOf('.') < 0 && tcCodigoAntiguo.Length < lnLenCampo_max))
                {
                    // Short entries or ones not starting with the first two prefix digits are
                    // treated as a number inside the customer account: "5" becomes "43.5" before
                    // the dot is expanded.
                    lcCodigo = lcPrefijo.Substring(0, 2) + "." + tcCodigoAntiguo;
                }
                else
                {
                    lcCodigo = tcCodigoAntiguo;
                }

                // Index of the last character, used as the count of characters that stay around
                // the dot when computing how many zeros it expands to.
                lnGuionPos = lcCodigo.Length - 1;
                // The dot is replaced with enough zeros to fill the code to the field length. With
                // length 7, "43.5" has the dot at index 2, giving lnGuionPos 3 and four zeros, so
                // the result is "4300005". This holds only when the dot is the second-to-last
                // character; with more digits after the dot the result is longer than the field.
                lcCodigo = lcCodigo.Replace(".", new string('0', lnLenCampo_max - lnGuionPos));

                // The code is free only when the lookup in CLIENTES returns an empty value; a
                // match makes llAlta false and sets the "already exists" message.
                llAlta = string.IsNullOrWhiteSpace(DB.SQLValor("CLIENTES", "CODIGO", lcCodigo, "CODIGO", "GESTION").ToString());

                lcMsgMal = "El código " + lcCodigo + " ya existe.";
            }

            if (!llAlta)
            {
                // An error already set by obtenerSiguienteCodigo is kept instead of being replaced
                // by the generic message.
                if (string.IsNullOrWhiteSpace(this._Error_Message)) { this._Error_Message = lcMsgMal; }
                return "";
            }

            // A free code is still rejected when it falls outside the customer ledger account; an
            // empty string signals failure and _Error_Message gives the reason.
            if (!FUNCTIONS._Es_Cliente(lcCodigo))
            {
                this._Error_Message = "El código " + lcCodigo + " no pertenece a la cuenta de clientes.";
                return "";
            }

            return lcCodigo;
        }
        /// <summary>
        /// Obtiene el prefijo del cliente Erp para el cliente.
        /// </summary>
        /// <returns>El prefijo del cliente Erp.</returns>
        public string _Obtener_PrefijoClienteErp()
        {
            string prefix = "";
            string cliente = "";

            bool ok = obtenerPrefijoClienteErp(ref cliente, ref prefix);

            // Only the customer value is returned; the prefix read alongside it is discarded. On
            // failure the result is empty.
            return !ok ? string.Empty : cliente;
        }


        /// <summary>
        /// Obtiene la cuenta contable asociada al cliente.
        /// </summary>
        /// <returns>La cuenta contable asociada al cliente.</returns>
        public string _ObtenerCuentaContableErp()
        {
            // Without _Torbetro or without an ERP customer code, the result is empty and no lookup is
            // made.
            return (!_Torbetro || String.IsNullOrEmpty(_ClienteERP) ? string.Empty : ObtenerCuentaContableErp());
        }

        /// <summary>
        /// Actualiza el estado de riesgo del cliente en la tabla de crédito de clientes en la base de datos.
        /// </summary>
        public void _ActualizarEstadoRiesgo()
        {
            // Risk states ranked by precedence: 4 for an end date, 3 when blocked as customer, 2
            // when sales are blocked, and 1 otherwise. Only the first condition that holds is
            // used.
            var loEstado = 0;

            if (_FechaBaja.HasValue)
                loEstado = 4;
            else if (_Bloq_Cli)
                loEstado = 3;
            else if (_Bloq_Ven)
                loEstado = 2;
            else
                loEstado = 1;

            using (var loClase = new Clases.clsLimiteCredito())
            {
                loClase._Cliente = this;
                loClase._Estado = loEstado;

                // The state is set before _Load, so the loaded record is expected to keep it for
                // _Save to write.
                loClase._Load();

                loClase._Save();
            }
        }
        #endregion

        /// <summary>
        /// Pone a NULL el campo Exportar de un cliente de manera
        /// estática
        /// </summary>
        /// <param name="tcCodigo">Código del cliente</param>
        public static void _ExportarNullStatic(string tcCodigo)
        {
            // A blank code does nothing, so a missing code never clears the mark on every row.
            if (!string.IsNullOrWhiteSpace(tcCodigo))
            {
                DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CLIENTES")
                    + " SET exportar = null "
                            + " WHERE codigo = " + DB.SQLString(tcCodigo));
            }
        }

        /// <summary>
        /// Recupera los clientes en un rango
        /// </summary>
        /// <param name="tcClienteIni">Cliente inicial del rango</param>
        /// <param name="tcClienteFin">Cliente final del rango</param>
        /// <returns>Datatable con los clientes</returns>
        public System.Data.DataTable _ObtenerRangoCodigosCliente(string tcClienteIni, string tcClienteFin)
        {
            System.Data.DataTable loTabla = new System.Data.DataTable();
            string lcFiltroClienteIni = string.Empty;
            string lcFiltroClienteFin = string.Empty;
            var loParams = new List<DB.QueryParams>();

            if (!string.IsNullOrWhiteSpace(tcClienteIni))
            {
                loParams.Add(new DB.QueryParams("@clienteini", tcClienteIni, SqlDbType.Char));
                lcFiltroClienteIni = "codigo >= @clienteini";
            }

            if (!string.IsNullOrWhiteSpace(tcClienteFin))
            {
                loParams.Add(new DB.QueryParams("@clientefin", tcClienteFin, SqlDbType.Char));
                lcFiltroClienteFin = "codigo <= @clientefin";
            }

            // Each bound is optional. With neither bound every customer is returned; with one
            // bound only that side is filtered. The result is always ordered by code.
            DB.SQLExecParams("select codigo from " + DB.SQLDatabase("gestion", "clientes") + " "
                + (!string.IsNullOrWhiteSpace(lcFiltroClienteIni) || !string.IsNullOrWhiteSpace(lcFiltroClienteFin) ? " where " : " ")
                + (lcFiltroClienteIni) + (!string.IsNullOrWhiteSpace(lcFiltroClienteIni) && !string.IsNullOrWhiteSpace(lcFiltroClienteFin) ? " and " : " ") + (lcFiltroClienteFin)
                + " order by codigo"
                , ref loTabla, loParams);

            return loTabla;
        }

        /// <summary>
        /// Verifica si un cliente específico tiene cuotas pendientes de pago en una divisa diferente a la proporcionada.
        /// </summary>
        /// <param name="toCliente">El cliente para verificar.</param>
        /// <param name="tcDivisaCandidata">La divisa candidata para comparar.</param>
        /// <returns>
        /// <c>true</c> si el cliente tiene cuotas pendientes en una divisa diferente a la proporcionada; de lo contrario, <c>false</c>.
        /// </returns>
        public static bool ExistenCuotasDistintaDivisa(Cliente toCliente, string tcDivisaCandidata)
        {
            // Compares against the currency stored on that customer.
            return toCliente.ExistenCuotasDistintaDivisa(tcDivisaCandidata, toCliente._Moneda);
        }

        /// <summary>
        /// Recupera el cambio pactado (si lo hay) de un cliente a la fecha indicada
        /// </summary>
        /// <param name="tcCliente">código del cliente</param>
        /// <param name="tcDivisa">Código de la divisa</param>
        /// <param name="tdtFecha">Fecha de consulta</param>
        /// <returns>El cambio pactado</returns>
        public static decimal _CambioPactado(string tcCliente, string tcDivisa, DateTime tdtFecha)
        {
            // Builds a full customer from its code on every call, then discards the rate type.
            var loCliente = new Cliente(tcCliente);
            eTipoCambio lnTexto = eTipoCambio.Indeterminado;
            return loCliente._CambioPactado(tcDivisa, tdtFecha, out lnTexto);
        }

        /// <summary>
        /// Recupera el cambio pactado (si lo hay) de un cliente a la fecha indicada
        /// </summary>
        /// <param name="tcCliente">código del cliente</param>
        /// <param name="tcDivisa">Código de la divisa</param>
        /// <param name="tdtFecha">Fecha de consulta</param>
        /// <param name="teTipoCambio">Describe de qué tipo de cambio estamos hablando</param>
        /// <returns>El cambio pactado</returns>
        public static decimal _CambioPactado(string tcCliente, string tcDivisa, DateTime tdtFecha, out eTipoCambio teTipoCambio)
        {
            var loCliente = new Cliente(tcCliente);
            return loCliente._CambioPactado(tcDivisa, tdtFecha, out teTipoCambio);
        }

        /// <summary>
        /// Gestiona las actividades de un cliente
        /// </summary>
        public class Actividades : ewManteTRel<Actividades.Actividad, Actividades.Clave>
        {
            #region Events
            
            public delegate void _Error_Validar_Actividad_Handler(string tcErrorMessage);

            public event _Error_Validar_Actividad_Handler _Error_Validar_Actividad;
            #endregion
            #region Properties
            public override string _NombreManteTRel
            {
                get
                {
                    return "Actividades";
                }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Constructor por defecto
            /// </summary>
            public Actividades()
            {
                CrearEstructura();
            }

            /// <summary>
            /// En esta sobrecarga indicamos el código de Cliente con el que queremos trabajar directamente
            /// </summary>
            /// <param name="tcCodigoCliente">Código del cliente con el que queremos trabajar</param>
            public Actividades(string tcCodigoCliente)
            {
                CrearEstructura();

                _Claves._Cliente._Valor = tcCodigoCliente;
            }

            #endregion

            #region Methods
            /// <summary>
            /// Método que crea la estructura de la clase, el comportamiento del mantenimiento de la tabla relacionada
            /// </summary>
            private void CrearEstructura()
            {

                _Error_Validar_Valor += Actividades__Error_Validar_Valor;

                _DataBase = "Gestion";
                _Tabla = "Acti_Cli";
                _Condicion = "";

                _Titulo_Browser = "Buscar actividad";
                _FormManteTRelBaseType = typeof(frmActividadesCliente);

                bool llFilter = true;
                bool llKeyOrderBy = false;
                bool llForeingKey = true;
                bool llPrimaryKeyOrderBy = false;
                bool llNotSageReportsFilterProvideable = true;
                bool llAlwaysUpdate = false;
                string lcActividad = "Actividad";
                string lcNombre = "Nombre";
                _AddCampoTRel("_Cliente", "Cliente", llKeyOrderBy, llNotSageReportsFilterProvideable, llPrimaryKeyOrderBy, "");
                var loCampoTrel = _AddCampoTRel("_Actividad", "Actividad", llFilter, llNotSageReportsFilterProvideable, llForeingKey, lcActividad);
                // The same activity cannot be assigned twice to one customer. The code is checked
                // against Activi, and its name is copied into _Nombre while the data is loading.
                loCampoTrel._PermiteDuplicados = false;
                loCampoTrel._Validar_Dato_BaseDatos = "Gestion";
                loCampoTrel._Validar_Dato_Tabla = "Activi";
                loCampoTrel._Validar_Dato_Clave = "Codigo";
                loCampoTrel._Validar_Dato_Campos = "Nombre";
                loCampoTrel._Validar_Asignar_Cargando = true;
                loCampoTrel._Validar_Dato_CampoTRel_Asignar = "_Nombre";
                loCampoTrel._Error_Duplicados = "Esta actividad ya está asignada al cliente." + Environment.NewLine +
                                        "No se permiten valores duplicados en la actividad.";
                loCampoTrel._Error_Validar_Dato = "El código de actividad indicado no existe.";

                // a continuación se definen las propiedades de la ventana de mantenimiento y buscador a los que
                // debe llamar este campo
                loCampoTrel._Browser = new btBrowser();
                loCampoTrel._Browser._Campos = "Codigo,Nombre";
                loCampoTrel._Browser._Campo_Predet = "Nombre";
                loCampoTrel._Browser._Clave = "Codigo";
                loCampoTrel._Browser._DataBase = "Gestion";
                loCampoTrel._Browser._Tabla = "Activi";
                loCampoTrel._Browser._Titulo = "Listado de actividades";
                loCampoTrel._Browser._Titulos_Campos = "Código,Nombre";
                loCampoTrel._Browser.NombreMantenimiento = "ACTIVIDAD";

                loCampoTrel._Mante = new btMante();
                loCampoTrel._Mante._NombreManteNet = "ACTIVIDAD";

                // Codes are padded with zeros to the field length.
                loCampoTrel._Relleno = '0';

                _AddCampoTRel("_Nombre", "", llFilter, llAlwaysUpdate, llPrimaryKeyOrderBy, lcNombre);

                // Optional columns are mapped only when they exist in Acti_Cli, so databases with
                // older table layouts still load.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid"))
                    _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Importar"))
                    _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_exp"))
                    _AddCampoTRel("_Guid_Exp", "Guid_exp", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Exportar"))
                    _AddCampoTRel("_Exportar", "Exportar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Guid_Id"))
                    _AddCampoTRel("_Guid_Id", "Guid_Id", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

            }

            
            protected override void _Configurar_Grid()
            {
                base._Configurar_Grid();
                _ManteGrid._DataSource_Row_New_Event += Actividades_ManteGrid__DataSource_Row_New_Event;
            }

            private void Actividades_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                // A new grid row starts with a two-space activity, which counts as blank for
                // Fila_Plena until a real code is typed in.
                _CurrentItem._Actividad = new string(' ', 2);
            }

           
            #endregion

            #region Private methods
            private void Actividades__Error_Validar_Valor(string tcErrorMessage)
            {
                // The error is only forwarded, and the grid refreshed, when someone has subscribed
                // to the event.
                if (_Error_Validar_Actividad != null)
                {
                    _Error_Validar_Actividad(tcErrorMessage);
                    _Refresh();
                }
            }
            #endregion

            public class Clave : IClaves
            {
                #region Fields
                #endregion
                #region Properties
                /// <summary>
                /// Propiedad para Cliente
                /// </summary>
                public ClaveTRel _Cliente { get; set; }

                /// <summary>
                /// Propiedad para Actividad
                /// </summary>
                public ClaveTRel _Actividad { get; set; }
                #endregion
                #region Constructors
                /// <summary>
                /// The customer key filters the lines that are loaded; the activity key identifies
                /// a single line within that customer.
                /// </summary>
                public Clave()
                {
                    _Cliente = new ClaveTRel();
                    _Cliente._EsFiltro = true;
                    _Cliente._Valor = "";

                    _Actividad = new ClaveTRel();
                    _Actividad._EsFiltro = false;
                    _Actividad._Valor = "";
                }
                #endregion
            }

            /// <summary>
            /// Línea de actividad de un cliente.
            /// </summary>
            public class Actividad : ILinTRel
            {
                #region Classvar
                private string _cCliente = "";
                private string _cActividad = "";
                private object _cNombre = "";            
                private string _cGuid_Exp = "";
                private string _cGuid = "";
                private System.Nullable<System.DateTime> _dImportar;
                private System.Nullable<System.DateTime> _dExportar;
                private int _nCom_estado;
                private DateTime _dCom_fecha;
                private DateTime _dCom_ini;
                private Actividades loParent;
                private string _cSucursal = "";
                private string _cGuid_Id = "";
                #endregion

                #region Properties
                public string _Cliente
                {
                    get { return _cCliente; }
                    set {
                        if (value != _cCliente)
                        {
                            _cCliente = value;
                            // loParent is not checked for null here, so this setter requires
                            // _Parent to be assigned first.
                            loParent._Exportar_Null();
                        }
                    }
                }
                public string _Actividad
                {
                    get { return _cActividad; }
                    set {
                        if (_cActividad.Trim() != value.Trim() && loParent != null)
                        {
                            object lcOldValue;
                            // Validation returns true when the value was accepted; the trailing
                            // assignment below then sees no change. Otherwise the previous value
                            // is restored. Either way, _cActividad is written only by the second
                            // block.
                            bool llchanged = loParent.CamposTRel_Validar_Valor("_Actividad", value, this, out lcOldValue);

                            if (llchanged)
                                value = _cActividad;
                            else
                                value = lcOldValue.ToString();
                        }

                        // Trimmed comparison: changes that differ only in padding neither mark the
                        // row as changed nor clear the export mark.
                        if (_cActividad.Trim() != value.Trim())
                        {
                            _cActividad = value;
                            loParent._Exportar_Null();
                        }
                    }
                }
                public object _Nombre
                {
                    get { return _cNombre; }
                    set { _cNombre = value;}
                }
                public string _Guid_Exp
                {
                    get { return _cGuid_Exp; }
                    set { _cGuid_Exp = value; }
                }
                public string _Guid
                {
                    get { return _cGuid; }
                    set { _cGuid = value; }
                }
                public System.Nullable<System.DateTime> _Importar
                {
                    get { return _dImportar; }
                    set { _dImportar = value; }
                }
                public System.Nullable<System.DateTime> _Exportar
                {
                    get { return _dExportar; }
                    set { _dExportar = value; }
                }
                public int _Com_estado
                {
                    get { return _nCom_estado; }
                    set { _nCom_estado = value; }
                }
                public DateTime _Com_fecha
                {
                    get { return _dCom_fecha; }
                    set { _dCom_fecha = value; }
                }
                public DateTime _Com_ini
                {
                    get { return _dCom_ini; }
                    set { _dCom_ini = value; }
                }
                public string _Sucursal
                {
                    get { return _cSucursal; }
                    set { _cSucursal = value; }
                }
                public string _Guid_Id
                {
                    get
                    {
                        // A Guid is generated lazily in upper case the first time it is read, so
                        // each line always has an identifier once it is read.
                        if (String.IsNullOrWhiteSpace(_cGuid_Id)) { _cGuid_Id = System.Guid.NewGuid().ToString().ToUpper(); }
                        return _cGuid_Id;
                    }
                    set { _cGuid_Id = value; }
                }
                #endregion

                #region Constructors
                /// <summary>
                /// Contructor sin parámetros para la clase Actividad
                /// </summary>
                public Actividad()
                    : base()
                {
                }
                #endregion

                #region Methods
                /// <summary>
                /// Devuelve si todos los datos en clave de la fila están rellenos
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    return !String.IsNullOrWhiteSpace(_Actividad);
                }
                /// <summary>
                /// Mantenimiento de actividades al que pertenece la línea.
                /// </summary>
                public object _Parent {
                    get
                    {
                        return loParent;
                    }

                    set
                    {
                        loParent = (Actividades)value;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Clase que controla los teléfonos de las direcciones de un cliente.
        /// </summary>
        public partial class ContacTelefs : ewManteTRel<ContacTelefs.ContacTelef, ContacTelefs.Clave>
        {
            #region Classvar
            /// <summary>
            /// Indica si en esta clase ha habido modificaciones en si misma, luego es importante para saber si hay que enviar mensaje
            /// al servicio de sincronización de base de datos.
            /// </summary>
            bool _llModificado = false;
            #endregion

            #region Properties
            


            public override string _NombreManteTRel
            {
                get
                {
                    return "Contactos y teléfonos";
                }
            }
            #endregion

            #region Constructor
            /// <summary>
            /// Constructor por defecto
            /// </summary>
            public ContacTelefs()
            {
                _llModificado = false;
                CrearEstructura();
            }

            /// <summary>
            /// En esta sobrecarga indicamos el código de Cliente con el que queremos trabajar directamente
            /// </summary>
            /// <param name="tcCodigoCliente">Código del cliente con el que queremos trabajar</param>
            public ContacTelefs(string tcCodigoCliente)
            {
                CrearEstructura();
                _llModificado = false;

                _Claves._Cliente._Valor = tcCodigoCliente;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Elimina todos los teléfonos de un cliente
            /// </summary>
            public override bool _Delete()
            {
                // Phones and contacts for the customer are removed directly in SQL, and only after
                // the base delete succeeds and the customer code is not blank.
                bool llOk = base._Delete();

                if (llOk)
                {
                    string lcCodigo = System.Convert.ToString(_Claves._Cliente._Valor);
                    
                    if (!string.IsNullOrWhiteSpace(lcCodigo))
                    {
                        DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "telf_cli") + " where cliente=" + DB.SQLString(lcCodigo));
                        DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "cont_cli") + " where cliente=" + DB.SQLString(lcCodigo));
                    }
                }

                return llOk;
            }
            public override void _Load()
            {
                base._Load();
                // Loading resets the modified flag, so only changes made after the load count for
                // synchronization.
                _llModificado = false;
            }

            /// <summary>
            /// Eliminación lógica de un item de las clase de telefonos de las direcciones de un cliente
            /// </summary>
            /// <param name="toItem">interface item de base de datos</param>
            /// <returns></returns>
            public override bool _DeleteItem(ContacTelefs.ContacTelef toItem)
            {
                // A deleted item marks the collection as modified even when the base delete then
                // fails.
                _llModificado = true;
                return base._DeleteItem(toItem);
            }
            #endregion
        }



    }
}
