/*
 * Helper routines for a purchase document line. One posts a stock change through
 * velnetor.Update_Stocks, one recounts the pending units of a header/detail table pair and sets
 * the header's traspasado flag, and one checks an article value through an extension hook. All
 * three read the line's own fields and reach the owning document through _oDocumentoRef, which is
 * used dynamically.
 */
#pragma warning disable 1584,1711,1572,1581,1580,1591

using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.docscompra 
{
    public partial class DocsCompra
    {
        /// <summary>[EXT].AperDocARR
        /// [EXT].OldLinNum
        /// [EXT]._Ext_DocLineasNEW
        /// [EXT]._Ext_DocLineasUpdate
        /// [EXT]._Ext_DocSqlBefore
        /// [EXT].__AD_Ext_General_After
        /// [EXT].__AD_Ext_General_BeforeADO_Lin
        /// [EXT].__AD_Ext_Lineas
        /// [EXT].__AD_Ext_Modificada_Linea
        /// [EXT].__AD_Ext_PaginatedAttr
        /// [EXT].__Create_Files
        /// [EXT].__Gestion_AperDocARR_Ext
        /// [EXT].__Gestion_AperDocument_Ext
        /// [EXT].__Gestion_Delegada_Ext_Articulo_Before_Check
        /// [EXT].__Gestion_Delegada_Ext_Articulo_PropertyChanging
        /// [EXT].__Gestion_Ext_Datos_Modificados
        /// [EXT].__Gestion_Ext_Done_AfterADO_Lin
        /// [EXT].__Gestion_Ext_Documento_Cerrado_After
        /// [EXT].__Gestion_Ext_NuevaLinea
        /// [EXT].__GetAttributes_InfoGrid_Pedido_Compra
        /// [EXT].__ObtenerAvisosPedidoCompra
        /// [EXT].__ObtenerTraduccionLiteralpedidoCompraExtension</summary>
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable 
        {
            private void Actualizar_Deposito()
            {
                // The owning document's type is checked first, so a DepositoCompra document posts
                // no stock here whatever _Doc holds.
                if (((dynamic)_oDocumentoRef)._TipoDocumento == eTipoDocumento.DepositoCompra) return;
                // Stock is posted only when _Doc equals 3. Any other value leaves stock untouched.
                if (this._Doc == 3)
                {
                    velnetor.Update_Stocks oUpdateStock = new velnetor.Update_Stocks();
                    oUpdateStock._Documento = velnetor.Update_Stocks._TipoDocumento.DepCom;
                    // Warehouse, date, article, colour and size are given the same old and new
                    // values, so this posts a quantity change at one location.
                    oUpdateStock._Almacen = new ewCampo { _OldVal = _Almacen, _NewVal = _Almacen, };
                    oUpdateStock._Fecha = new ewCampo { _OldVal = _Fecha, _NewVal = _Fecha };
                    oUpdateStock._Articulo = new ewCampo { _OldVal = _Articulo, _NewVal = _Articulo };
                    oUpdateStock._Color = new ewCampo { _OldVal = _Color, _NewVal = _Color };
                    oUpdateStock._Talla = new ewCampo { _OldVal = _Talla, _NewVal = _Talla };
                    // Only units differ between old and new: _Unidades is the old value and
                    // _Doc_Unid the new one. Amounts start at zero, served units stay zero and the
                    // coefficient is fixed at 1.
                    oUpdateStock._Unidades = new ewCampo { _OldVal = _Unidades, _NewVal = _Doc_Unid };
                    oUpdateStock._Importe1 = new ewCampo { _OldVal = 0m };
                    oUpdateStock._Importe2 = new ewCampo { _OldVal = 0m };
                    oUpdateStock._Servidas = new ewCampo { _OldVal = 0, _NewVal = 0 };
                    oUpdateStock._Coef = new ewCampo { _OldVal = 1, _NewVal = 1 };
                    oUpdateStock._Update();
                    oUpdateStock = null;
                }
            }

            /// <summary>
            /// Returns false if the count query fails. Otherwise it returns the result of the
            /// header update.
            /// </summary>
            private Boolean _Gestion_Servidas_UpdateDocumento(string tcTablaCabecera, string tcTablaDetalle)
            {
                Boolean result = false;
                DataTable loDT = new DataTable();
                // Counts the detail rows whose units differ from their served units, for the
                // header matching the company and the first ten characters of _Doc_Num.
                // Substring(0, 10) needs _Doc_Num to have at least ten characters, otherwise it
                // throws.
                result = DB.SQLExec("SELECT COUNT(articulo) as total From " + DB.SQLDatabase("gestion", tcTablaCabecera) + " c "
                              + " Inner Join " + DB.SQLDatabase("gestion", tcTablaDetalle) + " d On d.empresa = c.empresa and d.numero = c.numero"
                              + " Where c.empresa = " + DB.SQLString(this._Empresa)
                              + " and   c.numero = " + DB.SQLString(this._Doc_Num.Substring(0, 10))
                              + "  and d.unidades != d.servidas", ref loDT);

                if (result && loDT.Rows.Count > 0)
                {
                    // traspasado becomes true only when no row is pending. For example, a count of
                    // 0 sets it true and a count of 2 sets it false.
                    bool llTraspasado = Convert.ToInt16(loDT.Rows[0]["total"]) == 0;
                    string lcEmpresa = DB.SQLString(((dynamic)_oDocumentoRef)._Empresa);
                    result = DB.SQLExec("Update " + DB.SQLDatabase("gestion", tcTablaCabecera)
                                    + " set traspasado = " + DB.SQLString(llTraspasado)
                                    + ", modified = " + DB.SQLString(DateTime.Now)
                                    + " where empresa=" + lcEmpresa + " and "
                                    + "numero=" + DB.SQLString(_Doc_Num.Substring(0, 10)));
                }                
                // The table is disposed on every path that reaches here, whether or not the query
                // succeeded.
                FUNCTIONS._DisposeDatatable(ref loDT);
                return result;
            }

            private bool _ValorCorrectoArticulo(string value)
            {
                string _Mensaje = "";
                // The extension hook decides validity and may fill _Mensaje with the reason.
                bool llCorrecto = this.__Gestion_Delegada_Ext_Articulo_Before_Check(CampsDocCompraLin.Articulo, value, ref _Mensaje);
                // The error box is shown only when the check fails and the document is linked to a
                // form. Without a form, the failure is reported only through the return value.
                if (!llCorrecto && ((dynamic)_oDocumentoRef)._LinkForm == true)
                {
                    ((dynamic)_oDocumentoRef)._MessageBox(_Mensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return llCorrecto;
            }
        }
    }
}
