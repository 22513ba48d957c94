/*
 * A TabPage whose background comes from _BackColor when _AplicarEstilos is on, or from the system
 * Control color when it is off. Both setters reapply the background at once through
 * _AplicarEstilo. When running as an executable, the constructor reads both values from the
 * appearance profile stored for FormBase, so pages follow the form's look. _ResetAllProperties
 * puts both values back to their defaults.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Xml;

using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.formul;

namespace brinoria.objetos
{
    public class ewTabPagebase : TabPage
    {
        private Color _eBackColor = SystemColors.Control;
        private Color _eDefaultBackColor = SystemColors.Control;
        private bool _bAplicarEstilos = true;
        private bool _bDefaultAplicarEstilos = true;

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [Localizable(false)]
        [DisplayName("Color del fondo")]
        public Color _BackColor
        {
            get
            {
                return _eBackColor;
            }
            set
            {
                _eBackColor = value;
                // Visual-style painting stays on only for the system Control color.
                // System.Drawing.Color equality also compares known-color identity, so the same
                // ARGB value built another way counts as different.
                UseVisualStyleBackColor = (value == SystemColors.Control);
                _AplicarEstilo();
            }
        }

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;
                _AplicarEstilo();
            }
        }

        public ewTabPagebase()
        {
            if (!DesignMode)
            {
                Font = new Font("Segoe UI", 9.5f);
            }

            if (EW_GLOBAL._EsEjecutable)
            {
                _CargarEstilo();
            }
        }

        public void _AplicarEstilo()
        {
            if (_bAplicarEstilos)
            {
                BackColor = _BackColor;
            }
            else
            {
                BackColor = SystemColors.Control;
            }
        }

        public void _ResetAllProperties()
        {
            // Each setter reapplies the background, so after the color is assigned the page
            // already shows the default color.
            _AplicarEstilos = _bDefaultAplicarEstilos;
            _BackColor = _eDefaultBackColor;
        }

        public void _CargarEstilo()
        {
            if (EW_GLOBAL._EsEjecutable == true)
            {
                // The profile node comes from FormBase's configuration, not this page type's. With
                // no profile, styles are turned off and the background falls back to Control.
                XmlNode oApariencias = FUNCIONESESTILOS._Get_Aparence_Config(typeof(FormBase), "brinoria.formul.FormBase");
                Color oColor;
                bool bAux;

                // si el perfil no existe, no se aplican estilos
                if (oApariencias == null)
                {
                    _AplicarEstilos = false;
                    return;
                }

                // Aplicar estilos
                bAux = _AplicarEstilos;
                foreach (XmlElement oElement in oApariencias)
                {
                    // Elements that name a property this type lacks are skipped.
                    if (GetType().GetProperty(oElement.Name) == null)
                    {
                        continue;
                    }

                    switch (oElement.Name)
                    {
                        case "_AplicarEstilos":
                            // The flag is only recorded here. The continue keeps it out of the
                            // second switch until every element has been read.
                            bAux = oElement.InnerText.Trim().ToLower() == "true";
                            continue;
                        default:
                            break;
                    }

                    switch (oElement.Name)
                    {
                        case "_BackColor":
                            oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                            // The color applies at once under whatever flag is current at this
                            // point.
                            _BackColor = oColor;
                            break;
                        default:
                            break;
                    }
                }

                // para ejecutar asignaciones
                _AplicarEstilos = bAux;
            }
        }
    }
}
