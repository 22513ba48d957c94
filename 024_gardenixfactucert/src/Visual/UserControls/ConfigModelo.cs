/*
 * Lets the user edit one tax-form filing configuration, the ConfigFactuCertModelo held inside the
 * ConfigFactuCert assigned through _FactuCerConfig. Load fills the period combo and the form
 * combo. _Binding must run after _FactuCerConfig is set, because every derived property
 * dereferences it. _Binding detaches the event handlers, binds each control to a model property,
 * gives the grid to the authorization-code collection and then reattaches the handlers.
 * _BloquearControles enables or disables controls from the read-only flag and the model's baja and
 * plazo values, and stores that flag in _bReadOnly, which _RevisarFecha and the baja checkbox
 * handler read later. The grid handlers keep exactly one default authorization code and reject
 * duplicate codes.
 */
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static gardenix.factucert.Negocio.Clases.ConfigFactuCert;
using static gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo;
using static gardenix.factucert.Negocio.Clases.ConfigFactuCert.ConfigFactuCertModelo.CodigosAutorizacion;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class ConfigModelo : UserControlConfig
    {
        /// <summary>
        /// Every derived property below reads through this object, so it must be assigned before
        /// _Binding or _BloquearControles run.
        /// </summary>
        public ConfigFactuCert _FactuCerConfig
        {
            set => _oFactuCerConfig = value;
            get => _oFactuCerConfig;
        }

        /// <summary>
        /// Read-only state from the last _BloquearControles call; _RevisarFecha ANDs it into the
        /// enabled state so date pickers stay locked in read-only mode.
        /// </summary>
        private bool _bReadOnly = false;
        private ConfigFactuCert _oFactuCerConfig;

        /// <summary>
        /// A direct cast, so it throws InvalidCastException if _Mante holds anything other than an
        /// Empresa; only used to default the export path.
        /// </summary>
        private brinoria.empresa.Empresa _Empresa => (brinoria.empresa.Empresa)this._oFactuCerConfig._Mante;
        private ConfigFactuCert.ConfigFactuCertModelo _ConfigFactuCertModelo => this._oFactuCerConfig._ConfigFactuCertModelo;

        public ConfigModelo()
        {
            this.InitializeComponent();
        }

        private void ConfigModelo_Load(object sender, EventArgs e)
        {
            // Keys are the enum descriptions, so two PlazoEnvio values sharing a description would
            // make Dictionary.Add throw.
            var dicPlazos = new Dictionary<string, Negocio.Enums.PlazoEnvio>();
            var plazosenums = (Negocio.Enums.PlazoEnvio[])Enum.GetValues(typeof(Negocio.Enums.PlazoEnvio));
            foreach (var plazo in plazosenums)
            {
                if (plazo != Negocio.Enums.PlazoEnvio.SinDefinir)
                {
                    dicPlazos.Add(plazo.__GetDescription(), plazo);
                }
            }

            ewCmbPlazo.DisplayMember = "Key";
            ewCmbPlazo.ValueMember = "Value";

            // Assigning DataSource can raise SelectedValueChanged, and that handler reads and
            // writes the model, so it is detached while the list is loaded.
            ewCmbPlazo.SelectedValueChanged -= this.EwCmbPlazo_SelectedValueChanged;
            ewCmbPlazo.DataSource = dicPlazos.ToList();
            ewCmbPlazo.SelectedValueChanged += this.EwCmbPlazo_SelectedValueChanged;

            ewcmbModeloPresentar.__SetEnumSource(typeof(Negocio.Enums.ModeloPresentar));
        }

        /// <summary>
        /// Envío automático and fecha de alta are always disabled; the baja checkbox and form combo
        /// follow only tlReadOnly; most other editors are also locked while baja is on. Example:
        /// tlReadOnly false, baja true gives ewFechaBaja enabled, ewCmbPlazo disabled, txtRuta
        /// read-only; fecha datos additionally needs plazo SII.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            this.ewCkEnvioAut.Enabled = false;
            this.ewFechaAlta.Enabled = false;

            this.ewCkBaja.Enabled = !tlReadOnly;
            this.ewFechaBaja.Enabled = !tlReadOnly && this._ConfigFactuCertModelo._BajaPresentacion;

            this.ewFechaDatos.Enabled = !tlReadOnly && !this._ConfigFactuCertModelo._BajaPresentacion && this._ConfigFactuCertModelo._Plazo == Negocio.Enums.PlazoEnvio.SII;

            this.txtRuta._ReadOnly = tlReadOnly || this._ConfigFactuCertModelo._BajaPresentacion;

            this.ewcomboCertificados.Enabled = !tlReadOnly && !this._ConfigFactuCertModelo._BajaPresentacion;

            this.ewCmbPlazo.Enabled = !tlReadOnly && !this._ConfigFactuCertModelo._BajaPresentacion;

            this.ewTxtIAE.Enabled = !tlReadOnly && !this._ConfigFactuCertModelo._BajaPresentacion;

            this.ewcmbModeloPresentar.Enabled = !tlReadOnly;

            this.mtgCodigosAutorizacion._ReadOnly = tlReadOnly || this._ConfigFactuCertModelo._BajaPresentacion;

            // Stored last; the baja handler passes this value back in to refresh the lock state.
            this._bReadOnly = tlReadOnly;
        }

        /// <summary>
        /// Handlers are removed first so the binding pushes below do not trigger date resets,
        /// messages or forced period changes.
        /// </summary>
        public override void _Binding()
        {
            //--------------------------------------------------
            // evitamos que los cambios en la base se refresquen automaticamente en la pantalla

            subscripcionEventos(false);

            //--------------------------------------------------
            // Opciones generales

            //--------------------------------------------------
            // MODELO A PRESENTAR

            // combo modelo
            this.ewcmbModeloPresentar.DataBindings.Clear();
            this.ewcmbModeloPresentar.DataBindings.Add("SelectedValue", this._ConfigFactuCertModelo, "_ModeloPresentar");

            // Checkbox baja
            this.ewCkBaja.DataBindings.Clear();
            this.ewCkBaja.DataBindings.Add("Checked", this._ConfigFactuCertModelo, "_BajaPresentacion");

            // Fecha baja
            this.ewFechaBaja.DataBindings.Clear();
            this.ewFechaBaja.DataBindings.Add("Value", this._ConfigFactuCertModelo, "_FechaBaja", true);

            // The baja date shows a date format and is enabled only while baja is on, otherwise it
            // is shown blank and disabled.
            this._RevisarFecha(this.ewFechaBaja, this._ConfigFactuCertModelo._BajaPresentacion, this._ConfigFactuCertModelo._BajaPresentacion);

            //--------------------------------------------------
            // RUTA EXPORTACION

            if (string.IsNullOrWhiteSpace(this._ConfigFactuCertModelo._RutaExportacion))
            {
                // An empty export path is seeded from the company before binding, so the box shows
                // the company path and the model keeps it as its own value.
                this._ConfigFactuCertModelo._RutaExportacion = this._Empresa._RutaExp;
            }

            this.txtRuta.DataBindings.Clear();
            this.txtRuta.DataBindings.Add("_Text", this._ConfigFactuCertModelo, "_RutaExportacion");

            //--------------------------------------------------
            // Certificado

            this.ewcomboCertificados.DataBindings.Clear();
            // Only the certificate name is bound; the issuer name _CEmi is filled separately by
            // ewcomboCertificados_SelectedIndexChanged.
            this.ewcomboCertificados.DataBindings.Add("SelectedValue", this._ConfigFactuCertModelo, "_CNom");

            //--------------------------------------------------
            // Opciones específicas 140

            this.ewTxtIAE.DataBindings.Clear();
            this.ewTxtIAE.DataBindings.Add("Text", this._ConfigFactuCertModelo, "_IAE");

            //--------------------------------------------------
            // Opciones específicas 240

            this.ewCmbPlazo.DataBindings.Clear();
            this.ewCmbPlazo.DataBindings.Add("SelectedValue", this._ConfigFactuCertModelo, "_Plazo");

            // Runs before the date bindings are rebuilt, so _FechaDatos is already non-null
            // (defaulted to now) when ewFechaDatos binds to it.
            this._RevisarFechasPlazos(this._ConfigFactuCertModelo._Plazo);

            this.ewFechaAlta.DataBindings.Clear();
            this.ewFechaAlta.DataBindings.Add("Value", this._ConfigFactuCertModelo, "_FechaAlta", true);

            this.ewFechaDatos.DataBindings.Clear();
            this.ewFechaDatos.DataBindings.Add("Value", this._ConfigFactuCertModelo, "_FechaDatos", true);

            // The collection receives this grid; the grid events hooked in subscripcionEventos are
            // raised by mtgCodigosAutorizacion._Grid.
            this._ConfigFactuCertModelo._CodigosAutorizacion._Grid = this.mtgCodigosAutorizacion;

            // Reattached only after all bindings are in place.
            subscripcionEventos(true);
        }

        #region "Eventos"

        /// <summary>
        /// Add and remove lists must stay symmetrical; removing a freshly created delegate works
        /// because delegate equality compares target and method, so repeated _Binding calls do not
        /// stack handlers.
        /// </summary>
        private void subscripcionEventos(bool tlSubscribir)
        {
            if (tlSubscribir)
            {
                this.ewCkBaja.CheckedChanged += this.ewCkBaja_CheckedChanged;
                this.txtRuta._Evento_Seleccion_Realizada += this.txtRuta__Evento_Seleccion_Realizada;
                this.ewCmbPlazo.SelectedValueChanged += this.EwCmbPlazo_SelectedValueChanged;
                this.ewcmbModeloPresentar.SelectedValueChanged += this.EwcmbModeloPresentar_SelectedValueChanged;

                this.mtgCodigosAutorizacion._Grid.CellClick += new DataGridViewCellEventHandler(this.mtgCodigosAutorizacion_CellClick);

                this.mtgCodigosAutorizacion._Grid.CellValueChanged += new DataGridViewCellEventHandler(this.mtgCodigosAutorizacion_CellValueChanged);

                this.mtgCodigosAutorizacion._Grid.CurrentCellDirtyStateChanged += new EventHandler(this._Grid_CurrentCellDirtyStateChanged);

                this.mtgCodigosAutorizacion._Row_New_After += mtgCodigosAutorizacion__Row_New_After;
            }
            else
            {
                this.ewCkBaja.CheckedChanged -= this.ewCkBaja_CheckedChanged;
                this.txtRuta._Evento_Seleccion_Realizada -= this.txtRuta__Evento_Seleccion_Realizada;
                this.ewCmbPlazo.SelectedValueChanged -= this.EwCmbPlazo_SelectedValueChanged;
                this.ewcmbModeloPresentar.SelectedValueChanged -= this.EwcmbModeloPresentar_SelectedValueChanged;
                this.mtgCodigosAutorizacion._Grid.CurrentCellDirtyStateChanged -= new EventHandler(this._Grid_CurrentCellDirtyStateChanged);
                this.mtgCodigosAutorizacion._Grid.CellClick -= new DataGridViewCellEventHandler(this.mtgCodigosAutorizacion_CellClick);

                this.mtgCodigosAutorizacion._Grid.CellValueChanged -= new DataGridViewCellEventHandler(this.mtgCodigosAutorizacion_CellValueChanged);

                this.mtgCodigosAutorizacion._Row_New_After -= mtgCodigosAutorizacion__Row_New_After;
            }
        }

        /// <summary>
        /// A checkbox cell in the _Predet column would otherwise only commit when focus leaves it;
        /// committing on the dirty change makes CellValueChanged fire on the click itself.
        /// </summary>
        private void _Grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (this.mtgCodigosAutorizacion._Grid.CurrentCell.ColumnIndex == this.mtgCodigosAutorizacion._Grid.Columns["_Predet"].Index)
            {
                this.mtgCodigosAutorizacion._Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// A newly added row becomes the default only when it is the collection's only item.
        /// Example: first row added, Count 1, _Predet false gives true; a second row, Count 2,
        /// gives false.
        /// </summary>
        private void mtgCodigosAutorizacion__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            CodigosAutorizacion.CodigoAutorizacion toCodigoAutorizacion = (CodigosAutorizacion.CodigoAutorizacion)tdgvRowLastInsert.DataBoundItem;
            CodigosAutorizacion oCodigosAuto = (CodigosAutorizacion)toCodigoAutorizacion._Parent;

            toCodigoAutorizacion._Predet = (oCodigosAuto._Items.Count == 1 && !toCodigoAutorizacion._Predet);
        }

        /// <summary>
        /// Only acts on a real PlazoEnvio value, ignoring the transient values the combo reports
        /// while its list is being set.
        /// </summary>
        private void EwCmbPlazo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ewCmbPlazo.SelectedValue is Negocio.Enums.PlazoEnvio)
            {
                var plazoenvio = (Negocio.Enums.PlazoEnvio)this.ewCmbPlazo.SelectedValue;

                // _ModeloPresentar holds the numeric enum value, hence the Int16 conversion. Form
                // 140 is only filed quarterly, so any other period is forced to Trimestral before
                // the dates are checked.
                if (this._ConfigFactuCertModelo._ModeloPresentar == Convert.ToInt16(Negocio.Enums.ModeloPresentar.Modelo140) && plazoenvio != Negocio.Enums.PlazoEnvio.Trimestral)
                {
                    this.ewCmbPlazo.SelectedValue = plazoenvio = Negocio.Enums.PlazoEnvio.Trimestral;
                    brinoria.functions.FUNCTIONS._MessageBox("El modelo 140 se debe presentar de forma trimestral.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

                // Uses the possibly forced Trimestral value, so the date pickers match what the
                // combo now shows.
                this._RevisarFechasPlazos(plazoenvio);
            }
        }

        /// <summary>
        /// Picking form 140 forces Trimestral through the combo, which in turn raises
        /// EwCmbPlazo_SelectedValueChanged; any other form re-reads _Plazo from the model into the
        /// combo, dropping an unsaved selection.
        /// </summary>
        private void EwcmbModeloPresentar_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.ewcmbModeloPresentar.SelectedValue is int &&
                Enum.IsDefined(typeof(Negocio.Enums.ModeloPresentar), this.ewcmbModeloPresentar.SelectedValue) &&
                (Negocio.Enums.ModeloPresentar)this.ewcmbModeloPresentar.SelectedValue == Negocio.Enums.ModeloPresentar.Modelo140)
            {
                this.ewCmbPlazo.SelectedValue = Negocio.Enums.PlazoEnvio.Trimestral;
            }
            else if (this.ewCmbPlazo.DataBindings.Count > 0)
            {
                this.ewCmbPlazo.DataBindings[0].ReadValue();
            }
        }

        /// <summary>
        /// Fecha alta gets a date format only for SII and stays disabled, since tlEnabled defaults
        /// to false; fecha datos is formatted for SII and enabled only when baja is off.
        /// </summary>
        private void _RevisarFechasPlazos(Negocio.Enums.PlazoEnvio toPlazoEnvio)
        {
            this._RevisarFecha(this.ewFechaAlta, toPlazoEnvio == Negocio.Enums.PlazoEnvio.SII);
            this._RevisarFecha(this.ewFechaDatos,
                toPlazoEnvio == Negocio.Enums.PlazoEnvio.SII,
                toPlazoEnvio == Negocio.Enums.PlazoEnvio.SII && !this._ConfigFactuCertModelo._BajaPresentacion);

            // Defaults a null _FechaDatos to now whatever the period, so the bound picker always
            // has a value.
            this._ConfigFactuCertModelo._FechaDatos = this._ConfigFactuCertModelo._FechaDatos is null ? DateTime.Now : this._ConfigFactuCertModelo._FechaDatos;
        }

        /// <summary>
        /// Row index -1 is the header; a click on a _Predet cell lets the parent collection
        /// reconcile the default flags by that row's code.
        /// </summary>
        private void mtgCodigosAutorizacion_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && ((ewgrid)sender).CurrentCell.OwningColumn.Name == "_Predet")
            {
                var codigoAuto = ((CodigosAutorizacion.CodigoAutorizacion)this.mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem);
                ((CodigosAutorizacion)codigoAuto._Parent)._RevisarPredeterminado(codigoAuto._Codigo);
            }
        }

        private void mtgCodigosAutorizacion_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataGridViewCell oCell = ((ewgrid)sender).CurrentCell;

                switch (oCell.OwningColumn.Name)
                {
                    case "_Predet":
                        {
                            // Counts every item still marked default across the whole collection,
                            // not only the edited row.
                            var BuscarPredeterminado = ((CodigosAutorizacion)((CodigoAutorizacion)this.mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem)._Parent)._Items.Where(item => item._Predet).Count();

                            // Unticking the last default is refused: the cell is set back to true,
                            // which raises this event again with a count of one, so it does not
                            // loop.
                            if (BuscarPredeterminado <= 0)
                            {
                                brinoria.functions.FUNCTIONS._MessageBox("Debe haber un registro predeterminado.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                oCell.Value = true;
                            }

                            break;
                        }
                    case "_Codigo":
                        {
                            // The cell's Tag is read as the previous value; a null Value or Tag
                            // counts as an empty string.
                            string tcValor = string.Empty, tcValorAnterior = string.Empty;

                            if (oCell.Value != null)
                                tcValor = oCell.Value.ToString();

                            if (oCell.Tag != null)
                                tcValorAnterior = oCell.Tag.ToString();


                            // Duplicates are checked only when the value really changed. Example:
                            // Tag "A", new "B" already present gives a message and a revert to
                            // "A"; the revert fires this event again with equal values, so nothing
                            // repeats.
                            if (tcValor != tcValorAnterior && ((CodigosAutorizacion)((CodigoAutorizacion)this.mtgCodigosAutorizacion._Grid.Rows[e.RowIndex].DataBoundItem)._Parent)._ExisteCodigoAutorizacion(tcValor))
                            {
                                brinoria.functions.FUNCTIONS._MessageBox("El código de autorización se ha entrado previamente.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                                oCell.Value = tcValorAnterior;
                            }

                            break;
                        }
                }
            }
        }

        private void ewCkBaja_CheckedChanged(object sender, EventArgs e)
        {
            // Only reacts while the checkbox has focus, so changes pushed by data binding do not
            // overwrite _FechaBaja.
            if (!this.DesignMode && this.ActiveControl == this.ewCkBaja)
            {
                var checkBox = this.ewCkBaja.Checked;

                this._ConfigFactuCertModelo._BajaPresentacion = checkBox;

                this._RevisarFecha(this.ewFechaBaja, checkBox, checkBox);

                // Turning baja on stamps today's date without time; turning it off clears the
                // date.
                if (checkBox)
                    this._ConfigFactuCertModelo._FechaBaja = DateTime.Now.Date;
                else
                    this._ConfigFactuCertModelo._FechaBaja = null;

                // Re-applies the lock rules, since baja disables or enables most editors.
                if (!this._bReadOnly)
                    this._BloquearControles(this._bReadOnly);
            }
        }

        private void txtRuta__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            // Acts only when a previous path exists and the new one differs from it after trimming
            // both.
            if (!this.DesignMode && !String.IsNullOrWhiteSpace(this._ConfigFactuCertModelo._RutaExportacion) && this._ConfigFactuCertModelo._RutaExportacion.Trim() != tcRuta.Trim())
            {
                // The new path is written to the model and the warning shown only if the directory
                // exists and already contains at least one file.
                if (!String.IsNullOrWhiteSpace(tcRuta) && Directory.Exists(tcRuta) && Directory.GetFiles(tcRuta).Count() > 0)
                {
                    this._ConfigFactuCertModelo._RutaExportacion = tcRuta;
                    FUNCTIONS._MessageBox("Ha cambiado la ruta para la generación de ficheros." + Environment.NewLine + "Recuerde que debe mover todo el contenido de la carpeta anterior a la nueva para conservar el historial.",
                        "Ruta para la generación de ficheros");
                }
            }
        }

        #region "Funcionalidad"

        /// <summary>
        /// tlEdicion chooses between a date format and a blank display; the picker is enabled only
        /// when editing, tlEnabled is true and the control is not read-only.
        /// </summary>
        private void _RevisarFecha(ewdatetime toewDate, bool tlEdicion, bool tlEnabled = false)
        {
            if (tlEdicion)
                toewDate.SetCustomFormat(ewdatetimebase.TypeFormat.DATE);
            else
                toewDate.SetCustomFormatEmpty();

            toewDate.Enabled = !tlEdicion ? false : tlEnabled && !this._bReadOnly;
        }

        private void ewcomboCertificados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the selected certificate's issuer name, or an empty string when that name is
            // null or whitespace.
            this._ConfigFactuCertModelo._CEmi = string.IsNullOrEmpty(this.ewcomboCertificados._NombreEmisor?.Trim()) ? "" : this.ewcomboCertificados._NombreEmisor;
        }
        #endregion



        #endregion
    }
}
