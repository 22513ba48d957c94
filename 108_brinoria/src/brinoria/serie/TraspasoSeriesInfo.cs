/*
 * Holds the serial codes chosen for a pending transfer, with an optional warranty date and a
 * future-serial flag.
 */
using System;
using System.Collections.Generic;

namespace brinoria.serie
{
    public class TraspasoSeriesInfo
    {
        private DateTime? dtGarantia = null;

        /// <summary>
        /// Starts empty rather than null, so a default instance can be read without a null check.
        /// </summary>
        private List<string> lisSeries = new List<string>();

        public List<string> _Series { get => lisSeries; set => lisSeries = value; }
        public DateTime? _Garantia { get => dtGarantia; set => dtGarantia = value; }
        private bool _lFuturaSerie = false;
        public bool _FuturaSerie { get => _lFuturaSerie; set => _lFuturaSerie = value; }

        public TraspasoSeriesInfo()
        {

        }

        public TraspasoSeriesInfo(List<string> tlisSeries, DateTime tdGarantia)
        {
            // Stores the caller's list reference, so later changes to that list show here.
            _Series = tlisSeries;
            _Garantia = tdGarantia;
        }
    }
}
