/*
 * Describes one step page of a wizard: its texts, its load and availability flags, the control
 * that renders it and the PasoWizard step it is bound to. When the page control is a
 * MultiPagesWizard, several values come from that control or its active page in place of this
 * object's own. These are the enable flags, the long description and the Before and Next checks.
 * Changing availability updates the bound step's state, and binding a step copies the summary flag
 * into it.
 */
using brinoria.ewbase.UserControls;
using System;

namespace brinoria.ewbase.Clases
{
    public class PaginaPasoWizard
    {

        private bool _lCargada;

        private bool _lNoDisponible;

        private bool _lMostrarResumen;

        private object _oControlPagina;

        private PasoWizard _oPaso;

        private bool _bFinalizarEnabled = true;

        private bool _bAnteriorEnabled = true;

        private string _cDescripcionPaso = "";

        private string _cDescripcionLargaPaso = "";

        private string _cVideo = "";

        private string _cNombrePagina = "";

        private string _cClasePagina = "";

        /// <summary>
        /// While the control is a MultiPagesWizard with an active page, reads and writes go to that
        /// page. The local field then keeps its earlier value and is used again when there is no
        /// active page.
        /// </summary>
        public virtual bool _FinalizarEnabled
        {
            get
            {
                if (_ControlPagina is MultiPagesWizard loMPW && loMPW._ActivePage != null)
                    return loMPW._ActivePage._FinalizarEnabled;
                else
                    return _bFinalizarEnabled;
            }
            set
            {
                if (_ControlPagina is MultiPagesWizard loMPW && loMPW._ActivePage != null)
                    loMPW._ActivePage._FinalizarEnabled = value;
                else
                    _bFinalizarEnabled = value;
            }
        }
        /// <summary>
        /// Routed the same way as _FinalizarEnabled: to the active page of a MultiPagesWizard
        /// control, else to the local field.
        /// </summary>
        public virtual bool _AnteriorEnabled
        {
            get
            {
                if (_ControlPagina is MultiPagesWizard loMPW && loMPW._ActivePage != null)
                    return loMPW._ActivePage._AnteriorEnabled;
                else
                    return _bAnteriorEnabled;
            }
            set
            {
                if (_ControlPagina is MultiPagesWizard loMPW && loMPW._ActivePage != null)
                    loMPW._ActivePage._AnteriorEnabled = value;
                else
                    _bAnteriorEnabled = value;
            }
        }
        /// <summary>
        /// The setter stores the value as given and the getter trims it, so leading and trailing
        /// whitespace is never returned.
        /// </summary>
        public string _DescripcionPaso
        {
            get
            {
                return _cDescripcionPaso.Trim();
            }
            set
            {
                if (value != _cDescripcionPaso)
                    _cDescripcionPaso = value;
            }
        }

        public string _DescripcionLargaPaso
        {
            get
            {
                // A non-blank long description on a MultiPagesWizard control takes precedence over
                // the local one; the setter only changes the local value.
                if (_oControlPagina is MultiPagesWizard loMPW && !string.IsNullOrWhiteSpace(loMPW._DescripcionLargaPaso))
                    return loMPW._DescripcionLargaPaso.Trim();
                else
                    return _cDescripcionLargaPaso.Trim();
            }
            set
            {
                if (value != _cDescripcionLargaPaso)
                    _cDescripcionLargaPaso = value;
            }
        }
        public string _Video
        {
            get
            {
                return _cVideo.Trim();
            }
            set
            {
                if (value != _cVideo)
                    _cVideo = value;
            }
        }

        public string _NombrePagina
        {
            get
            {
                return _cNombrePagina.Trim();
            }
            set
            {
                if (value != _cNombrePagina)
                    _cNombrePagina = value;
            }
        }

        public string _ClasePagina
        {
            get
            {
                return _cClasePagina.Trim();
            }
            set
            {
                if (value != _cClasePagina)
                    _cClasePagina = value;
            }
        }

        public bool _Cargada
        {
            get
            {
                return _lCargada;
            }
            set
            {
                if (value != _lCargada)
                    _lCargada = value;
            }
        }

        public bool _NoDisponible
        {
            get
            {
                return _lNoDisponible;
            }
            set
            {
                if (value != _lNoDisponible)
                {
                    _lNoDisponible = value;
                    // Changing availability also moves the step between NoDisponible and Pendiente,
                    // but only if a step is already attached.
                    if (_Paso != null)
                        _Paso._Estado = _lNoDisponible ? PasoWizard.Estado.NoDisponible : PasoWizard.Estado.Pendiente;
                }
            }
        }

        public bool _MostrarResumen
        {
            get
            {
                return _lMostrarResumen;
            }
            set
            {
                if (value != _lMostrarResumen)
                    _lMostrarResumen = value;
            }
        }

        public object _ControlPagina
        {
            get
            {
                return _oControlPagina;
            }
            set
            {
                if (value != _oControlPagina)
                    _oControlPagina = value;
            }
        }

        /// <summary>
        /// Returns the MultiPagesWizard's answer when the control is one; any other control gives
        /// true, so the wizard may move back.
        /// </summary>
        public bool _Before()
        {
            if (_oControlPagina is MultiPagesWizard loMPW)
                return loMPW._Before();

            return true;
        }

        /// <summary>
        /// Works like _Before for moving forward.
        /// </summary>
        public bool _Next()
        {
            if (_oControlPagina is MultiPagesWizard loMPW)
                return loMPW._Next();

            return true;
        }

        public PasoWizard _Paso
        {
            get
            {
                return _oPaso;
            }
            set
            {
                if (value != _oPaso)
                {
                    _oPaso = value;
                    // The summary flag is copied only at binding, so a later change to
                    // _MostrarResumen does not reach this step; set it before assigning _Paso.
                    // Binding also leaves the step's state as it is, since only the _NoDisponible
                    // setter changes it.
                    _oPaso._MostrarResumen = _lMostrarResumen;
                }
            }
        }

    }
}
