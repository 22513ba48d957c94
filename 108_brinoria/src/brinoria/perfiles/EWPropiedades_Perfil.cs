/*
 * Two settings classes for a property grid, both derived from EWPropiedades_Perfil_ewTxtCodLabel.
 * One overrides _Imagen_y_Texto with its own storage and hides it, and the other adds a
 * classification string tied to the tipoClasificaciones editor.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace brinoria.perfiles
{
    /// <summary>
    /// Clase derivada de ewTxtCodLabel
    /// </summary>   
    public class EWPropiedades_Perfil_ewTxtCodLabel_txtObra : EWPropiedades_Perfil_ewTxtCodLabel
    {
        /// <summary>
        /// Browsable(false) hides this from the grid, so it stays No unless code sets it.
        /// </summary>
        [Category("Tipo"),
        DisplayName("Imagen y texto"),
        Browsable(false)]
        public override _Tipos_Si_No _Imagen_y_Texto
        {
            get
            {
                return _lImagen_y_Texto;
            }
            set
            {
                _lImagen_y_Texto = value;
            }
        }
        /// <summary>
        /// This backing field is separate from the base class's field and defaults to No.
        /// </summary>
        private _Tipos_Si_No _lImagen_y_Texto = _Tipos_Si_No.No;
    }
    /// <summary>
    /// Clase derivada de ewTxtCodLabel
    /// </summary>
    public class EWPropiedades_Perfil_txtClasificacion : EWPropiedades_Perfil_ewTxtCodLabel
    {
        /// <summary>
        /// ReadOnly(true) marks the value as not editable as plain text in the grid.
        /// </summary>
        [Editor(typeof(brinoria.perfiles.tipoClasificaciones), typeof(UITypeEditor)),
          Category("Clasificaciones"),
          DisplayName("Clasificaciones"),
          ReadOnly(true),
          Description("Mantenimiento de clasificaciones.")]
        public string _Clasificacion
        {
            get
            {
                return _lcClasificacion;
            }
            set
            {
                _lcClasificacion = value;
            }
        }

        /// <summary>
        /// It starts empty rather than null, so readers get a string.
        /// </summary>
        private string _lcClasificacion = string.Empty;
    }
}
