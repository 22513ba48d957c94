/*
 * Defines substitution variables for predefined journal entries: each holds a key, a value and a
 * fixed kind (normal, purchase invoice or sales invoice). The `_Valor` property goes through
 * virtual `SetValor`/`GetValor`, so the invoice subclasses normalize a number at the moment it is
 * assigned. Purchase values are cleaned, left-padded and cut to a configured field length. Sales
 * values are checked, may get the invoice series prepended, and are padded to 10 characters.
 * Values starting with "<<NúmeroAutomático" are auto-number placeholders and keep their text
 * unchanged.
 */
using brinoria.ewbase.Clases;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace brinoria.contabilidad
{
    public abstract class AsientoPredefinidoVariable : IAsientoPredefinidoVarible
    {
        private string _cClave = "";
        /// <summary>
        /// Stays null until first set; `GetValor` turns a null into "" on first read, so `_Valor`
        /// never returns null.
        /// </summary>
        private string _cValor;
        private readonly eAsientoPredefinidoTipoVariable tipoVariable;

        public string _Clave { get => _cClave; set => _cClave = value; }

        /// <summary>
        /// Routed through virtual methods so each subclass applies its own formatting on every
        /// assignment, including the one made in its constructor.
        /// </summary>
        public string _Valor { get => GetValor(); set => SetValor(value); }

        private AsientoPredefinidoVariable() { }
        public AsientoPredefinidoVariable(eAsientoPredefinidoTipoVariable teTipoVariable)
        {
            this.tipoVariable = teTipoVariable;
        }

        protected virtual void SetValor(string value)
        {
            this._cValor = value;
        }

        protected virtual string GetValor()
        {
            if (_cValor == null)
            {
                _cValor = "";
            }
            return this._cValor;
        }

        public eAsientoPredefinidoTipoVariable TipoDeVariable()
        {
            return this.tipoVariable;
        }

        protected string RemoveSpecialCharacters(string tcTexto)
        {
            // Deletes every character outside the allowed set of letters (including ñ, Ñ, ç and
            // Ç), digits, a few separators and space.
            return Regex.Replace(tcTexto, "[^a-z\\u00F1çA-Z\\u00D1Ç0-9-_./ ]+", "", RegexOptions.None);
        }

        protected bool ContainSeparatorCharacters(string tcTexto)
        {
            // True when deleting everything outside the separator class still leaves a non-blank
            // remainder.
            return Regex.Replace(tcTexto, "[^-_./]+", "", RegexOptions.None).Trim().Length > 0;
        }

        protected string RemoveSeparatorCharacters(string tcTexto)
        {
            // Same allowed set as `RemoveSpecialCharacters`, but separators are deleted too, so
            // only letters, digits and spaces remain.
            return Regex.Replace(tcTexto, "[^a-z\\u00F1çA-Z\\u00D1Ç0-9 ]+", "", RegexOptions.None);
        }

        public event MostrarError _MostrarErrorEvent;

        protected void LanzarEventoMostrarError(EventoArgs args)
        {
            // With no subscribers the error is silently dropped.
            if (_MostrarErrorEvent != null)
            {
                this._MostrarErrorEvent(this, args);
            }
        }
        public delegate void MostrarError(object sender, EventoArgs eventArg);

    }
    public class VariableDeSusticionEnAsientoPredefinido : AsientoPredefinidoVariable
    {
        public VariableDeSusticionEnAsientoPredefinido() : base(eAsientoPredefinidoTipoVariable.Normal) { }
        /// <summary>
        /// This overload is tagged Normal, like the parameterless one.
        /// </summary>
        public VariableDeSusticionEnAsientoPredefinido(string tcNombreVariable) : base(eAsientoPredefinidoTipoVariable.Normal)
        {
            this._Clave = tcNombreVariable;
        }
    }

    public class VariableDeFacturaCompraEnAsientoPredefinido : AsientoPredefinidoVariable
    {
        /// <summary>
        /// Field width comes from global configuration when the object is built, and every later
        /// assignment pads and cuts to it.
        /// </summary>
        private int longitudFactura = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        public VariableDeFacturaCompraEnAsientoPredefinido() : base(eAsientoPredefinidoTipoVariable.FacturaCompra) { }
        public VariableDeFacturaCompraEnAsientoPredefinido(string tcNombreVariable) : base(eAsientoPredefinidoTipoVariable.FacturaCompra)
        {
            this._Clave = tcNombreVariable;
        }

        public VariableDeFacturaCompraEnAsientoPredefinido(string tcNombreVariable, string tcValorPorDefecto) : base(eAsientoPredefinidoTipoVariable.FacturaCompra)
        {
            this._Clave = tcNombreVariable;
            // Assigned through `_Valor` so the default value also goes through `SetValor`
            // normalization.
            this._Valor = tcValorPorDefecto;
        }
        protected override void SetValor(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                value = "";
            }
            else
            {
                // Auto-number placeholders skip cleaning and padding.
                if (!value.StartsWith("<<NúmeroAutomático"))
                {
                    value = RemoveSpecialCharacters(value);
                    // Example with width 10: "123" becomes seven spaces followed by "123".
                    value = value.PadLeft(this.longitudFactura);
                }
            }
            // A cleaned value longer than the width keeps only its first characters: with width
            // 10, "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
            if (value.Length > this.longitudFactura && !value.StartsWith("<<NúmeroAutomático"))
            {
                value = value.Substring(0, this.longitudFactura);
            }
            base.SetValor(value);
        }
    }
    public class VariableDeFacturaVentaEnAsientoPredefinido : AsientoPredefinidoVariable
    {
        private readonly bool _trabajaConSeriesDeFactura = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serfact"));
        /// <summary>
        /// Sales numbers use a fixed width of 10, independent of configuration.
        /// </summary>
        private readonly int longitudFactura = 10;
        public string _SerieFactura { get; set; } = string.Empty;
        public VariableDeFacturaVentaEnAsientoPredefinido() : base(eAsientoPredefinidoTipoVariable.FacturaVenta) { }

        public VariableDeFacturaVentaEnAsientoPredefinido(string tcNombreVariable) : base(eAsientoPredefinidoTipoVariable.FacturaVenta)
        {
            this._Clave = tcNombreVariable;
        }

        public VariableDeFacturaVentaEnAsientoPredefinido(string tcNombreVariable, string tcValorPorDefecto, string serieFactura = "") : base(eAsientoPredefinidoTipoVariable.FacturaVenta)
        {
            // Must be set before `_Valor`, because `SetValor` reads the series when formatting.
            this._SerieFactura = serieFactura;
            this._Clave = tcNombreVariable;
            this._Valor = tcValorPorDefecto;
        }

        protected override void SetValor(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                value = "";
            }
            else
            {
                if (!value.StartsWith("<<NúmeroAutomático"))
                {
                    if (!CONTABILIDAD._ComprobarFormatoFacturaVenta("", this._SerieFactura, value, false, this._trabajaConSeriesDeFactura))
                    {
                        // When the format check fails, listeners get the error message, the stored
                        // value becomes "" and no padding or truncation runs.
                        this.LanzarEventoMostrarError(new EventoArgs()
                        {
                            _ErrorMessage = CONTABILIDAD._Error_Message
                        });
                        base.SetValor("");
                        return;
                    }
                    
                    // Without series the number is only left-padded: "45" becomes eight spaces
                    // followed by "45".
                    if (this._trabajaConSeriesDeFactura == false)
                    {
                        value = value.PadLeft(this.longitudFactura);
                    }
                    else
                    {
                        // The first pattern is one letter followed by 1–9 digits or separators.
                        // The second is two letters followed by 1–8 of them.
                        string exprSinSerie = "^([A-ZñÑ][0-9/\\\\\\-_. ]{1,9})$";
                        string exprConSerieCero = "^([A-ZñÑ][A-ZñÑ][0-9/\\\\\\-_. ]{1,8})$";
                        // Prepends the series when the value lacks it: with series "A", "123"
                        // becomes "A123".
                        if ((string.IsNullOrWhiteSpace(this._SerieFactura) == false) && value.StartsWith(this._SerieFactura) == false)
                        {
                            value = this._SerieFactura + value;
                        }


                        // Example: "A123" matches the one-letter pattern and becomes "A" followed
                        // by "123" right-aligned in 9 characters.
                        if (this._SerieFactura.Length < 2 && Regex.IsMatch(value, exprSinSerie))
                        {
                            value = this.AplicarFormato(value, 1);
                        }
                        else
                        {
                            // Two-letter prefix: "AB12" becomes "AB" followed by "12"
                            // right-aligned in 8 characters.
                            if (Regex.IsMatch(value, exprConSerieCero))
                            {
                                value = this.AplicarFormato(value, 2);
                            }
                            else
                            {
                                // Any other value that starts with the series is split at the
                                // trimmed series length. The series part is kept and the rest is
                                // padded.
                                if (string.IsNullOrWhiteSpace(this._SerieFactura) == false && value.StartsWith(this._SerieFactura))
                                {
                                    if (this._SerieFactura.TrimEnd().All(char.IsNumber))
                                    {
                                        value = this.AplicarFormato(value, this._SerieFactura.TrimEnd().Length);
                                    }
                                    else
                                    {
                                        value = this.AplicarFormato(value, this._SerieFactura.TrimEnd().Length);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // Placeholders are exempt from the 10-character cut.
            if (value.Length > this.longitudFactura && !value.StartsWith("<<NúmeroAutomático"))
            {
                value = value.Substring(0, this.longitudFactura);
            }
            base.SetValor(value);
        }

        /// <summary>
        /// Keeps the first `longitudSerie` characters and right-aligns the rest, so the total
        /// length is `longitudFactura`. For example, ("B7", 1) gives "B" followed by eight spaces
        /// and "7".
        /// </summary>
        private string AplicarFormato(string valor, int longitudSerie)
        {
            string sSerie = valor.Substring(0, longitudSerie);
            string sNumero = valor.Substring(longitudSerie);
            valor = sSerie + sNumero.PadLeft(this.longitudFactura - longitudSerie);
            return valor;
        }
    }
}
