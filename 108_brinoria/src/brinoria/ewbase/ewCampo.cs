/*
 * Holds one field's committed (old) and pending (new) values and reports whether they differ.
 * Every assignment passes through _SetValue, which converts the value according to _Tipo. Setting
 * _NewVal raises _NewVal_Establecido unless _CanRaiseEvents is false. _Update commits the new
 * value as the old one, and _Clear resets both from the SQL-style default text in _DefaultValue.
 */
using System;

namespace brinoria.ewbase
{
    public class ewCampo
    {
        public delegate void _NewVal_Establecido_Handler(Object sender);

        /// <summary>
        /// Raised after every _NewVal assignment, including those made from _Update, _Clear and
        /// _Clonar.
        /// </summary>
        public event _NewVal_Establecido_Handler _NewVal_Establecido;

        private Object _oNewVal;
        private Object _oOldVal;
        private bool _lCanRaiseEvents = true;

        /// <summary>
        /// Selects the conversion in _SetValue and _Clear; the value constructors do not set it, so
        /// values assigned through them are stored unconverted.
        /// </summary>
        public string _Tipo;
        public int _MaxLength;
        /// <summary>
        /// Default written as SQL default text, which _Clear interprets according to _Tipo.
        /// </summary>
        public string _DefaultValue = "";
        public string _Key = "";

        private void Lanzar_Evento_NewVal_Establecido()
        {
            if (_NewVal_Establecido != null)
            {
                if (_lCanRaiseEvents)
                {
                    _NewVal_Establecido(this);
                }
            }
        }
        internal bool _CanRaiseEvents
        {
            get { return _lCanRaiseEvents; }
            set { _lCanRaiseEvents = value; }
        }
        public Object _NewVal
        {
            get { return _oNewVal; }
            set
            {
                _oNewVal = _SetValue(value);
                Lanzar_Evento_NewVal_Establecido();
            }
        }
        public Object _OldVal
        {
            get { return _oOldVal; }
            set { _oOldVal = _SetValue(value); }
        }
        public ewCampo()
        {
        }
        /// <summary>
        /// Both sides get the same value, so _Changed starts out false.
        /// </summary>
        public ewCampo(Object txValor)
        {
            _OldVal = _NewVal = txValor;
        }
        public ewCampo(string tcTipo)
        {
            this._Tipo = tcTipo;
        }
        public ewCampo(Object txValorOld, Object txValorNew)
        {
            _OldVal = txValorOld;
            _NewVal = txValorNew;
        }
        /// <summary>
        /// Commits the pending value; the return value is true in every case.
        /// </summary>
        public bool _Update()
        {
            _OldVal = _NewVal;
            return true;
        }
        /// <summary>
        /// The previous new value becomes the old one, and then the new value is assigned, which
        /// raises the event.
        /// </summary>
        public bool _Update(Object newval)
        {
            _OldVal = _NewVal;
            _NewVal = newval;
            return true;
        }
        /// <summary>
        /// Both null counts as unchanged, and exactly one null counts as changed; otherwise Equals
        /// decides. With _Tipo "int", an old value of 5 and a new value of "5" both become Int32 5
        /// and are unchanged; without _Tipo, the same pair counts as changed.
        /// </summary>
        public bool _Changed()
        {
            Object tempNew = null, tempOld = null;
            if (_oNewVal == null) tempNew = null; else tempNew = _oNewVal;
            if (_oOldVal == null) tempOld = null; else tempOld = _oOldVal;
            if (tempNew == null && tempOld == null) return false;
            if (tempNew == null ^ tempOld == null) return true;
            return !tempOld.Equals(tempNew);
        }
        /// <summary>
        /// Copies only the two values: the type, length, default, key and event handlers are not
        /// carried over, so the clone stores the values unconverted.
        /// </summary>
        public ewCampo _Clonar()
        {
            return new ewCampo()
            {
                _NewVal = _NewVal,
                _OldVal = _OldVal
            };
        }
        /// <summary>
        /// Null passes through unconverted, and any value that Convert cannot turn into the target
        /// type throws.
        /// </summary>
        private Object _SetValue(Object tovalue)
        {
            if (tovalue == null) return null;
            switch (_Tipo)
            {
                case "int":
                    return Convert.ToInt32(tovalue);
                case "decimal":
                    return Convert.ToDecimal(tovalue);
                case "numeric":
                    return Convert.ToDecimal(tovalue);
                default:
                    return tovalue;
            } 
        }
        /// <summary>
        /// A blank default clears the value to null. Otherwise the default is read per type: "1"
        /// means true for bit; "'ABC'" loses its first and last characters and becomes ABC;
        /// "newid()" becomes a new upper-case GUID string; "getdate()" becomes the current time for
        /// datetime or today's date for smalldatetime; an unknown type gives null. The old value is
        /// then set equal to the new one, so the field reads as unchanged afterwards.
        /// </summary>
        public void _Clear()
        {

            if (string.IsNullOrWhiteSpace(_DefaultValue))
                this._NewVal = null;
            else
            switch (_Tipo)
            {
                case "int":
                    this._NewVal = Convert.ToInt32(_DefaultValue);
                    break;
                case "decimal":
                    this._NewVal = Convert.ToDecimal(_DefaultValue);
                    break;
                case "numeric":
                    this._NewVal = Convert.ToDecimal(_DefaultValue);
                    break;
                case "bit":
                    if (_DefaultValue == "1") this._NewVal = true; else this._NewVal = false;
                    break;
                case "text":
                case "char":
                case "ntext":
                    string cNew = _DefaultValue;
                    if (_DefaultValue.Substring(0, 1) == "'")
                        cNew = _DefaultValue.Substring(1, _DefaultValue.Length - 2);
                    else
                        if (_DefaultValue == "newid()") cNew = Guid.NewGuid().ToString().ToUpper();
                    this._NewVal = cNew;
                    break;
                case "datetime":
                    if (_DefaultValue == "getdate()") this._NewVal = DateTime.Now; else this._NewVal = null;
                    break;
                case "smalldatetime":
                    if (_DefaultValue == "getdate()") this._NewVal = DateTime.Now.Date; else this._NewVal = null;
                    break;
                default:
                    this._NewVal = null;
                    this._OldVal = null;
                    break;
            }
            this._OldVal = this._NewVal;
        }
    }
}
