/*
 * Builds a sales document line from an item code, size, colour, units and price, and passes field
 * changes on to the owning document. Setup creates an item tied to the document's form, customer,
 * work and stock. It then fills the line's field values, loads defaults, and only after that
 * applies units and price. Field-change events reach the document with a clone of the field.
 */
using System;
using System.Data.Common;


using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.docsven
{
   public partial class Docsven
   {
      public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
      {

         #region Miembros

         #endregion Miembros

         #region Eventos

         /// <summary>
         /// Hands the document the result of _Clonar rather than the line's own field object.
         /// </summary>
         private void _Dispara_Event_Propietat(CampsDocVentaLin teCampo, ewCampo toewCampo)
         {

            ewCampo loewCampo;

            loewCampo = toewCampo._Clonar();

            _oDocVentaRef._Dispara_Event_Lin(teCampo, this, loewCampo);


         }

         #endregion Eventos

         #region Métodos

         /// <summary>
         /// This overload defaults units to 1 and price to 0, then forwards to the full version
         /// below.
         /// </summary>
         protected void _Establecer_Propiedades(
            string   tcArticulo, string tcTalla,
            string   tcColor   ,
            decimal  tnUnidades = 1  , decimal tnPrecio = 0,
            bool     tlPreguntarTallaColor = true)
         {
            _Establecer_Propiedades(
               tcArticulo            , tcTalla, tcColor,
               tnUnidades            , tnPrecio,
               tlPreguntarTallaColor ,
               true);   // por defecto se asigna la definición
         }

         protected void _Establecer_Propiedades(
            string  tcArticulo,
            string  tcTalla   , string    tcColor,
            decimal tnUnidades, decimal   tnPrecio,
            bool    tlPreguntarTallaColor,
            bool    tlAsignarDefinicion)
         {

            // A null, empty or whitespace item code returns at once, so no item is created and no
            // field on the line changes.
            if (string.IsNullOrWhiteSpace(tcArticulo))
               return;

            _oArticulo = new Articulo(
               _oDocVentaRef._LinkForm, 
               _oDocVentaRef._Cabecera._oCliente, 
               _oDocVentaRef._Cabecera._oObra)
            {
               _Codigo =  tcArticulo,
               _Stock  =  _oDocVentaRef._StockArt
            };

            // The item code goes into both the old and new value, so the two are equal.
            _ewCampoArticulo  ._NewVal =
            _ewCampoArticulo  ._OldVal =  tcArticulo;

            _cColor           ._NewVal =
            _oArticulo        ._Color  =  tcColor;

            _cTalla           ._NewVal =
            _oArticulo        ._Talla  =  tcTalla;

            // Defaults load once item, size and colour are set, and before units and price, so the
            // caller's units and price are written after the defaults.
            Cargar_Valores_Por_Defecto(decimal.Zero, tlAsignarDefinicion);

            _nUnidades        ._NewVal = tnUnidades;


            // Units are kept aside only for an item sold in sizes and colours when no size or
            // colour was given and the caller allows asking for them. The whitespace test also
            // accepts a null size or colour.
            if (_oArticulo._Con_TallasyColores &&
               string.IsNullOrWhiteSpace(tcTalla) &&
               string.IsNullOrWhiteSpace(tcColor) &&
               tlPreguntarTallaColor)
            {
               _Unidades = tnUnidades;
            }
            // As with the item code, the price goes into both the old and new value.
            _nPrecio          ._NewVal =
            _nPrecio          ._OldVal =  tnPrecio;

         }

         #endregion Métodos

      }

   }

}
