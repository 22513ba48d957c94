using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.listados.Clases.Listados;
using static brinoria.@global.EW_GLOBAL;
namespace brinoria.listados.Listados
{
    /// <summary>
    /// Listado Informe Ventas Operarios(Extendido de Ventas)
    /// </summary>
    public class VentasOperarios : Ventas
    {
        #region  Propiedades
        /// <summary>
        /// Propiedad para recuperar el nombre del fichero del informe o listado segun la opcion elegida
        /// </summary>
        /// <remarks>Cuando solo hay un report, devolver el _ReportFile desde el metodo _PrepareData pero,
        /// cuando hay múltiples y la selección se hace segun opciones, con una property</remarks>
        public override string _ReportFile
        {
            // Any value of nAgrupadoDesglosad other than 0 selects the broken-down report, and a
            // missing option counts as 0 (grouped). _ReportColumns, _NavigateButtons and
            // _DataTable make the same test and must stay in step with this one.
            get
            {
                //Determinamos cual de los dos Reports hay que ejecutar
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    //Ventas por Operarios Agrupados
                    return "list_ventas_operarios.opc1.report";
                }
                else
                {
                    //Ventas por Operarios Desglosados
                    return "list_ventas_operarios.opc2.report";
                }
            }
        }

        /// <summary>
        /// Propiedad para recuperar la definicion de las columnas para el listado
        /// </summary>
        /// <value>Lista de columnas para ser utilizadas en el listado</value>
        /// <returns>Lista de campos, con sus descripciones</returns>
        /// <remarks>Este método se ejecuta la primera vez que se hace referencia a _Datos, _DataTable y _dtTable.
        /// En esta propiedad especificamos la lista de columnas que queremos retornar y también tenemos la posibilidad de
        /// definir entidades relacionadas que podremos utilizar para hacer joins</remarks>
        public override List<string> _ReportColumns
        {
            get
            {
                // The dictionary is rebuilt on every read, so relations from the other mode never
                // carry over, and the Add calls below cannot hit a duplicate key from an earlier
                // read.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();

                if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
                {
                    _dicDefEntidades.Add("operario", new DefEntidad() {  _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // These are the columns the grouped path reads by name: operario,
                    // nombreoperario, divisa, importe and divisa_importe.
                    return new List<string> { "operario", "nombreoperario", "divisa", "importe", "divisa_importe" };
                }
                else
                {
                    _dicDefEntidades.Add("codtitulo", new DefEntidad() {  _DB = "COMUNES", _Tabla = "OPERARIO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("serie", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad() {  _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "serie", _Empresa = true });
                    // The invoice column and its relation are added only when invoices are among
                    // the chosen document types, so the broken-down report has one column more in
                    // that case.
                    if (_Opcion_Logico("lFactura", false))
                    {
                        _dicDefEntidades.Add("factura", new DefEntidad() { _DB = "COMUNES", _Tabla = "PREVI_CL", _Campo = "FACTURA", _Relacion = "", _Empresa = true });
                        return new List<string> { "titulo", "operario", "nombreoperario","serie", "documento","factura", "fecha", "divisa", "importe", "divisa_importe" };
                    }


                    // serie and documento must stay in this list, because _Navigate reads both
                    // from the selected row.
                    return new List<string> { "titulo","operario", "nombreoperario", "serie", "documento", "fecha", "divisa", "importe", "divisa_importe" };
                }

                
            }
        }

        /// <summary>
        /// Diccionario de losbotones dinamicos a añadir, y sus descripciones
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {

            get
            {
                // Only broken-down rows carry serie and documento, so the grouped report offers no
                // navigation button.
                if (_Opcion_Entero("nAgrupadoDesglosad", 0) != 0)
                {
                    return new Dictionary<string, string>
                             {
                                 {"Documento", "Ir al documento"}
                             };
                }
                else
                {
                    return new Dictionary<string, string>();
                }

            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        #endregion

        #region [Métodos para el formulario de especificación de filtros]
        /// <summary>
        /// Navegación al documento de la fila seleccionada
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del botón de navegación pulsado</param>
        /// <param name="trRow">Fila seleccionada del listado</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // With no selected row there is nothing to open.
            if (trRow == null) return;

            // Recuperamos la empresa, necesario para los dos casos de navegación
            string lcCodEmpre = Convert.ToString(_GetVariable("wc_empresa"));

            // Si la clave es Documento navegamos al Albaran
            if (tcKeyNavigate == "Documento")
            {
                // Recuperamos todas las claves existentes a partir del Row
                string lcDocument = Convert.ToString(trRow["documento"]);
                // Only the company and the document number are checked below, so an empty series
                // is passed through as it is.
                string lcSerie= Convert.ToString(trRow["serie"]);

                // Si los datos son validos lanzamos la operación
                if (!string.IsNullOrWhiteSpace(lcCodEmpre) && !string.IsNullOrWhiteSpace(lcDocument))
                {
                    // Cargamos los parametros para Ejecutar el Albaran
                    _Navegar(Pantalla.AlbaVen, new List<string> { lcCodEmpre, lcDocument,lcSerie});
                }
            }

        }
        /// <summary>
        /// Método para definir los valores por defecto, cuando se inicia el formulario
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario con los controles del formulario de filtros</param>
        /// <param name="toControlsOpciones">Diccionario con los controles del formulario de opciones</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            //calculamos el año actual
            int lnYear = DateTime.Now.Year;

            //añadimos en el control txtFechaDesdeHasta las fechas según los años calculados
            txtFechaDesdeHasta lotxtFechaDesdeHasta = (txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta"];
            // The range covers the whole current calendar year, from 1 January to 31 December,
            // written with _CustomFormatDate. toControlsFiltros must be given and must contain
            // txtFechaDesdeHasta, because it is indexed without a check.
            lotxtFechaDesdeHasta._Desde = Convert.ToString(new DateTime(lnYear, 01, 01).ToString(_CustomFormatDate));
            lotxtFechaDesdeHasta._Hasta = Convert.ToString(new DateTime(lnYear, 12, 31).ToString(_CustomFormatDate));
            
            //marcamos todos los tipos
            if (toControlsOpciones.ContainsKey("chTicket"))
                ((ewcheckbox)toControlsOpciones["chTicket"]).Checked = true;
            // Each type checkbox is set only if the options form has it, so a form without one of
            // them still loads. toControlsOpciones must still not be null.
            if (toControlsOpciones.ContainsKey("chFactura"))
                ((ewcheckbox)toControlsOpciones["chFactura"]).Checked = true;
            if (toControlsOpciones.ContainsKey("chAlbaran"))
                ((ewcheckbox)toControlsOpciones["chAlbaran"]).Checked = true;
        }

        /// <summary>
        /// Método donde definir las validaciones de los parámetros introducidos por el usuario en el formulario
        /// </summary>
        /// <returns></returns>
        public override bool _Valid()
        {
            //comprobamos, que se ha marcado al menos un tipo
            if (!_Opcion_Logico("lTicket", false) && !_Opcion_Logico("lAlbaran", false) && !_Opcion_Logico("lFactura", false))
            {
                // This text is shown to the user when no ticket, delivery note or invoice type is
                // ticked, and the report does not run.
                _Error_Message = "Para mostrar el listado, debe seleccionar al menos un tipo de documento";
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Este método es necesario cuando queremos realizar una agrupación un poco más complicada que la que nos propone de forma automática el informe
        /// </summary>
        /// <returns>Datatable tras el tratamiento</returns>
        public override DataTable _DataTable()
        {
            var ldtData = new DataTable();

            // The base query returns the columns declared in _ReportColumns for the current mode.
            ldtData = base._DataTable();

            // An empty result is returned before sorting and grouping, so neither path ever
            // receives an empty table.
            if (ldtData.Rows.Count == 0) return ldtData;
            //dataview de la tabla para ordenar por los campos

            ldtData.DefaultView.Sort = "operario ASC, fecha ASC, divisa ASC ";

            // The sort applies only to the view, so the rows are copied into a new table in that
            // order for the grouping methods to use.
            DataTable ldtDataView = ldtData.DefaultView.ToTable();
            if (_Opcion_Entero("nAgrupadoDesglosad", 0) == 0)
            {
                return _VentasOperariosAgrupado(ldtDataView);
            }
            else
            {
                return _VentasOperariosDesglosado(ldtDataView);
            }

        }

        /// <summary>
        /// VentasOperarios desglosado
        /// </summary>
        /// <param name="ldtResult">Table con recordset inicial</param>
        /// <returns>Tabla con la siguiente agrupación: Nombres de operarios, en las cabeceras un subtotal de Operario, y al final un total de los operarios</returns>
        /// <remarks></remarks>
        private DataTable _VentasOperariosDesglosado(DataTable ldtResult)
        {
            // Puede haber datos en divisa y en euros, debemos totalizar los por separado
            List<string> laCamposTotalizar = new List<string>() { "importe" };



            // divisa_importe is totalled only when a single currency other than the local one is
            // selected. In any other case the rows may mix currencies, and their sum would mean
            // nothing.
            if ((_DivisaConfig._DivisaTodas == false && _DivisaConfig._DivisaCodigo != brinoria.@global.EW_GLOBAL._Moneda._Codigo))
            {
                laCamposTotalizar.Add("divisa_importe");
            }

            //Asignamos a la primera fila de la tabla en Agrupado el campo de si lleva el total de la agrupación
            ldtResult = ldtResult.__Agrupar("operario", "nombreoperario", laCamposTotalizar, true);

            // Devolvemos el resultado
            return ldtResult;
        }

        /// <summary>
        /// VentasOperarios agrupado
        /// </summary>
        /// <param name="ldtResult">Table con recordset inicial</param>
        /// <returns>Tabla con la siguiente agrupación: Nombres de operarios, en las cabeceras un subtotal de Operario, y al final un total de los operarios</returns>
        /// <remarks></remarks>
        private DataTable _VentasOperariosAgrupado(DataTable ldtResult)
        {


            // Rows are grouped by employee and currency, so amounts in different currencies are
            // never added together. For example, one employee with EUR rows of 100 and 50 and a
            // USD row of 30 gives two rows: EUR 150 and USD 30.
            ldtResult = ldtResult.AsEnumerable().AsParallel().GroupBy(c =>
                                                new
                                                {
                                                    operario = c.Field<string>("operario"),
                                                    nombreoperario = c.Field<string>("nombreoperario"),
                                                    divisa = c.Field<string>("divisa")
                                                })
                                        .Select(g => new
                                        {
                                            operario = g.Key.operario,
                                            nombreoperario = g.Key.nombreoperario,
                                            divisa = g.Key.divisa,
                                            importe = g.Sum(y => y.Field<decimal>("importe")),
                                            divisa_importe = g.Sum(y => y.Field<decimal>("divisa_importe"))
                                        })
                                        .OrderBy(c => c.operario)
                                        .__CopyToDataTable();

            // The grand total is skipped when there is nothing to total.
            if (ldtResult.Rows.Count == 0) return ldtResult;

            // Puede haber datos en divisa y en euros, debemos totalizar los por separado
            List<string> laCamposTotalizar = new List<string> { "importe" };

            // This follows the same currency rule as the broken-down path, so both reports total
            // divisa_importe under the same conditions.
            if ((_DivisaConfig._DivisaTodas == false && _DivisaConfig._DivisaCodigo != brinoria.@global.EW_GLOBAL._Moneda._Codigo))
            {
                laCamposTotalizar.Add("divisa_importe");
            }

            // Función para totalizar..
            ldtResult = ldtResult.__Totalizar(laCamposTotalizar, 1, "TOTAL FINAL");

            // Devoldemos el resultado
            return ldtResult;
        }
    }
}
