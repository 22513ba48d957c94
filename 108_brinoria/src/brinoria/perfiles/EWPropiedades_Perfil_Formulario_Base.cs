/*
 * Holds the editable properties of a profile's base form and shows them in a property grid through
 * validating setters, modal editors and drop-down converters. These members share static state in
 * PROFILES: the resolution list, the user table and the defaults table. Pasar_Datos loads the
 * resolution list and the user table first and then assigns _Resolucion through its validating
 * setter. The modal editors open a dialog and, when the user accepts, return the marker text
 * "Refrescar_Propiedad". The _Usuarios setter recognises that marker and rebuilds its summary from
 * PROFILES.dtUsuarios.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using brinoria.functions;
using brinoria.perfiles.Forms;

namespace brinoria.perfiles
{
    /// <summary>
    /// Clase que contendrá las propiedades del objeto formulario base.
    /// </summary>
	public class EWPropiedades_Perfil_Formulario_Base : EWPropiedades_Perfil_Base
	{
        /// <summary>
        /// Starts empty. The _Definicion setter falls back to this value when it rejects a name, so
        /// a rejected first assignment leaves the title empty.
        /// </summary>
        private string _cDefinicion = string.Empty;
        private Color _colBackColor;

		[Category("Ajuste de tamaño automático")]
		[DisplayName("Pantalla")]
		[Description("El perfil se ajustará a la resolución del terminal.")]
        [Browsable(true)]
		public _Tipos_Si_No _Escalable
		{
			get{ return _cEscalable; }
			set { _cEscalable = value; }
		}

		/// <summary>
		/// Browsable(false) hides this flag from the property grid, but code can still read and set
		/// it.
		/// </summary>
		[Category("Ajuste de tamaño automático")]
		[DisplayName("Fuente")]
		[Description("El tamaño de la fuente de la letra de los objetos del perfil se ajustarán a la resolución del terminal.")]
        [Browsable(false)]
		public _Tipos_Si_No _Fuente_Escalable
		{
			get{ return _cFuente_Escalable; }
			set { _cFuente_Escalable = value; }
		}

        [Editor(typeof(Editor_Valores_Defecto), typeof(UITypeEditor))]
        [Category("Valor por defecto")]
		[ReadOnly(true)]
		[DisplayName("Valores por defecto")]
		[Description("Permite definir los valores por defecto de los objetos.")]
        [Browsable(true)]
		public virtual string _Valores_Defecto
		{
			get{ return _cValores_Defecto; }
			set { _cValores_Defecto = value; }
		}

		[Category("Etiqueta")]
		[DisplayName("Título")]
		[Description("Definición Perfil.")]
        [Browsable(true)]
		public string _Definicion
		{
			get{ return _cDefinicion; }
			set 
			{
                #region "Comprobaciones Válidas"
                // Blank or whitespace-only names show a message and are replaced by the current
                // name, so the assignment below stores the same value again.
                if (string.IsNullOrWhiteSpace(value))
                {
                    FUNCTIONS._MessageBox("Es necesario especificar el nombre del perfil.", "Gestión de perfiles");
                    value = _cDefinicion;
                }
                else
                {
                    // The name is checked with _Nombre_perfil_Valido, using the inherited _Tipodoc
                    // and _Codigo. A false result keeps the current name, and no message is shown
                    // at this level.
                    ewGestion_Perfiles _Gestion = new ewGestion_Perfiles();
                    if (_Gestion._Nombre_perfil_Valido(_Tipodoc, _Codigo, value) == false)
                    {
                        value = _cDefinicion;
                    }
                }
                #endregion

                _cDefinicion = value;
			}
		}

        [Category("Color")]
        [DisplayName("Color de fondo del formulario")]
        [Description("Permite definir el color a utilizar en el fondo del formulario.")]
        [Browsable(true)]
        public virtual Color _BackColor
        {
            get { return _colBackColor; }
            set { _colBackColor = value; }
        }

        [Category("Estilo")]
        [DisplayName("Estilo")]
        [TypeConverter(typeof(cmbTipos_Formularios_Perfiles))]
        [Description("Estilo del formulario.")]
        [Browsable(true)]
        public string _Tipo_Formulario
        {
            get
            {
                return _cTipo_Formulario;
            }
            set
            {
                _cTipo_Formulario = value;
            }
        }

        [Category("Resolución")]
        [DisplayName("Resolución")]
        [TypeConverter(typeof(cmbResoluciones_Perfiles))]
        [Description("Resolución del perfil.")]
        [Browsable(true)]
        public string _Resolucion
        {
            get
            {
                return _cResolucion;
            }
            set
            {
                // These locals are passed by ref, so _Resolucion_Personalizada can rewrite value,
                // fill in the dimensions and set _ok.
                int _Alto = 0;
                int _Largo = 0;
                bool _ok = false;
                ewResoluciones _Resolucion = new ewResoluciones();
                // The value is lower-cased before the check, so text typed in upper case is both
                // matched and stored in lower case.
                value = value.ToLower();
                // Acceptance depends on _ok, not on this return value. A false return here only
                // zeroes the dimension locals.
                if (_Resolucion._Resolucion_Personalizada(ref value, ref _Alto, ref _Largo, ref _ok) == false)
                {
                    _Largo = 0;
                    _Alto = 0;
                }
                // An invalid resolution keeps the previous one. The message is skipped while
                // _Cargando is true, so loading a stored profile raises no dialogs.
                if (_ok == false)
                {
                    value = _cResolucion;
                    if (_Cargando == false)
                    {
                        FUNCTIONS._MessageBox("La resolución especificada no es válida.", "Gestión de perfiles");
                    }
                }
                else
                {
                    // An accepted resolution joins the shared list that cmbResoluciones_Perfiles
                    // offers in the drop-down, so a typed custom value appears there afterwards.
                    // The Contains check prevents repeated entries.
                    if (!PROFILES.listResoluciones.Contains(value.Trim()))
                    {
                        PROFILES.listResoluciones.Add(value);
                    }
                }
                _cResolucion = value;
            }
        }

        /// <summary>
        /// Modal editor for _Valores_Defecto.
        /// </summary>
        public class Editor_Valores_Defecto : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                // When PROFILES.dtDefecto has no rows, only a message is shown and the value comes
                // back unchanged.
                if (PROFILES.dtDefecto.Rows.Count == 0)
                {
                    FUNCTIONS._MessageBox("El perfil contiene todos los objetos a los que se puede especificar un valor por defecto. Especifique el valor por defecto en los controles individualmente.", "Gestión de perfiles");
                }
                else
                {
                    // Without an IWindowsFormsEditorService host no dialog opens, and the original
                    // value is returned.
                    if (edSvc != null)
                    {
                        frmPerfilDefecto frmDefecto = new frmPerfilDefecto();
                        frmDefecto._ShowDialog();
                        if (frmDefecto._Aceptar)
                        {
                            // On acceptance the marker text replaces the value, so the property
                            // setter receives a change. Cancelling returns the original value.
                            value = "Refrescar_Propiedad";
                        };
                    };
                }
                return value;
            }
        }

        /// <summary>
        /// Follows the same pattern with frmPerfilDocumentos, but has no empty-table check.
        /// </summary>
        public class Editor_Tipo_Documentos : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (edSvc != null)
                {
                    frmPerfilDocumentos _Formulario = new frmPerfilDocumentos();
                    _Formulario._ShowDialog();
                    if (_Formulario._Aceptar)
                    {
                        value = "Refrescar_Propiedad";
                    };
                };
                return value;
            }
        }

        /// <summary>
        /// Editor attached to _Usuarios. Its marker text is the only grid edit that the _Usuarios
        /// setter accepts.
        /// </summary>
        public class Editor_Tipo_Usuarios : UITypeEditor
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                return UITypeEditorEditStyle.Modal;
            }

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (edSvc != null)
                {
                    frmPerfilUsuarios _Formulario = new frmPerfilUsuarios ();
                    _Formulario._ShowDialog();
                    if (_Formulario._Aceptar)
                    {
                        value = "Refrescar_Propiedad";
                    };
                };
                return value;
            }
        }

        private string _cTipo_Formulario = string.Empty;
		private _Tipos_Si_No _cEscalable = _Tipos_Si_No.No;
		private _Tipos_Si_No _cFuente_Escalable = _Tipos_Si_No.No;
        private string _cResolucion = string.Empty;
        private string _cUsuarios = string.Empty;
        private string _cValores_Defecto = string.Empty;

        [Editor(typeof(Editor_Tipo_Usuarios), typeof(UITypeEditor))]
        [Category("Usuarios")]
        [DisplayName("Usuarios del perfil")]
        [Description("Usuarios que podrán ejecutar el perfil.")]
        [Browsable(true)]
        public string _Usuarios
        {
            get
            {
                return _cUsuarios;
            }
            set
            {
                // Only these two paths change the value: loading, or the editor's marker. In both
                // cases the assigned text is discarded and rebuilt from PROFILES.dtUsuarios, so
                // the grid always shows a summary and never free text.
                if (_Cargando == true || value == "Refrescar_Propiedad")
                {
                    value = Devolver_Usuarios();
                }
                else
                {
                    // Text typed directly into the grid is rejected with a message, and the
                    // current summary is kept.
                    FUNCTIONS._MessageBox("No se puede modificar los usuario de documento del perfil. Entre a la opción para poder seleccionarlos.", "Gestión de perfiles");
                    value = _cUsuarios;
                }
                _cUsuarios = value;
            }
        }

        /// <summary>
        /// Offers the fixed choices "Normal" and "Táctil". GetStandardValuesExclusive returns true,
        /// so the grid drop-down accepts only these two.
        /// </summary>
        public class cmbTipos_Formularios_Perfiles : StringConverter
        {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<string> list = new List<string>();

                list.Add("Normal");
                list.Add("Táctil");
                if (context != null && context.Instance != null)
                {
                    PropertyDescriptor pd = context.PropertyDescriptor;
                }
                return new StandardValuesCollection(list);
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }
        }

        /// <summary>
        /// GetStandardValuesExclusive returns false, so the user may type a resolution that is not
        /// listed. The _Resolucion setter then validates it and, if it is valid, adds it to the
        /// list.
        /// </summary>
        public class cmbResoluciones_Perfiles : StringConverter
        {
            public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null)
                {
                    PropertyDescriptor pd = context.PropertyDescriptor;
                }
                return new StandardValuesCollection(PROFILES.listResoluciones);
            }

            public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return false;
            }
        }

        #region "Métodos públicos"
        /// <summary>
        /// The resolution list is stored by reference, so entries that the setter adds also reach
        /// the caller's list. The user table is copied, so later changes on either side stay
        /// separate. The resolution is assigned last, which makes it go through the setter after
        /// the list is in place.
        /// </summary>
        public void Pasar_Datos(string tcTipo, List<string> tlistResoluciones, DataTable tdtUsuarios, string tcResolucion)
        {
            PROFILES.listResoluciones = tlistResoluciones;
            PROFILES.dtUsuarios = tdtUsuarios.Copy();
            _Resolucion = tcResolucion;
        }
        #endregion

        #region "Métodos privados"
        /// <summary>
        /// Turns the user row count into a summary. 0 rows gives "Ninguno", 1 row gives that row's
        /// trimmed Nombre_user, and 2 or more rows (3, for example) give "Varios".
        /// </summary>
        private string Devolver_Usuarios()
        {
            string Info_Usuarios = string.Empty;
            switch (PROFILES.dtUsuarios.Rows.Count)
            {
                case 0:
                    Info_Usuarios = "Ninguno";
                    break;
                case 1:
                    Info_Usuarios = (Convert.ToString(PROFILES.dtUsuarios.Rows[0]["Nombre_user"])).Trim();
                    break;
                default:
                    Info_Usuarios = "Varios";
                    break;
            }
            return Info_Usuarios;
        }
        #endregion
    }
}
