/*
 * Fills a VAT summary grid for a purchase document and formats its columns. On each refresh the
 * base refresh runs first, then the document footer's _Calcular_Iva, reached through dynamic
 * binding, builds a DataTable and fills the five totals. That table becomes the grid's data
 * source, or an empty clone of it when _Mostrar_Importes says amounts must be hidden. Cell formats
 * come from the currency's GRANTOTAL mask or a default, then from percentage masks for the VAT and
 * surcharge columns. Dispose releases the bound table and unbinds it once.
 */
using System;
using System.Data;

using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.usuario;
using Microsoft.CSharp.RuntimeBinder;

namespace brinoria.docscompra.UserControls
{
    public partial class gridIvaDocCompra : objetos.UserControls.gridIvaDocBase
    {
        /// <summary>
        /// Set by Dispose so the bound table is released only on the first call.
        /// </summary>
        private bool disposed;
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        //
        // Constructor
        //
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        public gridIvaDocCompra():base()
        {
        }
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        //
        // REFRESCAR LISTA
        //
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        public override void _Refresh()
        {
            base._Refresh();
            // The totals start at zero because C# requires ref arguments to be definitely assigned
            // before the call.
            decimal totalBase		= 0;
            decimal totalIva		= 0;
            decimal totalRecargo	= 0;
            decimal totalGrupoIva	= 0;
            decimal totalIrpf		= 0;
            // --------------------------------------------------
            // Para optimizar no raspo con las function de
            // detalle, porque se me quedaba freo.
            // --------------------------------------------------
            DataTable query = ((dynamic)_oDocumento)._Pie._Calcular_Iva(ref totalBase,
                                            ref totalIva,
                                            ref totalRecargo,
                                            ref totalGrupoIva,
                                            ref totalIrpf);
            // When amounts are hidden, the grid gets query.Clone(), which copies the columns but
            // no rows, so the grid shows its structure with no figures.
            if (_Mostrar_Importes())
            {
                ((brinoria.objetos.ewgrid)_Grid).DataSource = query;
            }
            else
            {
                // --------------------------------------------------------------------------------
                // Si el usuario no tiene permisos para ver los importes, en la grid
                // siempre ponemos el DataTable clonado sin importes.
                // --------------------------------------------------------------------------------
                ((brinoria.objetos.ewgrid)_Grid).DataSource = query.Clone();
            }
            // ---------------------------------------------------------
            // Formateamos las columnas.
            // ---------------------------------------------------------
            string sMascara;
            // Members of _oDocumento are resolved at run time; a null currency or a blank currency
            // code uses the fixed default mask instead.
            if (((dynamic)_oDocumento)._Cabecera._oDivisa != null && !String.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Cabecera._oDivisa._Codigo))
            {
                // The currency's GRANTOTAL field is trimmed so padding around the stored mask does
                // not reach ewMascara.
                sMascara = Convert.ToString(((dynamic)_oDocumento)._Cabecera._oDivisa._Campo("GRANTOTAL")).Trim();
            }
            else
            {
                sMascara = "999,999,999.99";
            }
            // _Mascara_Net turns the mask into a .NET format string, set as the default for every
            // cell; the two percentage columns below override it.
            ewMascara oCajaMascara = new ewMascara(sMascara);
            ((brinoria.objetos.ewgrid)_Grid).DefaultCellStyle.Format = oCajaMascara._Mascara_Net;
            // Porcentaje de iva
			sMascara = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc));
			// An empty or whitespace global percentage mask falls back to the fixed default on the
			// next line.
			if (String.IsNullOrWhiteSpace(sMascara))
			{
				sMascara = "9,999.99";
			}
            ewMascara oPorcenIvaCajaMascara = new ewMascara(sMascara);
			((brinoria.objetos.ewgrid)_Grid).Columns["ColPrcIva"].DefaultCellStyle.Format = oPorcenIvaCajaMascara._Mascara_Net;


            // The surcharge column's mask is built straight from the dictionary key, with no
            // empty-mask fallback like the VAT percentage has.
            ewMascara oRecargoCajaMascara = new ewMascara(KeyDiccionarioMascara.wc_tpcrec);
            ((brinoria.objetos.ewgrid)_Grid).Columns["ColPrcRec"].DefaultCellStyle.Format = oRecargoCajaMascara._Mascara_Net;
        }
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        //
        // Comprobamos si el usuario tiene permisos para ver los importes de la factura.
        // Si no, no vamos a mostrar los importes en la grid de resumen.
        //
        // --------------------------------------------------------------------------------------------
        // --------------------------------------------------------------------------------------------
        private bool _Mostrar_Importes()
        {
            // Starts as true, so any document that is not a purchase always shows amounts.
            bool bResult = true;
            // ----------------------------------------------------------------------------------------
            // Puede no tener permisos de facturacion.
            // ----------------------------------------------------------------------------------------
            if (FUNCTIONS._Es_Documento_Compra(_Documento) == true)
            {
                // Negated: when _Opcesp("0041") returns true for the current user, amounts are
                // hidden.
                bResult = !Usuario._This._Opcesp("0041");
            }
            return bResult;
        }
        protected override void Dispose(bool disposing)
        {
            // Repeated calls return here without touching the grid or calling the base again.
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                // The cast uses as, so a data source that is not a DataTable is passed on as null.
                FUNCTIONS._DisposeDatatable(((brinoria.objetos.ewgrid)_Grid).DataSource as DataTable);
                ((brinoria.objetos.ewgrid)_Grid).DataSource = null;
            }
            // The flag is set before the base call, so a re-entrant Dispose from the base returns
            // early.
            disposed = true;
            base.Dispose(disposing);
        }

    }
}
