/*
 * Profile properties for a line of the profiles grid. Size is already hidden by
 * EWPropiedades_Perfil_Tabulacion_Sin_Dimensiones, and this class also hides input order and
 * Aplicar estilos, storing each in a private field of its own.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Newtonsoft.Json;

using brinoria.functions;
using brinoria.db;
using brinoria.formul;
using brinoria.global;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_ewLineaGridPerfiles : EWPropiedades_Perfil_Tabulacion_Sin_Dimensiones
    {        
        [Category("Introducción")]
        [DisplayName("Introducción")]
        [Description("Tener en cuenta en el orden de introducción.")]
        [Browsable(false)]
        public override _Tipos_Si_No _Tabulacion
        {
            get
            {
                return _cTabulacion;
            }
            set
            {
                _cTabulacion = value;
            }
        }
        private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;

        [Category("Estilos")]
        [DisplayName("Aplicar estilos")]
        [Description("Desea aplicar al objeto los estilos configurados en el perfil.")]
        [DefaultValue(typeof(_Tipos_Si_No), "Si")]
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
        
        /// <summary>
        /// This private field hides the protected _cAplicarEstilos of
        /// EWPropiedades_Perfil_Ampliado. The override reads and writes this copy, so the inherited
        /// field keeps its own value.
        /// </summary>
        private _Tipos_Si_No _cAplicarEstilos;
    }
}
