/*
 * Turns this line's data into stock updates. Each method fills a fresh Update_Stocks request with
 * the line's customer, warehouse, date, article, colour and size, putting each value into both the
 * old and new slot of its ewCampo, and then calls _Update once. Actualizar_Deposito posts an
 * Albadep request whose units change from _Unidades to _Doc_Unid. Actualizar_Pedido posts an
 * Albaven request with unchanged units and a new extended cost. No state is kept between calls,
 * since each request is built and used inside its own method.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;

#nullable disable
namespace brinoria.docsven
{
  public partial class Docsven
  {
    public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
    {
      private void Actualizar_Deposito()
      {
        // _oDocVentaRef is read through dynamic, so _TipoDocumento is resolved at run time, and a
        // referenced object without that member throws instead of failing to compile.
        if (((dynamic) this._oDocVentaRef)._TipoDocumento == eTipoDocumento.DepositoVenta)
          return;
        // Nothing is posted unless _Doc equals 2.
        if (this._Doc == 2)
        {
          Update_Stocks updateStocks = new Update_Stocks();
          updateStocks._Documento = Update_Stocks._TipoDocumento.Albadep;
          // _Doc_Num must hold at least 12 characters or Substring throws
          // ArgumentOutOfRangeException. Characters 10–11 become the letter and 0–9 the number, so
          // "0000000123AB" splits into "AB" and "0000000123".
          updateStocks._Letra = this._Doc_Num.Substring(10, 2);
          updateStocks._Numero = this._Doc_Num.Substring(0, 10);
          updateStocks._Cliente = new ewCampo();
          updateStocks._Cliente._OldVal = updateStocks._Cliente._NewVal = (object) this._Cliente;
          updateStocks._Almacen = new ewCampo();
          updateStocks._Almacen._OldVal = updateStocks._Almacen._NewVal = (object) this._Almacen;
          updateStocks._Fecha = new ewCampo();
          updateStocks._Fecha._OldVal = updateStocks._Fecha._NewVal = (object) this._Fecha;
          updateStocks._Articulo = new ewCampo();
          updateStocks._Articulo._OldVal = updateStocks._Articulo._NewVal = (object) this._Articulo;
          updateStocks._Color = new ewCampo();
          updateStocks._Color._OldVal = updateStocks._Color._NewVal = (object) this._Color;
          updateStocks._Talla = new ewCampo();
          updateStocks._Talla._OldVal = updateStocks._Talla._NewVal = (object) this._Talla;
          updateStocks._Unidades = new ewCampo();
          // Units are the only field whose old and new values differ, so with _Unidades 5 and
          // _Doc_Unid 3 the request carries old 5 and new 3.
          updateStocks._Unidades._OldVal = (object) this._Unidades;
          updateStocks._Unidades._NewVal = (object) this._Doc_Unid;
          updateStocks._Importe1 = new ewCampo();
          // Both amounts and the extended cost are zero on each side, so this request carries
          // units but no value change.
          updateStocks._Importe1._OldVal = updateStocks._Importe1._NewVal = (object) Decimal.Zero;
          updateStocks._Importe2 = new ewCampo();
          updateStocks._Importe2._OldVal = updateStocks._Importe2._NewVal = (object) Decimal.Zero;
          updateStocks._CosteExtendido = new ewCampo();
          updateStocks._CosteExtendido._OldVal = updateStocks._CosteExtendido._NewVal = (object) Decimal.Zero;
          updateStocks._Servidas = new ewCampo();
          updateStocks._Servidas._OldVal = updateStocks._Servidas._NewVal = 0;
          updateStocks._Coef = new ewCampo();
          updateStocks._Coef._OldVal = updateStocks._Coef._NewVal = 1;
          updateStocks._Update();
        }
      }

      public void Actualizar_Pedido()
      {
        // A line with zero units builds no Albaven request at all.
        if (this._Unidades == Decimal.Zero)
          return;
        Update_Stocks updateStocks = new Update_Stocks();
        updateStocks._Documento = Update_Stocks._TipoDocumento.Albaven;
        updateStocks._Letra = this._Doc_Num.Substring(10, 2);
        updateStocks._Numero = this._Doc_Num.Substring(0, 10);
        updateStocks._Cliente = new ewCampo();
        updateStocks._Cliente._OldVal = updateStocks._Cliente._NewVal = (object) this._Cliente;
        updateStocks._Almacen = new ewCampo();
        updateStocks._Almacen._OldVal = updateStocks._Almacen._NewVal = (object) this._Almacen;
        updateStocks._Fecha = new ewCampo();
        updateStocks._Fecha._OldVal = updateStocks._Fecha._NewVal = (object) this._Fecha;
        updateStocks._Articulo = new ewCampo();
        updateStocks._Articulo._OldVal = updateStocks._Articulo._NewVal = (object) this._Articulo;
        updateStocks._Color = new ewCampo();
        updateStocks._Color._OldVal = updateStocks._Color._NewVal = (object) this._Color;
        updateStocks._Talla = new ewCampo();
        updateStocks._Talla._OldVal = updateStocks._Talla._NewVal = (object) this._Talla;
        updateStocks._Unidades = new ewCampo();
        // Unlike Actualizar_Deposito, units are identical in old and new here.
        updateStocks._Unidades._OldVal = updateStocks._Unidades._NewVal = (object) this._Unidades;
        updateStocks._Importe1 = new ewCampo();
        updateStocks._Importe1._OldVal = updateStocks._Importe1._NewVal = (object) Decimal.Zero;
        updateStocks._Importe2 = new ewCampo();
        updateStocks._Importe2._OldVal = updateStocks._Importe2._NewVal = (object) Decimal.Zero;
        updateStocks._CosteExtendido = new ewCampo();
        updateStocks._CosteExtendido._OldVal = (object) Decimal.Zero;
        // Extended cost goes from zero to _Coste only when _Articulo has non-whitespace text. A
        // null, empty or blank article keeps the new cost at zero.
        updateStocks._CosteExtendido._NewVal = (object) (!string.IsNullOrWhiteSpace(this._Articulo) ? this._Coste : Decimal.Zero);
        updateStocks._Servidas = new ewCampo();
        updateStocks._Servidas._OldVal = updateStocks._Servidas._NewVal = 0;
        updateStocks._Coef = new ewCampo();
        updateStocks._Coef._OldVal = updateStocks._Coef._NewVal = 1;
        updateStocks._Update();
      }
    }
  }
}
