/*
 * Defines ewlabel, a Label that carries an ewlabelEstilosBase style object, a default Segoe UI 9.5
 * font and an option position for IEwOpcion. It also exposes a designer-visible colour for the
 * disabled state. Enabled is hidden by a property that keeps the label enabled whatever value is
 * assigned. _Clonar builds a copy by assigning every public writable instance property through
 * reflection, logging and skipping any property that fails, and Clone exposes that copy through
 * ICloneable.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using System.Drawing.Drawing2D;
using brinoria.@global;
using brinoria.db;
using brinoria.images;
using brinoria.interficies;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Dynamic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json.Serialization;

namespace brinoria.objetos
{
    /// <summary>
    /// Amplia el control ewLabel.
    /// </summary>
    [Serializable]
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class ewlabel : System.Windows.Forms.Label, System.ICloneable, brinoria.interficies.IEwOpcion
    {
        #region PropEstilos
        /// <summary>
        /// Propiedades del estilo
        /// </summary>
        ewlabelEstilosBase _oPropiedadesDeEstilos;

        /// <summary>
        /// bool para saber si se puede cambiar el estilo aplicado desde el diseñador
        /// </summary>
        bool _bCanChangeStyle;

        /// <summary>
        /// Propiedades del estilo
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Apariencia"),
        System.ComponentModel.DisplayName("Propiedades del estilo")]
        public ewlabelEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }

        #endregion

        #region Propiedades adicionales
        
        /// <summary>
        /// Permitir cambiar el estilo aplicado desde el diseñador.
        /// </summary>
        [System.ComponentModel.Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(false),
        System.ComponentModel.Description("Permitir cambiar los estilos dentro de un form satelite."),
        System.ComponentModel.Localizable(false),
        System.ComponentModel.Browsable(true)]
        public bool _CanChangeStyle
        {
            get
            {
                return _bCanChangeStyle;
            }
            set
            {
                _bCanChangeStyle = value;
            }
        }

        /// <summary>
        /// A public field rather than a property, so the reflection copy in _Clonar, which walks
        /// properties only, does not carry it over to a clone.
        /// </summary>
        [System.ComponentModel.Bindable(false),
        System.ComponentModel.Category("Varios"),
        System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "ControlText"),
        System.ComponentModel.Description("Obtiene o establece el color de la letra cuando el control no esta habilitado."),
        System.ComponentModel.Localizable(false),
        System.ComponentModel.Browsable(true)]
        public Color _DisabledForeColor = System.Drawing.SystemColors.ControlText;

        /// <summary>
        /// Declared with new, so this version applies only when the control is reached through an
        /// ewlabel reference; code holding it as a Control or Label uses the base Enabled.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                // The label is always enabled.
                return base.Enabled;
            }

            // The incoming value is discarded: setting false still assigns true to base.Enabled.
            set
            {
                // The label is always enabled.
                base.Enabled = true;
            }
        }
        #endregion

        #region Declaracion propiedades
        /// <summary>
        /// A new label places its option at the bottom until _Localizacion is set.
        /// </summary>
        private LocalizacionOpcion _oLocalizacionOpcion = LocalizacionOpcion.Bottom;
        #endregion

        #region ewlabel
        /// <summary>
        /// Constructor.
        /// </summary>
        public ewlabel()
        {
            _oPropiedadesDeEstilos = new ewlabelEstilosBase(this, string.Empty);
            // Set after the style object exists; every new label, clones included, starts with
            // this font until a copied Font replaces it.
            this.Font = new Font("Segoe UI", 9.5f);
        }
        #endregion


        #region public LocalizacionOpcion _Localizacion
        [Browsable(false)]
        public LocalizacionOpcion _Localizacion
        {
            get
            {
                return this._oLocalizacionOpcion;
            }
            set
            {
                this._oLocalizacionOpcion = value;
            }
        }
        #endregion

        #region public ewlabel _Clonar() : Retorna una copia así mísma

        /// <summary>
        /// Retorna una copia así mísma
        /// </summary>
        /// <returns></returns>
        public ewlabel _Clonar()
        {
            ewlabel oLabel = new ewlabel();
            // Restricted to public instance properties, so static properties are never copied.
            PropertyInfo[] pinfoPropiedades = typeof(ewlabel).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (PropertyInfo pi in pinfoPropiedades)
            {
                if (pi.CanWrite)
                {
                    string cPropName = pi.Name;
                    //Estilos
                    if (cPropName != "WindowTarget" &&
                        cPropName != "_PropiedadesDeEstilos")
                    {
                        // Each property is copied in its own try block, so one failing setter is
                        // logged and the rest are still copied; the clone may then differ from the
                        // source in that property.
                        try
                        {
                            pi.SetValue(oLabel, pi.GetValue(this, null), null);
                        }
                        catch (Exception exception)
                        {
                            DB.Registrar_Error(exception);
                        }
                    }
                }
            }


            return oLabel;
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Realiza una copia de la instancia actual del objeto que implementa ICloneable.
        /// </summary>
        /// <returns>Un objeto que es una copia de la instancia actual</returns>
        public object Clone()
        {
            // Returns the same copy as _Clonar, typed as object for ICloneable.
            return _Clonar();
        }

        #endregion
    }
}
