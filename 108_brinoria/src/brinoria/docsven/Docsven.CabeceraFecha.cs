/*
 * Holds the date of a sales document header, backed by the shared field _ewCampoFecha, which keeps
 * an old and a new value. Reading it gives today's date when nothing is set. Setting it truncates
 * to the day and then runs a chain on the owning document _oDocVentaRef: it checks whether the
 * date may change and whether stock allows it, rolling back to the previous date if not. After
 * that it re-checks the currency rate, recalculates stock and saves the header. It then raises the
 * header event, re-runs the series, assembly and lot extensions, and notifies bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Data.Odbc;

using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.interficies;
using Sage.DriveManagement;
using Sage.O365Management;
using Sage.DriveManagement.Interfaces;
using Sage.Zip;
using System.Security.Cryptography;
using Ionic.Zlib;
using System.Data.Common;
namespace brinoria.docsven
{
    public partial class Docsven
    {

        #region "obveVanCab"
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades

        {
            #region "Campos"
            public virtual DateTime _Fecha
            {
                // A null date is filled with today's date at midnight and stored, so later reads
                // and the setter always have a value to compare against.
                get { if (_ewCampoFecha._NewVal == null) { _ewCampoFecha._NewVal = DateTime.Now.Date; } return Convert.ToDateTime(_ewCampoFecha._NewVal); }
                set
                {
                    if (_ewCampoFecha._NewVal == null) { _ewCampoFecha._NewVal = DateTime.Now.Date; }
                    // Drops the time of day, so 14:30 on a given day is stored as midnight of that
                    // day; a change of time alone does not count as a change.
                    DateTime ldtValue = new DateTime(value.Year, value.Month, value.Day);
                    // The current value moves to _OldVal before the new one is written, so
                    // _Changed and any rollback can compare against it.
                    _ewCampoFecha._OldVal = _ewCampoFecha._NewVal; _ewCampoFecha._NewVal = ldtValue;
                    if (_ewCampoFecha._Changed())
                    {
                        bool _StockOK = false;
                        string _mens = "";
                        // When the document refuses the change, the previous date is restored and
                        // _StockOK is set true; this skips the stock check below and triggers the
                        // form refresh at the end.
                        if (!_oDocVentaRef._Puedo_Cambiar_Fecha(out _mens))
                        {
                            ldtValue = Convert.ToDateTime(_ewCampoFecha._OldVal); _ewCampoFecha._NewVal = ldtValue;
                            _StockOK = true;
                            string mensaje = "No se puede cambiar la fecha. " + _mens;
                            _oDocVentaRef._MessageBox(mensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                        }

                        if (!_StockOK)
                        {
                            // Runs the stock check against the new date; if it fails, the date is
                            // rolled back the same way.
                            if (!_oDocVentaRef.ValidacionesDeStockPorFechaCorrectas(ldtValue))
                            {
                                ldtValue = Convert.ToDateTime(_ewCampoFecha._OldVal); _ewCampoFecha._NewVal = ldtValue;
                                _StockOK = true;
                                string mensaje = "El documento contiene líneas sin stock para la fecha indicada, no se permite el cambio.";
                                _oDocVentaRef._MessageBox(mensaje, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            }
                        }

                        // Cloned before _Update, so the copy still holds the previous value as its
                        // old value; its new value is set just before the event fires.
                        ewCampo loCamp = _ewCampoFecha._Clonar();
                        ewCampo loCampValor = new ewCampo();
                        // After a rollback ldtValue holds the old date again, so both values
                        // passed to the extensions are equal.
                        loCampValor._NewVal = Convert.ToDateTime(ldtValue);
                        loCampValor._OldVal = Convert.ToDateTime(_ewCampoFecha._OldVal);
                        _oDocVentaRef._Control_Modificado(true);
                        String _mensCotiz = "Se ha modificado la fecha del documento. " + Environment.NewLine + "La cotización de la divisa a la nueva fecha es distinta a la actual.";
                        _oDocVentaRef._RevisarCotizacion(_mensCotiz, true);

                        // Each line recalculates its stock only when the document updates stock.
                        if (_oDocVentaRef._lActualizaStock)
                            if (_oDocVentaRef._Lineas.Count != 0)
                                foreach (obveVanLin loLinea in _oDocVentaRef._Lineas)
                                    loLinea._Recalcular_Stock();

                        // The header is saved before the field is committed with _Update.
                        _oDocVentaRef._Save_Capsalera();

                        _ewCampoFecha._Update();
                        loCamp._NewVal = _ewCampoFecha._NewVal;
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Fecha, loCamp);

                        //al cambiar la fecha tenemos que volver a recalcular las series con una de carácter económico
                        List<IDocVentaLin> loLineasSeriesNoMontajes = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaSeries == true && !loLinea._oArticulo._EsMontaje).ToList();
                        if (loLineasSeriesNoMontajes.Count > 0)
                            this.__Gestion_Delegada_Ext_Fecha(eTipoExtension.series, loLineasSeriesNoMontajes, loCampValor);

                        List<IDocVentaLin> loLineasMontajes = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaSeries == true && loLinea._oArticulo._EsMontaje).ToList();
                        if (loLineasMontajes.Count > 0)
                            this.__Gestion_Delegada_Ext_Fecha(eTipoExtension.montajes, loLineasMontajes, loCampValor);

                        List<IDocVentaLin> loLineasLotes = (_oDocVentaRef._Lineas as IEnumerable<IDocVentaLin>).Where(loLinea => loLinea._UsaLotes == true).ToList();
                        if (loLineasLotes.Count > 0)
                            this.__Gestion_Delegada_Ext_Fecha(eTipoExtension.lotes, loLineasLotes, loCampValor);


                        NotifyPropertyChanged("_Fecha");

                        // The form is refreshed only after a rejected change, so the rolled-back
                        // date shows again.
                        if (_StockOK)
                            _oDocVentaRef._Refrescar_Form();
                    }
                }

            }

            #endregion
        }
        #endregion

    }
}
