/*
 * Shows a currency marker in parentheses on a single inner label that is docked to the top. When
 * it runs outside the designer, the constructor builds fallback text from the company currency. It
 * uses that currency's symbol, then its abbreviation, then "€". _Refresh later replaces the
 * fallback with the currency of the assigned document, whose members it reads through dynamic
 * binding. The style, font and foreground setters pass their values on to the inner label.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewLblMonedaDoc : UserControl, IPreferredSize, IObjetoDocumento, IObjetoRefresh
    {
        object _oDocumento;
        Font _oFont;
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Fallback currency text, without parentheses; it stays empty when "wc_moneda" is blank.
        /// </summary>
        string _lcDescMonedaEmpresa = "";
        ewlabel ewlblMoneda;
        bool _lAplicarEstilos = true;
        Color _oForeColor = System.Drawing.SystemColors.ControlText;
        Color _oBackColor = System.Drawing.SystemColors.Control;

        public ewLblMonedaDoc()
        {
            InitializeComponent();
            if (!this.DesignMode) {
                string lcMonedaConsolidacion = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                if (!string.IsNullOrWhiteSpace(lcMonedaConsolidacion)) {
                    // Prefers the global currency object already loaded and only builds one from
                    // the code when none exists.
                    Divisa loEmpresa = (EW_GLOBAL._Moneda != null) ? EW_GLOBAL._Moneda : new Divisa(lcMonedaConsolidacion);
                    _lcDescMonedaEmpresa = loEmpresa._Simbolo.Trim();
                    if (string.IsNullOrWhiteSpace(_lcDescMonedaEmpresa)) {
                        _lcDescMonedaEmpresa = loEmpresa._Abrev.Trim();
                    }
                    if (string.IsNullOrWhiteSpace(_lcDescMonedaEmpresa)) {
                        _lcDescMonedaEmpresa = "€";
                    }
                } else {
                    _lcDescMonedaEmpresa = "";
                }
                ewlblMoneda.Text = "(" + _lcDescMonedaEmpresa + ")";
            } else {
                // No globals are read in the designer, so a fixed sample is shown instead.
                ewlblMoneda.Text = "(€)";
            }
        }

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos {
            get {
                return _lAplicarEstilos;
            }
            set {
                _lAplicarEstilos = value;
                ewlblMoneda._PropiedadesDeEstilos._AplicarEstilos = _lAplicarEstilos;
            }
        }

        public object _Documento {
            get {
                return _oDocumento;
            }
            set {
                _oDocumento = value;
            }
        }

        public Font _Font {
            get {
                return _oFont;
            }
            set {
                // A null font is ignored, so the previous font stays in place.
                if (value != null && value != null) {
                    ewlblMoneda.Font = value;
                    _oFont = value;
                }
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de la letra.")]
        [DisplayName("Color de la letra")]
        [Localizable(false)]
        [Browsable(true)]
        public Color _ForeColor {
            get {
                return _oForeColor;
            }
            set {
                ewlblMoneda.ForeColor = value;
                _oForeColor = value;
            }
        }

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("Obtiene o establece el color de fondo del control.")]
        [DisplayName("Color del fondo")]
        [Localizable(false)]
        [Browsable(true)]
        public Color _BackColor {
            get {
                return _oBackColor;
            }
            set {
                // Unlike the foreground color, the background is set on the container and not on
                // the inner label.
                this.BackColor = value;
                _oBackColor = value;
            }
        }

        public void _PreferredSize()
        {
            // The label's preferred size is measured against the control's current size, so the
            // label grows or shrinks to fit its text.
            ewlblMoneda.Size = ewlblMoneda.GetPreferredSize(this.Size);
        }

        public void _Refresh()
        {
            // With no document the label is cleared completely, unlike a document whose currency
            // has no text, which still shows "()".
            if (_oDocumento == null) {
                ewlblMoneda.Text = "";
            } else {
                // These members are resolved at run time, so a document type lacking _Numero or
                // _Cabecera._Divisa throws a RuntimeBinderException. For example, a numbered
                // document whose currency has a blank symbol and the abbreviation "USD" shows
                // "(USD)".
                if (!string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Numero) && !string.IsNullOrWhiteSpace(((dynamic)_oDocumento)._Cabecera._Divisa)) {
                    string lcDesMonedaDoc = ((dynamic)_oDocumento)._Cabecera._oDivisa._Simbolo.Trim();
                    if (string.IsNullOrWhiteSpace(lcDesMonedaDoc)) {
                        lcDesMonedaDoc = ((dynamic)_oDocumento)._Cabecera._oDivisa._Abrev.Trim();
                    }
                    if (!string.IsNullOrWhiteSpace(lcDesMonedaDoc)) {
                        ewlblMoneda.Text = "(" + lcDesMonedaDoc + ")";
                    } else {
                        ewlblMoneda.Text = "()";
                    }
                } else {
                    // A document with no number or no currency code falls back to the company
                    // currency built in the constructor.
                    ewlblMoneda.Text = "(" + _lcDescMonedaEmpresa + ")";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base call disposes the child label
            // with the other controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewlblMoneda = new ewlabel();
            this.SuspendLayout();
            //
            // ewlblMoneda
            //
            this.ewlblMoneda.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewlblMoneda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMoneda.Location = new System.Drawing.Point(0, 0);
            this.ewlblMoneda.Name = "ewlblMoneda";
            this.ewlblMoneda.Size = new System.Drawing.Size(79, 25);
            this.ewlblMoneda.TabIndex = 0;
            this.ewlblMoneda.Text = "ewLblMoneda";
            this.ewlblMoneda.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // ewLblMonedaDoc
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlblMoneda);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ewLblMonedaDoc";
            this.Size = new System.Drawing.Size(79, 25);
            this.ResumeLayout(false);
        }
    }
}
