/*
 * Base form for listing filter screens. It keeps filter controls by name in _dFiltros, orders them
 * by a weight in _dImportanciaFiltros, and remembers the first control of each filter kind in
 * _oListFilters. A control's weight comes from the FILTROS table in the COMUNES database, which is
 * read once and cached; otherwise a fixed default per control type is used, and the weight is then
 * raised until it is unique. _Grupos_de_Controles_Relacionados uses the presence flags to add
 * family, subfamily and brand filters beside an article filter and to tie the year filter to the
 * date filter. Validation, error display and the window title all work through the attached
 * listing in _Listado and the row in _PropiedadesListado.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.reports;

namespace brinoria.formul.Forms
{
    public class FormFiltro : FormBase
    {
        /// <summary>
        /// Kinds of filter used as keys of _oListFilters; only one control per kind is kept there.
        /// </summary>
        protected enum TypeFilter
        {
            Articulo,
            Familia,
            SubFamilia,
            Marca,
            Ejercicio,
            Fecha
        }

        protected enum GrupoRelacionados
        {
            Todos = 0,
            Articulo,
            Ejercicio
        }

        #region Propiedades
        /// <summary>
        /// Presence flags read by _Grupos_de_Controles_Relacionados. Companion family, subfamily
        /// and brand filters are added only when the article flag is set and _lFiltroArticulosUnico
        /// is not. The year filter is linked to the date filter only when both of those flags are
        /// set.
        /// </summary>
        protected bool _lFiltroArticulosPresente,
             _lFiltroFamiliaPresente,
             _lFiltroSubfamiliaPresente,
             _lFiltroMarcaPresente,
             _lFiltroEjercicioPresente,
             _lFiltroFechaPresente,
             _lFiltroArticulosUnico;

        /// <summary>
        /// Same dictionary as _dOpciones; _ObtenerNombreControl checks it for name clashes when
        /// tbRedefinir is false, and skips the check if it is null.
        /// </summary>
        public Dictionary<string, object> _Opciones
        {
            get { return _dOpciones; }
            set { _dOpciones = value; }
        }
        
        /// <summary>
        /// Same dictionary as _dFiltros, mapping control name to filter control; the year/date link
        /// looks controls up in it by fixed name.
        /// </summary>
        public Dictionary<string, object> _Filtros
        {
            get { return _dFiltros; }
            set { _dFiltros = value; }
        }
        #endregion

        #region Variables
        /// <summary>
        /// First control registered for each filter kind; _AddControlType ignores later ones of the
        /// same kind.
        /// </summary>
        protected Dictionary<TypeFilter, IEwFiltro> _oListFilters = new Dictionary<TypeFilter, IEwFiltro>();
        protected DataRow _drPropiedadesListado;
        protected Dictionary<string, object> _dOpciones = new Dictionary<string, object>();
        /// <summary>
        /// Maps weight to control name, in ascending weight order. SortedList.Add throws on a
        /// duplicate key, so each weight added here must first go through _ObtenerPesoControl,
        /// which steps past taken values.
        /// </summary>
        protected SortedList<int, string> _dImportanciaFiltros = new SortedList<int, string>();
        protected Dictionary<string, object> _dFiltros = new Dictionary<string, object>();

        [DefaultValue(null)]
        public DataRow _PropiedadesListado { get { return _drPropiedadesListado; } set { _drPropiedadesListado = value; } }

        public brinoria.listados.Clases.IListados _Listado;
        public DataTable _Resultados;
        /// <summary>
        /// Cache behind _PesosFiltros; stays null until the first weight lookup.
        /// </summary>
        private DataTable _lPesosFiltros;
        private DataTable _PesosFiltros
        {
            get
            {
                // The weight table is queried once per form instance and reused for every later
                // control, with clase returned lower-cased.
                if (_lPesosFiltros == null)
                {
                    _lPesosFiltros = new DataTable();
                    DB.SQLExec("SELECT peso, LOWER(clase) as clase FROM " + DB.SQLDatabase("COMUNES", "FILTROS"), ref _lPesosFiltros);
                }
                return _lPesosFiltros;
            }
        }

        private System.ComponentModel.IContainer components;
        #endregion

        public FormFiltro()
        {
            InitializeComponent();
        }

        #region Métodos 
        /// <summary>
        /// Cálculo del peso asignado a cada control
        /// </summary>
        /// <param name="toControl">Control que se desea medir</param>
        protected int _ObtenerPesoControl(Control toControl, string tcNombreOriginal = "")
        {
            // Looks up the weight first by the caller's original name, matched as a suffix of
            // clase. If that name is blank or txtpersonalizado, or finds no row, it looks up by
            // the control's type name instead. A table row always wins; without one, each known
            // type has its own default and any other type gets 9900.
            int lnPeso = 9900;
            DataRow[] aoRows = null;
            if (!string.IsNullOrWhiteSpace(tcNombreOriginal) && tcNombreOriginal != "txtpersonalizado") aoRows = _PesosFiltros.Select("clase like " + DB.SQLString("%" + tcNombreOriginal));
            // This fallback also runs when the first lookup was skipped, so aoRows is never null
            // when the switch reads it.
            if ( aoRows == null || aoRows.Length == 0) aoRows = _PesosFiltros.Select("clase like " + DB.SQLString("%" +toControl.GetType().Name));
            // Every case has the same shape and only the default weight differs.
            // txtTipoServDesdeHasta, txtLoteDesdeHasta and txtFiltroLoteMinMax all default to
            // 1500, which the loop below then separates.
            switch (toControl.GetType().Name)
            {
                case "txtEjercicioDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 50;
                    break;
                case "txtFechaDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 100;
                    break;
                case "txtSerieDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 200;
                    break;
                case "txtClienteDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 300;
                    break;
                case "txtCPostalDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 400;
                    break;
                case "txtVendedorDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 500;
                    break;
                case "txtOperariosDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 600;
                    break;
                case "txtAlmacenDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 700;
                    break;
                case "txtObraDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 800;
                    break;
                case "txtFPagoDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 900;
                    break;
                case "txtFamiliaDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1000;
                    break;
                case "txtSubfamDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1100;
                    break;
                case "txtMarcaDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1200;
                    break;
                case "txtArticuloDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1300;
                    break;
                case "txtSerieArtDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1400;
                    break;
                case "txtTipoServDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1500;
                    break;
                case "txtLoteDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1500;
                    break;
                case "txtFiltroLoteMinMax":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1500;
                    break;
                case "txtCaducidadDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1550;
                    break;
                case "txtRutaDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1600;
                    break;
                case "txtTipoFacturacionDesdeHasta":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1700;
                    break;
                case "txtImporteMinMax":
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 1800;
                    break;

                default:
                    if (aoRows.Length > 0) lnPeso = Convert.ToInt32(aoRows[0]["peso"].ToString());
                    else lnPeso = 9900;
                    break;
            }
            // Raises the weight by one until no registered control holds it, so the later
            // _dImportanciaFiltros.Add cannot collide. For example, a date filter with default 100
            // becomes 102 when 100 and 101 are already taken, sorting just after the earlier
            // controls.
            bool lFound = false;
            while (!lFound)
            {
                if (_dImportanciaFiltros.ContainsKey(lnPeso)) lnPeso += 1;
                else lFound = true;
            }

            return lnPeso;
        }

        /// <summary>
        /// With tbRedefinir, a name that is already taken gets the number of existing keys containing
        /// it appended. For example, "txtMarcaDesdeHasta" becomes "txtMarcaDesdeHasta1" when one
        /// such key exists.
        /// </summary>
        protected string _ObtenerNombreControl(string tcNombre, bool tbRedefinir = true)
        {
            // Only a name already present as a key in _Filtros gets a suffix. For example, with
            // txtMarcaDesdeHasta and txtMarcaDesdeHasta1 both present, two keys contain the name,
            // so the result is txtMarcaDesdeHasta2.
            if (tbRedefinir)
            {
                if (_Filtros.ContainsKey(tcNombre))
                {
                    tcNombre += _Filtros.Count(x => x.Key.Contains(tcNombre));
                }
            }
            else
            {
                // FormD splits accented letters into a base letter plus a combining mark. The
                // regex then drops that mark along with anything that is not an ASCII letter,
                // digit or space, and the spaces go next, so "Año fiscal" becomes "Anofiscal".
                tcNombre = tcNombre.Normalize(System.Text.NormalizationForm.FormD);
                var rx = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9 ]");
                tcNombre = rx.Replace(tcNombre, "");
                tcNombre = tcNombre.Replace(" ", "");
                // The 20-character cut happens before any numeric suffix is added, so a clashing
                // name can end up longer than 20.
                if (tcNombre.TrimEnd().Length > 20) tcNombre = tcNombre.Substring(0, 20);

                // Appends the smallest number from 1 up that gives an unused key in _Opciones;
                // with Fecha and Fecha1 taken, Fecha becomes Fecha2.
                if (_Opciones != null && _Opciones.ContainsKey(tcNombre))
                {
                    int lnCont = 1;
                    while (_Opciones.Count(x => x.Key == tcNombre + lnCont) > 0) lnCont += 1;
                    tcNombre += lnCont;
                }
            }
            return tcNombre;
        }

        /// <summary>
        /// The article block needs an article filter already registered in _oListFilters; without
        /// one, the indexer below throws KeyNotFoundException.
        /// </summary>
        protected void _Grupos_de_Controles_Relacionados(GrupoRelacionados toGrupo)
        {
            brinoria.txtbox.Clases.ewFiltro ltxt = new brinoria.txtbox.Clases.ewFiltro();

            #region Artículos y relacionados
            if (toGrupo == GrupoRelacionados.Todos || toGrupo == GrupoRelacionados.Articulo)
            {
                if (_lFiltroArticulosPresente && !_lFiltroArticulosUnico)
                {
                    string lcNombre = string.Empty;
                    // Each missing companion is named, weighted from the row matched by the given
                    // original name, stored in _dFiltros and given the listing colours. The cast
                    // to FormListado throws InvalidCastException unless this instance is a
                    // FormListado.
                    if (!_lFiltroFamiliaPresente)
                    {
                        ltxt = new txtFamiliaDesdeHasta();
                        ltxt._AnchoFijoFiltros = true;
                        lcNombre = ltxt.Name = _ObtenerNombreControl("txtFamiliaDesdeHasta", true);
                        _dImportanciaFiltros.Add(_ObtenerPesoControl(ltxt, "txtfamilias"), lcNombre);
                        _dFiltros.Add(lcNombre, ltxt);
                        FormListado loForm = (FormListado)this;
                        ltxt._ColorBase = loForm._ColorFondoListadosFiltroBase;
                        ltxt._ColorActivo = loForm._ColorFondoListadosFiltroActivo;
                        ltxt._ColorFuenteActivo = loForm._ColorFuenteListadosFiltroActivo;
                        ltxt._ColorFuenteBase = loForm._ColorFuenteListadosFiltroBase;
                        // _AddControlType keeps any control of this kind registered earlier
                        // instead of this one.
                        _AddControlType(ltxt, TypeFilter.Familia);
                    }
                    if (!_lFiltroSubfamiliaPresente)
                    {
                        ltxt = new txtSubfamDesdeHasta();
                        ltxt._AnchoFijoFiltros = true;
                        lcNombre = ltxt.Name = _ObtenerNombreControl("txtSubfamDesdeHasta", true);
                        _dImportanciaFiltros.Add(_ObtenerPesoControl(ltxt, "txtsubfamilias"), lcNombre);
                        _dFiltros.Add(lcNombre, ltxt);
                        FormListado loForm = (FormListado)this;
                        ltxt._ColorBase = loForm._ColorFondoListadosFiltroBase;
                        ltxt._ColorActivo = loForm._ColorFondoListadosFiltroActivo;
                        ltxt._ColorFuenteActivo = loForm._ColorFuenteListadosFiltroActivo;
                        ltxt._ColorFuenteBase = loForm._ColorFuenteListadosFiltroBase;
                        _AddControlType(ltxt, TypeFilter.SubFamilia);
                    }
                    if (!_lFiltroMarcaPresente)
                    {
                        ltxt = new txtMarcaDesdeHasta();
                        ltxt._AnchoFijoFiltros = true;
                        lcNombre = ltxt.Name = _ObtenerNombreControl("txtMarcaDesdeHasta", true);
                        _dImportanciaFiltros.Add(_ObtenerPesoControl(ltxt, "txtmarcas"), lcNombre);
                        _dFiltros.Add(lcNombre, ltxt);
                        FormListado loForm = (FormListado)this;
                        ltxt._ColorBase = loForm._ColorFondoListadosFiltroBase;
                        ltxt._ColorActivo = loForm._ColorFondoListadosFiltroActivo;
                        ltxt._ColorFuenteActivo = loForm._ColorFuenteListadosFiltroActivo;
                        ltxt._ColorFuenteBase = loForm._ColorFuenteListadosFiltroBase;
                        _AddControlType(ltxt, TypeFilter.Marca);
                    }

                    //Agrupación para que se despliegue el filtro en función de si se algún componente ha sido seteado
                    _oListFilters[TypeFilter.Articulo]._AgrupacionFiltro = _Listado._AgrupacionFiltroArticulo;
                    // Collects every registered family, subfamily and brand control, whether added
                    // just above or earlier, as the controls grouped under the article filter.
                    List<IEwFiltro> latxtFiltrosAgrupados;
                    latxtFiltrosAgrupados = _oListFilters.Where(loFiltro => loFiltro.Key == TypeFilter.SubFamilia || loFiltro.Key == TypeFilter.Marca || loFiltro.Key == TypeFilter.Familia
                    ).Select(loFiltro => loFiltro.Value).ToList();
                    _oListFilters[TypeFilter.Articulo]._ControlesAgrupacionFiltros = latxtFiltrosAgrupados;

                    // Each call adds another handler, so running the article block more than once
                    // makes the resize run once per call.
                    _oListFilters[TypeFilter.Articulo]._AfterOpenCloseFilters += (o, e) =>
                    {
                        _ResizeFormToScreenSize();
                    };
                }
            }
            #endregion

            #region Ejercicio y fecha
            if (toGrupo == GrupoRelacionados.Todos || toGrupo == GrupoRelacionados.Ejercicio)
            {
                // Both controls are looked up by their plain names, so they must be stored in
                // _Filtros under exactly txtEjercicioDesdeHasta and txtFechaDesdeHasta; a missing
                // key throws.
                if (_lFiltroEjercicioPresente && _lFiltroFechaPresente)
                {
                    ((txtEjercicioDesdeHasta)_Filtros["txtEjercicioDesdeHasta"])._FiltroRelacionado = (txtFechaDesdeHasta)_Filtros["txtFechaDesdeHasta"];
                }
            }
            #endregion
        }

        /// <summary>
        /// Runs whenever the article filter opens or closes its group; it is empty here and an
        /// override supplies the resizing.
        /// </summary>
        protected virtual void _ResizeFormToScreenSize()
        {

        }

        /// <summary>
        /// Later calls with the same kind are ignored rather than replacing the stored control.
        /// </summary>
        protected void _AddControlType(IEwFiltro loControl, TypeFilter toType)
        {
            if (!_oListFilters.ContainsKey(toType))
            {
                _oListFilters.Add(toType, loControl);
            }
        }

        /// <summary>
        /// Muestra el error que devuelva el datasource
        /// </summary>
        /// <param name="tcError"></param>
        protected void _ShowError(string tcError = "")
        {
            // Appends the listing's own error after the caller's text, separated by one space,
            // then clears it so it is not shown again. For example, "Sin datos" plus "timeout"
            // gives "Sin datos timeout". Requires _Listado to be set.
            if (!string.IsNullOrWhiteSpace(_Listado._Error_Message))
            {
                tcError += ((!string.IsNullOrWhiteSpace(tcError)) ? " " : "") + _Listado._Error_Message;
                _Listado._Error_Message = string.Empty;
            }

            _MessageBox(tcError,
                MessageBoxButtons.OK, MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1, DialogResult.None);
        }

        /// <summary>
        /// Establece el título cuando carga el formulario a partir 
        /// de [nombre] y [tipo]
        /// </summary>
        protected void _EstablecerTituloFormulario(ref brinoria.objetos.ewlabel toLabelTitulo)
        {
            // Needs _PropiedadesListado with columns nombre and Tipo; Tipo is unboxed straight to
            // int, so it must hold an Int32.
            string lcTipoListado = "", lcTituloListado = "";
            if (!string.IsNullOrWhiteSpace(_PropiedadesListado["nombre"].ToString()))
            {
                lcTituloListado = (string)_PropiedadesListado["nombre"];
                toLabelTitulo.Text = lcTituloListado;
            }
            if (!string.IsNullOrWhiteSpace(_PropiedadesListado["Tipo"].ToString()))
            {
                // Type 1 gives "Listado operativo de X" for an operative listing and "Listado de
                // X" otherwise, while types 2 and 3 prefix process and graph. X is empty when
                // nombre was blank. Any other type falls back to the label's current text.
                switch ((int)_PropiedadesListado["Tipo"])
                {
                    case 3:
                        lcTipoListado = "Gráfica de " + lcTituloListado;
                        break;
                    case 2:
                        lcTipoListado = "Proceso de " + lcTituloListado;
                        break;
                    case 1:
                        string lcTipoOp = (_Listado != null && _Listado._ListadoOperativo) ? " operativo " : " ";
                        lcTipoListado = "Listado" + lcTipoOp + "de " + lcTituloListado;
                        break;
                    default:
                        lcTipoListado = toLabelTitulo.Text;
                        break;
                }
                // The window title changes only when Tipo is not blank.
                this.Text = lcTipoListado;
            }
        }

        /// <summary>
        /// Returns the attached listing's own verdict. On success it shows and clears the info
        /// message; on failure it shows the error as a warning and clears it. With no listing
        /// attached it returns false.
        /// </summary>
        public bool _Valid()
        {
            if (_Listado != null)
            {
                if (_Listado._Valid())
                {
                    if(!string.IsNullOrWhiteSpace(_Listado._Info_Message))
                    {
                        _MessageBox(_Listado._Info_Message, MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                        _Listado._Info_Message = "";
                    }
                    return true;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_Listado._Error_Message)) //Si se ha producido un mensage de error, lo muestra
                    {
                        _MessageBox(_Listado._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1, DialogResult.Abort);
                        _Listado._Error_Message = "";
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Si en el formulario queremos pintar algo antes de que el datatable siga avanzando en seleccionar este método
        /// </summary>
        /// <param name="tdtData"></param>
        /// <returns></returns>
        public virtual DataTable _ExecuteAdicional(DataTable tdtData)
        {
            // The default hook passes the table through unchanged; overrides can alter or replace
            // it before the caller goes on.
            return tdtData;
        }
        #endregion

        #region Diseñador
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: only the component container, scaling mode and a placeholder title,
        /// which _EstablecerTituloFormulario replaces when Tipo is set.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FormFiltro";
        }
        #endregion
    }
}
