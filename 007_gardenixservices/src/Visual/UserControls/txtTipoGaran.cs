/*
 * Sets up a lookup text control for warranty types on the tipogaran table of the SERVICES
 * database, with a fixed two-character code and a browse list of codigo and nombre. It also builds
 * a from/to filter that pairs two such controls under the filter variable tipogaran.
 */
using brinoria.txtbox.UserControls;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class txtTipoGaran : ewtxtcodlabel
    {
        public txtTipoGaran() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // The base call comes first, so any values it assigns to these fields are replaced by
            // the settings below.
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;

            _Database = "SERVICES";
            _Tabla = "tipogaran";
            _Nombre = "nombre";

            _Mante = "tipogaran";
            _Mensaje_No_Existe = "El código del tipo de garantia no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tipogaran";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de tipos de garantía";

            _TooltipBrowser = "Consultar tipos de garantía";
            _TooltipMante = "Mantenimiento de tipos de garantía";
        }
    }

    public class txtTipoGaranDesdeHasta : txtFiltroBase
    {
        public txtTipoGaranDesdeHasta() : base()
        {
            _Init();
        }

        public txtTipoGaranDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "tipogaran";

            _oFiltroDesde = new txtTipoGaran();
            _oFiltroHasta = new txtTipoGaran();

            // Runs only after both range ends are assigned, so it sees the two txtTipoGaran
            // instances rather than unset fields.
            _Parametrizacion_Demorada();
        }
    }
}
