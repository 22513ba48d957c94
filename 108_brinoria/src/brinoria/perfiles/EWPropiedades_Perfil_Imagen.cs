/*
 * Extends EWPropiedades_Perfil_Boton by overriding its style flag, tooltip, font, caption and both
 * colours. Every override is hidden from the property grid with Browsable(false) and keeps its own
 * private field without calling the base member, so values written here stay in this class and any
 * inherited storage or logic is bypassed. _Propiedad_Visible therefore reports these six names as
 * not visible for this type.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    /// <summary>
    /// Esta clase nos permite poder gestionar las propiedades del objeto seleccionado
    /// </summary>
    public class EWPropiedades_Perfil_Imagen : EWPropiedades_Perfil_Boton
    {
        #region Comportamiento
        /// <summary>
        /// Plain backing fields: the caption and font start null and both colours start as
        /// Color.Empty until assigned.
        /// </summary>
        private string _cTitulo;
        private System.Drawing.Font _fntFuente;
        private System.Drawing.Color _colForeColor;
        private System.Drawing.Color _colBackColor;
        #endregion Comportamiento

        #region ComportamientoComun
        private string _cTooltip;
        #endregion ComportamientoComun

        #region Estilos
        /// <summary>
        /// Starts at the enum's zero value; the DefaultValue attribute below is metadata and
        /// assigns nothing.
        /// </summary>
        private _Tipos_Si_No _cAplicarEstilos;
        #endregion Estilos

        #region Estilos

        #region Generico
        [Category("Estilos")]
        [DisplayName("Aplicar estilos")]
        [Description("Desea aplicar al objeto los estilos configurados en el perfil.")]
        [DefaultValue(_Tipos_Si_No.Si)]
        [Browsable(false)]
        public override _Tipos_Si_No _AplicarEstilos
        {
            get
            {
                return _cAplicarEstilos;
            }
            set
            {
                _cAplicarEstilos = value;
            }
        }
        #endregion Generico

        #endregion Estilos

        #region Gestion propiedades generales        

        #region Comportamiento

        #region Generico

        [Category("Descripción")]
        [Browsable(false)]
        public override string _Tooltip
        {
            get
            {
                return _cTooltip;
            }
            set
            {
                _cTooltip = value;
            }
        }
        #endregion Generico

        #region Fuente

        /// <summary>
        /// Replaces the inherited font property outright, so whatever the base setter does when a
        /// font is set does not run for this type.
        /// </summary>
        [Category("Fuente")]
        [Browsable(false)]
        public override System.Drawing.Font _Fuente
        {
            get
            {
                return _fntFuente;
            }
            set
            {
                _fntFuente = value;
            }
        }
        #endregion Fuente

        #region Etiqueta
        [Category("Etiqueta")]
        [Browsable(false)]
        public override string _Titulo
        {
            get
            {
                return _cTitulo;
            }
            set
            {
                _cTitulo = value;
            }
        }
        #endregion Etiqueta

        #region Color

        [Category("Color")]
        [Browsable(false)]
        public override System.Drawing.Color _ForeColor
        {
            get
            {
                return _colForeColor;
            }
            set
            {
                _colForeColor = value;
            }
        }

        [Category("Color")]
        [Browsable(false)]
        public override System.Drawing.Color _BackColor
        {
            get
            {
                return _colBackColor;
            }
            set
            {
                _colBackColor = value;
            }
        }
        #endregion Color

        #endregion Comportamiento

        #endregion Gestion propiedades generales       
    }
}
