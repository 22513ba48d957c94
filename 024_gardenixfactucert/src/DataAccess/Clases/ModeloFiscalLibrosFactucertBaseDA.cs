/*
 * Runs SQL text supplied by the caller for tax-model screens and returns the outcome as a bool,
 * with the rows delivered through a ref DataTable. Methods given an array of exercises route
 * through DB.SQLExecEjer with that array, and the rest go through DB.SQLExec. ConsultarEpigrafe is
 * the exception: it runs no query and returns a value from the static FACTUCERT configuration.
 */
using System.Data;

using gardenix.factucert;
using gardenix.factucert.DataAccess.Interfaz;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.interficies;
using brinoria.images;

namespace gardenix.factucert.DataAccess.Clases
{
    /// <summary>
    /// Gets DB from BaseDA, and every method forwards straight to it with no checks of its own, so
    /// failures and empty results come back exactly as DB reports them.
    /// </summary>
    public class ModeloFiscalLibrosFactucertBaseDA : BaseDA, IModeloFiscalLibrosFactucertBaseDA
    {

        #region"BIENES DE INVERSIÓN"
        public bool ConsultaBajasBienesInversion(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            // tdtDatos is passed by ref, so the callee may hand back a different DataTable
            // instance from the one the caller passed in.
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        #endregion"BIENES DE INVERSIÓN"

        #region"LOCAL DE NEGOCIO"
        public bool ConsultaBajasArrendamientosLocalNegocio(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }
        #endregion"LOCAL DE NEGOCIO"

        #region REFERENCIAS CATASTRALES

        public bool ConsultarReferenciasCatastralesTrimestre(string tcConsulta, ref DataTable tdtDatos, string tcPantalla)
        {
            // Unlike the exercise-aware methods, this goes through DB.SQLExec and takes no
            // exercise list.
            return DB.SQLExec(tcConsulta, ref tdtDatos);
        }

        #endregion

        #region FACTUCERT

        public bool ConsultarDatosFactucert(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }

        public bool ConsultarDatosAutorizaciones(string tcConsulta, ref DataTable tdtDatos, string tcPantalla)
        {
            return DB.SQLExec(tcConsulta, ref tdtDatos);
        }

        public bool ConsultarDatosBajaFactucert(string tcConsulta, ref DataTable tdtDatos, string[] tcEjercicios, string tcPantalla)
        {
            return DB.SQLExecEjer(tcConsulta, ref tdtDatos, tcEjercicios);
        }

        public string ConsultarEpigrafe(string tcPantalla)
        {
            // Reads _IAE through the static FACTUCERT configuration chain at call time and touches
            // no database.
            return FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._IAE;
        }
        #endregion

        #region Operaciones de Seguros

        public bool ConsultaBajasOperacionesSeguros(string tcConsulta, ref DataTable tdtDatos, string tcPantalla)
        {
            return DB.SQLExec(tcConsulta, ref tdtDatos);
        }
        #endregion
    }
} //namespace
