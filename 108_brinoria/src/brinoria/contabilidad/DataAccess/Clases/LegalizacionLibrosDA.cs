/*
 * Reads book-legalization data through the shared data-access layer. One method runs the
 * single-record header command with company and number as parameters and returns the reader. The
 * other runs a named command for a company and fiscal year and returns its results as a DataSet.
 */
using CallaBex.ERP.SEPA;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Data;
using System.Data.SqlClient;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.Clases;

namespace Brinoria.contabilidad.DataAccess.Clases
{
    public partial class LegalizacionLibrosDA : brinoria.ewbase.clases.DocumentoBaseDA, Interfaz.ILegalizacionLibrosDA
    {
        private string _cLegalizacion = "";

        public LegalizacionLibrosDA() : base() {}

        /// <summary>
        /// Método de carga del registro
        /// </summary>
        /// <param name="tcEmpresa"></param>
        /// <param name="tcNumero"></param>
        /// <returns>El DataReader con la información del registro o vacio si no encuentra resultados</returns>
        public override IDataReader _LoadOneRecordDataReader(string tcEmpresa, string tcNumero)
        {
            // The parameter names EMPRESA and NUMERO match the document key, and both values pass
            // through SQLString before being bound.
            _SetupOneRecordCommand("LegalizacionLibros");
            DataParameter parameter = new DataParameter("EMPRESA", BaseDA.SQLString(tcEmpresa, 0, ' '), ParameterDirection.Input, SERVER_PARAMETER_LOGICAL_TYPE.CHARACTER);
            _CommandHeader.AddParameterValue(parameter);
            parameter = new DataParameter("NUMERO", BaseDA.SQLString(tcNumero, 0, ' '), ParameterDirection.Input, SERVER_PARAMETER_LOGICAL_TYPE.CHARACTER);
            _CommandHeader.AddParameterValue(parameter);
            return _oDataAccess._ExecuteReader(_CommandHeader);
        }

        /// <summary>
        /// Errors come back two ways. When the data layer sets its error flag, its message is
        /// copied into _cError_Message and the DataSet it returned is still handed back. An
        /// exception instead gets the method name and both parameter values attached and is
        /// rethrown.
        /// </summary>
        public DataSet _GetXMLEnvioLegalizacionLibros(string tcEmpresa, string tcEjercicio)
        {
            DataSet lds_LegalizacionLibros = new DataSet();

            try
            {
                _SetupCommand("GetXMLEnvioLegalizacionLibros");
                DataParameter parameter = new DataParameter("pi_Empresa", BaseDA.SQLString(tcEmpresa, 0, ' '), ParameterDirection.Input, SERVER_PARAMETER_LOGICAL_TYPE.CHARACTER);
                _Command.AddParameterValue(parameter);
                parameter = new DataParameter("pi_Ejercicio", BaseDA.SQLString(tcEjercicio, 0, ' '), ParameterDirection.Input, SERVER_PARAMETER_LOGICAL_TYPE.CHARACTER);
                _Command.AddParameterValue(parameter);
                lds_LegalizacionLibros = _oDataAccess._ExecuteDataSet(_Command, _cLegalizacion);
                if (_oDataAccess._Error)
                {
                    _cError_Message = _oDataAccess._Error_Message;
                }
            }
            catch (System.Exception loEx)
            {
                // The detail string records the same SQLString-formatted company and year that
                // were bound, so the failing call can be traced.
                EWException._AddExceptionmethodandDetails(loEx, "LegelizacionLibrosDA.GetXMLEnvioLegalizacionLibros", "GetXMLEnvioLegalizacionLibros.CommandParameters: " + BaseDA.SQLString(tcEmpresa, 0, ' ') + ", " + BaseDA.SQLString(tcEjercicio, 0, ' '));
                throw loEx;
            }

            return lds_LegalizacionLibros;
        }
    }
}
