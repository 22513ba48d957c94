/*
 * Reapplies the article grid's display settings: number masks for the currency price and amount
 * columns, visibility of the discount and served columns, and the read-only state taken from the
 * host form. It then lets the form reconfigure the grid and forces a resize. The currency masks
 * and the discount count come from the document and globals only when running as executable;
 * otherwise the defaults set here stay.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// FORMULARIO: gridArtDocCompra 
    /// PROYECTO:Documentos de compra
    /// DESCRIPCION: Grid que muestra los artículos de documentos, hereda de Mantegrid
    /// </summary>
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {
        #region Propiedades
        public void _Refresh()
        {
            // The named-column lookups below assume the grid's columns have already been built.
            if (_Grid.ColumnCount == 0) return;
            ewMascara mascaraUnidades = new ewMascara("999,999.999");
            ewMascara mascaraImportes = new ewMascara("9,999,999.99");
            short numDtos = 2;
            if (EW_GLOBAL._EsEjecutable)
            {
                // The masks are replaced only when the header has a currency with a non-blank
                // code; otherwise the default masks stay.
                if (_oDocumento._Cabecera._oDivisa != null && !string.IsNullOrWhiteSpace(_oDocumento._Cabecera._oDivisa._Codigo))
                {
                    mascaraUnidades._Mascara_VFP = Convert.ToString(_oDocumento._Cabecera._oDivisa._Campo("PREUVENTA"));
                    mascaraImportes._Mascara_VFP = Convert.ToString(_oDocumento._Cabecera._oDivisa._Campo("TOTAL"));
                }
                numDtos = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_valbdtos"));
            }

            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocCompra.PrecioDivisa.ToString()], mascaraUnidades);
            NumeriUpDownColProperties((DataGridViewNumericUpDownColumn)_Grid.Columns[NomColsArtDocCompra.ImporteDivisa.ToString()], mascaraImportes);

            if (EW_GLOBAL._EdicionPerfiles)
            {
                // Only the first numDtos discount columns get their visibility flag applied, the
                // rest are left as they are; for example, with a value of 3, Dto1 to Dto3 are set
                // and Dto4 to Dto6 are untouched.
                if (numDtos > 0) _Visible(NomColsArtDocCompra.Dto1, _bMostrar_Dto1);
                if (numDtos > 1) _Visible(NomColsArtDocCompra.Dto2, _bMostrar_Dto2);
                if (numDtos > 2) _Visible(NomColsArtDocCompra.Dto3, _bMostrar_Dto3);
                if (numDtos > 3) _Visible(NomColsArtDocCompra.Dto4, _bMostrar_Dto4);
                if (numDtos > 4) _Visible(NomColsArtDocCompra.Dto5, _bMostrar_Dto5);
                if (numDtos > 5) _Visible(NomColsArtDocCompra.Dto6, _bMostrar_Dto6);
            }

            if (_lNoEsAlbaran) _Visible(NomColsArtDocCompra.Servidas, _bMostrar_Servidas);
            // The box-served column also requires _lCajas.
            if (_lNoEsAlbaran && _lCajas) _Visible(NomColsArtDocCompra.Cajaserv, _lMostrar_Cajaserv);

            // Auto-resize is off while the settings change, then turned back on before the
            // explicit resize call at the end.
            _AutoResizeColumns = false;

            _Mostrar_Precios = true;
            _Mostrar_Importes = true;
            bool readOnly = false;
            if (ParentForm != null)
            {
                // Dynamic dispatch: the parent form must provide
                // _Controles_En_Formulario_De_Solo_Lectura and _Configurar_Grid at runtime, or the
                // call throws.
                dynamic formulario = ParentForm;
                readOnly = formulario._Controles_En_Formulario_De_Solo_Lectura();
                // For an IFormReadOnlyFactura form, the result becomes the negation of
                // _ReadOnlyAlbaranFacturado, so true there leaves the grid editable.
                if (readOnly && formulario is IFormReadOnlyFactura)
                    readOnly = !((IFormReadOnlyFactura)formulario)._ReadOnlyAlbaranFacturado;

                // The setter runs only when the value actually changes.
                if (_ReadOnly != readOnly)
                    _ReadOnly = readOnly;

                // Actualizar las opciones del grid según los valores definidos en la cabecera y el formulario
                formulario._Configurar_Grid();
            }
            _AutoResizeColumns = true;
            gridArtDocCompra__Resize(this, new EventArgs());
        }
        #endregion
    }
}
