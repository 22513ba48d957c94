/*
 * Maintains warehouse records of the Gestion Almacen table through the ewMante base, and holds a
 * grid of analytic plan lines for each warehouse in the nested AlmacenPlanes (table Alma_anali).
 * The plan grid is created and loaded on the first read of _AlmacenPlanes and registered with the
 * parent, so that _Load, _Save and _Delete work on it together with the warehouse. _Delete refuses
 * to delete a code that is still used by listed tables, and _Save refuses a save when a plan's
 * percentages do not total 100. Global variables decide whether the stock-per-warehouse data is
 * kept in step, whether percentages are distributed, and which grid columns are shown. The
 * property setters on each AlmacenPlan line validate codes, fill in the plan or level 1 from the
 * line above, and rebuild the combined analytic code and name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.botones;
using brinoria.interficies;
using brinoria.contabilidad;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.articulo
{
    /// <summary>
    /// Warehouse maintenance object. Its scalar fields live in _lisCampos, keyed by column name.
    /// The grid helper methods in the region below all work on the analytic plan child exposed by
    /// _AlmacenPlanes.
    /// </summary>
    public class Almacen : ewbase.ewMante,
                           interficies.IGridPlanesAnaliticos
    {
        /// <summary>
        /// Data access for the Stoalmmm operations. The constructor sets it, and actualizarStoalmmm
        /// and _Delete_Stoalmmm create a new one if it is still null.
        /// </summary>
        private IAlmacenDA _almacenDA = null;

        /// <summary>
        /// Maps the CENTRALERP field. If the field is not in _lisCampos, the getter returns false
        /// and the setter does nothing. This is the only setter here that also calls _Exportar_Null
        /// after assigning.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool _CentralERP
        {
            get
            {
                return _lisCampos.ContainsKey("CENTRALERP") ? Convert.ToBoolean(_lisCampos["CENTRALERP"]._NewVal) : false;
            }
            set
            {
                if (_lisCampos.ContainsKey("CENTRALERP")) { _lisCampos["CENTRALERP"]._NewVal = value; _Exportar_Null(); }
            }
        }
        [ExcludeFromCodeCoverage]
        public string _Cliente
        {
            // Returns the CLIENTE field as text, or an empty string when that field is not in
            // _lisCampos. The setter is ignored in the same case.
            get { return _lisCampos.ContainsKey("CLIENTE") ? _lisCampos["CLIENTE"]._NewVal.ToString() : string.Empty; }
            set
            {
                if (_lisCampos.ContainsKey("CLIENTE")) { _lisCampos["CLIENTE"]._NewVal = value; }
            }
        }

        [ExcludeFromCodeCoverage]
        public string _CuentaSecundaria
        {
            // Same pattern as _Cliente, for the SECUN field.
            get { return _lisCampos.ContainsKey("SECUN") ? _lisCampos["SECUN"]._NewVal.ToString() : string.Empty; }
            set
            {
                if (_lisCampos.ContainsKey("SECUN")) { _lisCampos["SECUN"]._NewVal = value; }
            }
        }

        /// <summary>
        /// Backing field for the plan grid. It stays null until _AlmacenPlanes is read, and _Load
        /// can set it back to null so that the next read rebuilds it.
        /// </summary>
        private AlmacenPlanes _oAlmacenPlanes = null;
        public AlmacenPlanes _AlmacenPlanes
        {
            get
            {
                // Lazy creation happens in a fixed order. The child is created with the current
                // _Codigo as its key, registered with _AddManteTRel, and only then loaded. Any
                // read of this property can therefore hit the database the first time, and that
                // includes reads made only to force the load.
                if (_oAlmacenPlanes == null)
                {
                    _oAlmacenPlanes = new AlmacenPlanes(_Codigo);
                    _AddManteTRel(_oAlmacenPlanes);
                    _oAlmacenPlanes._Load();
                }
                return _oAlmacenPlanes;
            }
        }




        /// <summary>
        /// Uses no initial code and a new AlmacenDA.
        /// </summary>
        public Almacen() : this(null, new AlmacenDA()) {}

        /// <param name="tcCodigo">Clave Primaria</param>
        public Almacen(string tcCodigo) : this(tcCodigo, new AlmacenDA())
        {
        
        }

        /// <summary>
        /// Lets a caller supply its own data access object, for example a substitute in tests,
        /// without giving a code.
        /// </summary>
        public Almacen(IAlmacenDA almacenDA) : this(null, almacenDA)
        {
        }

        /// <param name="tcCodigo">Clave Primaria</param>
        public Almacen(string tcCodigo, IAlmacenDA almacenDA) :
            base(false, almacenDA)
        {
            // The base receives almacenDA exactly as passed, even null. Only this field falls back
            // to a new AlmacenDA.
            _almacenDA = almacenDA == null ? new AlmacenDA() : almacenDA;

            // Table, key and form settings are assigned before _Codigo. A null or empty tcCodigo
            // leaves _Codigo as the base constructor set it.
            _CargaPropiedades();
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }

        }

        private void _CargaPropiedades()
        {
            // Together these name the table Gestion.Almacen with key column Codigo, the screen
            // ALMACEN, the title and the form type the base opens for editing.
            _Clave = "Codigo"; //Campo Clave
            _DataBase = "Gestion";
            _Tabla = "Almacen";
            _Pantalla = "ALMACEN";
            _TituloMantenimiento = "Mantenimiento de almacenes";
            _FormManteBaseType = typeof(brinoria.articulo.Forms.frmAlmacen);
        }

        /// <summary>
        /// Deletion runs in two usage checks, one against GESTION tables and one against COMUNES
        /// tables, each looking for the warehouse code in the ALMACEN column. Only when both find
        /// nothing are the last costs removed and base._Delete called. Otherwise _Error_Message
        /// explains the refusal and the method returns false.
        /// </summary>
        public override bool _Delete()
        {
            bool lbOk = true;

            // One list is reused. It is cleared and refilled between the two checks, so each call
            // to _Existen_Registros sees only its own set of tables.
            List<string> tcTablas = new List<string>();

            tcTablas.Clear();
            tcTablas.Add("STOCKS");
            tcTablas.Add("STOCKINI");
            tcTablas.Add("REGULARI");
            tcTablas.Add("C_PEDIVE");	 //C_PEDIVE	PEDIDOS VENTA CABECERA
            tcTablas.Add("C_ALBVEN");	 //C_ALBVEN	ALBARANES VENTA CABECERA
            tcTablas.Add("C_ALBDEP");	 //C_ALBDEP	ALBARANES DEPOSITO CABECERA
            tcTablas.Add("D_ALBVEN");	 //D_ALBVEN	ALBARANES VENTA DETALLE
            tcTablas.Add("C_ALBARE");	 //C_ALBARE	ALBARANES ECOSISTEMA DE EMPRESA
            tcTablas.Add("C_ALBCOM");	 //C_ALBCOM	ALBARANES COMPRA CABECERA
            tcTablas.Add("C_PEDICO");	 //C_PEDICO	PEDIDOS RECIBIDOS CABECERA
            tcTablas.Add("D_ALBCOM");	 //D_ALBCOM	ALBARANES COMPRA DETALLE
            tcTablas.Add("EMPRESA");	 //EMPRESA	CLASE: EMPRESAS
            tcTablas.Add("C_TRANS");	 //C_TRANS	TRANSPORTES CABECERA
            tcTablas.Add("D_TRANS");	 //D_TRANS	TRANSPORTES DETALLE
            tcTablas.Add("C_PROD");	 //C_PROD	PRODUCCIÓN CABECERA
            tcTablas.Add("D_PROD");	 //D_PROD	PRODUCCIÓN DETALLE

            // Because of &&, the COMUNES check below is skipped once this GESTION check has
            // already set lbOk to false.
            lbOk = lbOk && !_Existen_Registros(
                "GESTION",
                tcTablas,
                "ALMACEN");

            tcTablas.Clear();
            tcTablas.Add("COMPRAS");
            tcTablas.Add("MODELO");
            tcTablas.Add("MOVSERIE");
            tcTablas.Add("RECOMPRAS");

            // Second usage check, on the COMUNES database.
            lbOk = lbOk && !_Existen_Registros(
                "COMUNES",
                tcTablas,
                "ALMACEN");

            if (lbOk)
            {
                //Borrado del almacén en ULTIMOSCOSTES asociado al almacén
                var foo = _AlmacenPlanes;

                // The preceding read of _AlmacenPlanes creates, registers and loads the plan child
                // before base._Delete runs. The last-cost rows for this warehouse are then removed
                // through UltimosCostesDA, with the second argument true.
                UltimoCosteDto oUltimoCosteDto = new UltimoCosteDto { _Almacen = _Codigo };
                UltimosCostesDA oUltimosCostesDA = new UltimosCostesDA();
                oUltimosCostesDA.EliminarUltimoCoste(oUltimoCosteDto, true);

                //Borrado del Codigo de almacén y planes analíticos
                lbOk = base._Delete();
            }
            else
            {
                // Reached when either usage check found rows. base._Delete is not called in this
                // case, so nothing is removed.
                _Error_Message = "Este código de almacén está siendo utilizado por el programa. No se puede borrar el código de almacén.";
            }

            // The related stock-per-warehouse rows are removed only when the warehouse itself
            // was deleted.
            if (lbOk && Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STALM")))
            {
                _Delete_Stoalmmm();
            }

            return lbOk;
        }

        /// <summary>
        /// Runs before the chart listing opens. It narrows the listing's txtAlmacenDesdeHasta
        /// filter to the single current warehouse code. The cast assumes that filter key exists in
        /// toForm._Filtros.
        /// </summary>
        public override void _Evento_ShowGrafica_before(object sender, ref FormListado toForm, ref bool tlOk)
        {
            ((txtbox.UserControls.txtAlmacenDesdeHasta)toForm._Filtros["txtAlmacenDesdeHasta"])._SetValorUnico(_Codigo);
        }

        /// <summary>
        /// After the base reload, it keeps an already created plan grid in step with the warehouse
        /// that is now loaded. It does nothing if the grid was never created.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            // Comprobar cargar información de planes analíticos
            if (_oAlmacenPlanes != null)
            {
                // Convert.ToString turns a null key value into an empty string, so a grid built
                // before a code was set counts as different from any non-empty _Codigo.
                if (Convert.ToString(_oAlmacenPlanes._Claves._Almacen._Valor) != this._Codigo)
                {
                    // When a grid control is attached, the existing child is re-keyed and
                    // reloaded, so the same object stays bound to the screen.
                    if (_oAlmacenPlanes._Grid != null)
                    {
                        _oAlmacenPlanes._Claves._Almacen._Valor = _Codigo;
                        _oAlmacenPlanes._Load();
                    }
                    else
                    {
                        // With no grid attached, the child is simply dropped. The next read of
                        // _AlmacenPlanes recreates it for the new code.
                        _oAlmacenPlanes = null;
                    }
                }
            }
        }

        /// <summary>
        /// Percentage check, then the base save, then the optional Stoalmmm update. Returns the
        /// result of base._Save, or false when the percentage check fails before saving.
        /// </summary>
        public override bool _Save()
        {
            //Se controla que la suma de los porcentajes de planes analíticos totalicen 100
            string tcPlanAnalitico;
            // Reading _Items here also triggers the lazy load of the plan grid. The 100 % rule
            // applies only when there are lines and wl_distsec is set.
            if (this._AlmacenPlanes._Items.Count > 0 && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
            {
                if (!_AlmacenPlanes._TotalPorcentajes(out tcPlanAnalitico))
                {
                    // For example, if plan P1 adds up to 90, the message names P1, and nothing is
                    // saved.
                    _Error_Message = "La suma del porcentaje del plan analítico " + tcPlanAnalitico + " debe ser 100.";
                    return false;
                }
            }
            bool lbReturn = base._Save();

            // WL_STALM is a global switch. When it is off, the Stoalmmm data is left untouched on
            // save.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STALM")))
            {
                actualizarStoalmmm();
            }
            return lbReturn;
        }

        /// <summary>
        /// Ensures a data access object exists, then asks it to update the Stoalmmm data for the
        /// current code and returns its result.
        /// </summary>
        private bool actualizarStoalmmm()
        {
            if (_almacenDA == null)
            {
                _almacenDA = new AlmacenDA();
            }

            return _almacenDA.ActualizarStoalmmm(_Codigo);
        }

        /// <summary>
        /// Counterpart of actualizarStoalmmm. It asks the data access object to remove the Stoalmmm
        /// data for the current code.
        /// </summary>
        private bool _Delete_Stoalmmm()
        {
            if (_almacenDA == null)
            {
                _almacenDA = new AlmacenDA();
            }

            return _almacenDA.EliminarStoalmmm(_Codigo);
        }

        #region Métodos gridAlmacenPlanes

        /// <summary>
        /// Comprueba si existen duplicados en nivel1 y nivel2 pero no tienen el mismo origen (Plan en blanco o Plan con valor)
        /// </summary>
        public bool _Existen_Duplicados_Secundarias()
        {
            // Converts the lines to a DataTable and groups them by trimmed level 1, level 2 and
            // plan. Returns true if any group has more than one row. For example, two rows with
            // level 1 "A ", blank level 2 and plan P1 form one group of two, so the result is
            // true.
            if (_AlmacenPlanes != null)
            {
                //Comprobamos se existen duplicados                                
                return _AlmacenPlanes._ToDataTable().AsEnumerable()
                        .GroupBy(i => new
                        {
                            Secnivel1 = i.Field<string>("_Secundaria").ToString().Trim(),
                            Secnivel2 = i.Field<string>("_Secnivel2").ToString().Trim(),
                            Plancont = i.Field<string>("_Plancont").ToString().Trim()
                        })
                        .Where(g => g.Count() > 1) //registro duplicado                        
                        .Select(g => new { g.Key.Secnivel1, g.Key.Secnivel2, g.Key.Plancont })
                        .ToList().Count > 0;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Comprueba si exite algún nivel 1 en blanco en el gridplanesanaliticos
        /// </summary>
        public bool _Existen_Vacios_Secundarias()
        {
            if (_AlmacenPlanes != null)
            {
                // The filter matches rows that have a plan but neither level 1 nor level 2. Any
                // such row makes the result true.
                return _AlmacenPlanes._ToDataTable().Select("_Secundaria = '' AND _Secnivel2 = '' AND _Plancont <> ''").Length != 0;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Comprueba si exite algún nivel 1 duplicado entre los niveles 1 + 2 sin valor y los que si tienen valor en el gridplanesanaliticos
        /// </summary>
        public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1, string tcPlan)
        {
            // Looks only at lines whose trimmed level 1 equals the trimmed tcNivel1 and whose plan
            // equals tcPlan exactly.
            if (_AlmacenPlanes != null)
            {
                //Consultamos las filas que se correspondan con Nivel1 y Plan indicados
                IEnumerable<AlmacenPlanes.AlmacenPlan> items = _AlmacenPlanes._Items.Where
                (x => x._Secundaria.Trim() == tcNivel1.Trim() && x._Plancont == tcPlan);
                //Si sólo existen filas parciales sin Nivel2 no consideramos que sean duplicados
                var foo1 = items.Where(x => string.IsNullOrWhiteSpace(x._Secnivel2)).Count();
                // foo1 counts the lines without level 2, and foo2 counts the lines with level 2.
                var foo2 = items.Where(x => !string.IsNullOrWhiteSpace(x._Secnivel2)).Count();
          
                // A mix of both kinds counts as a duplicate. For level 1 A in plan P1, the lines
                // (A, blank) and (A, B) give foo1 = 1 and foo2 = 1, so the result is true. Two
                // lines (A, blank) alone give false.
                if(foo1 > 0 && foo2 > 0)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Importa los planes analíticos indicados
        /// </summary>
        /// <param name="tcPlan">plan analítico</param>
        public bool ImportarPlanAnalitico(string tcPlan)
        {
            // A blank plan is rejected before any lookup, with an error message.
            if (string.IsNullOrEmpty(tcPlan))
            {
                _Error_Message = "El plan analítico orígen no puede estar en blanco.";
                return false;
            }


            // Loads the plan and collects its analytic codes. The method returns false with a
            // message when the plan does not exist or has no codes.
            PlanContable oPlanContable = new PlanContable(tcPlan);
            oPlanContable._Load();

            if (oPlanContable._Existe_Registro())
            {

                //Obtenemos el conjunto de códigos analíticos del plan
                List<PlanContable.SecundariasPlan.SecundariaPlan> listaFilasPlan =
                    oPlanContable._SecundariasPlan._Items.Where(loEle => loEle._PlanContable == tcPlan).ToList();



                if (!listaFilasPlan.Any())
                {
                    _Error_Message = "No hay datos que copiar para este plan analítico.";
                    return false;
                }

                //Añadimos los nuevos códigos analíticos al plan existente
                foreach (PlanContable.SecundariasPlan.SecundariaPlan loSecundaria in listaFilasPlan)
                {
                    // Adds a line only if no existing line already has the same plan, level 1 and
                    // level 2. The comparison is exact, without trimming. Codes already in the
                    // grid are kept, not replaced.
                    if (!_AlmacenPlanes._Items.Where(loEle => loEle._Plancont == loSecundaria._PlanContable
                                                    && loEle._Secundaria == loSecundaria._Secundaria1 && loEle._Secnivel2 == loSecundaria._Secundaria2).Any())
                    {
                        AlmacenPlanes.AlmacenPlan loT = _AlmacenPlanes._NewItem();
                        loT._Plancont = loSecundaria._PlanContable;
                        loT._Secundaria = loSecundaria._Secundaria1;
                        loT._Secnivel2 = loSecundaria._Secundaria2;
                        // The combined code is level 1 alone when level 2 is empty. Otherwise it
                        // is the trimmed level 1, a dot and level 2. For example, A1 and B2 give
                        // "A1.B2".
                        loT._CodAnalit = string.IsNullOrEmpty(loSecundaria._Secundaria2) ? loSecundaria._Secundaria1 : loSecundaria._Secundaria1.ToString().Trim() + "." + loSecundaria._Secundaria2;
                        // The name lookup always receives the dotted form. With an empty level 2
                        // this is "A1.".
                        loT._NomAnalit = FUNCTIONS._AnalitNombre(loSecundaria._Secundaria1.ToString() + "." + loSecundaria._Secundaria2.ToString());
                    }
                }
                //Repartición porcentajes automáticos
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    // The redistribution covers only the imported plan, so percentages already set
                    // for other plans stay as they are.
                    _AlmacenPlanes._RepartirPorcentaje(tcPlan);
                }
            }
            else
            {
                _Error_Message = "El plan analítico orígen no existe.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// Devuelve lista de planes en orden ascendente
        /// </summary>
        public List<string> _Lista_Planes()
        {
            List<string> lisPlanes = new List<string>();

            // Lists each plan that has at least one line with both plan and level 1 filled.
            // GroupBy keeps the order in which each plan first appears among the lines, and the
            // list is not sorted afterwards.
            lisPlanes = _AlmacenPlanes._Items.AsEnumerable()
                .Where(nivelesplanes => !string.IsNullOrWhiteSpace(nivelesplanes._Plancont) && !string.IsNullOrWhiteSpace(nivelesplanes._Secundaria))
                 .GroupBy(nivelesplanes => nivelesplanes._Plancont)
                 .Select(n => n.Key).ToList();

            return lisPlanes;
        }
        /// <summary>
        /// Devuelve el DataTable para cargar en el WebView
        /// </summary>
        public DataTable _DtPlanes()
        {
            // Builds a two-column table, codigo and nombre, of the distinct plans, sorted by code.
            // The grouping key is the pair of code and name, so one plan seen with two different
            // names gives two rows.
            DataTable dt = new DataTable();

            // Definir columnas
            dt.Columns.Add("codigo");
            dt.Columns.Add("nombre");

            var foo = _AlmacenPlanes._Items.AsEnumerable()
                .Where(nivelesplanes => !string.IsNullOrWhiteSpace(nivelesplanes._Plancont))
                 .GroupBy(nivelesplanes => new { codigo = nivelesplanes._Plancont, nombre = nivelesplanes._NombrePlan })
                 .Select(g => new { g.Key.codigo, g.Key.nombre })
                 .OrderBy(c => c.codigo).ToList();

            foreach (var foo2 in foo)
            {
                var dr = dt.NewRow();
                dr["codigo"] = foo2.codigo;
                dr["nombre"] = foo2.nombre;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        public DataTable _DtNiveles1Plan(string tcPlan)
        {
            DataTable dt = new DataTable();

            // Definir columnas
            dt.Columns.Add("codigo");
            dt.Columns.Add("nombre");

            // Distinct level 1 codes and names for tcPlan, sorted by code. The plan comparison is
            // exact, and lines with a blank level 1 are skipped.
            var foo = _AlmacenPlanes._Items.AsEnumerable()
                .Where(nivelesplanes => nivelesplanes._Plancont == tcPlan && !string.IsNullOrWhiteSpace(nivelesplanes._Secundaria))
                 .GroupBy(nivelesplanes => new { codigo = nivelesplanes._Secundaria, nombre = nivelesplanes._Nombre })
                 .Select(g => new { g.Key.codigo, g.Key.nombre })
                 .OrderBy(c => c.codigo).ToList();

            foreach (var foo2 in foo)
            {
                var dr = dt.NewRow();
                dr["codigo"] = foo2.codigo;
                dr["nombre"] = foo2.nombre;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        public DataTable _DtNiveles2Plan(string tcPlan, string tcCuentaNiv1 = "")
        {
            DataTable dt = new DataTable();

            // Definir columnas
            dt.Columns.Add("codigo");
            dt.Columns.Add("nombre");

            // Distinct level 2 codes and names for tcPlan. When tcCuentaNiv1 is blank, every level
            // 1 qualifies. Otherwise only lines whose level 1 equals it exactly, without trimming,
            // are included.
            var foo = _AlmacenPlanes._Items.AsEnumerable()
                .Where(nivelesplanes => nivelesplanes._Plancont == tcPlan && !string.IsNullOrWhiteSpace(nivelesplanes._Secundaria)
                 && !string.IsNullOrWhiteSpace(nivelesplanes._Secnivel2) && (!string.IsNullOrWhiteSpace(tcCuentaNiv1) ? nivelesplanes._Secundaria == tcCuentaNiv1 : true))
                 .GroupBy(nivelesplanes => new { codigo = nivelesplanes._Secnivel2, nombre = nivelesplanes._Nombre2 })
                 .Select(g => new { g.Key.codigo, g.Key.nombre })
                 .OrderBy(c => c.codigo).ToList();

            foreach (var foo2 in foo)
            {
                var dr = dt.NewRow();
                dr["codigo"] = foo2.codigo;
                dr["nombre"] = foo2.nombre;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        #endregion

        /// <summary>
        /// Devuelve todos los almacenes
        /// </summary>
        public static Dictionary<string, string> ObtenerTodosLosAlmacenes()
        {
            // Static, so it needs no instance. Each call creates its own AlmacenDA and returns its
            // dictionary of warehouses.
            IAlmacenDA loAlmacenDA = new AlmacenDA();
            return loAlmacenDA.ObtenerTodosLosAlmacenes();
        }

        #region AlamcenPlanes

        /// <summary>
        /// Grid referente a la tabla Gestion.dbo.ALMA_ANALI
        /// </summary>
        public class AlmacenPlanes : ewManteTRel<AlmacenPlanes.AlmacenPlan, AlmacenPlanes.Clave>
        {
            /// <summary>
            /// The mask whose Redondeo rounds the shares computed in _RepartirPorcentaje.
            /// </summary>
            ewMascara _oMascaraTPC = new ewMascara(EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
            string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            /// <summary>
            /// Builds the column layout with an empty warehouse key.
            /// </summary>
            public AlmacenPlanes()
            {
                CrearEstructura();
            }

            /// <summary>
            /// Constructor de la clase de planes analíticos de almacén
            /// </summary>
            /// <param name="tcCodigoArticulo">Código de almacén</param>
            public AlmacenPlanes(string tcCodigoArticulo)
            {
                // The argument becomes the _Almacen key value, which the Clave class marks as the
                // only filter key. Loads therefore read just that warehouse's lines.
                CrearEstructura();
                _Claves._Almacen._Valor = tcCodigoArticulo;
            }

            /// <summary>
            /// Crear la estructura de campos para el manteTrel
            /// </summary>
            private void CrearEstructura()
            {
                //Indicamos la base de datos, tabla y condiciones para trabajar con este manteTRel

                _DataBase = "Gestion";
                // Alma_anali in the Gestion database, with no extra condition.
                _Tabla = "Alma_anali";
                _Condicion = "";

                // True when the company imputes by ImputarPor 0. This mode shows the combined code
                // analítico columns, and it changes several headers and messages.
                bool lbTorbetro = EW_GLOBAL._Empresa._ImputarPor == 0 ? true : false;

                // Hidden and not editable, but written back on update, so each saved line carries
                // its warehouse code.
                _AddCampoTRel("_Almacen", "Almacen", ewCampoTRel.Visible.No,
                   ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                //Código del plan de cuentas analítico
                ewCampoTRel _fila = _AddCampoTRel("_Plancont", "Plancont", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Plan",
                    gridColumnsTypes.Texto, null);
                // A typed plan is checked against Plans.Codigo. The Nombre found there is copied
                // into _NombrePlan, and the message below is used when no match is found.
                _fila._Validar_Dato_BaseDatos = "Gestion";  //Base de datos para la validación
                _fila._Validar_Dato_Tabla = "Plans";    //Tabla para la validación
                _fila._Validar_Dato_Clave = "Codigo";  //Clave para la búsqueda de la validación
                _fila._Validar_Dato_Campos = "Nombre"; //Campo a recoger de la búsqueda de la validación
                _fila._Validar_Dato_CampoTRel_Asignar = "_NombrePlan"; //Campo del ManteTRel en el que se asignará el campo al que se le ha hecho la validación                
                _fila._Error_Validar_Dato = "El plan analítico indicado no existe.";
                _fila._PermiteDuplicados = true;
                _fila._Validar_Asignar_Cargando = true;
                // The browse and maintenance buttons attached to the plan cell.
                _fila._Browser = new btBrowPlanes();
                _fila._Mante = new btMantePlanes();
                _fila._Relleno = '0';

                //Nombre del plan analítico
                _AddCampoTRel("_NombrePlan", "", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre",
                    gridColumnsTypes.Texto, null);

                //Código de secundaria o código de nivel 1: nueva denominación comercial
                _fila = _AddCampoTRel("_Secundaria", "Secnivel1", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "C.NA1",
                    gridColumnsTypes.Texto, null);

                _fila._Validar_Dato_BaseDatos = "Gestion";  //Base de datos para la validación
                _fila._Validar_Dato_Tabla = "Secundar";    //Tabla para la validación
                _fila._Validar_Dato_Clave = "Codigo";  //Clave para la búsqueda de la validación
                _fila._Validar_Dato_Campos = "Nombre"; //Campo a recoger de la búsqueda de la validación
                _fila._Validar_Dato_CampoTRel_Asignar = "_Nombre"; //Campo del ManteTRel en el que se asignará el campo al que se le ha hecho la validación
                // With lbTorbetro this reads "El código analítico indicado no existe."; otherwise
                // it starts with "El nivel ".
                _fila._Error_Validar_Dato = (lbTorbetro ? "El código" : "El nivel ") + " analítico indicado no existe.";
                _fila._PermiteDuplicados = true;
                _fila._Validar_Asignar_Cargando = true;


                // The level 1 browser lists only Secundar rows with nivel = 1. The level 2 browser
                // below uses nivel = 2.
                _fila._Browser = new btBrowSecundar();
                ((btBrowSecundar)_fila._Browser)._Condicion = " nivel = 1";
                _fila._Mante = new btManteSecundar();

                //Nombre de secundaria o código de nivel 1: nueva denominación comercial
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si,
                    ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre",
                    gridColumnsTypes.Texto, null);

                //Porcentaje de secundaria o código de nivel 1: nueva denominación comercial
                bool lbDistSec = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_DistSec"));
                // lbSecUnico is true when Wl_Secunico is off. It controls whether the level 2
                // columns are shown.
                bool lbSecUnico = !Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_Secunico"));
                // Read-only column for the total per level 1. It is shown only when not imputing
                // by code, when distribution is on and when level 2 is in use.
                ewCampoTRel _campo = _AddCampoTRel("_Porcentaje1", "", !lbTorbetro && lbDistSec && lbSecUnico, false,
                                                   false, "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"));
                // The percentage mask 999.99 allows no negative values.
                _campo._Mascara._Rango_Min = .00M;

                //Código de secundaria o código de nivel 2: nueva denominación comercial
                _fila = _AddCampoTRel("_Secnivel2", "Secnivel2", lbSecUnico, true, true,
                    "C.NA2", gridColumnsTypes.Texto, null);

                // Level 2 validation works like level 1 validation, but the name goes into
                // _Nombre2.
                _fila._Validar_Dato_BaseDatos = "Gestion";  //Base de datos para la validación
                _fila._Validar_Dato_Tabla = "Secundar";    //Tabla para la validación
                _fila._Validar_Dato_Clave = "Codigo";  //Clave para la búsqueda de la validación
                _fila._Validar_Dato_Campos = "Nombre"; //Campo a recoger de la búsqueda de la validación
                _fila._Validar_Dato_CampoTRel_Asignar = "_Nombre2"; //Campo del ManteTRel en el que se asignará el campo al que se le ha hecho la validación
                _fila._Error_Validar_Dato = (lbTorbetro ? "El código" : "El nivel ") + " analítico indicado no existe.";
                _fila._PermiteDuplicados = true;
                _fila._Validar_Asignar_Cargando = true;

                _fila._Browser = new btBrowSecundar();
                ((btBrowSecundar)_fila._Browser)._Condicion = " nivel = 2";
                _fila._Mante = new btManteSecundar();

                //Nombre de secundaria o código de nivel 2: nueva denominación comercial
                _AddCampoTRel("_Nombre2", "", lbSecUnico, false, false, "Nombre",
                              gridColumnsTypes.Texto, null);

                //Código analítico
                _campo = _AddCampoTRel("_CodAnalit", "", lbTorbetro, false, true, "Código analítico", gridColumnsTypes.Texto, null);
                // The combined code column is editable and has a Secundar browser but no
                // validation settings. It is shown only with lbTorbetro.
                _campo._Browser = new btBrowSecundar();

                //Nombre código analítico
                _AddCampoTRel("_NomAnalit", "", lbTorbetro, false, false, "Nombre", gridColumnsTypes.Texto, null);

                // Porcentaje global de la línea del plan
                _fila = _AddCampoTRel("_Porcentaje", "Porcentaje", lbDistSec, true, true,
                            lbTorbetro ? "%Código analítico" : lbSecUnico ? "%C.NA2" : "%C.NA1", gridColumnsTypes.Número, new ewMascara("999.99"));
                // The line percentage is shown when distribution is on. Its header follows the
                // mode: code analítico, then level 2, else level 1.
                _fila._Mascara._Rango_Min = .00M;
            }

            /// <summary>
            /// Generación automática del porcentaje a asignar de líneas de cuentas secundarias
            /// </summary>
            public void _RepartirPorcentaje(string tcPlanCont = "")
            {
                // El 100 % se repartirá entre el número de secundarias o niveles analíticos
                // del plan especificado

                List<AlmacenPlan> lisPlanAnalitico;
                // A blank tcPlanCont redistributes every plan, and a given one restricts the work
                // to that plan. Inside each plan, 100 is split evenly across its distinct level 1
                // codes, and each level 1 share is split across its lines.
                if (string.IsNullOrWhiteSpace(tcPlanCont))
                {
                    lisPlanAnalitico = this._Items.OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList();
                }
                else
                {
                    lisPlanAnalitico = this._Items.Where(y => y._Plancont == tcPlanCont).OrderBy(x => x._Plancont).ThenBy(n => n._Secundaria).ToList();
                }
                // One pass per distinct plan. The counts inside are taken again from all _Items of
                // that plan, not from the filtered list.
                foreach (var linePlan in lisPlanAnalitico.GroupBy(info => info._Plancont)
                         .Select(group => new
                         {
                             Plancont = group.Key,
                             Cuantos = group.Count()
                         })
                        .OrderBy(x => x.Plancont))
                {
                    //Agrupamos por nivel 1 del plan analítico para repartir el porcentaje del nivel 1 correctamente
                    var nivel1AgrupadoPlan = this._Items
                        .Where(x => x._Plancont == linePlan.Plancont)
                        .GroupBy(info => info._Secundaria)
                        .Select(group => new
                        {
                            Nivel1 = group.Key,
                            Cuantos = group.Count()
                        })
                        .OrderBy(x => x.Nivel1);


                    // For example, three level 1 groups: if Redondeo(100/3) gives 33.33, the
                    // residue is 100 − 3 × 33.33 = 0.01.
                    decimal loNivel1Plan = new decimal(100);
                    decimal lnRepartir = _oMascaraTPC.Redondeo(loNivel1Plan / nivel1AgrupadoPlan.Count());
                    decimal lnResiduo = loNivel1Plan - (nivel1AgrupadoPlan.Count() * lnRepartir);

                    int i = 1;
                    foreach (var lineNivel in nivel1AgrupadoPlan)
                    {
                        // The last level 1 group takes the residue, so in that example the shares
                        // are 33.33, 33.33 and 33.34, and they add to 100.
                        decimal lnRepartirSecundaria = lnRepartir;
                        if (i == nivel1AgrupadoPlan.Count())
                            lnRepartirSecundaria = lnRepartir + lnResiduo;

                        // Inside a group the same split is repeated. A share of 33.34 over two
                        // lines gives 16.67 each with residue 0. Over three lines, if rounding
                        // gives 11.11, the last line gets 11.11 + 0.01 = 11.12.
                        List<AlmacenPlan> linesNivel2 = this._Items.Where(x => x._Plancont == linePlan.Plancont && x._Secundaria == lineNivel.Nivel1).OrderBy(x => x._Secnivel2).ToList();
                        decimal lnPorcentaje = _oMascaraTPC.Redondeo((lnRepartirSecundaria / lineNivel.Cuantos));
                        decimal lnResiduo2 = lnRepartirSecundaria - (lineNivel.Cuantos * lnPorcentaje);

                        int p = 1;
                        foreach (AlmacenPlan line in linesNivel2)
                        {
                            // Only full lines, with both plan and level 1, receive a value, but p
                            // still counts every line. The residue is written only if the last
                            // line in the group is full.
                            if (line.Fila_Plena())
                            {
                                if (p == linesNivel2.Count())
                                {
                                    line._Porcentaje = lnPorcentaje + lnResiduo2;
                                }
                                else
                                {
                                    line._Porcentaje = lnPorcentaje;
                                }
                            }
                            p += 1;
                        }
                        i += 1;
                    }
                }
            }

            /// <summary>
            /// Inserta todas las cuentas secundarias al plan analítico de <Almacén>
            /// </summary>
            public void _InsertarTodas()
            {
                // Replaces the whole grid. Existing lines are discarded before reading PLAN_D.
                _Items.Clear();

                String tcDatabase = "GESTION";
                String tcTabla = "PLAN_D";
                Dictionary<String, Object> toCampos = new Dictionary<string, object>();
                toCampos.Add("Plancont", "%");

                // Reads PLAN_D rows, with the value "%" given for Plancont. The using block
                // disposes the view once every row has become a grid line.
                using (db._Vista loDatos = new db._Vista(tcDatabase, tcTabla, toCampos, false, true))
                {
                    foreach (DataRow loFila in loDatos._DataTable.Rows)
                    {
                        AlmacenPlan loT = _NewItem();
                        loT._Plancont = loFila["Plancont"].ToString();
                        loT._Secundaria = loFila["Secnivel1"].ToString();
                        loT._Secnivel2 = loFila["Secnivel2"].ToString();
                        // Same combined code and name rule as in ImportarPlanAnalitico: level 1
                        // alone, or level 1 and level 2 joined by a dot.
                        loT._CodAnalit = string.IsNullOrEmpty(loT._Secnivel2) ? loT._Secundaria : loT._Secundaria.ToString().Trim() + "." + loT._Secnivel2;
                        loT._NomAnalit = FUNCTIONS._AnalitNombre(loT._Secundaria.ToString() + "." + loT._Secnivel2.ToString());
                    }
                }

                //Repartición porcentajes automáticos
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    // No plan is passed, so every plan read is redistributed.
                    _RepartirPorcentaje();
                }
            }

            /// <summary>
            /// Borra todas las cuentas secundarias
            /// </summary>
            public void _BorrarTodas()
            {
                // Removes every line from the grid without touching any other state.
                _Items.Clear();
            }

            /// <summary>
            /// Obtiene si es correcta la suma de porcentajes de los planes analíticos 
            /// </summary>
            public bool _TotalPorcentajes(out string tcPlan)
            {
                // Despite its name, lbError true means every plan totals exactly 100. It becomes
                // false at the first plan found with another total, and tcPlan then names that
                // plan.
                bool lbError = true;
                tcPlan = string.Empty;

                var porcPlanesAnaliticos = new Dictionary<string, decimal>();

                // Recorrer las líneas ordenadas por plan contable
                foreach (var r in _Items.OrderBy(x => x._Plancont).ToList())
                {

                    // Lines without a plan or level 1 are ignored, so half-filled rows never
                    // affect the totals.
                    if (r.Fila_Plena())
                    {
                        if (porcPlanesAnaliticos.ContainsKey(r._Plancont))
                        {
                            // Si ya existe en el diccionario, sumamos el porcentaje
                            porcPlanesAnaliticos[r._Plancont] += r._Porcentaje;
                        }
                        else
                        {
                            // Si no, se añade al diccionario
                            porcPlanesAnaliticos.Add(r._Plancont, r._Porcentaje);
                        }
                    }
                }
                // Se comprueba que cadal plan sume 100 por el porcentaje total
                foreach (var val in porcPlanesAnaliticos)
                {
                    // The comparison is exact. For example, 33.33 + 33.33 + 33.33 = 99.99 fails,
                    // and the plan is reported.
                    if (val.Value != 100)
                    {
                        lbError = false;
                        tcPlan = val.Key;
                        break;
                    }
                }

                return lbError;
            }


        #region Información analíticos

            /// <summary>
            /// Información del plan analítico de almacén
            /// </summary>
            public string _DefinicionPlanAnalitico(string tcCodigo)
            {
                // A blank code gives an empty string and no database lookup.
                if (string.IsNullOrWhiteSpace(tcCodigo))
                {
                    return string.Empty;
                }
                string lcReturn = string.Empty;
                // Looks up the plan's NOMBRE in GESTION.PLANS and puts it into the panel heading.
                lcReturn = Convert.ToString(_dataAccess.SQLValor("PLANS", "CODIGO", tcCodigo, "NOMBRE", "GESTION")).Trim();
                return "Listado de códigos analíticos del plan " + lcReturn;
            }
            /// <summary>
            /// Función para devolver totales de líneas para descripción en panel en otros objetos
            /// </summary>
            public void _CalcularTotalPorcentajesLinea(ref string tcPlan, ref string tcNivel1, ref string tcNivel2, out decimal tpcPlan, out decimal tpcNivel1)
            {
                int liLenNivel1 = Convert.ToInt32(EW_GLOBAL._GetLenCampo(global.Diccionarios.KeyDiccionarioLenCampos.wn_secundarias));
                tpcPlan = .0M;
                tpcNivel1 = .0M;

                // Inputs are trimmed and compared with trimmed grid values, so padded codes still
                // match.
                string lcPlan = tcPlan.Trim();
                string lcNivel1 = tcNivel1.Trim();
                string lcNivel2 = tcNivel2.Trim();

                
                // While the grid is loading no totals are computed: both outputs stay 0 and the
                // plan and level 1 labels become "--".
                if (!_bIsLoading)
                {
                    DataTable _dtPlanes = _ToDataTable();

                    // tpcPlan is the sum of _Porcentaje over all lines of the plan, whether full
                    // or not.
                    var loPlan = _dtPlanes.AsEnumerable().Where(b => b.Field<string>("_Plancont").Trim() == lcPlan)
                    .GroupBy(b => b.Field<string>("_Plancont").Trim())
                    .Select(g => new { Plan = g.Key, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) })
                    .ToList();

                    if (loPlan != null && loPlan.Count > 0)
                        tpcPlan = Convert.ToDecimal(loPlan[0].Percent);
                        
                    // When ImputarPor is 0, lines are matched on level 1 alone. Otherwise level 2
                    // must match too. The first matching group gives tpcNivel1.
                    var loSecundaria = _dtPlanes.AsEnumerable().Where(b => b.Field<string>("_Plancont").Trim() == lcPlan
                            && (EW_GLOBAL._Empresa._ImputarPor == 0 ? b.Field<string>("_Secundaria").Trim() == lcNivel1 : b.Field<string>("_Secundaria").Trim() == lcNivel1 && b.Field<string>("_Secnivel2").Trim() == lcNivel2))
                    .GroupBy(b => new { y = b.Field<string>("_Plancont").Trim(), x = b.Field<string>("_Secundaria").Trim() })
                    .Select(g => new { Plan = g.Key.y, Nivel1 = g.Key.x, Percent = g.Sum(x => x.Field<decimal>("_Porcentaje")) })
                    .ToList();

                    if (loSecundaria != null && loSecundaria.Count > 0)
                        tpcNivel1 = Convert.ToDecimal(loSecundaria[0].Percent);
                }
                else
                {
                    tcPlan = "--";
                    tcNivel1 = "--";
                }
            }
            #endregion
            #region Clave
            /// <summary>
            /// Clave de la table Almacén
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Key of an Alma_anali line: warehouse, plan, level 1 and level 2.
                /// </summary>
                public ewbase.ClaveTRel _Almacen { get; set; }
                public ewbase.ClaveTRel _Plancont { get; set; }
                public ewbase.ClaveTRel _Secundaria { get; set; }
                public ewbase.ClaveTRel _Secnivel2 { get; set; }

                public Clave()
                {
                    // Only _Almacen is a filter key, and every key value starts as an empty
                    // string.
                    _Almacen = new ewbase.ClaveTRel();
                    _Almacen._EsFiltro = true;
                    _Plancont = new ewbase.ClaveTRel();
                    _Plancont._EsFiltro = false;
                    _Secundaria = new ewbase.ClaveTRel();
                    _Secundaria._EsFiltro = false;
                    _Secnivel2 = new ewbase.ClaveTRel();
                    _Secnivel2._EsFiltro = false;

                    _Almacen._Valor = "";
                    _Plancont._Valor = "";
                    _Secundaria._Valor = "";
                    _Secnivel2._Valor = "";
                }
            }
            #endregion
            #region AlmacenPlan
            /// <summary>
            /// Línea del plan analítico del almacén
            /// </summary>
            public class AlmacenPlan : ILinTRel, INivelAnaliticoTRel
            {
                private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                /// <summary>
                /// Read once when each line is built. When true, every new level code must also be
                /// defined in the line's plan.
                /// </summary>
                private bool _lSoloNivelesDefinidos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solonivdef"));
                /// <summary>
                /// Owning grid, assigned through _Parent. Several members use it without checking
                /// it for null.
                /// </summary>
                private Almacen.AlmacenPlanes loParent;
                #region propiedades

                private string _cAlmacen = "";
                public string _Almacen { get { return _cAlmacen; }  set { _cAlmacen = value; } }

                private string _cNombre = "";
                /// <summary>
                /// Name getters trim, so padded database values display without spaces.
                /// </summary>
                public string _Nombre { get { return _cNombre.Trim(); } set { _cNombre = value; } }

                private string _cSecnivel1 = "";

                public string _Secundaria
                {
                    get { return _cSecnivel1; }
                    set
                    {
                        // Setter sequence: validate the new level 1, rebuild the combined code and
                        // name, and store the value only if it still differs at the end. Any
                        // rejection restores the old value, so a rejected entry leaves the line
                        // unchanged.
                        Almacen.AlmacenPlanes loParent = (Almacen.AlmacenPlanes)_Parent;
                        if (_cSecnivel1 != value)
                        {
                            if (loParent != null)
                            {
                                object lcNuevoValor = value;
                                if (!(lcNuevoValor is null) && !string.IsNullOrWhiteSpace(value))
                                {
                                    // May first copy the plan from the line above into a line that
                                    // has none, so the checks below can use it.
                                    _AsignarPlanAnalitico();
                                    if (!SecundariaValida(value, "2", _Plancont))
                                    {
                                        return;
                                    }
                                    CuentaSecundaria loCs = new CuentaSecundaria(value);
                                    var lcNombre = _Nombre;
                                    // When the parent's CamposTRel_Validar_Valor returns true, the
                                    // current value is kept. With ImputarPor 0 and no previous
                                    // level 1, level 2 and its name are also cleared.
                                    if (loParent.CamposTRel_Validar_Valor("_Secundaria", value, this, out lcNuevoValor))
                                    {
                                        value = _cSecnivel1;
                                        if (EW_GLOBAL._Empresa._ImputarPor == 0
                                            && string.IsNullOrWhiteSpace(_cSecnivel1))
                                        {
                                            _cSecnivel2 = string.Empty;
                                            _cNombre2 = string.Empty;
                                        }

                                    }
                                    else if (loCs._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel1)
                                    {
                                        // A code that is not level 1 is refused with a
                                        // mode-dependent message, and the previous name is put
                                        // back.
                                        value = _cSecnivel1;
                                        loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0
                                                                                ? "El código analítico indicado no existe."
                                                                                : "La cuenta introducida no es de nivel 1.");
                                        _Nombre = lcNombre;
                                    }
                                    else if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) && !contabilidad.CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel1, value))
                                    {
                                        // With wl_solonivdef set and outside loading, a level 1
                                        // not defined in this line's plan is refused.
                                        loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                        value = _cSecnivel1;
                                        _Nombre = lcNombre;
                                    }
                                    else
                                    {
                                        // Accepted: the value returned by validation replaces the
                                        // typed one.
                                        value = lcNuevoValor.ToString();
                                    }

                                    // Keeps the existing code's form. If it held a dot, it becomes
                                    // "new level 1.level 2", or empty when the value is blank.
                                    // Otherwise it becomes the level 1 alone.
                                    if (_CodAnalit.Contains("."))
                                    {
                                        _cCodAnalit = !string.IsNullOrWhiteSpace(value) ? value + "." + _Secnivel2 : string.Empty;
                                    }
                                    else
                                    {
                                        _cCodAnalit = value;
                                    }
                                    _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                                }
                                else
                                {
                                    // Clearing level 1 is checked by SecundariaValida, which can
                                    // block it. If allowed, the value and the level 1 name are
                                    // blanked.
                                    if (!SecundariaValida(value ?? "", "2", _Plancont))
                                    {
                                        return;
                                    }
                                    value = "";
                                    _Nombre = "";
                                }
                            }

                            // Stores the value only if it actually changed after all the checks,
                            // and then calls _Exportar_Null on the grid.
                            if (_cSecnivel1 != value)
                            {
                                _cSecnivel1 = value;
                                loParent._Exportar_Null();
                            }
                        }
                    }
                }

                private decimal _nPorcentaje = 0.0M;
                /// <summary>
                /// The setter acts only on a real change, and then calls _Exportar_Null on the
                /// parent.
                /// </summary>
                public decimal _Porcentaje { get { return _nPorcentaje; } set  { if (value != _nPorcentaje) {_nPorcentaje = value;loParent._Exportar_Null();}  } }

                private decimal _nPorcentaje1;
                public decimal _Porcentaje1
                {
                    get
                    {
                        // Computed on every read: the sum of _Porcentaje over the grid lines with
                        // the same trimmed level 1 and plan, this line included. For example,
                        // lines of 25 and 25 under A in P1 give 50.
                        var porcentajesPlan = ((Almacen.AlmacenPlanes)_Parent)._Items.Where
                                (x => x._Secundaria.Trim() == this._Secundaria.Trim() && x._Plancont == _Plancont);

                        _nPorcentaje1 = 0;
                        
                        foreach (AlmacenPlan linea in porcentajesPlan)
                        {                            
                            _nPorcentaje1 += linea._Porcentaje;
                        }
                        return _nPorcentaje1;
                    }
                    // The stored value is replaced by the sum on the next read.
                    set  { if (value != _nPorcentaje1) { _nPorcentaje1 = value; } }
                }

                private string _cSecnivel2 = "";             
                public string _Secnivel2 { get  { return _cSecnivel2; }
                    // Mirrors the level 1 setter for level 2. With ImputarPor 1 the plan and level
                    // 1 may first be inherited from the line above, and Secnivel2Valida can refuse
                    // the entry.
                    set  { Almacen.AlmacenPlanes loParent = (Almacen.AlmacenPlanes)_Parent;
                        if (_cSecnivel2 != value)
                        {
                            if (loParent != null)
                            {
                                object lcNuevoValor = value;
                                if (!(lcNuevoValor is null) && !string.IsNullOrWhiteSpace(value))
                                {
                                    if (global.EW_GLOBAL._Empresa._ImputarPor == 1)
                                    {
                                        _AsignarCuentaNivel1YPlan();
                                    }
                                    if (!Secnivel2Valida(value))
                                    {
                                        return;
                                    }

                                    CuentaSecundaria loCs = new CuentaSecundaria(value);
                                    var lcNombre = _Nombre2;
                                    // Rejections keep the old level 2. With ImputarPor 0 and no
                                    // previous level 2, level 1 and its name are cleared too.
                                    if (loParent.CamposTRel_Validar_Valor("_Secnivel2", value, this, out lcNuevoValor))
                                    {
                                        value = _cSecnivel2;
                                        if (global.EW_GLOBAL._Empresa._ImputarPor == 0
                                            && string.IsNullOrWhiteSpace(_cSecnivel2))
                                        {
                                            _cSecnivel1 = string.Empty;
                                            _cNombre = string.Empty;
                                        }
                                    }
                                    else if (loCs._NivelCuenta != CuentaSecundaria.NivelCuenta.Nivel2)
                                    {
                                        value = _cSecnivel2;
                                        if (global.EW_GLOBAL._Empresa._ImputarPor == 0
                                            && string.IsNullOrWhiteSpace(_cSecnivel2))
                                        {
                                            _cSecnivel1 = string.Empty;
                                            _cNombre = string.Empty;
                                        }
                                        loParent._ManteGrid._Show_Error_Message(EW_GLOBAL._Empresa._ImputarPor == 0
                                                                                ? "El código analítico indicado no existe."
                                                                                : "La cuenta introducida no es de nivel 2.");
                                        _Nombre2 = lcNombre;
                                    }
                                    else if (_lSoloNivelesDefinidos && !loParent._bIsLoading && !string.IsNullOrWhiteSpace(value) && !contabilidad.CONTABILIDAD._ExisteNivelAnaliticoPlan(_Plancont, CuentaSecundaria.NivelCuenta.Nivel2, value))
                                    {
                                        loParent._ManteGrid._Show_Error_Message((EW_GLOBAL._Empresa._ImputarPor == 0 ? "El código" : "El nivel ") + value + " introducido no está definido en el plan analítico " + _Plancont.Trim() + ".");
                                        value = _cSecnivel2;
                                        _Nombre2 = lcNombre;
                                    }
                                    else
                                    {
                                        value = lcNuevoValor.ToString();
                                    }

                                    // The combined code becomes "level 1.level 2". For example, A
                                    // and B give "A.B", while an empty result gives just the level
                                    // 1.
                                    _cCodAnalit = !string.IsNullOrEmpty(value) ? _Secundaria.ToString().Trim()+ "." + value : _Secundaria.ToString();
                                    _cNomAnalit = FUNCTIONS._AnalitNombre(_cCodAnalit);
                                }
                                else
                                {
                                    // Clearing level 2 needs no further check. The level 2 name is
                                    // blanked as well.
                                    value = "";
                                    _Nombre2 = "";
                                }
                            }

                            if (_cSecnivel2 != value)
                            {
                                _cSecnivel2 = value;
                                loParent._Exportar_Null();
                            }
                        }
                    }
                }

                private string _cNombre2 = "";
                public string _Nombre2 { get { return _cNombre2.Trim(); }  set { _cNombre2 = value; }  }

                private string _cPlancont = "";
                public string _Plancont{ get { return _cPlancont; }
                    // Plan setter. A non-blank plan is validated against Plans, and a rejected one
                    // keeps the old plan and name. A blank plan also clears the plan name.
                    set
                    {
                        Almacen.AlmacenPlanes loParent = (Almacen.AlmacenPlanes)_Parent;

                        if (loParent != null)
                        {
                            object lcNuevoValor = value;
                            if (!(lcNuevoValor is null) && !string.IsNullOrWhiteSpace(value))
                            {
                                var lcNombrePlan = _NombrePlan;
                                if (loParent.CamposTRel_Validar_Valor("_Plancont", value, this, out lcNuevoValor))
                                {
                                    value = _cPlancont;
                                    _NombrePlan = lcNombrePlan;
                                }
                                else
                                {
                                    value = lcNuevoValor.ToString();
                                }
                            }
                            else
                            {
                                value = "";
                                _NombrePlan = "";
                            }
                        }
                        // Stored only on change. A non-blank plan resets the level browsers to
                        // nivel 1 and nivel 2.
                        if (value != _cPlancont)
                        {
                            _cPlancont = value;
                            loParent._Exportar_Null();
                            if (!string.IsNullOrWhiteSpace(_cPlancont))
                            {
                                loParent._ListDefCampos["_Secundaria"]._Browser._Condicion = " nivel = 1 ";
                                loParent._ListDefCampos["_Secnivel2"]._Browser._Condicion = " nivel = 2 ";
                            }
                        }
                    }
                }

                private string _cNombrePlan = "";
                public string _NombrePlan { get { return _cNombrePlan.Trim(); }  set { _cNombrePlan = value; } }

                private string _cCodAnalit = "";
                /// <summary>
                /// The combined code, level 1 or "level 1.level 2", is kept up to date by the level
                /// setters.
                /// </summary>
                public string _CodAnalit { get { return _cCodAnalit.Trim(); }  set { _cCodAnalit = value; }  }

                private string _cNomAnalit = "";
                public string _NomAnalit  { get { return _cNomAnalit.Trim(); }  set { _cNomAnalit = value; }  }

                /// <summary>
                /// True when this line is the first among the grid lines with the same plan and
                /// trimmed level 1. With an empty grid it is true only if level 1 is blank.
                /// </summary>
                public bool _PrimeraSecundaria  {
                    get
                    {
                        bool lbReturn = false;
                        AlmacenPlanes loParent = (AlmacenPlanes)_Parent;
                        if (loParent._Items.Count > 0)
                        {
                            lbReturn = loParent._Items.Where(lin => lin._Plancont == this._Plancont && lin._Secundaria.Trim() == this._Secundaria.Trim()).ToList().IndexOf(this) == 0;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(this._Secundaria))
                            {
                                lbReturn = true;
                            }
                            else
                            {
                                lbReturn = false;
                            }
                        }

                        return lbReturn;
                    }
                }

                /// <summary>
                /// Same rule as _PrimeraSecundaria, but grouped by plan alone.
                /// </summary>
                public bool _PrimerPlan
                {
                    get
                    {
                        bool lbReturn = false;
                        AlmacenPlanes loParent = (AlmacenPlanes)_Parent;
                        if (loParent._Items.Count > 0)
                        {
                            lbReturn = loParent._Items.Where(lin => lin._Plancont == this._Plancont).ToList().IndexOf(this) == 0;
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(this._Plancont))
                            {
                                lbReturn = true;
                            }
                            else
                            {
                                lbReturn = false;
                            }
                        }

                        return lbReturn;
                    }
                }

                #endregion
                #region Propiedades

                /// <summary>
                /// The owning grid as an object. Setting it casts the value to AlmacenPlanes.
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return this.loParent;
                    }
                    set
                    {
                        this.loParent = (AlmacenPlanes)value;
                    }
                }

                
                #endregion
                #region Métodos
                
                #region GridAlmacenPlanes
                /// <summary>
                /// Valida que en caso de dejar el secundar a blanco en líneas cuyo plan sea igual
                /// no tenga solo líneas de nivel2, que exista algún nivel1
                /// </summary>
                private bool SecundariaValida(string tcSecundaria, string tcNivell, string tcCuenta = "")
                {
                    // Clearing level 1 on the first line of a plan that has other lines is refused.
                    if (string.IsNullOrWhiteSpace(tcSecundaria) && this._PrimeraSecundaria && tcNivell == "2" && tcSecundaria.Trim() != Convert.ToString(this._Secundaria).Trim())
                    {
                        // Applies only when level 1 is being cleared on the first line of its
                        // level 1 group. It refuses if the plan has any other line, that is, any
                        // line for which _PrimerPlan is false, and shows a message.
                        if (loParent._Items.Where(lin => lin._Plancont == this._Plancont && lin._PrimerPlan == false).ToList().Count > 0)
                        {
                            FUNCTIONS._MessageBox("No está permitida la eliminación, existen cuentas de nivel 1, 2 asociadas al mismo plan contable " + _Plancont.Trim(), "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    return true;
                }

                /// <summary>
                /// For a line with no plan that is first among the lines without a plan, copies the
                /// plan from the line just above, provided that line has a level 1. It writes the
                /// field directly, without validation or _Exportar_Null.
                /// </summary>
                protected internal void _AsignarPlanAnalitico()
                {
                    if (string.IsNullOrWhiteSpace(this._Plancont) && this._PrimerPlan)
                    {
                        int liIndex = loParent._Items.IndexOf(this);
                        if (liIndex > 0)
                        {
                            AlmacenPlan loT = loParent._Items[liIndex - 1];
                            if (!string.IsNullOrWhiteSpace(loT._cSecnivel1))
                            {
                                this._cPlancont = loT._Plancont;
                            }
                            loT = null;
                        }
                    }
                }
               

                /// <summary>
                /// Like _AsignarPlanAnalitico, but copies both plan and level 1, and only from a
                /// line above that has both levels filled.
                /// </summary>
                protected internal void _AsignarCuentaNivel1YPlan()
                {
                    if (string.IsNullOrWhiteSpace(this._Plancont) && string.IsNullOrWhiteSpace(this._Secundaria) && this._PrimeraSecundaria)
                    {
                        int liIndex = loParent._Items.IndexOf(this);
                        if (liIndex > 0)
                        {
                            AlmacenPlan loT = loParent._Items[liIndex - 1];
                            if (!string.IsNullOrWhiteSpace(loT._cSecnivel1) && !string.IsNullOrWhiteSpace(loT._cSecnivel2))
                            {
                                this._cPlancont = loT._Plancont;
                                this._cSecnivel1 = loT._Secundaria;
                            }
                            loT = null;
                        }
                    }
                }

                /// <summary>
                /// Valida que en caso de dejar el nivel 2 en blanco en líneas cuyo plan sea igual
                /// no exista un registro anterior con nivel 2 a blanco
                /// </summary>
                private bool Secnivel2Valida(string tcSecundaria)
                {
                    // Under the same preconditions as _AsignarCuentaNivel1YPlan, refuses a level 2
                    // with a message when the line above has level 1 but no level 2. Only that
                    // single preceding line is checked.
                    if (string.IsNullOrWhiteSpace(this._Plancont) && string.IsNullOrWhiteSpace(this._Secundaria) && this._PrimeraSecundaria)
                    {
                        int liIndex = loParent._Items.IndexOf(this);
                        if (liIndex > 0)
                        {
                            AlmacenPlan loT = loParent._Items[liIndex - 1];
                            if (!string.IsNullOrWhiteSpace(loT._cSecnivel1) && string.IsNullOrWhiteSpace(loT._cSecnivel2))
                            {
                                FUNCTIONS._MessageBox("No está permitida la inserción de una cuenta de nivel 2 ya que existe un registro sin nivel 2 para el mismo plan y cuenta de nivel 1", "Planes analíticos", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                            loT = null;
                        }
                    }

                    return true;
                }
                /// <summary>
                /// Valida que todos los campos se hayan introducido en la línea 
                /// </summary>
                public bool Fila_Plena()
                {
                    // A line counts as full with a plan and a level 1. Level 2 is not required.
                    if (!string.IsNullOrWhiteSpace(_Plancont) && !string.IsNullOrWhiteSpace(_Secundaria))
                        return true;
                    else
                        return false;
                }                

                #endregion

                #endregion

            }
            #endregion
        }
        #endregion
    }
}
