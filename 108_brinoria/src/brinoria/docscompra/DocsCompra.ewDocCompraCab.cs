/*
 * Keeps the date of a purchase document header in an ewCampo that holds an old and a new value,
 * and raises property change notifications for it. When a new date actually changes the value, the
 * setter updates the owning document, which it reaches through a dynamic reference: it reviews the
 * currency rate, recalculates stock on each line, saves the header again, and hands the lines that
 * use series or lots to delegated handling. Because every one of these steps calls the owning
 * document, _oDocumentoRef must be set before a date change reaches the setter.
 */
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            #region EVENTOS

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Raises PropertyChanged only when there are subscribers, so nothing is invoked on an
            /// empty event.
            /// </summary>
            private void NotifyPropertyChanged(String info)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(info));
                }
            }

            #endregion

            #region Atributos

            protected internal brinoria.objetos.UserControls.ewSelloFacturado _loSelloFacturado = null;

            /// <summary>
            /// Owning document; its members are resolved at runtime through dynamic dispatch, and
            /// the date setter relies on them.
            /// </summary>
            protected dynamic _oDocumentoRef = null;

            protected internal bool _lComms = false;

            protected internal decimal _nImporte;

            protected internal brinoria.cliente.Obra _oObr = null;

            protected internal bool _lTraspasado;

            protected internal bool _lImpreso;

            protected internal bool _lTraspasadoEjercicio;

            protected internal brinoria.objetos.UserControls.ewSelloTraspEjer _loSelloTraspEjer = null;

            // Campos de sistema
            protected internal DateTime? _dCreated = null;

            protected internal DateTime? _dModified = null;

            private eTipoCambio _eTipoCambio;

            protected internal ewCampo _ewCampoFecha = new ewCampo();
            public virtual DateTime _Fecha
            {
                get
                {
                    // An unset date defaults to today at midnight, so the getter never returns an
                    // empty value; Convert.ToDateTime then turns the stored object into a
                    // DateTime.
                    if (_ewCampoFecha._NewVal == null)
                        _ewCampoFecha._NewVal = DateTime.Now.Date;
                    return Convert.ToDateTime(_ewCampoFecha._NewVal);
                }
                set
                {
                    // Applies the same default so that _OldVal holds a date rather than null on
                    // the first assignment.
                    if (_ewCampoFecha._NewVal == null)
                        _ewCampoFecha._NewVal = DateTime.Now.Date;

                    // Drops the time of day, so a value at 15:30 and one at 08:00 on the same day
                    // store the same date.
                    DateTime ToDate = new DateTime(value.Year, value.Month, value.Day);
                    _ewCampoFecha._OldVal = _ewCampoFecha._NewVal;
                    _ewCampoFecha._NewVal = ToDate;

                    if (_ewCampoFecha._Changed())
                    {
                        // Snapshot of the old and new dates, taken before _Update runs, for the
                        // series and lot handlers.
                        ewCampo loCampo = new ewCampo();
                        loCampo._NewVal = Convert.ToDateTime(ToDate);
                        loCampo._OldVal = Convert.ToDateTime(_ewCampoFecha._OldVal);

                        if (_ActualizarCambioFecha)
                        {
                            String lcMsg = string.Format("Se ha modificado la fecha del documento. " + Environment.NewLine + "La cotización de la divisa a la nueva fecha es distinta a la actual.");
                            ((dynamic)_oDocumentoRef)._RevisarCotizacion(lcMsg, true);
                        }
                        if (((dynamic)_oDocumentoRef)._lActualizaStock)
                        {
                            if (((dynamic)_oDocumentoRef)._Lineas.Count > 0)
                            {
                                foreach (dynamic llin in ((dynamic)_oDocumentoRef)._Lineas)
                                {
                                    ewDocCompraLin loLinea = (ewDocCompraLin)llin;
                                    loLinea._Recalcular_Stock();
                                }
                            }
                        }
                        // The header is saved again only when the document holds a copy of the
                        // header row.
                        if (((dynamic)_oDocumentoRef)._drCabeceraPieCopia != null)
                        {
                            ((dynamic)_oDocumentoRef)._Save_Capsalera(true);
                        }
                        _ewCampoFecha._Update();

                        // The lines are filtered once for series and once for lots, so a line that
                        // uses both reaches both handlers; each handler is skipped when no line
                        // qualifies.
                        List<IDocCompraLin> collectionSeries = (((dynamic)_oDocumentoRef)._Lineas as System.Collections.Generic.IEnumerable<IDocCompraLin>)
                            .Where(loLinea => loLinea._UsaSeries)
                            .ToList();
                        if (collectionSeries.Count > 0)
                            this.__Gestion_Delegada_Ext_Fecha(eTipoExtension.series, collectionSeries, loCampo);

                        List<IDocCompraLin> collectionLotes = (((dynamic)_oDocumentoRef)._Lineas as System.Collections.Generic.IEnumerable<IDocCompraLin>)
                            .Where(loLinea => loLinea._UsaLotes)
                            .ToList();
                        if (collectionLotes.Count > 0)
                            this.__Gestion_Delegada_Ext_Fecha(eTipoExtension.lotes, collectionLotes, loCampo);

                        // Raised only after all the updates above, and never when the date is
                        // unchanged.
                        NotifyPropertyChanged("_Fecha");
                    }
                }
            }
        }
        #endregion
    }
}
