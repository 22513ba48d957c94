/*
 * Turns rows of guide, guide-step and news-category tables into onboarding objects, copies
 * categories, and fills in and shows a question dialog. It also defines serializable holders for
 * per-screen and per-user help settings, and a JavaScriptSerializer converter for DateTime values.
 * LoadNoticiaGuia filters a shared table by guide id and takes the guide header from the first
 * step in order. LoadNoticiaGuiaPasos maps one step per row. ShowMessageboxPrepare fills the texts
 * of an IQuestionMessage, and ShowMessagebox then shows them and writes the answer back into that
 * same object. Both settings holders snapshot an IAyudaContextual and keep only the ids of
 * categories whose _Presentar is false.
 */
using CallaBex.Onboarding.Interfaces;
using CallaBex.SII.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using Newtonsoft.Json;

namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50
    {
        /// <summary>
        /// Returns null when tnIdGuia is 0, when no row matches, or when the matching row with the
        /// lowest orden_guia_d has a blank nombre_guia. Otherwise that lowest-order row supplies
        /// every header field. For example, rows for guide 7 with orden 3 and orden 1 give a header
        /// read from the orden 1 row. Field&lt;int&gt; throws if idguia or orden_guia_d holds
        /// DBNull, so both columns must always be filled.
        /// </summary>
        private INoticiaGuia LoadNoticiaGuia(int tnIdGuia, DataTable tdtInf)
        {
            DataTable ldtAux;
            if (tnIdGuia == 0)
                return null;

            ldtAux = new DataTable();
            OrderedEnumerableRowCollection<DataRow> lqFilas = tdtInf.AsEnumerable().Where(dr => dr.Field<int>("idguia") == tnIdGuia).OrderBy(dr => dr.Field<int>("orden_guia_d"));
            // CopyToDataTable throws on an empty sequence, so an empty clone with the same schema
            // is used instead. The row-count test below can then treat "no match" like any other
            // missing guide.
            ldtAux = lqFilas.Any() ? lqFilas.CopyToDataTable() : tdtInf.Clone();
            // A guide whose first step row has an empty or whitespace name is treated as not
            // existing, just as if it had no rows.
            if (ldtAux.Rows.Count == 0 || (ldtAux.Rows.Count > 0 && string.IsNullOrWhiteSpace(Convert.ToString(ldtAux.Rows[0]["nombre_guia"]))))
            {
                ldtAux.Clear();
                ldtAux = null;
                return null;
            }

            return new NoticiaGuia
            {
                _Id = Convert.ToInt32(ldtAux.Rows[0]["idguia"]),
                _Nombre = Convert.ToString(ldtAux.Rows[0]["nombre_guia"]),
                _Alto = Convert.ToInt32(ldtAux.Rows[0]["alto_guia"]),
                _Ancho = Convert.ToInt32(ldtAux.Rows[0]["ancho_guia"]),
                _FechaUpdate = Convert.ToDateTime(ldtAux.Rows[0]["modified_guia"])
            };
        }

        /// <summary>
        /// Maps one guide-step row with no null handling. Convert.ToInt32 and Convert.ToDateTime
        /// throw on DBNull, while the string columns come back as an empty string when they hold
        /// DBNull.
        /// </summary>
        private INoticiaGuiaPasos LoadNoticiaGuiaPasos(DataRow tdrNotDet)
        {
            return new NoticiaGuiaPasos
            {
                _IdGuia = Convert.ToInt32(tdrNotDet["idguia"]),
                _Id = Convert.ToInt32(tdrNotDet["id_guia_d"]),
                _Orden = Convert.ToInt32(tdrNotDet["orden_guia_d"]),
                _Html = Convert.ToString(tdrNotDet["html_guia_d"]),
                _FechaUpdate = Convert.ToDateTime(tdrNotDet["modified_guia_d"]),
                _Descripcion = Convert.ToString(tdrNotDet["descrip_guia_d"]),
                _Url = Convert.ToString(tdrNotDet["url_guia_d"])
            };
        }

        /// <summary>
        /// Maps one category row. _Presentar and _VisiblePorUsuario are not read from the row, so
        /// they keep whatever value a new NoticiaCategoria starts with.
        /// </summary>
        private INoticiaCategoria LoadNoticiaCategoria(DataRow tdrCatNot)
        {
            return new NoticiaCategoria
            {
                _Id = Convert.ToInt32(tdrCatNot["idcat"]),
                _Nombre = Convert.ToString(tdrCatNot["nombre_cat"]),
                _Descripcion = Convert.ToString(tdrCatNot["descrip_cat"]),
                _Icono = Convert.ToString(tdrCatNot["icono_cat"]),
                _Obligatorio = Convert.ToBoolean(tdrCatNot["obligatorio_cat"]),
                _Visible = Convert.ToBoolean(tdrCatNot["visible_cat"]),
                _FechaUpdate = Convert.ToDateTime(tdrCatNot["modified_cat"])
            };
        }

        /// <summary>
        /// Builds a new object field by field, so later changes to the copy's flags leave the
        /// source untouched. Unlike LoadNoticiaCategoria, it also carries over _Presentar and
        /// _VisiblePorUsuario. Any new field added to INoticiaCategoria must be added here too, or
        /// copies will silently lose it.
        /// </summary>
        private INoticiaCategoria CopiarNoticiaCategoria(INoticiaCategoria toNoticiaCategoriaOrigen)
        {
            return new NoticiaCategoria
            {
                _Id = toNoticiaCategoriaOrigen._Id,
                _Nombre = toNoticiaCategoriaOrigen._Nombre,
                _Descripcion = toNoticiaCategoriaOrigen._Descripcion,
                _Icono = toNoticiaCategoriaOrigen._Icono,
                _Obligatorio = toNoticiaCategoriaOrigen._Obligatorio,
                _Visible = toNoticiaCategoriaOrigen._Visible,
                _FechaUpdate = toNoticiaCategoriaOrigen._FechaUpdate,
                _Presentar = toNoticiaCategoriaOrigen._Presentar,
                _VisiblePorUsuario = toNoticiaCategoriaOrigen._VisiblePorUsuario
            };
        }

        /// <summary>
        /// Only question id 1 gets its question, checkbox and caption texts set here. Any other id
        /// is left as it came in, so its texts must already be set before ShowMessagebox.
        /// </summary>
        private void ShowMessageboxPrepare(ref IQuestionMessage toQuestion)
        {
            if (toQuestion._Id == 1)
            {
                toQuestion._TextQuestion = "Si continua se marcarán como leídas todas las noticias pendientes de leer. ¿Estás seguro de marcar las noticias como leídas?";
                toQuestion._TextCheck = "Marcar como leídas las noticias Nuevas";
                toQuestion._Caption = "Marcar noticias como leídas";
            }
        }

        /// <summary>
        /// Shows an OK/Cancel dialog with the prepared texts and stores both the pressed button and
        /// the checkbox state on the same question. The checkbox is read inside the using block
        /// because the form is disposed when the block ends.
        /// </summary>
        private void ShowMessagebox(ref IQuestionMessage toQuestion)
        {
            using (brinoria.formul.Forms.MessageBoxTactil lofrmQuestion = new brinoria.formul.Forms.MessageBoxTactil())
            {
                toQuestion._Result = lofrmQuestion.Show(toQuestion._TextQuestion, toQuestion._TextCheck, toQuestion._Caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                toQuestion._Checked = lofrmQuestion._EwchkGuardar_Checked;
            }
        }

        /// <summary>
        /// Pairs a node id with a nullable seen date. The parameterised constructor sets both
        /// backing fields directly.
        /// </summary>
        internal class DetalleUsrHelp
        {
            private int _nIdNodo;
            public int _IdNodo
            {
                get { return _nIdNodo; }
                set { _nIdNodo = value; }
            }

            private DateTime? _dFechaVisto;
            public DateTime? _FechaVisto
            {
                get { return _dFechaVisto; }
                set { _dFechaVisto = value; }
            }

            public DetalleUsrHelp() { }

            public DetalleUsrHelp(int tnId, DateTime? tdFechaVisto)
            {
                _nIdNodo = tnId;
                _dFechaVisto = tdFechaVisto;
            }
        }

        /// <summary>
        /// Same shape as DetalleUsrHelp plus like and dislike flags. The two-argument constructor
        /// leaves both flags false.
        /// </summary>
        [Serializable]
        internal class NoticiasUsrHelp
        {
            private int _nIdNodo;
            public int _IdNodo
            {
                get { return _nIdNodo; }
                set { _nIdNodo = value; }
            }

            private DateTime? _dFechaVisto;
            public DateTime? _FechaVisto
            {
                get { return _dFechaVisto; }
                set { _dFechaVisto = value; }
            }

            private bool _lLike;
            public bool _Like
            {
                get { return _lLike; }
                set { _lLike = value; }
            }

            private bool _lDislike;
            public bool _Dislike
            {
                get { return _lDislike; }
                set { _lDislike = value; }
            }

            public NoticiasUsrHelp() { }

            public NoticiasUsrHelp(int tnId, DateTime? tdFechaVisto)
            {
                _IdNodo = tnId;
                _FechaVisto = tdFechaVisto;
            }

            public NoticiasUsrHelp(int tnId, DateTime? tdFechaVisto, bool tlLike, bool tlDislike)
            {
                _IdNodo = tnId;
                _FechaVisto = tdFechaVisto;
                _Like = tlLike;
                _Dislike = tlDislike;
            }
        }

        /// <summary>
        /// Per-screen help panel settings: position, height, a do-not-show-again date, hidden
        /// category ids, news state and training display. A new instance starts with news state
        /// Todas and MostrarFormaciones.No. Dispose does nothing, so it only lets the object sit in
        /// a using block.
        /// </summary>
        [Serializable]
        internal class PropiedadesUsrHelp : IDisposable
        {
            private EstadoNoticia eNoticiaEstado = EstadoNoticia.Todas;
            public EstadoNoticia _NoticiaEstado
            {
                get { return eNoticiaEstado; }
                set { eNoticiaEstado = value; }
            }

            private MostrarFormaciones eMostrarFormaciones = MostrarFormaciones.No;
            public MostrarFormaciones _MostrarFormaciones
            {
                get { return eMostrarFormaciones; }
                set { eMostrarFormaciones = value; }
            }

            public int _Top;
            public int _Left;
            public int _Height;
            private DateTime? _dFechaNoVolverMostrar;
            public DateTime? _FechaNoVolverMostrar
            {
                get { return _dFechaNoVolverMostrar; }
                set { _dFechaNoVolverMostrar = value; }
            }
            public List<int> _IdNoticiasCategoriaNoPresentar;

            public PropiedadesUsrHelp() { }

            public PropiedadesUsrHelp(IAyudaContextual toAyudaContextual)
            {
                _Top = toAyudaContextual._Top;
                _Left = toAyudaContextual._Left;
                _Height = toAyudaContextual._Height;

                _FechaNoVolverMostrar = toAyudaContextual._FechaNoVolverMostrar;

                // Keeps only the ids of hidden categories. For example, categories 1, 2 and 3 with
                // only 2 not presented give [2]. This throws if _NoticiaCategoriasPorPantalla or
                // its _Categorias is null.
                _IdNoticiasCategoriaNoPresentar = toAyudaContextual._NoticiaCategoriasPorPantalla._Categorias.Where(c => c._Presentar == false).Select(c => c._Id).AsEnumerable().ToList();

                _NoticiaEstado = toAyudaContextual._NoticiaCategoriasPorPantalla._EstadoNoticia;
                _MostrarFormaciones = toAyudaContextual._MostrarFormaciones;
            }

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Converter that JavaScriptSerializer uses for DateTime and DateTime? once it is
        /// registered. It writes a value as a one-entry dictionary under the key "DateTime" and
        /// reads it back from that same key.
        /// </summary>
        public class JavaScriptSerializer_DateTimeConverter : JavaScriptConverter
        {
            public override IEnumerable<Type> SupportedTypes
            {
                get
                {
                    return new List<System.Type>() { typeof(DateTime), typeof(DateTime?) };
                }
            }

            public override IDictionary<string, object> Serialize(object toObj, JavaScriptSerializer toSerializer)
            {
                Dictionary<string, Object> loDictRet;
                loDictRet = new Dictionary<string, Object>();
                if (toObj == null)
                    return loDictRet;

                try
                {
                    // The format keeps whole seconds only, so a round trip drops milliseconds and
                    // the DateTimeKind. If the cast fails, the error is logged and an empty
                    // dictionary is returned instead of throwing.
                    loDictRet["DateTime"] = ((DateTime)toObj).ToString("yyyy-MM-dd HH:mm:ss").Trim();
                }
                catch (Exception ex) { brinoria.db.DB.Registrar_Error(ex); }

                return loDictRet;
            }

            public override object Deserialize(IDictionary<string, object> toDictSerialice, Type toType, JavaScriptSerializer toSerializer)
            {
                if (toDictSerialice.ContainsKey("DateTime"))
                { 
                    try
                    {
                        // Converts the stored value with Convert.ToDateTime, which parses strings
                        // using the current culture. If conversion fails, the error is logged and
                        // null is returned, the same result as when the key is missing.
                        return Convert.ToDateTime(toDictSerialice["DateTime"]);
                    }
                    catch (Exception ex) { brinoria.db.DB.Registrar_Error(ex); }
                }
                return null;
            }
        }

        /// <summary>
        /// Per-user news preferences; unlike the per-screen class, the default news state here is
        /// NoLeido.
        /// </summary>
        [Serializable]
        internal class PropiedadesUsuario : IDisposable
        {
            private EstadoNoticia eNoticiaEstado = EstadoNoticia.NoLeido;
            public EstadoNoticia _NoticiaEstado
            {
                get { return eNoticiaEstado; }
                set { eNoticiaEstado = value; }
            }

            private MostrarFormaciones eMostrarFormaciones = MostrarFormaciones.No;
            public MostrarFormaciones _MostrarFormaciones
            {
                get { return eMostrarFormaciones; }
                set { eMostrarFormaciones = value; }
            }

            public List<int> _IdNoticiasCategoriaNoPresentar;
            public bool _Configuracion;
            private TematicaNoticias eTematicaNoticia;
            public TematicaNoticias _TematicaNoticia
            {
                get { return eTematicaNoticia; }
                set { eTematicaNoticia = value; }
            }

            public PropiedadesUsuario() { }

            /// <summary>
            /// Takes hidden category ids, news state and theme from _NoticiaCategoriasUsuario
            /// rather than from the per-screen categories. The given configuration flag is stored
            /// as it is.
            /// </summary>
            public PropiedadesUsuario(IAyudaContextual toAyudaContextual, bool tlConfiguracion)
            {
                // Same filter as the per-screen class: only categories with _Presentar false are
                // listed. For example, user categories 4 and 5 with 5 hidden give [5].
                _IdNoticiasCategoriaNoPresentar = toAyudaContextual._NoticiaCategoriasUsuario._Categorias.Where(c => c._Presentar == false).Select(c => c._Id).AsEnumerable().ToList();
                _NoticiaEstado = toAyudaContextual._NoticiaCategoriasUsuario._EstadoNoticia;
                _Configuracion = tlConfiguracion;

                _TematicaNoticia = toAyudaContextual._NoticiaCategoriasUsuario._TematicaNoticia;
            }

            public void Dispose()
            {
            }
        }
    }
}
