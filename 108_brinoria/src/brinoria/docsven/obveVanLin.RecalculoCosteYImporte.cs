using System;
using System.Data;
using System.Xml.Serialization;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.articulo;
using brinoria.interficies;

namespace brinoria.docsven
{
   public partial class Docsven
   {
      /// <summary>
      /// Clase proporcionada para obtener una correcta integración en el código propuesto.
      /// </summary>
      public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
      {
         private Boolean _lCalcularPrecio = false;
         protected internal DataRow _drLineaCopia = null;
         /// <summary>
         /// Propiedad para el recálculo de los campos Coste de cada línea de documento.
         /// </summary>
         public virtual void _Recalcular_Coste()
         {
            String Almacen = (String)_oDocVentaRef._Cabecera._Almacen;
            DateTime Fecha = (DateTime)_oDocVentaRef._Cabecera._Fecha;

            // When an extension supplies the line cost, the item's own cost is skipped entirely.
            if (ExtensionesVentasExt.__ObtenerCosteLineaDesdeExtensiones(this))
               return;

            // With no item code, the previous _Coste is kept, and it starts at 0.
            if (!String.IsNullOrWhiteSpace(_Articulo))
               _Coste = _oArticulo._Coste(Almacen , Fecha );

         }
         /// <summary>
         /// Propiedad para el recálculo de los campos Importe de cada línea de documento.
         /// Se recalculan los campos en función de la forma de cálculo del agente, de la tarifa del cliente y del articulo.
         /// </summary>
         public void _Importe_Linias(decimal tnImporte, decimal tnImporteDivisa, decimal tnImporteDivisaIva, decimal tnImporteIva)
         {
            // Setting old and new to the same value records these amounts as the baseline, so they
            // do not count as a pending change.
            _nImporte._NewVal = _nImporte._OldVal = tnImporte;
            _nImporteDivisa._NewVal = _nImporteDivisa._OldVal = tnImporteDivisa;
            _nImporteDivisaIva._NewVal = _nImporteDivisaIva._OldVal = tnImporteDivisaIva;
            _nImporteIva._NewVal = _nImporteIva._OldVal = tnImporteIva;
         }
         /// <summary>Propiedad para el recálculo de los campos Importe de cada línea de documento.
         /// Se recalculan los campos en función de la forma de cálculo del agente, de la tarifa del cliente y del artículo.
         /// Parámetros
         /// ---tlRevisarPrecio: Determina si se revisará el precio de venta o del coste
         /// </summary>
         public virtual void _Recalcular_Importe( Boolean tlRevisarPrecio = true , Boolean tbNoAplicarPuntVerd = false )
         {

            // Marks the document as modified before any amount changes, so the edit counts even if
            // a later step returns early.
            _oDocVentaRef._Control_Modificado(true);

            // Es necesario llamarla aquí antes de calcular el importe
            if (!tbNoAplicarPuntVerd)
                _Aplicar_PuntoVerde();

            // Skipped while _lCalcularPrecio is set, so a price calculation already in progress is
            // not restarted from here. The price is only rederived from the foreign-currency price
            // on multi-currency documents.
            if (!_lCalcularPrecio && _oDocVentaRef._Multidivisa)
            {
               // Header prices that include tax take the currency price with tax. Otherwise the
               // price without tax is used.
               String lcTipoPrecioDivisa = _oDocVentaRef._Cabecera._IvaInc ? "PRECIODIVISAIVA" : "PRECIODIVISA";
               // Turned off only around the currency price calculation and turned back on right
               // after. An exception inside _CalcularPrecio would leave it off.
               _oDocVentaRef._lPreguntarPorMaximoImporte = false;

               Boolean tlRecalcular = true;
               _CalcularPrecio(lcTipoPrecioDivisa, false , ref tlRecalcular , true );

               _oDocVentaRef._lPreguntarPorMaximoImporte = true;
            }

            // These run after the point-verde adjustment and the currency price, because both can
            // change the inputs of the amounts.
            _nImporte._NewVal = Calcular_Importe("IMPORTE");
            _nImporteIva._NewVal = Calcular_Importe("IMPORTEIVA");
            _nImporteDivisa._NewVal = Calcular_Importe("IMPORTEDIV");
            _nImporteDivisaIva._NewVal = Calcular_Importe("IMPORTEDIVIVA");
            // Extended cost is units times unit cost, for example 3 units at 12.50 give 37.50. It
            // uses whatever _Coste holds, so _Recalcular_Coste must run first to get a current
            // cost.
            _nCosteExtendido._NewVal = _Unidades * _Coste;

            _nImporte._Changed();
            if (tlRevisarPrecio)
               revisar_precio_coste();
            _Calcular_Comision("", false, 0.0M);
            // The line is only saved when the document reports _LinkForm. Totals and the form
            // refresh in every case.
            if (_oDocVentaRef._LinkForm == true)
               _Save();
            _oDocVentaRef._Totalizar();
            _oDocVentaRef._Refrescar_Form();
         }
         /// <summary>
         /// Propiedad para la carga de los datos de la tabla de líneas.
         /// </summary>
         public virtual void _Load(DataRow tdrLinea)
         {
            _Load_Linea(tdrLinea);
            // Taken after _Load_Linea so the copy holds the row exactly as loaded, ready to
            // compare against later edits.
            _drLineaCopia = _oDocVentaRef._DatarowLinea(this);

         }
      }
   }
}
