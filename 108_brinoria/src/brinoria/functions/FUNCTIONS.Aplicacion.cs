using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;

namespace brinoria.functions
{
    /// <summary>
    /// Funciones de la aplicación: controladores compartidos, documentos, series, listados,
    /// tareas programadas, complementos (addons), servicios y versiones.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region Controladores compartidos

        private static brinoria.ewbase.LogController _oLogController;
        private static brinoria.ewbase.NewsController _oNewsController;
        private static CallaBex.Onboarding.Interfaces.IOnBoardingController _oOnBoardingController;
        private static brinoria.ewbase.ConnectedController _oConnectedController;

        /// <summary>Controlador del registro de cambios (único para la aplicación).</summary>
        public static brinoria.ewbase.LogController _LogController()
        {
            return _oLogController ?? (_oLogController = new brinoria.ewbase.LogController());
        }

        /// <summary>Controlador de novedades (único para la aplicación).</summary>
        public static brinoria.ewbase.NewsController _NewsController()
        {
            return _oNewsController ?? (_oNewsController = new brinoria.ewbase.NewsController());
        }

        /// <summary>
        /// Controlador del proceso de bienvenida (único para la aplicación), con sus propiedades
        /// inicializadas antes de cargar nada, como pide IOnBoardingController.
        /// </summary>
        public static CallaBex.Onboarding.Interfaces.IOnBoardingController _OnBoardingController()
        {
            if (_oOnBoardingController == null)
            {
                _oOnBoardingController = new CallaBex.Onboarding.Clases.OnBoardingControllerSage50();
                _oOnBoardingController._InicializarPropiedades();
            }
            return _oOnBoardingController;
        }

        /// <summary>Controlador de servicios conectados (único para la aplicación).</summary>
        public static brinoria.ewbase.ConnectedController _ConnectedController()
        {
            return _oConnectedController ?? (_oConnectedController = new brinoria.ewbase.ConnectedController());
        }

        #endregion Controladores compartidos

        #region Propiedades y registro de cambios

