/*
 * Label profile that overrides the apply-styles switch and the border style only to hide both from
 * the property grid, backing each with its own field. Font, title and colors stay visible as
 * inherited. DefaultValue(Si) marks the grid's default, while the field starts at the enum's zero
 * value.
 */
using System.ComponentModel;

namespace brinoria.perfiles
{
    /// <summary>
    /// Perfil para la etiqueta del campo SELLO EN USO.
    /// </summary>
    public class EWPropiedades_Perfil_ewSelloEnUso : EWPropiedades_Perfil_Label
	{
        private _Tipos_Si_No _cAplicarEstilos;
        private _Tipos_BorderStyle _tipo_Borde_Label;

        [Category("Estilos")]
        [DisplayName("Aplicar estilos")]
        [Description("Aplicar estilos.")]
        [DefaultValue(_Tipos_Si_No.Si)]
        [Browsable(false)]
        public override _Tipos_Si_No _AplicarEstilos
        {
            get { return _cAplicarEstilos; }
            set { _cAplicarEstilos = value; }
        }


        [Category("Estilos")]
        [DisplayName("Estilo del borde")]
        [Description("Permite seleccionar el estilo del borde.")]
        [Browsable(false)]
        public override _Tipos_BorderStyle _Borde
        {
            get { return _tipo_Borde_Label; }
            set { _tipo_Borde_Label = value; }
        }
    }
}
