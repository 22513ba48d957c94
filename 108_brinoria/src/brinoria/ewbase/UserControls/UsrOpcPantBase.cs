using brinoria.ewbase.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.ewbase.UserControls
{
    /// <summary>
    /// Interfaz para los formularios/UserControl en los que se ve reflejado los cambios que se realizan dentro de las opciones de configuración generales de la apliacación
    /// </summary>
    public partial class UsrOpcPantBase : UserControl, IUsrOpcPant
    {
        /// <summary>
        /// True only during the _OpGenerado setter's reload. Derived panels check it to tell
        /// programmatic changes from user clicks.
        /// </summary>
        protected Boolean _IsBinding;
        private BindingList<IUserGeneralesOpcion> _lisOpGenerado = new BindingList<IUserGeneralesOpcion>();
        /// <summary>
        /// Maps control name to a ".T."/".F." string. It is the working copy that both _OpGenerado
        /// and _ValorPorDefecto are built from.
        /// </summary>
        protected Dictionary<String, String> lisElementos = new Dictionary<String, String>();

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public UsrOpcPantBase()
        {
            InitializeComponent();
        }

        public String _Pantalla { get; set; } = "";
        public Boolean _esVisible { get; set; }

        public String _ValorPorDefecto { get; set; } = "";

        /// <summary>
        /// Lista de opciones que puede modificar el formulario/UserControl
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<IUserGeneralesOpcion> _OpGenerado
        {
            // Every read first copies the dictionary values onto the matching options, so callers
            // always see what the panel currently shows. Options whose _Texto is not a key are
            // left as they are.
            get
            {
                if (_lisOpGenerado != null)
                {
                    foreach (IUserGeneralesOpcion op in _lisOpGenerado)
                    {
                        if (lisElementos.ContainsKey(op._Texto))
                        {
                            op._Valor = lisElementos[op._Texto];
                        }
                    }
                }
                return _lisOpGenerado;
            }
            set
            {
                // A null assignment is ignored and the previous list stays in place.
                if (value != null)
                {
                    _lisOpGenerado = value;
                    if (_lisOpGenerado.Count > 0)
                    {
                        foreach (IUserGeneralesOpcion op in _lisOpGenerado)
                        {
                            if (lisElementos.ContainsKey(op._Texto))
                            {
                                // Only keys the panel already declares are taken from the incoming
                                // options. Unknown options never add entries, so the set of keys
                                // stays fixed by the constructor.
                                lisElementos[op._Texto] = op._Valor;
                            }
                        }
                    }
                    // Set around the reload so CheckedChanged handlers fired by recargarValores
                    // skip their write-back.
                    _IsBinding = true;
                    recargarValores();
                    _IsBinding = false;
                }
            }
        }

        /// <summary>
        /// Recarga de los valores que de muestran en Pantalla ( en caso de que hubiera cambio desde otro sitio)
        /// </summary>
        public virtual void recargarValores()
        {
        }

        /// <summary>
        /// Rellena un String con los valores por defecto del usercontrol / formulario
        /// </summary>
        public virtual void cargarValoresPorDefecto()
        {
            // With no declared keys, _ValorPorDefecto keeps its previous value, which starts as
            // "".
            if (lisElementos.Count > 0)
            {
                // Builds a DocumentElement document with one serializabletable row per key. For
                // example, one key "a" with value ".F." gives <texto>a</texto><valor>.F.</valor>
                // inside a single row. Keys and values are not XML-escaped.
                _ValorPorDefecto = "<DocumentElement>\r\n";
                foreach (KeyValuePair<String, String> item in lisElementos)
                {
                    _ValorPorDefecto += "<serializabletable>\r\n";
                    _ValorPorDefecto += "<texto>" + item.Key + "</texto>\r\n";
                    _ValorPorDefecto += "<valor>" + item.Value + "</valor>\r\n";
                    _ValorPorDefecto += "</serializabletable>\r\n";
                }
                _ValorPorDefecto += "</DocumentElement>";
            }
        }
    }
}
