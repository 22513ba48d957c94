using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.contabilidad.Form;
using gardenix.factucert.Negocio.ModelosFiscalLibros;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosFacturasGeneradorFactuCert : frmBaseFactuCert
    {
        #region variables
        private frmAsientosFacturasGenerador _oFormMiClase;
        private List<string> lstIvasDOI;

        /// <summary>
        /// Lista de códigos IVAS configurados en CONTA OPER VARIAS, conceptos PERMUTA y DETERMINADAS OPERACIONES
        /// INTRACOMUNITARIAS. Valor nulo si no están ninguno de los dos seleccionados.
        /// CONCEPTOS CONSUMO, ARRENDAMIENTO INMUEBLES, INVERSION SUJETO PASIVO. No se tienen en cuenta.
        /// </summary>
        protected List<string> _IvasDOI
        {
            get
            {
                // The list is loaded once per form instance and then cached; a null result is not
                // cached, so the lookup runs again on the next access.
                if (lstIvasDOI == null)
                {
                    lstIvasDOI = GetIvaDOI();
                }
                return lstIvasDOI;
            }
        }
        #endregion

        #region CONSTRUCTOR
        public frmAsientosFacturasGeneradorFactuCert(IFormBase _toFormBase)
            : base(_toFormBase)
        {

        }

        public override void _Init()
        {
            // The host form is assumed to be an invoice generator; any other form type makes this
            // cast throw.
            _oFormMiClase = (frmAsientosFacturasGenerador)_oForm;

            SubscripcionEventosInvalidate();
        }

        /// <summary>
        /// Suscribe eventos
        /// </summary>
        private void SubscripcionEventosInvalidate()
        {
            //Añade evento de aceptar
            _oFormMiClase._Aceptar.OnClickInvalidate += new brinoria.objetos.ewbutton.OnClickInvalidate_Handler(ButtonAceptar_OnClickInvalidate);
            //Añade evento para txtCliPro
            if (_oFormMiClase is brinoria.contabilidad.Form.frmAsientosFacturasVentasGenerador)
            {
                ((frmAsientosFacturasVentasGenerador)_oFormMiClase).Shown += new EventHandler(Factucert_Letra_NoCertificada);
                // The client and document-number fields are wired only on the sales invoice form;
                // other invoice forms get only the accept check.
                var objeto = _oFormMiClase._FindControl("txtCliPro");
                if (objeto != null)
                {
                    // Removing before adding keeps a single handler attached if the subscription
                    // runs more than once on the same control.
                    objeto.Validated -= new System.EventHandler(Factucert_Letra_NoCertificada);
                    objeto.Validated += new System.EventHandler(Factucert_Letra_NoCertificada);
                }
                objeto = null;
                //Añade evento para txtFacturaDocNum
                objeto = _oFormMiClase._FindControl("txtFacturaDocNum");
                if (objeto != null)
                {
                    objeto.Leave -= new System.EventHandler(Evento_txtFacturaDocNum_Leave);
                    objeto.Leave += new System.EventHandler(Evento_txtFacturaDocNum_Leave);
                }
            }
        }
        #endregion

        #region Evento de en el campo num factura (txtFacturaDocNum), cuando pierde el foco.
        //      Nota, no se utiliza el evento de cambiar de documento, porque sólo salta cuando está completo el número de documento.
        /// <summary>
        /// Si no se ha valorado una serie, establece la letra de no certificada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Evento_txtFacturaDocNum_Leave(object sender, EventArgs e)
        {
            dynamic variable = _oFormMiClase._FindControl("txtFacturaVenta");
            // The letter is set only when the series is still blank, so a series the user has
            // already typed is never overwritten.
            if (variable != null && string.IsNullOrWhiteSpace(variable._Numero) && FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {//Serie en blanco y se permiten documentos no certificados, establece No certificada.
                variable._Letra = FACTUCERT._FactuCertConfig._Letra_Nc;
            }
        }
        #endregion

        #region Botón Aceptar
        private void ButtonAceptar_OnClickInvalidate(brinoria.objetos.ewbutton toButton, ref bool tlCancel)
        {
            // The save is cancelled whenever the series check fails; each failing branch has
            // already shown its warning, so no further message is needed here.
            tlCancel = !_SerieValida();
        }

        /// <summary>
        /// Comprueba si la serie seleccionada es válida. Mensajes informativos
        /// </summary>
        /// <returns></returns>
        private bool _SerieValida()
        {
            bool _Return = true;

            // When non-certified documents are not allowed, no invoice can be saved from
            // accounting whatever its series, because invoices entered here are never certified.
            if (!FACTUCERT._FactuCertConfig._No_cert)
            {//Factucert no permite emitir no certificados
                brinoria.functions.FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir emitir document. no certificados/certificados por otro software' de configuración del Add-on Facturación certificada.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                _Return = false;
            }
            else
            {//Factucert permite emitir no certificados, se comprueba la serie
                // The series is the first two characters of the invoice number; an invoice number
                // shorter than two characters gives an empty series, which skips every series
                // check and is accepted.
                string _Serie = _oFormMiClase._AsientosFacturasGenerador._Factura.Length > 1 ? _oFormMiClase._AsientosFacturasGenerador._Factura.Substring(0, 2) : "";
                if (!string.IsNullOrWhiteSpace(_Serie))
                {//Con número de serie
                    // A third-party-certified series is accepted unless a line uses a VAT type
                    // flagged as an intra-community operation; those must go through a
                    // non-certifiable series.
                    if (FACTUCERT.SerieCertificadaTerceros(_Serie))
                    {//La serie es certificada por terceros.
                        if (ExisteIvaDOI())
                        {
                            brinoria.functions.FUNCTIONS._MessageBox("La serie indicada está marcada como certificada por terceros enviada." + Environment.NewLine + Environment.NewLine +
                                "No se puede dar por certificado un documento porque el tipo de IVA indicado está configurado para incluir la operación en el Libro de determinadas operaciones intracomunitarias." + Environment.NewLine +
                                "Este tipo de operación no se debe certificar por lo que deberá crear un documento no certificable para registrar este tipo de operaciones.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            _Return = false;
                        }
                    }
                    else if (!FACTUCERT.SerieNoCertificada(_Serie))
                    {//Serie certificable, no se puede introducir desde contabilidad.
                        brinoria.functions.FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        _Return = false;
                    }
                }
            }

            return _Return;
        }
        #endregion

        #region Factura no certificada, cuando se sale del campo cliente e introducen su número.
        /// <summary>
        /// Si no se ha valorado una serie, establece la letra de no certificada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Factucert_Letra_NoCertificada(object sender, EventArgs e)
        {
            dynamic variable = _oFormMiClase._FindControl("txtFacturaVenta");
            if (variable != null && string.IsNullOrWhiteSpace(variable._Numero) && FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {//Serie en blanco y se permiten documentos no certificados, establece No certificada.
                variable._Letra = FACTUCERT._FactuCertConfig._Letra_Nc;
            }
        }
        #endregion

        #region IVA/DOI  (P. Intracomunitarias) y Operaciones por permuta
        /// <summary>
        /// Comprueba si existe algún tipo de IVA que esté configurado en CONTA OPER VARIAS como permuta o intracomunitaria.
        /// Es IVAS provienen de ModelosFiscalLibrosFactucert BBDD ce016_Modelo_fiscal (Conceptos: DOI, PER303)
        /// que se utilizan para configurar cuales de los conceptos a SII/FactuCert que provisto del modelo 303 son 
        /// sino DOI - Determinados operaciones intracomunitarias.
        /// 
        /// CONCEPTOS CONSUMO, ARRENDAMIENTO INMUEBLES, INVERSION SUJETO PASIVO. No se tienen en cuenta.
        /// </summary>
        /// <returns>Verdadero cuando existe IVA DOI/permuta, falso en caso contrario</returns>
        private bool ExisteIvaDOI()
        {
            // A missing or empty DOI list, or an invoice with no VAT lines, can never match, so
            // the check answers false without scanning.
            if (_IvasDOI == null ||
                _IvasDOI.Count == 0 ||
                _oFormMiClase._AsientosFacturasGenerador._TipoIvaLineas.Count == 0)
            {
                return false;
            }
            // Matching uses Contains, not equality, so a line VAT code passes when any configured
            // DOI code appears anywhere inside it, not only when the two codes are identical.
            return _oFormMiClase._AsientosFacturasGenerador._TipoIvaLineas.Where(x => _IvasDOI.Any(t1 => x._Codigo.Contains(t1))).Count() > 0;
        }

        /// <summary>
        /// Obtiene los ivas de la tabla que contiene la configuración del 303 conceptos de ModelosFiscalLibrosFactucert BBDD ce016_Modelo_fiscal
        /// **(999) CONSUMO, (108) ARRENDAMIENTO INMUEBLES, (124) INVERSION DEL SUJETO PASIVO, 
        /// (377,378,379,380) DET. OPERACIONES y (353,355) OPERACIONES POR PERMUTA
        /// </summary>
        /// <returns>Lista con los ivas/ivas recargo equivalencia que son permuta o det.operaciones</returns>
        private List<string> GetIvaDOI()
        {
            ModeloFiscalLibrosFactucertBase modelos = new ModeloFiscalLibrosFactucertBase();
            // Only the DOI concept is requested, even though the comments above also mention
            // exchange operations.
            return modelos._GetTiposIvaOperacion(EW_GLOBAL._Empresa._TiposModelo303, new List<string> { "DOI" });
        }
        #endregion
    }
}
