/*
 * Configures a lookup text control over the tipogastos table of the SERVICES database, whose
 * browser title and tooltips call these entries cost types. It also builds a from/to filter made
 * of two of those controls.
 */
using brinoria.@global;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class txtTipoGastos : ewtxtcodlabel
    {
        public txtTipoGastos() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The length is a fixed 2 here instead of the dictionary lookup that txtTecnicos uses.
            _Len = 2;
            _Expandir = false;

            _Database = "SERVICES";
            _Tabla = "tipogastos";
            _Nombre = "nombre";

            _Mante = "tipogastos";

            _Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tipogastos";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de tipos de coste";

            _TooltipBrowser = "Consultar tipos de coste";
            _TooltipMante = "Mantenimiento de tipos de coste";
        }
    }

    public class txtTipoGastosDesdeHasta : txtFiltroBase
    {
        public txtTipoGastosDesdeHasta() : base()
        {
            _Init();
        }

        /// <summary>
        /// Both constructors run _Init, so whichever one is used, the control ends up with the same
        /// range pair.
        /// </summary>
        public txtTipoGastosDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "tipogastos";

            // Each end of the range gets its own instance, so the from and to values keep separate
            // codes.
            _oFiltroDesde = new txtTipoGastos();
            _oFiltroHasta = new txtTipoGastos();

            _Parametrizacion_Demorada();
        }
    }
}
