/*
 * Configures an inherited lookup text control for technicians against the tecnicos table of the
 * SERVICES database, with its browse list showing codigo and nombre. A second class builds a
 * from/to range filter from two instances of that control. Its _Init sets the filter variable,
 * creates both ends and calls _Parametrizacion_Demorada last.
 */
using brinoria.@global;
using brinoria.txtbox.UserControls;
using System;
using System.Windows.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class txtTecnicos : ewtxtcodlabel
    {
        public txtTecnicos() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            // The code length comes from the global length dictionary entry wn_vendedor rather
            // than from a fixed number, and Convert.ToInt32 yields 0 if that lookup returns null.
            _Len = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
            _Expandir = false;

            _Database = "SERVICES";
            _Tabla = "tecnicos";
            _Nombre = "nombre";

            _Mante = "tecnicos";
            _Mensaje_No_Existe = "El código del tecnico no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "tecnicos";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de mantenimiento de técnicos";

            _TooltipBrowser = "Consultar técnicos";
            _TooltipMante = "Mantenimiento de técnicos";
        }
    }

    public class txtTecnicosDesdeHasta : txtFiltroBase
    {
        public txtTecnicosDesdeHasta() : base()
        {
            _Init();
        }

        /// <summary>
        /// A plain new txtTecnicosDesdeHasta() binds to the parameterless constructor, because C#
        /// prefers the overload that needs no default arguments.
        /// </summary>
        public txtTecnicosDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        public override void _Init()
        {
            base._Init();
            _VariableFiltro = "tecnicos";

            _oFiltroDesde = new txtTecnicos();
            _oFiltroHasta = new txtTecnicos();

            _Parametrizacion_Demorada();
        }
    }
}
