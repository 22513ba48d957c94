/*
 * Base control for the per-field help panels. It holds the field id, column, allowed values and
 * guide code, plus lisElementos, a protected map from field id to default value. Assigning
 * _Plinter_d2 copies into that map the default of each line whose field id is already a key,
 * resolving wc_ names as global variables, and then calls the overridable recargarValores. Reading
 * _Plinter_d2 copies the map's values back onto those lines.
 */
using gardenix.idatos.Negocio.Interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.idatos.Visual.UserControls
{
    public partial class inforadiBase : UserControl, IInforadi
    {
        #region Public Properties

        public int _Idcampo { get; set; }

        public string _Columna { get; set; } = "";

        public string _Valores { get; set; } = "";

        // Codigo de la guia
        public string _CodigoGuia { get; set; } = "";

        public bool _Visible { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<ILineaPlinterD2> _Plinter_d2
        {
            get
            {
                if (_lisPlinter_d2 != null)
                {
                    // Each read overwrites _ValDef of the matching lines with the map value, so
                    // changes made to the map show up in the lines.
                    foreach (ILineaPlinterD2 plinter in _lisPlinter_d2)
                    {
                        if (lisElementos.ContainsKey(plinter._IdCampo))
                        {
                            plinter._ValDef = lisElementos[plinter._IdCampo];
                        }
                    }
                }

                return _lisPlinter_d2;
            }
            set
            {
                // A null assignment is ignored: the previous list and values stay and
                // recargarValores is not called.
                if (value != null)
                {
                    _lisPlinter_d2 = value;

                    if (_lisPlinter_d2.Count > 0)
                    {
                        foreach (ILineaPlinterD2 plinter in _lisPlinter_d2)
                        {
                            // Only ids already present as keys are taken; lines with other ids
                            // stay out of the map.
                            if (lisElementos.ContainsKey(plinter._IdCampo))
                            {
                                // A default containing wc_ is taken as a global variable name and
                                // replaced, in the line itself, by that variable's value as text.
                                if (plinter._ValDef.Contains("wc_"))
                                {
                                    plinter._ValDef = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable(plinter._ValDef));
                                }

                                lisElementos[plinter._IdCampo] = plinter._ValDef;
                            }
                        }
                    }

                    recargarValores();
                }
            }
        }

        #endregion Public Properties

        #region Protected Fields

        protected Dictionary<int, string> lisElementos = new Dictionary<int, string>();

        #endregion Protected Fields

        #region Private Fields

        private BindingList<ILineaPlinterD2> _lisPlinter_d2 = new BindingList<ILineaPlinterD2>();

        #endregion Private Fields

        #region Public Constructors

        public inforadiBase()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Protected Methods

        /// <summary>
        /// Does nothing here; inforadiAyuda overrides it to rebuild its help text.
        /// </summary>
        protected virtual void recargarValores() { }

        #endregion Protected Methods
    }
}
