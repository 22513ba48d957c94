// Written from its caller frmNotas (picks a predefined note and loads it with new DefNota(code))
// and its sibling txtAsientoPredefinido: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Code box for a predefined note (GESTION.DEFPRES, maintenance brinoria.tpv.DefNota).
    /// </summary>
    public class txtNotas : ewtxtcodlabel
    {
        public txtNotas()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_notas);
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "DEFPRES";
            _Nombre = "TEXTO";
            _Concepto = "TEXTO";
            _Mante = "DEFPRES";

            _Mensaje_No_Existe = "El código de la nota no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            // As DefNota's browser: the long note text is cut to 200 characters for the column.
            _Browser_Campos = "CODIGO,cast(TEXTO As char(200)) as TEXTO";
            _Browser_Condicion = "";
            _Browser_Tabla = "DEFPRES";
            _Browser_Titulos_Campos = "Código,Texto";
            _Browser_Titulo = "Listado de notas";

            _TooltipBrowser = "Consultar notas";
            _TooltipMante = "Mantenimiento de notas";
        }
    }
}
