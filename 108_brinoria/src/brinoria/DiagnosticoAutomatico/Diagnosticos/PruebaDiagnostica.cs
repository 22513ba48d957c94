/*
 * Serves as the base class for diagnostic tests. It stores the category, name and description, and
 * builds result objects pre-filled with them. EvaluarQueryPorRegistrosAfectados marks a result
 * Correcto when the statement runs and puts the affected-row count in front of the description.
 * EvaluarQueryPorNumeroRegistros marks it Error when the query returns more rows than allowed.
 * Both give Warning when db.DB.SQLExec reports failure. Subclasses implement Ejecutar and may
 * report progress through _ActuaProgress, which Diagnostico forwards while the test runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public abstract class PruebaDiagnostica : IPruebaDiagnostica, IProcessBarPruebaDiagnostica
    {
        #region Atributos

        /// <summary>
        /// These fields are readonly, so only the public constructor sets them.
        /// </summary>
        protected readonly string Nombre = string.Empty;
        protected readonly string Descripcion = string.Empty;
        protected readonly TipoCategoriaPruebaDiagnostica Categoria;
        /// <summary>
        /// Stays null unless SetAccionCorrectora is called; the results built by
        /// GetResultadoPreconfigurado do not receive it.
        /// </summary>
        private IAccionCorrectora AccionCorrectora;

        #endregion

        #region Constructor

        /// <summary>
        /// Because the parameterless base constructor is private, subclasses must call the
        /// three-argument constructor. For DIAGNOSTICO to find a subclass, that subclass must
        /// declare its own public parameterless constructor.
        /// </summary>
        private PruebaDiagnostica()
        {

        }

        public PruebaDiagnostica(TipoCategoriaPruebaDiagnostica teCategoria, string tcNombre, string tcDescipcion)
        {
            Categoria = teCategoria;
            Nombre = tcNombre;
            Descripcion = tcDescipcion;
        }

        #endregion

        public string GetNombre()
        {
            return this.Nombre;
        }

        public string GetCategoria()
        {
            return this.Categoria.ToString();
        }

        public string GetDescripcion()
        {
            return this.Descripcion;
        }

        public string GetDescripcionCategoria()
        {
            // Gives the category's descriptive text rather than the enum name that GetCategoria
            // returns.
            return functions.FUNCTIONS._GetEnumDescription(Categoria);
        }

        public void SetAccionCorrectora(IAccionCorrectora accion)
        {
            this.AccionCorrectora = accion;
        }

        public IAccionCorrectora GetAccionCorrectora()
        {
            return this.AccionCorrectora;
        }

        protected IResultadoPruebaDiagnostica GetResultadoPreconfigurado()
        {
            // ResultadoPruebaDiagnostica is a struct, so it is returned boxed as the interface,
            // and property sets through that reference change the boxed value that the caller
            // holds.
            return new ResultadoPruebaDiagnostica() { Categoria = this.Categoria, Nombre = this.Nombre, Descripcion = this.Descripcion };
        }
        protected IResultadoPruebaDiagnostica GetResultadoPreconfigurado(string query)
        {
            // The query passes through the struct's Query setter, which removes CR LF pairs, turns
            // double spaces into single ones and trims the start.
            return new ResultadoPruebaDiagnostica() { Categoria = this.Categoria, Nombre = this.Nombre, Descripcion = this.Descripcion, Query = query};
        }
        
        /// <summary>
        /// Runs tcQuery through SQLExec, which returns the affected-row count. On success the
        /// result is Correcto and the count goes in front of the description: 12 rows gives "12
        /// registros afectados." then a new line and the old description. On failure the result is
        /// Warning with an inconclusive note appended. A null toResultados is replaced by a
        /// preconfigured result carrying the query.
        /// </summary>
        protected IResultadoPruebaDiagnostica EvaluarQueryPorRegistrosAfectados(string tcQuery, IResultadoPruebaDiagnostica toResultados = null)
        {
            int lnRegistrosAfectados = 0;

            if (toResultados == null)
                toResultados = this.GetResultadoPreconfigurado(tcQuery);

            if (brinoria.db.DB.SQLExec(tcQuery, out lnRegistrosAfectados))
            {
                toResultados.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                toResultados.Descripcion = lnRegistrosAfectados.ToString().Trim() + " registros afectados. " + Environment.NewLine + toResultados.Descripcion;
            }
            else
            {
                toResultados.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                toResultados.Descripcion += Environment.NewLine + "Se ha producido un error al ejecutar la prueba, los resultados no son concluyentes.";
            }

            // Set again so that a caller-supplied toResultados also carries the query.
            toResultados.Query = tcQuery;

            return toResultados;
        }

        protected IResultadoPruebaDiagnostica EvaluarQueryPorNumeroRegistros(string tcQuery, IResultadoPruebaDiagnostica toResultados = null)
        {
            // Zero rows are allowed, so any returned row makes the result Error.
            return EvaluarQueryPorNumeroRegistros(tcQuery, 0, toResultados);
        }

        /// <summary>
        /// Runs the query into a DataTable and compares its row count with the absolute value of
        /// tnRegistrosPermitidos. With 2 or -2 allowed, 2 rows give Correcto and 3 rows give Error.
        /// A failed execution gives Warning and appends the inconclusive note.
        /// </summary>
        protected IResultadoPruebaDiagnostica EvaluarQueryPorNumeroRegistros(string tcQuery, int tnRegistrosPermitidos, IResultadoPruebaDiagnostica toResultados = null)
        {
            System.Data.DataTable tmpTable = new System.Data.DataTable();

            if (toResultados == null)
                toResultados = this.GetResultadoPreconfigurado(tcQuery);

            if (db.DB.SQLExec(tcQuery, ref tmpTable, 0, false))
            {
                if (tmpTable.Rows.Count > Math.Abs(tnRegistrosPermitidos))
                {
                    toResultados.Resultado = TipoResultadoPruebaDiagnostica.Error;
                }
                else
                {
                    toResultados.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                }
            }
            else
            {
                toResultados.Resultado = TipoResultadoPruebaDiagnostica.Warning;
                toResultados.Descripcion += Environment.NewLine + "Se ha producido un error al ejecutar la prueba, los resultados no son concluyentes.";
            }

            toResultados.Query = tcQuery;

            return toResultados;
        }

        public abstract IEnumerable<IResultadoPruebaDiagnostica> Ejecutar();

        public event OnTestProcessChange _OnTestProcessChange;

        /// <summary>
        /// Raises the test's progress event; Diagnostico treats a positive tnMax as a new maximum
        /// and otherwise only moves the bar to tnCont.
        /// </summary>
        protected void _ActuaProgress(int tnCont, int tnMax, string tcText)
        {
            _OnTestProcessChange?.Invoke(tnCont, tnMax, tcText);
        }
    }
}
