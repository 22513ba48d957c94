/*
 * Inside Empresa, defines the grid maintenance of a company's activity lines, whose column set
 * depends on the _lIgic flag given to the constructor. Each coded value (activity, key, activity
 * code, regime) appears twice: as a hidden column that is stored, and as a visible combo column
 * that is not written. The combo properties of ActividadModelo translate between the displayed
 * description and the stored code. Rows reach the maintenance through _Parent, and the combo and
 * epigraph setters read it, so it must be set before they run. A new row becomes principal only
 * when no other live row is, and the activity combo setter refuses a second principal.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using DataRow = System.Data.DataRow;
using brinoria.ewbase.Clases;

namespace brinoria.empresa
{
    /// <summary>
    /// Mantenimiento de la tabla Empresa
    /// </summary>
    /// 
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider
    {
        #region ActividadesModelo
        public partial class ActividadesModelo : ewManteTRel<ActividadesModelo.ActividadModelo, ActividadesModelo.Clave>
        {
            /// <summary>
            /// Chooses the column set and which enum the key combo uses. It is only set in the
            /// constructor, before CrearEstructura, and rows read it through _oParent.
            /// </summary>
            private bool _lIgic;
            /// <summary>
            /// Constructor de la clase con creación manual de la estructura
            /// </summary>
            public ActividadesModelo()
            {
                // Default construction leaves _lIgic false and _Tabla unset, which gives the
                // non-IGIC column set.
                CrearEstructura();
            }

            /// <summary>
            /// Constructor de la clase con creación manual de la estructura
            /// </summary>
            public ActividadesModelo(string tcEmpresa, string tcModelo, string tcTabla, bool tlIgic)
            {
                // _Tabla and _lIgic must be set before CrearEstructura, because that method reads
                // _lIgic. The company key value is assigned only after the structure is built.
                _Tabla = tcTabla;
                _lIgic = tlIgic;
                CrearEstructura();
                _Claves._Empresa._Valor = tcEmpresa;
            }

             private string DescripcionTipoIva()
            {
                if (_lIgic)
                {
                    return "IGIC";
                }

                return "IVA";
            }
            /// <summary>
            /// Crea la estructura manual de la clase
            /// </summary>
            private void CrearEstructura()
            {
                // Resulting column order with IGIC: Empresa, Linea, Actividad, Definicion, Clave,
                // Epigrafe, Regimen. Without IGIC: Empresa, Linea, Actividad, Definicion,
                // CodigoActividad, Epigrafe, Clave. Moving any of the _lIgic checks changes the
                // grid column order.
                _DataBase = "Gestion";
                _Condicion = "";

                // Empresa and Linea match the two parts of Clave and stay hidden and not editable.
                _AddCampoTRel("_Empresa", "Empresa", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Linea", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                AddColumnaActividades();
                _AddCampoTRel("_Definicion", "Definicion", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Definición",
                   gridColumnsTypes.Texto)._AnchoColumna = 15;
                if (_lIgic)
                {
                    AddColumnaClaves();
                }
                else
                {
                    AddColumnaCodigosActividad();
                }

                _AddCampoTRel("_Epigrafe", "Epigrafe", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.Si, "Epígrafe",
                    gridColumnsTypes.Texto)._AnchoColumna = 8;

                if (!_lIgic)
                {
                    AddColumnaClaves();
                }

                if (_lIgic)
                {
                    AddColumnaRegimenes();
                }
            }

            /// <summary>
            /// Combo texts are the activity enum descriptions, in the order Enum.GetValues returns
            /// them (by underlying value). The hidden Actividad column stores the int. The combo
            /// column has an empty column name and Updatable.No, so edits reach storage only
            /// through the _ActividadCombo setter.
            /// </summary>
            private void AddColumnaActividades()
            {
                var lDropDownActividades = new List<object>();

                foreach (eActividadesModelos moActividad in Enum.GetValues(typeof(eActividadesModelos)))
                {
                    lDropDownActividades.Add(moActividad._GetEnumDescription());
                }

                _AddCampoTRel("_Actividad", "Actividad", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_ActividadCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Actividad", gridColumnsTypes.Combo, null, 0, lDropDownActividades)._AnchoColumna = 10;
            }
            /// <summary>
            /// The enum chosen here for a given _lIgic value must be the same one _ClaveCombo uses.
            /// Otherwise a description picked in the combo would not be found when converted back.
            /// </summary>
            private void AddColumnaClaves()
            {
                var lDropDownClaves = new List<object>();
                if (_lIgic)
                {
                    foreach (eClavesActividadesModelosCanarias moActividad in Enum.GetValues(typeof(eClavesActividadesModelosCanarias)))
                    {
                        lDropDownClaves.Add(moActividad._GetEnumDescription());
                    }
                }
                else
                {
                    foreach (eClavesActividadesModelosTC moActividad in Enum.GetValues(typeof(eClavesActividadesModelosTC)))
                    {
                        lDropDownClaves.Add(moActividad._GetEnumDescription());
                    }
                }

                _AddCampoTRel("_Clave", "Clave", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_ClaveCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Clave", gridColumnsTypes.Combo, null, 0, lDropDownClaves)._AnchoColumna = 20;
            }

            /// <summary>
            /// Combo texts are the values of _codigosActividadesTC, in dictionary enumeration
            /// order. The stored column cod_acti keeps the matching key, which
            /// _CodigoActividadCombo looks up in both directions.
            /// </summary>
            private void AddColumnaCodigosActividad()
            {
                var lDropDownCodigosActividad = new List<object>();
                
                foreach (var dicCodigosActividades in _codigosActividadesTC)
                {
                    lDropDownCodigosActividad.Add(dicCodigosActividades.Value);
                }

                _AddCampoTRel("_CodigoActividad", "cod_acti", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_CodigoActividadCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Código de actividad", gridColumnsTypes.Combo, null, 0, lDropDownCodigosActividad)._AnchoColumna = 20;
            }

            /// <summary>
            /// Added only in IGIC mode. As with the other combos, the hidden Regimen column keeps
            /// the int and the combo shows its description.
            /// </summary>
            private void AddColumnaRegimenes()
            {
                var lDropDownRegimen = new List<object>();

                foreach (eRegimenesActividadesModelosCanarias moRegimen in Enum.GetValues(typeof(eRegimenesActividadesModelosCanarias)))
                {
                    lDropDownRegimen.Add(moRegimen._GetEnumDescription());
                }

                _AddCampoTRel("_Regimen", "Regimen", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_RegimenCombo", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.Si, "Régimen", gridColumnsTypes.Combo, null, 0, lDropDownRegimen)._AnchoColumna = 20;

            }

            /// <summary>
            /// Configuración para los combos
            /// </summary>
            protected override void _Configurar_Grid()
            {
                // Base configuration runs first. Without a _ManteGrid, no widths are set and no
                // row events are attached.
                base._Configurar_Grid();

                if (_ManteGrid != null)
                {
                    foreach (var combo in _ManteGrid._Grid.Columns.OfType<DataGridViewComboBoxColumn>())
                    {
                        // Drop-down widths: 75 for the activity combo and 450 for the regime
                        // combo. The remaining combos (the key, plus the activity code when not
                        // IGIC) get 500 with IGIC or 1100 without.
                        switch (combo.Name)
                        {
                            case "_ActividadCombo":
                                combo.DropDownWidth = 75;
                                break;
                            case "_RegimenCombo":
                                combo.DropDownWidth = 450;
                                break;
                            default:
                                combo.DropDownWidth = _lIgic ? 500 : 1100;
                                break;
                        }
                    }

                    // The new-row and delete-row handlers are attached here, so they act only on
                    // grids configured through this method.
                    _ManteGrid._DataSource_Row_New_Event += Actividades_ManteGrid__DataSource_Row_New_Event;
                    _ManteGrid._DataSource_Row_Delete_Event += Actividades_ManteGrid__DataSource_Row_Delete_Event;
                }
            }

            /// <summary>
            /// Gives the new row the principal activity when no other non-deleted row has it, else
            /// OtrasActividades. E.g. the first row becomes principal and the second does not.
            /// After the principal row is deleted, the next new row is principal again. The row
            /// itself is excluded by reference through _CurrentItem.
            /// </summary>
            private void Actividades_ManteGrid__DataSource_Row_New_Event(int tnInsertLinea)
            {
                List<ActividadModelo> lActividadesPrincipales = _Items.Where(tipo => tipo._Actividad == (int)eActividadesModelos.ActividadPrincipal && !tipo._Deleted && _CurrentItem != tipo).ToList();
                if (lActividadesPrincipales != null && lActividadesPrincipales.Count > 0)
                {
                    _CurrentItem._Actividad = (int)eActividadesModelos.OtrasActividades;
                }
                else
                {
                    _CurrentItem._Actividad = (int)eActividadesModelos.ActividadPrincipal;
                }
            }
            private void Actividades_ManteGrid__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
            {
                // Every grid row with a valid index, the first included, is marked as deleted.
                if (trRowDelete.Index >= 0)
                {
                    // The item stays in _Items with _Deleted set, and every principal check in
                    // this class skips such items.
                    var item = (ActividadModelo) trRowDelete.DataBoundItem;

                    item._Deleted = true;
                }
            }


            /// <summary>
            /// Establece la actividad elegida como principal y la otra como actividad
            /// </summary>
            /// <param name="toActividad"> Actividad a poner como principal</param>
            private void ActividadPrincipal(ActividadModelo toActividad)
            {
                // Demotes the first other non-deleted principal row, matching rows by _Linea
                // rather than by reference. When several such rows exist, only the first is
                // changed.
                List<ActividadModelo> lActividadesPrincipales = _Items.Where(tipo => tipo._Actividad == (int)eActividadesModelos.ActividadPrincipal && tipo._Linea != toActividad._Linea && tipo._Deleted == false).ToList();
                if (lActividadesPrincipales != null && lActividadesPrincipales.Count > 0)
                {
                    // Solo puede exisitir una actividad principal
                    lActividadesPrincipales[0]._Actividad = (int)eActividadesModelos.OtrasActividades;
                } 
            }

            /// <summary>
            /// Valida que no exista otra actividad principal al marcar la actividad como principal
            /// </summary>
            /// <param name="toActividad"> Actividad a validar</param>
            /// <param name="loActividad">actividad actual</param>
            private bool _ValidaActividadPrincipal(ActividadModelo toActividad, eActividadesModelos loActividad)
            {
                // Only a choice of principal is checked, and any other choice is accepted. A clash
                // is any other non-deleted principal row whose _Linea differs from toActividad's.
                if (loActividad == eActividadesModelos.ActividadPrincipal)
                {
                    List<ActividadModelo> lActividadesPrincipales = _Items.Where(tipo => tipo._Actividad == (int)eActividadesModelos.ActividadPrincipal && tipo._Linea != toActividad._Linea && tipo._Deleted == false).ToList();
                    if (lActividadesPrincipales != null && lActividadesPrincipales.Count > 0)
                    {
                            
                            // The message is shown through the maintenance. Returning false makes
                            // the _ActividadCombo setter store OtrasActividades instead of the
                            // chosen value.
                            _Show_Error_Message("Únicamente se puede indicar una actividad principal.");
                            return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// The company part is a filter. Linea is not a filter and is marked as the line field.
            /// </summary>
            public class Clave : IClaves
            {
                /// <summary>
                /// Constructor de la clase clave
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Linea = new ClaveTRel();
                    _Linea._EsFiltro = false;
                    _Linea._EsCampoLinea = true;
                }

                /// <summary>
                /// Codigo de la empresa
                /// </summary>
                public ClaveTRel _Empresa { get; set; }

                /// <summary>
                /// Codigo de la linea
                /// </summary>
                public ClaveTRel _Linea { get; set; }
            }

            public partial class ActividadModelo : ILinTRel
            {
                #region Propiedades privadas

                private bool _lDeleted = false;
                private brinoria.empresa.Empresa.ActividadesModelo _oParent = null;

                private string _cEmpresa = String.Empty;
                private string _cActividad = String.Empty;
                private int _nActividad = (int)eActividadesModelos.ActividadPrincipal;
                private int _nClave = (int)eClavesActividadesModelosCanarias.IAEEmpresariales;
                private int _nRegimen = (int)eRegimenesActividadesModelosCanarias.Ordinario;
                private string _cEpigrafe = String.Empty;
                private string _cDefinicion = String.Empty;
                private int _nLinea = 1;

                #endregion

                #region Propiedades publicas del público
                public ActividadModelo() { }

                /// <summary>
                /// Codigo de la empresa
                /// </summary>
                public String _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                /// <summary>
                /// Actividad
                /// </summary>
                public int _Actividad
                {
                    get
                    {
                        return _nActividad;
                    }
                    set
                    {
                        _nActividad = value;
                    }
                }

                /// <summary>
                /// Actividad para el combo
                /// </summary>
                public string _ActividadCombo
                {
                    get
                    {
                        // An int that is not a defined activity shows as an empty string.
                        if (Enum.IsDefined(typeof(eActividadesModelos), _nActividad))
                        {
                            // Obtiene la descripción del Enum correspondiente al número entero
                            return ((eActividadesModelos)_nActividad)._GetEnumDescription();
                        }
                        return "";
                    }
                    set
                    {
                        // Null is treated as empty. The description is turned back into the enum
                        // with ActividadPrincipal passed as default, then checked through
                        // _oParent, which must be set. E.g. picking principal while another live
                        // row is principal shows the error and stores OtrasActividades.
                        if (value == null)
                        {
                            value = "";
                        }

                        // Obtiene el valor del Enum correspondiente a la descripción seleccionada
                        var lActividad = value._GetEnumFromDescription<eActividadesModelos>(eActividadesModelos.ActividadPrincipal);
                        if (_oParent._ValidaActividadPrincipal(this, lActividad))
                        {
                            _nActividad = (int)lActividad;
                        }
                        else
                        {
                            _nActividad = (int)eActividadesModelos.OtrasActividades;
                        }
                    }
                }

                /// <summary>
                /// Codigo de la actividad
                /// </summary>
                public string _CodigoActividad
                {
                    get { return _cActividad; }
                    set { _cActividad = value; }
                }
                
                public string _CodigoActividadCombo
                {
                    get
                    {
                        // A null code, or one missing from the dictionary, shows as an empty
                        // string.
                        if (_cActividad != null)
                        {
                            if (_codigosActividadesTC.ContainsKey(_cActividad))
                            {
                                return _codigosActividadesTC[_cActividad];
                            }
                        }

                        return "";
                    }
                    set
                    {
                        if (value == null)
                        {
                            value = "";
                        }

                        var vCodigoActividad = String.Empty;

                        // An unknown description stores an empty code. If two codes share a
                        // description, the first in the dictionary's enumeration order is taken.
                        if (_codigosActividadesTC.ContainsValue(value))
                        {
                            vCodigoActividad = _codigosActividadesTC.FirstOrDefault(v => v.Value == value).Key;
                        }

                        _cActividad = vCodigoActividad;
                    }
                }

                /// <summary>
                /// Clave de la actividad
                /// </summary>
                public int _Clave { get { return _nClave; } set { _nClave = value; } }

                /// <summary>
                /// Clave de la actividad para el combo
                /// </summary>
                public string _ClaveCombo
                {
                    get
                    {
                        // Both accessors read _oParent._lIgic, so the same int is shown through
                        // the Canarias enum with IGIC and through the TC enum without it. An int
                        // not defined in the enum in use shows as an empty string.
                        if (_oParent._lIgic)
                        {
                            if (Enum.IsDefined(typeof(eClavesActividadesModelosCanarias), _nClave))
                            {
                                // Obtiene la descripción del Enum correspondiente al número entero
                                return ((eClavesActividadesModelosCanarias)_nClave)._GetEnumDescription();
                            }
                        }
                        else
                        {
                            if (Enum.IsDefined(typeof(eClavesActividadesModelosTC), _nClave))
                            {
                                // Obtiene la descripción del Enum correspondiente al número entero
                                return ((eClavesActividadesModelosTC)_nClave)._GetEnumDescription();
                            }
                        }
                        return "";
                    }
                    set
                    {
                        if (value == null)
                        {
                            value = "";
                        }

                        // Convert.ToInt32 yields the enum's underlying number, the value the
                        // hidden Clave column stores.
                        Enum lClave;
                        if (_oParent._lIgic)
                        {
                            // Obtiene el valor del Enum correspondiente a la descripción seleccionada
                            lClave = value._GetEnumFromDescription<eClavesActividadesModelosCanarias>(eClavesActividadesModelosCanarias.IAEEmpresariales);
                        }
                        else
                        {
                            // Obtiene el valor del Enum correspondiente a la descripción seleccionada
                            lClave = value._GetEnumFromDescription<eClavesActividadesModelosTC>(eClavesActividadesModelosTC.IAEEmpresariales);
                        }
                        _nClave = Convert.ToInt32(lClave);
                    }
                }

                /// <summary>
                /// Epigrafe de la actividad
                /// </summary>
                public string _Epigrafe
                {
                    get { return _cEpigrafe; }
                    set
                    {
                        // Checked only when the value is not blank, a parent is set and the parent
                        // is not loading, so values read during a load are kept as they come. The
                        // trimmed text must be digits with at most one dot followed by digits: 12
                        // and 12.5 pass, while 12., .5 and 1.2.3 fail. A failure shows the message
                        // and keeps the previous value. A passing value is stored untrimmed.
                        if (!string.IsNullOrWhiteSpace(value) &&
                            _oParent != null && !_oParent._bIsLoading &&
                            !System.Text.RegularExpressions.Regex.Match(value.Trim(), @"^\d+(?:[.]\d+)?$").Success)
                        {
                            _oParent._Show_Error_Message("En la epígrafe únicamente se permiten caracteres numéricos, el '.' y debe terminar en carácter numérico.");
                            value = _cEpigrafe;
                        }
                        _cEpigrafe = value;
                    }
                }

                /// <summary>
                /// Regimen de la actividad
                /// </summary>
                public int _Regimen
                {
                    get
                    {
                        return _nRegimen;
                    }
                    set
                    {
                        _nRegimen = value;
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
