using System;
using System.Collections.Generic;

namespace brinoria.contabilidad
{
    //
    // Clase para tratar la tabla TIPOPAG
    // 
    public class TipoPagare : ewbase.ewMante
    {
        #region Constructores
        //
        // Constructor
        // 
        public TipoPagare()
        {
            _CargaPropiedades();
        }


        //
        // Constructor
        // 
        public TipoPagare(string tcCodigo)
        {
            // Properties are loaded before the code is assigned, so the code setter runs against
            // the TIPOPAG table settings.
            _CargaPropiedades();
            // asignamos el código igual que el value
            _Codigo = tcCodigo;
        }
        #endregion

        #region Propiedades

        //
        // Propiedad generica	
        //
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {

                // Codes shorter than two characters are left-padded with zeros, so "5" is stored
                // as "05"; null or empty codes pass through unchanged.
                if (!String.IsNullOrEmpty(value) && value.Length < 2)
                {
                    value = value.PadLeft(2, '0');
                }
                base._Codigo = value;
            }
        }

        #endregion

        #region Métodos Contruccionales

        //
        // Propiedades generales de la tabla
        // 
        void _CargaPropiedades()
        {
            // A TRUE solo si la tabla tiene 'todos'
            _lTodos = true;

            // Campo que usaremos para las consultas SQL.
            _Clave = "CODIGO";

            // Base de datos
            _DataBase = "GESTION";

            // Tabla
            _Tabla = "TIPOPAG";

            // Titulo del mantenimiento
            _TituloMantenimiento = "Mantenimiento de tipos de pagaré";

            // Titulo que saldra sobre las tablas en pantalla
            _TituloCabecera = "Tipos de pagaré";

            _TituloMenu = "Tipo de pagaré";

            _Pantalla = "TIPOPAG";
        }
        #endregion

        #region Métodos tabla

        //
        // Borrar un tipo de pagaré si no tiene registros asociados
        //
        public override bool _Delete()
        {
            // ¿Hay tipos de pagares vinculados a pagares?		
            if (!_Existen_Registros("GESTION", new List<string>() { "PAGARE_C" }, "TIPOPAG"))
            {
                // Deletion goes ahead only when no PAGARE_C row in GESTION references this type
                // through its TIPOPAG column.
                return base._Delete();
            }
            else
            {
                // The message uses the current name and code; the method returns false without
                // deleting anything.
                _Error_Message = string.Format("Existen registros vinculados a los pagarés {0} ({1})",
                                               _Nombre, _Codigo);
                return false;
            }
        }
        #endregion
    }
}
