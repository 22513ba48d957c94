/*
 * Hides Alto and Ancho from the property grid and stores them in private fields of this class. As
 * a result, the minimum-of-1 warning of EWPropiedades_Perfil_Ampliado does not apply: any value,
 * zero or negative included, is accepted whether or not a profile is loading.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using Newtonsoft.Json;

using brinoria.functions;
using brinoria.db;
using brinoria.formul;


namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_Tabulacion_Sin_Dimensiones : EWPropiedades_Perfil_Ampliado
    {

        [Category("Tamaño")]
        [DisplayName("Alto")]
        [Browsable(false)]
        public override int _Alto
        {
            get
            {
                return _nAlto;
            }
            set
            {
                _nAlto = value;
            }
        }

        [Category("Tamaño")]
        [DisplayName("Ancho")]
        [Browsable(false)]
        public override int _Ancho
        {
            get
            {
                return _nAncho;
            }
            set
            {
                _nAncho = value;
            }
        }

        private Int32 _nAlto;
        private Int32 _nAncho;        
    }
}
