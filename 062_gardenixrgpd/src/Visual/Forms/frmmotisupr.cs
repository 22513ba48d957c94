using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.ewbase;
using gardenix.rgpd.Negocio.Clases;

namespace gardenix.rgpd.Visual.Forms
{
    public partial class frmmotisupr : FormMante
    {
        public frmmotisupr()
        {
            InitializeComponent();
        }
        // Enlaces de datos
        protected override void _Binding()
        {
            // The reason screen adds no bindings of its own; the code and name fields come from
            // the base form.
            base._Binding();

        }
        /// <summary>
        /// Bloquea controles dependiendo del estado en el que se encuentre el mantenimiento.
        /// </summary>
        protected override void _BloquearControles()
        {
            // The lock rules are only those of the base form; this screen adds no controls to
            // lock.
            base._BloquearControles();
 
        } //_BloquearControles  
    }//frmmotisupr
}//gardenix.rgpd.Visual.Forms
