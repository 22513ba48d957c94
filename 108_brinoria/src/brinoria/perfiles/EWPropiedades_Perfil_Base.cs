/*
 * Holds the basic profile properties edited in a property grid, where component-model attributes
 * set each entry's category, label, description, visibility and read-only state. It stores
 * _Tipodoc, _Codigo and _Nombre, plain flags for acceptance, loading and allowing changes, and a
 * profile manager that is replaced whenever _BaseObject is assigned. The three profile values are
 * virtual, so derived classes can override them with other attributes. _Propiedad_Visible reads
 * the effective Browsable setting of the runtime type, and the font helpers read a shared global
 * font.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using brinoria.global;
using brinoria.db;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_Base
    {
        #region Variables internas
        private bool _lAceptar = false;
        private bool _lCargando = false;
        /// <summary>
        /// New instances start with _Tipodoc 1 and _Codigo 0.
        /// </summary>
        private int _nTipodoc = 1;
        private string _cNombre = string.Empty;
        private int _nCodigo = 0;
        private string _cbaseObject = String.Empty;
        private bool _lPermitir_Cambios = false;

        /// <summary>
        /// Declared dynamic, so the typed _Perfiles getter converts it at run time; in this class
        /// only that setter assigns it.
        /// </summary>
        private dynamic _oPerfiles = null;

        #endregion Variables internas

        #region Gestion propiedades generales

        #region Propiedades básicas

        [Browsable(false)]
        public string _BaseObject
        {
            get
            {
                return _cbaseObject;
            }
            set
            {
                // Every assignment, even of an unchanged string, swaps the manager held here for a
                // new one before the value is stored.
                _Perfiles = new ewGestion_Perfiles();
                _cbaseObject = value;
            }
        }

        [Browsable(false)]
        public ewGestion_Perfiles _Perfiles
        {
            get
            {
                return _oPerfiles;
            }
            set
            {
                _oPerfiles = value;
            }
        }
        #endregion Propiedades básicas        

        #region Perfil

        [Category("Perfil")]
        [DisplayName("Perfil")]
        [Description("Tipo de la pantalla")]
        [Browsable(false)]
        public virtual int _Tipodoc
        {
            get
            {
                return _nTipodoc;
            }
            set
            {
                _nTipodoc = value;
            }
        }

        [Category("Perfil")]
        [DisplayName("Código de Perfil")]
        [Description("Tipo de la pantalla")]
        [Browsable(false)]
        public virtual int _Codigo
        {
            get
            {
                return _nCodigo;
            }
            set
            {
                _nCodigo = value;
            }
        }
        #endregion Perfil

        #region Varios

        /// <summary>
        /// The only property of this class shown in the grid, and it is shown read-only.
        /// </summary>
        [Category("Varios")]
        [DisplayName("Nombre")]
        [Description("Nombre del objeto.")]
        [Browsable(true)]
        [ReadOnly(true)]
        public virtual string _Nombre
        {
            get
            {
                return _cNombre;
            }
            set
            {
                _cNombre = value;
            }
        }
        #endregion Varios 

        #region Otras

        [Category("Propiedades")]
        [Browsable(false)]
        public bool _Aceptar
        {
            get
            {
                return _lAceptar;
            }
            set
            {
                _lAceptar = value;
            }
        }

        /// <summary>
        /// A plain stored flag with no logic here; setters that read it can tell a load from an
        /// edit.
        /// </summary>
        [Category("Cargando")]
        [Browsable(false)]
        public bool _Cargando
        {
            get
            {
                return _lCargando;
            }
            set
            {
                _lCargando = value;
            }
        }

        [Category("Permitir cambios")]
        [Browsable(false)]
        public bool _Permitir_Cambios
        {
            get
            {
                return _lPermitir_Cambios;
            }
            set
            {
                _lPermitir_Cambios = value;
            }
        }

        /// <summary>
        /// Reports whether the named property is browsable on the runtime type, and returns true if that
        /// property or its attribute is absent.
        /// </summary>
        public bool _Propiedad_Visible(string tcPropiedad)
        {
            System.ComponentModel.PropertyDescriptor loPropertyDescriptor;
            bool lVisible = true;

            // Descriptors come from the runtime type, so an override's attributes win over this
            // class's; an unknown name yields null and the default true is returned. Example: on
            // EWPropiedades_Perfil_Imagen, _AplicarEstilos is overridden with Browsable(false), so
            // the result is false.
            loPropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(this.GetType())[tcPropiedad];

            if ((loPropertyDescriptor != null))
            {
                System.ComponentModel.BrowsableAttribute loBrowsableAttribute = loPropertyDescriptor.Attributes[typeof(System.ComponentModel.BrowsableAttribute)] as System.ComponentModel.BrowsableAttribute;

                if ((loBrowsableAttribute != null))
                {
                    // Reads the attribute's non-public instance field named browsable by
                    // reflection and converts the boxed value to bool, so it relies on that field
                    // existing under that name.
                    lVisible = System.Convert.ToBoolean(loBrowsableAttribute.GetType().GetField("browsable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(loBrowsableAttribute));
                }
            }

            return lVisible;
        }

        [Browsable(false)]
        public System.Drawing.Font _GetFont()
        {
            // Expects the global variable to hold a Font; any other non-null object makes this
            // cast throw.
            return (System.Drawing.Font)EW_GLOBAL._GetVariable("wfnt_fuente");
        }

        [Browsable(false)]
        public string _EWFuente
        {
            get
            {
                // Fetches the global font again on each read and returns its text form.
                return _GetFont().ToString();
            }
        }
        #endregion Otras

        #endregion Gestion propiedades generales       
    }
}
