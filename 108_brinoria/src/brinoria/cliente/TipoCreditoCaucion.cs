/*
 * Maintains credit and surety types in the TICREDIT table of the GESTION database through the
 * ewMante base, configured by _CargaPropiedades before any code is assigned. Deletion first counts
 * the customers in GESTION's CLIENTES whose TIPCREDIT equals the code, and refuses while any
 * exist.
 */
namespace brinoria.cliente
{
    using brinoria.ewbase;
    using brinoria.enumerations;
    using brinoria.db;
    using System;
    using System.Data;

    /// <summary>
    /// Esta clase se encarga de gestionar los crud para los TipoCreditoCaucion
    /// </summary>
    /// <remarks>
    /// PBI 137660: H50_C5225_Modificación en el tratamiento de importaciones de estructuras de datos (catalogación de errores controlados).
    /// </remarks>
    public class TipoCreditoCaucion : ewMante
    {

        public TipoCreditoCaucion()
        {
            this._CargaPropiedades();
        }

        public TipoCreditoCaucion(string tcCodigo)
        {
            this._CargaPropiedades();
            this._Codigo = tcCodigo;
        }

        /// <summary>
        /// Sets _lTodos together with the key, table, titles and screen; both constructors call it
        /// first.
        /// </summary>
        private void _CargaPropiedades()
        {
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "TICREDIT";
            this._TituloMantenimiento = "Mantenimiento de tipos de crédito y caución";
            this._TituloMenu = "Tipos de crédito y caución";
            this._TituloCabecera = "Tipo de crédito y caución";
            this._Pantalla = "TICREDIT";
        }

        /// <summary>
        /// Fixed to Informar; the property has no setter.
        /// </summary>
        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        public override bool _Delete()
        {
            bool resultado = false;
            string sql = string.Empty;
            DataTable Consulta = new DataTable();
            sql = string.Empty;

            // Single quotes in the code are doubled before it goes into the SQL literal, so a code
            // O'X is searched as 'O''X'.
            DB.SQLExec(string.Format("SELECT COUNT(*) FROM {0}  WHERE TIPCREDIT = '{1}' ", DB.SQLDatabase("GESTION", "CLIENTES"), Convert.ToString(this._Codigo).Replace("'", "''")), ref Consulta);
            // A null result or an empty result counts as zero. When no customer uses the type, the
            // base delete runs and the method returns true; otherwise it returns false with a
            // message.
            if (Consulta == null || Consulta.Rows.Count == 0 || Convert.ToInt32(Consulta.Rows[0][0]) == 0)
            {
                resultado = true;
                base._Delete();
            }
            else
            {
                resultado = false;
                this._Error_Message = "Este código de tipo de crédito y caución está asignado a clientes. No se puede borrar el tipos de crédito y caución.";
            }

            return resultado;
        }

    }

}
