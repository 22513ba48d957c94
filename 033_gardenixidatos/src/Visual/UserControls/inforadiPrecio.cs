/*
 * Edits the pricing options of a rate: which rate, its decimals, currency, VAT-included flag and
 * whether prices differ by size and colour. Each option is kept as a string in lisElementos under
 * a field id (579, 592, 596, 578, 861). recargarValores copies those strings into the controls.
 * Each control's change handler writes the new value back to lisElementos and to the _ValDef of
 * the _Plinter_d2 lines with the same id. On Load both combos are filled first, under _bIsBinding,
 * and only then are the stored values reloaded.
 */
using gardenix.idatos.Negocio.Interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;

using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;

namespace gardenix.idatos.Visual.UserControls
{
    internal partial class inforadiPrecio : inforadiBase
    {
        /// <summary>
        /// True while the combo data sources are being assigned, so the change events that binding
        /// raises leave lisElementos and the lines untouched.
        /// </summary>
        private bool _bIsBinding = false;
        /// <summary>
        /// Currency code read once when the control is built; it is the default for field 578 and
        /// is restored whenever "NUEVA" is chosen.
        /// </summary>
        string lcDivisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));

        /// <summary>
        /// Backs the ewcmbTallaColor list; field 861 stores the member name (e.g.
        /// "DistintoPrecio"), not its number.
        /// </summary>
        enum PrecioArticulo
        {
            [System.ComponentModel.Description("Precio principal")]
            PrecioPrincipal = 1,
            [System.ComponentModel.Description("Precio distinto por talla y/o color")]
            DistintoPrecio = 2            
        }

        /// <summary>
        /// Seeds the defaults before anything is loaded: a new rate, VAT not included, the global
        /// currency, 2 decimals and a distinct price per size and colour.
        /// </summary>
        public inforadiPrecio()
        {
            this.InitializeComponent();
            _Visible = false;
            _Idcampo = 50002;
            this.lisElementos.Add(579, "NUEVA");
            this.lisElementos.Add(596, ".F.");
            this.lisElementos.Add(578, lcDivisa);
            this.lisElementos.Add(592, "2");
            this.lisElementos.Add(861, Convert.ToString(PrecioArticulo.DistintoPrecio));
        }

        void inicializarValores()
        {
            DataTable loTarifas = new DataTable();
            // "NUEVA" is inserted at index 0 of the queried rates, so the new-rate choice always
            // heads the list without needing a row in TARIFAS.
            DB.SQLExec("Select codigo, nombre From " + DB.SQLDatabase("GESTION", "TARIFAS"), ref loTarifas);
            DataRow disc = loTarifas.NewRow();
            disc["codigo"] = "NUEVA";
            disc["nombre"] = "NUEVA";
            loTarifas.Rows.InsertAt(disc, 0);

            // Assigning DataSource raises SelectedValueChanged; with the flag set, those handlers
            // do nothing.
            _bIsBinding = true;
            this.ewcmbTarifa.DataSource = loTarifas;
            this.ewcmbTarifa.DisplayMember = "nombre";
            this.ewcmbTarifa.ValueMember = "codigo";


            DataTable loPrecios = new DataTable();
            loPrecios.Columns.Add("id", typeof(int));
            loPrecios.Columns.Add("nombre", typeof(string));

            // One row per enum member: id is its number (1 or 2) and nombre is its Description
            // text.
            foreach (PrecioArticulo value in Enum.GetValues(typeof(PrecioArticulo)))
            {
                loPrecios.Rows.Add(new object[] { value, value._GetEnumDescription() });
            }

            ewcmbTallaColor.ValueMember = "id";
            ewcmbTallaColor.DisplayMember = "nombre";
            ewcmbTallaColor.DataSource = loPrecios;
            ewcmbTallaColor.SelectedValue = PrecioArticulo.DistintoPrecio;
            _bIsBinding = false;

            // Runs after _bIsBinding is cleared, so the selections it sets also pass through the
            // change handlers.
            recargarValores();

        }

        /// <summary>
        /// Each key is optional; a missing key leaves that control as it is.
        /// </summary>
        protected override void recargarValores()
        {
            if (lisElementos.ContainsKey(579))
            {
                this.ewcmbTarifa.SelectedValue = Convert.ToString(lisElementos[579]);
            }

            if (lisElementos.ContainsKey(592))
            {
                // The designer limits txtDecimales to 0–6, and a stored value outside that range
                // makes the Value setter throw.
                txtDecimales.Value = Convert.ToDecimal(lisElementos[592]);
            }

            if (lisElementos.ContainsKey(596))
            {
                // ".T." (after trimming) checks the box; any other text unchecks it.
                this.ewchkIVAIncluido.Checked = lisElementos[596].Trim() == ".T.";
            }

            if (lisElementos.ContainsKey(578))
            {
                this.txtMoneda._Codigo = lisElementos[578];
            }

            if (lisElementos.ContainsKey(861))
            {
                PrecioArticulo d;
                // If the text matches no member name or number, d stays 0, a value that no row of
                // the list holds.
                Enum.TryParse(lisElementos[861].Trim(), out d);
                ewcmbTallaColor.SelectedValue = d;
            }

            this.Refresh();
        }

        /// <summary>
        /// The key is rewritten only when the first line's _ValDef is one of lisElementos' values.
        /// Either way, every line with id 592 then receives the value stored in lisElementos.
        /// </summary>
        private void txtDecimales_ValueChanged(object sender, EventArgs e)
        {
            if (!this._bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    lisElementos[592] = Convert.ToString(txtDecimales.Value).Trim();
                }

                foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
                {
                    if (loLinea._IdCampo == 592)
                    {
                        loLinea._ValDef = lisElementos[592];
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as the decimals handler, for field 596 stored as ".T." or ".F.".
        /// </summary>
        private void ewchkIVAIncluido_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    lisElementos[596] = this.ewchkIVAIncluido.Checked ? ".T." : ".F.";
                }

                foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
                {
                    if (loLinea._IdCampo == 596)
                    {
                        loLinea._ValDef = lisElementos[596];
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for field 578, the currency code.
        /// </summary>
        private void txtMoneda__Codigo_Cambiado()
        {
            if (!this._bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsValue(_Plinter_d2[0]._ValDef))
                {
                    lisElementos[578] = this.txtMoneda._Codigo;
                }

                foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
                {
                    if (loLinea._IdCampo == 578)
                    {
                        loLinea._ValDef = lisElementos[578];
                    }
                }
            }
        }

        /// <summary>
        /// Stores the chosen rate under 579, copies it to the matching lines, then refills the
        /// controls that depend on the rate.
        /// </summary>
        private void ewcmbTarifa_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!this._bIsBinding && _Plinter_d2.Count > 0 && ewcmbTarifa.SelectedValue != null)
            {
                if (lisElementos.ContainsKey(579))
                {
                    string lcUltimoValor = _Plinter_d2.FirstOrDefault(x => x._IdCampo == 579)._ValDef;
                    lisElementos[579] = Convert.ToString(ewcmbTarifa.SelectedValue);
                }

                foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
                {
                    if (loLinea._IdCampo == 579)
                    {
                        loLinea._ValDef = lisElementos[579];
                    }
                }

                // "NUEVA" restores editable defaults (2 decimals, the global currency, no VAT). An
                // existing rate takes numdec, moneda and iva_inc from its TARIFAS row and locks
                // those controls. The decimals and checkbox assignments raise their own change
                // events when the value differs, so fields 592 and 596 are updated as well.
                if (this.ewcmbTarifa.SelectedValue.ToString() == "NUEVA")
                {
                    txtDecimales.Value = 2;
                    this.txtMoneda._Codigo = lcDivisa;
                    this.ewchkIVAIncluido.Checked = false;
                    txtDecimales.Enabled = true;
                    this.txtMoneda.Enabled = true;
                    this.ewchkIVAIncluido.Enabled = true;
                }
                else
                {
                    var loTarifa = DB.SQLREGValor("TARIFAS", "CODIGO", Convert.ToString(ewcmbTarifa.SelectedValue), "GESTION");
                    txtDecimales.Value = Convert.ToDecimal(loTarifa["numdec"]);
                    this.txtMoneda._Codigo = Convert.ToString(loTarifa["moneda"]);
                    this.ewchkIVAIncluido.Checked = Convert.ToBoolean(loTarifa["iva_inc"]);
                    txtDecimales.Enabled = false;
                    this.txtMoneda.Enabled = false;
                    this.ewchkIVAIncluido.Enabled = false;
                }
            }
        }        

        /// <summary>
        /// The DesignMode check keeps the designer from running the database query.
        /// </summary>
        private void inforadiPrecio_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                this.inicializarValores();
            }
        }

        /// <summary>
        /// Field 861 keeps the enum name; a null selection leaves the stored value as it was.
        /// </summary>
        private void ewcmbTallaColor_SelectedValueChanged(object sender, EventArgs e)
        {
            if (!this._bIsBinding && _Plinter_d2.Count > 0)
            {
                if (lisElementos.ContainsKey(861))
                {
                    string lcUltimoValor = _Plinter_d2.FirstOrDefault(x => x._IdCampo == 861)._ValDef;
                    if (ewcmbTallaColor.SelectedValue != null)
                    {
                        lisElementos[861] = Convert.ToString((PrecioArticulo)ewcmbTallaColor.SelectedValue);
                    }
                }
                foreach (ILineaPlinterD2 loLinea in _Plinter_d2)
                {
                    if (loLinea._IdCampo == 861)
                    {
                        loLinea._ValDef = lisElementos[861];
                    }
                }
            }
        }
    }
}
