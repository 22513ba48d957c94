/*
 * Extends IMante with full maintenance screen settings. These cover extensions, key and multi-key,
 * database and table, titles, browser lookup configuration, error and prompt messages, chart icon,
 * read-only and list flags, and a state with its change event. Methods read a field by name,
 * refresh, show the screen or chart, step the code up or down, and check and format a complete
 * multi-key.
 */
namespace brinoria.interficies
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    using brinoria.ewbase;


    public interface IMantes : IMante
    {
        Dictionary<string, string> _Extensiones { get; set; }
        string _Clave { get; set; }
        bool _Multiclave { get; }
        bool _Nombre_Multiline { get; set; }
        /// <summary>
        /// _Tabla here, and _Pantalla below, repeat IMante's members with the same type and
        /// accessors, so one public property in an implementer satisfies both.
        /// </summary>
        string _Tabla { get; set; }
        string _DataBase { get; set; }
        bool _AutoLoadFirst { get; set; }
        bool _Actualizar_Codigo_al_Completar_MultiClave { get; set; }
        string _TituloCabecera { get; set; }
        string _TituloMantenimiento { get; set; }
        string _TituloMenu { get; set; }

        string _Browser_Campo_Predet { get; set; }
        string _Browser_Campos { get; set; }
        string _Browser_Clave { get; set; }
        string _Browser_Condicion { get; set; }

        string _Browser_Campos_No_Visibles { get; set; }
        string _Browser_Titulo { get; set; }
        string _Browser_Titulos_Campos { get; set; }
        DataTable _Browser_Datatable_Personalizado { get; set; }

        string _Mensaje_Error_Delete { get; set; }
        string _Mensaje_Error_Save { get; set; }
        string _Mensaje_Pregunta_Borrar { get; set; }
        int _GetMaxLength(string tcCampo);
        ewMante._PosicionesIconoGrafica _PosicionIconoGrafica { get; set; }
        string _Grafica { get; set; }
        string _Pantalla { get; set; }
        
        bool _ReadOnly { get; set; }
        bool _FormatoLista { get; set; }
        ewMante._EstadosMantenimiento _Estado { get; set; }
        /// <summary>
        /// The state-change event uses ewMante's own handler delegate type.
        /// </summary>
        event ewMante._Mantenimiento_Estado_Change_Handler _Mantenimiento_Estado_Change;

        object _Campo(string tcNombreCampo);
        void _Refresh();
        void _Show();
        void _Show(string tcCodigo);
        void _Show_Grafica();

        /// <summary>
        /// _Suma_Numero and _Resta_Numero return Boolean success, not the resulting code.
        /// </summary>
        Boolean _Suma_Numero();
		Boolean _Resta_Numero();
        Boolean _MultiClave_Completa();
        string _MultiClave_To_String();

        void ewMante__Error_Message_After(string tcMissatge);
	}
}
