using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.interficies;


namespace brinoria.ewbase
{

    public partial class ewManteTRel<_LinTRel, _ClaveTRel> : IManteTRel, IDisposable, ITraspasoSiguienteEjercicio, IEnumerable<ILinTRel>
        where _LinTRel : ILinTRel
        where _ClaveTRel : IClaves
    {

        #region Delegados

#pragma warning disable CA1006 // Do not nest generic types in member signatures
        /// <summary>
        /// Each event data object is passed by ref, so a handler can replace it and the caller then
        /// sees the new instance.
        /// </summary>
        public delegate void Delegar_Save(ref EventArgSave e);
        public delegate void Delegar_SaveItem(ref EventArgSaveItem e);
        public delegate void Delegar_Delete(ref EventArgDelete e);
        public delegate void Delegar_DeleteItem(ref EventArgDeleteItem e);
        public delegate void Delegar_Load(ref EventArgLoad e);
        public delegate void Delegar_LoadItems(ref EventArgLoadItems e);
#pragma warning restore CA1006 // Do not nest generic types in member signatures
        #endregion


        #region Addons: Publicamos las propiedades y métodos necesarios para poder gestionar objetos Addons incluidos/creados en la base de datos de .exe clientes

        #region _Addons_DeleteItem()
        /// <summary>
        /// Asks each add-on whether a line may be deleted, before or after the deletion as
        /// teBeforeAfter says. The add-ons are reached through dynamic, so a missing member fails
        /// only at run time and is reported as an incident.
        /// </summary>
        protected internal bool _Addons_DeleteItem(TipoExecute teBeforeAfter, ILinTRel item)
        {
            bool lDeleteItem = true;
            dynamic oAddon = null;

            // With no add-ons loaded the operation is allowed, returning true.
            if (_Addons.Count <= 0)
            {
                return true;
            }
            // Every add-on is called even after one returns false; any false return value is
            // kept, so a later true does not overwrite an earlier veto.
            foreach (System.Collections.Generic.KeyValuePair<string, object> oAdd in _Addons)
            {
                try
                {
                    oAddon = oAdd.Value;
                    // The before/after flag is set on the add-on just before each call, so the
                    // same add-on method serves both phases and reads the phase from this
                    // property.
                    oAddon._eBeforeAfter = teBeforeAfter;
                    lDeleteItem &= (bool)oAddon._DeleteItem(item);
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(oAdd.Key, "DeleteItem", e.Message);
                }
            }

            return lDeleteItem;
        }
        #endregion
        #region _Addons_New() y _Addons_NewItem()
        /// <summary>
        /// Asks each add-on about a new record; tcCodigo is passed on unchanged and defaults to an
        /// empty string when no code is given.
        /// </summary>
        protected internal bool _Addons_New(TipoExecute teBeforeAfter, string tcCodigo = "")
        {
            bool lNew = true;
            dynamic oAddon = null;

            if (_Addons.Count <= 0)
            {
                return true;
            }
            // As with deletion, every add-on runs and any false return is kept; if every add-on
            // throws, the result stays true.
            foreach (System.Collections.Generic.KeyValuePair<string, object> oAdd in _Addons)
            {
                try
                {
                    oAddon = oAdd.Value;
                    oAddon._eBeforeAfter = teBeforeAfter;
                    lNew &= (bool)oAddon._New(tcCodigo);
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(oAdd.Key, "New", e.Message);
                }
            }

            return lNew;
        }
        /// <summary>
        /// Asks each add-on about a new line; tnInsertLinea is passed on unchanged, with -1 as the
        /// value when the caller gives no insert position.
        /// </summary>
        protected internal bool _Addons_NewItem(TipoExecute teBeforeAfter, int tnInsertLinea = -1)
        {
            bool lNew = true;
            dynamic oAddon = null;

            if (_Addons.Count <= 0)
            {
                return lNew;
            }
            foreach (System.Collections.Generic.KeyValuePair<string, object> oAdd in _Addons)
            {
                try
                {
                    oAddon = oAdd.Value;
                    oAddon._eBeforeAfter = teBeforeAfter;
                    lNew &= (bool)oAddon._NewItem(tnInsertLinea);
                }
                catch (Exception e)
                {
                    // Errors here are reported under the method name "New", the same label used
                    // for a new record, so the message does not tell the two cases apart.
                    _Addons_Messagebox(oAdd.Key, "New", e.Message);
                }
            }
            return lNew;
        }
        #endregion
        #region _Addons_SetGrid()
        /// <summary>
        /// Hands the current grid to every add-on. The result is always true; failures are only
        /// reported to the user.
        /// </summary>
        protected internal bool _Addons_SetGrid()
        {
            bool lSetGrid = true;
            dynamic oAddon = null;

            if (_Addons.Count <= 0)
            {
                return true;
            }
            foreach (System.Collections.Generic.KeyValuePair<string, object> oAdd in _Addons)
            {
                try
                {
                    oAddon = oAdd.Value;
                    oAddon._Grid = _Grid;
                    // The _GridAsignado handlers run once per add-on, after that add-on has the
                    // grid, so with three add-ons they fire three times.
                    _GridAsignado?.Invoke();
                }
                catch (Exception e)
                {
                    _Addons_Messagebox(oAdd.Key, "SetGrid", e.Message);
                }
            }

            return lSetGrid;
        }
        #endregion
        #region _Addons_Messagebox
        /// <summary>
        /// Shows a warning with the add-on key, the method name and the exception text, separated
        /// by a blank line, with only an OK button.
        /// </summary>
        protected internal void _Addons_Messagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            functions.FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine
                                                + tcMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
        }
        #endregion
        #endregion


