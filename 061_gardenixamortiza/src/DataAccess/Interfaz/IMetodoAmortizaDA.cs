using brinoria.interficies;
using System;
using System.Data;

namespace gardenix.amortiza.DataAccess.Interfaz
{
    /// <summary>
    /// Data access for the accounting and tax depreciation tables of an item.
    /// </summary>
    public interface IMetodoAmortizaDA : IBaseDA
    {
        /// <summary>
        /// Elimina las tablas de amortización contable y fiscal.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <param name="tcTabla">Nombre de la tabla</param>	
        void _EliminarTablaAmortizacion(string tcCuenta, string tcReferencia, string tcTabla);

        /// <summary>
        /// Elimina el registro de la tabla de amortización Contable o Fiscal.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <param name="tcTabla">Nombre de la tabla</param>
        /// <param name="tnEjercicio">Ejercicio del registro</param>
        /// <param name="tnPeriodo">Periodo del registro</param>
        bool _EliminarRegistroAmortizacion(string tcCuenta, string tcReferencia, string tcTabla, int tnEjercicio,
            string tnPeriodo);

        /// <summary>
        /// Inserta el registro de la tabla de amortización Contable o Fiscal.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <param name="tcTabla">Nombre de la tabla</param>
        /// <param name="tnEjercicio">Ejercicio del registro</param>
        /// <param name="tnPeriodo">Periodo del registro</param>
        /// <param name="tcCampos">Campos a insertar</param>
        /// <param name="tcValores">Valores a insertar</param>
        bool _InsertarRegistroAmortizacion(string tcCuenta, string tcReferencia, string tcTabla, int tnEjercicio,
            string tnPeriodo, string tcCampos, string tcValores);

        /// <summary>
        /// Obtiene si existe la tabla de amortización Contable o Fiscal en la base de datos.
        /// </summary>
        /// <param name="tcCuenta">Cuenta</param>
        /// <param name="tcReferencia">Referencia</param>
        /// <param name="tcTabla">Nombre de la tabla</param>
        /// <returns>Retorna el DataTable con los datos de la tabla de amortización Contable o Fiscal</returns>
        DataTable _ObtenerDatosTablaAmortizacion(string tcCuenta, string tcReferencia, string tcTabla);

        /// <summary>
        /// Actualiza datos en la partida
        /// </summary>
        void _ActualizarDatosPartida(string tcCuenta, string tcReferencia, string tcSet);

        /// <summary>
        /// Actualiza la fecha final de amortización de la partida
        /// </summary>
        void _ActualizarFechaFinalAmortizacion(string tcCuenta, string tcReferencia, DateTime tdFechaFinal);

    }
}
