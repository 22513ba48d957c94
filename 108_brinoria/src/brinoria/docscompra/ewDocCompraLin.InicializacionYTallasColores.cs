/*
 * Builds and checks lines of a purchase document. The colour and size checks go through extension
 * hooks and show an error box only when the owning document is tied to a form. Initialization
 * stores the owning document, checks the article code and sets a starting quantity. The other
 * members are small hooks that derived classes can override. The owning document is reached
 * through dynamic calls.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Windows.Forms;
    using brinoria.articulo;
    using brinoria.interficies;

    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            private bool _ValorCorrectoColor(string value)
            {
                string text = "";
                // The hook decides whether the colour is valid and writes its error message into
                // text through the ref.
                bool condition = ExtensionesComprasExt.__Gestion_Delegada_Ext_Color_Before_Check(this, CampsDocCompraLin.Color, value, ref text);
                if (!condition && ((dynamic)_oDocumentoRef)._LinkForm == true)
                {
                    ((dynamic)_oDocumentoRef)._MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return condition;
            }

            /// <summary>
            /// Works the same way as the colour check, using the size hook and field.
            /// </summary>
            private bool _ValorCorrectoTalla(string value)
            {
                string text = "";
                bool condition = ExtensionesComprasExt.__Gestion_Delegada_Ext_Talla_Before_Check(this, CampsDocCompraLin.Talla, value, ref text);
                if (!condition && ((dynamic)_oDocumentoRef)._LinkForm == true)
                {
                    ((dynamic)_oDocumentoRef)._MessageBox(text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return condition;
            }

            protected virtual void _Cambio_Numero_Linea(int tnOldLinea, int tnNewLinea)
            {
                // Add-ons get both the old and the new line number, after the change.
                _Addons_Cambio_Numero_Linea(TipoExecute.After, tnOldLinea, tnNewLinea);
            }

            public bool ProvieneDeUnDeposito()
            {
                return _Doc == 3;
            }

            /// <summary>
            /// Does nothing here; derived classes may override it.
            /// </summary>
            protected virtual void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
            }

            protected virtual void _Configura_Stock(velnetor.Update_Stocks._TipoDocumento toTipo)
            {
                _oUpdatestock._Documento = toTipo;
            }

            protected bool Inicializar_Constructor_ewDocCompra_Lin(object toDocCompra, Articulo toArticulo, decimal tnUnidades = default(decimal), decimal tnPrecio = default(decimal), int tnInsertLinea = -1)
            {
                // These values are thrown away, so the reads only make the call fail early, before
                // any state changes, if the members are missing or are not strings.
                _ = (string)((dynamic)toDocCompra)._Empresa;
                _ = (string)((dynamic)toDocCompra)._Cabecera._Divisa;
                // The document and line number are set before the article check, so they stay set
                // even when it returns false.
                _oDocumentoRef = toDocCompra;
                _Linea = tnInsertLinea;
                bool result;
                if (string.IsNullOrEmpty(toArticulo._Codigo.Trim()))
                {
                    result = false;
                }
                else
                {
                    _oArticulo = toArticulo;
                    // Defaults are loaded first so that the quantity set below replaces them.
                    Cargar_Valores_Por_Defecto(0m);
                    string unicaja = _oArticulo._Campo("unicaja").ToString();
                    // With unicaja "12" and no units given, the line gets one box. With 5 units it
                    // gets 5 units. With unicaja empty and no units, it gets 1 unit.
                    if ((!string.IsNullOrEmpty(unicaja) ? System.Convert.ToDecimal(unicaja) : 0m) > 0m && tnUnidades == 0m)
                    {
                        _Cajas = 1m;
                    }
                    else
                    {
                        _Unidades = ((tnUnidades != 0m) ? tnUnidades : 1m);
                    }

                    result = true;
                }

                return result;
            }

            protected virtual void Cargar_Valores_Por_Defecto(decimal tnPeso = 0m)
            {
                // Passes true to the two-argument overload.
                Cargar_Valores_Por_Defecto(tnPeso, true);
            }
        }
    }
}
