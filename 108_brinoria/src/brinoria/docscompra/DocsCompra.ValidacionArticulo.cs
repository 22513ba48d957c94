namespace brinoria.docscompra
{
	using System;
	using System.Data;
	using System.Windows.Forms;
	using Newtonsoft.Json;
	using brinoria.@global;
	using brinoria.db;
	using brinoria.docsven;
	using brinoria.functions;
	using brinoria.interficies;
	using brinoria.articulo;
	using static brinoria.@global.EW_GLOBAL;

	/// <summary>
	/// Resumen de descripción de DocsCompra.
	/// </summary>

	public partial class DocsCompra
	{
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            protected internal virtual void _Show_Documento_Linea(eTipoDocumento toTipoDocumento, bool tlMensaje = true, eTipoDocumentoTraspaso toDocTraspaso = eTipoDocumentoTraspaso.DocumentoDestino)
            {
                //Solo funciona en las gestiones que existe el botón 'TRA' que nos permite ver los documentos asociados y no en modulos
                //como el de Recepciones donde no existe.
                if (((dynamic)_oDocumentoRef)._oForm == null)
                {
                    return;
                }

                // The table is disposed at the end on every path except the early return, so the
                // found and not-found branches both reach it.
                DataTable loTable = new DataTable();
                _Buscar_Documento_linea(ref loTable, toTipoDocumento, toDocTraspaso);
                if (loTable.Rows.Count > 0)
                {
                    // Only an albarán de compra traspasado as destination can lead to an albarán
                    // de venta. The check compares the literal "tipo" text, so it must match the
                    // label used in _Presentar_Documento.
                    if (toDocTraspaso == eTipoDocumentoTraspaso.DocumentoDestino && ((dynamic)_oDocumentoRef)._TipoDocumento == eTipoDocumento.AlbaranCompra && loTable.Rows[0]["tipo"].ToString() == "Albarán de venta")
                    {
                        Presentar_Documento_Venta(loTable);
                    }
                    else
                    {
                        Presentar_Documento_Compra(loTable);
                    }
                }
                else if (tlMensaje)
                {
                    string msg = toDocTraspaso == eTipoDocumentoTraspaso.DocumentoDestino ? "Esta línea no se ha traspasado a ningún documento." : "Esta línea no ha sido traspasada de ningún documento.";
                    ((dynamic)_oDocumentoRef)._MessageBox(msg, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                FUNCTIONS._DisposeDatatable(ref loTable);
            }

            /// <summary>
            /// Maps the document type to the same descriptive label that the search returns in
            /// "tipo". Any type not listed here leaves lcTipo empty and still calls
            /// Presentar_Documento.
            /// </summary>
            protected internal void _Presentar_Documento(eTipoDocumento teTipo, string tcEmpresa, string tcNumero, string tcProveedor = "", string tcLetra = "")
            {
                string lcTipo = string.Empty;
                switch (teTipo)
                {
                    case eTipoDocumento.AlbaranCompra: lcTipo = "Albarán de compra"; break;
                    case eTipoDocumento.PedidoCompra: lcTipo = "Pedido de compra"; break;
                    case eTipoDocumento.PropuestaCompra: lcTipo = "Propuesta de compra"; break;
                    case eTipoDocumento.DepositoCompra: lcTipo = "Depósito de compra"; break;
                    case eTipoDocumento.AlbaranVenta: lcTipo = "Albarán de venta"; break;
                }

                Presentar_Documento(lcTipo, tcEmpresa, tcNumero, tcProveedor, tcLetra);
            }

            /// <summary>
            /// Resolution order is empresa first, then proveedor (only when a code is given), then
            /// the installation variable. The first non-blank value wins, and the result may still
            /// be blank.
            /// </summary>
            protected internal string _Tipo_Iva_Articulos_Sin_Codificar(string tcProveedor, string tcEmpresa)
            {
                string lcTipoIva = string.Empty;

                //Mira el tipo de iva de la empresa
                lcTipoIva = Convert.ToString(DB.SQLValor("EMPRESA", "CODIGO", tcEmpresa, "TIPO_IVA", "GESTION"));

                //Si el tipo de iva de la empresa está vacío
                if (string.IsNullOrEmpty(lcTipoIva.Trim()))
                {
                    //Mira si el proveedor tiene el iva informado
                    if (string.IsNullOrEmpty(lcTipoIva.Trim()) && !string.IsNullOrEmpty(tcProveedor.Trim()))
                    {
                        lcTipoIva = Convert.ToString(DB.SQLValor("PROVEED", "CODIGO", tcProveedor, "TIPO_IVA", "GESTION"));
                    }

                    //Si el proveedor no tiene el tipo de iva informado, se acude a la cerradura de instalación del usuario.
                    if (string.IsNullOrEmpty(lcTipoIva.Trim()))
                    {
                        lcTipoIva = Convert.ToString(_GetVariable("wc_civa_dol"));
                    }
                }

                return lcTipoIva;
            }

            #region VALIDACIÓN ARTÍCULO
            /// <summary>
            /// Order matters: the before-addon, then the article search, then the sale-only check,
            /// then the tax-type check, then the after-addon. Each step runs only if all earlier
            /// ones passed, and _cMensajeValidaArticulo keeps the reason for the first failure.
            /// </summary>
            protected virtual bool _Validar_Articulo(ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcNombreArticulo, IDocCompraLin toLinea, string tcCodigoCandidato = "")
            {
                bool llRetorno = true;

                //run addon before
                llRetorno = _Addons_Validar_Articulo(TipoExecute.Before, _oArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras);

                if (llRetorno)
                {

                    #region BUSCAR ARTICULO          

                    // The message is cleared first, so a previous article's error never survives
                    // into this validation.
                    _cMensajeValidaArticulo = "";
                    _cMensajeValidaArticulo = _oArticulo._Buscar_Articulo(ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcNombreArticulo, toLinea, tcCodigoCandidato);
                    // The search reports failure through a non-blank message rather than a return
                    // flag.
                    llRetorno = string.IsNullOrWhiteSpace(_cMensajeValidaArticulo);

                    //No puede comprar un artículo que es solo de venta
                    if (llRetorno && Convert.ToInt16(_oArticulo._Campo("tipo_art")) == 2)
                    {
                        //Si el artículo es de Tipo Venta (2), no se podra añadir a la línea del documento.
                        _cMensajeValidaArticulo = ("No puede comprar un artículo de tipo 'solo venta'");
                        llRetorno = false;
                    }

                    if (llRetorno)
                    {
                        // Builds the tax type from the article's code. It is rejected when it is
                        // marked exempt yet still carries a percentage above zero.
                        TipoIVA oTipoIVA = new TipoIVA { _Codigo = _oArticulo._TipoIVA };

                        //No puedes poner el tipo de IVA excento para artículos que no son excenptos en líneas de Compra.
                        if (oTipoIVA._IVA_Exento && oTipoIVA._IVA > 0)
                        {
                            string cIva = Convert.ToString(_GetVariable("wc_iva")).Trim().ToUpper();
                            _cMensajeValidaArticulo = "El artículo introducido tiene un tipo de " + cIva + " " + oTipoIVA._Codigo + " que no es posible utilizarlo en documentos de compra, ya que se trata de un " + cIva + " no sujeto con porcentaje mayor que cero.";
                            llRetorno = false;
                        }
                    }

                    //Si ha encontrado y es correcto el artículo...

                    if (llRetorno)
                    {
                        // The after-addon can still veto an article that passed every built-in
                        // check.
                        llRetorno = _Addons_Validar_Articulo(TipoExecute.After, _oArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras);
                    }

                    #endregion
                }
                return llRetorno;
            }
            #endregion


        }
    }
}
