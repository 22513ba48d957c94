/*
 * Turns fiscal book rows into JSON, looks up the company's configured SII territories, and
 * prepares the model before use. The static helpers take the rows either as a list of DatosIVABase
 * or as a BindingList of ILibroFila, and read property values by reflection. Territory lookup
 * reloads the full territory table on each call and matches on the company's numeric code.
 * Inicializar runs the setup in a fixed order: data access and models first, then session globals,
 * IVA periods, filters, extra SQL fields and finally the exercise year. The steps share
 * _PersonalizacionDatos, _dtPeriodos and _cMensaje_Error.
 */
#region Generados con Visual Studio
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
#endregion
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : Interficies.IModeloFiscalLibros, IDisposable
    {
        #region Funciones estáticas
        /// <summary>
        /// With a column list, each row becomes a dictionary from column name to the value of the
        /// DatosIVABase property with that exact name, read by reflection. Names must match public
        /// properties of DatosIVABase, and a repeated name makes ToDictionary throw. Without a
        /// list, whole rows are serialized.
        /// </summary>
        public static string _GetStringFromFilasColLibro(List<DatosIVABase> toFilas, List<string> tlstColumnas = null)
        {
            string cResultado = "";
            // Comprobar qué si están todas las columnas en Propiedad, para devolver lo encontrado en esas columnas
            if (tlstColumnas != null)
            {
                // For example, columns A and B over two rows give a JSON array of two objects,
                // each with keys A and B.
                var oData = toFilas.Select(fila =>
                    tlstColumnas.ToDictionary(
                        col => col,  // La clave es el nombre literal de la columna
                        col => typeof(DatosIVABase).GetProperty(col).GetValue(fila)  // El valor es el valor de la propiedad en el objeto
                    )
                ).ToList();

                cResultado = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(oData);
            }
            else
            {
                // Serializes every public property of each row.
                cResultado = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(toFilas);
            }
            return cResultado;
        }
        /// <summary>
        /// Each element is cast to DatosIVABase, so an element of another type throws
        /// InvalidCastException before anything is serialized.
        /// </summary>
        public static string _GetStringFromFilasColLibro(System.ComponentModel.BindingList<ILibroFila> toFilas, List<string> tlstColumnas = null)
        {
            List<DatosIVABase> oList = new List<DatosIVABase>();
            toFilas.ToList().ForEach(f => oList.Add((DatosIVABase)f));
            return _GetStringFromFilasColLibro(oList, tlstColumnas);
        }
        /// <summary>
        /// Gives, for each row, a list of name:value strings for the given column definitions,
        /// skipping the two excluded CamposModelos values.
        /// </summary>
        public static string _GetStringFromFilasLibro(System.ComponentModel.BindingList<ILibroFila> toFilas, List<ILibroColumnaDef> toColumnas)
        {
            //Se excluyen las columnas que no dependen del ERP.
            List<CamposModelos> lstColsExcluir = new List<CamposModelos>
            { CamposModelos.TipoFacturaRectificativaDatos, CamposModelos.RegistroPrevio };

            // A standard column is named by an underscore plus its enum name, for example _X for
            // value X. A Personalizado column uses its custom name unchanged. The property is
            // looked up on the row's runtime type, and the null-conditional call means an unknown
            // name gives an entry such as _X: with nothing after the colon.
            var resultado = toFilas.Select(fila =>
                toColumnas.Where(c => !lstColsExcluir.Contains(c._Propiedad))
                         .Select(c => c._Propiedad != CamposModelos.Personalizado ? "_" + c._Propiedad.ToString().Trim() : c._PropiedadNombrePersonalizado.ToString()) //Se analiza las columnas posibles que contendrá el fichero.
                         .Select(col => col + ":" + fila.GetType().GetProperty(col)?.GetValue(fila)) //Se añade los anteriores con sus valores.
                         .ToList()
                ).ToList();

            // The output is a JSON array of string arrays, one inner array per row.
            return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(resultado);
        }
        /// <summary>
        /// Wraps each row of the territory table in a Territorio and then releases the table
        /// through the helper. With no rows the list is empty.
        /// </summary>
        public static List<ITerritorio> _GetListaTerritoriosSII()
        {
            List<ITerritorio> lstTerritorios = new List<ITerritorio>();

            DataTable dt = FUNCTIONS._GetTerritoriosSII();
            foreach (DataRow row in dt.Rows)
            {
                ITerritorio oTerritoriosSII = new Clases.Territorio(row) { };
                lstTerritorios.Add(oTerritoriosSII);
            }
            FUNCTIONS._DisposeDatatable(dt);

            return lstTerritorios;
        }
        /// <summary>
        /// Same lookup without the error text, for callers that only test for null.
        /// </summary>
        public static ITerritorio _GetTerritorioConfiguradoSII(bool tlTerritorio1)
        {
            string cError = "";
            return _GetTerritorioConfiguradoSII(tlTerritorio1, out cError);
        }
        /// <summary>
        /// Returns null when the company's code is not in the current territory list and fills
        /// tcError. Each call queries the territory table again.
        /// </summary>
        public static ITerritorio _GetTerritorioConfiguradoSII(bool tlTerritorio1, out string tcError)
        {
            ITerritorio oTerritorio = null;
            string cTerritorio = "";
            tcError = "";

            // True selects the company's main SII territory and false selects the second
            // territory.
            int lnTerritorio = tlTerritorio1 ? EW_GLOBAL._Empresa._SIITerri : EW_GLOBAL._Empresa._SIITerriTerritorio2;

            oTerritorio = _GetListaTerritoriosSII().Find(t => t._Codigo == lnTerritorio);

            if(oTerritorio == null)
            {
                // The code is shown by its TipoTerritorio enum name when one exists. Otherwise the
                // number itself is used, so an unnamed code 7 shows as (7).
                cTerritorio = Enum.GetName(typeof(brinoria.contabilidad.TipoTerritorio), lnTerritorio); //Lo busca por su nombre del enum 
                if (cTerritorio == null)
                {
                    cTerritorio = Convert.ToString(lnTerritorio); //Si no existe en el enum tal cual, cogerá el código del territorio.
                }
                // The phrase about the second territory is added only when tlTerritorio1 is false.
                tcError = "El territorio (" + cTerritorio +") que tenía configurado" +
                    (!tlTerritorio1 ? " como segundo territorio" : "") + ", no está disponible actualmente. " +
                        Environment.NewLine + Environment.NewLine + "Revise la configuración del SII desde" +
                        " el matenimiento de empresa en la pestaña de Contabilidad, subpestaña SII, apartado territorio. " +
                        Environment.NewLine + Environment.NewLine + "En caso necesario contacte con su comercial habitual o distribuidor" +
                        " autorizado.";
            }
            
            return oTerritorio;
        }
        #endregion
        #region Métodos

        /// <summary>
        /// Returns true without checking anything when SII is off. The second territory is checked
        /// only if the first one resolved and territory management is enabled.
        /// </summary>
        private bool ValidarTerritoriosConfiguradosSII()
        {
            bool lResultado = true;
            string cError = "";

            if (EW_GLOBAL._Empresa._SII)
            {
                lResultado = ModeloFiscalLibrosBase._GetTerritorioConfiguradoSII(true, out cError) != null;
                // The first failure replaces any earlier message. The second-territory failure is
                // appended with +=.
                if (!lResultado) { _cMensaje_Error = cError; }
                if (lResultado && EW_GLOBAL._Empresa._SIIGestionTerritorios)
                {
                    lResultado = ModeloFiscalLibrosBase._GetTerritorioConfiguradoSII(false, out cError) != null;
                    if (!lResultado) { _cMensaje_Error += cError; }
                }
            }

            return lResultado;
        }
        /// <summary>
        /// A given toConfiguracion takes the place of the filters that _ConfigurarFiltros would
        /// build.
        /// </summary>
        private void Inicializar(ConfiguracionFiltros toConfiguracion = null)
        {
            // The data-access object is taken from the dependency injector before anything else is
            // set up.
            _modeloFiscalLibrosBaseDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<IModeloFiscalLibrosBaseDA>();
            _InicializarModelos();
            _InicializarConfiguracionFiltros();

            // Session variables come back as objects and are converted here.
            _lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cPresentadorNif = EW_GLOBAL._Empresa._CifContactoTC;
            // Contact name and surnames are trimmed separately and joined with one space.
            _cPresentadorRazonSocialApellidos = EW_GLOBAL._Empresa._NombreContactoTC.Trim() + " " + EW_GLOBAL._Empresa._ApellidosContactoTC.Trim();
            _cRutaXML = EW_GLOBAL._Empresa._RutaGeneracionModelos;

            // The result is ignored here. With no periods, _cMensaje_Error is set and
            // initialization still goes on.
            LoadPeriodos();
            if (toConfiguracion == null)
            {
                _ConfigurarFiltros();
            }
            else
            {
                // The caller's object is stored as is, not rebuilt.
                _ConfiguracionFiltros = toConfiguracion;
            }

            InicializarConsultas();
            // Must run after the globals are read, because it depends on _lEjercicioPartido and
            // _cAny.
            Ejercicio();
        }
        /// <summary>
        /// In a split fiscal year the exercise is the year of the period start date, so a start of
        /// 1 July 2023 gives 2023. Otherwise it is wc_any.
        /// </summary>
        private void Ejercicio()
        {
            if (_lEjercicioPartido)
            {
                _cEjercicio = Convert.ToString(Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).Year);
            }
            else
            {
                _cEjercicio = _cAny;
            }
        }
        /// <summary>
        /// Carga los periodos de IVA si aún no están cargados. Devuelve true si hay periodos definidos;
        /// en caso contrario deja el mensaje de error y devuelve false
        /// </summary>
        bool LoadPeriodos()
        {
            // Acts as a cache: the query runs only when the table is null or empty, so an empty
            // result is queried again on the next call.
            if (_dtPeriodos != null && _dtPeriodos.Rows.Count > 0) return true;
            _dtPeriodos = brinoria.contabilidad.CONTABILIDAD._ConsultarPeriodos();
            if (_dtPeriodos == null || _dtPeriodos.Rows.Count == 0)
            {
                _cMensaje_Error = "No hay periodos de " + _cIVA + " definidos." + Environment.NewLine
                    + "Por favor defina antes los periodos de " + _cIVA + Environment.NewLine
                    + "en la opción de periodos de " + _cIVA + " en el menú" + Environment.NewLine
                    + "archivos de contabilidad.";
                return false;
            }
            return true;
        }


        /// <summary>
        /// Each method adds its entry only when the key is missing, so calling this again does not
        /// duplicate fields.
        /// </summary>
        private void InicializarConsultas()
        {
            CamposTablasIVARepercutido();
            CamposTablasIVAExento();
            CamposTablasIVASoportado();
            CamposTablasEOS();
            CamposTablasBajasIVARepercutido();
            CamposTablasBajasIVASoportado();
            CamposTablasBajasIVAExento();
            CamposTablasCobrosRECC();
            CamposTablasPagosRECC();
            CamposTablasBienes();
        }
        private void CamposTablasIVARepercutido()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.IVARepercutido))
            {
                using (DatosAddCamposBase oDatosAddCampos = new DatosAddCamposBase())
                {

                    // siitesig is 2 when a history row exists and siiestado is 0. Otherwise it is
                    // 1 for state 0 or 3, 2 for state 1 or 2, and 0 in any other case. Example: no
                    // history and state 3 give 1.
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0", "2",
                        DB.SQLIif("max(iva.siiestado)=0 or max(iva.siiestado)=3", "1",
                        DB.SQLIif("max(iva.siiestado)=1 or max(iva.siiestado)=2", "2",
                        "0")))
                        + " as siitesig");
                    // siihist is 1 when at least one grouped row joined a history record.
                    oDatosAddCampos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0") + ") AS siihist");
                    // A history row with state 0 gives the refactured-invoice notice. Otherwise
                    // the result is the history motivo, or 254 spaces when there is no history.
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0",
                        "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'", "max(coalesce(hisiva.motivo, SPACE(254)))") + " as incidencia");
                    // fecha_envio is null unless a history row exists.
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != ''", "max(hisiva.fecha)", "null") + " AS fecha_envio");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.mayus,0)) as siihistmayus");
                    // The first join finds the highest history line for each empresa, factura and
                    // cuenta, and the second join fetches that line. The invoice number is trimmed
                    // and left-padded with spaces to 75 characters to match the stored factura.
                    // For example, F1 becomes 73 spaces followed by F1 when datalength equals the
                    // character count. The first join here matches on empresa and factura only.
                    oDatosAddCampos._TablaJoins.Add(@"
                        LEFT JOIN (SELECT empresa, factura, cuenta, max(linea) as linea
                        FROM [multiples_ejercicios].dbo.ivarepsii GROUP BY empresa, factura, cuenta) 
                        as hisivamax ON iva.empresa = hisivamax.empresa and left(replicate(' ',75-datalength(ltrim(rtrim(iva.numfra))))+ltrim(rtrim(iva.numfra)),75) = hisivamax.factura  
                        LEFT JOIN [multiples_ejercicios].dbo.ivarepsii hisiva on hisiva.empresa = hisivamax.empresa and 
                        hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea 
                    ");
                    // Adds the insurance-operation fields, using the alias asiento here and asi
                    // for soportado.
                    CamposTablasOperacionesSeguros(oDatosAddCampos, "asiento");
                    _PersonalizacionDatos.Add(InformacionModelos.IVARepercutido, oDatosAddCampos);
                }
            }
        }
        /// <summary>
        /// Adds the same computed fields as the repercutido version, but reads history from
        /// ivasopsii. Its first join also requires iva.cuenta to equal the grouped cuenta.
        /// </summary>
        private void CamposTablasIVASoportado()
        {
            if (!_PersonalizacionDatos.ContainsKey(InformacionModelos.IVASoportado))
            {
                using (DatosAddCamposBase oDatosAddCampos = new DatosAddCamposBase())
                {
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0", "2",
                        DB.SQLIif("max(iva.siiestado)=0 or max(iva.siiestado)=3", "1",
                        DB.SQLIif("max(iva.siiestado)=1 or max(iva.siiestado)=2", "2",
                        "0")))
                        + " as siitesig");
                    oDatosAddCampos._Campos.Add("max(" + DB.SQLIif("coalesce(hisiva.empresa, '') != ''", "1", "0") + ") AS siihist");
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != '' and max(iva.siiestado)=0",
                        "'Esta factura ha sido refacturada. Deberá revisar si es necesario introducir información adicional desde la pantalla del modelo.'", "max(coalesce(hisiva.motivo, SPACE(254)))") + " as incidencia");
                    oDatosAddCampos._Campos.Add("" + DB.SQLIif("max(coalesce(hisiva.empresa, '')) != ''", "max(hisiva.fecha)", "null") + " AS fecha_envio");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.estado,0)) as siihistestado");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.tipoenvio,0)) as siihisttipenv");
                    oDatosAddCampos._Campos.Add("max(coalesce(hisiva.mayus,0)) as siihistmayus");
                    oDatosAddCampos._TablaJoins.Add(@"
                        LEFT JOIN (SELECT empresa, factura, cuenta, max(linea) as linea
                        FROM [multiples_ejercicios].dbo.ivasopsii GROUP BY empresa, factura, cuenta) 
                        as hisivamax ON iva.empresa = hisivamax.empresa and left(replicate(' ',75-datalength(ltrim(rtrim(iva.numfra))))+ltrim(rtrim(iva.numfra)),75) = hisivamax.factura and iva.cuenta = hisivamax.cuenta
                        LEFT JOIN [multiples_ejercicios].dbo.ivasopsii hisiva on hisiva.empresa = hisivamax.empresa and 
                        hisiva.factura = hisivamax.factura and hisiva.cuenta = hisivamax.cuenta and hisiva.linea = hisivamax.linea");
                    CamposTablasOperacionesSeguros(oDatosAddCampos, "asi");
                    _PersonalizacionDatos.Add(InformacionModelos.IVASoportado, oDatosAddCampos);
                }
            }
        }

        #endregion
    }
}
