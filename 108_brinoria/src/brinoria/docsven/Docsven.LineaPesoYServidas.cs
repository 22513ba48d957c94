/*
 * Holds the weight, served quantity, served boxes and green-point amount of a sales document line,
 * each kept in a field object with an old and a new value. Setters copy the current value into the
 * old slot, store the new one, and raise a line event on the owning document only when the field
 * reports a change. The weight and green-point setters first pass a permission check, and
 * afterwards recalculate the lines or the line amount.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region Clases
        public partial class obveVanLin :
            IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public virtual decimal _Peso
            {
                get
                {
                    // Reading writes zero into the field itself when it is null, so even a getter
                    // call leaves the field initialized.
                    if (_nPeso._NewVal == null)
                        _nPeso._NewVal = 0.0M;


                    return System.Convert.ToDecimal(_nPeso._NewVal);
                }
                set
                {
                    if (_nPeso._NewVal == null)
                        _nPeso._NewVal = 0.0M;


                    // The weight may change if the document's field list holds the line number
                    // joined to the weight field name, or else if the operator check passes; that
                    // check is told whether the new weight differs from the current one.
                    if (((dynamic)_oDocVentaRef)._LlistaCampsLin.Contains(_Linea.ToString() + CampsDocVentaLin.Peso.ToString()) || ((dynamic)_oDocVentaRef)._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el peso. (líneas)", System.Convert.ToDecimal(_nPeso._NewVal) != value, _Linea))
                    {
                        // Converting the stored value to decimal first means the snapshot cloned
                        // below also holds a decimal.
                        if (_nPeso._NewVal.GetType() != typeof(Decimal))
                            _nPeso._NewVal = System.Convert.ToDecimal(_nPeso._NewVal);

                        ewCampo loValViejo;
                        ewCampo loValNuevo;


                        // This snapshot is taken before the overwrite, so it keeps the previous
                        // weight for the line-maximum check.
                        loValViejo = _nPeso._Clonar();

                        _nPeso._OldVal = _nPeso._NewVal;
                        _nPeso._NewVal = value;

                        loValNuevo = _nPeso._Clonar();

                        if (_nPeso._Changed())
                        {
                            // On rejection the new weight stays stored in the field, but no event
                            // is raised and no recalculation runs.
                            if (!ContinuarMaximoLinea("PESO", loValViejo, System.Convert.ToDecimal(_nPeso._NewVal)))
                                return;

                            String _sError = String.Empty;

                            // The extension is skipped while _Traspasando is set; the document's
                            // error message is assigned either way, so it becomes empty when the
                            // extension does not run.
                            if (!_Traspasando)
                                ExtensionesVentasExt.__Gestion_Delegada_Ext_Peso(this, value, ref _sError);



                            ((dynamic)_oDocVentaRef)._Mensaje_Error = _sError;

                            // The clone was made before the extension call, so copying again makes
                            // the event carry the field's value as it stands now.
                            loValNuevo._NewVal = _nPeso._NewVal;
                            ((dynamic)_oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Peso, this, loValNuevo);



                            _Recalcular_Lineas(false);
                        }
                    }
                }
            }
            public decimal _Servidas
            {
                get
                {
                    if (_nServidas._NewVal == null)
                        _nServidas._NewVal = 0.0M;

                    return System.Convert.ToDecimal(_nServidas._NewVal);
                }
                set
                {
                    if (_nServidas._NewVal == null)
                        _nServidas._NewVal = 0.0M;


                    ewCampo loValNuevo;


                    // No permission check applies here; the event fires only on an actual change.
                    _nServidas._OldVal = _nServidas._NewVal;
                    _nServidas._NewVal = value;

                    loValNuevo = _nServidas._Clonar();

                    if (_nServidas._Changed())
                        ((dynamic)_oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.Servidas, this, loValNuevo);
                }
            }
            public decimal _CajaServ
            {
                get
                {
                    if (_nCajaserv._NewVal == null)
                        _nCajaserv._NewVal = 0.0M;

                    return System.Convert.ToDecimal(_nCajaserv._NewVal);
                }
                set
                {
                    if (_nCajaserv._NewVal == null)
                        _nCajaserv._NewVal = 0.0M;


                    ewCampo loValNuevo;


                    _nCajaserv._OldVal = _nCajaserv._NewVal;
                    _nCajaserv._NewVal = value;

                    loValNuevo = _nCajaserv._Clonar();


                    if (_nCajaserv._Changed())
                        ((dynamic)_oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.CajasServidas, this, loValNuevo);
                }
            }
            public decimal _PuntoVerde
            {
                get
                {
                    if (_nPVerde._NewVal == null)
                        _nPVerde._NewVal = 0.0M;


                    return System.Convert.ToDecimal(_nPVerde._NewVal);
                }
                set
                {
                    if (_nPVerde._NewVal == null)
                        _nPVerde._NewVal = 0.0M;


                    // The green-point value is stored only when the operator check allows it.
                    if (((dynamic)_oDocVentaRef)._Control_Operario("MOD_LINEAS", "No tiene permiso para modificar el punto verde. (líneas)", System.Convert.ToDecimal(_nPVerde._NewVal) != value, _Linea))
                    {
                        ewCampo loValNuevo;


                        _nPVerde._OldVal = _nPVerde._NewVal;
                        _nPVerde._NewVal = value;

                        loValNuevo = _nPVerde._Clonar();

                        if (_nPVerde._Changed())
                        {
                            ((dynamic)_oDocVentaRef)._Dispara_Event_Lin(CampsDocVentaLin.PuntoVerde, this, loValNuevo);


                            // The amount is recalculated only after the event has been raised with
                            // the new value.
                            _Recalcular_Importe(true, true);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
