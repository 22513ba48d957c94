/*
 * Narrows the operation combo to invoice operations: a value is listed only if its number is in a
 * fixed allow list and it is not in an exclusion list. The exclusion list is adjusted for the
 * Canary Islands flag each time an allowed value is checked. After changing the flag or the
 * exclusions, callers rebuild the list through either _RefreshDatatableOperacionesPermitidas
 * overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using brinoria.interficies;
using brinoria.contabilidad;

namespace brinoria.txtbox.UserControls
{
    public class txtOperacionFactura: txtOperacion
    {
        private bool _lFacturaSimplificada = false;
        /// <summary>
        /// Hidden from designer serialization, so these flags are not written into the form's
        /// designer code and must be set from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _FacturaSimplificada
        {
            get { return _lFacturaSimplificada; }
            set { _lFacturaSimplificada = value; }
        }

        private bool _lFacturaResumenTickets = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _FacturaResumenTickets
        {
            get { return _lFacturaResumenTickets; }
            set { _lFacturaResumenTickets = value; }
        }

        private bool _lOperacionesCanarias = false;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _OperacionesCanarias
        {
            get { return _lOperacionesCanarias; }
            set { _lOperacionesCanarias = value; }
        }

        /// <summary>
        /// txtOperacion's constructor already builds the table through the _Operacion override.
        /// This works because field initializers run before any base constructor. That first build
        /// sees _OperacionesCanarias as false, so the non-Canary exclusions apply until a refresh.
        /// </summary>
        public txtOperacionFactura()
        {
        }

        /// <summary>
        /// Starts empty. The one-argument refresh replaces it with the caller's list object itself,
        /// so later Canary adjustments also change that caller's list.
        /// </summary>
        List<eOperacionesAsientos> _llstOperacionesExcluidas = new List<eOperacionesAsientos>();
        /// <summary>
        /// Numbers of the eOperacionesAsientos values allowed on invoices; a value whose number is
        /// not here is never shown, whatever the exclusions.
        /// </summary>
        List<int> _lstOperacionesPermitidas = new List<int> { 2, 4, 17, 14, 5, 19, 22, 25, 15, 28, 10, 11, 12, 26, 20, 21, 7, 30, 31, 32, 33, 34, 35, 36, 37, 38, 40, 41};
       
        /// <summary>
        /// With _OperacionesCanarias on, SegurosPrimas and EntregasNoHabitualesOroInversion are
        /// excluded, and ExentaZEC, ExentaArt25, AbonoRegimenViajeros and both Canary operations
        /// are allowed again; with it off, the reverse. Adds are guarded by Contains, so repeated
        /// calls add no duplicates, but Remove drops only the first copy of a value that a caller's
        /// list held twice.
        /// </summary>
        private void RevisarOperacionesCanarias()
        {
            if (_lOperacionesCanarias)
            {
               
                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.SegurosPrimas))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.SegurosPrimas);
                }

                 

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.EntregasNoHabitualesOroInversion);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.ExentaZEC))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.ExentaZEC);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.ExentaArt25))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.ExentaArt25);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.AbonoRegimenViajeros))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.AbonoRegimenViajeros);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.OperacionesSujetasIVACanarias))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.OperacionesSujetasIVACanarias);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.OperacionesSujetasIPSICanarias))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.OperacionesSujetasIPSICanarias);
                }
            }
            else if(!_lOperacionesCanarias)
            {
                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.SegurosPrimas))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.SegurosPrimas);
                }

                if (_llstOperacionesExcluidas.Contains(eOperacionesAsientos.EntregasNoHabitualesOroInversion))
                {
                    _llstOperacionesExcluidas.Remove(eOperacionesAsientos.EntregasNoHabitualesOroInversion);
                }

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.ExentaZEC))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.ExentaZEC);
                  
                }

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.ExentaArt25))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.ExentaArt25);
                 
                }

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.AbonoRegimenViajeros))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.AbonoRegimenViajeros);

                }

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.OperacionesSujetasIVACanarias))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.OperacionesSujetasIVACanarias);

                }

                if (!_llstOperacionesExcluidas.Contains(eOperacionesAsientos.OperacionesSujetasIPSICanarias))
                {
                    _llstOperacionesExcluidas.Add(eOperacionesAsientos.OperacionesSujetasIPSICanarias);

                } 
            }

        }

        /// <summary>
        /// Example: a value whose number is 4 is allowed, so it is shown unless the exclusion list,
        /// adjusted just before, contains it. A value numbered 3 is not in the allow list, so it is
        /// never shown, and with an empty exclusion list every allowed value is shown.
        /// </summary>
        protected override bool _Operacion(ref DataTable tdtTipoOperacion, eOperacionesAsientos toEnumValue)
        {
            bool lVisualizar = false;

            int operacion = (int)Enum.Parse(typeof(eOperacionesAsientos), toEnumValue.ToString());
            if (_lstOperacionesPermitidas.Contains(operacion))
            {
                lVisualizar = true;

                // Runs once for each allowed value during a single build; after the first call the
                // list no longer changes.
                RevisarOperacionesCanarias();

                if (_llstOperacionesExcluidas.Count > 0)
                {
                     lVisualizar = !_llstOperacionesExcluidas.Contains(toEnumValue);

                }
                    
            }
            return lVisualizar; 
        }
        /// <summary>
        /// Replaces the exclusion list and rebuilds the table, and the Canary adjustments are
        /// applied to the new list during that rebuild.
        /// </summary>
        public void _RefreshDatatableOperacionesPermitidas(List<eOperacionesAsientos> tlstOperacionesExcluidas) 
        {
            _llstOperacionesExcluidas = tlstOperacionesExcluidas;

            this._RefreshDatatable();

        }
        /// <summary>
        /// Keeps the current exclusions. The table is rebuilt before _PrimeraVez is set and
        /// _Refresh is called, so that call works on the new rows.
        /// </summary>
        public void _RefreshDatatableOperacionesPermitidas()
        {
            this._RefreshDatatable();
            _PrimeraVez = true;
            this._Refresh();// Forzamos a re-chequear las operaciones mostradas (habrán cambiado).
        }
    }
}
