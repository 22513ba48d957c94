/*
 * Gives detail rows a base class whose property setters validate a value before storing it. A
 * value goes through the row's own check and then through the dynamic parent, which may also
 * replace it. Only a value that passes and differs from the current one is stored. Storing it
 * notifies listeners and runs ProcessLine, which spreads the change to linked rows held in the
 * parent's add-ons. ClaveTRel is a plain holder of a key value and its flags.
 */
using System;
using System.Linq.Expressions;
using System.ComponentModel;
using brinoria.functions;

using brinoria.interficies;


namespace brinoria.ewbase
{
    public class LinTRelBase : ILinTRel
    {
        #region Propietats

        /// <summary>
        /// Holds the name of the property being processed. _SetValue sets it only while ProcessLine
        /// runs and then restores the previous name, so nested changes don't lose the outer one.
        /// </summary>
        private String propertyprocessing ;
        public String _Propertyprocessing
        {
            get
            {
                return  propertyprocessing;
            }
            set
            {
                propertyprocessing = value;
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name = "")
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// While true, _SetValue turns down every assignment: it returns false and leaves the field
        /// as it was.
        /// </summary>
        protected internal bool _NoSetValue = false ;

        private Object parent ;
        /// <summary>
        /// The parent is dynamic, so its members are resolved at run time. It must provide
        /// CamposTRel_Validar_Valor, _Exportar_Null, _Addons and _Show_Error_Message, or calls on
        /// it fail.
        /// </summary>
        public virtual dynamic _Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        private object extension ;
        public dynamic _Extension
        {
            get
            {
                return extension;
            }
            set
            {
                extension = value;
            }
        }

        /// <summary>
        /// ProcessLine on a row reaches only those add-on rows whose LiniaManteTRelPrincipal is
        /// that same row.
        /// </summary>
        private ILinTRel liniamanteTRelPrincipal ;
        public ILinTRel LiniaManteTRelPrincipal
        {
            get
            {
                return liniamanteTRelPrincipal;
            }
            set
            {
                liniamanteTRelPrincipal = value;
            }
        }

        #endregion

        public LinTRelBase()
        {
            
        }

        public virtual bool Fila_Plena()
        {
            return true;
        }      

        protected internal bool _SetValue<T>(ref T privateProperty, T value, string propertyName)
        {
            bool bError = false;

            if (_NoSetValue) return false;

            // Passing the current value again returns true with no validation, no notification and
            // no grid refresh.
            if (Equals(privateProperty, value)) return true;

            value = FUNCTIONS._NoNullValue(value, null);

            bError = OtherValidations(ref value);
            // After an error, the value falls back to the stored one, so the check below sees no
            // change and nothing is stored.
            if (bError) value = privateProperty;

            object test = null;
            if (!bError)
            {
                // A true result means an error. On success, the parent's out value replaces the
                // one given and is cast to T, so the parent decides what is finally stored.
                bError = _Parent.CamposTRel_Validar_Valor(propertyName, value, this, out test);
                if (bError) value = privateProperty;
                else value = (T)test;
            }

            if (!bError && !Equals(privateProperty, value) )
            {
                privateProperty = value;
                _Parent._Exportar_Null();
                OnPropertyChanged(propertyName);
                String propertyname_processing = propertyprocessing ;
                this.propertyprocessing = propertyName ;
                ProcessLine();
                this.propertyprocessing = propertyname_processing; 
            }

            // This runs for rejected values too, whenever an extension is set, but never after the
            // early returns above.
            if (_Extension != null) _Extension._Refrescar_Grid();

            return (!bError);
        }

        /// <summary>
        /// Returning true marks the value as invalid, and _SetValue keeps the old one.
        /// </summary>
        public virtual bool OtherValidations<T>(ref T value)
        {
            return false;
        }

        public virtual void ProcessLine()
        {
            foreach (var addon in _Parent._Addons)
            {
                foreach (LinTRelBase TRel in addon.Value._Items)
                {
                    if (TRel.LiniaManteTRelPrincipal == this)
                    {
                        TRel._Propertyprocessing = _Propertyprocessing;
                        TRel.ProcessLine();
                    }
                }
            }
        }

        public void _Show_Error_Message(string message)
        {
            _Parent._Show_Error_Message(message);
        }
    }

    public class ClaveTRel : IClaves
    {
        /// <summary>
        /// New keys start as a key, not a filter and not a line field.
        /// </summary>
        private bool bEsClave = true;

        private object oValor;
        public object _Valor
        {
            get
            {
                return oValor;
            }
            set
            {
                oValor = value;
            }
        }

        public bool _EsClave
        {
            get
            {
                return bEsClave;
            }
            set
            {
                bEsClave = value;
            }
        }

        private bool bEsFiltro = false;
        public bool _EsFiltro
        {
            get
            {
                return bEsFiltro;
            }
            set
            {
                bEsFiltro = value;
            }
        }

        private Boolean bEsCampoLinea = false;
        public bool _EsCampoLinea
        {
            get
            {
                return bEsCampoLinea;
            }
            set
            {
                bEsCampoLinea = value;
            }
        }
        private bool trimEndCompare;
        public bool TrimEndCompare
        {
            get { return this.trimEndCompare; }
            set { this.trimEndCompare = value; }
        }

    }
}
