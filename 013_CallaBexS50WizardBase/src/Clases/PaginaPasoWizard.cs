/*
 * Holds the settings and runtime state of one page of a wizard step: its descriptive texts, the
 * page class name, the attached controls, the owning step, and flags for loaded, error and
 * visible. String properties return trimmed values, and the others return their fields as stored.
 * _Before and _Next forward navigation checks to the page control when it is a MultiPagesWizard,
 * and otherwise return true.
 */
using CallaBex.S50.WizardBase.UserControls;
using System;

namespace CallaBex.S50.WizardBase.Clases
{
    public class PaginaPasoWizard
    {
        private string _cDescripcionPaso = "";
        private string _cDescripcionLargaPaso = "";
        private string _cNombrePagina = "";
        private string _cClasePagina = "";
        private string _cTitulo = "";
        private bool _lCargada;
        /// <summary>
        /// Typed as object so that any control can be stored here. Only a MultiPagesWizard gets its
        /// _Before and _Next calls forwarded.
        /// </summary>
        private object _oControlPagina;
        private WizardBaseUserControl _oControl;
        private PasoWizard _oPaso;
        private bool _lExisteError;
        /// <summary>
        /// Pages start visible, while the other flags start false.
        /// </summary>
        private bool _lVisible = true;
        private string _cTextoBoton = "";


        public string _DescripcionPaso
        {
            // The getter trims, but the field keeps the value as assigned: " Paso 1 " is stored
            // with its spaces and read back as "Paso 1". A null assignment would make Trim throw
            // here, so callers must pass non-null strings to this and the other trimmed
            // properties.
            get { return _cDescripcionPaso.Trim(); }
            set
            {
                // String != compares contents, so setting an equal value does nothing. The setter
                // has no other effect, so it behaves like a plain assignment.
                if (value != _cDescripcionPaso)
                {
                    _cDescripcionPaso = value;
                }
            }
        }

        public string _DescripcionLargaPaso
        {
            get { return _cDescripcionLargaPaso.Trim(); }
            set
            {
                if (value != _cDescripcionLargaPaso)
                {
                    _cDescripcionLargaPaso = value;
                }
            }
        }

        public string _NombrePagina
        {
            get { return _cNombrePagina.Trim(); }
            set
            {
                if (value != _cNombrePagina)
                {
                    _cNombrePagina = value;
                }
            }
        }

        public string _ClasePagina
        {
            get { return _cClasePagina.Trim(); }
            set
            {
                if (value != _cClasePagina)
                {
                    _cClasePagina = value;
                }
            }
        }

        public bool _Cargada
        {
            get { return _lCargada; }
            set
            {
                if (value != _lCargada)
                {
                    _lCargada = value;
                }
            }
        }

        public object _ControlPagina
        {
            get { return _oControlPagina; }
            set
            {
                // Here != on object compares references, so assigning the same instance is
                // skipped.
                if (value != _oControlPagina)
                {
                    _oControlPagina = value;
                }
            }
        }

        public WizardBaseUserControl _Control
        {
            get { return _oControl; }
            set
            {
                if (value != _oControl)
                {
                    _oControl = value;
                }
            }
        }

        public string _Titulo
        {
            get { return _cTitulo.Trim(); }
            set
            {
                if (value != _cTitulo)
                {
                    _cTitulo = value;
                }
            }
        }

        public PasoWizard _Paso
        {
            get { return _oPaso; }
            set
            {
                if (value != _oPaso)
                {
                    _oPaso = value;
                }
            }
        }


        public bool _ExisteError
        {
            get { return _lExisteError; }
            set
            {
                if (value != _lExisteError)
                {
                    _lExisteError = value;
                }
            }
        }

        public bool _Visible
        {
            get { return _lVisible; }
            set
            {
                if (value != _lVisible)
                {
                    _lVisible = value;
                }
            }
        }
        public string _TextoBotonSiguiente
        {
            // Unlike the other text properties, this one is neither trimmed nor change-checked.
            get { return _cTextoBoton; }
            set { _cTextoBoton = value; }
        }
        public bool _Before()
        {
            // The is test fails on null, so a page with no control returns true.
            if (_oControlPagina is MultiPagesWizard)
            {
                return ((MultiPagesWizard)_oControlPagina)._Before();
            }
            return true;
        }
        public bool _Next()
        {
            if (_oControlPagina is MultiPagesWizard)
            {
                return ((MultiPagesWizard)_oControlPagina)._Next();
            }
            return true;
        }
    }
}
