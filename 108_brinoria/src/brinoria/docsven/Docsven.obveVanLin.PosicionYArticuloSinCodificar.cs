/*
 * Handles sales-document lines: moving a line to a target row or to the last row, blocking moves
 * of lines that depend on another line, and setting cost, VAT type and account on uncoded articles
 * before recalculating price. It also runs each registered add-on's line-level article validation.
 * All moves go through MoverLineas. A blocked move shows the user a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{

    public partial class Docsven
    {

        public partial class obveVanLin : IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
			public bool _LineaFinal()
			{
                // The last index is Count - 1, so with 5 lines the target is 4. An empty document
                // gives -1.
                int rowIndexDestino = (int) _oDocVentaRef._Lineas.Count - 1;

				return _LineaMover( rowIndexDestino);
            }
			
			public virtual bool _LineaMover(int rowIndexDestino)
			{
                return MoverLineas(rowIndexDestino, true);
				
            }

			public virtual bool _EsLineaMovible()
			{
                // A non-null principal line with a non-blank definition means this line is
                // attached to another one and can only move together with it.
                IDocVentaLin olineaPri = _oDocVentaRef._LineaPrincipal( _Escandal, _Linea);

                if( olineaPri != null && !string.IsNullOrWhiteSpace( olineaPri._Definicion))
                {
                    _oDocVentaRef._MessageBox("No es posible desplazar la línea que has seleccionado por depender de otra/s línea/s del documento." 
											  + Environment.NewLine + Environment.NewLine + "Seleccionando la línea '" + olineaPri._Definicion.Trim() + "' se moverá junto con el resto de líneas asociadas.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }

                return true;
			}
			public void _AsignarValoresArticulosSinCodificar( decimal tnCoste,  string tcTipoIVA, string tcCuenta)
			{
				_Coste = tnCoste;
				_TipoIva = tcTipoIVA;
				_Cuenta = tcCuenta;
				if (_oDocVentaRef != null)
				{
					// Default units and VAT type are applied only while the line has no
					// definition. Price is recalculated in both cases, but only when a parent
					// document is set.
					if (string.IsNullOrWhiteSpace(_Definicion))
					{
						Asignar_Unidades_Por_Defecto_TipoIva();
					}
					_Recalcular_Precio(false);
				}
			}

            protected internal bool _Addons_Validar_Articulo(brinoria.interficies.TipoExecute teBeforeAfter, articulo.Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras, ref string tcAgrupacion, ref decimal tnUnidAgrup)
            {
				bool lReturn = true;

				// Lines without a number skip validation and count as valid.
				if( string.IsNullOrWhiteSpace( _Numero))
					return true;

				if (_oDocVentaRef._Addons.Count <= 0)
					return true;

                // A rejection from any add-on that returned a line extension stands.
                foreach (var extensionItem in _oDocVentaRef._Addons)
				{
					var oExt = (KeyValuePair<string, object>) extensionItem;
                    try
					{
                        // A failed cast or an exception inside an add-on is reported with the key
                        // and "Save_Linea". It leaves lReturn unchanged and the loop continues.
                        ewbase._ExtensionDocVentaDocumentoLinea oExtKind = (ewbase._ExtensionDocVentaDocumentoLinea) ((ewbase._ExtensionDocVentaDocumento) oExt.Value)._Get_Linea_Ext( this);

                        if( oExtKind != null)
                        {
							oExtKind._eBeforeAfter = teBeforeAfter;

                            // The ref values are shared across add-ons, so each extension sees any
                            // changes made by the ones before it.
                            lReturn &= oExtKind._Validar_Articulo( toArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref tcAgrupacion, ref tnUnidAgrup);
                        }
                    }
					catch (System.Exception ex)
					{
						_oDocVentaRef._Addons_Messagebox(this, oExt.Key, "Save_Linea", ex.Message);
					}
				}

				return lReturn;
			}
        }
    }
}
