/*
 * Reports a whole diagnostic run as one notification. The icon is error if any result is Error,
 * otherwise warning if any is Warning or there are no results, and info in all other cases. The
 * results become a six-column DataTable. When that table has rows, it is serialized as XML with
 * its schema into _Datos, and the notification gets a library name, a class name, an image and
 * _Accion set to true. The notification is then added through Notifica._This._Add.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.functions;

namespace brinoria.DiagnosticoAutomatico
{
    public class NotificadorDiagnosticoAgrupado : INotificadorDiagnostico
    {
        public void Notificar(IEnumerable<IResultadoPruebaDiagnostica> Resultados)
        {
            NotificaIconos loIconoResultado = DeterminarResultadoGeneral(Resultados);
            DataTable lodResultados = CrearDataTableDeResultados(Resultados);
            Notificacion notificacion = new Notificacion{
                _Categoria = "Comprobaciones"
                ,_Nombre = "Diagnóstico de la instalación"
                ,_Descrip = "Resultado de las pruebas automatizadas para el diagnóstico general de la instalación."
                ,_Icono = loIconoResultado.ToString()
                ,_Permanente = false
                ,_Visto = false
                ,_Usuario = ""
            };

            // Fills or clears the action fields of the notification, depending on whether the
            // table has any rows.
            this.ConfigurarAccionRelacionadaAlDatatable(lodResultados, ref notificacion);
             Notifica._This._Add(notificacion);
        }

        /// <summary>
        /// Builds one row per result with the columns Resultado, Categoria, Prueba, Descripción,
        /// Query and AccionCorrectora; empty input returns a table with no columns and no rows.
        /// </summary>
        private DataTable CrearDataTableDeResultados(IEnumerable<IResultadoPruebaDiagnostica> resultados)
        {
            DataTable lodResultados = new DataTable();

            if (resultados.Any())
            {
                DataColumn lodColEstado = new DataColumn("Resultado");
                DataColumn lodColCategoria = new DataColumn("Categoria");
                DataColumn lodColPrueba = new DataColumn("Prueba");
                DataColumn lodColDescripcion = new DataColumn("Descripción");
                DataColumn lodColQuery = new DataColumn("Query");
                DataColumn lodColAccionCorrectora = new DataColumn("AccionCorrectora");

                // Flags the Resultado column with the IconoNombre extended property; its cells
                // hold the short state keys set in the switch below.
                lodColEstado.ExtendedProperties.Add("IconoNombre", true);

                lodResultados.Columns.AddRange(new DataColumn[] { lodColEstado, lodColCategoria, lodColPrueba, lodColDescripcion, lodColQuery, lodColAccionCorrectora });

                foreach (IResultadoPruebaDiagnostica item in resultados)
                {
                    DataRow loDatarow;

                    loDatarow = lodResultados.NewRow();

                    // A Resultado value outside the four listed cases leaves this cell null.
                    switch (item.Resultado)
                    {
                        case TipoResultadoPruebaDiagnostica.Indeterminado:
                            loDatarow["Resultado"] = "info";
                            break;
                        case TipoResultadoPruebaDiagnostica.Correcto:
                            loDatarow["Resultado"] = "ok";
                            break;
                        case TipoResultadoPruebaDiagnostica.Warning:
                            loDatarow["Resultado"] = "warning";
                            break;
                        case TipoResultadoPruebaDiagnostica.Error:
                            loDatarow["Resultado"] = "error";
                            break;
                    }
                    
                    // Uses the category's description text and falls back to the enum name when
                    // that text is blank.
                    loDatarow["Categoria"] = GetDescriptionCategoria(item.Categoria);
                    loDatarow["Prueba"] = item.Nombre;
                    loDatarow["Descripción"] = item.Descripcion;
                    loDatarow["Query"] = item.Query;
                    // Stores only the type name of the corrective action, or an empty string when
                    // there is none.
                    loDatarow["AccionCorrectora"] = (item.AccionCorrectora != null ? item.AccionCorrectora.GetType().Name : "");

                    lodResultados.Rows.Add(loDatarow);
                }
            }
            

            return lodResultados;
        }

        /// <summary>
        /// Any exception from _GetEnumDescription is swallowed, and a blank or missing description
        /// falls back to the enum member's name.
        /// </summary>
        private string GetDescriptionCategoria(TipoCategoriaPruebaDiagnostica toCategoria)
        {
            string result = string.Empty;
            try
            {
                result = FUNCTIONS._GetEnumDescription(toCategoria);
            }
            catch
            {

            }

            result = string.IsNullOrWhiteSpace(result) ? toCategoria.ToString() : result;
            return result;
        }

        /// <summary>
        /// Examples: {Correcto, Warning} gives warning, {Warning, Error} gives error and {Correcto,
        /// Indeterminado} gives info. An empty run gives warning, not info.
        /// </summary>
        private NotificaIconos DeterminarResultadoGeneral(IEnumerable<IResultadoPruebaDiagnostica> resultados)
        {
            if (resultados.Any())
            {
                if (resultados.Any(resultado => resultado.Resultado == TipoResultadoPruebaDiagnostica.Error))
                    return NotificaIconos.error;
                else
                {
                    if (resultados.Any(resultado => resultado.Resultado == TipoResultadoPruebaDiagnostica.Warning))
                        return NotificaIconos.warning;
                    else
                        return NotificaIconos.info;
                }
            } else
            {
                return NotificaIconos.warning;
            }
        }

        /// <summary>
        /// With rows, the table's XML goes into _Datos and the library, class, action flag and
        /// image are set. Otherwise all of them are cleared and _Accion is false, so an empty run
        /// carries no data.
        /// </summary>
        private void ConfigurarAccionRelacionadaAlDatatable(DataTable tdResultados, ref Notificacion loNotificacion)
        {
            if (HayDataTableAsociadoValido(tdResultados))
            {
                loNotificacion._Datos = DatatableToXMLStringWithSchema(tdResultados);
                loNotificacion._Libreria = "brinoria.functions";
                loNotificacion._Clase = "VisualizadorResultadoProceso";
                loNotificacion._Accion = true;
                loNotificacion._Imagen = "table_grey_16";
            } else
            {
                loNotificacion._Accion = false;
                loNotificacion._Datos = "";
                loNotificacion._Libreria = "";
                loNotificacion._Clase = "";
                loNotificacion._Imagen = "";
            }
        }

        private bool HayDataTableAsociadoValido(DataTable tdResultados)
        {
            return tdResultados != null && tdResultados.Rows.Count > 0;
        }

        private string DatatableToXMLStringWithSchema(DataTable tdtDatos)
        {
            // Copies the table through its default view into a new table, and adds that copy to a
            // fresh DataSet so WriteXml with WriteSchema writes the schema and the rows into one
            // string.
            DataTable lodTemporal = tdtDatos.DefaultView.ToTable();
            DataSet lodSetTemporal = new DataSet();
            lodSetTemporal.Tables.Add(lodTemporal);
            System.IO.StringWriter loSW = new System.IO.StringWriter();
            lodSetTemporal.WriteXml(loSW, XmlWriteMode.WriteSchema);

            return loSW.ToString();
        }
    }
}
