using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.db;
using brinoria.images.Properties;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.botones
{
    /// <summary>
    /// Botón base para abrir un browser
    /// </summary>
    public class btBrowDocuments : btBrowser
    {
        #region Variables

        protected internal string lcCampoMoneda = string.Empty;
        protected internal string lcCamposMoneda = string.Empty;
        protected internal string lcTitulosMoneda = string.Empty;
        protected internal string lcTablMoneda = string.Empty;
        protected internal string lcFactura = string.Empty;
        protected internal string lcEjercici = string.Empty;
        protected internal string lcEmpresa = string.Empty;
        protected internal string lcCondicion = string.Empty;
        protected internal string lcNombreCliente = string.Empty;
        protected internal string lcFecha = string.Empty;
        protected internal string lcEntrega = string.Empty;
        /// <summary>
        /// Indica si se deben mostrar o no las divisas de venta
        /// </summary>
        protected internal bool llDivisaVenta;
        /// <summary>
        /// Indica si se deben mostrar o no las divisas de compra
        /// </summary>
        protected internal bool llDivisaCompra;
        /// <summary>
        /// Indica si se deben mostrar o no las divisas compra o venta
        /// </summary>
        protected internal bool llDivisaCompraOVenta;
        /// <summary>
        /// Indica si se deben mostrar o no las obras
        /// </summary>
        protected internal bool llObra;
        protected internal string lcTablaObra = string.Empty;
        protected internal string lcCamposObra = string.Empty;
        protected internal string lcTitulosObra = string.Empty;
        protected internal string lcCampoAutofactura = string.Empty;
        /// <summary>
        /// Indica si se pueden facturar los cajas
        /// </summary>
        protected internal bool llCajas;
        /// <summary>
        /// Indica si se puede facturar por peso
        /// </summary>
        protected internal bool llPeso;
        /// <summary>
        /// Indica si se puede facturar por talla y color
        /// </summary>
        protected internal bool llTallaColor;
        /// <summary>
        /// Indica si se pueden facturar los unidades secundar
        /// </summary>
        protected internal bool llSecundar;

        protected internal ToolStripMenuItem tsmiMostrarExtensiones;

        private bool disposed;

        private eTipoDocumento TipoDocumento = eTipoDocumento.Indeterminado;

        #endregion

        #region Propiedades

        /// <summary>
        /// Tipo de documento asociado
        /// </summary>
        [Bindable(false)]
        [Category("Varios")]
        [DefaultValue(typeof(eTipoDocumento), "Indeterminado")]
        [Description("Tipo de documento asociado")]
        [Localizable(false)]
        [Browsable(false)]
        public eTipoDocumento _TipoDocumento
        {
            get { return TipoDocumento; }
            set { TipoDocumento = value; }
        }

        #endregion

        #region Constructor/Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public btBrowDocuments()
            : base()
        {
            _Click_Before += new _Click_Before_Handler(btBrowDocuments__Click_Before);
            _Click_After += new _Click_After_Handler(btBrowDocuments__Click_After);
            // F4 is the function key assigned to open this list.
            _TeclaFuncion = TeclasFuncion.F4;
        }

        protected override void Dispose(bool disposing)
        {
            // Guards against unhooking the handlers and calling base Dispose a second time.
            if (disposed)
                return;

            if (disposing)
            {
                // Removing a new delegate instance works because delegate equality compares target
                // and method.
                _Click_Before -= new _Click_Before_Handler(btBrowDocuments__Click_Before);
                _Click_After -= new _Click_After_Handler(btBrowDocuments__Click_After);
            }
            disposed = true;
            base.Dispose(disposing);
        }

        #endregion

        #region Eventos

        private void btBrowDocuments__Click_Before(ref bool tlOk)
        {
            bool llDocEsValido = true;
            // Comprobamos que tiene un documento para mostrar
            if (_Documento != null)
            {
                // Treated as a new, unsaved document when the number is blank or an int equal to
                // zero. Any other numbered document counts as already stored.
                llDocEsValido = !(string.IsNullOrWhiteSpace(_Documento._Numero.ToString()) || (_Documento._Numero is int && ((int)_Documento._Numero == 0)));
            }

            // Comprobamos la posición, y en caso de estar en alta e intentar navegar por la lista, nos quedamos en este popup, 
            // para que el usuario pueda ir directamente a modificar el documento que tenga abierto
            if ((_ClickFrom != ClickFrom.MouseClick) && !llDocEsValido)
            {
                // On a new document without a number, only a click straight from the mouse
                // (ClickFrom.MouseClick, the first click source, which the form puts back after a
                // function key's PerformClick) goes on to the validation below; a click raised by
                // a key is dropped.
                tlOk = false;
            }
            else
            {
                // Validamos el documento actual
                tlOk = _Validar_Documento();
            }
        }

        private void btBrowDocuments__Click_After(bool tlAceptar)
        {
            _Cargar_Documento(tlAceptar);
        }

        #endregion

        #region Funciones

        /// <summary>
        /// Función encargada de poblar el browser
        /// </summary>
        protected internal override void _PopulateBrowser()
        {
            String lcLenCampo = string.Empty;

            int liLenCampo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);
            lcLenCampo = liLenCampo.ToString();
            /**************************/
            //Mostrar divisas de venta
            /**************************/
            llDivisaVenta = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
            llDivisaCompra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisacompra"));
            llDivisaCompraOVenta = (llDivisaVenta || llDivisaCompra);
            // The currency name is followed by its symbol in brackets, falling back to the
            // abbreviation, and gets no suffix when both are empty. The Max wrappers mean the list
            // query is expected to be grouped.
            lcCampoMoneda = "RTRIM(LTRIM(Max(m.nombre))) + (case when Max(m.SIMBOLO) <> '' then ' (' + RTRIM(LTRIM(Max(m.SIMBOLO))) + ')' else (case when Max(m.ABREV) <> '' then ' (' + RTRIM(LTRIM(Max(m.ABREV))) + ')' else '' end) end) as DIVISA";
            string totalDocumento = string.Empty;

            eTipoDocumento tipoDocumento = _TipoDocumento;
            switch (tipoDocumento)
            {
                case eTipoDocumento.AlbaranVenta:
                case eTipoDocumento.FacturaVenta:
                    // Delivery notes and invoices apply the prompt-payment discount and then the
                    // finance charge on the discounted amount. For example, 1000 with PRONTO 2 and
                    // FINAN 1 gives 980 + 9.8 = 989.8.
                    totalDocumento = "Max( a.IMPDIVISA - (a.IMPDIVISA * a.PRONTO / 100) + ((a.IMPDIVISA - (a.IMPDIVISA * a.PRONTO / 100)) * a.FINAN / 100) ) ";
                    break;
                case eTipoDocumento.PedidoVenta:
                case eTipoDocumento.PresupuestoVenta:
                    // Orders and quotes only take off the prompt-payment discount, so 1000 with
                    // PRONTO 2 gives 980.
                    totalDocumento = "Max( a.IMPDIVISA - (a.IMPDIVISA * a.PRONTO / 100)) ";
                    break;
                default:
                    // Any other document type, including Indeterminado, uses the same formula as
                    // orders and quotes.
                    totalDocumento = "Max( a.IMPDIVISA - (a.IMPDIVISA * a.PRONTO / 100) ) ";
                    break;
            }

            // The leading comma lets this fragment be appended directly after an existing column
            // list.
            lcCamposMoneda = @", " + totalDocumento + " As IMPDIVISA, " + lcCampoMoneda;

            // The titles must stay in the same order and count as the columns in lcCamposMoneda:
            // base amount first, then currency.
            lcTitulosMoneda = ", Base divisa, Divisa";
            lcTablMoneda = " LEFT JOIN " + DB.SQLDatabase("gestion", "moneda") + " as m ON a.divisa=m.codigo ";

            /*******************************/
            // Factura/Pedido/Presupuesto
            /*******************************/
            lcFactura = "stuff(RTRIM(LTRIM(Max(a.factura))), 1, 0, replicate(' ', " + lcLenCampo + " - len(RTRIM(LTRIM(Max(a.factura))))))";
            lcEjercici = EW_GLOBAL._GetVariable("wc_any").ToString();
            lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // Restricts the list to the current company. The value is passed through DB.SQLString
            // rather than concatenated raw.
            lcCondicion = "a.EMPRESA = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            /*****/
            // Nombre cliente/proveedor
            /*****/
            lcNombreCliente = "case WHEN Max(c.nombre) IS null then Max(b.NOMBRE) else RTRIM(LTRIM(Max(b.NOMBRE))) + ' / ' + Max(c.NOMBRE) END AS NOMBRE";
            /**********/
            //Fecha - Obtenemos solo la fecha.
            /**********/
            lcFecha = "CAST(Max(a.FECHA) AS date) as fecha";
            /*****/
            //Entrega - Obtenemos solo la fecha.
            /*****/
            lcEntrega = "CAST(Max(a.ENTREGA) AS date) as entrega";

            /*****/
            // Obra?
            /*****/
            //Validamos obra
            llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            lcTablaObra = " LEFT JOIN " + DB.SQLDatabase("comunes", "obra") + " as o ON a.obra=o.codigo ";
            lcCamposObra = ", Max(a.OBRA) As OBRA, Max(o.NOMBRE) as NOMBREOBRA";
            // Obra column titles use the configured wc_desobra label when it is set, and fall back
            // to "Obra" otherwise.
            lcTitulosObra = string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"))) ? ", Obra, Nombre Obra" : ", " + Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim() + ", Nombre " + Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
            lcCampoAutofactura =
                            @" CAST(
                                        CASE
                                            WHEN EXISTS(SELECT 1
                                                        FROM " + DB.SQLDatabase("gestion", "autofactur") + @" AS au
                                                        WHERE au.factura = RIGHT(a.factura, 10)
                                            ) THEN 1
                                            ELSE 0
                                        END AS BIT
                                        ) AS autofactura";
            /*******************/
            //Pueden facturar cajas
            /*******************/
            llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
            /*******************/
            //Pueden facturar peso
            /*******************/
            llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
            /*******************/
            //Pueden facturar talla-color
            /*******************/
            llTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));
            /*******************/
            //Pueden facturar unidades secundar
            /*******************/
            llSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

            #region Definición objeto & browser

            _DataBase = "GESTION";
            _Condicion = lcCondicion;

            // Both lists are cleared first so that repeated population does not try to add
            // duplicate keys.
            _ListImagesFields.Clear();
            // Images are keyed by the text value of the Impreso column. Every value other than
            // "True" maps to a blank 16x16 bitmap, so only printed documents show an icon.
            _ListImagesFields.Add("True", Resources.printer_16x16);
            _ListImagesFields.Add("False", new Bitmap(16, 16));
            _ListImagesFields.Add("Default", new Bitmap(16, 16));
            _ListImagesFields.Add("", new Bitmap(16, 16));
            _ColumnsImageField.Clear();

            //Avisamos de que el documento está impreso
            _ColumnsImageField.Add("Impreso", "Impreso");

            #endregion Definición objeto & browser
        }

        /// <summary>
        /// Valida el documento actual
        /// </summary>
        /// <returns>Si el documento es válido</returns>
        protected internal virtual bool _Validar_Documento()
        {
            // Sin documento no hay nada que validar
            if (_Documento == null)
            {
                // Without an open document there is nothing to check, so opening the list is
                // allowed.
                return true;
            }

            return _Documento._Es_Valido();
        }

        /// <summary>
        /// Importe o no la información del browser en el padre
        /// </summary>
        /// <returns>Si debe importar o no el browser</returns>
        protected internal virtual bool _Cargar_Documento(bool aceptar)
        {
            if (aceptar == true)
            {
                // Sin documento no se puede cargar
                if (_Documento == null)
                {
                    // An accepted selection cannot be loaded without a document to load it into.
                    // Cancelling simply returns false.
                    return false;
                }
            }

            return aceptar;
        }

        /// <summary>
        /// Configura el tipo de documento del browser
        /// </summary>
        public override void _Browser_Configurado(Browser browser)
        {
            base._Browser_Configurado(browser);
            if (browser != null)
            {
                // Passes the document type on so the list window knows which kind of document it
                // is showing. A null browser is skipped after the base call.
                browser._TipoDocumento = _TipoDocumento;
            }
        }
        #endregion
    }
}
