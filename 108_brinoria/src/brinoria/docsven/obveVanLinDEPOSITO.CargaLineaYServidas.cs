/*
 * Document-line logic for this line type: units are re-assigned through lots, fields are updated
 * silently from a dictionary, and line renumbering is passed on to series and lots. Loading a row
 * sets the transfer and served quantities with old and new values equal, then defers to the base
 * load. Served-quantity handling is bypassed for _Doc 2, and stock configuration always uses one
 * fixed document type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

using brinoria.ewbase;
using brinoria.db;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
    {
        protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
        {
            // Runs only with lots and not on the first pass; the lot helper works on _nUnidades
            // and its resulting new value is copied back.
            if (_UsaLotes && !tlPrimera)
            {
                var loLote = new lote.Clases.LoteDocVentaDeposito();
                loLote._ewUnidades = _nUnidades;
                loLote._Iniciar_Asignacion_Lotes(this, true, false);
                _nUnidades._NewVal = loLote._ewUnidades._NewVal;
            }
        }

        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {            
            // Reflection lists this type's non-public instance fields; only those whose names are
            // keys in toValores get written.
            var loFields = typeof(obveVanLinDEPOSITO).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (var loField in loFields)
            {
                if (toValores.ContainsKey(loField.Name))
                    try
                    {
                        //si es nulo, porque es un campo que no se ha cargado solo de _NewVal y _OldVal
                        if (loField.Name == "_nUnidades")
                        {
                            var loCampo = (toValores[loField.Name] as brinoria.ewbase.ewCampo);
                            if (loCampo != null)
                            {
                                // The current value moves to _OldVal before replacement, so the
                                // change stays visible; an entry that isn't an ewCampo changes
                                // nothing.
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                _nUnidades._NewVal = Convert.ToDecimal(loCampo._NewVal);
                            }
                        }
                        else
                        {
                            loField.SetValue(this, toValores[loField.Name]);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one field is logged and the loop goes on with the remaining
                        // fields.
                        DB.Registrar_Error(ex);
                    }
            }
        }

        protected override void _Cambio_Numero_Linea(int tnOldLinea, int tnNewLinea)
        {
            base._Cambio_Numero_Linea(tnOldLinea, tnNewLinea);
            // Series and lot line numbers are updated only when the line is not being transferred.
            if (_UsaSeries && _oArticulo._UsaSeries && !_Traspasando)
            {
                new serie.Serie()._Actualizar_Numero_Linia(this, tnNewLinea);
            }
            if (_UsaLotes && !_Traspasando)
            {
                _oArticulo._Lote._Actualizar_Numero_Linia(this, tnNewLinea);
            }
        }
        #region Carga tabla líneas

        protected override void _Load_Linea(DataRow tdrLinea)
        {
            // Old and new values are both taken from the row, so freshly loaded quantities don't
            // count as changes.
            _nTraspaso._OldVal = _nTraspaso._NewVal = Convert.ToDecimal(tdrLinea["traspaso"]);
            _nServidas._OldVal = _nServidas._NewVal = Convert.ToDecimal(tdrLinea["servidas"]);
            _nCajaserv._OldVal = _nCajaserv._NewVal = Convert.ToDecimal(tdrLinea["cajaserv"]);
            _Tipo = Convert.ToInt16(tdrLinea["tipo"]);
            _Asi = Convert.ToString(tdrLinea["asi"]);
            base._Load_Linea(tdrLinea);
            _UsaSeries = _oArticulo._UsaSeries;
        }

        #endregion

        protected override bool _Gestion_Servidas(bool tlDelete = false)
        {
            // Returns true without calling the base when _Doc is 2, unless the call is for a
            // delete; a delete or any other _Doc value goes to the base, which also
            // receives tlDelete.
            return _Doc == 2 && tlDelete != true ? true : base._Gestion_Servidas(tlDelete);
        }

        protected override void _Configura_Stock(velnetor.Update_Stocks._TipoDocumento toTipo)
        {
            // The toTipo argument is ignored; the base always receives Albadep.
            base._Configura_Stock(velnetor.Update_Stocks._TipoDocumento.Albadep);
        }
    }
}
