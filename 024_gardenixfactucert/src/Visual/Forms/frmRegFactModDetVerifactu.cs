/*
 * Shows one modification of a certified document, read-only: header boxes filled from the
 * ModificaFactura the caller assigns, and a grid of the changed data. The constructor wires Load
 * and Shown. Load builds three fixed columns, and Shown then calls ObtenerDatos, which fills the
 * header and turns the DatosMod JSON into description rows through ObtenerDatosFiltrados. Coded
 * values are translated to enum descriptions, and rows whose old and new text are equal are
 * dropped. Exempt-cause entries expand into one row per differing position, and a lazily queried
 * IGIC flag picks the enum that translates them.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.functions;
using CallaBex.S50.Modelos.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmRegFactModDetVerifactu : brinoria.formul.Forms.FormSalir
    {
        ///<Resume>Variable del documento</Resume>
        private object _lDocumento = null;

        ///<Resume>Clases de llamada a negocio</Resume>
        private RegistroModFactura _oNegocio;

        /// <summary>
        /// Created on first use, which is either the IGIC query in TratarExenta or the
        /// certification button, so a form that never needs it never builds one.
        /// </summary>
        private RegistroModFactura _Negocio
        {
            get
            {
                if (_oNegocio == null) { _oNegocio = new RegistroModFactura(); }
                return _oNegocio;
            }
        }

        private ModificaFactura _oModificaFactura = null;
        /// <summary>
        /// Must be assigned before the form is shown. If it is null, ObtenerDatos returns at once
        /// and the header and grid stay empty.
        /// </summary>
        public ModificaFactura _ModificaFactura
        {
            get { return _oModificaFactura; }
            set { _oModificaFactura = value; }
        }

        public object _oDocumento
        {
            get { return _lDocumento; }
            set { _lDocumento = value; }
        }

        ///<Resume>Controlar si el documento seleccionado es de IGIC</Resume>
        private bool _lIGIC = false;

        ///<Resume>Get del parámetro de globales de empresa activa</Resume>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        /// <summary>
        /// Constructor principal
        /// </summary>
        public frmRegFactModDetVerifactu() : base()
        {
            InitializeComponent();

            // Screen properties and event handlers are set only at run time, so opening the form
            // in the designer runs neither.
            if (DesignMode == false)
            {
                constructorVarios();
                programarEventos();
            }
        }

        /// <summary>
        /// Propiedades del form y otros
        /// </summary>
        private void constructorVarios()
        {
            _MostrarAccesoFavoritos = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            _Pantalla = "REGFACTMODDETVERIFACTU";

            this.MaximizeBox = false;
        }

        /// <summary>
        /// Controlar los eventos del form
        /// </summary>
        private void programarEventos()
        {
            // Handlers are paired with cancelarEventos. Load always fires before Shown, so the
            // grid columns exist before ObtenerDatos binds data to them.
            btVerRegCert.Click += btVerRegCert_Click;
            Shown += frmRegFactModDetVerifactu_Shown;
            Load += frmRegFactModDetVerifactu_Load;
        }

        /// <summary>
        /// Cancelar los eventos del form
        /// </summary>
        private void cancelarEventos()
        {
            btVerRegCert.Click -= btVerRegCert_Click;
            Load -= frmRegFactModDetVerifactu_Load;
            Shown -= frmRegFactModDetVerifactu_Shown;
        }

        /// <summary>
        /// Evento de cerrar el form
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Handlers are detached first so none runs while the form closes. Only a DataTable
            // source is cleared; the List bound by ObtenerDatos is not a DataTable and is left
            // alone.
            cancelarEventos();

            if (ewgridDatos != null && ewgridDatos.DataSource != null && ewgridDatos.DataSource is DataTable)
            {
                (ewgridDatos.DataSource as DataTable).Clear();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Evento de carga del form
        /// </summary>
        private void frmRegFactModDetVerifactu_Load(object sender, EventArgs e)
        {
            // Configuramos el grid
            configurarGrid();
        }

        /// <summary>
        /// Evento de cuando ya se ha cargado todo el form
        /// </summary>
        private void frmRegFactModDetVerifactu_Shown(object sender, EventArgs e)
        {
            // Runs after Load, so configurarGrid has already replaced the columns that the bound
            // list fills.
            ObtenerDatos();

            // Alineamos la imagen del botón a la izquierda
            btVerRegCert.ImageAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Metodo para configurar grid
        /// </summary>
        private void configurarGrid()
        {
            ewgridDatos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            ewgridDatos.ReadOnly = true;
            // With auto-generation off, only the three columns added below appear. Each one binds
            // through DataPropertyName, so those strings must match property names of the
            // description class.
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToDeleteRows = false;
            ewgridDatos.Columns.Clear();

            // Dato
            ewDataGridViewTextBoxColumn oColumn1 = new ewDataGridViewTextBoxColumn();
            oColumn1.Name = "Dato";
            oColumn1.DataPropertyName = "DatoModificadoTexto";
            oColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oColumn1.HeaderText = "Dato";
            oColumn1.ValueType = typeof(string);
            oColumn1.Visible = true;
            oColumn1._NoParar = false;
            oColumn1.ReadOnly = true;
            oColumn1.Width = 341;
            oColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(oColumn1);

            // Valor anterior
            ewDataGridViewTextBoxColumn oColumn2 = new ewDataGridViewTextBoxColumn();
            oColumn2.Name = "ValorAnt";
            oColumn2.DataPropertyName = "ValorAnterior";
            oColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oColumn2.HeaderText = "Valor anterior";
            oColumn2.ValueType = typeof(string);
            oColumn2.Visible = true;
            oColumn2._NoParar = false;
            oColumn2.ReadOnly = true;
            oColumn2.Width = 370;
            oColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(oColumn2);

            // Valor de la modificación
            ewDataGridViewTextBoxColumn oColumn3 = new ewDataGridViewTextBoxColumn();
            oColumn3.Name = "ValorMod";
            oColumn3.DataPropertyName = "ValorModificacion";
            oColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            oColumn3.HeaderText = "Valor de la modificación";
            oColumn3.ValueType = typeof(string);
            oColumn3.Visible = true;
            oColumn3._NoParar = false;
            oColumn3.ReadOnly = true;
            oColumn3.Width = 370;
            oColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            ewgridDatos.Columns.Add(oColumn3);

            ewgridDatos._FiltrarPorColumna = false;
        }

        /// <summary>
        /// Metodo para obtener los datos del grid
        /// </summary>
        private void ObtenerDatos()
        {
            // No modification set means nothing to show, and every field and the grid keep their
            // designer state.
            if (_ModificaFactura == null)
            {
                return;
            }

            txtTipoRegistro.Text = _ModificaFactura.TipoRegistroTexto.ToString();
            txtDocumento.Text = _ModificaFactura.Documento.ToString();
            txtFechaMod.Text = _ModificaFactura.FechaMod.ToString();
            txtNumeroMod.Text = _ModificaFactura.NumeroMod.ToString();
            txtEstadoCert.Text = _ModificaFactura.EstadoTexto.ToString();
            txtTerminal.Text = _ModificaFactura.Terminal.ToString();

            List<DatosModificadosCertificacionDescripcionVerifactu> lista = ObtenerDatosMod();
            // The list may be empty, for example after a deserialization error or when no entry
            // survives filtering.
            ewgridDatos.DataSource = lista;
        }

        /// <summary>
        /// Metodo para obtener los datos para cargarlos en el grid
        /// </summary>
        private List<DatosModificadosCertificacionDescripcionVerifactu> ObtenerDatosMod()
        {
            // A null modification or blank DatosMod is passed on as an empty string, and any
            // resulting null list becomes an empty grid further on.
            string cJson = _ModificaFactura != null && !string.IsNullOrWhiteSpace(_ModificaFactura.DatosMod) ? _ModificaFactura.DatosMod : string.Empty;
            string cError = string.Empty;

            List<DatosModificadosCertificacionVerifactu> oDatosCert = null;

            try
            {
                oDatosCert = new JavaScriptSerializer().Deserialize<List<DatosModificadosCertificacionVerifactu>>(cJson);
            }
            catch (Exception ex)
            {
                // A failure is logged and reported to the user, but oDatosCert stays null, so an
                // empty list is still returned and bound.
                DB.Registrar_Error(ex);
                cError = ex.Message;
            }

            if (!string.IsNullOrWhiteSpace(cError))
            {
                FUNCTIONS._MessageBox($"Se ha producido un error al deserializar ({cError})");
            }

            return ObtenerDatosFiltrados(oDatosCert);
        }

        private List<DatosModificadosCertificacionDescripcionVerifactu> ObtenerDatosFiltrados(List<DatosModificadosCertificacionVerifactu> lista)
        {
            List<DatosModificadosCertificacionDescripcionVerifactu> datos = new List<DatosModificadosCertificacionDescripcionVerifactu>();

            if (lista == null || lista.Count == 0)
            {
                return datos;
            }

            // These are shared across iterations; GetDescripciones resets both to an empty string
            // before assigning them for the current entry.
            object tcValorAnt = string.Empty;
            object tcValorMod = string.Empty;

            foreach (DatosModificadosCertificacionVerifactu mod in lista)
            {
                bool lPermitir = true;

                try
                {
                    // Exempt causes add their own rows inside TratarExenta, one per differing
                    // position, so the single generic row below is suppressed.
                    if (mod.DatoModificado == DatoModificadoVeriFactu.Causa_Operacion_Exenta)
                    {
                        TratarExenta(datos, mod);
                        lPermitir = false;
                    }
                    else
                    {
                        GetDescripciones(mod, out tcValorAnt, out tcValorMod);
                        // Entries whose translated old and new values match once trimmed are
                        // hidden. For example, "A " against "A" is dropped, and two identification
                        // codes that both fail to parse both become "No definido" and are dropped
                        // too.
                        lPermitir = Convert.ToString(tcValorAnt).Trim() != Convert.ToString(tcValorMod).Trim();
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    // If translation fails, the entry is logged and still shown rather than lost.
                    lPermitir = true;
                }

                if (lPermitir)
                {
                    datos.Add(new DatosModificadosCertificacionDescripcionVerifactu(mod, tcValorAnt, tcValorMod));
                }
            }

            return datos;
        }

        private void GetDescripciones(DatosModificadosCertificacionVerifactu mod,
                                      out object tcValorAnt, out object tcValorMod)
        {
            tcValorAnt = string.Empty;
            tcValorMod = string.Empty;

            // Only the identification type and the non-subject cause store codes that need
            // translating; every other data item is shown exactly as stored.
            if (mod.DatoModificado == DatoModificadoVeriFactu.Cliente_Tipo_Identificacion_Fiscal)
            {
                tcValorAnt = GetIdentificacionFiscal(mod.ValorAnterior);
                tcValorMod = GetIdentificacionFiscal(mod.ValorModificacion);
            }
            else if (mod.DatoModificado == DatoModificadoVeriFactu.Causa_Operacion_No_Sujeta)
            {
                tcValorAnt = GetCausaOperacionNoSujeta(mod.ValorAnterior);
                tcValorMod = GetCausaOperacionNoSujeta(mod.ValorModificacion);
            }
            else
            {
                tcValorAnt = mod.ValorAnterior;
                tcValorMod = mod.ValorModificacion;
            }
        }

        private void TratarExenta(List<DatosModificadosCertificacionDescripcionVerifactu> datos, DatosModificadosCertificacionVerifactu mod)
        {
            // Each value holds a serialized table whose "causa" column lists codes in order, and
            // the old and new lists are compared position by position.
            List<int> tcNoSujetaAnt = DeserializeDesgloseExenciones(Convert.ToString(mod.ValorAnterior));
            List<int> tcNoSujetaMod = DeserializeDesgloseExenciones(Convert.ToString(mod.ValorModificacion));

            if (tcNoSujetaAnt.Count == 0 && tcNoSujetaMod.Count == 0)
            {
                return;
            }

            // The longer list sets the number of positions, and a missing position counts as 0.
            // For old [1,3] and new [1]: at i=0 both are 1 and nothing is added; at i=1 it is 3
            // against 0, so one row is added.
            int lnMaxCount = Math.Max(tcNoSujetaAnt.Count, tcNoSujetaMod.Count);
            int lnCausaAnterior = 0;
            int lnCausaNueva = 0;

            bool lPrimeraVez = true;

            for (int i = 0; i < lnMaxCount; i++)
            {
                lnCausaAnterior = i < tcNoSujetaAnt.Count ? tcNoSujetaAnt[i] : 0;
                lnCausaNueva = i < tcNoSujetaMod.Count ? tcNoSujetaMod[i] : 0;

                if (lnCausaAnterior != lnCausaNueva)
                {
                    // The IGIC lookup happens at most once per call and only when a difference is
                    // found. It must precede GetCausaOperacionExenta, which reads _lIGIC to choose
                    // its enum.
                    if (lPrimeraVez)
                    {
                        _lIGIC = _Negocio._ConsultarFacturaIGIC(_oModificaFactura);
                        lPrimeraVez = false;
                    }

                    object tcValorAnt = GetCausaOperacionExenta(lnCausaAnterior);
                    object tcValorMod = GetCausaOperacionExenta(lnCausaNueva);

                    datos.Add(new DatosModificadosCertificacionDescripcionVerifactu(mod, tcValorAnt, tcValorMod));
                }
            }
        }

        private List<int> DeserializeDesgloseExenciones(string tcNoSujeta)
        {
            List<int> tcCodigo = new List<int>();

            if (!string.IsNullOrWhiteSpace(tcNoSujeta))
            {
                // Primero creamos el datatable
                DataTable dtbl = FUNCTIONS.DeserializeStringToTable(tcNoSujeta);

                // Recorremos el datatable
                foreach (DataRow row in dtbl.Rows)
                {
                    // A value outside the Int16 range throws here. ObtenerDatosFiltrados catches
                    // it, logs it and keeps the entry.
                    int tcCausaOpSujEx = Convert.ToInt16(row["causa"]);
                    tcCodigo.Add(tcCausaOpSujEx);
                }

                // Liberamos espacio
                FUNCTIONS._DisposeDatatable(dtbl);
            }

            return tcCodigo;
        }

        private object GetIdentificacionFiscal(object tcValor)
        {
            object tcDescripcion = "No definido";

            TipoIdentificacionFiscal tcTipoIdentificacionFiscal;
            // Enum.TryParse accepts either a member name or a numeric string. A null value
            // converts to an empty string, which fails, so "No definido" is returned.
            if (Enum.TryParse(Convert.ToString(tcValor), out tcTipoIdentificacionFiscal))
            {
                tcDescripcion = tcTipoIdentificacionFiscal.__GetDescription();
            }

            return tcDescripcion;
        }

        private object GetCausaOperacionExenta(int tcValor)
        {
            object tcDescripcion = "No definido";

            // Without IGIC the general causes enum is used, and with IGIC the Canary Islands enum,
            // so the same code can read differently depending on the invoice.
            if (!_lIGIC)
            {
                CausaOperacionSujetaExentaModelos tcCausaOpSujEx;
                if (Enum.TryParse(Convert.ToString(tcValor), out tcCausaOpSujEx))
                {
                    tcDescripcion = tcCausaOpSujEx.__GetDescription();
                }
            }
            else
            {
                CausaOperacionSujetaExentaModelosCanarias tcCausaOpSujEx;
                if (Enum.TryParse(Convert.ToString(tcValor), out tcCausaOpSujEx))
                {
                    tcDescripcion = tcCausaOpSujEx.__GetDescription();
                }
            }

            return tcDescripcion;
        }

        private object GetCausaOperacionNoSujeta(object tcValor)
        {
            object tcDescripcion = "No definido";

            CausaOperacionNoSujetaModelos tcCausaOpNoSujeta;
            // Same translation as the identification type: any text that does not parse gives "No
            // definido".
            if (Enum.TryParse(Convert.ToString(tcValor), out tcCausaOpNoSujeta))
            {
                tcDescripcion = tcCausaOpNoSujeta.__GetDescription();
            }

            return tcDescripcion;
        }

        /// <summary>
        /// Evento de click para mostrar el registro de certificación
        /// </summary>
        private void btVerRegCert_Click(object sender, EventArgs e)
        {
            // Passes the current modification to the business class, which handles the query and
            // display of the certification record.
            _Negocio._ConsultarDatosCertificacion(_ModificaFactura);
        }
    }
}
