/*
 * Profile properties for the stocks control. It inherits the hidden input order of
 * EWPropiedades_Perfil_Sin_Tabulacion, also hides Aplicar estilos, and adds title font and
 * background colours. The _AplicarEstilos override stores into the protected field of
 * EWPropiedades_Perfil_Ampliado, so the value set here is the one the base property returns.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.functions;
using brinoria.db;
using brinoria.formul;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_ctStocks : EWPropiedades_Perfil_Sin_Tabulacion
    {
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
        /// DefaultValue White matches the field initializer, so the grid shows an untouched colour
        /// in normal type and Reset restores White. Keep the attribute and the initializer in step,
        /// as with Gray for the background colour.
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "White")]
        [Description("Color de la fuente de títulos.")]
        [Localizable(false)]
        [DisplayName("Color fuente títulos")]
        public Color _ColorFuenteTitulo
        {
            get
            {
                return _oColorFuenteTitulo;
            }
            set
            {
                _oColorFuenteTitulo = value;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Gray")]
        [Description("Color del fondo de títulos.")]
        [Localizable(false)]
        [DisplayName("Color fondo títulos")]
        public Color _ColorFondoTitulo
        {
            get
            {
                return _oColorFondoTitulo;
            }
            set
            {
                _oColorFondoTitulo = value;
            }
        }

        private Color _oColorFuenteTitulo = Color.White;
        private Color _oColorFondoTitulo = Color.Gray;

    }
}
