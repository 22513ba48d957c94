/*
 * Base entity for a single database table, built on Modelo's validation. Field values live in
 * _lisCampos as ewCampo objects keyed by upper-case column name, and a changed field is one whose
 * new value differs from its old value. Navegacion is owned by the entity: setting _Tabla or
 * _DataBase also configures it, and its change events are routed to overridable handlers. The base
 * versions of _Load, _New, _Save, _Delete and the value getter of _Campo do nothing or return
 * fixed values. _Refresh re-reads the columns already held, using the filter from _Where.
 */
using brinoria.db;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.ewbase
{
    public partial class ewEntidad : Modelo
    {
        /// <summary>
        /// Given a value from DateTime.Now.Ticks on the first read of ObjectId, then kept for the
        /// life of the instance.
        /// </summary>
        private long objectid = 0;
        private string _cDataBase;
        private string _cTabla;
        /// <summary>
        /// When true, unloading resets each field to its default instead of dropping it, and
        /// _Refresh reloads through _Load.
        /// </summary>
        protected bool _lTodos = false;
        /// <summary>
        /// Stores an upper-case copy but passes the original text to Navegacion; a null value
        /// throws at ToUpper.
        /// </summary>
        public virtual string _DataBase { 
            get
            {
                return this._cDataBase;
            }
            set
            {
                this._cDataBase = value.ToUpper();
                this.Navegacion._DataBase = value;
            }
        }
        public virtual string _Tabla { 
            get
            {
                return _cTabla;
            }
            set
            {
                _cTabla = value.ToUpper();
                this.Navegacion._Tabla = value;
            }
        }
        /// <summary>
        /// Setting non-blank text raises _Error_Message_After with that text; blank or null text is
        /// stored without any event.
        /// </summary>
        public string _Error_Message {
            get
            {
                return _cError_message;
            }
            set
            {
                _cError_message = value;
                if (!string.IsNullOrWhiteSpace(_cError_message))
                {
                    if (_Error_Message_After != null) _Error_Message_After(_cError_message);
                }
            }
        }
        public delegate void _Error_Message_After_Handler(string tcMissatge);
        public event _Error_Message_After_Handler _Error_Message_After;

        public delegate void _Info_Message_After_Handler(object sender, MessageEventArgs e);

        public event _Info_Message_After_Handler _Info_Message_After;
        /// <summary>
        /// Behaves like _Error_Message, but the event also passes the entity as sender.
        /// </summary>
        public string _Info_Message
        {
            get
            {
                return _cInfoMessage;
            }
            set
            {
                _cInfoMessage = value;
                if (!string.IsNullOrWhiteSpace(_cInfoMessage))
                {
                    if (_Info_Message_After != null) _Info_Message_After(this, new MessageEventArgs(_cInfoMessage));
                }
            }
        }
        
        
        public long ObjectId { 
            get
            {
                if (objectid == 0) objectid = DateTime.Now.Ticks;
                return objectid;
            }
        }

        private string _cError_message = String.Empty;
        private string _cInfoMessage = string.Empty;

        
        
        protected Dictionary<string, ewCampo> _lisCampos = new Dictionary<string, ewCampo>();
        public ewBonotera Navegacion = new ewBonotera();
        
        /// <summary>
        /// Both constructors subscribe the virtual handlers, so a derived entity can react to each
        /// move or cancel it by setting tlOk to false.
        /// </summary>
        public ewEntidad():base()
        {
            Navegacion._ValorActual_Change_After += new ewBonotera._ValorActual_Change_After_Handler(Navegacion__ValorActual_Change_After);
            Navegacion._ValorActual_Change_Before += new ewBonotera._ValorActual_Change_Before_Handler(Navegacion__ValorActual_Change_Before);
        }
        public ewEntidad(brinoria.ewbase.interficies.IValidationDataAnnotations validation)
            : base(validation)
        {
            Navegacion._ValorActual_Change_After += new ewBonotera._ValorActual_Change_After_Handler(Navegacion__ValorActual_Change_After);
            Navegacion._ValorActual_Change_Before += new ewBonotera._ValorActual_Change_Before_Handler(Navegacion__ValorActual_Change_Before);
        }
        protected virtual void Navegacion__ValorActual_Change_After(Dictionary<string, object> teClave)
        {
           
        }
        protected virtual void Navegacion__ValorActual_Change_Before(ref bool tlOk)
        {
        }
        /// <summary>
        /// Keeps the field entries and resets them to their defaults when _lTodos is set; otherwise
        /// it removes every field.
        /// </summary>
        protected virtual void _DescargarDatos()
        {
            if (this._lTodos)
            {
                foreach (var item in this._lisCampos)
                {
                    item.Value._Clear();
                }
            }
            else
            {
                this._lisCampos.Clear();
            }
        }
        /// <summary>
        /// The base filter is a single space, so a _Refresh without an override selects from the
        /// whole table and keeps the first row returned.
        /// </summary>
        protected virtual string _Where()
        {
            return " ";
        }
        public virtual void _Load()
        {
            
        }
        public virtual void _New(string tcCodigo = "")
        {
            
        }
        public virtual object _Campo(string tcNombreCampo)
        {
            return null;
        }
        /// <summary>
        /// The name is upper-cased. A new entry starts with a null old value, so it counts as
        /// changed unless the value is also null.
        /// </summary>
        public virtual void _Campo(string tcNombreCampo, object txValor)
        {
            tcNombreCampo = tcNombreCampo.ToUpper();
            if (!this._lisCampos.ContainsKey(tcNombreCampo))
            {
                var orensValor = new ewCampo ();
                orensValor._OldVal = null;
                orensValor._NewVal = txValor;
                this._lisCampos.Add(tcNombreCampo, orensValor);
            }
            else
            {
                this._lisCampos[tcNombreCampo]._NewVal = txValor;
                
            }

        }
        /// <summary>
        /// Stores the value the same way as the _Campo setter, calls _Exportar_Null, and returns
        /// whether the field now differs from its old value. For example, a field loaded as 5 and
        /// set to 5 returns false, while setting it to 6 returns true.
        /// </summary>
        public virtual bool _SetValueToCampo(Object txValor, string tcNombreCampo)
        {
            tcNombreCampo = tcNombreCampo.ToUpper();
            if (!this._lisCampos.ContainsKey(tcNombreCampo))
            {
                var orensValor = new ewCampo();
                orensValor._OldVal = null;
                orensValor._NewVal = txValor;
                this._lisCampos.Add(tcNombreCampo, orensValor);
            }
            else
            {
                this._lisCampos[tcNombreCampo]._NewVal = txValor;
                
            }
            _Exportar_Null();
            return this._lisCampos[tcNombreCampo]._Changed();
        }
        // Written from its callers: a changed field marks the record as not exported; the
        // entities that keep an EXPORTAR field override it.
        protected virtual void _Exportar_Null()
        {
        }

        public virtual bool _Save()
        {
            return true;
        }
        /// <summary>
        /// Reloads only the columns already held. A failed query keeps the current values. On
        /// success, every field is dropped and rebuilt from the first row with equal old and new
        /// values, so none reads as changed; an empty result leaves the entity with no fields.
        /// </summary>
        public virtual void _Refresh()
        {
            if (this._lTodos)
            {
                _DescargarDatos();
                _Load();
                return;
            }
            if (this._lisCampos.Count == 0) return;
            string ltCampos = "";
            string ltComa = "";
            foreach (var item in this._lisCampos)
            {
                ltCampos += ltComa + item.Key;
                ltComa = ", ";
            }
            string lcWhere = this._Where();
            DataTable loTabla = new DataTable();
            if (!DB.SQLExec(" Select " + ltCampos + " From " + DB.SQLDatabase(this._DataBase, this._Tabla) + lcWhere, ref loTabla)) return;
            _DescargarDatos();
            if (loTabla.Rows.Count > 0)
            {
                for (int i = 0; i < loTabla.Columns.Count; i++)
                {
                    ewCampo loCampo = new ewCampo();
                    loCampo._OldVal = loTabla.Rows[0][i];
                    loCampo._NewVal = loTabla.Rows[0][i];
                    this._lisCampos.Add(loTabla.Columns[i].ColumnName.ToUpper(), loCampo);
                }
            }
        }
        public virtual bool _Delete()
        {
            return true;
        }
        /// <summary>
        /// Builds a plain ewEntidad rather than the derived type, copying only database, table and
        /// _lTodos; the property setters also configure the clone's Navegacion. Fields are not
        /// copied, and the base _Load does nothing.
        /// </summary>
        public virtual ewEntidad _Clonar()
        {
            ewEntidad loEntidad = new ewEntidad()
            {
                _cDataBase = _cDataBase,
                _cTabla = _cTabla,
                _DataBase = _DataBase,
                _lTodos = _lTodos,
                _Tabla = _Tabla
            };
            loEntidad._Load();
            return loEntidad;
        }
        
    }
    /// <summary>
    /// Carries the text of an info message to _Info_Message_After subscribers.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public String _Mensaje { get; private set; }

        public MessageEventArgs(string tcMensaje)
        {
            _Mensaje = tcMensaje;
        }
    }
}
