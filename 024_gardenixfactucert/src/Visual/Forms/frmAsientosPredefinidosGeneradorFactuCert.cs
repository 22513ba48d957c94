/*
 * Checks the predefined-entry generator form's invoice series against the certified invoicing
 * add-on before the form accepts, and presets the non-certified series letter when the form is
 * shown. _Init casts the bound form and hooks the Accept button's cancel event and the Shown
 * event. On Accept, _SerieValida runs only when certified invoicing applies on the invoice date.
 * Its result decides cancellation. Warnings are shown from inside _SerieValida, so a cancelled
 * accept always comes with a message box unless the lines already passed the supplier or 472
 * shortcut.
 */
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.objetos;
using System;
using System.Windows.Forms;
using CallaBex.S50.Modelos;

namespace gardenix.factucert.Visual.Forms
{
    public class frmAsientosPredefinidosGeneradorFactuCert : frmBaseFactuCert
    {
        #region Variables Privadas

        private frmAsientosPredefinidosGenerador _oFormMiClase;
        #endregion

        #region Constructors

        public frmAsientosPredefinidosGeneradorFactuCert(brinoria.interficies.IFormBase _toFormBase) : base(_toFormBase) { }
        #endregion

        #region Métodos Públicos

        public override void _Init()
        {
            // Runs from the base constructor, so the typed reference and the handlers exist before
            // the form is used.
            _oFormMiClase = (frmAsientosPredefinidosGenerador)_oForm;

            SubscripcionEventosInvalidate();
        }
        #endregion

        #region Métodos Privados

        private void SubscripcionEventosInvalidate()
        {
            _oFormMiClase._Aceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(ButtonAceptar_OnClickInvalidate);
            _oFormMiClase.Shown += Factucert_Letra_NoCertificada;
        }
        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // The && short-circuits, so _SerieValida and its message boxes run only when the date
            // check is true. If no txtFechaFactura control is found, the date passed is null.
            tlCancel = FACTUCERT.SeConsideraActivadaFacturacionCertificada((_oFormMiClase._FindControl("txtFechaFactura") as ewdate)?.Value) && !_SerieValida();
        }

        private bool _SerieValida()
        {
            //Si la cuenta del asiento es a proveedor no se valida la serie de la factura, aunque la puedan informar
            var lbValido = true;

            Nivel3 nivel3 = new Nivel3();

            // Any line with a relation longer than one character whose account starts with a
            // supplier code or with 472 accepts the whole entry at once, skipping every later
            // check.
            foreach (brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido linea in _oFormMiClase._AsientoPredefinidoGenerador._LineasAsientoPredefinido)
            {
                string factura = linea._Relacion;

                if (!string.IsNullOrEmpty(factura) && factura.Length > 1)
                {
                    // The same Nivel3 instance is reused per line by overwriting its code with the
                    // account's first three characters.
                    nivel3._Codigo = linea._Cuenta.Substring(0, 3);
                    if (nivel3._Proveedor || linea._Cuenta.Substring(0, 3) == "472")//Si el código de cta es de proveedor o de IVA soportado
                        return true;
                }

            }

            // When non-certified invoices are not allowed, any entry that must carry invoice data
            // is rejected outright.
            if (!FACTUCERT._FactuCertConfig._No_cert && _oFormMiClase._AsientoPredefinidoGenerador._DebeContenerInformacionDeFactura())
            {
                FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Para poder crear facturas en contabilidad deberá activar la opción 'Permitir crear facturas/tickets no certificados' de configuración del Add-on Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                lbValido &= false;
            }
            else
            {
                // La serie de la factura siempre será N o NC. (No se envían nunca)

                var sSerie = "";

                // Each qualifying line overwrites sSerie, so for relations on two lines the later
                // one wins. The exception is an automatic-number marker, which takes the
                // generator's series and stops the loop.
                foreach (brinoria.contabilidad.AsientoPredefinido.LineaAsientoPredefinido linea in _oFormMiClase._AsientoPredefinidoGenerador._LineasAsientoPredefinido)
                {
                    string factura = linea._Relacion;

                    if (!string.IsNullOrEmpty(factura) && factura.Length > 1)
                    {
                        if (factura.StartsWith("<<NúmeroAutomático"))
                        {
                            sSerie = _oFormMiClase._AsientoPredefinidoGenerador._SerieFactura;
                            break;
                        }
                        sSerie = FACTUCERT._SerieFacturaSinFormato(factura.Trim());
                    }
                }

                var bContieneVto = _oFormMiClase._AsientoPredefinidoGenerador._DebeContenerInformacionDeFactura();

                // Falls back to the generator's own series when no line supplied one but invoice
                // data is still required.
                if (string.IsNullOrWhiteSpace(sSerie) && bContieneVto) 
                {
                    sSerie = _oFormMiClase._AsientoPredefinidoGenerador._SerieFactura;
                }

                // A blank series or a non-certified one passes. A third-party certified series
                // passes only when the configured territory is Vizcaya.
                if (!string.IsNullOrWhiteSpace(sSerie) && !FACTUCERT.SerieNoCertificada(sSerie))
                {
                    // si es terceros, dejar meter pq podria ser de un ticket normal
                    if (!FACTUCERT.SerieCertificadaTerceros(sSerie) || FACTUCERT._FactuCertConfig._Territorio != (int)gardenix.factucert.Negocio.Enums.TerritoriosFactuCert.Vizcaya)
                    {
                        FUNCTIONS._MessageBox("Tiene activado la Facturación Certificada. Las facturas introducidas directamente desde Contabilidad no se Certifican y envían, la serie debe ser No certificable/certificable por otro software. Utilice el módulo de ventas si necesita que sean certificadas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                        lbValido &= false;
                    }
                }

            }
            return lbValido;
        }

        /// <summary>
        /// Cambia la letra de la fatura para poder meter facutras no certificadas que no tendrán el mismo tratamiento que las que están en Manage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Factucert_Letra_NoCertificada(object sender, EventArgs e)
        {
            dynamic txtConcepto = _oFormMiClase._FindControl("txtSerieFactura");
            // The control is bound dynamically, so _Codigo is resolved at run time. The letter is
            // set only when the add-on is active and non-certified invoices are allowed.
            if (txtConcepto != null && FACTUCERT._FactuCertConfig._Activar && FACTUCERT._FactuCertConfig._No_cert)
            {
                txtConcepto._Codigo = FACTUCERT._FactuCertConfig._Letra_Nc;
            }
        }
        #endregion
    }
}
