/*
 * Company-settings page built on PaginaManteBase; it reads the entity it edits from the base's
 * _ewMante, exposing it typed as Empresa and exposing its code.
 */
using System.Web.Script.Serialization;
using System.Windows.Forms;
using brinoria.empresa;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    public partial class EmpresaPaginaModulosFabricacion : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly = false;
        public EmpresaPaginaModulosFabricacion()
        {
            InitializeComponent();
        }
        public Empresa _oEmpresa
        {
            // Direct cast, so this throws when _ewMante holds something other than an Empresa.
            get { return (Empresa)_ewMante; }
        }
        public string _Empresa
        {
            get { return this._ewMante._Codigo; }
        }
    }
}
