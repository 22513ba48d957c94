/*
 * Defines a service-type lookup control on the tiposerv table of the SERVICES database with a
 * two-character code. It also defines a from/to filter that builds its two ends from that control
 * under the filter variable tiposerv.
 */
using brinoria.@global;
using brinoria.txtbox.Clases;
using brinoria.txtbox.UserControls;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class txtTipoServ : ewtxtcodlabel
    {
        public txtTipoServ() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults are loaded first and then overwritten field by field below.
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;

            _Database = "SERVICES";
            _Tabla = "tiposerv";
            _Nombre = "nombre";

            // The maintenance key is TIPOSERVICIO, not the table name, so renaming _Tabla or
            // _Browser_Tabla leaves it unchanged.
            _Mante = "TIPOSERVICIO";
            _Mensaje_No_Existe = "El código del tipo no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tiposerv";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de tipo de servicios";

            _TooltipBrowser = "Consultar tipos de servicios";
            _TooltipMante = "Mantenimiento de tipo de servicios";
        }
    }

	public class txtTipoServDesdeHasta : txtFiltroBase
	{
		public txtTipoServDesdeHasta() : base()
		{
			_Init();
		}

		public txtTipoServDesdeHasta(bool tlEditando = false) : base(tlEditando)
		{
			_Init();
		}

		public override void _Init()
		{
			base._Init();
			// This is set before the range controls are built, so it already holds tiposerv when
			// _Parametrizacion_Demorada runs.
			_VariableFiltro = "tiposerv";

			_oFiltroDesde = new txtTipoServ();
			_oFiltroHasta = new txtTipoServ();

			_Parametrizacion_Demorada();
		}
	}
}
