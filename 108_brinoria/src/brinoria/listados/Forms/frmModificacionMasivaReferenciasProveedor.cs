/*
 * A dialog that collects a bulk change for the selected supplier reference rows. The user picks a
 * field (Tarifa, one of the configured Descuento entries, or Gasto), an apply mode, and a signed
 * amount. The form only gathers the choice: _Aceptar, _CampoAModificar, _AplicarComo and _Valor
 * expose it to the caller. Setup runs from OnCreateControl. It wires the accept button, builds the
 * number masks, fills both combos and shows how many articles are affected. The amount spinner's
 * range and decimal places follow the mask of the chosen field.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess;
using brinoria.ewbase.DataAccess.Clases;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.listados.Forms
{
    public partial class frmModificacionMasivaReferenciasProveedor : FormDialog
    {
        public enum TipoIncrementoReferencias
        {
            [Description("Aplicar como porcentaje")]
            Porcentaje,
            [Description("Aplicar como importe")]
            Importe,
            [Description("Aplicar como valor")]
            Valor
        }

        #region Atributos privados
        /// <summary>
        /// Must hold at least one row, because ConfigureMascaras calls First() on it, and that
        /// throws on an empty array.
        /// </summary>
        private DataRow[] _drReferencias;
        private ewMascara _oMascaraImporte, _oMascaraTPC;
        /// <summary>
        /// Set only by the accept button's click, so it stays false when the dialog is left any
        /// other way.
        /// </summary>
        private bool _lAceptar;
        #endregion

        #region Propiedades
        public bool _Aceptar
        {
            get { return _lAceptar; }
        }
        public string _CampoAModificar
        {
            get { return DatoAModificar(); }
        }
        public string _AplicarComo
        {
            // Returns the combo's display text, that is, the enum descriptions added in
            // ValoresComboboxAplicar, not the enum member names.
            get { return ewcomboboxAplicar.Text; }
        }
        public decimal _Valor
        {
            get { return ewnumericupdownValor.Value; }
        }
        #endregion

        #region Constructores
        public frmModificacionMasivaReferenciasProveedor(DataRow[] tdrReferencias)
        {
            InitializeComponent();
            // In design mode the rows and access-menu flags are left untouched.
            if (!DesignMode)
            {
                _drReferencias = tdrReferencias;
                _MostrarGestionAccesos = false;
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
            }
        }
        #endregion

        #region Herencias protegidas


        protected override void OnCreateControl()
        {
            ConfigureForm();
            base.OnCreateControl();
        }
        #endregion

        #region Métodos
        private void SubscripcionEventos()
        {
            btDocAceptar1.Click += BtDocAceptar1_Click;
        }
        private void ConfigureMascaras()
        {
            _oMascaraTPC = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc).ToString());
            // The importe mask is taken from the first row's mascara column alone, so every row is
            // assumed to share it.
            DataRow ldrParaMascara = _drReferencias.First();
            string lcDivisa = System.Convert.ToString(ldrParaMascara["divisa"]);
            string lcMascaraCosteVenta = System.Convert.ToString(ldrParaMascara["mascara"]);
            _oMascaraImporte = new ewMascara(lcMascaraCosteVenta);

        }

        private void ConfiguracionVisual()
        {
            ewlabelInformacion._PropiedadesDeEstilos._AplicarEstilos = false;
            ewlabelInformacion.ForeColor = ewPanelOpciones._ColorTextoTitulo;
        }
        private void ConfigureForm()
        {
            // With no AcceptButton, pressing Enter does not click a default button.
            AcceptButton = null;
            SubscripcionEventos();
            // Masks must exist before ValoresComboboxModificar runs, because setting its
            // SelectedIndex fires the handler that reads both masks.
            ConfigureMascaras();
            ConfiguracionVisual();
            ValoresComboboxModificar();
            ValoresComboboxAplicar();
            InformacionTotalReferencias();
        }
        private int NumeroReferencias()
        {
            return _drReferencias.Count();
        }
        private void InformacionTotalReferencias()
        {
            int liNumReferencias = NumeroReferencias();
            string lcInformacion = "Los cambios se aplicarán en ";
            // For example, 1 gives "Los cambios se aplicarán en el artículo seleccionado" and 3
            // gives "... en los 3 artículos seleccionados".
            if (liNumReferencias == 1)
            {
                lcInformacion += "el artículo seleccionado";
            }
            else
            {
                lcInformacion += "los " + System.Convert.ToString(liNumReferencias).TrimEnd() + " artículos seleccionados";
            }
            ewlabelInformacion.Text = lcInformacion;
        }
        private void ValoresComboboxModificar()
        {
            ewcomboboxDatoAModificar.Items.Add("Tarifa");
            // For example, wn_cAlbDtos=3 lists Tarifa, Descuento 1, 2, 3 and Gasto. DatoAModificar
            // maps only Descuento 1 to 6 to columns. Convert.ToInt16 throws if the variable is not
            // numeric.
            int liDtosConfigurado = System.Convert.ToInt16(EW_GLOBAL._GetVariable("wn_cAlbDtos"));
            for (int liConDto = 1; liConDto <= liDtosConfigurado; liConDto++)
            {
                ewcomboboxDatoAModificar.Items.Add("Descuento " + System.Convert.ToString(liConDto).TrimEnd());
            }
            ewcomboboxDatoAModificar.Items.Add("Gasto");
            // The handler is subscribed before SelectedIndex is set to 0, so the change from -1
            // raises it and sizes the spinner for Tarifa right away.
            ewcomboboxDatoAModificar.SelectedIndexChanged += EwcomboboxDatoAModificar_SelectedIndexChanged;
            ewcomboboxDatoAModificar.SelectedIndex = 0;
        }
        private void ValoresComboboxAplicar()
        {
            foreach (var item in Enum.GetValues(typeof(TipoIncrementoReferencias)))
            {
                ewcomboboxAplicar.Items.Add(((Enum)item).__GetDescription());
            }
            ewcomboboxAplicar.SelectedIndex = 0;
        }
        private void EwcomboboxDatoAModificar_SelectedIndexChanged(Object sender, EventArgs e)
        {
            int liNumDecimales = 0;
            decimal lnValorMinimo = default(decimal), lnValorMaximo = default(decimal);
            string lcTexto = ewcomboboxDatoAModificar.Text;
            // Tarifa and Gasto use the amount mask built from the first reference row. Every
            // Descuento entry uses the global percentage mask.
            if (lcTexto == "Tarifa" || lcTexto == "Gasto")
            {
                lnValorMinimo = _oMascaraImporte._Rango_Min;
                lnValorMaximo = _oMascaraImporte._Rango_Max;
                liNumDecimales = _oMascaraImporte._Num_Decimales;
            }
            else
            {
                lnValorMinimo = _oMascaraTPC._Rango_Min;
                lnValorMaximo = _oMascaraTPC._Rango_Max;
                liNumDecimales = _oMascaraTPC._Num_Decimales;
            }
            // NumericUpDown keeps Value within Minimum and Maximum, so a value typed for one field
            // is clamped when the field changes.
            ewnumericupdownValor.Minimum = lnValorMinimo;
            ewnumericupdownValor.Maximum = lnValorMaximo;
            ewnumericupdownValor.DecimalPlaces = liNumDecimales;
        }
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            _lAceptar = true;
        }
        /// <summary>
        /// Maps the combo text to a column name. For example, "Descuento 2" gives "dto2", and any
        /// text without a case gives string.Empty.
        /// </summary>
        private string DatoAModificar()
        {
            string lcDato = string.Empty;
            switch (ewcomboboxDatoAModificar.Text)
            {
                case "Tarifa":
                    lcDato = "pcompra";
                    break;
                case "Descuento 1":
                    lcDato = "dto1";
                    break;
                case "Descuento 2":
                    lcDato = "dto2";
                    break;
                case "Descuento 3":
                    lcDato = "dto3";
                    break;
                case "Descuento 4":
                    lcDato = "dto4";
                    break;
                case "Descuento 5":
                    lcDato = "dto5";
                    break;
                case "Descuento 6":
                    lcDato = "dto6";
                    break;
                case "Gasto":
                    lcDato = "gasto";
                    break;
                default:
                    break;
            }
            return lcDato;
        }
        #endregion

    }
}
