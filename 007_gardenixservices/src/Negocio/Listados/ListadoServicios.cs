/*
 * Produces the services report. It builds one SELECT over C_SERVICIOS joined to clients, state,
 * first phone, service type, obra, destination technician, delivery note header and article. WHERE
 * conditions are then added from date ranges, code ranges, yes/no/all combos, free text and a
 * document-type checklist. The keys of ldTranslate set both the column captions and the report
 * column list, and the obra and series entries depend on global settings. _SetDefaultValues
 * prepares the filter controls, including the checklist whose item order _GetSQL relies on.
 * _BeforeInfoAdicional then removes series columns when series are not used.
 */
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.serie;
using brinoria.serie.Forms;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.services.Negocio.Listados
{
    using Listados = brinoria.listados.Clases.Listados;

    public class ListadoServicios : ListadoBaseServicios
    {
        /// <summary>
        /// Kept only when series are used, so the button handlers can read the codes typed in its
        /// from and to boxes.
        /// </summary>
        private txtFiltroBase _oTxtSerie;

        private Dictionary<string, string> _ldTranslate;
        /// <summary>
        /// Built on first use and rebuilt whenever it is empty. Its keys become the report columns
        /// in _ReportColumns.
        /// </summary>
        private Dictionary<string, string> ldTranslate
        {
            get
            {
                if (_ldTranslate == null || _ldTranslate.Count == 0)
                {
                    _ldTranslate = new Dictionary<string, string>();
                    _ldTranslate.Add("servicio", "Servicio");
                    _ldTranslate.Add("estadoserv", "Estado");
                    _ldTranslate.Add("nombreest", "Nombre estado");
                    _ldTranslate.Add("fecha", "Fecha entrada");
                    _ldTranslate.Add("cliente", "Cliente");
                    _ldTranslate.Add("nombre", "Nombre cliente");
                    _ldTranslate.Add("direccion", "Dirección");
                    _ldTranslate.Add("poblacion", "Población");
                    _ldTranslate.Add("provincia", "Provincia");
                    _ldTranslate.Add("codpost", "C.Postal");
                    _ldTranslate.Add("telefono", "Telefono");
                    _ldTranslate.Add("problemacorto", "Problema");
                    _ldTranslate.Add("tec_out", "Técnico destino");
                    _ldTranslate.Add("nombretec_out", "Nombre técnico destino");
                    _ldTranslate.Add("fech_previ", "Fecha estimada");
                    _ldTranslate.Add("tiposerv", "Tipo de Servicio");
                    _ldTranslate.Add("nombretipo", "Nombre tipo servicio");
                    if (_TrabajaConObras)
                    {
                        // A blank "wc_desobra" falls back to "Obra". With "Proyecto", the captions
                        // become "Proyecto" and "Nombre Proyecto".
                        string sObra = string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"))) ? "Obra" : Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra"));
                        _ldTranslate.Add("obra", sObra);
                        _ldTranslate.Add("nombreobra", "Nombre " + sObra);
                    }
                    // Series columns are captioned only when series are used; "modelo" is shown as
                    // "Montaje".
                    if (_UsaSeries)
                    {
                        _ldTranslate.Add("serie", "Serie");
                        _ldTranslate.Add("modelo", "Montaje");
                    }
                    _ldTranslate.Add("sumacostot", "Coste total");
                    _ldTranslate.Add("totingreso", "Ingreso");
                    _ldTranslate.Add("beneficio", "Beneficio");
                    _ldTranslate.Add("porcentajebeneficio", "% Beneficio");
                }
                return _ldTranslate;
            }
        }
        /// <summary>
        /// Evaluated once when the listing is created; it decides whether the checklist offers
        /// "Ticket".
        /// </summary>
        private bool _bTPV = SERVICES.HayTPV();

        #region Sobreescritos
        public override string _ReportFile
        {
            get { return "listadoservicios.report"; }
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Built once per instance. It also fills _dicDefEntidades, which ties columns to
                // their source table and field. Document numbers are related to their letter
                // column, and the _Empresa flag marks entities scoped by company.
                if (_oReportColumns == null)
                {
                    _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                    _dicDefEntidades.Add("letra", new DefEntidad() { _DB = "SERVICES", _Tabla = "C_SERVICIOS", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "SERVICES", _Tabla = "C_SERVICIOS", _Campo = "NUMERO", _Relacion = "letra", _Empresa = true });
                    _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION", _Tabla = "CLIENTES", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("estadoserv", new DefEntidad() { _DB = "SERVICES", _Tabla = "ESTSERV", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("tec_out", new DefEntidad() { _DB = "SERVICES", _Tabla = "TECNICOS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("tiposerv", new DefEntidad() { _DB = "SERVICES", _Tabla = "TIPOSERV", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION", _Tabla = "ARTICULO", _Campo = "CODIGO", _Relacion = "", _Empresa = false });
                    _dicDefEntidades.Add("alb_let", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                    _dicDefEntidades.Add("albaran", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "NUMERO", _Relacion = "alb_let", _Empresa = true });

                    _oReportColumns = new List<string>();
                    // Adding a caption to ldTranslate therefore also adds a report column.
                    _oReportColumns = ldTranslate.Keys.ToList();
                }
                return _oReportColumns;
            }
        }
        public override string _GetSQL()
        {

            //******** FILTROS FECHA ********
            string cFiltroFecha = _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha, "", "CAST(Serv.fecha as date)", Listados._Operador_Condicional.And);
            // The "1" and "2" suffixes pick the second and third date range filters, applied to
            // the estimated date and the end date.
            string cFiltroFecha1 = _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha + "1", "", "CAST(Serv.fech_previ as date)", Listados._Operador_Condicional.And);
            string cFiltroFecha2 = _Filtro_Fecha(_Filtros, Listados._Tipo_Filtro_Fecha.Fecha + "2", "", "CAST(Serv.fech_end as date)", Listados._Operador_Condicional.And);
            //******** FILTROS STRING ********
            string cFiltroCliente = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Cliente, "Serv", "cliente");
            string cFiltroRutaCliente = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Ruta, "Serv", "ruta");
            string cFiltroSerie = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.SerieArticulo, "Serv", "serie");
            // These filters are looked up by plain string keys instead of the enum names.
            string cFiltroModelo = _Filtro_String(_Filtros, "montajes", "Serv", "modelo");
            string cFiltroTipoServ = _Filtro_String(_Filtros, "tiposerv", "Serv", "tiposerv");
            string cFiltroEstadoServ = _Filtro_String(_Filtros, "estserv", "Serv", "estadoserv");
            string cFiltroTecIn = _Filtro_String(_Filtros, "tecnicos", "Serv", "tec_in");
            string cFiltroTecOut = _Filtro_String(_Filtros, "tecnicos1", "Serv", "tec_out");
            string cFiltroObra = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Obra, "Serv", "obra");
            // Combo value 0 keeps finished services (acabado = 1), and 1 keeps unfinished ones
            // (acabado = 0). Any value above 1 means all and adds no condition.
            string cFiltroEnCurso = _Opcion_Entero("nSiNoTodoscombo", 0) > 1 ? "" : String.Format(" AND acabado = {0} ", _Opcion_Entero("nSiNoTodoscombo", 0) == 0 ? "1" : "0");
            // 0 keeps services with a destination technician, 1 keeps those without one, and above
            // 1 adds nothing.
            string cFiltroDestino = _Opcion_Entero("nSiNoTodoscombo1", 0) > 1 ? "" : String.Format(" AND RTRIM(tec_out) {0} ", _Opcion_Entero("nSiNoTodoscombo1", 0) == 0 ? " <> '' " : " = '' ");
            string cFiltroProblem = _FiltroText("cEntradadetexto", "problema");
            string cFiltroSolucio = _FiltroText("cEntradadetexto1", "solucion");
            //******** FILTROS ARTICULO ********
            string cFiltroFamArt = _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Articulo, "Serv", "articulo");
            // These conditions use the "art" alias, so they depend on the article join in the
            // query.
            cFiltroFamArt += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Familia, "art", "familia");
            cFiltroFamArt += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Subfamilia, "art", "subfamilia");
            cFiltroFamArt += _Filtro_String(_Filtros, Listados._Tipo_Filtro_String.Marca, "art", "marca");

            //******** OPCIONES LISTA MULTIPLE **********
            string cLineasAlbaranOFacturaPTO = "";
            // The values are checklist indices in the order _SetDefaultValues adds the items: 0
            // Presupuesto, 1 Albarán, 2 Factura, 3 Ticket. An empty list adds no condition.
            List<Int32> aListaLineasAlbaranOFacturaPTOSeleccionadas = _Opcion_List<Int32>("ewchklistListaselecc_list");
            if (aListaLineasAlbaranOFacturaPTOSeleccionadas.Count > 0)
            {
                List<String> aLLAlbaranOFacturaPTOSel = new List<string>();
                if (aListaLineasAlbaranOFacturaPTOSeleccionadas.Contains(0))
                {
                    // A budget is matched on the service's own budget letter and number, not on
                    // the joined delivery note.
                    aLLAlbaranOFacturaPTOSel.Add(" (Serv.ptoletra <> '' AND Serv.pto <> '') ");
                }
                if (aListaLineasAlbaranOFacturaPTOSeleccionadas.Contains(1))
                {
                    aLLAlbaranOFacturaPTOSel.Add(" alb.TIPO_DOC = 2 ");
                }
                if (aListaLineasAlbaranOFacturaPTOSeleccionadas.Contains(2))
                {
                    aLLAlbaranOFacturaPTOSel.Add(" alb.TIPO_DOC = 3 ");
                }
                if (aListaLineasAlbaranOFacturaPTOSeleccionadas.Contains(3))
                {
                    aLLAlbaranOFacturaPTOSel.Add(" alb.TIPO_DOC = 1 ");
                }
                // The chosen cases are OR-ed inside one AND group. Checking 0 and 2 gives " AND (
                // (Serv.ptoletra <> '' AND Serv.pto <> '') OR alb.TIPO_DOC = 3 ) ".
                cLineasAlbaranOFacturaPTO = String.Format(" AND ({0}) ", String.Join(" OR ", aLLAlbaranOFacturaPTOSel));
            }
            // "codigo" joins year, company, letter and number into a row key that stays hidden.
            // The percentage is 0 when the cost is 0; a cost of 200 with income of 250 gives
            // 250*100/200 - 100 = 25. The phone join keeps only ORDEN 1, so each client adds at
            // most its first phone. The company condition opens the WHERE, and the filter
            // fragments follow it.
            return @"Select rtrim(serv.ejercicio) + serv.empresa + serv.letra + serv.numero as codigo" +
                        @",Serv.ejercicio,Serv.empresa,Serv.letra,Serv.numero" +
                        @",Serv.letra + Serv.numero as servicio,estadoserv, Est.nombre as nombreest" +
                        @", convert(date, fecha) as fecha, Serv.cliente, Cli.nombre, Cli.direccion, Cli.poblacion, Cli.provincia, Cli.codpost" +
                        @", TelCli.telefono, SUBSTRING( problema, 1 ,100) as problemacorto, tec_out, TecO.nombre as nombretec_out, convert(date, fech_previ) as fech_previ" +
                        @", tiposerv, Tip.nombre as nombretipo, Serv.articulo, Serv.alb_let, Serv.albaran" +
                        @", obra,Obra.nombre as nombreobra, serie, Serv.modelo" +
                        @", sumacostot, totingreso, beneficio" +
                        (", " + DB.SQLIif("sumacostot <> 0 ", "(totingreso * 100 / sumacostot) - 100 ", "0") + " as porcentajebeneficio ") +
                        @" from " + DB.SQLDatabase("SERVICES", "C_SERVICIOS") + " Serv " +
                        @" left join " + DB.SQLDatabase("GESTION", "CLIENTES") + @" as Cli on Cli.codigo = Serv.cliente " +
                        @" left join " + DB.SQLDatabase("SERVICES", "ESTSERV") + @" as Est on Est.codigo = Serv.estadoserv " +
                        @" left join " + DB.SQLDatabase("GESTION", "TELF_CLI") + @" as TelCli on Cli.codigo = TelCli.cliente and TelCli.ORDEN = 1 " +
                        @" left join " + DB.SQLDatabase("SERVICES", "TIPOSERV") + @" as Tip on Tip.codigo = Serv.tiposerv " +
                        @" left join " + DB.SQLDatabase("COMUNES", "OBRA") + @" as Obra on Obra.codigo = Serv.obra " +
                        @" left join " + DB.SQLDatabase("SERVICES", "TECNICOS") + @" as TecO on TecO.codigo = Serv.tec_out " +
                        @" left join " + DB.SQLDatabase("TPV", "C_ALBVEN") + @" as alb ON alb.ejercicio = Serv.alb_ejer AND alb.letra = Serv.alb_let AND alb.numero = Serv.albaran " +
                        @" left join " + DB.SQLDatabase("GESTION", "ARTICULO") + @" as art on art.codigo = Serv.articulo" +

                        @" where " + EW_GLOBAL._Consolida("Serv.empresa", false, false, "") +
                        cFiltroFecha + cFiltroFecha1 + cFiltroFecha2 +
                        cFiltroCliente + cFiltroRutaCliente + cFiltroObra + cFiltroSerie + cFiltroTipoServ + cFiltroEstadoServ
                        + cFiltroTecIn + cFiltroTecOut + cFiltroModelo + cFiltroEnCurso + cFiltroDestino + cFiltroProblem + cFiltroSolucio
                        + cFiltroSolucio + cFiltroFamArt + cLineasAlbaranOFacturaPTO;
        }
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The caller's captions are applied first, then this listing's own dictionary.
            base._SetColumnCaptions(tldTranslate);
            base._SetColumnCaptions(ldTranslate);
        }
        public override void _SetColumnWidth(Dictionary<string, Int32> tldTranslate = null)
        {
            // Fixed widths only for the key, the technician code and the technician name.
            Dictionary<String, Int32> ldTranslate = new Dictionary<String, Int32>();
            ldTranslate.Add("codigo", 25);
            ldTranslate.Add("tec_out", 80);
            ldTranslate.Add("nombretec_out", 200);
            base._SetColumnWidth(ldTranslate);
        }
        /// <summary>
        /// Both extra date ranges start forced to "all", and the model and serial filters appear
        /// only when series are used. The checklist items start checked, in the index order that
        /// _GetSQL decodes. Base defaults run last.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta1") && toControlsFiltros["txtFechaDesdeHasta1"] is txtFechaDesdeHasta)
            {
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta1"])._ForzarCheckTodos = true;
            }
            if (toControlsFiltros.ContainsKey("txtFechaDesdeHasta2") && toControlsFiltros["txtFechaDesdeHasta2"] is txtFechaDesdeHasta)
            {
                ((txtFechaDesdeHasta)toControlsFiltros["txtFechaDesdeHasta2"])._ForzarCheckTodos = true;
            }
            if (!_UsaSeries && toControlsFiltros.ContainsKey("txtModelosDesdeHasta") && toControlsFiltros["txtModelosDesdeHasta"] is txtFiltroBase)
            {
                var oFiltroModelos = (txtFiltroBase)toControlsFiltros["txtModelosDesdeHasta"];
                oFiltroModelos.Visible = false;
            }
            if (toControlsFiltros.ContainsKey("txtSerieArtDesdeHasta") && toControlsFiltros["txtSerieArtDesdeHasta"] is txtFiltroBase)
            {
                var oFiltroArticulos = (txtFiltroBase)toControlsFiltros["txtSerieArtDesdeHasta"];
                oFiltroArticulos.Visible = _UsaSeries;
                if (_UsaSeries)
                {
                    _oTxtSerie = oFiltroArticulos;
                    // The hooks open the series form before the standard maintenance action of
                    // each box.
                    _oTxtSerie._oFiltroDesde._Mante_Click_Before += new ewtxtcodlabel.Delegar_Mante_Before(_oFiltroDesde__Mante_Click_Before);
                    _oTxtSerie._oFiltroHasta._Mante_Click_Before += new ewtxtcodlabel.Delegar_Mante_Before(_oFiltroHasta__Mante_Click_Before);
                }
            }
            //******** FILTROS LISTA MULTIPLE **********
            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox ctrl = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
                ctrl.Items.Add("Presupuesto", true);
                ctrl.Items.Add("Albarán", true);
                ctrl.Items.Add("Factura", true);
                if (_bTPV)
                {
                    // Added last so its index is 3, which _GetSQL maps to TIPO_DOC = 1.
                    ctrl.Items.Add("Ticket", true);
                }
            }
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
        }
        #endregion

        #region Compartidas

        /// <summary>
        /// Opens the series form for the code in the "from" box; tlOk is left unchanged.
        /// </summary>
        private void _oFiltroDesde__Mante_Click_Before(ref bool tlOk)
        {
            if (_oTxtSerie != null)
            {
                _ShowSeries(_oTxtSerie._oFiltroDesde._Codigo);
            }
        }
        private void _oFiltroHasta__Mante_Click_Before(ref bool tlOk)
        {
            if (_oTxtSerie != null)
            {
                _ShowSeries(_oTxtSerie._oFiltroHasta._Codigo);
            }
        }

        #endregion

        #region Propios

        /// <summary>
        /// A blank code opens the series form with no series loaded. Otherwise the Serie for that
        /// code is loaded and shown.
        /// </summary>
        private void _ShowSeries(string tcCodigo)
        {
            if (String.IsNullOrEmpty(tcCodigo.Trim()))
            {
                new frmSeries()._ShowDialog();
            }
            else
            {
                Serie oSerie = new Serie(tcCodigo, null);
                new frmSeries(oSerie)._ShowDialog();
            }
        }
        public override void _SetColumnMasks()
        {
            // The price mask is added only to cost and income columns that exist and have no mask
            // yet, so masks set by the base are kept.
            base._SetColumnMasks();
            if (_Resultados.Columns.Contains("sumacostot") && !_Resultados.Columns["sumacostot"].ExtendedProperties.ContainsKey("Mascara"))
            {
                _Resultados.Columns["sumacostot"].ExtendedProperties.Add("Mascara", _Mascara_Precios);
            }
            if (_Resultados.Columns.Contains("totingreso") && !_Resultados.Columns["totingreso"].ExtendedProperties.ContainsKey("Mascara"))
            {
                _Resultados.Columns["totingreso"].ExtendedProperties.Add("Mascara", _Mascara_Precios);
            }
        }
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // The parts of the key stay hidden together with "codigo" itself, and the obra columns
            // are hidden when obras are not used.
            List<String> aCol = new List<string>() { "EJERCICIO", "EMPRESA", "LETRA", "NUMERO" };
            if (!_TrabajaConObras)
            {
                aCol.Add("obra");
                aCol.Add("nombreobra");
            }
            aCol.Add("codigo");
            base._SetVisibilityColumns(aCol);
        }
        protected override DataTable _BeforeInfoAdicional(DataTable toDt)
        {
            // The series columns are removed to match the captions, which include them only when
            // series are used.
            if (!_UsaSeries && toDt.Columns.Contains("serie"))
            {
                toDt.Columns.Remove("serie");
            }
            if (!_UsaSeries && toDt.Columns.Contains("modelo"))
            {
                toDt.Columns.Remove("modelo");
            }
            foreach (DataColumn c in toDt.Columns)
            {
                // Every column is marked NoBuild; columns that already carry the flag keep their
                // value.
                if (!c.ExtendedProperties.ContainsKey("NoBuild"))
                {
                    c.ExtendedProperties.Add("NoBuild", true);
                }
            }
            return toDt;
        }

        #endregion
    }
}
