/*
 * Prepares closing journal entries. It holds the fiscal year, read once at construction from the
 * global "wc_any", a period for that year loaded on first use, and an error message and flags
 * shared with callers. Subclasses declare the movement types they produce through
 * _TiposMovimientoAsiento. The base class uses those types to find earlier entries for the current
 * company and, after confirmation, delete them before regeneration. The base versions of _Generar
 * and the validation hooks do no work, so subclasses must override them. _Clear drops both cached
 * lists so the next read queries the database again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Data.SqlTypes;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.formul.Classes;

namespace brinoria.contabilidad
{
    public class AsientoCierre : brinoria.interficies.IAsientoCierre
    {
        #region AtributosPrivados
            private bool _bMostrarMensajes = true;
            private Dictionary<string, string> _oControlError = new Dictionary<string, string>();
            private string _cMensajeError;
            readonly string _cEjercicioActual = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_any"));
            private string _cConceptoAsiento;
            private PeriodoItem _oPeriodoActual;
            private bool _bEliminarAsientosGeneradosAnteriormente;

            /// <summary>
            /// Every generated entry is stored here, but _AsientosGenerados returns only the ones
            /// marked Visible.
            /// </summary>
            protected List<brinoria.interficies.IAsientoCierreGenerado> _oAsientosGenerados = new List<brinoria.interficies.IAsientoCierreGenerado>();

            private ProcessBar _oProcess;
            #endregion

            #region Propiedades
            public bool _EliminarAsientosGeneradosAnteriormente
            {
                get
                {
                    return _bEliminarAsientosGeneradosAnteriormente;
                }
                set
                {
                    _bEliminarAsientosGeneradosAnteriormente = value;
                }
            }

            public virtual DateTime _FechaAsiento { get; set; }

            public ProcessBar _ProcessBar
            {
                get
                {
                    return _oProcess;
                }
                set
                {
                    _oProcess = value;
                }
            }

            /// <summary>
            /// Loaded by year on first read. Setting it to null makes the next read fetch the
            /// period again.
            /// </summary>
            protected PeriodoItem PeriodoActual
            {
                get
                {
                    if (_oPeriodoActual == null)
                    {
                        _oPeriodoActual = Periodos.Instancia.GetPeriodo(_cEjercicioActual);
                    }
                    return _oPeriodoActual;
                }
                set { _oPeriodoActual = value; }
            }

            private List<brinoria.interficies.IAsientos> _oAsientosGeneradosAnteriormente;

            /// <summary>
            /// Queried on first read and then cached. _RemoveAsientosGeneradosAnteriormente changes
            /// this same list in place, and _Clear sets it back to null so it is queried again.
            /// </summary>
            public List<brinoria.interficies.IAsientos> _AsientosGeneradosAnteriormente
            {
                get
                {
                    if (_oAsientosGeneradosAnteriormente == null)
                    {
                        _oAsientosGeneradosAnteriormente = _GetAsientosGeneradosAnteriormente();
                    }
                    return _oAsientosGeneradosAnteriormente;
                }
            }
            #endregion

            #region Propiedades Virtuales
            /// <summary>
            /// The default list is empty, so _GetAsientosGeneradosAnteriormente skips the query and
            /// no earlier entries are found or deleted. Each read returns a new list.
            /// </summary>
            public virtual List<eTipoMovimientoAsiento> _TiposMovimientoAsiento
            {
                get { return new List<eTipoMovimientoAsiento>(); }
            }

            /// <summary>
            /// Funcion que se llamará desde _FormCierreAsientosDialogBase antes de comprobar las comprobaciones comunes.
            /// Cada asiento puede tener comprobaciones específicas antes de la existencia de cuentas, diarios asociados etc.
            /// </summary>
            public virtual bool _Validar()
            {
                return true;
            }

            public virtual bool _ValidarFormulario()
            {
                return true;
            }

            /// <summary>
            /// Funcion para cargar los datos que serán virtuales en el formulario
            /// </summary>
            public virtual bool _CargarDatosVirtuales(List<brinoria.interficies.IAsientosLinea> toLineasVirtuales)
            {
                // By default no virtual lines are loaded.
                return false;
            }

            public virtual List<brinoria.interficies.IAsientosLinea> _ObtenerLineasVirtuales()
            {
                return new List<brinoria.interficies.IAsientosLinea>();
            }

            protected void _Clear()
            {
                _oAsientosGeneradosAnteriormente = null;
                _oAsientosGenerados = new List<brinoria.interficies.IAsientoCierreGenerado>();
            }

            /// <summary>
            /// Returns true only when no earlier entries remain. If the user answers No, the list
            /// stays as it was and the result is false. When several deletions fail, _MensajeError
            /// keeps only the message from the last one.
            /// </summary>
            protected virtual bool _RemoveAsientosGeneradosAnteriormente()
            {
                var loAsientosNoEliminados = new List<brinoria.interficies.IAsientos>();
                _MensajeError = "";
                if (_AsientosGeneradosAnteriormente.Count > 0)
                {
                    string lcMensaje = string.Format("Se han detectado los siguientes asientos:{0}{1}El proceso eliminará dichos asientos y los volverá a crear. ¿Desea continuar con la generación?", Environment.NewLine, _ObtenerCadenaConfirmacion());
                    // When _EliminarAsientosGeneradosAnteriormente is set, the entries are deleted
                    // without showing the dialog.
                    if (_EliminarAsientosGeneradosAnteriormente || DialogResult.Yes == FUNCTIONS._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, true, ""))
                    {
                        foreach (var aAsiento in _AsientosGeneradosAnteriormente)
                        {
                            if (!aAsiento._Delete())
                            {
                                _MensajeError = aAsiento._Mensaje_Error;
                                loAsientosNoEliminados.Add(aAsiento);
                            }
                        }
                        // The cached list is emptied and refilled in place, so afterwards it holds
                        // only the entries that could not be deleted.
                        _AsientosGeneradosAnteriormente.Clear();
                        _AsientosGeneradosAnteriormente.AddRange(loAsientosNoEliminados);
                    }
                }
                return _AsientosGeneradosAnteriormente.Count == 0;
            }

            /// <summary>
            /// Builds an SQL fragment that starts with "AND". For example, types with values 1 and
            /// 3 give "AND (a.TIPO = 1 OR a.TIPO = 3)".
            /// </summary>
            protected virtual List<brinoria.interficies.IAsientos> _GetAsientosGeneradosAnteriormente()
            {
                string lcFiltroAsientos;

                if (_TiposMovimientoAsiento.Count > 0)
                {
                    var loFiltro = new List<string>();
                    _TiposMovimientoAsiento.ForEach(f => loFiltro.Add(string.Format("a.TIPO = {0}", Convert.ToInt32(f))));
                    lcFiltroAsientos = loFiltro.Aggregate((a, b) => a + " OR " + b);
                    if (!string.IsNullOrEmpty(lcFiltroAsientos))
                    {
                        lcFiltroAsientos = string.Format("AND ({0})", lcFiltroAsientos);
                    }
                    return _CargaAsientos(lcFiltroAsientos);
                }
                return new List<brinoria.interficies.IAsientos>();
            }

            /// <summary>
            /// The filter is appended to the WHERE clause exactly as given, so it must be empty or
            /// start with "AND". If the query fails or returns no rows, the result is an empty
            /// list. Rows are grouped so each entry number appears once, with the highest number
            /// first. A row whose entry fails to load is skipped.
            /// </summary>
            protected List<brinoria.interficies.IAsientos> _CargaAsientos(string lcFiltro)
            {
                var loTabla = new DataTable();
                var loAsientos = new List<brinoria.interficies.IAsientos>();
                // The company comes from the global "wc_empresa" and is quoted with DB.SQLString.
                bool lbResultadoSql = DB.SQLExec(string.Format("SELECT a.TIPO, a.EMPRESA, a.NUMERO FROM {0} a WHERE a.EMPRESA = {1} {2} GROUP BY a.TIPO, a.EMPRESA, a.NUMERO ORDER BY a.NUMERO DESC ", DB.SQLDatabase("GESTION", "Asientos"), DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")), lcFiltro), ref loTabla);
                if (lbResultadoSql && loTabla.Rows.Count > 0)
                {
                    foreach (DataRow dr in loTabla.Rows)
                    {
                        brinoria.interficies.IAsientos loAsiento = new brinoria.contabilidad.Asientos();
                        if (loAsiento._Load(Convert.ToString(dr["empresa"]), Convert.ToInt32(dr["numero"])))
                        {
                            loAsientos.Add(loAsiento);
                        }
                    }
                }
                return loAsientos;
            }

            /// <summary>
            /// Each distinct type is placed on its own line as "- description". Types are sorted in
            /// descending order by their text value. A type that Enum.TryParse cannot read as an
            /// eTipoMovimientoAsiento name or number is left out.
            /// </summary>
            public virtual string _ObtenerCadenaConfirmacion()
            {
                string lcTipos = "";
                foreach (string lcTipo in _AsientosGeneradosAnteriormente.OrderByDescending(loAsiento => loAsiento._Tipo).Select(loAsiento => loAsiento._Tipo).Distinct().ToList())
                {
                    eTipoMovimientoAsiento loTipo;
                    if (Enum.TryParse(lcTipo, out loTipo))
                    {
                        lcTipos += string.Format("- {0}{1}", loTipo.__GetDescription(), Environment.NewLine);
                    }
                }
                return lcTipos;
            }
            #endregion

            #region Propiedades Implementadas
            public bool _MostrarMensajes
            {
                get { return _bMostrarMensajes; }
                set { _bMostrarMensajes = value; }
            }
            public Dictionary<string, string> _ControlErrors
            {
                get { return _oControlError; }
            }
            public string _ConceptoAsiento
            {
                get { return _cConceptoAsiento; }
                set { _cConceptoAsiento = value; }
            }
            public string _MensajeError
            {
                get { return _cMensajeError; }
                set { _cMensajeError = value; }
            }
            public List<brinoria.interficies.IAsientoCierreGenerado> _AsientosGenerados
            {
                get
                {
                    // A subclass can set _oAsientosGenerados to null, in which case this returns
                    // null instead of an empty list.
                    if (_oAsientosGenerados == null)
                        return null;

                    return _oAsientosGenerados.Where(f => f.Visible).ToList();
                }
            }

            /// <summary>
            /// The base version creates nothing and reports success.
            /// </summary>
            public virtual bool _Generar(bool tlVerAsiento)
            {
                return true;
            }
            #endregion
    }

}
