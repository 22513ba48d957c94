/*
 * A label widget whose text is computed instead of typed: _Tipo chooses between a built-in
 * variable (company, user, till, branch, date, time, the global wc_any value) and a VALOR(...)
 * expression that reads one database value through DB.SQLValor. Setting any of the three custom
 * properties, loading saved settings and each refresh all go through _EvaluateTexto, which resets
 * the placeholder text and then writes the computed value with _Evaluate. The time variables start
 * a one-second WinForms timer that rewrites Text directly, and resolving any non-blank variable
 * first disposes the existing timer held in the single _Timer field. While editing,
 * _UpdateProperties shows either the variable picker or the expression box in the property grid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

using brinoria.objetos;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos.Widgets;
using brinoria.@global;

namespace brinoria.objetos
{
    public class TextoConfigurable : Texto
    {
        /// <summary>
        /// Holds the Description text of a TiposOpciones member ("Variable" or "Expresión"), not
        /// the enum name, because that is what the dropdown offers and what _UpdateProperties and
        /// _EvaluateTexto compare against.
        /// </summary>
        private string lTipo = string.Empty;
        private string lVariable = string.Empty;
        private string lExpresion = "";

        [Category("Personalizado"),
        DisplayName("Tipo"),
        TypeConverter(typeof(cmb_TiposOpciones)),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica el tipo de texto que se quiere mostrar, pudiendo escoger entre una variable o una expresión.")]
        public string _Tipo
        {
            get
            {
                // Each time the grid reads the type, this re-applies which of _Variable/_Expresion
                // is browsable, so the grid stays consistent after it re-queries properties.
                _UpdateProperties();
                return lTipo;
            }
            set
            {
                // The value is stored before _UpdateProperties runs so the toggle sees the new
                // type. Evaluation here passes no flag, so a bad expression is not reported when
                // only the type changes.
                lTipo = value;

                _UpdateProperties();
                _EvaluateTexto();
            }
        }

        [Category("Personalizado"),
        DisplayName("Valor"),
        TypeConverter(typeof(cmb_TiposVariables)),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica la lista de variables que se pueden seleccionar para su visualización. Es operativa únicamente en caso de que el tipo de texto sea \"Variable\"")]
        public string _Variable
        {
            get
            {
                return lVariable;
            }
            set
            {
                lVariable = value;
                // Passes true so a parse or query error in the current expression is shown as a
                // warning right after editing.
                _EvaluateTexto(true);
            }
        }

        [Category("Personalizado"),
        DisplayName("Valor"),
        Browsable(true),
        DefaultValue(""),
        RefreshProperties(RefreshProperties.All),
        Description("Indica el contenido de la expresión a evaluar. VALOR(\"nombre de la tabla\", \"campo a evaluar\", \"condición del campo a evaluar\", \"campo que se quiere recuperar\", \"base de datos\")")]
        public string _Expresion
        {
            get
            {
                return lExpresion;
            }
            set
            {
                lExpresion = value;
                // Passes true, so each edit of the expression is parsed and queried at once and
                // any error is reported in a message box.
                _EvaluateTexto(true);
            }
        }

        public TextoConfigurable()
        {
            // Default size 220x23 and a non-blank placeholder, assigned through _Texto so the base
            // blank-text warning is not triggered.
            _Alto = 23;
            _Ancho = 220;
            _Texto = "Texto configurable";
            _Refrescar = true;
        }

        #region Guardado y carga de variables t*

        /// <summary>
        /// Adds three tc_ keys to the base keys. The base "Text" entry holds the last computed
        /// text, which may be blank after a failed evaluation.
        /// </summary>
        public override Dictionary<string, string> _Saving()
        {
            Dictionary<string, string> ldictPersonalizado = base._Saving();

            ldictPersonalizado.Add("tc_tipo", _Tipo);
            ldictPersonalizado.Add("tc_variable", _Variable);
            ldictPersonalizado.Add("tc_expresion", _Expresion);

            return ldictPersonalizado;
        }

        public override bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            // Fields are assigned directly instead of through the setters, so no evaluation or
            // message box runs once per key. A missing key keeps the current value.
            if (tdictPersonalizado.ContainsKey("tc_tipo"))
            {
                lTipo = tdictPersonalizado["tc_tipo"];
            }
            if (tdictPersonalizado.ContainsKey("tc_variable"))
            {
                lVariable = tdictPersonalizado["tc_variable"];
            }
            if (tdictPersonalizado.ContainsKey("tc_expresion"))
            {
                lExpresion = tdictPersonalizado["tc_expresion"];
            }

            // Runs after all three fields are restored, so the grid toggle is based on the loaded
            // type.
            _UpdateProperties();

            if (tdictPersonalizado.ContainsKey("Text"))
            {
                // Saved text may be blank (a failed evaluation leaves _lcText empty).
                // Base._Loading assigns it through _Texto, which warns on blank input, so any
                // stored text is replaced by a single non-blank character. The real text is
                // recomputed at the end. This changes the caller's dictionary.
                tdictPersonalizado["Text"] = ".";
            }

            if (base._Loading(tdictPersonalizado))
            {
                // In the code shown, Texto._Loading always returns true, so a successful load
                // always ends with an evaluation that reports expression errors.
                _EvaluateTexto(true);
                return true;
            }
            return false;
        }

        #endregion

        public override bool _Filtrar(bool tlBefore = false)
        {
            // Uses tlBefore as the browsable flag, so the fixed-text field is shown only when
            // called with true. The base version always passes true.
            this.__ChangeBrowsableProperty("_Texto", tlBefore);

            return true;
        }

        public override bool _OnRefresh()
        {
            if (base._OnRefresh())
            {
                // Evaluates without the error flag, so periodic refreshes never open message
                // boxes.
                _EvaluateTexto();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a non-blank value ended up in Text. The placeholder is set first
        /// through _Texto, which also re-runs the visibility check. A blank type stops there and
        /// leaves the placeholder showing.
        /// </summary>
        private bool _EvaluateTexto(bool tlShowError = false)
        {
            _Texto = "Texto configurable";
            if (String.IsNullOrWhiteSpace(_Tipo))
            {
                return false;
            }

            string lcTitleMessages = "";
            string lcValue = "";

            // TiposOpciones.Variable is passed to _GetEnumFromDescription as the default.
            TiposOpciones lvTipo = _Tipo._GetEnumFromDescription<TiposOpciones>(TiposOpciones.Variable);
            switch (lvTipo)
            {
                case TiposOpciones.Variable:
                {
                    // An empty variable result makes _Evaluate clear Text and return false, with
                    // no message.
                    lcValue = _EvaluateVariable();
                    return _Evaluate(lcValue);
                }
                case TiposOpciones.Expresion:
                {
                    //VALOR("ARTICULO" ,"CODIGO" ,"2" ,"NOMBRE", "GESTION")
                    //VALOR("EJERCICI" ,"PREDET" ,"true" ,"ANY", "COMUNES")
                    string lcResultadoParseo = "";
                    if (_ParseExpresion(_Expresion, ref lcResultadoParseo))
                    {
                        // On success lcResultadoParseo holds the queried value. On failure it
                        // holds the message text, which becomes the warning below.
                        return _Evaluate(lcResultadoParseo);
                    }
                    lcTitleMessages = lcResultadoParseo;
                    break;
                }
            }
            if(!String.IsNullOrWhiteSpace(lcTitleMessages) & tlShowError)
            { 
                // The warning is shown only when the caller asked for it. Text is still cleared
                // afterwards.
                FUNCTIONS._MessageBox(lcTitleMessages, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
            }

            return _Evaluate("");
        }

        private bool _Evaluate(string tcTexto)
        {
            // Writes the backing field and Control.Text directly, bypassing the _Texto setter. A
            // blank result therefore clears the label without the base blank-text warning.
            _lcText = tcTexto;
            Text = _lcText;
            if (!String.IsNullOrWhiteSpace(tcTexto))
            {
                return true;
            }
            return false;
        }

        private string _EvaluateVariable()
        {
            // A blank selection returns before the timer is touched, so a running clock keeps
            // ticking.
            if (String.IsNullOrWhiteSpace(_Variable))
            {
                return "";
            }

            if (_Timer != null)
            {
                // Stops a clock started for Hora or FechaYHora so it stops overwriting Text. Those
                // two cases create a fresh timer in the switch below.
                _Timer.Stop();
                _Timer.Enabled = false;
                _Timer.Dispose();
                _Timer = null;
            }

            string lcValue = "";
            // TiposVariables.Fecha is passed to _GetEnumFromDescription as the default.
            TiposVariables lvTipo = _Variable._GetEnumFromDescription<TiposVariables>(TiposVariables.Fecha);
            switch (lvTipo)
            {
                case TiposVariables.NombreEmpresa:
                {
                    lcValue = empresa.Empresa._GetNombreEmpresa();
                    break;
                }
                case TiposVariables.NombreUsuario:
                {
                    lcValue = usuario.Usuario._This._Nombre;
                    break;
                }
                case TiposVariables.NombreCaja:
                {
                    lcValue = FUNCTIONS._NombreCajaActiva(true);
                    break;
                }
                case TiposVariables.NombreCentralSucursal:
                {
                    lcValue = _NombreCentralSucursal();
                    break;
                }
                case TiposVariables.Fecha:
                {
                    lcValue = _FechaActual();
                    break;
                }
                case TiposVariables.Hora:
                {
                    lcValue = _HoraActual();
                    break;
                }
                case TiposVariables.FechaYHora:
                {
                    lcValue = _FechaYHoraActual();
                    break;
                }
                case TiposVariables.Ejercicio:
                {
                    lcValue = _Ejercicio();
                    break;
                }
            }

            return lcValue;
        }

        private bool _ParseExpresion(string tcExpresion, ref string tcResult)
        {
            // Five parameters are extracted: table, field to test, value to match, field to
            // return, database. On success tcResult holds the trimmed query result. On failure it
            // holds a Spanish message that ends with these examples.
            string lcSettingInfo = System.Environment.NewLine + System.Environment.NewLine +
                "Ejemplos: " + System.Environment.NewLine +
                "VALOR(\"ARTICULO\" ,\"CODIGO\" ,\"0001\" ,\"NOMBRE\", \"GESTION\")" + System.Environment.NewLine +
                "VALOR(\"EJERCICI\" ,\"PREDET\" ,\"true\" ,\"ANY\", \"COMUNES\")";
            string lcInputStart = "VALOR(";
            string lcInputEnd = ")";
            // 7, the length of "VALOR(" plus ")".
            int lnMinSize = lcInputStart.Length + lcInputEnd.Length;


            tcExpresion = tcExpresion.Trim();

            // Exactly "VALOR()" is 7 characters and is rejected, so at least one character must
            // sit between the parentheses.
            if (tcExpresion.Length <= lnMinSize)
            {
                tcResult = "La expresión no cumple los requisitos mínimos de longitud. ¿Ha incluido todos los parámetros?" + lcSettingInfo;
                return false;
            }
            // The prefix is upper-cased before comparing, so "valor(" is also accepted. Only the
            // last character must be ")".
            if (tcExpresion.Substring(0, 6).ToUpper() != lcInputStart || tcExpresion.Substring(tcExpresion.Length-1, lcInputEnd.Length) != lcInputEnd)
            {
                tcResult = "La expresión debe empezar con la palabra clave \"VALOR\", y los parámetros deben llevar paréntesis de inicio y de fin (). Debe modificar la expresión." + lcSettingInfo;
                return false;
            }

            string[] lcParams = new string[0];
            try
            {
                // Example: VALOR("ARTICULO" ,"CODIGO" ,"0001" ,"NOMBRE", "GESTION") keeps the text
                // between index 6 and the final ")". Splitting on commas and stripping quotes and
                // spaces gives ARTICULO, CODIGO, 0001, NOMBRE, GESTION. A comma inside a quoted
                // value is split as well.
                lcParams = tcExpresion.Substring(lcInputStart.Length, tcExpresion.Length - lnMinSize)
                .Split(',')
                .Select(sValue => sValue.Replace("\"", "").Trim())
                .ToArray();

            }
            catch (Exception e)
            {
                tcResult = e.Message;
                return false;
            }
            // More than five pieces are accepted, and anything after the fifth is ignored.
            if(lcParams.Length < 5)
            {
                tcResult = "La expresión no contiene todos los parámetros requeridos. Debe especificar 5 parámetros: \"nombre de la tabla\", \"campo a evaluar\", \"condición del campo a evaluar\", \"campo que se quiere recuperar\", \"base de datos\"." + lcSettingInfo;
                return false;
            }

            string lcUnitDb = "GESTION"; //Por defecto
            if (lcParams.Length >= 4)
            {
                // The fifth parameter names the database passed to DB.SQLValor.
                lcUnitDb = lcParams[4];
            }
            try
            {
                // Any exception from the query or from converting its result to a string becomes
                // the generic message below.
                tcResult = DB.SQLValor(lcParams[0], lcParams[1], lcParams[2], lcParams[3], lcUnitDb).ToString().Trim();
            }
            catch (Exception)
            {
                tcResult = "La expresión VALOR introducida es incorrecta. Debe revisar y modificar la expresión." + lcSettingInfo;
                return false;
            }

            return true;
        }

        private void _UpdateProperties()
        {
            // Acts only in edit mode. It reads the field directly because the _Tipo getter calls
            // this method. Any type other than "Variable", including blank, shows the expression
            // box.
            if (_Editando)
            {
                if(lTipo == TiposOpciones.Variable._GetEnumDescription())
                {
                    this.__ChangeBrowsableProperty("_Variable", true);
                    this.__ChangeBrowsableProperty("_Expresion", false);
                }
                else
                {
                    this.__ChangeBrowsableProperty("_Variable", false);
                    this.__ChangeBrowsableProperty("_Expresion", true);
                }
            }
        }        

        private string _NombreCentralSucursal()
        {
            string lcValue = "";
            // Without the OFFLINE module the result is empty. With it, a true wl_TipoOffline gives
            // "Central". Otherwise the branch code and name from the VARIABLES table in the
            // OFFLINE database are joined with a space, e.g. "03" and "Norte" give "03 Norte".
            if (EW_GLOBAL._ModuloActivo("OFFLINE"))
            {
                bool lbTipoOffline = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_TipoOffline"));

                if (lbTipoOffline)
                {
                    lcValue = "Central";
                }
                else
                {
                    string lcCodigoSucursal = Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "CODIGOSUCURSAL",
                        "VALOR", "OFFLINE")).Trim(); //codigo de sucursal
                    string lcNombreSucursal = Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "NOMBRESUCURSAL",
                        "VALOR", "OFFLINE")).Trim(); //nombre de sucursal
                    lcValue = lcCodigoSucursal + " " + lcNombreSucursal;
                }
            }
            return lcValue;
        }

        /// <summary>
        /// One timer is shared by the Hora and FechaYHora variables. Its presence is what stops
        /// them from creating a second one.
        /// </summary>
        private Timer _Timer;
        private string _FechaActual()
        {
            string lcFecha = "";
            DateTime ldDate = DateTime.Parse(DateTime.Now.ToString());

            try
            {
                // Sets es-ES on the whole current thread, not only for this call, so later
                // culture-sensitive formatting on the UI thread also uses it. The long date then
                // starts with a lowercase weekday name, which the next line capitalises.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                lcFecha = ldDate.ToLongDateString();
                lcFecha = Char.ToUpper(lcFecha[0]) + lcFecha.Substring(1);
            }
            catch (Exception)
            {
                // Any failure while setting the culture or formatting the date yields this
                // placeholder instead of an exception.
                lcFecha = "(revisar configuración regional)";
            }
            return lcFecha;
        }

        private string _HoraActual()
        {
            // The timer is created only on the first call. Tick is called by hand once so Text is
            // filled without waiting one second. The returned string is also written by _Evaluate.
            if (_Timer == null)
            {
                _Timer = new Timer();
                _Timer.Interval = 1000;
                _Timer.Tick += _Timer_Tick;
                _Timer.Enabled = true;
                _Timer_Tick(null, null);
            }
            // "hh:mm:ss tt" under the invariant culture is a 12-hour clock with an AM/PM
            // designator.
            return DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture); //casos en los que el culture.current es el de en-US no funciona, completamos desde el invariant
        }
        private void _Timer_Tick(object sender, EventArgs e)
        {
            // Updates only Control.Text, not _lcText, so _Texto and _Saving keep the value from
            // the last evaluation.
            Text = DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture); //casos en los que el culture.current es el de en-US no funciona, completamos desde el invariant
        }

        private string _FechaYHoraActual()
        {
            // Same pattern as _HoraActual, but with a date prefix and its own tick handler.
            if (_Timer == null)
            {
                _Timer = new Timer();
                _Timer.Interval = 1000;
                _Timer.Tick += _Timer_Tick2;
                _Timer.Enabled = true;
                _Timer_Tick2(null, null);
            }
            DateTime ldActualTime = DateTime.Now;
            return _FechaActual() + " " + ldActualTime.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture); //casos en los que el culture.current es el de en-US no funciona, completamos desde el invariant
        }
        private void _Timer_Tick2(object sender, EventArgs e)
        {
            // Calls _FechaActual on every tick, so the thread culture is set again each second.
            // BringToFront keeps the label above sibling controls on each tick.
            Text = _FechaActual() + " " + DateTime.Now.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture); //casos en los que el culture.current es el de en-US no funciona, completamos desde el invariant
            BringToFront();
        }

        private string _Ejercicio()
        {
            // Returns the text of the global wc_any variable.
            return EW_GLOBAL._GetVariable("wc_any").ToString();
        }

        /// <summary>
        /// These descriptions are the strings saved under tc_tipo and compared on load, so renaming
        /// one stops earlier saved widgets from matching.
        /// </summary>
        public enum TiposOpciones
        {
            [Description("Variable")]
            Variable = 0,
            [Description("Expresión")]
            Expresion,
        }

        /// <summary>
        /// These descriptions are saved under tc_variable. The dropdown may hide some of them, but
        /// saved values still evaluate.
        /// </summary>
        public enum TiposVariables
        {
            [Description("Nombre de la empresa")]
            NombreEmpresa,
            [Description("Nombre del usuario")]
            NombreUsuario,
            [Description("Nombre de la caja activa")]
            NombreCaja,
            [Description("Nombre central-sucursal")]
            NombreCentralSucursal,
            [Description("Fecha")]
            Fecha,
            [Description("Hora")]
            Hora,
            [Description("Fecha y hora")]
            FechaYHora,
            [Description("Ejercicio actual")]
            Ejercicio,
        }

        public class cmb_TiposOpciones : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                // The full list is built only when the grid supplies an instance and a property
                // descriptor. Otherwise cmb_List decides.
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    List<string> lListado = new List<string>();
                    foreach (TiposOpciones loEnum in Enum.GetValues(typeof(TiposOpciones)).Cast<TiposOpciones>())
                    {
                        lListado.Add(loEnum._GetEnumDescription());
                    }
                    return lListado;
                }
                return base._CargarDatos(context);
            }
        }

        public class cmb_TiposVariables : cmb_List
        {
            public override List<string> _CargarDatos(ITypeDescriptorContext context)
            {
                if (context != null && context.Instance != null && context.PropertyDescriptor != null)
                {
                    List<string> lListado = new List<string>();
                    foreach (TiposVariables loEnum in Enum.GetValues(typeof(TiposVariables)).Cast<TiposVariables>())
                    {
                        lListado.Add(loEnum._GetEnumDescription());
                    }

                    // The till name is offered only with the TPV module, and the branch name only
                    // with the OFFLINE module. Both entries are removed by matching their
                    // description text.
                    if (!EW_GLOBAL._ModuloActivo("TPV"))
                    {
                        lListado.Remove(TiposVariables.NombreCaja._GetEnumDescription());
                    }
                    if (!EW_GLOBAL._ModuloActivo("OFFLINE"))
                    {
                        lListado.Remove(TiposVariables.NombreCentralSucursal._GetEnumDescription());
                    }
                    return lListado;
                }
                return base._CargarDatos(context);
            }
        }
    }
}
