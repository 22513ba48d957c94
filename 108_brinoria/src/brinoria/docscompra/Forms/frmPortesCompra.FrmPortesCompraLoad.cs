/*
 * Prepares the purchase freight dialog when it loads, tailoring the layout to invoices versus
 * other purchase documents and to documents in a currency other than _lcMoneda. It attaches change
 * handlers, sizes the numeric inputs from the grand-total mask, and shows or collapses the
 * delivery-note grid and the foreign-amount column. It then binds the controls to the freight
 * object _oPortes, with _bIsBinding held true for the whole binding block. Once binding is done it
 * may configure the freight column, calls PortesSoloLectura, and sets the IVA captions and help
 * texts.
 */
using brinoria.objetos;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.docsven;

namespace brinoria.docscompra.Forms
{
    public partial class frmPortesCompra : FormDialog
    {
        private void frmPortesCompra_Load(object sender, EventArgs e)
        {
            // An access level of 0 ends the load before any handler, mask or binding is applied,
            // so the dialog keeps its designer state.
            if (_NivelAcceso == 0) return;

            brinoria.global.EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra);

            // Handlers are attached only at run time and before the bindings, so values set later
            // in this method can already raise them.
            if (false == DesignMode)
            {
                ewRdbAntesPronto.CheckedChanged += new EventHandler(ewRdbAntesPronto_CheckedChanged);
                ewRdbDespuesPronto.CheckedChanged += new EventHandler(ewRdbDespuesPronto_CheckedChanged);
                ewChkIvaInc.CheckedChanged += new EventHandler(ewChkIvaInc_CheckedChanged);
                ewTxtCondEntrega.TextChanged += new EventHandler(ewTxtCondEntrega_TextChanged);
                ewTxtGastosNF.ValueChanged += new EventHandler(ewTxtGastosNF_ValueChanged);
                ewTxtKmDestino.ValueChanged += new EventHandler(ewTxtKmDestino_ValueChanged);
                ewTxtKmFrontera.ValueChanged += new EventHandler(ewTxtKmFrontera_ValueChanged);
            }

            // The grand-total mask sets the range of the amount, unbilled-costs and both km
            // fields, but sets decimals only for the two money fields.
            ewbase.ewMascara loMascara = new ewbase.ewMascara(global.Diccionarios.KeyDiccionarioMascara.wc_grantotal);

            // The symbol is preferred over the abbreviation for the foreign-amount label; both are
            // trimmed so blank padding counts as empty.
            string lcSimbolo = (_oDocCompraRef._Cabecera._oDivisa._Simbolo).Trim();
            string lcDivisa = (_oDocCompraRef._Cabecera._oDivisa._Abrev).Trim();

            ewTxtImporte.Maximum = loMascara._Rango_Max;
            ewTxtImporte.Minimum = loMascara._Rango_Min;
            ewTxtImporte.DecimalPlaces = loMascara._Num_Decimales;

            // True only when foreign-currency purchases are enabled and the header currency is
            // non-blank and differs from _lcMoneda; with _lcMoneda "EUR", a header of "USD" gives
            // true and a blank header gives false.
            bool llMonedaDocumento = _llDivisaCompras && _oDocCompraRef != null &&
                !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) &&
                _oDocCompraRef._Cabecera._Divisa != _lcMoneda;

            ewLblImporteDiv.Visible = llMonedaDocumento;

            ewTxtImporteDiv.Visible = llMonedaDocumento;

            // A zero width for column 1 collapses the empty foreign-amount column on invoices in
            // the company currency.
            if (!llMonedaDocumento && _oDocCompraRef._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                ewtablelayoutpanelImportes.ColumnStyles[1].Width = 0;
            }
              
