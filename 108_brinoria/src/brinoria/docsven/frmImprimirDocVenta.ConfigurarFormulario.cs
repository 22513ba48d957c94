/*
 * Prepares the sales-document print dialog from the loaded document, its customer and global
 * settings. It first sets which print options are visible, then resolves the customer and the
 * default language. It then loads the combos, applies default options and sets up the print type.
 * Finally it either restores the user's last action or sets the printer. With no document
 * assigned, it does nothing.
 */
using brinoria.cliente;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.usuario;
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class frmImprimirDocVenta : brinoria.formul.Forms.FormPrintDialog
    {
        private void _Configurar_Formulario()
        {
            if (_oDocumento == null) return;

            if (!this.DesignMode)
            {
                string wcSiglasIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                if (!String.IsNullOrWhiteSpace(wcSiglasIva))
                {
                    this.chkDesglosar.Text = "Desglosar " + wcSiglasIva.Trim();
                }

                // Series printing is hidden for sales orders and quotes; for every other document
                // type it follows the global "wl_series" flag.
                chImprimirSeries.Visible = ((eTipoDocumento)_oDocumento._TipoDocumento == eTipoDocumento.PedidoVenta || 
                    (eTipoDocumento)_oDocumento._TipoDocumento == eTipoDocumento.PresupuestoVenta) ?
                    false :
                    Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));

                chImprimirLotes.Visible = false;

                // The lots option is shown only when _lLotes is set, the document is not an order
                // or quote, and the global lot configuration enables the module. Its label uses
                // the configured lot name in lower case.
                if (_lLotes)
                {
                    chImprimirLotes.Visible = ((eTipoDocumento)_oDocumento._TipoDocumento == eTipoDocumento.PedidoVenta || 
                        (eTipoDocumento)_oDocumento._TipoDocumento == eTipoDocumento.PresupuestoVenta) ? 
                        false : 
                        ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
                    chImprimirLotes.Text = "Imprimir conjunto de " + ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._Definicion.ToLower();
                }
            }

            // The dialog is read-only if the document is flagged read-only or in use.
            this._lSoloLectura = _oDocumento._Solo_Lectura || _oDocumento._EnUso;

            if (_oDocumento._Cabecera._oCliente != null)
            {
                _oCliente = _oDocumento._Cabecera._oCliente;
            }
            else
            {
                // Without an attached customer, the existing _oCliente instance is reused and
                // loaded from the header's customer code.
                _oCliente._Codigo = _oDocumento._Cabecera._Cliente;
                _oCliente._Load();
            }
            _lValorarAlbaran = System.Convert.ToBoolean(_oCliente._Campo("valor_alb"));

            // Language precedence: a preset _cIdiomaPred wins, then the customer's language, then
            // the cash-till language when a till code is set.
            if (String.IsNullOrWhiteSpace(_cIdiomaPred))
            {
                _cIdiomaPred = _oCliente._Idioma;
            }
            if (String.IsNullOrWhiteSpace(_cIdiomaPred) && !String.IsNullOrWhiteSpace(_cCajaTpv))
            {
                _cIdiomaPred = Convert.ToString(EW_GLOBAL._GetVariable("wc_idiomacajatpv"));
            }

            _Cargar_Combos();
            _Opciones_Defecto();

            // The language panel and the template-selector panel are mutually exclusive, both
            // driven by _lSage50.
            ewPanelIdioma.Visible = _lSage50 == false;
            ewPanelSelectorPlantilla.Visible = _lSage50;

            _ConfiguraTipoImpresion();

            nudCopias._EsOpcionalConfigUser = true;
            nudCopias._DescripcionOpcional = "El número de copias es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";

            printTemplateSelector._EsOpcionalConfigUser = true;
            printTemplateSelector._DescripcionOpcional = "La selección de plantilla es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";
                        
            txtImpresora1._EsOpcionalConfigUser = true;               
            txtImpresora1._DescripcionOpcional = "La selección de impresora es un valor informado a partir de valores configurados ¿ Desea establecer un valor fijo ?";


            // The chained assignment gives the template selector and the language field the same
            // resolved language.
            printTemplateSelector._CodigoIdioma = txtIdioma._Codigo = _cIdiomaPred;

            // When user config options are not allowed, the last user action is reloaded;
            // otherwise the printer is set from an empty code.
            if (!_ConfigUserOptionsAllowed)
            {
                _LoadLastUserAction(true, false);
            }
            else
            {
                _EstableceImpresora("");
            }

            cmbTipoImpresion.Select();
        }
    }
}