        #region Delegados Nuevos: _Error_Validar_Valor, _MantenimientoTRel_Estado_Change, _GridAsignado
        #region _Error_Validar_Valor_Handler: 
        /// <summary>
        /// Handler that receives the text of a validation error.
        /// </summary>
        public delegate void _Error_Validar_Valor_Handler(string tcErrorMessage);
        #endregion


        #region _MantenimientoTRel_Estado_Change_Handler: - 
        /// <summary>
        /// Handler raised with the new maintenance state when the state changes.
        /// </summary>
        public delegate void _MantenimientoTRel_Estado_Change_Handler(ewMante._EstadosMantenimiento teEstado);
        #endregion


        #region _GridAsignado_Handler: 
        /// <summary>
        /// Handler raised once for each add-on after that add-on has been given the grid.
        /// </summary>
        public delegate void _GridAsignado_Handler();
        #endregion
        #endregion

    }


    /// <summary>
    /// Clase base de los argumentos de los eventos previos y posteriores a las operaciones.
    /// </summary>
    public class EventArg : EventArgs
    {
        /// <summary>
        /// Objeto que lanza el evento.
        /// </summary>
        public object Sender
        {
            get;
            set;
        }

        /// <summary>
        /// Indica si el evento se lanza antes o después de la operación.
        /// </summary>
        public TipoExecute BeforeAfter
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        public EventArg()
        {
        }
    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgLoad : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <remarks></remarks>
        public EventArgLoad(object toSender, TipoExecute teBeforeAfter, bool tlOk = true)
        {
            // Sender, BeforeAfter and Ok are all set by the constructor; Ok defaults to true, so
            // the operation goes ahead unless a handler sets it to false.
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
        }
    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgSave : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <remarks></remarks>
        public EventArgSave(object toSender, TipoExecute teBeforeAfter, bool tlOk = true)
        {
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
        }

    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgDelete : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <remarks></remarks>
        public EventArgDelete(object toSender, TipoExecute teBeforeAfter, bool tlOk = true)
        {
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
        }

    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgDeleteItem : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Contiene la referencia a la linea del 2A a borrar.
        /// </summary>
        /// <value></value>
        public ILinTRel LinTRel
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <param name="toLinTRel"></param>
        /// <remarks></remarks>
        public EventArgDeleteItem(object toSender, TipoExecute teBeforeAfter, bool tlOk = true, ILinTRel toLinTRel = null)
        {
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
            // The line defaults to null when the caller does not pass one, so handlers must allow
            // for a missing line.
            LinTRel = toLinTRel;
        }

    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgSaveItem : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Contiene la referencia a la linea del 2A a grabar.
        /// </summary>
        /// <value></value>
        public ILinTRel LinTRel
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <param name="toLinTRel"></param>
        /// <remarks></remarks>
        public EventArgSaveItem(object toSender, TipoExecute teBeforeAfter, bool tlOk = true, ILinTRel toLinTRel = null)
        {
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
            // The line defaults to null when the caller does not pass one, so handlers must allow
            // for a missing line.
            LinTRel = toLinTRel;
        }
    }

    /// <summary>
    /// Clase que implementa la gestión de eventos de cancelación y posterioes para las 
    /// modificaciones del 3E.
    /// </summary>
    /// <remarks></remarks>
    public class EventArgLoadItems : EventArg
    {
        /// <summary>
        /// Indica si el resultado de la operación ha sido satisfactorio o no.
        /// </summary>
        /// <value></value>
        public bool Ok
        {
            get;
            set;
        }

        /// <summary>
        /// Contiene el DataTable inicial de las líneas a cargar.
        /// </summary>
        /// <value></value>
        public DataTable DataTableInicial
        {
            get;
            set;
        }

        /// <summary>
        /// Creadora de la clase.
        /// </summary>
        /// <param name="toSender"></param>
        /// <param name="teBeforeAfter"></param>
        /// <param name="tlOk"></param>
        /// <param name="tdDataTableInicial"></param>
        /// <remarks></remarks>
        public EventArgLoadItems(object toSender, TipoExecute teBeforeAfter, bool tlOk = true, DataTable tdDataTableInicial = null)
        {
            Sender = toSender;
            BeforeAfter = teBeforeAfter;
            Ok = tlOk;
            // The table of lines defaults to null when the caller does not pass one.
            DataTableInicial = tdDataTableInicial;
        }
    }

}