            // This is the same test as llMonedaDocumento. The company amount is then disabled and
            // dropped from the tab order, leaving only the foreign amount editable.
            if (_llDivisaCompras && _oDocCompraRef != null &&
                !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) &&
                _oDocCompraRef._Cabecera._Divisa != _lcMoneda)
            {

                ewLblImporte.Text = "Importe (" + (!string.IsNullOrWhiteSpace(_loDivMonedaEmpresa._Simbolo) ? _loDivMonedaEmpresa._Simbolo : _loDivMonedaEmpresa._Abrev) + "):";
                ewLblImporteDiv.Text = "Importe (" + ((!(string.IsNullOrWhiteSpace(lcSimbolo)) ? lcSimbolo : lcDivisa)) + "):";

                // The foreign amount uses the document currency's own mask rather than the
                // grand-total mask.
                ewTxtImporteDiv.Maximum = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Rango_Max;
                ewTxtImporteDiv.Minimum = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Rango_Min;
                ewTxtImporteDiv.DecimalPlaces = _oDocCompraRef._Cabecera._oDivisa._MascaraImporte._Num_Decimales;

                ewTxtImporte.Enabled = false;
                ewTxtImporte.TabStop = false;
            }

                
            // Only invoices show the delivery-note grid. Otherwise the amounts panel moves up to
            // the grid's place and the Intrastat panel is placed directly beneath it.
            if (_oDocCompraRef._TipoDocumento.Equals(brinoria.docsven.eTipoDocumento.FacturaCompra))
            {
                ewPanelTituloAlbaranesFactura.Visible = true;
                ewgridAlbaranes.Visible = true;
                ewPanelGrid.Visible = true;
            }
            else
            {
                ewPanelTituloAlbaranesFactura.Visible = false;
                ewgridAlbaranes.Visible = false;
                ewPanelGrid.Visible = false;
                ewpanelImportes.Top = ewPanelGrid.Top;
                ewPanelIntrastat.Top = ewpanelImportes.Top + ewpanelImportes.Height;
            }


            if(!_oDocCompraRef._TipoDocumento.Equals(brinoria.docsven.eTipoDocumento.FacturaCompra))
            {
                // The form shrinks by the hidden title and grid heights and moves down by half
                // that amount, keeping its vertical centre; a 30 title and a 170 grid give Height
                // −200 and Top +100.
                Height -= ewPanelTituloAlbaranesFactura.Height + ewgridAlbaranes.Height;
                Top += (ewPanelTituloAlbaranesFactura.Height + ewgridAlbaranes.Height) / 2;
            }
            else
            {
                Configurar_Grid_AlbaranesFactura();

            }

            ewTxtGastosNF.Maximum = loMascara._Rango_Max;
            ewTxtGastosNF.Minimum = loMascara._Rango_Min;
            ewTxtGastosNF.DecimalPlaces = loMascara._Num_Decimales;

            ewTxtKmDestino.Maximum = loMascara._Rango_Max;
            ewTxtKmDestino.Minimum = loMascara._Rango_Min;

            ewTxtKmFrontera.Maximum = loMascara._Rango_Max;
            ewTxtKmFrontera.Minimum = loMascara._Rango_Min;

            // Stays true until every binding and the manual radio setup below have been applied.
            _bIsBinding = true;

            if (!_oDocCompraRef._TipoDocumento.Equals(brinoria.docsven.eTipoDocumento.FacturaCompra))
            {
                // For non-invoices the delivery-note box is bound two-way to _Numero. For invoices
                // the number is trimmed and copied once into the invoice box, without a binding.
                ewTxtAlbaran.DataBindings.Clear();
                ewTxtAlbaran.DataBindings.Add("Text", _oPortes, "_Numero");
            }
            else
            {
                ewTxtFactura.Text = _oPortes._Numero.Trim();
            }

            // Each binding is cleared first so that a repeated load does not add a second binding
            // to the same property.
            ewChkInc_Fra.DataBindings.Clear();
            ewChkInc_Fra.DataBindings.Add("Checked", _oPortes, "_Incluir_EnFactura");

            txtAgencia.DataBindings.Clear();
            txtAgencia.DataBindings.Add("_Codigo", _oPortes, "_Agencia");

            txtIva.DataBindings.Clear();
            txtIva.DataBindings.Add("_Codigo", _oPortes, "_Tipo_Iva");

            ewChkIvaInc.DataBindings.Clear();
            ewChkIvaInc.DataBindings.Add("Checked", _oPortes, "_Iva_Incluido");

            txtPaises1.DataBindings.Clear();
            txtPaises1.DataBindings.Add("_Codigo", _oPortes, "_Pais");

            ewTxtImporte.DataBindings.Clear();
            ewTxtImporte.DataBindings.Add("Text", _oPortes, "_Importe");

            if (_llDivisaCompras && _oDocCompraRef != null &&
                !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Divisa) &&
                _oDocCompraRef._Cabecera._Divisa != _lcMoneda)
            {
                // The foreign amount is bound only in the foreign-currency case, matching the
                // visibility set above.
                ewTxtImporteDiv.DataBindings.Clear();
                ewTxtImporteDiv.DataBindings.Add("Text", _oPortes, "_ImporteDivisa");
            }


            // The radio pair is filled by hand from a single flag, so exactly one of the two ends
            // up checked.
            ewRdbAntesPronto.Checked = _oPortes._Incluir_ProntoPago;
            ewRdbDespuesPronto.Checked = !_oPortes._Incluir_ProntoPago;

            ewLblIvaAsignado.Text = _lcTextoIva + " asignado:";


            // For non-invoices the invoice box shows the header's invoice number. For invoices the
            // invoice label and box take over the delivery-note positions and the delivery-note
            // pair is hidden.
            if (_oDocCompraRef._TipoDocumento != docsven.eTipoDocumento.FacturaCompra)
            {
                ewTxtFactura.Text = (_oDocCompraRef._Cabecera._Factura).Trim();
            }
            else
            {
                ewLblFactura.Left = ewLblAlbaran.Left;
                ewTxtFactura.Left = ewTxtNombreProveedor.Left;
                ewLblAlbaran.Visible = false;
                ewTxtAlbaran.Visible = false;
            }

            // The supplier is shown as "code - name"; Convert.ToString turns a null field into an
            // empty string.
            ewTxtNombreProveedor.Text = Convert.ToString(_oDocCompraRef._Cabecera._oProveedor._Campo("codigo")) + " - " +
                                        Convert.ToString(_oDocCompraRef._Cabecera._oProveedor._Campo("nombre"));

            ewTxtCondEntrega.DataBindings.Clear();
            ewTxtCondEntrega.DataBindings.Add("Text", _oPortes, "_Condiciones_Entrega");

            ewTxtGastosNF.DataBindings.Clear();
            ewTxtGastosNF.DataBindings.Add("Text", _oPortes, "_GastosNF");

            ewTxtKmDestino.DataBindings.Clear();
            ewTxtKmDestino.DataBindings.Add("Text", _oPortes, "_KmDestino");

            ewTxtKmFrontera.DataBindings.Clear();
            ewTxtKmFrontera.DataBindings.Add("Text", _oPortes, "_KmFrontera");

            ewchTriangular.DataBindings.Clear();
            ewchTriangular.DataBindings.Add("Checked", _oPortes, "_Triangular");

            _bIsBinding = false;

            // Runs after binding, so the check box already holds the freight's IVA-included value;
            // it applies only to invoices.
            if (ewChkIvaInc.Checked && _oDocCompraRef._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaCompra)
            {
                ConfigurarColumnaPortes();
            }

            // Read-only rules are applied after all bindings are in place.
            PortesSoloLectura();

            ewChkIvaInc.Text = _lcTextoIva + " incluido";
            ewLblIvaAsignado.Text = _lcTextoIva + " asignado:";

            // These texts appear behind the info buttons for unbilled costs and triangular
            // operations.
            this.ewbtnGastos._TextoInformacion = new ewbase.Clases.TextoInformacion()
            {
                _Titulo = "Gastos no facturados",
                _TextoParrafos = new List<string>()
                 {
                    "Gastos correspondientes a portes y seguros sin impuestos, que no se incluyen en la factura, pero si se tendrán en cuenta para el cálculo del Valor estadístico en el fichero de INTRASTAT."
                 }
            };

            this.ewbtnGastos._btInfo._Tooltip = "Información sobre funcionamiento de gastos no facturados";

            this.ewbtnTriangular._TextoInformacion = new ewbase.Clases.TextoInformacion()
            {
                _Titulo = "Operación triangular",
                _TextoParrafos = new List<string>()
        {
            "Las operaciones marcadas como operación triangular, no se tendrán en cuenta en Intrastat."
        }
            };

            this.ewbtnTriangular._btInfo._Tooltip = "Las operaciones marcadas como operación triangular, no se tendrán en cuenta en Intrastat.";



        }

    }
}
