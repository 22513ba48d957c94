/*
 * Saves onboarding data to the ZALLAVIASYS tables and reads news items back from them. Nodes, news
 * items, news categories, guides and guide steps are each written by one method. Each method
 * builds a single SQL string with ew.db.DB and runs it through SQLExec. Every table except the
 * news category table is scoped by the controller's _lnDominio field, which all these methods
 * read. Saving a node always rewrites its tags afterwards. On the read side,
 * SelectConsultaNoticias and ConsultaNoticias build a flat query, and LoadNoticia turns the rows
 * for one news id back into an INoticia with its category, guide and ordered steps.
 */
using System;
using System.Linq;
using CallaBex.Onboarding.Interfaces;
using System.Data;
using CallaBex.Onboarding.Clases;
using ew = brinoria;

namespace CallaBex.Onboarding.Clases
{
    /// <summary>
    /// Clase que gestiona el Onboarding para el entorno Sage 50
    /// </summary>
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        #region NODO

        /// <summary>
        /// Actualiza el nodo seleccionado o lo inserta en caso de que no exista
        /// </summary>
        /// <param name="toNodo">Nodo a actualizar/insertar</param>
        private void InsertUpdateNodo(INodo toNodo)
        {
            // Filled through the out parameter of the UPDATE call. Because of the short-circuit
            // &&, it is only read when SQLExec returns true.
            int lnFilas;

            // Tries an UPDATE keyed by domain and ID first. The INSERT below runs only when the
            // call returns true and reports zero affected rows. When SQLExec returns false,
            // nothing is inserted. IDNODO is a separate column written from _IdNodo; the key is
            // _Id.
            if ((ew.db.DB.SQLExec("UPDATE " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + "" +
                                                 "  SET VERSION = " + ew.db.DB.SQLString(toNodo._Version) + ", " +
                                                     "ORDEN = " + ew.db.DB.SQLString(toNodo._Orden) + ", " +
                                                     "DESCRIP = " + ew.db.DB.SQLString(toNodo._Descripcion) + ", " +
                                                     "ICONO = " + ew.db.DB.SQLString(toNodo._Icono) + ", " +
                                                     "VISIBLE = " + ew.db.DB.SQLString(toNodo._Visible) + ", " +
                                                     "CADUCIDAD = " + ew.db.DB.SQLString(toNodo._Caducidad) + ", " +
                                                     "IDACCION = " + ew.db.DB.SQLString(toNodo._Accion._Tipo) + ", " +
                                                     "DOCUMENTO = " + ew.db.DB.SQLString(toNodo._Accion._Documento) + ", " +
                                                     "IDCAT = " + ew.db.DB.SQLString(toNodo._Categoria) + ", " +
                                                     "IDKEY = " + ew.db.DB.SQLString(toNodo._IdKey) + ", " +
                                                     "IDNODO = " + ew.db.DB.SQLString(toNodo._IdNodo) + ", " +
                                                     "MAXNODOS = " + ew.db.DB.SQLString(toNodo._MaxNodos) + ", " +
                                                     "MODIFIED = " + ew.db.DB.SQLString(toNodo._FechaUpdate) + ", " +
                                                     "COLOR = " + ew.db.DB.SQLString(toNodo._Color) + ", " +
                                                     "COMPILACIO = " + ew.db.DB.SQLString(toNodo._Compilacion) + "" +
                                                 "  WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNodo._Id), out lnFilas)) && (lnFilas == 0))
            {
                // Writes the same values as the UPDATE, plus the dominio and id key columns that
                // the UPDATE only used in its WHERE.
                ew.db.DB.SQLExec("Insert Into " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + "" +
                                                                     "(dominio, id, version, orden, descrip, icono, visible, caducidad, idaccion,documento, idcat, idkey, idnodo, maxnodos, modified, color, compilacio)" +
                                                                    " Values(" + ew.db.DB.SQLString(_lnDominio) + ", " + ew.db.DB.SQLString(toNodo._Id) + ", " + ew.db.DB.SQLString(toNodo._Version) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._Orden) + ", " + ew.db.DB.SQLString(toNodo._Descripcion) + ", " + ew.db.DB.SQLString(toNodo._Icono) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._Visible) + ", " + ew.db.DB.SQLString(toNodo._Caducidad) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._Accion._Tipo) + ", " + ew.db.DB.SQLString(toNodo._Accion._Documento) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._Categoria) + ", " + ew.db.DB.SQLString(toNodo._IdKey) + ", " + ew.db.DB.SQLString(toNodo._IdNodo) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._MaxNodos) + ", " + ew.db.DB.SQLString(toNodo._FechaUpdate) + ", " +
                                                                            ew.db.DB.SQLString(toNodo._Color) + ", " + ew.db.DB.SQLString(toNodo._Compilacion) + " )");
            }

            // Tags are rewritten on every call, whether the node row was updated, inserted or
            // neither.
            InsertUpdateEtiqueta(toNodo);
        }

        /// <summary>
        /// Borra las etiquetas del nodo y vuelve a insertar las que tiene informadas
        /// </summary>
        /// <param name="toNodo">Nodo cuyas etiquetas se guardan</param>
        private void InsertUpdateEtiqueta(INodo toNodo)
        {
            // Removes every tag for this node in the domain before reinserting. Tags are matched
            // on IDNODO = toNodo._Id, not on _IdNodo. Calling this twice therefore leaves the same
            // set of rows rather than duplicates.
            ew.db.DB.SQLExec("DELETE FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + "" +
                                              "   WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and IDNODO = " + ew.db.DB.SQLString(toNodo._Id));

            // The comma list is split without trimming. For example, "a,,b, c" yields "a", "", "b"
            // and " c". The empty piece is skipped, and " c" is stored with its leading space. A
            // null _Etiquetas would throw here, after the DELETE has already run.
            foreach (string lcEtiqueta in toNodo._Etiquetas.Split(',').ToList())
            {
                // Skips empty and whitespace-only pieces, so a trailing comma or an empty tag
                // string inserts nothing.
                if (!string.IsNullOrWhiteSpace(lcEtiqueta))
                {
                    // Each tag row is stamped with _FechaEtiqueta, not the node's _FechaUpdate.
                    ew.db.DB.SQLExec("Insert Into " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + "" +
                                                                         "(dominio, descrip, idnodo, modified)" +
                                                                        " Values(" + ew.db.DB.SQLString(_lnDominio) + ", " + ew.db.DB.SQLString(lcEtiqueta) + ", " +
                                                                                    ew.db.DB.SQLString(toNodo._Id) + ", " + ew.db.DB.SQLString(toNodo._FechaEtiqueta) + " )");
                }
            }
        }

        #endregion NODO 

        #region NOTICIAS
        /// <summary>
        /// Actualiza la noticia seleccionada o la inserta en caso de que no exista
        /// </summary>
        /// <param name="toNoticia">Noticia a insertar/actualizar</param>
        /// <param name="tlActFechas">Actualizar también las fechas mínima y máxima</param>
        private void InsertUpdateNoticia(INoticia toNoticia, bool tlActFechas = false)
        {
            // A null news item writes nothing and raises no error.
            if (toNoticia is null)
            {
                return;
            }
            string lcConsulta = "";

            // When tlActFechas is false, FECHA_MIN is never touched on update, and FECHA_MAX is
            // set only if it has a value. For example, with _FechaMax null and tlActFechas false,
            // lcActFechas is "" and both stored dates are kept. With tlActFechas true, both dates
            // are written, even when null.
            if (tlActFechas == false)
            {
                if (toNoticia._FechaMax.HasValue)
                {
                    lcConsulta = "FECHA_MAX = " + ew.db.DB.SQLString(toNoticia._FechaMax) + ",";
                }
            }
            //insertamos/actualizamos noticias USUARIO
            string lcActFechas = tlActFechas ? "FECHA_MIN = " + ew.db.DB.SQLString(toNoticia._FechaMin) + ", FECHA_MAX = " + ew.db.DB.SQLString(toNoticia._FechaMax) + "," : lcConsulta;

            // A single T-SQL batch chooses between UPDATE and INSERT by checking for the row by
            // domain and ID. lcActFechas is spliced in after VISIBLE and ends with its own comma,
            // so IDCAT still follows a comma when it is empty. The INSERT branch always writes
            // fecha_min and fecha_max, whatever tlActFechas says.
            ew.db.DB.SQLExec(@"
                          IF EXISTS(SELECT * FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @" 
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticia._Id) + @") 
                             UPDATE " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @" 
                             SET  TITULO = " + ew.db.DB.SQLString(toNoticia._Titulo) + ", DESCRIP = " + ew.db.DB.SQLString(toNoticia._Descripcion) + @",
                                  ICONO = " + ew.db.DB.SQLString(toNoticia._Icono) + ", IMAGEN = " + ew.db.DB.SQLString(toNoticia._Imagen) + @",                          
                                  URL = " + ew.db.DB.SQLString(toNoticia._Url) + @",
                                  VERSION = " + ew.db.DB.SQLString(toNoticia._Version) + @",
                                  IDGUIA = " + ew.db.DB.SQLString(toNoticia._IdGuia) + ", VISIBLE = " + ew.db.DB.SQLString(toNoticia._Visible) + "," + lcActFechas + @"
                                  IDCAT = " + ew.db.DB.SQLString(toNoticia._IdCategoria) + ", NOTIDPARENT = " + ew.db.DB.SQLString(toNoticia._NoticiaIdParent) + @", 
                                  NOTDIASVAL = " + ew.db.DB.SQLString(toNoticia._NoticiaDiasValidez) + ", NOTDIASANT = " + ew.db.DB.SQLString(toNoticia._NoticiaDiasAnterior) + ", IDKEY = " + ew.db.DB.SQLString(toNoticia._IdKey) + @",
                                  MODIFIED = " + ew.db.DB.SQLString(toNoticia._FechaUpdate) + ", DIASNUEVA = " + ew.db.DB.SQLString(toNoticia._DiasNueva) + ", ALTO = " + ew.db.DB.SQLString(toNoticia._Alto) + ", ANCHO = " + ew.db.DB.SQLString(toNoticia._Ancho) + @",
                                  TEMATICA = " + ew.db.DB.SQLString(toNoticia._Tematica) + ", FORMACION = " + ew.db.DB.SQLString(toNoticia._Formacion) + @",
                                  POPUP = " + ew.db.DB.SQLString(toNoticia._Popup) + @"
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticia._Id) + @"
                          ELSE
                             INSERT INTO " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @"
                                         (dominio, id, titulo, descrip, icono, imagen, url, idguia, visible, fecha_min, fecha_max, idcat, notidparent, notdiasval,
                                          notdiasant, idkey, modified, diasnueva, alto, ancho, version,tematica,formacion,popup)
                             VALUES(" + ew.db.DB.SQLString(_lnDominio) + ", " + ew.db.DB.SQLString(toNoticia._Id) + ", " + ew.db.DB.SQLString(toNoticia._Titulo) + ", " + ew.db.DB.SQLString(toNoticia._Descripcion) + @",
                                    " + ew.db.DB.SQLString(toNoticia._Icono) + "," + ew.db.DB.SQLString(toNoticia._Imagen) + @",
                                    " + ew.db.DB.SQLString(toNoticia._Url) + ", " + ew.db.DB.SQLString(toNoticia._IdGuia) + " , " + ew.db.DB.SQLString(toNoticia._Visible) + @",
                                    " + ew.db.DB.SQLString(toNoticia._FechaMin) + ", " + ew.db.DB.SQLString(toNoticia._FechaMax) + ", " + ew.db.DB.SQLString(toNoticia._IdCategoria) + @", 
                                    " + ew.db.DB.SQLString(toNoticia._NoticiaIdParent) + ", " + ew.db.DB.SQLString(toNoticia._NoticiaDiasValidez) + ", " + ew.db.DB.SQLString(toNoticia._NoticiaDiasAnterior) + ", " + ew.db.DB.SQLString(toNoticia._IdKey) + @", 
                                    " + ew.db.DB.SQLString(toNoticia._FechaUpdate) + ", " + ew.db.DB.SQLString(toNoticia._DiasNueva) + ", " + ew.db.DB.SQLString(toNoticia._Alto) + ", " + ew.db.DB.SQLString(toNoticia._Ancho) + @", 
                                    " + ew.db.DB.SQLString(toNoticia._Version) + "," + ew.db.DB.SQLString(toNoticia._Tematica) + "," + ew.db.DB.SQLString(toNoticia._Formacion) + "," + ew.db.DB.SQLString(toNoticia._Popup) + ")");
        }

        /// <summary>
        /// Actualiza la categoria de noticias seleccionada o la inserta en caso de que no exista
        /// </summary>
        /// <param name="toCatNot">Categoria a insertar/actualizar</param>
        private void InsertUpdateCategoriaNoticia(INoticiaCategoria toCatNot)
        {
            // Categories are looked up and written by ID alone, with no DOMINIO column. One
            // category row is therefore shared by the news of every domain.
            ew.db.DB.SQLExec(@"
                          IF EXISTS(SELECT * FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAN") + @" 
                             WHERE ID = " + ew.db.DB.SQLString(toCatNot._Id) + @") 
                             UPDATE " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAN") + @" 
                             SET NOMBRE = " + ew.db.DB.SQLString(toCatNot._Nombre) + ", ICONO = " + ew.db.DB.SQLString(toCatNot._Icono) + @", 
                                 OBLIGATORIO = " + ew.db.DB.SQLString(toCatNot._Obligatorio) + ", VISIBLE = " + ew.db.DB.SQLString(toCatNot._Visible) + @",
                                 DESCRIP = " + ew.db.DB.SQLString(toCatNot._Descripcion) + ", MODIFIED = " + ew.db.DB.SQLString(toCatNot._FechaUpdate) + @"
                             WHERE ID = " + ew.db.DB.SQLString(toCatNot._Id) + @"
                          ELSE
                             INSERT INTO " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAN") + @"
                                         (id, nombre, icono, obligatorio, visible, modified, descrip)
                             VALUES(" + ew.db.DB.SQLString(toCatNot._Id) + ", " + ew.db.DB.SQLString(toCatNot._Nombre) + ", " + ew.db.DB.SQLString(toCatNot._Icono) + @",  
                                    " + ew.db.DB.SQLString(toCatNot._Obligatorio) + ", " + ew.db.DB.SQLString(toCatNot._Visible) + ", " + ew.db.DB.SQLString(toCatNot._FechaUpdate) + @",
                                    " + ew.db.DB.SQLString(toCatNot._Descripcion) + ")");
        }

        /// <summary>
        /// Actualiza la guia de noticias seleccionada o la inserta en caso de que no exista
        /// </summary>
        /// <param name="toNoticiaGuia">Guia de noticia a insertar/actualizar</param>
        private void InsertUpdateGuia(INoticiaGuia toNoticiaGuia)
        {
            // Guides are keyed by domain and ID. _Visible is an int converted through
            // ConvertIntToBoolean, so only 1 is stored as visible; 0, 2 or -1 are stored as not
            // visible.
            ew.db.DB.SQLExec(@"
                          IF EXISTS(SELECT * FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_C") + @" 
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticiaGuia._Id) + @") 
                             UPDATE " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_C") + @" 
                             SET NOMBRE = " + ew.db.DB.SQLString(toNoticiaGuia._Nombre) + ", VISIBLE = " + ew.db.DB.SQLString(ConvertIntToBoolean(toNoticiaGuia._Visible)) + ", ANCHO = " + ew.db.DB.SQLString(toNoticiaGuia._Ancho) + @", 
                                  ALTO = " + ew.db.DB.SQLString(toNoticiaGuia._Alto) + ", MODIFIED = " + ew.db.DB.SQLString(toNoticiaGuia._FechaUpdate) + @"
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticiaGuia._Id) + @"
                          ELSE
                             INSERT INTO " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_C") + @"
                                         (dominio, id, nombre, visible, ancho, alto, modified)
                             VALUES(" + ew.db.DB.SQLString(_lnDominio) + ", " + ew.db.DB.SQLString(toNoticiaGuia._Id) + ", " + ew.db.DB.SQLString(toNoticiaGuia._Nombre) + @",  
                                         " + ew.db.DB.SQLString(ConvertIntToBoolean(toNoticiaGuia._Visible)) + ", " + ew.db.DB.SQLString(toNoticiaGuia._Ancho) + ", " + ew.db.DB.SQLString(toNoticiaGuia._Alto) + ", " + ew.db.DB.SQLString(toNoticiaGuia._FechaUpdate) + ")");
        }

        /// <summary>
        /// Actualiza el paso de la guia de noticias seleccionado o lo inserta en caso de que no exista
        /// </summary>
        /// <param name="toNoticiaGuiaPasos">Paso de la guia de noticia a insertar/actualizar</param>
        private void InsertUpdateGuiaPasos(INoticiaGuiaPasos toNoticiaGuiaPasos)
        {
            // The outer IF checks that the parent guide exists in this domain. The ELSE pairs with
            // the inner IF, so when the guide exists the step is updated or inserted by domain and
            // step ID. When the guide is missing, nothing is written. The step lookup ignores
            // IDGUIA, so the UPDATE can move an existing step to another guide.
            ew.db.DB.SQLExec(@"
                          IF EXISTS(SELECT * FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_C") + @" 
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._IdGuia) + @") 
                             IF EXISTS(SELECT * FROM " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_D") + @" 
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Id) + @") 
                             UPDATE " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_D") + @" 
                             SET IDGUIA = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._IdGuia) + ", ORDEN = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Orden) + @", 
                                  DESCRIP = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Descripcion) + @",
                                  VISIBLE = " + ew.db.DB.SQLString(ConvertIntToBoolean(toNoticiaGuiaPasos._Visible)) + @",
                                  HTML = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Html) + ", URL = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Url) + ", MODIFIED = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._FechaUpdate) + @"
                             WHERE DOMINIO = " + ew.db.DB.SQLString(_lnDominio) + " and ID = " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Id) + @"
                          ELSE
                             INSERT INTO " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_D") + @"
                                         (dominio, idguia, id, visible, orden, html, url, modified, descrip)
                             VALUES(" + ew.db.DB.SQLString(_lnDominio) + ", " + ew.db.DB.SQLString(toNoticiaGuiaPasos._IdGuia) + ", " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Id) + @",  
                                         " + ew.db.DB.SQLString(ConvertIntToBoolean(toNoticiaGuiaPasos._Visible)) + "," + ew.db.DB.SQLString(toNoticiaGuiaPasos._Orden) + ", " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Html) + ", " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Url) + @", 
                                         " + ew.db.DB.SQLString(toNoticiaGuiaPasos._FechaUpdate) + ", " + ew.db.DB.SQLString(toNoticiaGuiaPasos._Descripcion) + ")");
        }

        /// <summary>
        /// COnsulta de noticias
        /// </summary>
        /// <returns>Sentencia SQL de consulta de noticias</returns>
        private string SelectConsultaNoticias()
        {
            // This value is compared to noti.version through SQLIif, inside the returned text. The
            // text ends in an open WHERE clause with no ORDER BY. This lets callers such as
            // ConsultaNoticias append further "and ..." conditions directly.
            string lcDbComunes = sage._50.VersionNumber._Sage50Version;
            // The query returns one row per visible step of a news item's guide, with the news and
            // category columns repeated on each row. A news item with idguia = 0 yields a single
            // row with id_guia_d = -1, which LoadNoticia uses as the "no step" marker. The inner
            // join drops news whose category is missing or hidden. The WHERE test on
            // guia_d.visible means a news item with a guide appears only if that guide is visible
            // and has at least one visible step. Steps are joined by guide id within the same
            // domain. Any version other than the current one comes back as ''.
            return @"
                           Select noti.id as noti_id, noti.titulo, noti.descrip, noti.icono, noti.imagen, 
                                    noti.url, noti.visible, noti.fecha_min,noti.fecha_max, noti.notidparent, noti.notdiasval, noti.notdiasant, noti.idkey, noti.diasnueva, noti.modified, noti.idcat, 
                                    noti.alto, noti.ancho, noti.created, 
                                    " + ew.db.DB.SQLIif("noti.version = " + ew.db.DB.SQLString(lcDbComunes) + " ", "noti.version", "''") + @" as version, 
                                    noti.tematica, noti.formacion, 
                                    can.nombre as nombre_cat, can.descrip as descrip_cat, can.icono as icono_cat, can.obligatorio as obligatorio_cat, 
                                    can.visible as visible_cat, can.modified as modified_cat,
                                    noti.idguia, coalesce(guia.nombre, '') as nombre_guia, coalesce(guia.ancho, 0) as ancho_guia, coalesce(guia.alto, 0) as alto_guia, guia.modified as modified_guia, 
                                    coalesce(guia_d.id, -1) as id_guia_d, coalesce(guia_d.orden, 0) as orden_guia_d, coalesce(guia_d.html, '') as html_guia_d,
                                    coalesce(guia_d.modified,null) as modified_guia_d, coalesce(guia_d.descrip, '') as descrip_guia_d, coalesce(guia_d.url, '') as url_guia_d,
                                    noti.popup
                           From " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOT") + @" noti 
                           Inner Join " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAN") + @" can On noti.idcat = can.id and can.visible = 1 
                           Left Join " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_C") + @" guia On noti.dominio = guia.dominio and noti.idguia = guia.id 
                           Left Join " + ew.db.DB.SQLDatabase("ZALLAVIASYS", "ONBORDGUIA_D") + @" guia_d On guia.dominio = guia_d.dominio and guia.id = guia_d.idguia and guia_d.visible = 1
                           Where noti.dominio = " + ew.db.DB.SQLString(_lnDominio) + @"  and noti.visible = 1
                           and((guia.visible = 1 and noti.idguia != 0 and guia_d.visible = 1) or(noti.idguia = 0))";
        }

        /// <summary>
        /// Retornamos la consulta de las noticias con la pantalla que le pasen.
        /// </summary>
        private string ConsultaNoticias(string tcPantallaNoticias)
        {
            //El idkey (la pantalla) identifica las noticias a mostrar
            return @"
                           " + SelectConsultaNoticias() + @"                            
                           and UPPER(noti.idkey) = " + ew.db.DB.SQLString(tcPantallaNoticias.ToUpper());
        }

        /// <summary>
        /// Only the value 1 maps to true; 0, negative numbers and any other value map to false. The
        /// guide and step writers use it for their int _Visible fields.
        /// </summary>
        private bool ConvertIntToBoolean(int tnValor)
        {
            if (tnValor == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Cargar Noticia
        /// </summary>
        /// <param name="tnIdNoticia">Id de la noticia a cargar</param>
        /// <param name="tdtInf">Datos obtenidos de la consulta de noticias</param>
        /// <returns>Noticia cargada o null si no se encuentra</returns>
        private INoticia LoadNoticia(int tnIdNoticia, DataTable tdtInf)
        {
            DataTable ldt = new DataTable();
            // One news item can span several rows, one per visible guide step. This picks every
            // row whose noti_id matches.
            EnumerableRowCollection<DataRow> loFilas = tdtInf.AsEnumerable().Where(dr => dr.Field<int>("noti_id") == tnIdNoticia);
            // CopyToDataTable throws on an empty sequence. The no-match case therefore uses Clone,
            // which copies only the schema and leaves a table with zero rows.
            ldt = loFilas.Any() ? loFilas.CopyToDataTable() : tdtInf.Clone();

            // An id absent from the query result returns null instead of an empty news object.
            if (ldt.Rows.Count == 0)
            {
                ldt.Clear();
                ldt = null;
                return null;
            }

            // Scalar fields are read from the first row, since the news, category and guide
            // columns repeat on every step row. _Fecha is set to the current time, not read from
            // the data. Nullable dates rely on Convert.ToString turning DBNull into "", so a NULL
            // fecha_max gives _FechaMax = null. The guide is built from the full tdtInf, not from
            // the filtered copy.
            Interfaces.INoticia loNoticia = new Noticia()
            {
                _Id = Convert.ToInt32(ldt.Rows[0]["noti_id"]),
                _Titulo = Convert.ToString(ldt.Rows[0]["titulo"]),
                _Descripcion = Convert.ToString(ldt.Rows[0]["descrip"]),
                _Icono = Convert.ToString(ldt.Rows[0]["icono"]),
                _Imagen = Convert.ToString(ldt.Rows[0]["imagen"]),
                _Fecha = DateTime.Now,
                _Url = Convert.ToString(ldt.Rows[0]["url"]),
                _Visible = Convert.ToBoolean(ldt.Rows[0]["visible"]),
                _FechaMin = !string.IsNullOrWhiteSpace(Convert.ToString(ldt.Rows[0]["fecha_min"])) ? Convert.ToDateTime(ldt.Rows[0]["fecha_min"]) : null,
                _FechaMax = !string.IsNullOrWhiteSpace(Convert.ToString(ldt.Rows[0]["fecha_max"])) ? Convert.ToDateTime(ldt.Rows[0]["fecha_max"]) : null,
                _NoticiaIdParent = Convert.ToInt32(ldt.Rows[0]["notidparent"]),
                _NoticiaDiasValidez = Convert.ToInt32(ldt.Rows[0]["notdiasval"]),
                _NoticiaDiasAnterior = Convert.ToInt32(ldt.Rows[0]["notdiasant"]),
                _IdKey = Convert.ToString(ldt.Rows[0]["idkey"]),
                _DiasNueva = Convert.ToInt32(ldt.Rows[0]["diasnueva"]),
                _IdCategoria = Convert.ToInt32(ldt.Rows[0]["idcat"]),
                _Categoria = LoadNoticiaCategoria(ldt.Rows[0]),
                _IdGuia = Convert.ToInt32(ldt.Rows[0]["idguia"]),
                _Guia = LoadNoticiaGuia(Convert.ToInt32(ldt.Rows[0]["idguia"]), tdtInf),
                _FechaUpdate = Convert.ToDateTime(ldt.Rows[0]["modified"]),
                _Alto = Convert.ToInt32(ldt.Rows[0]["alto"]),
                _Ancho = Convert.ToInt32(ldt.Rows[0]["ancho"]),
                _Version = Convert.ToString(ldt.Rows[0]["version"]),
                _FechaCreated = !string.IsNullOrWhiteSpace(Convert.ToString(ldt.Rows[0]["created"])) ? Convert.ToDateTime(ldt.Rows[0]["created"]) : null,

                _Formacion = Convert.ToBoolean(ldt.Rows[0]["formacion"]),
                _Tematica = Convert.ToString(ldt.Rows[0]["tematica"]),

                //Indica si la noticia se muestra también como popup
                _Popup = Convert.ToBoolean(ldt.Rows[0]["popup"])
            };
            // Steps are added only when a guide was built. Rows with id_guia_d = -1 mark a news
            // item with no step and are skipped. For example, rows with orden_guia_d 2, -1-marked
            // and 1 add the step with order 1, then the one with order 2.
            if (loNoticia._Guia != null)
            {
                foreach (DataRow dr in ldt.AsEnumerable().Where(row => row.Field<int>("id_guia_d") != -1).OrderBy(row => row.Field<int>("orden_guia_d")))
                {
                    loNoticia._Guia._Pasos.Add(LoadNoticiaGuiaPasos(dr));
                }
            }
            // This check applies to a non-HTTP URL containing "IDNOTIFICA=". The text before the
            // first ';' must equal ew.db.DB.DbComunes. A URL with no ';' is treated as matching.
            // For example, "X;IDNOTIFICA=5" keeps the news only if DbComunes is "X".
            if (!loNoticia._EsUrlHttp() && loNoticia._Url.Contains("IDNOTIFICA="))
            {
                // When there is no ';', DbComunes itself is used as the prefix, so the comparison
                // below passes.
                string lcOpciones = loNoticia._Url.Contains(";") ? loNoticia._Url.Substring(0, loNoticia._Url.IndexOf(";")) : ew.db.DB.DbComunes;

                // A mismatch drops the whole news item, and the caller receives null as if the id
                // had not been found.
                if (lcOpciones != ew.db.DB.DbComunes)
                {
                    ldt.Clear();
                    ldt = null;
                    return null;
                }
            }

            // Only the local copy or clone is cleared here. tdtInf is left intact, so it can be
            // reused for other ids.
            ldt.Clear();
            ldt = null;

            return loNoticia;
        }

        #endregion NOTICIAS
    }
}