        /// <summary>
        /// Valores de las propiedades públicas legibles de un objeto (sin las excluidas), para el
        /// registro de cambios. Los objetos de referencia (documento, mantenimiento) no intervienen
        /// en los valores.
        /// </summary>
        public static Dictionary<string, object> _GetPropiedades(object toObjeto, List<string> toExcluidas, object toReferencia = null, object toReferencia2 = null)
        {
            Dictionary<string, object> loPropiedades = new Dictionary<string, object>();
            if (toObjeto == null)
                return loPropiedades;
            HashSet<string> loExcluidas = new HashSet<string>(toExcluidas ?? new List<string>(), StringComparer.OrdinalIgnoreCase);
            foreach (PropertyInfo loPropiedad in toObjeto.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!loPropiedad.CanRead || loPropiedad.GetIndexParameters().Length > 0 || loExcluidas.Contains(loPropiedad.Name) || loPropiedades.ContainsKey(loPropiedad.Name))
                    continue;
                Type loTipo = Nullable.GetUnderlyingType(loPropiedad.PropertyType) ?? loPropiedad.PropertyType;
                if (!loTipo.IsPrimitive && !loTipo.IsEnum && loTipo != typeof(string) && loTipo != typeof(decimal) && loTipo != typeof(DateTime))
                    continue;
                try
                {
                    loPropiedades[loPropiedad.Name] = loPropiedad.GetValue(toObjeto, null);
                }
                catch (Exception)
                {
                }
            }
            return loPropiedades;
        }

        /// <summary>
        /// Campo y valor de control (VALIDCHECK) para insertar un registro: si la tabla tiene el
        /// campo, da ", VALIDCHECK" en tcCampos y el valor de control de la clave en tcValores, sin
        /// separador (cada llamador pone el suyo).
        /// </summary>
        public static void _GetCampoValorInsertValidCheck(string tcBaseDatos, string tcTabla, List<Tuple<string, object>> toClave, ref string tcCampos, ref string tcValores)
        {
            if (!DB.SQLExisteCampo(tcBaseDatos, tcTabla, "VALIDCHECK"))
                return;
            Dictionary<string, object> loClave = (toClave ?? new List<Tuple<string, object>>()).ToDictionary(t => t.Item1, t => t.Item2);
            tcCampos = ", VALIDCHECK";
            tcValores = DB.SQLString(_GetValidCheck(loClave));
        }

        #endregion Propiedades y registro de cambios

        #region Documentos y series

        /// <summary>True si el objeto es un documento de compra (su tipo está en brinoria.docscompra).</summary>
        public static bool _Es_Documento_Compra(object toDocumento)
        {
            return toDocumento != null && (toDocumento.GetType().Namespace ?? "").StartsWith("brinoria.docscompra", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Tablas (sin C_/D_) de un tipo de documento de venta: albaranes y tickets en ALBVEN,
        /// pedidos en PEDIVE, presupuestos en PRESUV y depósitos en ALBDEP.
        /// </summary>
        private static string _TablaDocumentoVenta(string tcTipoDocumento)
        {
            string lcTipo = (tcTipoDocumento ?? "").Trim().ToUpper();
            return lcTipo == "ALBAVEN" || lcTipo == "TICKET" ? "ALBVEN" : lcTipo == "PEDIVEN" ? "PEDIVE" : lcTipo == "PRESUVEN" ? "PRESUV" : lcTipo == "DEPOVEN" ? "ALBDEP" : lcTipo;
        }

        /// <summary>
        /// Comprueba si un documento de venta guardado (tcDocumento: letra + número, con sus
        /// espacios) tiene cabecera pero ninguna línea (quedó a medias); en ese caso lo indica en
        /// tlTratadoConError.
        /// </summary>
        public static void _ControlesCargaDocumentoVentaConCabeceraSinLineas(string tcTipoDocumento, string tcDocumento, out bool tlTratadoConError)
        {
            tlTratadoConError = false;
            string lcCabecera = "C_" + _TablaDocumentoVenta(tcTipoDocumento);
            string lcLineas = "D_" + _TablaDocumentoVenta(tcTipoDocumento);
            if (!DB.SQLExisteTabla(lcCabecera, "GESTION") || !DB.SQLExisteTabla(lcLineas, "GESTION"))
                return;
            string lcClave = tcDocumento ?? "";
            int lnCabecera = Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", lcCabecera) + " WHERE letra + numero = @doc OR numero = @doc", "@doc", lcClave) ?? 0);
            int lnLineas = Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", lcLineas) + " WHERE letra + numero = @doc OR numero = @doc", "@doc", lcClave) ?? 0);
            tlTratadoConError = lnCabecera > 0 && lnLineas == 0;
        }

        /// <summary>
        /// Comprueba, al crear un documento, si ya hay líneas guardadas con su número (por
        /// ejemplo de otro puesto); en ese caso lo indica en tlExistenLineas.
        /// </summary>
        public static void _ControlesCreacionDocumentoConLineasYaEnBaseDatos(string tcTipoDocumento, string tcDocumento, out bool tlExistenLineas)
        {
            string lcLineas = "D_" + _TablaDocumentoVenta(tcTipoDocumento);
            tlExistenLineas = DB.SQLExisteTabla(lcLineas, "GESTION") &&
                              Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", lcLineas) + " WHERE letra + numero = @doc OR numero = @doc", "@doc", tcDocumento ?? "") ?? 0) > 0;
        }

        /// <summary>
        /// True si se puede facturar en la fecha: no hay facturas de la serie (o de las series de
        /// sLetraLista, la condición de los llamadores sobre numfra, el número de factura) con fecha
        /// posterior. Si las hay avisa (con tlMostrarMensaje) o pregunta si se continúa.
        /// </summary>
        public static bool _Validar_Facturas_Posteriores(DateTime tdFecha, string tcSerie, bool bAlbaranes = false, string sLetraLista = "", bool tlMostrarMensaje = true)
        {
            string lcSerie = string.IsNullOrWhiteSpace(tcSerie) ? "" : tcSerie.Trim();
            string lcSql = "SELECT COUNT(*) FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " WHERE empresa = @empresa AND factura <> '' AND fecha_fac > @fecha";
            if (lcSerie.Length > 0)
                lcSql += " AND LEFT(factura, 2) = @serie";
            if (!string.IsNullOrWhiteSpace(sLetraLista))
                lcSql += " AND " + sLetraLista.Replace("numfra", "factura");
            int lnPosteriores = Convert.ToInt32(_Valor(lcSql, "@empresa", _Var("wc_empresa"), "@fecha", tdFecha.Date, "@serie", lcSerie) ?? 0);
            if (lnPosteriores == 0)
                return true;
            if (!tlMostrarMensaje)
                return false;
            return _MessageBox("Existen facturas " + (lcSerie.Length > 0 ? "de la serie " + lcSerie + " " : "") + "con fecha posterior al " + tdFecha.ToShortDateString() + "." + Environment.NewLine + "¿Desea continuar?",
                               "Facturas posteriores", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
        }

        /// <summary>
        /// True si los giros de la factura se pueden contabilizar como cobrados: existen y ninguno
        /// está ya remesado. Con tlMostrarMensaje avisa si no.
        /// </summary>
        public static bool _Validar_Giros_Contabilizar_Cobro(string tcEmpresa, string tcNumero, string tcLetra, bool tlMostrarMensaje)
        {
            int lnRemesados = Convert.ToInt32(_Valor("SELECT COUNT(*) FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " WHERE empresa = @empresa AND factura = @factura AND ISNULL(remesa, 0) <> 0",
                                                     "@empresa", tcEmpresa ?? "", "@factura", (tcLetra ?? "").Trim() + (tcNumero ?? "").Trim()) ?? 0);
            if (lnRemesados > 0 && tlMostrarMensaje)
                _MessageBox("La factura tiene giros remesados y no se puede contabilizar el cobro.", "Giros", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return lnRemesados == 0;
        }

        /// <summary>
        /// True si se trabaja con series de facturas (distintas de la de por defecto); si no, el
        /// motivo en tcMensaje.
        /// </summary>
        public static bool _ValidarTrabajarSeriesFacturas(out string tcMensaje)
        {
            tcMensaje = "";
            bool llSeries = _VarBool("wl_serfact");
            if (!llSeries)
                tcMensaje = "La empresa no está configurada para trabajar con series de facturas.";
            return llSeries;
        }

        /// <summary>Series (código y nombre); con tlRectificativas sólo las rectificativas (FACT_RECT), sin él todas.</summary>
        public static DataTable _ObtenerSeriesCodigoNombre(bool tlRectificativas)
        {
            return _Consulta("SELECT codigo, nombre FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + (tlRectificativas ? " WHERE fact_rect = 1" : "") + " ORDER BY codigo");
        }

        /// <summary>Series normales (no rectificativas).</summary>
        public static DataTable _ObtenerSeriesNormalesCodigoNombre()
        {
            return _Consulta("SELECT codigo, nombre FROM " + DB.SQLDatabase("COMUNES", "LETRAS") + " WHERE ISNULL(fact_rect, 0) = 0 ORDER BY codigo");
        }

        /// <summary>Series de los documentos de venta.</summary>
        public static DataTable _SeriesDocumentoVenta()
        {
            return _ObtenerSeriesCodigoNombre(false);
        }

        /// <summary>Serie por defecto del cliente (LETDEFVEN, o LETDEFRECT la rectificativa); "" si no tiene.</summary>
        public static string _GetSerieCliente(string tcCliente, bool tlRectificativa)
        {
            object loSerie = _Valor("SELECT " + (tlRectificativa ? "letdefrect" : "letdefven") + " FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " WHERE codigo = @cliente", "@cliente", tcCliente ?? "");
            return Convert.ToString(loSerie).Trim();
        }

        /// <summary>Serie rectificativa de la caja TPV activa (TPV!CAJAS.LETRARECT, <see cref="brinoria.tpv.CajaVenta._LetraRect"/>).</summary>
        public static string _SerieRectificativaCaja()
        {
            return Convert.ToString(_Valor("SELECT letrarect FROM " + DB.SQLDatabase("TPV", "CAJAS") + " WHERE codigo = @caja", "@caja", _Var("wc_cajatpv"))).Trim();
        }

        /// <summary>Nombre de la caja TPV activa, de TPV!CAJAS (con su código delante si se pide).</summary>
        public static string _NombreCajaActiva(bool tlConCodigo)
        {
            string lcCaja = _Var("wc_cajatpv");
            string lcNombre = Convert.ToString(_Valor("SELECT nombre FROM " + DB.SQLDatabase("TPV", "CAJAS") + " WHERE codigo = @caja", "@caja", lcCaja)).Trim();
            return tlConCodigo && lcCaja.Length > 0 ? lcCaja + " - " + lcNombre : lcNombre;
        }

        /// <summary>Delegación (ERP) de la caja TPV activa, como la da la caja (<see cref="brinoria.tpv.CajaVenta._DelegacionERP"/>).</summary>
        public static string _GetDelegacionFromCaja()
        {
            return Convert.ToString(new brinoria.tpv.CajaVenta(_Var("wc_cajatpv"))._DelegacionERP).Trim();
        }

        /// <summary>True si se pueden generar albaranes y facturas desde el TPV: la opción CREDITO de la configuración del TPV de la empresa (TPV!CONFTPV).</summary>
        public static bool _PermitirGenerarAlbaranesFacturas(bool tlMostrarMensaje)
        {
            bool llPermitir = Convert.ToBoolean(_Valor("SELECT credito FROM " + DB.SQLDatabase("TPV", "CONFTPV") + " WHERE empresa = @empresa", "@empresa", _Var("wc_empresa")));
            if (!llPermitir && tlMostrarMensaje)
                _MessageBox("La configuración del TPV no permite generar albaranes ni facturas.", "TPV", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return llPermitir;
        }

        /// <summary>Referencia del cliente (número de pedido) de un documento.</summary>
        public static string _ReferenciaCliente(string tcEmpresa, string tcNumero)
        {
            return Convert.ToString(_Valor("SELECT TOP 1 referencia FROM " + DB.SQLDatabase("GESTION", "C_PEDIVE") + " WHERE empresa = @empresa AND numero = @numero", "@empresa", tcEmpresa ?? "", "@numero", tcNumero ?? "")).Trim();
        }

        /// <summary>True si el cliente está de baja (tiene fecha de baja, FECHA_BAJ, como Cliente._Es_Baja), con la fecha.</summary>
        public static bool _BajaCliente(string tcCliente, out DateTime? tdFechaBaja)
        {
            tdFechaBaja = _ObtenerFechaNula(_Valor("SELECT fecha_baj FROM " + DB.SQLDatabase("GESTION", "CLIENTES") + " WHERE codigo = @cliente", "@cliente", tcCliente ?? ""));
            return tdFechaBaja.HasValue;
        }

        /// <summary>
        /// Datos del registro mercantil de la empresa para imprimir en los documentos: los de
        /// GESTION!MODCONFI, en el texto que arma SageExpensesOnboardingBU.ObtenerRegistroMercantil.
        /// </summary>
        public static string _ObtenerRegistroMercantil(string tcEmpresa)
        {
            DataTable ldt = _Consulta("SELECT codadmin, tomo, libro, seccion, folio, hoja FROM " + DB.SQLDatabase("GESTION", "MODCONFI") + " WHERE empresa = @empresa", "@empresa", tcEmpresa ?? "");
            return ldt.Rows.Count == 0 ? "" : Convert.ToString(ldt.Rows[0]["codadmin"]).Trim() + ", Tomo " + Convert.ToString(ldt.Rows[0]["tomo"]).Trim() + ", Libro " + Convert.ToString(ldt.Rows[0]["libro"]).Trim() +
                   ", Sección " + Convert.ToString(ldt.Rows[0]["seccion"]).Trim() + ", Folio " + Convert.ToString(ldt.Rows[0]["folio"]).Trim() + ", Hoja " + Convert.ToString(ldt.Rows[0]["hoja"]).Trim();
        }

        /// <summary>
        /// Datos del banco del cliente para imprimir en un documento: la cuenta indicada o, sin
        /// ella, la predeterminada del cliente (ORDEN = 1, como la marcan las cuentas del cliente);
        /// pedidos, presupuestos y depósitos no están en C_ALBVEN (obveVanFRA lee la de su albarán).
        /// </summary>
        public static DataTable _ImprBanco(string tcEmpresa, string tcCliente, int tnTipo, string tcNumero, string tcBanco, string tcLetra)
        {
            string lcSql = "SELECT * FROM " + DB.SQLDatabase("GESTION", "BANC_CLI") + " WHERE cliente = @cliente";
            if (!string.IsNullOrWhiteSpace(tcBanco))
                lcSql += " AND codigo = @banco";
            else
                lcSql += " AND orden = 1";
            return _Consulta(lcSql, "@cliente", tcCliente ?? "", "@banco", tcBanco ?? "");
        }

        /// <summary>
        /// Media de días de las previsiones de cobro (COMUNES!PREVI_CL) emitidas en un periodo en la empresa activa, de
        /// un cliente o (sin él) de todos: tnTipo 1 de emisión a vencimiento, 2 de emisión a cobro,
        /// 3 de vencimiento a cobro (EtiquetaDiasCobro). Con tlSoloCobrados sólo las cobradas.
        /// </summary>
        public static int _MediaDiasCobro(int tnTipo, DateTime tdDesde, DateTime tdHasta, string tcCodigo, bool tlSoloCobrados)
        {
            string lcHasta = tnTipo == 1 ? "vencim" : "cobro";
            object loMedia = _Valor("SELECT AVG(CAST(DATEDIFF(day, " + (tnTipo == 3 ? "vencim" : "emision") + ", " + lcHasta + ") AS decimal(18,2))) FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                                    " WHERE empresa = @empresa AND emision BETWEEN @desde AND @hasta" + (string.IsNullOrWhiteSpace(tcCodigo) ? "" : " AND cliente = @codigo") + (tlSoloCobrados || lcHasta == "cobro" ? " AND cobro IS NOT NULL" : ""),
                                    "@empresa", _Var("wc_empresa"), "@codigo", tcCodigo ?? "", "@desde", tdDesde.Date, "@hasta", tdHasta.Date);
            return loMedia == null ? 0 : (int)Math.Round(Convert.ToDecimal(loMedia), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Añade a las ventas el importe del descuento por pronto pago (pronto sobre el
        /// importe), redondeado a la máscara; las columnas de divisa indicadas se recalculan igual.
        /// </summary>
        public static void _CalcularVentasProntoPago(ref DataTable tdtVentas, string tcMascara, List<string> toColumnasDivisa)
        {
            DataTable ldtVentas = tdtVentas;
            if (ldtVentas == null || !ldtVentas.Columns.Contains("pronto") || !ldtVentas.Columns.Contains("importe"))
                return;
            foreach (DataRow loRow in ldtVentas.Rows)
            {
                decimal lnPp = loRow["pronto"] == DBNull.Value ? 0 : Convert.ToDecimal(loRow["pronto"]);
                if (lnPp == 0)
                    continue;
                loRow["importe"] = redondeo(Convert.ToDecimal(loRow["importe"]) * (100 - lnPp) / 100, tcMascara);
                foreach (string lcColumna in (toColumnasDivisa ?? new List<string>()).Where(c => ldtVentas.Columns.Contains(c) && ldtVentas.Columns[c].DataType != typeof(string)))
                    if (loRow[lcColumna] != DBNull.Value)
                        loRow[lcColumna] = redondeo(Convert.ToDecimal(loRow[lcColumna]) * (100 - lnPp) / 100, tcMascara);
            }
        }

        /// <summary>
        /// Vuelve a calcular el riesgo de los clientes de las cuentas dadas, como lo recalcula el
        /// programa (clsLimiteCredito, en GESTION.RIESGO).
        /// </summary>
        public static void _RecalcularRiesgoDesdeFox(List<string> toCuentas)
        {
            foreach (string lcCuenta in (toCuentas ?? new List<string>()).Where(c => !string.IsNullOrWhiteSpace(c)).Distinct())
            {
                new brinoria.cliente.Clases.clsLimiteCredito { _CodigoCliente = lcCuenta }._RecalcularYGuardar();
            }
        }

        /// <summary>
        /// Configura la columna de divisa de una tabla relacionada: sólo se ve y se edita cuando la
        /// empresa trabaja con divisas en ventas o compras.
        /// </summary>
        public static void ConfigurarColumnaTRelDivisa(brinoria.ewbase.ewCampoTRel toCampo, object toPropietario)
        {
            if (toCampo == null)
                return;
            bool llDivisas = _VarBool("wl_divisa") || _VarBool("wl_divisaventa") || _VarBool("wl_divisacompra");
            toCampo._Visible = llDivisas;
            toCampo._Editable = llDivisas;
        }

        #endregion Documentos y series

        #region Precios y tarifas

        /// <summary>
        /// Código del conjunto de cambios de PVP pendientes de la tarifa ("" si no hay): una tarifa
        /// tiene un solo conjunto en COMUNES!C_ACT_PVP (<see cref="brinoria.articulo.CambiosPvpPendientes"/>).
        /// </summary>
        public static string _GetCodConjuntoCambiosPvp(string tcTarifa)
        {
            return Convert.ToString(_Valor("SELECT TOP 1 codigo FROM " + DB.SQLDatabase("COMUNES", "C_ACT_PVP") + " WHERE tarifa = @tarifa ORDER BY fecha DESC", "@tarifa", tcTarifa ?? ""));
        }

        /// <summary>
        /// True si hay cambios de precio pendientes del artículo (o de las tarifas); las filas
        /// pendientes se dejan en la tabla dada.
        /// </summary>
        public static bool existenModifPvpPendientes(DataTable tdtPendientes, string tcArticulo)
        {
            return existenModifPvpPendientes(tdtPendientes, new List<string>(), tcArticulo);
        }

        /// <summary>
        /// True si hay conjuntos de cambios de PVP pendientes (COMUNES!C_ACT_PVP con sus líneas en
        /// D_ACT_PVP) de las tarifas (y del artículo, si se da); sus códigos y tarifas se dejan en la
        /// tabla dada.
        /// </summary>
        public static bool existenModifPvpPendientes(DataTable tdtPendientes, List<string> toTarifas, string tcArticulo = "")
        {
            string lcSql = "SELECT DISTINCT c.codigo, c.tarifa FROM " + DB.SQLDatabase("COMUNES", "C_ACT_PVP") + " c INNER JOIN " + DB.SQLDatabase("COMUNES", "D_ACT_PVP") +
                           " d ON c.codigo = d.codigo WHERE d.articulo <> ''";
            if (!string.IsNullOrWhiteSpace(tcArticulo))
                lcSql += " AND d.articulo = @articulo";
            List<string> loTarifas = (toTarifas ?? new List<string>()).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();
            List<object> loParametros = new List<object> { "@articulo", tcArticulo ?? "" };
            if (loTarifas.Count > 0)
            {
                lcSql += " AND c.tarifa IN (" + string.Join(", ", loTarifas.Select((t, i) => "@t" + i)) + ")";
                for (int i = 0; i < loTarifas.Count; i++) { loParametros.Add("@t" + i); loParametros.Add(loTarifas[i]); }
            }
            DataTable ldt = _Consulta(lcSql, loParametros.ToArray());
            if (tdtPendientes != null)
                tdtPendientes.Merge(ldt);
            return ldt.Rows.Count > 0;
        }

        /// <summary>
        /// Aplica a la base de datos los precios del conjunto de cambios de PVP (también a las
        /// tarifas relacionadas si se pide), como <see cref="brinoria.articulo.CambiosPvpPendientes._ActualizarPreciosABd"/>,
        /// y después borra el conjunto. tlBorrar indica si se ha borrado; el error queda en tcError.
        /// </summary>
        public static bool _ActualizarConjuntoCambiosPvpABd(string tcConjunto, bool tlTarifasRelacionadas, ref bool tlBorrar, ref string tcError, bool tlMostrarProgreso)
        {
            brinoria.articulo.CambiosPvpPendientes loConjunto = new brinoria.articulo.CambiosPvpPendientes(tcConjunto);
            if (!loConjunto._ActualizarPreciosABd(tlTarifasRelacionadas, tlMostrarProgreso))
            {
                tcError = loConjunto._Error_Message;
                return false;
            }
            tlBorrar = loConjunto._Delete();
            if (!tlBorrar)
                tcError = loConjunto._Error_Message;
            return true;
        }

        /// <summary>Recalcula los precios de los artículos dados en las tarifas del tipo de cálculo.</summary>
        public static void _RecalcularPreciosTarifas(List<brinoria.interficies.IArticuloPrecio> toArticulos, brinoria.enumerations.TipoCalculoPreciosTarifa teTipo, bool tlRelacionadas)
        {
            foreach (string lcTarifa in brinoria.articulo.Tarifa._ObtenerTarifas(teTipo))
                _RecalcularPreciosTarifas(toArticulos, lcTarifa, tlRelacionadas);
        }

        /// <summary>Recalcula los precios de los artículos dados en las tarifas del tipo y el modo de cálculo.</summary>
        public static void _RecalcularPreciosTarifas(List<brinoria.interficies.IArticuloPrecio> toArticulos, brinoria.enumerations.TipoCalculoPreciosTarifa teTipo, brinoria.enumerations.ModoCalculoPreciosTarifa teModo, bool tlRelacionadas)
        {
            foreach (string lcTarifa in brinoria.articulo.Tarifa._ObtenerTarifas(teTipo, teModo))
                _RecalcularPreciosTarifas(toArticulos, lcTarifa, tlRelacionadas);
        }

        /// <summary>
        /// Recalcula y guarda los precios de los artículos dados en la tarifa (y en sus tarifas
        /// relacionadas si se pide) con el recálculo de la propia tarifa (<see cref="brinoria.articulo.Tarifa.Recalcular"/>).
        /// Sin artículos no recalcula nada (una lista vacía sería la tarifa entera).
        /// </summary>
        public static void _RecalcularPreciosTarifas(List<brinoria.interficies.IArticuloPrecio> toArticulos, string tcTarifa, bool tlRelacionadas)
        {
            if (toArticulos == null || toArticulos.Count == 0)
                return;
            using (brinoria.articulo.Tarifa loTarifa = new brinoria.articulo.Tarifa(tcTarifa))
            {
                loTarifa._PVPs._Articulos = new List<brinoria.interficies.IArticuloPrecio>(toArticulos);
                loTarifa._PVPs._RecalcularTarifasRelacionadas = tlRelacionadas;
                loTarifa._PVPs._Save();
            }
        }

        /// <summary>Añade a la tabla de precios de un documento la línea de precio del paso de descuento.</summary>
        public static void Pdt_CurPreu_AfegirLinia(ref bool tlAnadida, ref object toPaso, ref DataTable tdtPrecios)
        {
            if (tdtPrecios == null || toPaso == null)
                return;
            DataRow loFila = tdtPrecios.NewRow();
            foreach (PropertyInfo loPropiedad in toPaso.GetType().GetProperties())
                if (tdtPrecios.Columns.Contains(loPropiedad.Name))
                    loFila[loPropiedad.Name] = loPropiedad.GetValue(toPaso, null) ?? DBNull.Value;
            tdtPrecios.Rows.Add(loFila);
            tlAnadida = true;
        }

        /// <summary>Copia de una tabla de resultados de un proceso (sus filas y columnas).</summary>
        public static DataTable datatableOfClsRun(DataTable tdtResultado)
        {
            return tdtResultado == null ? new DataTable() : tdtResultado.Copy();
        }

        /// <summary>
        /// Dígitos que ocupa el campo (TALLA o COLOR) dentro del código de artículo con tallas y
        /// colores; sin el campo, 0.
        /// </summary>
        public static int CalculaDigitsPosCampTipus(string tcCodigo, string tcCampo, bool tlSinEspacios)
        {
            string lcCampo = (tcCampo ?? "").Trim().ToUpper();
            int lnDigitos = lcCampo == "TALLA" ? EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla)
                          : lcCampo == "COLOR" ? EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color) : 0;
            return lnDigitos;
        }

        #endregion Precios y tarifas

        #region Listados, pantallas y permisos

        /// <summary>
        /// Fila de la tabla de COMUNES cuya columna de pantalla es el código (null si no existe):
        /// FORMSNET se busca por su pantalla de FoxPro (FORMVFP), LISTADOS y MANTES por PANTALLA;
        /// los procesos y gráficas son filas de LISTADOS de su tipo (Listados._TipoListadoTabla).
        /// </summary>
        private static DataRow _FilaListados(string tcTabla, string tcCampo, string tcCodigo, string tcFiltro = "")
        {
            DataTable ldt = _Consulta("SELECT * FROM " + DB.SQLDatabase("COMUNES", tcTabla) + " WHERE " + tcCampo + " = @codigo" + tcFiltro, "@codigo", (tcCodigo ?? "").Trim());
            return ldt.Rows.Count > 0 ? ldt.Rows[0] : null;
        }

        /// <summary>Fila del listado con ese código de pantalla (null si no existe).</summary>
        public static DataRow _GetListado(string tcCodigo) { return _FilaListados("LISTADOS", "PANTALLA", tcCodigo); }

        /// <summary>Fila del proceso (listado de tipo 2) con ese código de pantalla (null si no existe).</summary>
        public static DataRow _GetProceso(string tcCodigo) { return _FilaListados("LISTADOS", "PANTALLA", tcCodigo, " AND tipo = " + (int)brinoria.listados.Clases.Listados._TipoListadoTabla.Proceso); }

        /// <summary>Fila de la pantalla .NET de esa pantalla de FoxPro (null si no existe).</summary>
        public static DataRow _GetFormsnet(string tcCodigo) { return _FilaListados("FORMSNET", "FORMVFP", tcCodigo); }

        /// <summary>Fila de la gráfica (listado de tipo 3) con ese código de pantalla (null si no existe).</summary>
        public static DataRow _GetGrafica(string tcCodigo) { return _FilaListados("LISTADOS", "PANTALLA", tcCodigo, " AND tipo = " + (int)brinoria.listados.Clases.Listados._TipoListadoTabla.Grafica); }

        /// <summary>Fila del mantenimiento con ese código de pantalla (null si no existe).</summary>
        public static DataRow _GetMante(string tcCodigo) { return _FilaListados("MANTES", "PANTALLA", tcCodigo); }

        /// <summary>Filas de LISTADOS del tipo dado ("1" listados, "2" procesos, "3" gráficas) en la tabla. True si hay alguna.</summary>
        public static bool _GetListados(ref DataTable tdtListados, string tcTipo)
        {
            tdtListados = _Consulta("SELECT * FROM " + DB.SQLDatabase("COMUNES", "LISTADOS") + (string.IsNullOrWhiteSpace(tcTipo) ? "" : " WHERE tipo = @tipo") + " ORDER BY nombre", "@tipo", tcTipo ?? "");
            return tdtListados.Rows.Count > 0;
        }

        /// <summary>Mantenimientos del menú en la tabla. True si hay alguno.</summary>
        public static bool _GetMantes(ref DataTable tdtMantes)
        {
            tdtMantes = _Consulta("SELECT * FROM " + DB.SQLDatabase("COMUNES", "MANTES") + " ORDER BY nombre");
            return tdtMantes.Rows.Count > 0;
        }

        /// <summary>True si la pantalla es un listado del tipo dado.</summary>
        public static bool _EsPantallaListadoTipo(string tcPantalla, brinoria.listados.Clases.Listados._TipoListadoTabla teTipo)
        {
            DataRow loListado = _GetListado(tcPantalla);
            return loListado != null && loListado.Table.Columns.Contains("tipo") && Convert.ToString(loListado["tipo"]).Trim() == ((int)(object)teTipo).ToString();
        }

        /// <summary>Nombre de un objeto del escritorio (widget) por su espacio de nombres y clase: el de COMUNES!OBJETOS de esa CLASE.</summary>
        public static string _GetNombreObjeto(string tcNamespace, string tcClase)
        {
            return Convert.ToString(_Valor("SELECT TOP 1 nombre FROM " + DB.SQLDatabase("COMUNES", "OBJETOS") + " WHERE clase = @clase", "@clase", (tcClase ?? "").Trim())).Trim();
        }

        /// <summary>Texto de ayuda (tooltip) de un botón del explorador; si se abre con F4, con el aviso de F4 o "+".</summary>
        public static string _MontaToolTipBrownser(string tcTexto, bool tlConAtajo)
        {
            string lcTexto = (tcTexto ?? "").Trim();
            return tlConAtajo && lcTexto.Length > 0 ? lcTexto + " (Pulse F4 o tecla \"+\" para mostrar el cuadro de dialogo para buscar entre los registros)" : lcTexto;
        }

        /// <summary>
        /// True si el usuario activo tiene el acceso a la pantalla denegado. Con tlMostrarMensaje
        /// le avisa.
        /// </summary>
        public static bool _PermisoDenegadoUsuarioPantalla(string tcPantalla, bool tlMostrarMensaje)
        {
            bool llDenegado = EW_GLOBAL._Acceso(_Var("wc_empresa"), _Var("wc_usuario"), (tcPantalla ?? "").Trim().ToUpper()) == 0;
            if (llDenegado && tlMostrarMensaje)
                _MessageBox("No tiene acceso a esta opción. Consulte con su supervisor.", "Acceso denegado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return llDenegado;
        }

        /// <summary>True si el usuario puede crear tareas programadas de la pantalla.</summary>
        public static bool _PermitirCrearTareaProgramada(string tcPantalla)
        {
            return !_PermisoDenegadoUsuarioPantalla(tcPantalla, false) && IsAdministrator();
        }

        /// <summary>True si se pueden crear apuntes de calendario desde la pantalla.</summary>
        public static bool _PermitirApunteCalendario(string tcPantalla)
        {
            return !string.IsNullOrWhiteSpace(tcPantalla) && !_PermisoDenegadoUsuarioPantalla(tcPantalla, false);
        }

        /// <summary>Abre la ayuda de la pantalla (o la general).</summary>
        public static void _MostrarAyudaPantalla(string tcPantalla = "")
        {
            string lcAyuda = Path.Combine(GetSage50Path(), "Ayuda", string.IsNullOrWhiteSpace(tcPantalla) ? "index.htm" : tcPantalla.Trim().ToLower() + ".htm");
            _OpenUrl(File.Exists(lcAyuda) ? lcAyuda : Path.Combine(GetSage50Path(), "Ayuda", "index.htm"));
        }

        /// <summary>
        /// True si el servicio que usa la pantalla está disponible; si no, el aviso en tcMensaje.
        /// </summary>
        public static bool _StateServiceForm(string tcPantalla, out string tcMensaje)
        {
            tcMensaje = "";
            object loEstado = null;
            EW_GLOBAL._GetDbVariable("ws_" + (tcPantalla ?? "").Trim().ToLower(), ref loEstado);
            if (loEstado is bool && !(bool)loEstado)
            {
                tcMensaje = "El servicio de esta pantalla no está disponible en este momento.";
                return false;
            }
            return true;
        }

        /// <summary>Estado de los servicios de todas las pantallas; los avisos quedan en tcMensajes.</summary>
        public static void _StateServiceForm(ref string tcMensajes)
        {
            string lcMensaje;
            _StateServiceForm("", out lcMensaje);
            tcMensajes = lcMensaje;
        }

        /// <summary>
        /// True si hay escritorios del grupo que usan el widget dado (sus nombres en tcEscritorios):
        /// los widgets de cada diseño están en el JSON de USRDESKTOP.desktop, por su clase ("_Clase").
        /// </summary>
        public static bool EscritoriosConWidget(string tcWidget, out string tcEscritorios)
        {
            DataTable ldt = _Consulta("SELECT nombre FROM " + DB.SQLDatabase("COMUNES", "USRDESKTOP") + " WHERE desktop LIKE @widget ORDER BY id", "@widget", "%\"_Clase\":\"" + (tcWidget ?? "").Trim() + "\"%");
            tcEscritorios = string.Join(", ", ldt.AsEnumerable().Select(r => Convert.ToString(r[0]).Trim()));
            return ldt.Rows.Count > 0;
        }

        /// <summary>Guarda el escritorio como el último del usuario (USRDESKACC.ultimo), el que se le abre al entrar.</summary>
        public static void _SaveUsrDeskAcc(string tcUsuario, int tnEscritorio)
        {
            new sage._50.BussinessUsrDeskAcc()._Save(tcUsuario, tnEscritorio);
        }

        /// <summary>
        /// Módulos del usuario: la tabla de sus menús ("Nombre Menú", Acceso, Comando; Usuario._Menus
        /// con acceso completo), la de los visibles (Usuario._FiltrarModulosVisibles) y la lista de
        /// los nombres de menú visibles.
        /// </summary>
        public static void _Modulos(brinoria.usuario.Usuario toUsuario, ref List<string> toModulos, ref DataTable tdtModulos, ref DataTable tdtVisibles)
        {
            tdtModulos = toUsuario._Menus(brinoria.formul._TiposAccesosMenu.Completo, "");
            tdtVisibles = toUsuario._FiltrarModulosVisibles(tdtModulos);
            toModulos = tdtVisibles.AsEnumerable().Select(r => Convert.ToString(r["Nombre Menú"]).Trim()).ToList();
        }

        #endregion Listados, pantallas y permisos

        #region Opciones de empresa

        /// <summary>
        /// Da a la opción de empresa tnOpcion (la de la variable tcVariable) el estado tlValor en la
        /// empresa dada (sin empresa, la activa): COMUNES.OPCEMP, una fila por empresa y opción, que
        /// se crea si aún no existe, como Empresa._SetOpcEmp.
        /// </summary>
        public static void _ModificarOpcemp(int tnOpcion, string tcVariable, string tcEmpresa, bool tlValor)
        {
            string lcTabla = DB.SQLDatabase("COMUNES", "OPCEMP");
            _Ejecuta("IF EXISTS (SELECT 1 FROM " + lcTabla + " WHERE empresa = @empresa AND tipo_opc = @opcion) UPDATE " + lcTabla + " SET estado = @estado WHERE empresa = @empresa AND tipo_opc = @opcion" +
                     " ELSE INSERT INTO " + lcTabla + " (empresa, tipo_opc, estado) VALUES (@empresa, @opcion, @estado)",
                     "@empresa", string.IsNullOrWhiteSpace(tcEmpresa) ? _Var("wc_empresa") : tcEmpresa.Trim(), "@opcion", tnOpcion, "@estado", tlValor);
        }

        /// <summary>Cambia una opción general (COMUNES!OPCFLAG por su código, el valor S50, común a todas las empresas).</summary>
        public static void _ModificarOpclag(int tnOpcion, bool tlValor)
        {
            _Ejecuta("UPDATE " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " SET s50 = @valor WHERE codigo = @opcion", "@valor", tlValor, "@opcion", tnOpcion);
        }

        /// <summary>
        /// Pone la opción de régimen especial de criterio de caja (RECC, 30041) de la empresa como
        /// su criterio de caja (EMPRESA.CRITCAJA). Sin empresa no hay nada que revisar.
        /// </summary>
        public static void _RevisarOpcempRECC(string tcEmpresa, bool tlCriterioCaja)
        {
            if (!string.IsNullOrWhiteSpace(tcEmpresa))
                _ModificarOpcemp(30041, "WL_RECC", tcEmpresa, tlCriterioCaja);
        }

        /// <summary>Entorno de la conexión con FACeB2B (producción si no se ha configurado otro).</summary>
        public static eEntornos _EntornoFaceB2B()
        {
            string lcEntorno = LeerConfigIni("[ENTORNO_FACEB2B]");
            eEntornos loEntorno;
            return Enum.TryParse(lcEntorno, true, out loEntorno) ? loEntorno : Enum.GetValues(typeof(eEntornos)).Cast<eEntornos>().Max();
        }

        /// <summary>
        /// Dirección de los servicios web, con la barra final, de la que cuelgan sus servicios
        /// ("WS/"...): la etiqueta [SERVICES] del config.ini; sin ella, este equipo.
        /// </summary>
        public static string _GetEntornoServices()
        {
            string lcUrl = LeerConfigIni("[SERVICES]").Trim();
            if (lcUrl.Length == 0)
                lcUrl = "http://127.0.0.1/";
            return lcUrl.EndsWith("/") ? lcUrl : lcUrl + "/";
        }

        #endregion Opciones de empresa
    }
}
