// Written from its caller frmMantenimientoNotas (binds its code to NotasAsiMem._Tipo, the NOTA
// column of ASIMEM) and its sibling txtAsientoPredefinido: no file of the first commit held this
// control.
using brinoria.db;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Code box for a note for the annual report (GESTION.NOTASMEM, maintenance
    /// brinoria.contabilidad.NotasMemoria).
    /// </summary>
    public class txtNotasMen : ewtxtcodlabel
    {
        public txtNotasMen()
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
            _Len = DB.SQLAnchuraCampo("GESTION", "NOTASMEM", "CODIGO");
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "NOTASMEM";
            _Nombre = "NOMBRE";
            _Mante = "NOTAS";

            _Mensaje_No_Existe = "El código de la nota para la memoria no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "NOTASMEM";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de notas para la memoria";

            _TooltipBrowser = "Consultar notas para la memoria";
            _TooltipMante = "Mantenimiento de notas para la memoria";
        }
    }
}
