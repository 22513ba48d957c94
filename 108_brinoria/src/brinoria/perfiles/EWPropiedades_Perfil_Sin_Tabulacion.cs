/*
 * Keeps the input-order setting out of the property grid. EWPropiedades_Perfil_Sin_Tabulacion
 * overrides _Tabulacion with Browsable(false) and stores it in its own private field, which starts
 * at No. EWPropiedades_Perfil_gridIvaDocVenta inherits this unchanged.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Newtonsoft.Json.Linq;

using brinoria.functions;
using brinoria.db;
using brinoria.global;
using brinoria.formul;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_Sin_Tabulacion : EWPropiedades_Perfil_Ampliado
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
        /// <summary>
        /// The base class's field of the same name is private, so this one is separate and holds
        /// every value set through the override.
        /// </summary>
        private _Tipos_Si_No _cTabulacion = _Tipos_Si_No.No;
    }

    public class EWPropiedades_Perfil_gridIvaDocVenta : EWPropiedades_Perfil_Sin_Tabulacion
    {
    }
}
