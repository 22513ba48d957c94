// Written from its callers (Subfamilia's maintenance form type): the subfamily maintenance, code
// and name from FormMante plus the family the subfamily belongs to, and, as the family screen
// (frmFamilias) keeps them for a family, the subfamily's automatic rate and margin, its discounts
// and its look in the point of sale (Subfamilia's _TCP, _Margen, _Descuentos, _VerTPV, _Foto,
// _BackColor, _ForeColor, _FontTpv).
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.images.Properties;

namespace brinoria.articulo.Forms
{
    public partial class frmSubfamilias : FormMante
    {
        public frmSubfamilias()
        {
            InitializeComponent();
            _Pantalla = "SUBFAMI";
            Validar_TabPages();
            string lcRuta = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_iniservidor")).TrimEnd();
            if (string.IsNullOrWhiteSpace(lcRuta))
                lcRuta = System.IO.Path.GetTempPath().TrimEnd();
            // The photos are kept where the family screen keeps them.
            this.txtSelFichero1._PathDestino = System.IO.Path.Combine(lcRuta, @"COMUNES\FOTOS\");
        }

        /// <summary>
        /// As for families: without discounts in Torbetro, the point of sale page only with its
        /// module.
        /// </summary>
        private void Validar_TabPages()
        {
            if (this._Torbetro)
                this.ewtcPaginas.TabPages.Remove(this.tpDescuentos);
            if (!brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
                this.ewtcPaginas.TabPages.Remove(this.tpModulos);
        }

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            this._ImagenesOpciones.Add("tpGeneral", Resources.general);
            this._ImagenesOpciones.Add("tpDescuentos", Resources.DescuentoLineal_48x48);
            this._ImagenesOpciones.Add("tpModulos", Resources.add_ons);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this._ewMante != null)
            {
                Subfamilia.Descuentos loDescuentos = ((Subfamilia)this._ewMante)._Descuentos;
                // The grid and the error handler are attached once per discount object.
                if (loDescuentos._Grid == null)
                {
                    loDescuentos._Grid = this.mtgDescuentos;
                    loDescuentos._Error_Validar_DescuentoSubfamilia += loDescuentos__Error_Validar_DescuentoSubfamilia;
                }
            }
            this.mtgDescuentos._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!this.DesignMode && !brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                this.txtSelFichero1._Evento_Seleccion_Realizada += txtSelFichero1__Evento_Seleccion_Realizada;
                this.imgArticuloItem1._Imgen_Cargada += imgArticuloItem1__Evento_Imgen_Cargada;
            }
        }

        protected override void _Binding()
        {
            base._Binding();
            // Existing bindings are only reread; adding them again would throw.
            if (txtFamilia.DataBindings["_Codigo"] != null)
                txtFamilia.DataBindings[0].ReadValue();
            else
                txtFamilia.DataBindings.Add("_Codigo", _ewMante, "_Familia", true);

            if (this.ewchkVetTpv.DataBindings["Checked"] != null)
                this.ewchkVetTpv.DataBindings[0].ReadValue();
            else
                this.ewchkVetTpv.DataBindings.Add("Checked", this._ewMante, "_VerTPV", true);

            if (brinoria.global.EW_GLOBAL._ModuloActivo("TPV"))
                _BindImage();

            if (this._oSelApariencia._oTxtSelBackColor.DataBindings["_Color_Int"] != null)
                this._oSelApariencia._oTxtSelBackColor.DataBindings[0].ReadValue();
            else
                this._oSelApariencia._oTxtSelBackColor.DataBindings.Add("_Color_Int", this._ewMante, "_BackColor", true);

            if (this._oSelApariencia._oTxtSelForeColor.DataBindings["_Color_Int"] != null)
                this._oSelApariencia._oTxtSelForeColor.DataBindings[0].ReadValue();
            else
                this._oSelApariencia._oTxtSelForeColor.DataBindings.Add("_Color_Int", this._ewMante, "_ForeColor", true);

            if (this._oSelApariencia._oTxtSelFuente.DataBindings["_Font_String"] != null)
                this._oSelApariencia._oTxtSelFuente.DataBindings[0].ReadValue();
            else
                this._oSelApariencia._oTxtSelFuente.DataBindings.Add("_Font_String", this._ewMante, "_FontTpv", true);

            BindearControlPropiedadMante(this.configuracionTarifasAutomaticas._TarifaAutomatica, "_Codigo", "_TCP");
            BindearControlPropiedadMante(this.configuracionTarifasAutomaticas._Margen, "Text", "_Margen");
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool llSoloConsulta = ewtextboxNombre.ReadOnly;
            txtFamilia._ReadOnly = llSoloConsulta;
            this.txtSelFichero1._ReadOnly = this._oSelApariencia._ReadOnly = llSoloConsulta;
            this.ewchkVetTpv.Enabled = !llSoloConsulta;
            this.mtgDescuentos._ReadOnly = llSoloConsulta;
            this.configuracionTarifasAutomaticas._ReadOnly = llSoloConsulta;
        }

        // The photo is saved in the photos folder and its path kept, as for families.
        protected override bool _Guardar()
        {
            if (!String.IsNullOrWhiteSpace(txtSelFichero1._FileName))
            {
                this.txtSelFichero1._Save();
                ((Subfamilia)this._ewMante)._Foto = System.IO.Path.Combine(this.txtSelFichero1._PathDestino, this.txtSelFichero1._SafeFileName);
            }
            else
            {
                ((Subfamilia)this._ewMante)._Foto = "";
            }
            return base._Guardar();
        }

        private void txtSelFichero1__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            if (sender == null)
                return;
            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                if (string.IsNullOrWhiteSpace(txtSelFichero1._SafeFileName) || !txtSelFichero1._SafeFileName.Equals(System.IO.Path.GetFileName(tcRuta)))
                {
                    this.txtSelFichero1._SafeFileName = System.IO.Path.GetFileName(tcRuta);
                    this.txtSelFichero1._Save();
                    this.imgArticuloItem1._RutaElemento = System.IO.Path.Combine(this.txtSelFichero1._PathDestino, this.txtSelFichero1._SafeFileName);
                }
                if (this.imgArticuloItem1.DataBindings.Count > 0)
                    this.imgArticuloItem1.DataBindings[0].WriteValue();
            }
            else
                this.imgArticuloItem1._RutaElemento = "";
        }

        private void imgArticuloItem1__Evento_Imgen_Cargada(object sender, EventArgs e)
        {
            if (sender != null)
            {
                this.imgArticuloItem1._Imgen_Cargada -= imgArticuloItem1__Evento_Imgen_Cargada;
                this._BindImage();
            }
        }

        /// <summary>Binds the photo to the image, and shows its file name in the selector.</summary>
        private void _BindImage()
        {
            if (this.imgArticuloItem1.DataBindings["_RutaElemento"] != null)
                this.imgArticuloItem1.DataBindings[0].ReadValue();
            else
                this.imgArticuloItem1.DataBindings.Add("_RutaElemento", this._ewMante, "_Foto", true);

            this.txtSelFichero1._SafeFileName = !this.imgArticuloItem1._Mostrando_Sin_Imagen && !string.IsNullOrWhiteSpace(this.imgArticuloItem1._RutaElemento)
                ? new System.IO.FileInfo(this.imgArticuloItem1._RutaElemento).Name : "";
        }

        private void loDescuentos__Error_Validar_DescuentoSubfamilia(string tcErrorMessage)
        {
            this._MessageBox(tcErrorMessage, "Validar descuento", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
    }
}
