/*
 * Manages the additional purchase expense records stored in table GTOS_COM of the GESTION
 * database, on top of ewMante. Both constructors set the key column, table, screen and titles
 * first, and the second then assigns the code through the padding setter. Deletion first counts
 * the rows in GAS_ALB that reference the code. It refuses, with an error message, when any exist.
 */
using System;
using brinoria.db;
using brinoria.ewbase;
using System.Windows.Forms;

namespace brinoria.docscompra
{
    // Clase para los gastos de compra.
    public class GastoAdicional : ewMante
    {
        public GastoAdicional()
        {
            _CargaPropiedades();
        }

        public GastoAdicional(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Only one-character codes are padded, so "5" becomes "05". Null, empty and longer
                // codes are stored unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 2)
                {
                    value = value.PadLeft(2, '0');
                }
                base._Codigo = value;
            }
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "GTOS_COM";
            _TituloMantenimiento = "Mantenimiento de gastos adicionales";
            _TituloMenu = "Gastos adicionales";
            _TituloCabecera = "Gasto adicionales";
            _Pantalla = "GTOS_COM";
        }

        /// <summary>
        /// Método para validar si puede o no eliminarse un gasto adicional
        /// </summary>
        public override bool _Delete()
        {
            bool blnResultado = false;
            string sError = string.Empty;
            System.Data.DataTable dtResultado = new System.Data.DataTable();
            string _SQL = string.Empty;

            // Single quotes in the code are doubled before it is embedded in the query, and a null
            // code is searched as an empty string.
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0}  WHERE GASTO = '{1}' ",DB.SQLDatabase("GESTION", "GAS_ALB"), (_Codigo ?? string.Empty).Replace("'", "''")), ref dtResultado);

            // A null table, no rows or a zero count lets the base deletion run. Any positive count
            // blocks it, and the method returns false.
            if ((dtResultado == null) || (dtResultado.Rows.Count == 0) || (Convert.ToInt32(dtResultado.Rows[0][0]) == 0))
            {
                // The return value is whatever the base deletion reports.
                blnResultado = base._Delete();
            }
            else
            {
                blnResultado = false;
                _Error_Message = "Este código de gasto adicional está asignado a albaranes. No se puede borrar el gasto.";
            }
            return blnResultado;
        }
    }
}
