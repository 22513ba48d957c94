/*
 * Refreshes the article grid of a sales document. It sets number masks on the four currency
 * columns, then shows or hides columns from global settings, the document type and whether prices
 * include VAT. Last, it matches the grid's read-only state to the parent form and reruns the
 * resize logic. The parent form is called through dynamic binding, so at runtime it must provide
 * _Controles_En_Formulario_De_Solo_Lectura and _Configurar_Grid. Column auto-resizing is switched
 * off while visibility changes and back on before the resize handler runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.articulo;


namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : brinoria.objetos.UserControls.Mantegrid , brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {

        #region Metodos Heredados de los Interfaces

        ///<summary>Recarga los datos en el grid, </summary>
        ///<remarks>Este Metodo se Mantiene PUBLICO para que pueda ser sobreescrito</remarks>
        public void _Refresh()
        {
            // With no columns, the name lookups and casts below would have nothing to work on, so
            // the method stops here.
            if (_Grid.ColumnCount == 0) return;

            ewMascara myFormatoGrandes;
            ewMascara myFormatoPequeños;

            // These default masks stay in use outside the executable, or when the document has no
            // currency or its currency code is blank.
            myFormatoGrandes = new ewMascara("999,999.999");
            myFormatoPequeños = new ewMascara("9,999,999.99");
            bool wlPuntoVerde = false;
            int wnDtos = 2;

            if (EW_GLOBAL._EsEjecutable)
            {
                if (_oDocumento._Cabecera._oDivisa != null && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._oDivisa._Codigo))
                {
                    // Unit prices take their mask from the currency's PREUVENTA field, and line
                    // amounts take theirs from its TOTAL field.
                    myFormatoGrandes._Mascara_VFP = Convert.ToString(_oDocumento._Cabecera._oDivisa._Campo("PREUVENTA"));

                    myFormatoPequeños._Mascara_VFP = Convert.ToString(_oDocumento._Cabecera._oDivisa._Campo("TOTAL"));
                }
                wlPuntoVerde = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde"));
                // If either global variable is true, the PuntoVerde column can be shown.
                wlPuntoVerde = wlPuntoVerde || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_verinf"));

                // This is the count of discount columns in use. For example, 3 makes Dto1 to Dto3
                // follow their flags and leaves Dto4 to Dto6 untouched. It stays 2 when not
                // running as the executable.
                wnDtos = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_valbdtos"));
            }

            // Each named column must be a DataGridViewNumericUpDownColumn, otherwise the cast
            // throws.
            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocVenta.PrecioDivisa.ToString()], myFormatoGrandes);
            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocVenta.ImporteDivisa.ToString()], myFormatoPequeños);
            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocVenta.PrecioDivisaIVA.ToString()], myFormatoGrandes);
            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocVenta.ImporteDivisaIVA.ToString()], myFormatoPequeños);

            if (wlPuntoVerde)
            {
                _Visible(NomColsArtDocVenta.PuntoVerde, _bMostrar_PuntoVerde);
            }

            if (EW_GLOBAL._EdicionPerfiles)
            {
                if (wnDtos > 0) _Visible(NomColsArtDocVenta.Dto1, _bMostrar_Dto1);
                if (wnDtos > 1) _Visible(NomColsArtDocVenta.Dto2, _bMostrar_Dto2);
                if (wnDtos > 2) _Visible(NomColsArtDocVenta.Dto3, _bMostrar_Dto3);
                if (wnDtos > 3) _Visible(NomColsArtDocVenta.Dto4, _bMostrar_Dto4);
                if (wnDtos > 4) _Visible(NomColsArtDocVenta.Dto5, _bMostrar_Dto5);
                if (wnDtos > 5) _Visible(NomColsArtDocVenta.Dto6, _bMostrar_Dto6);
            }

            // The served-quantity column applies only to orders, quotes and deposits.
            if (_lEsUnPedido || _lEsUnPresupuesto || _lEsUnDeposito)
                _Visible(NomColsArtDocVenta.Servidas, _bMostrar_Servidas);

            if (_lEsUnPedido && _lCajas)
                _Visible(NomColsArtDocVenta.Cajaserv, _lMostrar_Cajaserv);


            this._AutoResizeColumns = false;
            this._Mostrar_Precios = true;
            this._Mostrar_Importes = true;
            // Only one family of price columns is shown. Without VAT included, the net columns
            // follow their flags and the VAT-inclusive ones are hidden. With VAT included, the VAT
            // columns follow the flags and the net ones, currency included, are hidden.
            if (!_oDocumento._Cabecera._IvaInc)
            {
                _Visible(NomColsArtDocVenta.Precio, _bMostrar_Precios);
                _Visible(NomColsArtDocVenta.Importe, _bMostrar_Importes);
                _Visible(NomColsArtDocVenta.PrecioIVA, false);
                _Visible(NomColsArtDocVenta.ImporteIVA, false);
                _Visible(NomColsArtDocVenta.PrecioDivisaIVA, false);
                _Visible(NomColsArtDocVenta.ImporteDivisaIVA, false);
            }
            else
            {
                _Visible(NomColsArtDocVenta.Precio, false);
                _Visible(NomColsArtDocVenta.Importe, false);
                _Visible(NomColsArtDocVenta.PrecioIVA, _bMostrar_Precios);
                _Visible(NomColsArtDocVenta.ImporteIVA, _bMostrar_Importes);
                _Visible(NomColsArtDocVenta.PrecioDivisa, false);
                _Visible(NomColsArtDocVenta.ImporteDivisa, false);
                }

            bool wlReadOnlyForm = false;
            if (this.ParentForm != null)
            {
                dynamic loForm = this.ParentForm;
                wlReadOnlyForm = loForm._Controles_En_Formulario_De_Solo_Lectura();
                // On a read-only form that implements IFormReadOnlyFactura,
                // _ReadOnlyAlbaranFacturado being true makes the grid editable after all, because
                // the value is negated.
                if (wlReadOnlyForm && loForm is brinoria.interficies.IFormReadOnlyFactura)
                {
                    wlReadOnlyForm = !((brinoria.interficies.IFormReadOnlyFactura)loForm)._ReadOnlyAlbaranFacturado;
                }

               
                // The property is assigned only when the value differs.
                if (_ReadOnly != wlReadOnlyForm)
                {
                    _ReadOnly = wlReadOnlyForm;
                }

                // The form configures the grid only after the read-only state is settled.
                loForm._Configurar_Grid();
            }

            _AutoResizeColumns = true;
                       
            System.EventArgs e = new System.EventArgs();
            // The resize handler is called directly so the column layout is recomputed for the new
            // visibility.
            gridArtDocVenta__Resize(this, e);
        }
        #endregion   

    }
}
