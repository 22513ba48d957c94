/*
 * TemporalSeries keeps a list of IObserver<ObservationInfo> and pushes timestamped text messages
 * to them, and two WinForms controls act as observers that show those messages. Subscribe adds an
 * observer and then broadcasts a confirmation to every registered observer. _Metodo_1 and
 * _Metodo_2 broadcast their own messages. UnSubscribe or the returned handle removes an observer.
 * The text box and the label prepend each message, so the newest appears first.
 */
using brinoria.functions;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.serie
{
    public class TemporalSeries : IObservable<ObservationInfo>
    {
        /// <summary>
        /// Registered observers in subscription order; Subscribe and UnSubscribe keep each observer
        /// in it at most once.
        /// </summary>
        private List<IObserver<ObservationInfo>> _lisObservadores = new List<IObserver<ObservationInfo>>();

        public IDisposable Subscribe(IObserver<ObservationInfo> toObservador)
        {
            if (!_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Add(toObservador);
            }

            // Runs after the add, so the new observer gets the confirmation too, and every earlier
            // observer gets it again.
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ObservationInfo("Observador añadadido correctamente " + DateTime.Now.ToShortTimeString())));

            // Disposing the returned handle removes the observer, the same as UnSubscribe.
            return new Unsubscriber(this, toObservador);
        }

        /// <summary>
        /// Holds the series and the observer so that Dispose can call UnSubscribe later.
        /// </summary>
        private class Unsubscriber : IDisposable
        {
            private readonly TemporalSeries _oSerie;
            private readonly IObserver<ObservationInfo> _oObservador;

            public Unsubscriber(TemporalSeries toSerie, IObserver<ObservationInfo> toObservador)
            {
                _oSerie = toSerie;
                _oObservador = toObservador;
            }

            public void Dispose()
            {
                _oSerie.UnSubscribe(_oObservador);
            }
        }

        /// <summary>
        /// Unknown observers are ignored, so disposing the same handle twice does nothing further.
        /// </summary>
        public void UnSubscribe(IObserver<ObservationInfo> toObservador)
        {
            if (_lisObservadores.Contains(toObservador))
            {
                _lisObservadores.Remove(toObservador);
            }
        
        }

        /// <summary>
        /// Notifies each registered observer in list order; with an empty list nothing happens.
        /// </summary>
        public void _Metodo_1()
        { 
           _lisObservadores.ForEach(loEle => loEle.OnNext(new ObservationInfo("Método 1 " + DateTime.Now.ToShortTimeString())));
        }

        public void _Metodo_2()
        {
            _lisObservadores.ForEach(loEle => loEle.OnNext(new ObservationInfo("Método 2 " + DateTime.Now.ToShortTimeString())));
        }
    }

    public class ewTextBoxObserver : TextBox, IObserver<ObservationInfo>
    {
        public ewTextBoxObserver() : base()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public void OnCompleted()
        {
            throw new NotImplementedException();
        }

        public void OnError(Exception error)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Puts the new message and a newline before the existing text; e.g. after "A" then "B" the
        /// text reads "B", newline, "A", newline.
        /// </summary>
        public void OnNext(ObservationInfo toInfo)
        {
            Text = toInfo._Mensaje + Environment.NewLine+ Text;
        }
    }

    public class ewLabelObserver : Label, IObserver<ObservationInfo>
    {
        public ewLabelObserver() : base()
        {
        }

        public void OnCompleted()
        {
            throw new NotImplementedException();
        }

        public void OnError(Exception error)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Same newest-first prepend as the text box observer.
        /// </summary>
        public void OnNext(ObservationInfo toInfo)
        {
            this.Text = toInfo._Mensaje + Environment.NewLine + this.Text;
        }
    }
}
