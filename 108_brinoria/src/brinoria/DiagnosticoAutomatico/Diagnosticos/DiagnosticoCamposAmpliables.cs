/*
 * Checks that extensible fields in the common, exercise and add-on databases have the expected
 * collation and length, and reports the outcome as diagnostic results. Before checking, it
 * corrects inconsistent principal fields, so running the test already changes the databases. The
 * check returns two field lists. Each non-empty list becomes one Error result, and only the
 * collation result carries an AccionCorrectoraCollationCamposAmpliables. If the check reports no
 * problem, a single Correcto result is returned. If it reports a problem but both lists are empty,
 * the returned list is empty.
 */
using brinoria.ewbase.DataAccess;
using Microsoft.Practices.ObjectBuilder2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class DiagnosticoCamposAmpliables : PruebaDiagnostica
    {   
        private static readonly TipoCategoriaPruebaDiagnostica categoria = TipoCategoriaPruebaDiagnostica.ValidDatos;
        private static readonly string nombre = "Longitud y collation en campos ampliables";
        private static readonly string descripcion = "Comprueba que los campos ampliables tienen la longitud y el collation correcto.";

        public DiagnosticoCamposAmpliables()
            : base(categoria, nombre, descripcion)
        {
        }

        /// <summary>
        /// The database list is built exactly as in AccionCorrectoraCollationCamposAmpliables, so
        /// the correction rechecks the same set the diagnostic reported.
        /// </summary>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {  
            CollationDA collationDA = new CollationDA();
            List<IResultadoPruebaDiagnostica> listaResultados = new List<IResultadoPruebaDiagnostica>();

            DatabaseDTO databaseComunesDTO = new DatabaseDTO("COMUNES", brinoria.db.DB.DbComunes, true);
            List<DatabaseDTO> listaDatabasesCorrectas = new List<DatabaseDTO>() { databaseComunesDTO };
            listaDatabasesCorrectas.AddRange(collationDA.ObtenerConexionEjercicios());
            IEnumerable<DatabaseDTO> listaDatabasesAddonsCorrectas = collationDA.ObtenerConexionAddons();
            listaDatabasesCorrectas.AddRange(listaDatabasesAddonsCorrectas);

            //Corregimos primero los campos principales, ya que si un campo principal tiene el collation incorrecto, aunque su campo ampliable
            //sea correcto lo mostraría como error
            collationDA.CorregirCamposPrincipalesInconsistentes(databaseComunesDTO, listaDatabasesAddonsCorrectas);
            // Filled by the out parameters of the check below. One holds collation mismatches and
            // the other length mismatches.
            IEnumerable<ConfigFieldDTO> listaCamposAmpliablesConfiguracionIncorrecta;
            IEnumerable<ConfigFieldDTO> listaCamposAmpliablesLongitudIncorrecta;
            //Recuperamos los campos ampliables que tengan errores
            if (collationDA.ContieneCamposAmpliablesIncorrectos(listaDatabasesCorrectas, out listaCamposAmpliablesConfiguracionIncorrecta, out listaCamposAmpliablesLongitudIncorrecta))
            {
                //Si hay campos ampliables con errores de collation, preparamos el resultado
                if (listaCamposAmpliablesConfiguracionIncorrecta.Any())
                {
                    string msg = "";
                    // The ForEach extension comes from ObjectBuilder2. Each field adds one line,
                    // for example "Base de datos: X Tabla: T Campo: C Collation: A Esperado: B"
                    // followed by a newline.
                    listaCamposAmpliablesConfiguracionIncorrecta.ForEach(e => msg += "Base de datos: " + e.Conexion + 
                                                                                     " Tabla: " + e.Fichero + 
                                                                                     " Campo: " + e.Nombre + 
                                                                                     " Collation: " + e.Collation + 
                                                                                     " Esperado: " + e.CollationEsperado + Environment.NewLine);

                    IResultadoPruebaDiagnostica resultadoIncorrecto = GetResultadoPreconfigurado();
                    resultadoIncorrecto.Resultado = TipoResultadoPruebaDiagnostica.Error;
                    resultadoIncorrecto.Descripcion = "Se han detectado errores en los COLLATIONS de los campos ampliables:" + Environment.NewLine + msg;
                    // The action does not receive this list. It rebuilds the database list and
                    // runs the detection again when it executes.
                    resultadoIncorrecto.AccionCorrectora = new AccionCorrectoraCollationCamposAmpliables();
                    // Built from the whole database list. The length result below gets the same
                    // query.
                    resultadoIncorrecto.Query = collationDA.GetQueryCamposAmpliablesIncorrectos(listaDatabasesCorrectas);
                    listaResultados.Add(resultadoIncorrecto);
                }

                //Si hay campos con la longitud incorrecta preparamos el resultado
                if (listaCamposAmpliablesLongitudIncorrecta.Any())
                {
                    foreach (ConfigFieldDTO campo in listaCamposAmpliablesLongitudIncorrecta)
                    {
                        if (campo.LongitudEsperada > campo.Longitud)
                        {
                            if (collationDA.ContieneDatos(campo))
                            {
                            }
                        }
                        else
                        {
                            collationDA.ContieneDatos(campo);
                        }
                    }

                    string msg = "";
                    // A field with Longitud 20 and LongitudEsperada 40 gives "... Campo: C
                    // Longitud: 20 Esperada: 40".
                    listaCamposAmpliablesLongitudIncorrecta.ForEach(e => msg += string.Format("Base de datos: {0} Tabla: {1} Campo: {2} Longitud: {3} Esperada: {4}", e.Conexion, e.Fichero, e.Nombre, e.Longitud, e.LongitudEsperada) + Environment.NewLine);

                    IResultadoPruebaDiagnostica resultadoIncorrecto = GetResultadoPreconfigurado();
                    resultadoIncorrecto.Resultado = TipoResultadoPruebaDiagnostica.Error;
                    // No AccionCorrectora is attached, so length errors are reported but offer no
                    // correction from this test.
                    resultadoIncorrecto.Descripcion = "Se han detectado errores en las LONGITUDES de los campos ampliables:" + Environment.NewLine + msg;
                    resultadoIncorrecto.Query = collationDA.GetQueryCamposAmpliablesIncorrectos(listaDatabasesCorrectas);
                    listaResultados.Add(resultadoIncorrecto);
                }
            }
            else
            {
                //Preparamos el resultado en caso de que no haya errores
                IResultadoPruebaDiagnostica resultadoCorrecto = GetResultadoPreconfigurado();
                // Reached only when the check returns false, whatever the out lists contain.
                resultadoCorrecto.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
                resultadoCorrecto.Descripcion = "No se han detectado errores en los campos ampliables";
                listaResultados.Add(resultadoCorrecto);
            }           

            return listaResultados;
        }
    }
}
