/*
 * Validates the service header, looks up serial numbers, and turns a service into a sales budget
 * or a delivery note. _Generar_Documento saves the service first and copies the target values into
 * fields. For delivery notes it also recovers and re-checks stock. It then builds a parameter
 * dictionary and, by document type, hands it to _To_Presuven_Services,
 * _To_Presuven_Desglosado_Services or _To_Albaran_Services. The plain budget route writes the
 * budget number, letter and year back into the service, and _ExistePresuven, CargarPresupuesto and
 * _TotalPresupuesto read those values back.
 */
using System;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.interficies.Diccionario;
using brinoria.@global.Diccionarios;
using gardenix.services.Negocio.Clases;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace gardenix.services.Negocio.Documentos
{
    /// <summary>
    /// Definición de la clase Services
    /// </summary>
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        /// <summary>
        /// Tipo de documento presupuesto de venta
        /// </summary>
        private const int TIPODOC_PRESUPUESTO = 4;

        /// <summary>
        /// Tipo de documento presupuesto de venta desglosado
        /// </summary>
        private const int TIPODOC_PRESUPUESTO_DESGLOSADO = 5;

        #region Métodos

        /// <summary>
        /// Realiza la validación de la cabecera de la clase antes de guardar 
        /// </summary>
        /// <param name="lMensaje">Indica si se informa el mensaje de error</param>
        /// <returns>True si la cabecera es válida</returns>
        public bool _Cabecera_Minima(bool lMensaje = true)
        {
            bool llResul = true;

            // The only rule checked is that the trimmed problem text is not empty; a value of only
            // spaces fails too.
            if (llResul && string.IsNullOrEmpty(_Problema.Trim()))
            {
                // With lMensaje false the check stays silent and leaves _Error_Message as it was,
                // but still returns false, so callers can probe validity without side effects on
                // the form.
                if (lMensaje)
                {
                    _Error_Message = "No se puede dejar en blanco el problema.";
                    if (_FormMante != null)
                    {
                        // The error is attached to the "_Problema" control only when a maintenance
                        // form is attached to this document.
                        _FormMante._SetError_OnControl("_Problema", _Error_Message);
                    }
                }

                llResul = false;
            }

            return llResul;
        }

        public bool _ConsultaBorrado()
        {
            bool llResul = true;
            // The question is only asked when client and service type are filled but the problem
            // is blank, which is exactly the state that _Cabecera_Minima would refuse to save. In
            // every other case the method returns true without asking.
            if (string.IsNullOrEmpty(_Problema.Trim()) && !string.IsNullOrEmpty(_Cliente.Trim()) && !string.IsNullOrEmpty(_TipoServicio.Trim()))
            {
                // Returns true only if the user answers Yes; the default button is the second one
                // (No), so pressing Enter keeps the document.
                llResul = _MessageBox("No se ha informado el texto del problema que es obligatorio para poder guardar. Si continua se borrará el documento,\n¿Desea borrarlo?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes;
            }
            return llResul;
        }

        public bool _ComprobarSerieValida(string tcSerie, ref string tcArticulo, ref string tcCliente)
        {
            bool llResul = true;
            // The lookup is skipped, and the result stays true, when the serial is empty, equals
            // the previously stored _OldSerie, or the service is already finished (_Acabado).
            if (!string.IsNullOrEmpty(tcSerie) && tcSerie != _OldSerie && !_Acabado)
            {
                // Passing true restricts the search to serials whose Baja flag is 'S'.
                DataRow loDatarow = _GetSerie(tcSerie, true);
                if (loDatarow != null)
                {
                    // On success the article and client of the serial are returned through the ref
                    // parameters; on failure they keep the caller's values.
                    tcArticulo = Convert.ToString(loDatarow["ARTICULO"]);
                    tcCliente = Convert.ToString(loDatarow["CLIENTE"]);
                }
                else
                {
                    llResul = false;
                    // The message and the "_Serie" control error are set on failure regardless of
                    // any message flag.
                    _Error_Message = "El código de serie no existe o no es baja en nuestros almacenes";
                    if (_FormMante != null)
                    {
                        _FormMante._SetError_OnControl("_Serie", _Error_Message);
                    }
                }
            }
            return llResul;
        }

        public DataRow _GetSerie(string tcSerie, bool tbFiltrarBaja = true)
        {
            DataRow result = null;
            DataTable dtS = new DataTable();

            // An empty serial never reaches the database and yields null.
            if (!string.IsNullOrEmpty(tcSerie))
            {
                // The table name comes from DB.SQLDatabase for "COMUNES"/"COMPRAS", and the serial
                // is quoted through DB.SQLString. The Baja filter is appended only when
                // tbFiltrarBaja is true.
                if (DB.SQLExec(string.Format("SELECT ARTICULO, CLIENTE, BAJA FROM {0} WHERE SERIE = {1} {2}",
                    DB.SQLDatabase("COMUNES", "COMPRAS"), DB.SQLString(tcSerie), tbFiltrarBaja ? " AND Baja = 'S' " : ""), ref dtS, -1))
                {
                    // Only the first matching row is returned; if the query fails or finds
                    // nothing, the result stays null.
                    if (dtS.Rows.Count > 0)
                    {
                        result = dtS.Rows[0];
                    }
                }
            }
            return result;
        }

        #endregion

        #region SOLO LECTURA por Traspaso
        /// <summary>
        /// Si _Solo_Lectura_disabled es TRUE ,esta clase gestiona el solo lectura sin ejecutar ningún método en la base de datos que invalide la optimización 
        /// </summary>
        public bool _Solo_Lectura_disabled
        {
            get
            {
                return _llSoloLecturaDisabled;
            }
            set
            {
                // Setting the flag in either direction also switches off the read-only
                // optimisation and clears the cached read-only value.
                _llSoloLecturaDisabled = value;
                ActivaOptimizacionSoloLectura(false);

            }
        }

        protected internal void ActivaOptimizacionSoloLectura(bool tlActiva)
        {
            _llOptimizaSoloLectura = tlActiva;
            if (!tlActiva)
            {
                // Deactivating resets the nullable cache _llSoloLectura to null, so no earlier
                // read-only answer stays stored.
                _llSoloLectura = null;
            }
        }
        private T GetParameterValue<T>(Dictionary<string, object> parameters, string paramname)
        {
            // The default of T is boxed first, so a missing key returns default(T), for example 0
            // for int.
            object loValor = default(T);
            if (parameters.ContainsKey(paramname))
            {
                // When the key exists, TryGetValue replaces the default with the stored object,
                // which is then cast to T.
                parameters.TryGetValue(paramname, out loValor);
            }
            return (T)loValor;
        }
        #endregion
        public ServiceMateriales _Materiales
        {
            get
            {
                return _oMateriales;
            }
        }
        /// <summary>
        /// Genera el documento final 
        /// </summary>
        /// <param name="tipoDocumento">Tipodocumento que va a generar</param>
        /// <param name="serie">Serie que va a tener el documento</param>
        /// <param name="cliente">cliente</param>
        /// <param name="vendedor">vendedor</param>
        /// <param name="almacen">almacén que se utilizará para generarlo</param>
        /// <param name="obra">obra.</param>
        /// <param name="tdFechaAlbaran">fecha</param>
        /// <param name="env_cli"> env_cli</param>
        /// <param name="formapago"> forma de pago</param>
        /// <param name="_Mensaje_Error">error solo </param>
        /// <param name="tnCambioFactura">Cambio a aplicar</param>
        /// <param name="facturarAlbaran">Indica si se factura un albarán</param> 
        /// <param name="tipoActualizacionAlbaran">0 Solo cabecera,1 Eliminar Lineas</param> 
        /// <returns>Número del documento generado</returns>
        public string _Generar_Documento(int tipoDocumento, string serie, string cliente, string vendedor, string almacen, string obra, DateTime tdFechaAlbaran, int env_cli, string formapago, string operario, ref string _Mensaje_Error, decimal? tnCambioFactura = null, bool facturarAlbaran = false,
                                            int tipoActualizacionAlbaran = -1, bool contabilizarfactura = false, int precioSegun = 0, Boolean lBorraCabeceraAlActualizarDocumentoVinculado = true)
        {
            bool llResul = true;
            bool hayStock = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stock"));
            string tcNumero = string.Empty;
            _lBorraCabeceraAlActualizarDocumentoVinculado = lBorraCabeceraAlActualizarDocumentoVinculado;

            // The service itself is saved before anything else; if that fails, nothing is
            // generated and the empty string signals failure.
            if (!_Save())
            {
                return "";
            }
            // These fields keep the generation parameters on the instance for the conversion
            // routines. For example, _tipoActualizacionAlbaran drives the branch taken in
            // _To_Presuven_Desglosado_Services.
            serie_AGenerar = serie;
            cliente_AGenerar = cliente;
            vendedor_AGenerar = vendedor;
            almacen_AGenerar = almacen;
            obra_AGenerar = obra;
            tdFechaAlbaran_AGenerar = tdFechaAlbaran;
            formapago_AGenerar = formapago;
            tnCambioFactura_AGenerar = tnCambioFactura;
            _tipoActualizacionAlbaran = tipoActualizacionAlbaran;
            _precioSegun = precioSegun;
            // A Cliente object for the target client is built here because its _Moneda becomes the
            // "divisa" parameter.
            toClienteNuevo = new Cliente(cliente_AGenerar);

            //Comprobamos si hay suficiente stock en el almacen
            if (tipoDocumento != TIPODOC_PRESUPUESTO && tipoDocumento != TIPODOC_PRESUPUESTO_DESGLOSADO)
            {
                // For delivery notes, all stock held by the materials is recovered first, so the
                // check below sees the quantities before this service's own deductions.
                _Materiales._RecuperarTodoStock();
            }
            foreach (ServiceMateriales.Linia loLinia in _Materiales)
            {
                // The stock check only runs when no delivery note is linked yet and the target is
                // not one of the two budget types.
                if (string.IsNullOrWhiteSpace(_Albaran) && tipoDocumento != TIPODOC_PRESUPUESTO && tipoDocumento != TIPODOC_PRESUPUESTO_DESGLOSADO)
                {
                    // A line is checked when the global "wl_stock" variable is on and the
                    // article's "stock" field is false.
                    bool descuentaStockEnAcabado = !Convert.ToBoolean(loLinia._oArticulo._Campo("stock")) && hayStock;
                    if (!string.IsNullOrWhiteSpace(loLinia._Articulo) && descuentaStockEnAcabado)
                    {
                        loLinia._oArticulo._Stock._Almacen = almacen;
                        loLinia._oArticulo._Stock._Fecha = tdFechaAlbaran;
                        loLinia._oArticulo._Stock._GetStock();
                        // Example: 3 units in the chosen warehouse at the given date and 5 units
                        // on the line give 3 - 5 = -2, so generation stops; exactly 5 in stock
                        // gives 0 and passes.
                        if (loLinia._oArticulo._Stock._Total_Existencias - loLinia._Unidades < decimal.Zero)
                        {
                            _MessageBox("No se puede generar el albarán." + Environment.NewLine + "No hay stock disponible para el artículo " + loLinia._Articulo + ".", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            llResul = false;
                            // The materials are reloaded and the loop ends at the first shortage.
                            // Later lines are then neither checked nor have their delivery note
                            // code cleared.
                            _Materiales._Load();
                            break;
                        }
                    }

                }
                //Si tiene asociado un albarán borramos los códigos 
                if ((loLinia._Albaran == _Albaran) && (loLinia._Alb_ejer == _AlbaranEjercicio) && (loLinia._Alb_let.Trim() == _AlbaranLetra))
                {
                    loLinia._CodigoAlbaran = "";
                }
            }

            if (llResul)
            {
                Dictionary<string, object> loParametrosDT = new Dictionary<string, object>();
                // These keys are what the conversion routines read. For example,
                // _To_Presuven_Services indexes "letra", "cliente", "obra", "formapago" and
                // "operario" directly, while optional flags are read with TryGetValue.
                loParametrosDT.Add("tipodoc", tipoDocumento);
                loParametrosDT.Add("fecha", tdFechaAlbaran);
                loParametrosDT.Add("cliente", cliente);
                loParametrosDT.Add("vendedor", vendedor);
                loParametrosDT.Add("obra", obra);
                loParametrosDT.Add("insertarcomen", true);
                loParametrosDT.Add("actcoste", true);
                loParametrosDT.Add("formapago", formapago);
                loParametrosDT.Add("almacen", almacen);
                loParametrosDT.Add("letra", serie);
                loParametrosDT.Add("divisa", toClienteNuevo._Moneda);

                // "cambio" and "actualizarcambio" are only present when an exchange rate was
                // passed.
                if (tnCambioFactura.HasValue)
                {
                    loParametrosDT.Add("cambio", Convert.ToDecimal(tnCambioFactura));
                    loParametrosDT.Add("actualizarcambio", true);
                }

                loParametrosDT.Add("facturarAlbaran", facturarAlbaran);
                loParametrosDT.Add("traspasoportes", true);
                loParametrosDT.Add("contabilizarfactura", contabilizarfactura);
                loParametrosDT.Add("env_cli", env_cli);
                loParametrosDT.Add("operario", operario);

                // Type 4 produces a plain budget, type 5 a broken-down budget, and any other value
                // goes to the delivery note conversion.
                switch (tipoDocumento)
                {
                    case TIPODOC_PRESUPUESTO:
                        tcNumero = _To_Presuven_Services(loParametrosDT, ref _Mensaje_Error);
                        break;
                    case TIPODOC_PRESUPUESTO_DESGLOSADO:
                        tcNumero = _To_Presuven_Desglosado_Services(loParametrosDT, ref _Mensaje_Error);
                        break;
                    default:
                        tcNumero = _To_Albaran_Services(loParametrosDT, ref _Mensaje_Error);
                        break;
                }

                // The service is reloaded after generation because the conversion routines can
                // save it with new link values.
                _Load();

            }
            // An empty number means either a failed stock check or a failed generation. In both
            // cases any stock recovered earlier is deducted again.
            if (string.IsNullOrWhiteSpace(tcNumero))
            {
                if (tipoDocumento != TIPODOC_PRESUPUESTO && tipoDocumento != TIPODOC_PRESUPUESTO_DESGLOSADO)
                {
                    // Deducting all stock again undoes the recovery done before the check, so a
                    // failed run leaves stock as it was; budgets never touched stock.
                    _Materiales._DescontarTodoStock();
                }
            }
            else if (tipoDocumento != TIPODOC_PRESUPUESTO && tipoDocumento != TIPODOC_PRESUPUESTO_DESGLOSADO)
            {
                // Only a successfully generated delivery note marks the service finished, which
                // also makes _ComprobarSerieValida skip serial checks afterwards.
                _Acabado = true;
            }
            return tcNumero;
        }
        public string _To_Presuven_Services(Dictionary<string, object> toParam, ref string _Mensaje_Error)
        {
            // The company comes from the global "wc_empresa" variable, not from the service's own
            // _Empresa.
            string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string letra = toParam["letra"].ToString();
            string cliente = toParam["cliente"].ToString();
            string obra = toParam["obra"].ToString();
            string formapago = toParam["formapago"].ToString();
            string operario = toParam["operario"].ToString();
            int iLongCampoCommen = Convert.ToInt32(DiccionarioFactory.GetDiccionarioLenCampos().GetValue(KeyDiccionarioLenCampos.wn_notas));

            //---- New para Presuven
            obveVanPRESUP loPresu = new obveVanPRESUP();
            // An empty number is passed so the budget gets a new one; if none is assigned, the
            // failure is reported through _Error_Message and the ref message is left untouched.
            loPresu._New(empresa, letra, "");

            if (string.IsNullOrWhiteSpace(loPresu._Numero))
            {
                _Error_Message = "No se ha podido dar número en la generación del presupuesto.";
                return "";
            }
            loPresu._Cabecera._Cliente = cliente;
            loPresu._Cabecera._Obra = obra;
            // env_cli goes through GetParameterValue, so a missing key gives 0 instead of
            // throwing.
            loPresu._Cabecera._Env_cli = GetParameterValue<int>(toParam, "env_cli");
            loPresu._Cabecera._FormaPago = formapago;
            loPresu._Cabecera._Operario = operario;

            // The trimmed problem text becomes a first description-only line, added only when it
            // is not blank.
            if (!string.IsNullOrWhiteSpace(_Problema))
            {
                string lcDefinicion = _Problema.Trim();
                {
                    obveVanLinPRESUP loLin = loPresu._AddLinea();
                    loLin._Definicion = lcDefinicion;
                }
            }
            // The service's article, if any, is added as a second line with one unit.
            if (!string.IsNullOrWhiteSpace(_Articulo))
            {
                obveVanLinPRESUP loLin = loPresu._AddLinea();
                loLin._Articulo = _Articulo;
                loLin._Unidades = 1;
            }

            loPresu._Save();

            //Almacenamos el presuven en las notas de servicios.
            _Presuven = loPresu._Numero;
            _PresuvenLetra = loPresu._Letra;
            _PresuvenEjer = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _Save();
            _Mensaje_Error = loPresu._Mensaje_Error;

            return loPresu._Numero;
        }
        public bool _ExistePresuven() {
            bool lResult = false;
            string lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // Without a stored budget number there is nothing to look up, so no query is made.
            if (string.IsNullOrWhiteSpace(_Presuven))
            {
                return false;
            }

            // Looks up NUMERO in C_PRESUV of the GESTION database by company, number and letter;
            // any non-blank value counts as existing. The year is not part of the match.
            lResult = !string.IsNullOrWhiteSpace(DB.SQLValor("C_PRESUV", new string[] { "EMPRESA", "NUMERO", "LETRA" }, new object[] { lcEmpresa, _Presuven, _PresuvenLetra }, "NUMERO", "GESTION").ToString());

            return lResult;
        }
        public obveVanPRESUP CargarPresupuesto()
        {
            obveVanPRESUP loPresuprovenEntrega = new obveVanPRESUP();
            // The object is returned even when _Load fails, so callers get an empty budget rather
            // than null.
            loPresuprovenEntrega._Load(_Empresa, _Presuven, _PresuvenLetra, _PresuvenEjer);
            return loPresuprovenEntrega;
        }
        public decimal _TotalPresupuesto()
        {
            decimal lnResult = new decimal();
            obveVanPRESUP loPresuprovenEntrega = new obveVanPRESUP();
            // A budget that cannot be loaded gives a total of zero.
            if (loPresuprovenEntrega._Load(_Empresa, _Presuven, _PresuvenLetra, _PresuvenEjer))
            {
                lnResult = loPresuprovenEntrega._Pie._TotalImporte;
            }
            return lnResult;
        }

        public string _To_Presuven_Desglosado_Services(Dictionary<string, object> toParam, ref string _Mensaje_Error)
        {
            int liTipoDoc = 0;
            DateTime ldFecha;
            string lcAlmacen = "";
            string lcCliente = "";
            string lcVendedor = "";
            string lcOperario = "";
            string lcObra = "";
            obveVanPRESUP loDocumentoDestino = null;
            bool lbactcoste = false;
            bool lbcoment = false;
            string lcFormaPago = "";
            string lcNumeroAalbaran = "";
            // ConfiguracionTraspasoVenta reads the parameter dictionary built in
            // _Generar_Documento, and its values are copied into locals below.
            ConfiguracionTraspasoVenta loConfiguracionTraspaso = new ConfiguracionTraspasoVenta(toParam);

            liTipoDoc = loConfiguracionTraspaso._TipoDoc;
            ldFecha = loConfiguracionTraspaso._Fecha;
            lcAlmacen = loConfiguracionTraspaso._Almacen;
            lcCliente = loConfiguracionTraspaso._Cliente;
            lcVendedor = loConfiguracionTraspaso._Vendedor;
            lcOperario = loConfiguracionTraspaso._Operario;
            loDocumentoDestino = (obveVanPRESUP)loConfiguracionTraspaso._DocumentoDestino;
            lcObra = loConfiguracionTraspaso._Obra;
            lbactcoste = loConfiguracionTraspaso._ActualizarCoste;
            lcFormaPago = loConfiguracionTraspaso._FormaPago;
            lbcoment = loConfiguracionTraspaso._InsertarComentario;

            bool lbfacturaralbaran = false;
            // Optional flags are read with TryGetValue and a null check, so a missing key leaves
            // false or 0.
            if (toParam.TryGetValue("facturarAlbaran", out object valorfacturaralbaran) && valorfacturaralbaran != null) {
                lbfacturaralbaran = (bool)valorfacturaralbaran;
            }

            // lcrefaux2 holds the configured target number and lcEmpresa the configured letter;
            // both are later used to create the target document.
            string lcrefaux2 = loConfiguracionTraspaso._Numero;
            string lcEmpresa = loConfiguracionTraspaso._Letra;

            bool lbcontabilizarfactura = false;
            if (toParam.TryGetValue("contabilizarfactura", out object valorcontabilizarfactura) && valorcontabilizarfactura != null)
            {
                lbcontabilizarfactura = (bool)valorcontabilizarfactura;
            }

            int lienv_cli = 0;
            if (toParam.TryGetValue("env_cli", out object valorenvcli) && valorenvcli != null)
            {
                lienv_cli = (int)valorenvcli;
            }


            bool lbNuevoAlbaran = false;

            // Only a service already linked to a document (_Albaran) can reuse it; otherwise a new
            // target document is created further down.
            if (!string.IsNullOrEmpty(_Albaran))
            {
                switch (_tipoActualizacionAlbaran)
                {
                    case 0:

                        // In mode 0 the configured number and letter are replaced by the linked
                        // document's, and the existing budget is loaded with the linked year.
                        loConfiguracionTraspaso._Numero = _Albaran;
                        loConfiguracionTraspaso._Letra = _AlbaranLetra;
                        lcrefaux2 = loConfiguracionTraspaso._Numero;
                        lcEmpresa = loConfiguracionTraspaso._Letra;

                        loDocumentoDestino = new obveVanPRESUP();
                        if (!loDocumentoDestino._Load(_Empresa, lcrefaux2, lcEmpresa, _AlbaranEjercicio))
                        {
                            // If loading fails, the target becomes null, and the block after the
                            // switch creates a new document with the linked number and letter.
                            loDocumentoDestino = null;
                        }

                        // The service is saved between loading the target and changing its lines.
                        _Save();
                        if (loDocumentoDestino != null && !_lBorraCabeceraAlActualizarDocumentoVinculado)
                        {
                            // Lines are deleted from last to first. The loop stops at the first
                            // delete that fails and leaves an error message.
                            for (int i = loDocumentoDestino._Lineas.Count - 1; i >= 0; i--)
                            {
                                if (!loDocumentoDestino._Lineas[i]._Delete(false, false, false) && !string.IsNullOrWhiteSpace(loDocumentoDestino._Mensaje_Error))
                                {
                                    break;
                                }

                            }
                            if (!string.IsNullOrWhiteSpace(loDocumentoDestino._Mensaje_Error))
                            {
                                _Mensaje_Error = loDocumentoDestino._Mensaje_Error;
                                // On a delete error, the letter padded left to 2 and the number
                                // padded right to 10 are returned. For example, letter "A" and
                                // number "123" give " A-123       ".
                                return loDocumentoDestino._Letra.ToString().PadLeft(2, ' ') + "-" + loDocumentoDestino._Numero.ToString().PadRight(10, ' ');
                            }

                            _Refresh();
                        }
                        break;
                    // Mode 1 falls through to default and does nothing, so the configured target
                    // document is used.
                    case 1:

                    default:
                        break;
                }
            }

            //si no se ha podido cargar el doc destino
            if (loDocumentoDestino == null)
            {

                loDocumentoDestino = new obveVanPRESUP();
                // A configured number is reused for the new document; otherwise an empty number is
                // passed.
                if (!string.IsNullOrWhiteSpace(lcrefaux2))
                {
                    loDocumentoDestino._New(_Empresa, lcEmpresa, lcrefaux2);
                }
                else
                {
                    loDocumentoDestino._New(_Empresa, lcEmpresa, "");
                }
                // lbNuevoAlbaran tells To_Documento that the target was just created rather than
                // loaded.
                lbNuevoAlbaran = true;
            }
            else
            {
                bool lbsololectura = loDocumentoDestino._Solo_Lectura;
            }

            // All configuration values are passed to To_Documento, whose return value is handed
            // back as this method's result. lcNumeroAalbaran is always empty here.
            string lcTipoDocumento = To_Documento(liTipoDoc, ldFecha, 2, loDocumentoDestino, lbNuevoAlbaran, lcCliente, lcVendedor, lcOperario, lcObra, lbactcoste, lcAlmacen, lcFormaPago, lbcoment, loConfiguracionTraspaso._ActualizarCambio, loConfiguracionTraspaso._Divisa, loConfiguracionTraspaso._Cambio, loConfiguracionTraspaso._TraspasoPortes, loConfiguracionTraspaso._Portes, lbfacturaralbaran, lbcontabilizarfactura, lienv_cli, lcNumeroAalbaran);
            // The target document's message is copied to the caller even when it is empty,
            // replacing any earlier value.
            _Mensaje_Error = loDocumentoDestino._Mensaje_Error;

            return lcTipoDocumento;

        }
    }
}
