/*
 * Describes one page of a step-by-step wizard: its texts, the type and instance that render it,
 * the step it belongs to, and its load, error and visibility state. String getters return trimmed
 * text while the backing field keeps exactly what was set. _Before and _Next let the page veto
 * moving backwards or forwards by passing the question to the page control when it is a
 * MultiPagesWizard.
 */
using Instalador.UserControls;
using System;

namespace Instalador.Clases
{
    public class PaginaPasoWizard {

        /// <summary>
        /// Setters here assign only when the value differs. For example, setting "  Paso 1 " stores
        /// it as is, and the getter returns "Paso 1".
        /// </summary>
        public String _DescripcionPaso { get { return this._cDescripcionPaso.Trim(); } set { if (value != this._cDescripcionPaso) { this._cDescripcionPaso = value; } } }
        private String _cDescripcionPaso = "";
        public String _DescripcionLargaPaso { get { return this._cDescripcionLargaPaso.Trim(); } set { if (value != this._cDescripcionLargaPaso) { this._cDescripcionLargaPaso = value; } } }
        private String _cDescripcionLargaPaso = "";
        
        public String _NombrePagina { get { return this._cNombrePagina.Trim(); } set { if (value != this._cNombrePagina) { this._cNombrePagina = value; } } }
        private String _cNombrePagina = "";
        public String _ClasePagina { get { return this._cClasePagina.Trim(); } set { if (value != this._cClasePagina) { this._cClasePagina = value; } } }
        private String _cClasePagina = "";
        public bool _Cargada { get { return this._lCargada; } set { if (value != this._lCargada) { this._lCargada = value; } } }
        private bool _lCargada = false;
        public object _ControlPagina { get { return this._oControlPagina; } set { if (value != this._oControlPagina) { this._oControlPagina = value; } } }
        private object _oControlPagina = null;
        public InstaladorBase _Control { get { return this._oControl; } set { if (value != this._oControl) { this._oControl = value; } } }
        private InstaladorBase _oControl = null;
        public String _Titulo { get { return this._cTitulo.Trim(); } set { if (value != this._cTitulo) { this._cTitulo = value; } } }
        private String _cTitulo = "";
        public PasoWizard _Paso { get { return this._oPaso; } set { if (value != this._oPaso) { this._oPaso = value; } } }
        private PasoWizard _oPaso = null;
        public bool _ExisteError { get { return this._lExisteError; } set { if (value != this._lExisteError) { this._lExisteError = value; } } }
        private bool _lExisteError = false;
        public bool _Visible { get { return this._lVisible; } set { if (value != this._lVisible) { this._lVisible = value; } } }
        private bool _lVisible = true;
        /// <summary>
        /// Unlike the other strings, this text is returned untrimmed.
        /// </summary>
        public String _TextoBotonSiguiente { get { return this._cTextoBoton; } set { this._cTextoBoton = value; } }
        private String _cTextoBoton = "";
        /// <summary>
        /// Returns the page control's answer when the control is a MultiPagesWizard, so that
        /// control can handle going back itself. Any other control, or none, yields true, and
        /// navigation proceeds.
        /// </summary>
        public bool _Before() {
            if (this._oControlPagina is MultiPagesWizard) {
                return ((MultiPagesWizard)this._oControlPagina)._Before();
            }
            return true;
        }
        /// <summary>
        /// Same rule as _Before for the forward direction: only a MultiPagesWizard control can
        /// return false and keep the wizard on this page.
        /// </summary>
        public bool _Next() {
            if (this._oControlPagina is MultiPagesWizard) {
                return ((MultiPagesWizard)this._oControlPagina)._Next();
            }
            return true;
        }
    }
}
