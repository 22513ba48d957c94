#pragma warning disable 1591

namespace brinoria.docsven.Clases
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;

    using brinoria.cliente;
    using brinoria.db;
    using brinoria.@global;
    using brinoria.docsven.Forms;
    using brinoria.functions;
    using brinoria.listados.Procesos;

    using static brinoria.functions.FUNCTIONS;
    using PlantillasVenta = brinoria.docsven.PlantillasVenta;

    /// <summary>Clase para las plantillas de documentos.</summary>
    public class PlantillasDocumentos
    {
        #region Request.
        /// <summary>Propiedad DocumentoModificado (if this._DocumentoModificado).</summary>
        public bool _DocumentoModificado { get { return this._lDocumentoModificado; } set {this._lDocumentoModificado = value; } }
        /// <summary>Propiedad MsgError (if this._MsgError).</summary>
        public string _MsgError { get { return this._cMsgError; } set {this._cMsgError = value; } }
        /// <summary>Propiedad Documento del formulario (this._Documento = DOCVENT.</summary>
        public object _Documento { get { return this._oDocumento; } set { this._oDocumento = value; } }
        #endregion Request.

        #region Request private.
        /// <summary>Asigna True si se ha realizado algún cambio en el documento.</summary>
        private bool _lDocumentoModificado = false;
        /// <summary>Asigna un mensaje de error si ocurre algo.</summary>
        private string _cMsgError = string.Empty;
        /// <summary>Almacena el Form del documento para heredar las características.</summary>
        private dynamic _oDocumento = null;
        private PlantillasVenta _oPlantillaVenta = null;
        /// <summary>Formulario de plantillas.</summary>
        private frmPlantillasDocumentos _oFormPlantillas = null;
        /// <summary>Pantalla del formulario de plantillas.</summary>
        private string _Pantalla { get { return this._oFormPlantillas == null ? "" : this._oFormPlantillas._Pantalla; } }
        /// <summary>Defecto código de iva. Ej: IV21.</summary>
        private string _cDefIva = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();
        /// <summary>Variable de la moneda de la empresa.</summary>
        private string _cMonedaEmpresa = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>Diccionario del código de tarifa del documento y si su iva incluido.</summary>
        private Dictionary<string, bool> _dicTarifas;
        #endregion Request private.

        #region Datos.
        public class _PlantillaDocDatos
        {
            public bool _sel { get; set; }
            public String _codigo { get; set; } = "";
            public String _definicion { get; set; } = "";
            public String _codigo_divisa { get; set; } = "";
            public String _divisa { get; set; } = "";
            public bool _Iva_incluido { get; set; } = false;
            public String _abrev { get; set; } = "";

            public _PlantillaDocDatos(string codigo, string definicion, string divisa)
            {
                this._codigo = codigo;
                this._definicion = definicion;
                this._divisa = divisa;
            }
            /// <summary>Cargar plantillas desde la DataTable a una lista.</summary>
            public _PlantillaDocDatos(DataRow dtRow)
            {
                this._codigo = System.Convert.ToString(dtRow["codigo"]);
                this._definicion = System.Convert.ToString(dtRow["definicion"]);
                // Display text is the currency name plus its trimmed symbol in brackets, e.g. a
                // name and symbol give "Name (S)"; if the symbol is blank, only the name is shown.
                this._divisa = System.Convert.ToString(dtRow["divisa"]).Trim() + (string.IsNullOrWhiteSpace(System.Convert.ToString(dtRow["simbolo"])) ? "" : " (" + System.Convert.ToString(dtRow["simbolo"]).Trim() + ")");
                this._codigo_divisa = System.Convert.ToString(dtRow["codigo_divisa"]);
                // A template with no tariff, or an unmatched one, gives a DBNull from the left
                // join and keeps the default of false.
                if (dtRow["iva_incluido"] != System.DBNull.Value) { this._Iva_incluido = System.Convert.ToBoolean(dtRow["iva_incluido"]); }
                this._abrev = System.Convert.ToString(dtRow["abrev"]);
            }
        }

        /// <summary>Líneas de una plantilla de documento.</summary>
        public class _PlantillaDocLineas
        {
            public string _Plantilla { get; set; } = string.Empty;
            public string _Articulo { get; set; } = string.Empty;
            public string _Definicion { get; set; } = string.Empty;
            public string _Talla { get; set; } = string.Empty;
            public string _Color { get; set; } = string.Empty;
            public decimal _Cajas { get; set; }
            public decimal _Unidades { get; set; }
            public decimal _Peso { get; set; }
            public bool _CalcularPrecio { get; set; }
            public decimal _Precio { get; set; }
            public decimal _PrecioIva { get; set; }
            public decimal _PrecioDivisa { get; set; }
            public decimal _PrecioDivisaIva { get; set; }
            public bool _CalcularDescuentos { get; set; }
            public decimal _Dto1 { get; set; }
            public decimal _Dto2 { get; set; }
            public string _TipoIva { get; set; } = string.Empty;
            public string _Cuenta { get; set; } = string.Empty;
            public string _Escandal { get; set; } = string.Empty;
            public decimal _Coste { get; set; }

            public _PlantillaDocLineas(string plantilla, string articulo, string definicion, string talla, string color, decimal cajas, decimal unidades, decimal peso, bool calcularPrecio, decimal precio, decimal precioIva, decimal precioDivisa, decimal precioDivisaIva, decimal dto1, decimal dto2, string tipoIva, string cuenta, string escandal, decimal coste, bool calcularDescuentos)
            {
                this._Plantilla = plantilla;
                this._Articulo = articulo;
                this._Definicion = definicion;
                this._Talla = talla;
                this._Color = color;
                this._Cajas = cajas;
                this._Unidades = unidades;
                this._Peso = peso;
                this._CalcularPrecio = calcularPrecio;
                this._Precio = precio;
                this._PrecioIva = precioIva;
                this._PrecioDivisa = precioDivisa;
                this._PrecioDivisaIva = precioDivisaIva;
                this._CalcularDescuentos = calcularDescuentos;
                this._Dto1 = dto1;
                this._Dto2 = dto2;
                this._TipoIva = tipoIva;
                this._Cuenta = cuenta;
                this._Escandal = escandal;
                this._Coste = coste;
            }

            /// <summary>Cargar la línea desde una línea de plantilla de venta.</summary>
            public _PlantillaDocLineas(brinoria.docsven.PlantillasVenta.LineasPlantilla.LineaPlantilla loLinea)
            {
                this._Plantilla = loLinea._Plantilla;
                this._Articulo = loLinea._Articulo;
                this._Definicion = loLinea._Definicion;
                this._Talla = loLinea._Talla;
                this._Color = loLinea._Color;
                this._Cajas = loLinea._Cajas;
                this._Unidades = loLinea._Unidades;
                this._Peso = loLinea._Peso;
                this._CalcularPrecio = loLinea._CalcularPrecio;
                this._Precio = loLinea._Precio;
                this._PrecioIva = loLinea._PrecioIVA;
                this._PrecioDivisa = loLinea._PrecioDivisa;
                this._PrecioDivisaIva = loLinea._PrecioDivisaIVA;
                this._CalcularDescuentos = loLinea._CalcularDescuentos;
                this._Dto1 = loLinea._Dto1;
                this._Dto2 = loLinea._Dto2;
                this._TipoIva = loLinea._TipoIVA;
                this._Cuenta = loLinea._Cuenta;
                this._Escandal = loLinea._Escandallo;
                this._Coste = loLinea._Coste;
            }
        }
        #endregion Datos.

        /// <summary>Métodos para las plantillas.</summary>
        public PlantillasDocumentos() { }

        /// <summary>Pantalla donde se mostrarán las plantillas de documentos separadas por codigo.</summary>
        public void _Show()
        {
            // The form gets this instance, and the confirmation prompts are tied to it; ShowDialog
            // blocks until it closes.
            this._oFormPlantillas = new frmPlantillasDocumentos(this);
            _oFormPlantillas.ShowDialog();
        }

        /// <summary>Cargar desde la base de datos las plantillas y añadirlas a un List.</summary>
        public List<_PlantillaDocDatos> _CargarPlantillas()
        {
            var listDatos = new List<_PlantillaDocDatos>();
            var dt = this.GetPlantillas();
            // A null or empty result gives an empty list, never null.
            if (dt != null && dt.Rows.Count != 0) { dt.AsEnumerable().ToList().ForEach(r => listDatos.Add(new _PlantillaDocDatos(r))); } // Dentro en un List<_PlantillaDocumento>.
            _DisposeDatatable(dt);
            return listDatos;
        }

        /// <summary>Comprueba que existen plantillas.</summary>
        public bool _ExistenPlantillas()
        {
            var dt = this.GetPlantillas();
            // Counts as existing only when at least one row is returned; a null table counts as
            // none.
            var exist = dt != null && dt.Rows.Count != 0;
            _DisposeDatatable(dt);
            return exist;
        }

        /// <summary>Cargar plantilla de documento realizando todo el proceso.</summary>
        /// <returns>True capturada la plantilla.</returns>
        public bool _CapturarPlantilla(string tcCodigo)
        {
            // The error from any earlier capture is cleared so a stale message isn't reported.
            this._MsgError = string.Empty;

            // Carga la plantilla en una clase de consulta.
            this._oPlantillaVenta = new PlantillasVenta(tcCodigo);
            // An empty code after loading means the template was not found.
            if (string.IsNullOrEmpty(this._oPlantillaVenta._Codigo)) { this._MsgError = "La plantilla con código " + tcCodigo + " no existe."; return false; }
            if (this._oDocumento == null) { this._MsgError = "No existe documento"; return false; }
            // A read-only document can't take template lines, so the capture stops before anything
            // is changed.
            if (this._oDocumento._Solo_Lectura) { this._cMsgError = "No se permite añadir nuevas líneas en el documento"; return false; }

            return this.DocumentoActualizar();
        }

        /// <summary>Cargar todas las líneas de la plantilla en el documento.</summary>
        private bool DocumentoActualizarLineas()
        {
            var loProceso = new GenerarDocumentosVenta();

            loProceso._GenerarDocumentoLineas(this._oDocumento, this._oPlantillaVenta);

            return true;
        }

        /// <summary>Actualiza el documento con los datos de la plantilla entera.</summary>
        private bool DocumentoActualizar()
        {
            bool lbUpdated = true;

            // An empty document can take the template's currency and header; one with lines is
            // only checked for compatibility and keeps its header.
            if (this._oDocumento._Documento_Vacio())
            {   // No tiene líneas en el documento.
                lbUpdated = this.DocumentoActualizarSinLineas(); // Actualiza solo la cabecera sin líneas.
            }
            else
            {   // Tiene líneas en el documento.
                lbUpdated = this.DocumentoActualizarConLineas();
            }

            if (lbUpdated)
            {
                // DocumentoActualizarLineas always returns true here, so the branch that calls
                // _Save is never taken.
                if (this.DocumentoActualizarLineas()) { this._DocumentoModificado = true; }
                else { this._oDocumento._Save(); }
            }

            return lbUpdated;
        }

        /// <summary>Actualiza o no la cabecera.</summary>
        private bool DocumentoActualizarSinLineas()
        {
            if (this.PlantillaCabeceraDatos())
            {
                var dialogResult = DialogResult.No;
                // Without the form the answer stays No: the currency is still copied but the other
                // header fields are left alone.
                if (this._oFormPlantillas != null)
                {
                    string msgId = "1D662F62-B0E1-4D43-BB98-70E76C0C49A8";
                    dialogResult = _MessageBox(_MessageBoxAutomatico(this._Pantalla, msgId), "¿Desea actualizar los campos de cabecera de documento a los existentes en la plantilla?", "Plantillas de documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this._oFormPlantillas);
                }

                // The currency is applied before the header fields whatever the user answers, so
                // the exchange rate is already set when the tariff and other fields change.
                this.DocumentoActualizarDivisa();
                if (dialogResult == DialogResult.Yes) { this.DocumentoActualizarCabecera(); }
            }
            else { this.DocumentoActualizarDivisa(); } // En las plantillas siempre debería de tener algún dato en la cabecera.

            return true;
        }

        /// <summary>Actualiza con líneas en el documento.</summary>
        private bool DocumentoActualizarConLineas()
        {
            // A document that already has lines can't change currency, because its existing
            // amounts would no longer match, so a currency mismatch always stops the capture; a
            // blank template currency keeps the document's currency.
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Divisa) && this._oDocumento._Divisa != this._oPlantillaVenta._Divisa)
            {
                this._cMsgError = "La divisa de la plantilla es distinta a la divisa del documento. Imposible capturar dicha plantilla.";
                return false;
            }

            var lcMsg = string.Empty;
            var lcMsgCodes = string.Empty;
            var lcTarifaPlant = string.Empty;
            var lcTarifaDoc = string.Empty;
            var tlPlantillaTarifaIvaInc = false;
            var tlDocTarifaIvaInc = false;

            this.GetTarifaPlantilla(ref lcTarifaPlant, ref tlPlantillaTarifaIvaInc);
            this.GetTarifaDocumento(ref lcTarifaDoc, ref tlDocTarifaIvaInc);

            // Si el código de tarifa es distinto pero con el mismo iva incluido o no incluido. Significa que los precios difieren.
            if (lcTarifaPlant != lcTarifaDoc && tlDocTarifaIvaInc == tlPlantillaTarifaIvaInc)
            {
                lcMsgCodes = "3E8C91B8-ED14-403D-B484-7385D1382198";
                lcMsg = "La tarifa del documento es diferente a la de la plantilla. El precio a capturar será el indicado en la plantilla.";
            }
            else if (lcTarifaPlant != lcTarifaDoc && tlDocTarifaIvaInc != tlPlantillaTarifaIvaInc)
            {   // Si los códigos de tarifa son diferentes y sus iva incluido distintos (imposible calcular los precios).
                // The warning shows only when at least one line keeps a fixed price
                // (CalcularPrecio false); lines that recalculate their price do not depend on the
                // template tariff's VAT mode.
                if (this._oPlantillaVenta._Lineas._Items.AsEnumerable().Where(x => !x._CalcularPrecio).ToList().Count > 0) // Las líneas que se calculan precios.
                {   // Las tarifas con distinto código + las líneas de las plantillas con precio sin calcular + el documento con líneas.
                    lcMsgCodes = "1D8B91CC-BA28-814E-C313-6254E2345549";
                    string lcTarifaDoc_IvaInc = this._cDefIva + (tlDocTarifaIvaInc ? " " : " no ") + "incluido";
                    string lcTarifaPlant_IvaInc = this._cDefIva + (tlPlantillaTarifaIvaInc ? " " : " no ") + "incluido";
                    lcMsg = "La tarifa del documento es con " + lcTarifaDoc_IvaInc + " y la tarifa de la plantilla es con " + lcTarifaPlant_IvaInc + ". Los precios no se pueden capturar.";
                }
            }

            if (!string.IsNullOrEmpty(lcMsg))
            {
                // With no templates form there is nobody to confirm, so a warning cancels the
                // capture rather than going ahead silently.
                if (this._oFormPlantillas == null) { return false; }
                lcMsg = lcMsg + Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar?";
                if (_MessageBox(_MessageBoxAutomatico(this._Pantalla, lcMsgCodes), lcMsg, "Plantillas de documentos", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, this._oFormPlantillas) == DialogResult.No) { return false; }
            }

            return true;
        }

        #region Tarifa.
        private void GetTarifaPlantilla(ref string tcTarifa, ref bool tlIvaInc)
        {
            // The outputs are reset first, so a template without a tariff compares as an empty
            // code with VAT not included.
            tlIvaInc = false;
            tcTarifa = string.Empty;
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Tarifa))
            { // La plantilla está configurada.
                tcTarifa = this._oPlantillaVenta._Tarifa;
                tlIvaInc = this.GetTarifaIvaIncluido(tcTarifa);
            }
        }

        private void GetTarifaDocumento(ref string tcTarifa, ref bool tlIvaInc)
        {
            tlIvaInc = false;

            // Fallback order for the document's tariff: the header first, then the customer's
            // sales tariff, then the company default. Only the first non-blank value is used.
            tcTarifa = (string)this._oDocumento._Cabecera._Tarifa;
            if (string.IsNullOrWhiteSpace(tcTarifa))
            { // Principal: cabecera documento.
                tcTarifa = (string)this._oDocumento._Cabecera._oCliente._TarifaVenta;
                if (string.IsNullOrWhiteSpace(tcTarifa))
                { // Secundario: cliente.
                    tcTarifa = EW_GLOBAL._Empresa._TarifaPret;
                }
            }

            if (!string.IsNullOrWhiteSpace(tcTarifa)) { tlIvaInc = this.GetTarifaIvaIncluido(tcTarifa); }
        }

        private bool GetTarifaIvaIncluido(string tcCodigo)
        {
            if (!this.GetTarifas()) { return false; }
            // An unknown or empty tariff code counts as VAT not included, the same as a failed
            // load, so the two cases cannot be told apart here.
            return this._dicTarifas.ContainsKey(tcCodigo) && this._dicTarifas[tcCodigo];
        }

        /// <summary>Se cargan las tarifas en un diccionario con el código de tarifa y si contiene iva incluido.</summary>
        private bool GetTarifas()
        {
            // The dictionary is loaded once per instance and kept; if the load failed it stays
            // null, so the query runs again on the next call.
            if (this._dicTarifas != null) { return true; } // Ya está cargado, no se vuelve a generar.

            var lcSql = $@"select codigo, iva_inc from {DB.SQLDatabase("gestion", "tarifas")}";
            var dt = new DataTable();
            DB.SQLExec(lcSql, ref dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                try
                { // En caso de duplicados no habrá error.
                    // ToDictionary throws on a repeated "codigo", and the catch only logs it, so
                    // with duplicate tariff codes _dicTarifas stays null and every tariff reads as
                    // VAT not included.
                    this._dicTarifas = dt.AsEnumerable().ToDictionary(row => row.Field<string>("codigo"), row => row.Field<bool>("iva_inc"));
                }
                catch (Exception ex) { DB.Registrar_Error(new Exception(ex.Message)); }
            }
            _DisposeDatatable(dt);
            if (this._dicTarifas != null) { return true; }
            return false;
        }
        #endregion Tarifa.

        /// <summary>Actualiza la divisa en la cabecera.</summary>
        private bool DocumentoActualizarDivisa()
        {
            // A blank template currency or one equal to the document's leaves the currency and
            // exchange rate untouched.
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Divisa) && this._oPlantillaVenta._Divisa != (string)this._oDocumento._Divisa)
            {
                this._oDocumento._Divisa = this._oPlantillaVenta._Divisa; // Asigna la divisa a la del documento.
                // Falls back to the company currency if the assigned value comes back blank.
                this._oDocumento._Divisa = string.IsNullOrWhiteSpace(this._oDocumento._Divisa) ? this._cMonedaEmpresa : this._oDocumento._Divisa;

                // Convertir en Sub, ya que fuerza la asignación del cambio por defecto/0 en caso de venir a través de una plantilla de documento.
                this._oDocumento._Cabecera._Cambio = this.cambioAsignar();
            }

            return true;
        }

        /// <summary>Actualiza la cabecera del documento.</summary>
        private bool DocumentoActualizarCabecera()
        {
            // Each header field is overwritten only when the template has a non-blank value that
            // differs; blank template fields keep the document's value.
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Almacen) && this._oPlantillaVenta._Almacen != this._oDocumento._Cabecera._Almacen) { this._oDocumento._Cabecera._Almacen = this._oPlantillaVenta._Almacen; }
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Vendedor) && this._oPlantillaVenta._Vendedor != this._oDocumento._Cabecera._Vendedor) { this._oDocumento._Cabecera._Vendedor = this._oPlantillaVenta._Vendedor; }
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._FormaPago) && this._oPlantillaVenta._FormaPago != this._oDocumento._Cabecera._FormaPago) { this._oDocumento._Cabecera._FormaPago = this._oPlantillaVenta._FormaPago; }
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Tarifa) && this._oPlantillaVenta._Tarifa != this._oDocumento._Cabecera._Tarifa) { this._oDocumento._Cabecera._Tarifa = this._oPlantillaVenta._Tarifa; }
            if (!string.IsNullOrWhiteSpace(this._oPlantillaVenta._Operario) && this._oPlantillaVenta._Operario != this._oDocumento._Cabecera._Operario) { this._oDocumento._Cabecera._Operario = this._oPlantillaVenta._Operario; }

            return true;
        }

        /// <summary>Comprueba que tenga al menos algún registro cabecera.</summary>
        private bool PlantillaCabeceraDatos() { return !string.IsNullOrWhiteSpace(this._oPlantillaVenta._Almacen) || !string.IsNullOrWhiteSpace(this._oPlantillaVenta._Vendedor) || !string.IsNullOrWhiteSpace(this._oPlantillaVenta._FormaPago) || !string.IsNullOrWhiteSpace(this._oPlantillaVenta._Tarifa) || !string.IsNullOrWhiteSpace(this._oPlantillaVenta._Operario); }

        /// <summary>Obtiene el valor del cambio de la divisa. Primero si coincide con el pactado del cliente, segundo en la propia divisa.</summary>
        private decimal cambioAsignar()
        {
            var lcDivisa = (string)this._oDocumento._Divisa;
            // The company's own currency always has a rate of 1, whatever the customer has agreed.
            if (lcDivisa == this._cMonedaEmpresa) { return decimal.One; }

            var loCliente = this._oDocumento._Cabecera._Cliente;
            var ldFecha = this._oDocumento._Cabecera._Fecha;

            // For any other currency the rate comes from the customer's agreed rate for that
            // currency on the document date.
            return (decimal)Cliente._CambioPactado(loCliente, lcDivisa, ldFecha);
        }

        /// <summary>Obtiene un DataTable con todas las plantillas en la tabla C_PLANT.</summary>
        private DataTable GetPlantillas()
        {
            // Left joins keep templates with no currency or tariff; those columns then come back
            // as DBNull.
            var lcSql = $@"
                             SELECT p.codigo, p.nombre as definicion, d.codigo as codigo_divisa, d.nombre as divisa, d.simbolo, t.iva_inc as iva_incluido, d.abrev 
                             FROM {DB.SQLDatabase("GESTION", "C_PLANT")} p
                             left join {DB.SQLDatabase("GESTION", "MONEDA")} d on p.divisa = d.codigo
                             left join {DB.SQLDatabase("GESTION", "TARIFAS")} t on t.codigo = p.tarifa 
                            order by codigo";
            var dt = new DataTable();
            DB.SQLExec(lcSql, ref dt);

            return dt;
        }
    }
}
#pragma warning restore 1591
