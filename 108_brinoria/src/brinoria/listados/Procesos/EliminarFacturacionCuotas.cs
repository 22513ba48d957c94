using brinoria.db;
using brinoria.empresa;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Procesos
{
    /// <summary>
    /// Procesa el borrado de las facturas de cuotas que dependiendo de la configuración del proceso se lanzará con o sin elección de facturas por parte del usuario. 
    /// Junto con las facturas se borrarán los asientos asociados a ellas ,o en su defecto, si no hay asiento se eliminarán los documentos de gestión asociados.   
    /// </summary>
    public class EliminarFacturacionCuotas : brinoria.listados.Clases.Procesos
    {
        #region VARIABLES 
        /// <summary>
        /// Mensaje final del proceso cuando ha terminado sin incidencias.
        /// </summary>
        private string _cTerminadoExitoso = "Proceso terminado con éxito.";

        /// <summary>
        /// Mensaje final del proceso cuando ha terminado con alguna incidencia.
        /// </summary>
        private string _cTerminadoConErrores = "Proceso terminado con incidencias: ";

        /// <summary>
        /// Variable en la que se calcula el progreso del proceso
        /// </summary>
        private int _nProgreso;

        /// <summary>
        /// Nos aporta información, a modo de contador, de el numero de registros del datatable sobre los que estamos iterando.
        /// </summary>
        private int _nNumRegistro;

        /// <summary>
        /// Variable que alamcena el total del progreso del proceso.
        /// </summary>
        private decimal _nTotalProg = (decimal).0;

        /// <summary>
        /// Contiene la lista de errores ocurridos durante el proceso. Mensajera los mensajes del proceso.
        /// </summary>
        private List<string> lisErrores = new List<string>();

        private List<string> lisAvisosPrevisiones = new List<string>();

        /// <summary>
        /// Diccionario donde almacenaremos las facturas que tengan obtenido un asiento en el datatable de resultados de la query de resultados.
        /// </summary>
        private Dictionary<string, string> _dicAsiFactura = new Dictionary<string, string>();

        /// <summary>
        /// Diccionario donde almacenaremos las facturas que tengan previsiones que no se pueden borrar porque estan cobradas ,etc...
        /// </summary>
        private Dictionary<string, string> _dicMensajePrevisiones = new Dictionary<string, string>();

        /// <summary>
        /// Variable donde se almacenará el resultado de la query de facturas de cuotas.
        /// </summary>
        private DataTable _dtResultados = new DataTable();

        /// <summary>
        /// Indica si el usuario ha cancelado el proceso.
        /// </summary>
        private bool userCanceled;
        #endregion

        #region METODOS SOBREESCRITOS

        /// <summary>
        /// Proceso principal.
        /// </summary>
        /// <returns>Devuelve un booleano indicando si el proceso ha sido lanzado o no por el usuario.</returns>
        public override bool _Process()
        {
            inicializacionesProceso();

            // When the query fails or returns nothing, no deletion is attempted and only the
            // informational message is set.
            if (DB.SQLExec(obtenerQueryCuotas(), ref _dtResultados, 0) && _dtResultados.Rows.Count > 0)
            {
                // Scheduled tasks never show the selection dialog; they fall through to deleting
                // every row without confirmation.
                if (elUsuarioDebeElegirLasFacturas() && noSoyUnaTareaProgramada())
                {
                    seleccionDeFacturasyEjecucion();
                }
                else
                {
                    procesarFacturasSinSeleccionDeUsuario();
                }

                if (!userCanceled)
                {
                    notificacionErrores();
                }
            }
            else
            {
                _ProcessSuccessful_Message = "No se ha detectado ninguna facturación de cuotas que cumpla los criterios de selección.";
            }
            return !userCanceled;
        }

        /// <summary>
        /// Establecer los valores del filtro a sus valores por defecto.
        /// </summary>
        /// <param name="toControlsFiltros">Contenedor de los controles de los filtros. Si está a null se obtendrá de la pantalla en ser necesario.</param>
        /// <param name="toControlsOpciones">Contenedor de los controles de las opciones. Si está a null se obtendrá de la pantalla en ser necesario.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // El proceso, en este caso, no cerrará el formulario al finalizar la ejecución.
            _CerrarForm = false;
        }
        #endregion

        #region MÉTODOS PRIVADOS 
        /// <summary>
        /// Muestra un aviso con sí y no para borrar todas las facturas existentes sin posibilidad de mirar si se han generado más facturas o no.
        /// </summary>
        /// <returns>Devuelve si se desea continuar o no con el borrado de las facturas con un booleano.</returns>
        private bool obtenerConfirmacionBorrado()
        {
            return functions.FUNCTIONS._MessageBox(
                   "Este proceso borrará TODAS las facturas generadas desde la última facturación de cuotas " +
                   "sin control alguno por parte del usuario " + System.Environment.NewLine +
                   System.Environment.NewLine +
                   "¿ Continuar de todos modos con la eliminación ?",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                       MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes;
        }

        /// <summary>
        /// Muestra un aviso con sí y no para continuar con el borrado de las facturas aunque haya previsiones que no se van a eliminar.
        /// </summary>
        /// <returns>Devuelve si se desea continuar o no con el borrado de las facturas.</returns>
        private bool obtenerConfirmacionContinuarInclusoSinBorradoPrevisiones()
        {
            return functions.FUNCTIONS._MessageBox(
                   "Se ha detectado que: " + System.Environment.NewLine +
                   crearMensajePrevisionesNoborrables() +
                   System.Environment.NewLine +
                   System.Environment.NewLine +
                   "¿ Continuar de todos modos con la eliminación ?",
                       MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                       MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes;
        }

        private string crearMensajePrevisionesNoborrables()
        {
            string mensajePrevisionesNoBorrables = string.Empty;
            // More than one affected invoice uses the plural sentence; one invoice uses the
            // singular form.
            if (_dicMensajePrevisiones.Count > 1)
            {
                mensajePrevisionesNoBorrables = "Las facturas " + string.Join(", ", _dicMensajePrevisiones.Keys.ToList()) + " tienen previsiones cobradas, en remesas, en pagarés, refundidas o impagadas que no se borrarán. ";
            }
            else
            {
                mensajePrevisionesNoBorrables = "La factura " + string.Join(", ", _dicMensajePrevisiones.Keys.ToList()) + " tiene previsiones cobradas, en remesas, en pagarés, refundidas o impagadas que no se borrarán. ";
            }

            return mensajePrevisionesNoBorrables;
        }

        /// <summary>
        /// Devuelve si el proceso debe lanzar la interfaz donde se lanzarán todos los controles para la obtención de las facturas 
        /// y un desplegable donde seleccionar el tipo de divisa si hay facturas con divisa diferente.
        /// </summary>
        /// <returns>Devuelve si se desea o no lanzar una interfaz con el datatable de las facturas de esas cuotas.</returns>
        private bool elUsuarioDebeElegirLasFacturas()
        {
            return _Opcion_Logico("lPresentarfacturasp", false);
        }

        private bool noSoyUnaTareaProgramada()
        {
            return !_EjecucionTareaProgramada;
        }

        /// <summary>
        /// Dependiendo del flujo de ejecución, los filtros almacenados inicializará el formulario modal para la elección de las facturas a eliminar y
        /// lanzará el proceso de eliminación en caso de haber resultados o no.
        /// </summary>
        private void seleccionDeFacturasyEjecucion()
        {
            establecerDescripcionesCuotas(_dtResultados.AsEnumerable().Cast<DataRow>().ToList());

            using (brinoria.formul.Forms.frmEliminarFacturacionCuotas frm = new brinoria.formul.Forms.frmEliminarFacturacionCuotas())
            {
                frm._DataTable = _dtResultados;
                
                // The grid needs a per-currency configuration only when the batch mixes
                // currencies; otherwise the first row's currency applies to all of them.
                if (_dtResultados.AsEnumerable().Cast<DataRow>().GroupBy(loEle => loEle.Field<String>("DIVISA")).Count() > 1)
                {
                    frm._DivisaConfig = getConfiguracionDivisaMultiple();
                }
                else
                {
                    frm._DivisaConfig = getConfiguracionDivisaUnica(Convert.ToString(_dtResultados.Rows[0]["DIVISA"]));
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Only rows still marked SELECCIONAR after the dialog are deleted;
                    // CopyToDataTable would throw on an empty set, hence the count check before
                    // it.
                    if (_dtResultados.AsEnumerable().Cast<DataRow>().Where(loEle => loEle.Field<Boolean>("SELECCIONAR")).Count() > 0)
                    {
                        ejecutarProceso(_dtResultados.AsEnumerable().Cast<DataRow>().Where(loEle => loEle.Field<Boolean>("SELECCIONAR")).CopyToDataTable());
                    }
                }
                else
                {
                    // Closing the dialog without OK cancels the whole run, and _Process then
                    // reports it as not launched and skips the final message.
                    userCanceled = true;
                }
            }
        }

        /// <summary>
        /// Lanza el proceso de eliminación sobre todas las facturas obtenidas, pidiendo confirmación al usuario
        /// si no se trata de una tarea programada.
        /// </summary>
        private void procesarFacturasSinSeleccionDeUsuario()
        {
            if (noSoyUnaTareaProgramada())
            {
                if (obtenerConfirmacionBorrado())
                {
                    ejecutarProceso(_dtResultados);
                }
                else
                {
                    userCanceled = true;
                }
            }
            else
            {
                ejecutarProceso(_dtResultados);
            }
        }

        /// <summary>
        /// Método global para inicializar el proceso de eliminación de las facturas de cuotas.
        /// </summary>
        private void inicializacionesProceso()
        {
            // State is reset on every run because the instance keeps the previous run's warnings,
            // errors and results.
            userCanceled = false;
            _dicMensajePrevisiones.Clear();
            _dtResultados = new DataTable();
            lisErrores.Clear();
        }

        /// <summary>
        /// Se establece la descripción de las cuotas de la lista que se le pasa al método.
        /// </summary>
        /// <param name="tlisRows">Lista de filas de cuotas.</param>
        private void establecerDescripcionesCuotas(List<DataRow> tlisRows)
        {
            tlisRows.ForEach(loEle => establecerDescripcionCuota(loEle));
        }

        /// <summary>
        /// Se determina la manera de establecer la descripción de una cuota que se le pasa.
        /// </summary>
        /// <param name="tdrRowCuota">Fila del data table que contiene la cuota a la que se le establecerá su descripción.</param>
        private void establecerDescripcionCuota(DataRow tdrRowCuota)
        {
            if (tdrRowCuota.Field<Boolean>("AGRUPADA"))
            {
                establecerDescripcionCuotaAgrupada(tdrRowCuota);
            }
            else
            {
                string codigoCuota = Convert.ToString(tdrRowCuota["CUOTA"]).TrimEnd();
                string nombreCuota = Convert.ToString(tdrRowCuota["NOMBRECUOTA"]).ToLower().TrimEnd();
                string fechaCuota = Convert.ToDateTime(tdrRowCuota["FECHA"]).ToString("MMMM", CultureInfo.CurrentCulture) + " " + 
                                    Convert.ToDateTime(tdrRowCuota["FECHA"]).Year.ToString();
                // The "###" marker separates the fee part from the month and year, for example
                // "Cuota 01 mantenimiento ### marzo 2024" under a Spanish culture.
                tdrRowCuota["DESCRIPCION"] = string.Format("Cuota {0} {1} ### {2}", codigoCuota, nombreCuota, fechaCuota);
            }
        }

        /// <summary>
        /// Se determina la manera de establecer la descripción de una cuota de tipo agrupada que se le pasa.
        /// </summary>
        /// <param name="tdrRowCuota">Fila del data table que contiene la cuota a la que se le establecerá su descripción.</param>
        private void establecerDescripcionCuotaAgrupada(DataRow tdrRowCuota)
        {
            DataTable ldtCuotasAgrupadas = new DataTable();
            string tcDescripcionCuota = "";
            // Grouped rows need one extra query to list every fee merged into the document; if it
            // fails or returns nothing, DESCRIPCION stays empty.
            if (DB.SQLExec("SELECT CUO_ALB.CUOTA, CONCEP.NOMBRE FROM " + DB.SQLDatabase("GESTION", "CUO_ALB") + " CUO_ALB LEFT JOIN " + 
                DB.SQLDatabase("COMUNES", "CONCEP") + " CONCEP on CUO_ALB.CUOTA = CONCEP.CODIGO WHERE " +
                "CUO_ALB.EMPRESA = " + DB.SQLString(tdrRowCuota.Field<String>("EMPRESA")) + 
                " AND CUO_ALB.ALBARAN = " + DB.SQLString(tdrRowCuota.Field<String>("ALBARAN")) + 
                " AND CUO_ALB.LETRA = " + DB.SQLString(tdrRowCuota.Field<String>("LETRA")) + 
                " AND CUO_ALB.CLIENTE = " + DB.SQLString(tdrRowCuota.Field<String>("CLIENTE")), ref ldtCuotasAgrupadas) && ldtCuotasAgrupadas.Rows.Count > 0)
            {
                List<string> lisCodigosCuotasAgrupadas = new List<string>();

                foreach (DataRow loRowAgrupada in ldtCuotasAgrupadas.Rows)
                {
                    string codigoCuota = loRowAgrupada.Field<String>("CUOTA").TrimEnd() + " " + loRowAgrupada.Field<String>("NOMBRE").TrimEnd();
                    string descripcionCuota = "Cuota " + codigoCuota;

                    lisCodigosCuotasAgrupadas.Add(descripcionCuota);
                }
                
                string fechaCuota = Convert.ToDateTime(tdrRowCuota["FECHA"]).ToString("MMMM", CultureInfo.CurrentCulture) + " " + 
                                    Convert.ToDateTime(tdrRowCuota["FECHA"]).Year.ToString();
                tcDescripcionCuota = string.Join(",", lisCodigosCuotasAgrupadas.Select(loEle => loEle)) + " ### " + fechaCuota;

                tdrRowCuota["DESCRIPCION"] = tcDescripcionCuota;
            }
        }

        /// <summary>
        /// Obtiene la configuración de divisa a llevar a la consulta SQL.
        /// </summary>
        /// <returns>Devolvemos la configuración que llevará la consulta SQL.</returns>
        private DivisaConfiguracion getConfiguracionDivisaUnica(string tcCodigoDivisa)
        {
            return new DivisaConfiguracion
            {
                _DivisaCodigo = tcCodigoDivisa,
                _DivisaEspecifica = true
            };
        }
        /// <summary>
        /// Obtiene la configuración de divisa a llevar a la consulta SQL.
        /// </summary>
        /// <returns>Devolvemos la configuración que llevará la consulta SQL.</returns>
        private DivisaConfiguracion getConfiguracionDivisaMultiple()
        {
            return new DivisaConfiguracion
            {
                _DivisaTodas = true,
            };
        }
        
        /// <summary>
        /// Establece el mensaje final del proceso dependiendo de si hay errores o no de la lista informada por los errores del borrado.
        /// </summary>
        private void notificacionErrores()
        {
            if (lisErrores.Count > 0)
            {
                string mensajeError = _cTerminadoConErrores + Environment.NewLine + Environment.NewLine + string.Join("", lisErrores.Select(loEle => loEle + Environment.NewLine));
                _ProcessSuccessful_Message = mensajeError;
            }
            else
            {
                _ProcessSuccessful_Message = _cTerminadoExitoso;
            }
        }
        
        /// <summary>
        /// Obtiene la query para la obtención de las facturas de las cuotas que hayan en el formulario.
        /// </summary>
        /// <returns>Query de la sentencia generada.</returns>
        private string obtenerQueryCuotas()
        {
            string sentenciaFinal = string.Empty;
            string tcFiltroSql = string.Empty;

            String tc_defaultDivisa = Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));

            tcFiltroSql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.ConceptoCuota, "CUO_ALB", "CUOTA", Clases.Listados._Operador_Condicional.And, false);
            tcFiltroSql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Cliente, "CUO_ALB", "cliente", Clases.Listados._Operador_Condicional.And, false);                     

            sentenciaFinal = @"SELECT DATOS.*, '' AS DESCRIPCION,  SUM(COALESCE(PREVI_CL.IMPORTE,0)) AS IMPORTE, SUM(COALESCE(PREVI_CL.IMPORTEDIV,0)) AS IMPORTEDIV, " +
                             "MAX(COALESCE(PREVI_CL.DIVISA, " + DB.SQLString(tc_defaultDivisa) + ")) AS DIVISA, MAX(COALESCE(PREVI_CL.CAMBIO,0)) AS CAMBIO, " + ewbase.Divisa._ObtenerMaxSqlDivisa("m", "SIMBOLO") + "  FROM (";

            sentenciaFinal += @"SELECT CUO_ALB.EMPRESA, CUO_ALB.CLIENTE, RTRIM(CLIENTES.NOMBRE) NOMBRECLIENTE, CUO_ALB.CUOTA, CONCEP.NOMBRE NOMBRECUOTA, CAST(YEAR(CUO_ALB.FECHA) as varchar) AS PERIODO, " +
                               $@"CUO_ALB.FECHA, CUO_ALB.ALBARAN, CUO_ALB.LETRA, CUO_ALB.LINEA, " +
                               @"(CASE WHEN CUO_ALB.LETRA = '' THEN '' ELSE CUO_ALB.ALBARAN END) as DOCUMENTO, " +
                               @"(CASE WHEN CUO_ALB.LETRA = '' THEN CUO_ALB.ALBARAN ELSE " +
                               @"(SELECT C_ALBVEN.FACTURA FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C_ALBVEN WHERE C_ALBVEN.LETRA = CUO_ALB.LETRA AND " +
                               @" C_ALBVEN.NUMERO = CUO_ALB.ALBARAN AND C_ALBVEN.EMPRESA = CUO_ALB.EMPRESA) " +
                               @" END) as FACTURA, CUO_ALB.GUID_ID, cast(1 as bit) AS SELECCIONAR ," +
                               @"CUO_ALB.AGRUPADA AS AGRUPADA " +
                               @"FROM (SELECT ALBARAN, CLIENTE, MAX(CUOTA) AS CUOTA, EMPRESA, FECHA, LETRA, MIN(LINEA) AS LINEA, MIN(GUID_ID) AS GUID_ID, " +
                               @"CASE WHEN COUNT(*) > 1 THEN cast(1 as bit) ELSE cast(0 as bit) END AS AGRUPADA " +
                               @"FROM " + DB.SQLDatabase("GESTION", "CUO_ALB") + " " +
                               @"GROUP BY ALBARAN, CLIENTE, EMPRESA, FECHA, LETRA ) CUO_ALB " +
                               @" LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " CLIENTES on CUO_ALB.CLIENTE =  CLIENTES.CODIGO " +
                               @" LEFT JOIN " + DB.SQLDatabase("COMUNES", "CONCEP") + " CONCEP on CUO_ALB.CUOTA = CONCEP.CODIGO ";

            sentenciaFinal += @"WHERE " + EW_GLOBAL._Consolida("CUO_ALB.Empresa", false, false, "") + tcFiltroSql;

            // Only rows from the most recent CUO_ALB date are selected, so each run removes just
            // the latest fee batch; the same consolidation and filters are repeated inside the
            // subquery so the "latest" date is computed over the same company and filter set.
            sentenciaFinal += @" AND FECHA = (SELECT TOP 1 MAX(CUO_ALB.FECHA) FROM " + DB.SQLDatabase("GESTION", "CUO_ALB") + 
                              @" CUO_ALB WHERE " + EW_GLOBAL._Consolida("CUO_ALB.Empresa", false, false, "") + @" " + tcFiltroSql + ") ";

            sentenciaFinal += ") AS DATOS ";

            // Payment forecasts are joined by period, company and invoice, and unpaid ones are
            // excluded from the amounts; with no forecast the sums fall to 0 and the currency
            // falls back to the company default currency.
            sentenciaFinal += @"LEFT JOIN  " + DB.SQLDatabase("COMUNES", "PREVI_CL") + 
                              @" PREVI_CL on PREVI_CL.PERIODO = DATOS.PERIODO AND PREVI_CL.EMPRESA = DATOS.EMPRESA AND PREVI_CL.FACTURA = DATOS.FACTURA AND PREVI_CL.IMPAGADO = 0 ";

            sentenciaFinal += @" LEFT JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + @" m  ON m.codigo = COALESCE(PREVI_CL.DIVISA, " + DB.SQLString(tc_defaultDivisa) + ") ";

            // The outer grouping sums every non-unpaid forecast of an invoice into one IMPORTE per
            // fee row.
            sentenciaFinal += @" GROUP BY DATOS.EMPRESA, DATOS.CLIENTE, DATOS.NOMBRECLIENTE, DATOS.CUOTA, DATOS.NOMBRECUOTA, DATOS.PERIODO, DATOS.FECHA, DATOS.ALBARAN, " +
                               @"DATOS.LETRA, DATOS.LINEA, DATOS.DOCUMENTO, DATOS.FACTURA, DATOS.GUID_ID, DATOS.SELECCIONAR, DATOS.AGRUPADA ";

            return sentenciaFinal;
        }

        /// <summary>
        /// Lanza la eliminación de los asientos y/o documentos a los que hace referencia el registro de la select de la facturación de cuotas
        /// </summary>
        /// <param name="tdtDatos">Datos sobre los que se realizará la eliminación de los asientos/documentos</param>
        private void ejecutarProceso(DataTable tdtDatos)
        {
            if (tdtDatos == null || tdtDatos.Rows.Count == 0)
            {
                return;
            }
            
            // Rows without LETRA are invoices created directly from fees, handled through their
            // accounting entry; every other row is treated as a sales document. Both sequences are
            // lazy over the same table, so Except yields exactly the complement.
            IEnumerable<DataRow> loRowsFIndicadoCuota = tdtDatos.AsEnumerable().Where(loEle => string.IsNullOrWhiteSpace(loEle.Field<string>("LETRA")));

            IEnumerable<DataRow> loRowsFactura = tdtDatos.AsEnumerable().Except(loRowsFIndicadoCuota);

            // Forecasts are checked for all rows before anything is deleted, so the user can still
            // cancel without side effects.
            gestionarPrevisionesNoBorrables(tdtDatos.AsEnumerable().Cast<DataRow>()); //Controlar las previsiones de la empresa, a la que se puede asignar mas de una factura

            if (!userCanceled)
            {
                // Progress is spread over 99 points so it stays below 100 until OnCompleted; for
                // example 4 rows give 24.75 per row, reported as 25, 50, 74 and 99.
                InicializarProgreso(tdtDatos.Rows.Count > 0 ? (decimal)(99.0) / tdtDatos.Rows.Count : 0);

                if (loRowsFIndicadoCuota.Any())
                {
                    // Invoices are handled from the highest number down, so the counter step-back,
                    // which only fires when the deleted invoice matches the counter, can walk back
                    // one number at a time.
                    loRowsFIndicadoCuota = loRowsFIndicadoCuota.OrderByDescending(loEle => loEle.Field<string>("Factura"));
                    
                    obtenerAsisFromFacturas(loRowsFIndicadoCuota.Select(loRow => loRow.Field<string>("FACTURA")).ToList());

                    loRowsFIndicadoCuota.ToList().ForEach(loEle => procesarAsiento(loEle));
                }

                if (loRowsFactura.Any())
                {
                    loRowsFactura = loRowsFactura.OrderByDescending(loEle => loEle.Field<string>("Factura"));

                    loRowsFactura.ToList().ForEach(loEle => procesarDocumento(loEle));
                }
                
                _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            }
        }

        /// <summary>
        /// Recorremos las facturas y obtenemos aquellas que tienen previsiones que no se pueden borrar, pidiendo confirmación para continuar.
        /// </summary>
        /// <param name="loRows">Filas de las facturas a revisar.</param>
        private void gestionarPrevisionesNoBorrables(IEnumerable<DataRow> loRows)
        {
            // Company and period are taken from the first row only; the forecast check assumes
            // every row in the batch shares them, which holds when all rows come from the same
            // latest date within one year.
            String tcEmpresa = loRows.FirstOrDefault().Field<String>("EMPRESA");
            String tcPeriodo = loRows.FirstOrDefault().Field<String>("PERIODO");

            obtenerMotivosPrevisionesNoBorrables(tcEmpresa, tcPeriodo, loRows.Select(loRow => loRow.Field<string>("FACTURA")).ToList());
            
            if(noSoyUnaTareaProgramada() && _dicMensajePrevisiones.Count > 0 && !obtenerConfirmacionContinuarInclusoSinBorradoPrevisiones())
            {
                userCanceled = true;
            }
        }


        private void obtenerMotivosPrevisionesNoBorrables(string tcEmpresa, string tcPeriodo, List<string> tlisFacturas)
        {
            if (tlisFacturas == null || tlisFacturas.Count == 0)
            {
                return;
            }

            String tsFacturas = string.Join(", ", tlisFacturas.Select(loEle => DB.SQLString(loEle)));

            DataTable ldtPreviCl = new DataTable();
            if (DB.SQLExec("Select * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  WHERE EMPRESA = " + DB.SQLString(tcEmpresa) + " and periodo = " + DB.SQLString(tcPeriodo) + " and factura IN (" + tsFacturas + ") ", ref ldtPreviCl))
            {
                // A forecast counts as non-deletable when it has a bank, a merge reference, a
                // remittance, an unpaid mark or a promissory note; invoices appear once per
                // matching forecast, and the dictionary update below absorbs the duplicates.
                var facturasPrevisiones = ldtPreviCl.AsEnumerable()
                    .Where(previcl => previcl.Field<string>("banco").Trim() != "" || previcl.Field<string>("refundir").Trim() != "" || previcl.Field<int>("remesa") != 0 || previcl.Field<int>("impagado") != 0 || previcl.Field<string>("pagare").Trim() != "")
                    .GroupBy(previcl => previcl.Field<string>("factura"))
                    .SelectMany(
                            FacturaGruop => FacturaGruop,
                            (FacturaGruop, row) => new
                            {
                                FacturaGruop.Key
                            }
                    );

                if(facturasPrevisiones.Any())
                {
                    facturasPrevisiones.ToList().ForEach(loEle => addOrUpdateMensajePrevisiones(loEle.Key));
                }

            }
        }

        private void addOrUpdateMensajePrevisiones(string tcFactura)
        {
            string tcTextoAviso = string.Format("La factura {0} tiene previsiones cobradas, en remesas, en pagarés, refundidas o impagadas que no se han borrado. {1}", tcFactura, Environment.NewLine);
            // Repeated invoices overwrite the same entry, so each invoice gets one warning.
            if (!_dicMensajePrevisiones.ContainsKey(tcFactura))
            {
                _dicMensajePrevisiones.Add(tcFactura, tcTextoAviso);
            }
            else
            {
                _dicMensajePrevisiones[tcFactura] = tcTextoAviso;
            }
        }

        /// <summary>
        /// Inicializa las variables para controlar el proceso.
        /// </summary>
        /// <param name="tnTotalOperacions">Número de operaciones totales</param>
        private void InicializarProgreso(decimal tnTotalOperacions)
        {
            _nProgreso = 0;
            _nNumRegistro = 0;
            _nTotalProg = tnTotalOperacions; 

            _lisObservadores.ForEach(loEle => loEle.OnStart());
        }

        /// <summary>
        /// Incrementa el progreso del proceso.
        /// </summary>
        private void IncrementarProgreso()
        {
            _nNumRegistro++;
            // Progress is the running row count times the per-row step, rounded to an integer.
            _nProgreso = Convert.ToInt32(_nNumRegistro * _nTotalProg);

            _lisObservadores.ForEach(loEle => loEle.OnNext(new ewbase.ProgresoProceso(this, "", _nProgreso, "")));
        }

        /// <summary>
        /// Método que lanzará el borrado de los asientos asociados a las facturas de cuota, junto con el borrado de las propias facturas ,o en su defecto los documentos
        /// en caso de que no hubiera un asiento.
        /// </summary>
        /// <param name="toRow">Fila con la información de las sentencias</param>
        private void procesarAsiento(DataRow toRow)
        {           
            IncrementarProgreso();    

            string tcFactura = Convert.ToString(toRow["FACTURA"]);
            string tcGuidCuota = Convert.ToString(toRow["GUID_ID"]);

            string numeroAsi = "";
            if(_dicAsiFactura.ContainsKey(tcFactura.TrimEnd()))
            {
                numeroAsi = _dicAsiFactura[tcFactura.TrimEnd()];
            }

            // Without an accounting entry, only the fee rows are removed; _Load is still called
            // with an empty number and its result then decides whether anything else happens.
            if (string.IsNullOrWhiteSpace(numeroAsi))
            {
                borrarDatosCuota(tcGuidCuota);
            }

            contabilidad.Asientos loAsientos = new contabilidad.Asientos();
            if (loAsientos._Load(numeroAsi))
            {
                // The fee rows are removed only after the entry is deleted, so a failed deletion
                // leaves them for a later run.
                if (loAsientos._Delete())
                {
                    if(_dicMensajePrevisiones.ContainsKey(tcFactura))
                    {
                        lisErrores.Add(_dicMensajePrevisiones[tcFactura]);
                    }

                    borrarDatosCuota(tcGuidCuota);
                }
                else
                {
                    lisErrores.Add(string.Format("Error al borrar la factura {0}, la operación ha informado de lo siguiente: {1}", tcFactura, string.IsNullOrWhiteSpace(loAsientos._Mensaje_Error) ? "No hay información del error" : loAsientos._Mensaje_Error) + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Limpiamos los datos de la cuota que tenga vinculada el asiento/documento.
        /// </summary>
        /// <param name="lcGuidCuota">Guid de la cuota</param>
        private void borrarDatosCuota(string lcGuidCuota)
        {
            // The GUID identifies one representative row; the self-join deletes every CUO_ALB row
            // of the same company, document, letter, customer and date, which covers grouped fees
            // too.
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("CUO_ALB") + " WHERE GUID_ID IN (" + 
                          $"SELECT CUO_ALB.GUID_ID FROM {DB.SQLDatabase("CUO_ALB")} CUO_ALB INNER JOIN " +
                          $"(SELECT EMPRESA, ALBARAN, LETRA, CLIENTE, FECHA FROM {DB.SQLDatabase("CUO_ALB")} WHERE GUID_ID = {DB.SQLString(lcGuidCuota)}) AS FILTRO ON " +
                          $"CUO_ALB.EMPRESA = FILTRO.EMPRESA AND CUO_ALB.ALBARAN = FILTRO.ALBARAN AND CUO_ALB.LETRA = FILTRO.LETRA AND CUO_ALB.CLIENTE = FILTRO.CLIENTE " +
                          @"AND CUO_ALB.FECHA = FILTRO.FECHA)");
        }

        /// <summary>
        /// Inicializamos el diccionario con los asientos que se hayan encontrado.
        /// </summary>
        /// <param name="tlisFacturas">Lista de facturas de los cuales obtener los asientos.</param>
        private void obtenerAsisFromFacturas(List<string> tlisFacturas)
        {
            _dicAsiFactura = new Dictionary<string, string>();

            DataTable ldtAsientosFactura = new DataTable();

            string lcFacturas = string.Join(", ", tlisFacturas.Select(loEle => DB.SQLString(loEle)));
            if (DB.SQLExec("SELECT MAX(ASI) AS ASI, FACTURA FROM " + DB.SQLDatabase("ASIENTOS") + " WHERE FACTURA IN (" + lcFacturas + ") GROUP BY FACTURA ", ref ldtAsientosFactura) && ldtAsientosFactura.Rows.Count > 0)
            {
                // Keys are right-trimmed, and the lookup in procesarAsiento right-trims the
                // FACTURA value too, so padded invoice numbers still match. MAX(ASI) keeps one
                // entry per invoice.
                _dicAsiFactura = ldtAsientosFactura.AsEnumerable().ToDictionary(loRow => loRow.Field<string>("FACTURA").TrimEnd(), loRow => loRow.Field<string>("ASI").TrimEnd());
            }
        }

        /// <summary>
        /// Método que lanzará el borrado de los datos de gestión de la factura de cuota ya sea un solo registro o un IVA agrupado.
        /// </summary>
        /// <param name="toRow">Fila con la información de las sentencias</param>
        private void procesarDocumento(DataRow toRow)
        {
            IncrementarProgreso();

            if (esUnaFilaDeFactura(toRow))
            {
                procesarDocumentoFactura(toRow);
            }
            else
            {
                procesarDocumentoAlbaran(toRow);
            }
        }
        
        /// <summary>
        /// Determina si la fila del datatable asociada es referente a una factura.
        /// </summary>
        /// <param name="toRow">Fila a determinar si hace referencia a una factura.</param>
        /// <returns>Devuelve un booleano indicando si es una factura.</returns>
        private bool esUnaFilaDeFactura(DataRow toRow)
        {
            return !string.IsNullOrWhiteSpace(Convert.ToString(toRow["FACTURA"])) && !string.IsNullOrWhiteSpace(Convert.ToString(toRow["LETRA"]));
        }

        /// <summary>
        /// Proceso que lanza el borrado de la factura asociada a una cuota.
        /// </summary>
        /// <param name="toRow">Fila a procesar en el datatable.</param>
        private void procesarDocumentoFactura(DataRow toRow)
        {
            string tcEmpresa = Convert.ToString(toRow["EMPRESA"]);
            string tcFactura = Convert.ToString(toRow["FACTURA"]);
            string tcGuidCuota = Convert.ToString(toRow["GUID_ID"]);
            
            brinoria.docsven.obveVanFRA loObFactura = new docsven.obveVanFRA();
            loObFactura._Load(tcEmpresa, tcFactura);

            // The sales document is deleted only after its invoice is gone; if the invoice
            // deletion fails, the document and fee rows are kept and the error is reported.
            if (loObFactura._Delete(true))
            {
                //Retrocedemos el contador específico de cuotas si la factura borrada es la última.
                RetrocederContadorEspecificoCuotas(tcEmpresa, tcFactura);

                if (_dicMensajePrevisiones.ContainsKey(tcFactura))
                {
                    lisErrores.Add(_dicMensajePrevisiones[tcFactura]);
                }

                procesarDocumentoAlbaran(toRow);
            }
            else
            {
                lisErrores.Add(string.Format("Error al borrar la factura {0}, la operación ha informado de lo siguiente: {1}", tcFactura, string.IsNullOrWhiteSpace(loObFactura._Mensaje_Error) ? "No hay información del error" : loObFactura._Mensaje_Error));
            }
        }

        private void RetrocederContadorEspecificoCuotas(String codigoEmpresa, String numeroFactura)
        {
            // The fee counter is decremented only when it still equals the invoice just deleted,
            // so deleting anything other than the last number leaves it unchanged.
            if (EW_GLOBAL._Empresa._UtilizarContadorCuota)
            {
                DataTable ldtCuotas = new DataTable();
                if (DB.SQLExec("SELECT CUOTAS FROM " + DB.SQLDatabase("GESTION", "CONTADOR") + " WHERE EMPRESA = " + DB.SQLString(codigoEmpresa) + " ", ref ldtCuotas))
                {
                    if (ldtCuotas.Rows.Count > 0 && Convert.ToString(ldtCuotas.Rows[0]["CUOTAS"]).Trim() == numeroFactura.Trim())
                    {
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "CONTADOR") + " SET CUOTAS = CUOTAS - 1 WHERE EMPRESA = " + DB.SQLString(codigoEmpresa) + " ");
                    }
                }
            }
        }
        /// <summary>
        /// Proceso que lanza el borrado del albarán asociado a una cuota.
        /// </summary>
        /// <param name="toRow">Fila a procesar en el datatable.</param>
        private void procesarDocumentoAlbaran(DataRow toRow)
        {
            string tcEmpresa = Convert.ToString(toRow["EMPRESA"]);
            string tcLetraAlbaran = Convert.ToString(toRow["LETRA"]);
            string tcAlbaran = Convert.ToString(toRow["ALBARAN"]);
            string tcGuidCuota = Convert.ToString(toRow["GUID_ID"]);

            brinoria.docventatpv.obveVanTPV loObAlbaran = new docventatpv.obveVanTPV();
            loObAlbaran._Load(tcEmpresa, tcAlbaran, tcLetraAlbaran, "GESTION");
            // The fee rows are cleared only after the document is deleted, so a failure leaves the
            // fee available to be shown again.
            if (loObAlbaran._Delete())
            {
                //Limpiar de CUO_ALB y ya estaria borrado.
                borrarDatosCuota(tcGuidCuota);
            }
            else
            {
                lisErrores.Add(string.Format("Error al borrar el albarán {0}-{1}, la operación ha informado de lo siguiente: {2}", tcLetraAlbaran, tcAlbaran, string.IsNullOrWhiteSpace(loObAlbaran._Mensaje_Error) ? "No hay información del error" : loObAlbaran._Mensaje_Error));                
            }
        }
        #endregion
    }
}
