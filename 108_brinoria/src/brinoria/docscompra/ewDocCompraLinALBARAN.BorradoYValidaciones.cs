/*
 * Handles deletion, silent field updates, VAT validation and stock amounts for a delivery-note
 * purchase line. Deleting runs checks, deletes through the base class and then marks the
 * referenced document as not transferred. After deletion, the supplier reference is updated and
 * the article's last purchase date may be recalculated. Silent updates copy dictionary values into
 * fields by reflection, except units, which go through the units/boxes/weight recalculation.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
	{
        public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            bool loBorrado = true;
            /* 1.- Hacer validaciones */
            if (_Buscar_Documento_Linea())
                return false;
            // Removing the only remaining line needs the user control check to pass, or the delete
            // is cancelled.
            if (_oDocumentoRef._Lineas.Count == 1)
                loBorrado = _oDocumentoRef._Control_Usuario("0040");
            if (loBorrado)
                loBorrado = base._Delete(tlCapsalera, tlUltimo, tlForzar);

            /* DESBLOQUEAR EL DOCUMENTO DE REFERENCIA */
            if (loBorrado)
                _oDocumentoRef._Documento_Traspasado(false);

            return loBorrado;
        }

		public override bool _Delete_After(bool tlPresentarMensaje = true)
		{
            // The message flag only selects which deletion mode is passed to the supplier
            // reference update.
            eBorrarDocumento loBorrado = tlPresentarMensaje ? eBorrarDocumento.TotalLin : eBorrarDocumento.TotalLinSinMensaje;
			this._Referpro_Documento_Update(_oDocumentoRef._Cabecera._oProveedor, teBorradoDocumento: loBorrado);
            // Recalculated only for a non-blank article code whose stored last purchase date
            // equals this document's header date.
            if (string.IsNullOrWhiteSpace(_oArticulo._Codigo) == false && (_oDocumentoRef._Cabecera._Fecha == _oArticulo._FechaUltimaCompra))
                _oArticulo._ActualizarUltimaFechaCompra();

            return base._Delete_After(tlPresentarMensaje);
		}

        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Keys that match no non-public instance field name are ignored.
            foreach (var loField in typeof(ewDocCompraLinALBARAN).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (toValores.ContainsKey(loField.Name))
                {
                    try
                    {
                        if (loField.Name == "_nUnidades")
                        {
                            if (toValores[loField.Name] is ewCampo loCampo)
                            {
                                // Clones keep the pre-change units, boxes and weight for the
                                // recalculation.
                                ewCampo loUnidades = _nUnidades._Clonar();
                                ewCampo loCajas = _nCajas._Clonar();
                                ewCampo loPeso = _nPeso._Clonar();

                                // The current value is shifted to the old value so the change
                                // stays visible.
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                _nUnidades._NewVal = Convert.ToDecimal(loCampo._NewVal);
                                Procesar_SetUnidades(Convert.ToDecimal(loCampo._NewVal), loUnidades, loCajas, loPeso);
                            }
                        }
                        else
                        {
                            // A value of the wrong type throws; the error is logged and the loop
                            // continues.
                            loField.SetValue(this, toValores[loField.Name]);
                        }
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                    }
                }
            }
        }
        
		protected override bool _Validaciones_Tipo_Iva(string tcTipoIva, ref string tcTipoIvaCEE)
		{
			// A header with the ISP flag set makes the VAT type pass even when the base check
			// fails.
			return base._Validaciones_Tipo_Iva(tcTipoIva, ref tcTipoIvaCEE) || _oDocumentoRef._Cabecera._Isp;
		}

        protected internal override void _Cargar_Valores_Stock()
        {
            base._Cargar_Valores_Stock();
            // Both stock amounts take the line cost.
            _oUpdatestock._Importe1 = _nCoste;
            _oUpdatestock._Importe2 = _nCoste;
        }
    }
}
