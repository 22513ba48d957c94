/*
 * Contract implemented by ModeloFiscalLibrosFactucertBaseDA. Each query method takes SQL text and
 * fills a ref DataTable, and the overloads carrying an exercise array are the ones routed to
 * exercise-aware execution. ConsultarEpigrafe returns a configuration string instead.
 */
using brinoria.interficies;
using System.Data;


namespace gardenix.factucert.DataAccess.Interfaz
{
    public interface IModeloFiscalLibrosFactucertBaseDA : IBaseDA
    {

        #region"BIENES DE INVERSIÓN"
        /// <summary>
        /// tcEjercicios lists the exercises the query spans, and the implementation hands it
        /// unchanged to DB.SQLExecEjer.
        /// </summary>
        bool ConsultaBajasBienesInversion(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla);

        #endregion"BIENES DE INVERSIÓN"


        #region"LOCAL DE NEGOCIO"
        bool ConsultaBajasArrendamientosLocalNegocio(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla);

        #endregion"LOCAL DE NEGOCIO"

        #region REFERENCIAS CATASTRALES

        bool ConsultarReferenciasCatastralesTrimestre(string tcConsulta, ref DataTable tdtDatos, string tcPantalla);

        #endregion

        #region FACTUCERT

        bool ConsultarDatosFactucert(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla);

        bool ConsultarDatosAutorizaciones(string tcConsulta, ref DataTable tdtDatos, string tcPantalla);
        
        bool ConsultarDatosBajaFactucert(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla);

        /// <summary>
        /// Returns a string instead of filling a table; the implementation reads it from
        /// configuration.
        /// </summary>
        string ConsultarEpigrafe(string tcPantalla);

        #endregion

        #region Operaciones de Seguros

        bool ConsultaBajasOperacionesSeguros(string tcConsulta, ref DataTable tdtDatos, string tcPantalla);
        #endregion



    }
} //namespace
