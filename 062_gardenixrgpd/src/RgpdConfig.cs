namespace gardenix.rgpd
{
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Web.UI;
  using System.Web.UI.HtmlControls;
  using System.Windows.Forms;

  using brinoria.db;
  using brinoria.formul;
  using brinoria.@global;
  using brinoria.functions;
  using brinoria.interficies;

  using CallaBex.S50.Addons;

  using gardenix.rgpd.Negocio;
  using gardenix.rgpd.Negocio.Clases;

  /// <summary>
  /// La clase <c>RgpdConfig</c> representa el soporte informático responsable del módulo RGPD instalado
  /// en zallavia.
  /// </summary>
  public static class RgpdConfig
  {
    #region CONSTANTES
    //constantes de las plantillas
    /// <summary>
    /// Nombre de la plantilla en texto libre que lleva asociado el proceso masivo que genera un PDF con la plantilla de recogida de datos.
    /// </summary>
    internal const String PLANTILLA_RECOGIDA_DATOS = "RGPD01";

    /// <summary>
    /// Nombre de la plantilla en texto libre que lleva asociado el proceso masivo que genera un PDF con la plantilla de acceso a datos.
    /// </summary>
    internal const String PLANTILLA_ACCESO = "RGPD02";

    /// <summary>
    /// Nombre de la plantilla en texto libre que lleva asociado el proceso masivo que genera un PDF con la plantilla de cesión/portabilidad de datos.
    /// </summary>
    internal const String PLANTILLA_PORTABILIDAD = "RGPD03";

    /// <summary>
    /// Nombre de la plantilla en texto libre que lleva asociado el proceso masivo que genera un PDF con la plantilla que supone un ejercicio de supresión de datos.
    /// </summary>
    //esta es de uso interno, todavía no es soportada por ningún módulo de procesos
    internal const String PLANTILLA_SUPRESION = "RGPD04";

    //constantes para la gestión de carpetas iniciales
    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos al consentimiento
    /// </summary>
    internal const String LITERAL_SOLICITUD_CONSENTIMIENTO = "SolicitudConsentimiento";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a la recepción de solicitudes de documentos firmados.
    /// </summary>
    internal const String LITERAL_RECEPCION_CONSENTIMIENTO = "RecepcionConsentimiento";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a la cancelación del consentimiento
    /// </summary>
    internal const String LITERAL_SOLICITUD_SUPRESION = "SolicitudSupresion";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos al bloqueo temporal de cesión de datos.
    /// </summary>
    internal const String LITERAL_SOLICITUD_BLOQUEO = "SolicitudBloqueo";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a las solicitudes del derecho a la portabilidad.
    /// </summary>
    internal const String LITERAL_SOLICITUD_PORTABILIDAD = "SolicitudPortabilidad";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a las solicitudes de recepción de datos.
    /// </summary>
    internal const String LITERAL_DATOS_PORTABILIDAD = "DatosPortabilidad";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a la solicitud del derecho de acceso.
    /// </summary>
    internal const String LITERAL_SOLICITUD_ACCESO = "SolicitudAcceso";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos al ejercicio del derecho de acceso.
    /// </summary>
    internal const String LITERAL_DERECHO_ACCESO = "DerechoAcceso";

    /// <summary>
    /// Nombre de la carpeta que almacenará los documentos relativos a la emisión de datos portabilizables.
    /// </summary>
    internal const String LITERAL_EMISION_PORTABILIDAD = "EmisionPortabilidad";

    //constantes para manejo zallavia
    /// <summary>
    /// codigo de la entidad de contacto de tipo cliente en zallavia
    /// </summary>
    internal const String ENTIDAD_CLIENTE = "00000001";

    /// <summary>
    /// codigo de la entidad de contacto de tipo cliente potencial
    /// </summary>
    /// <remarks>
    /// esta no es usada por ningún módulo todavía.
    /// </remarks>
    internal const String ENTIDAD_CLIENTEPOTENCIAL = "00000002";

    /// <summary>
    /// longitud del prefijo del código de entidad para los mantes de tabla propia
    /// </summary>
    private const int LONGITUD_PREFIJO_ENTIDADES = 6;

    //diccionario para el guardado de carpetas
    static Dictionary<int, int> diccionarioCarpetas;
    #endregion
    #region VARIABLES DE CLASE
    static DataTable dtTrazaRgpd;
    #endregion
    #region PROPIEDADES
    /// <summary>
    /// cadena que representa la ruta absoluta del directorio al que tiene que dirigirse
    /// cualquier programa de la solución para operar con documentos.
    /// </summary>
    public static String _RutaDocumentos
    {
      get
      {
        // The server root comes from the wc_iniservidor global, with a fixed fallback when it is
        // not set. Padding is trimmed before the documents subdirectory is appended.
        return Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor", @"C:\zallaviasprb\std\ew800serv")).TrimEnd(), DIRECTORIO_DOCUMENTOS);
      }
    }

    /// <summary>
    /// directorio dentro de los ficheros comunes en que se guardarán los ficheros de documentos
    /// </summary>
    private const String DIRECTORIO_DOCUMENTOS = @"modulos\rgpd\Documentos";

    /// <summary>
    /// longitud del prefijo del código de entidad a aplicar para los mantes de tabla propia.
    /// </summary>
    /// <remarks>
    /// se utiliza para extraer la información de entidad en la gestión de eventos de FormManteExtEntidadesrgpd
    /// </remarks>
    public static int _LongitudPrefijoEntidad { get { return LONGITUD_PREFIJO_ENTIDADES; } }

    /// <summary>
    /// Id de la carpeta destinada a contener documentos relativos al consentimiento
    /// </summary>
    public static int _IdCarpetaConsentimiento
    {
      get
      {
        // Keys 20, 30 and 40 are folder codes from the folder manager's dictionary. An id of 0
        // means the folder is not known, for example when the document-management add-on is
        // missing.
        if(_DiccionarioCarpetas.ContainsKey(20))
        {
          return _DiccionarioCarpetas[20];
        }

        return 0;
      }
    }

    /// <summary>
    /// Id de la carpeta destinada a guardar los documentos relativos a supresión con fines de tratamiento
    /// </summary>
    public static int _IdCarpetaSupresion
    {
      get
      {
        if (_DiccionarioCarpetas.ContainsKey(30))
        {
          return _DiccionarioCarpetas[30];
        }

        return 0;
      }
    }

    /// <summary>
    /// Id de la carpeta destinada a guardar los documentos relativos al ejercicio del derecho de acceso
    /// </summary>
    public static int _IdCarpetaAcceso
    {
      get
      {
        if (_DiccionarioCarpetas.ContainsKey(40))
        {
          return _DiccionarioCarpetas[40];
        }

        return 0;
      }
    }

    /// <summary>
    /// diccionario con los códigos de carpeta cuya uniones son ficheros relativos al servicio del RGPD
    /// </summary>
    /// <value>
    /// diccionario clave/valor de todas las carpetas y sus ids
    /// </value>
    internal static Dictionary<int, int> _DiccionarioCarpetas
    {
      get
      {
        // The dictionary is built lazily on first access. If no document-management add-on is
        // found, an empty dictionary is kept, so the folder-id properties above return 0.
        if(diccionarioCarpetas == null)
        {
          IRgpdGestdocOperationProvider loGestdoc = getGestdocOperationProvider();

          garantizarCarpetasDeTrabajoRgpd(loGestdoc);

          if (diccionarioCarpetas == null)
          {
            diccionarioCarpetas = new Dictionary<int, int>();
          }
        }

        return diccionarioCarpetas;
      }

      set
      {
        diccionarioCarpetas = value;
      }
    }

    /// <summary>
    /// almacén local del log de trazas RGPD
    /// </summary>
    internal static DataTable _TablaTrazaRgpd
    {
      get
      {
        // The trace table is loaded once and then served from memory. Assigning null forces a
        // reload on the next read.
        if (dtTrazaRgpd == null)
        {
          dtTrazaRgpd = crearTablaTrazaRgpd();
        }

        return dtTrazaRgpd;
      }

      set
      {
        dtTrazaRgpd = value;
      }
    }
    #endregion
    #region MÉTODOS
    private static DataTable crearTablaTrazaRgpd()
    {
      string lcSql = $@"Select id, nombre, propiedad, grupo From {DB.SQLDatabase("RGPD", "Trazargpd")}";
      DataTable loResult = new DataTable();

      DB.SQLExec(lcSql, ref loResult);

      return loResult;
    }

    /// <summary>
    /// operación que obtiene, del acumulado de módulos instalados,
    /// el módulo de gestión documental y devuelve la llamada dedicada
    /// para operar con dicho módulo.
    /// </summary>
    /// <returns>
    /// Interfaz <c>IRgpdGestdocOperationProvider</c> que permite interactuar con el módulo de gestión documental.
    /// </returns>
    internal static IRgpdGestdocOperationProvider getGestdocOperationProvider()
    {
      // The first installed add-on that implements the provider interface is used. When there is
      // none, the user sees an error box and gets null back.
      var loEncAddons = from loAddon in AddonsController.Instance.AddonsManager.GetAddons().Values
                        where loAddon is IRgpdGestdocOperationProvider
                        select loAddon;

      if (loEncAddons.Any())
      {
        return loEncAddons.First() as IRgpdGestdocOperationProvider;
      }
      else
      {
        FUNCTIONS._MessageBox("El addon de gestión documental no está instalado. " + Environment.NewLine + "Debe instalarlo para poder gestionar los ficheros relativos al RGPD.", "Falta addon gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      return null;
    }
    #region GESTIÓN BASE DE DATOS
    /// <summary>
    /// Método que verifica la existencia de una serie de carpetas en el soporte informático.
    /// En caso de que alguna carpeta no exista, esta se crea.
    /// </summary>
    internal static void garantizarCarpetasDeTrabajoRgpd(IRgpdGestdocOperationProvider toModulo)
    {
      // A null provider leaves the cached dictionary unchanged, so the caller must handle it still
      // being null.
      if (toModulo == null)
      {
        return;
      }

      GestorCarpetas loGestorDeCarpetas = new GestorCarpetas(toModulo);
      loGestorDeCarpetas._GarantizarCarpetasRgpd();

      // The dictionary is rebuilt only after the folders are guaranteed, so every id in it refers
      // to an existing folder.
      diccionarioCarpetas = loGestorDeCarpetas._ToDictionary();
    }

    internal static void crearRegistrosParaGestionAccesos()
    {
      String lcSql = String.Empty;

      // Registers every RGPD screen and listing for access control. The NOT IN filter skips names
      // already in MODULOS, so running this again adds no duplicates. The listing screen is cast
      // to the width of the MANTES column so that both halves of the UNION have compatible types.
      DB.SQLExec
      (
        $@"insert into {DB.SQLDatabase("GESTION", "MODULOS")} (NOMBRE, DESCRIPCIO, EXE) 
           SELECT DATOS.PANTALLA, DATOS.NOMBRE, DATOS.EXE
           FROM 
           (
             SELECT pantalla, nombre, 'RGPD' as EXE 
             FROM {DB.SQLDatabase("RGPD", "MANTES")} 
             UNION 
             SELECT Cast(pantalla as char({DB.SQLAnchuraCampo("RGPD", "MANTES", "PANTALLA")})), nombre, 'RGPD' as EXE 
             FROM {DB.SQLDatabase("RGPD", "LISTADOS")}
           ) AS DATOS 
           WHERE DATOS.PANTALLA NOT IN 
           (SELECT NOMBRE FROM {DB.SQLDatabase("GESTION", "MODULOS")}) "
      );
    }
    #endregion
    #region GESTIÓN HTML

    /// <summary>
    /// Builds one HTML table per category and joins them with blank lines between them. Rows must
    /// come sorted by codcateg, because each category is a contiguous run, so a category that
    /// appears in two separate runs produces two tables.
    /// </summary>
    internal static String _HtmlFromTrataInfo(DataTable tdtDatos, bool tlIncluirPlazoConservacion = false)
    {
      if (tdtDatos.Rows.Count == 0)
      {
        //Simulamos que no encontró registros, pasamos un string vacío
        return "";
      }

      HtmlTable loTableHtml;
      string lcTableRenderHtml = "";
      string lcTablasAImprimir = "";

      String lcColorCabecera = ColorTranslator.ToHtml(Color.WhiteSmoke);

      int lnGrupos = 0;
      int lnRows = 0;
      String lcCategActual = "";

      // Outer loop: each pass starts a new category table at the current row. The inner loop
      // advances lnRows until the category changes, so every row is consumed exactly once.
      while (lnRows < tdtDatos.Rows.Count)
      {
        lcCategActual = Convert.ToString(tdtDatos.Rows[lnRows]["codcateg"]).Trim();

        if(!tlIncluirPlazoConservacion)
        {
          // A ColSpan of -1 leaves the header cell without a colspan.
          loTableHtml = crearTablaHtmlCategoriaCabecSimple("Categoría de información: " + Convert.ToString(tdtDatos.Rows[lnRows]["desc_categ"]).Trim(), ColorTranslator.ToHtml(Color.WhiteSmoke), 800, -1);
        }
        else
        {
          loTableHtml = crearTablaHtmlCategoriaCabecDoble("Categoría de información: " + Convert.ToString(tdtDatos.Rows[lnRows]["desc_categ"]).Trim(), "Plazo conservación (años)", ColorTranslator.ToHtml(Color.WhiteSmoke), 800);
          
        }

        // The category read here is trimmed like lcCategActual, so stored padding does not end
        // the run.
        while (lnRows < tdtDatos.Rows.Count && Convert.ToString(tdtDatos.Rows[lnRows]["codcateg"]).Trim() == lcCategActual)
        {
          if (!tlIncluirPlazoConservacion)
          {
            anadirFilaHtml(loTableHtml, 1, Convert.ToString(tdtDatos.Rows[lnRows]["desc_trata"]).Trim(), "", "", "");
          }
          else
          {
            anadirFilaHtml(loTableHtml, 2, Convert.ToString(tdtDatos.Rows[lnRows]["desc_trata"]).Trim(), Convert.ToString(tdtDatos.Rows[lnRows]["plazo_trata"]).Trim(), "", "Center");
          }

          lnRows++;
        }

        using (StringWriter oSw = new StringWriter())
        {
          loTableHtml.RenderControl(new HtmlTextWriter(oSw));

          lcTableRenderHtml = oSw.ToString();
          // A separator goes only before the second and later tables. For example, 3 categories
          // give table, break, table, break, table.
          lcTablasAImprimir = lcTablasAImprimir + (lnGrupos != 0 ? "<br><br>" : "") + lcTableRenderHtml;          
        }

        lnGrupos++;
      }

      return lcTablasAImprimir;
    }

    /// <summary>
    /// Same category grouping as above, with the actual values stored for one entity. The field
    /// definitions must be sorted by category, then database, then table, so that all fields of a
    /// table are contiguous.
    /// </summary>
    internal static String _HtmlFromCamposTrataInfo(DataTable tdtCamposEntidad, string tcCodigoEntidad)
    {
      if (tdtCamposEntidad.Rows.Count == 0)
      {
        //Simulamos que no encontró registros, pasamos un string vacío
        return "";
      }

      HtmlTable loTableHtml;
      String lcTableRenderHtml = "";
      String lcTablasAImprimir = "";

      String lcCategoriaActual = "";
      String lcNombreBdActual = "";
      String lcNombreTablaActual = "";
      String lcDescTabla = "";
      String lcCampoInstancia = "";

      String lcColorCabecera = ColorTranslator.ToHtml(Color.LightGray);

      bool llCampoInstValido = false;
      int lnGrupos = 0;
      int lnRows = 0;

      while (lnRows < tdtCamposEntidad.Rows.Count)
      {
        lcCategoriaActual = Convert.ToString(tdtCamposEntidad.Rows[lnRows]["codcateg"]).Trim();

        //Genero la tabla por defecto, sólo categorías: Categoría de información, Información, Valor
        loTableHtml = crearTablaHtmlCategoriaCabecSimple("Categoría de información: " + Convert.ToString(tdtCamposEntidad.Rows[lnRows]["desc_categ"]).Trim(), lcColorCabecera, 800, 2);

        while (lnRows < tdtCamposEntidad.Rows.Count && Convert.ToString(tdtCamposEntidad.Rows[lnRows]["codcateg"]).Trim() == lcCategoriaActual)
        {
          lcNombreBdActual = Convert.ToString(tdtCamposEntidad.Rows[lnRows]["basedatos"]).Trim();
          lcNombreTablaActual = Convert.ToString(tdtCamposEntidad.Rows[lnRows]["tabla"]).Trim();
          lcDescTabla = Convert.ToString(tdtCamposEntidad.Rows[lnRows]["desc_tabla"]).Trim();
          lcCampoInstancia = Convert.ToString(tdtCamposEntidad.Rows[lnRows]["campoins"]).Trim();
          // A table with no instance field cannot be filtered by entity, so its field definitions
          // are skipped one row at a time.
          llCampoInstValido = !String.IsNullOrWhiteSpace(lcCampoInstancia);

          //Obtenemos los registros de la entidad actual
          DataTable ldtDatosEntidad = new DataTable();

          if (llCampoInstValido)
          {
            // The entity code is quoted through SQLString. The table, database and column names
            // come from the field definitions themselves.
            DB.SQLExec("select * from " + DB.SQLDatabase(lcNombreBdActual, lcNombreTablaActual) + " where " + lcCampoInstancia + " = " + DB.SQLString(tcCodigoEntidad), ref ldtDatosEntidad);
            // A table with no rows for this entity is treated like one without an instance field,
            // and its definitions are skipped one by one.
            llCampoInstValido = ldtDatosEntidad.Rows.Count > 0;
          }

          //Si hay registros para mostrar...
          if (llCampoInstValido)
          {
            // The helper consumes the whole run of definitions for this table and moves lnRows
            // past it through ref.
            anadirCamposDatosEntidadHtml(loTableHtml, tdtCamposEntidad, ldtDatosEntidad, ref lnRows, lcCategoriaActual, lcNombreBdActual, lcNombreTablaActual, lcDescTabla);
          }
          else
          {
            lnRows++;
          }
        }

        using (StringWriter oSw = new StringWriter())
        {
          loTableHtml.RenderControl(new HtmlTextWriter(oSw));

          lcTableRenderHtml = oSw.ToString();
          lcTablasAImprimir = lcTablasAImprimir + (lnGrupos != 0 ? "<br><br>" : "") + lcTableRenderHtml;
        }

        lnGrupos++;
      }

      return lcTablasAImprimir;
    }

    /// <summary>
    /// Writes every field of every record of one table. Each record rescans the same definition
    /// rows from tnIndiceFila, so the run is traversed once per record, and the index afterwards
    /// points just past the run.
    /// </summary>
    private static void anadirCamposDatosEntidadHtml(HtmlTable tableHtml, DataTable tdtCamposEntidad, DataTable tdtDatosEntidad, ref int tnIndiceFila, string tcCategoria, string tcNombreBd, string tcNombreTabla, string tcDescTabla)
    {
      bool llMostrarCabecera = false;
      bool llCabeceraOK = true;
      string lcDescCampo = "";
      string lcNombreCampo = "";
      string lcValorFunc = "";
      string lcValorCampo = "";
      int lnFila = 0;

      string lcColorCabecera = ColorTranslator.ToHtml(Color.WhiteSmoke);

      foreach (DataRow loRow in tdtDatosEntidad.Rows)
      {
        // Every record starts again at the first definition of the table run.
        lnFila = tnIndiceFila;
        llCabeceraOK = true;

        while (lnFila < tdtCamposEntidad.Rows.Count && Convert.ToString(tdtCamposEntidad.Rows[lnFila]["codcateg"]).Trim() == tcCategoria && Convert.ToString(tdtCamposEntidad.Rows[lnFila]["basedatos"]).Trim() == tcNombreBd && Convert.ToString(tdtCamposEntidad.Rows[lnFila]["tabla"]).Trim() == tcNombreTabla)
        {
          //Descripción del campo
          lcDescCampo = Convert.ToString(tdtCamposEntidad.Rows[lnFila]["desc_campo"]).Trim();
          lcNombreCampo = Convert.ToString(tdtCamposEntidad.Rows[lnFila]["campo"]).Trim();
          lcValorFunc = Convert.ToString(tdtCamposEntidad.Rows[lnFila]["valorfunc"]).Trim();

          lcValorCampo = obtenerValorColumnaDataRow(loRow, lcNombreCampo, lcValorFunc);

          // Empty values are omitted. If every value of the table is empty, not even the table
          // header is written.
          if (!string.IsNullOrWhiteSpace(lcValorCampo))
          {
            //Antes de añadir el primer campo de la entidad al HTML, añadimos la cabecera
            if (!llMostrarCabecera)
            {
              // The table header and the Información/Valor header appear once, just before the
              // first non-empty value. The first record is not preceded by a spacer row.
              anadirCabeceraHtmlSimple(tableHtml, !String.IsNullOrWhiteSpace(tcDescTabla) ? tcDescTabla : tcNombreTabla, 2, lcColorCabecera);
              anadirCabeceraHtmlDoble(tableHtml, "Información", "Valor", 33, 64, lcColorCabecera);
              llMostrarCabecera = true;
              llCabeceraOK = false;
            }

            // From the second record on, a blank row is written before that record's first
            // non-empty value, to separate consecutive records.
            if (llMostrarCabecera && llCabeceraOK)
            {
              anadirFilaHtml(tableHtml, 2, " ", " ");
              llCabeceraOK = false;
            }

            anadirFilaHtml(tableHtml, 2, lcDescCampo, lcValorCampo);
          }

          lnFila++;
        }
      }

      // If tdtDatosEntidad had no rows, lnFila is still 0 here. The caller only calls this method
      // when there are rows.
      tnIndiceFila = lnFila;
    }

    private static HtmlTable crearTablaHtmlCategoriaCabecSimple(String tcTituloCabecera, String tcColorCabecera, int tnAnchoPixels, int tnColSpan)
    {
      HtmlTable loRetorno = new HtmlTable()
      {
        Border = 1,
        CellPadding = 5,
        CellSpacing = 0,
        Width = tnAnchoPixels.ToString().Trim()
      };

      anadirCabeceraHtmlSimple(loRetorno, tcTituloCabecera, tnColSpan, tcColorCabecera);

      return loRetorno;
    }

    private static HtmlTable crearTablaHtmlCategoriaCabecDoble(String tcTituloCabecera1, String tcTituloCabecera2, String tcColorCabecera, int tnAnchoPixels)
    {
      HtmlTable loRetorno = new HtmlTable()
      {
        Border = 1,
        CellPadding = 5,
        CellSpacing = 0,
        Width = tnAnchoPixels.ToString().Trim()
      };

      anadirCabeceraHtmlDoble(loRetorno, tcTituloCabecera1, tcTituloCabecera2, 70, 30, tcColorCabecera);

      return loRetorno;
    }

    private static void anadirCabeceraHtmlSimple(HtmlTable tableHtml, String tcTituloCabecera, int tnColSpan, String tcColorHtml = "")
    {
      HtmlTableRow loFilaTitulo = new HtmlTableRow();

      HtmlTableCell loCeldaTitulo = new HtmlTableCell("th");
      loCeldaTitulo.InnerText = tcTituloCabecera;

      // -1 means no colspan. Any other value is applied as is.
      if (tnColSpan != -1)
      {
        loCeldaTitulo.ColSpan = tnColSpan;
      }
      
      if (String.IsNullOrWhiteSpace(tcColorHtml))
      {
        tcColorHtml = ColorTranslator.ToHtml(Color.WhiteSmoke);
      }

      loCeldaTitulo.BgColor = tcColorHtml;

      loFilaTitulo.Cells.Add(loCeldaTitulo);
      tableHtml.Rows.Add(loFilaTitulo);
    }

    private static void anadirCabeceraHtmlDoble(HtmlTable tableHtml, String tcTituloCabeceraCol1, String tcTituloCabeceraCol2, int tnPrcAnchoCol1, int tnPrcAnchoCol2, String tcColorHtml = "")
    {
      HtmlTableRow loFilaTitulo = new HtmlTableRow();

      HtmlTableCell loCeldaTituloCol1 = new HtmlTableCell("th");
      loCeldaTituloCol1.InnerText = tcTituloCabeceraCol1;

      // A blank colour falls back to WhiteSmoke. After this check the colour is never blank, so
      // the second check below always finds it set.
      if (String.IsNullOrWhiteSpace(tcColorHtml))
      {
        tcColorHtml = ColorTranslator.ToHtml(Color.WhiteSmoke);
      }

      loCeldaTituloCol1.BgColor = tcColorHtml;
      loCeldaTituloCol1.Width = tnPrcAnchoCol1.ToString().Trim() + "%";

      HtmlTableCell loCeldaTituloCol2 = new HtmlTableCell("th");
      loCeldaTituloCol2.InnerText = tcTituloCabeceraCol2;

      if (String.IsNullOrWhiteSpace(tcColorHtml))
      {
        tcColorHtml = ColorTranslator.ToHtml(Color.WhiteSmoke);
      }

      loCeldaTituloCol2.BgColor = tcColorHtml;
      loCeldaTituloCol2.Width = tnPrcAnchoCol2.ToString().Trim() + "%";

      loFilaTitulo.Cells.Add(loCeldaTituloCol1);
      loFilaTitulo.Cells.Add(loCeldaTituloCol2);
      tableHtml.Rows.Add(loFilaTitulo);
    }

    private static void anadirFilaHtml(HtmlTable tableHtml, int tnNumCols, String tcCampoCol1, String tcCampoCol2 = "", String tcAlignCol1 = "", String tcAlignCol2 = "")
    {
      // Only one or two columns are written. A count of zero or less adds nothing, and values
      // above 2 still produce two cells.
      if (tnNumCols <= 0)
      {
        return;
      }

      HtmlTableRow loFilaCampo = new HtmlTableRow();

      if (tnNumCols > 0)
      {
        HtmlTableCell loCeldaCol1 = new HtmlTableCell();

        if (!String.IsNullOrWhiteSpace(tcCampoCol1))
        {
          loCeldaCol1.InnerText = tcCampoCol1;
        }
        else
        {
          // An empty cell gets a non-breaking space so the bordered cell still renders. Other text
          // goes through InnerText and is HTML-encoded.
          loCeldaCol1.InnerHtml = "&nbsp;";
        }

        if (!String.IsNullOrWhiteSpace(tcAlignCol1))
        {
          loCeldaCol1.Align = tcAlignCol1;
        }

        loFilaCampo.Cells.Add(loCeldaCol1);
      }

      if (tnNumCols > 1)
      {
        HtmlTableCell loCeldaCol2 = new HtmlTableCell();

        if (!String.IsNullOrWhiteSpace(tcCampoCol2))
        {
          loCeldaCol2.InnerText = tcCampoCol2;
        }
        else
        {
          loCeldaCol2.InnerHtml = "&nbsp;";
        }

        if (!String.IsNullOrWhiteSpace(tcAlignCol2))
        {
          loCeldaCol2.Align = tcAlignCol2;
        }

        loFilaCampo.Cells.Add(loCeldaCol2);
      }

      tableHtml.Rows.Add(loFilaCampo);
    }

    /// <summary>
    /// Formats a column value for display. Types not listed, and DBNull, give an empty string,
    /// which the caller then omits. A column name that does not exist throws.
    /// </summary>
    private static string obtenerValorColumnaDataRow(DataRow toRow, String tcCampoObtener, String tcFuncionValor)
    {
      string lcRetorno = "";

      Object loCampo = toRow[tcCampoObtener];
      string lcTipo = loCampo.GetType().ToString().Trim().ToLower();

      switch (lcTipo)
      {
        case "system.boolean":
          lcRetorno = ((bool)loCampo) ? "Si" : "No";
          break;

        case "system.datetime":
          DateTime temp = (DateTime)loCampo;
          // Day, month and year are written without zero padding. For example, 5 March 2021 gives
          // "5/3/2021", and the time is added only if it is not midnight, for example "5/3/2021
          // 9:5:0".
          lcRetorno = temp.Day.ToString().Trim() + "/" + temp.Month.ToString().Trim() + "/" + temp.Year.ToString().Trim();

          if (temp.Hour != 0 || temp.Minute != 0 || temp.Second != 0)
          {
            lcRetorno = lcRetorno + " " + temp.Hour.ToString().Trim() + ":" + temp.Minute.ToString().Trim() + ":" + temp.Second.ToString().Trim();
          }

          break;

        case "system.double":
        case "system.decimal":
        case "system.int16":
        case "system.int32":
        case "system.int64":
        case "system.uint16":
        case "system.uint32":
        case "system.uint64":
          // A decimal comma from the culture becomes a dot. For example, 1234,5 gives "1234.5". No
          // thousands separator appears in ToString, so no other comma is affected.
          lcRetorno = loCampo.ToString().Replace(",", ".").Trim();
          break;

        case "system.string":
          lcRetorno = loCampo.ToString().Trim();
          // Single quotes are doubled, so the result can go into an SQL literal. The doubled
          // quotes also appear in displayed text when there is no mapping function.
          lcRetorno = lcRetorno.Replace("'", "''");
          break;
      }

      //Si hay función que mapee
      if (!String.IsNullOrWhiteSpace(tcFuncionValor))
      {
        // The mapping function expects exactly four comma-separated parts, which are passed to
        // SQLValor in the order 1, 2, value, 3, 0. Any other count leaves the formatted value
        // unchanged.
        String[] laParams = tcFuncionValor.Trim().Split(',');

        if(laParams.Count() == 4)
        {
          try
          {
            // If the lookup fails, the error is swallowed and the value formatted above is kept.
            lcRetorno = Convert.ToString(DB.SQLValor(laParams[1], laParams[2], lcRetorno, laParams[3], laParams[0]));
            lcRetorno = lcRetorno.Trim();
          }
          catch (Exception)
          {
          }
        }
      }

      return lcRetorno;
    }

    #endregion
    #endregion
  }
}
