/*
 * Shows the certification and submission records of one sales document: its number, draft series
 * and number, issue or registration date, a grid of records with the reason text of the selected
 * one, and a footer for adding a missing XML. _Binding picks the document's FACTUCERT addon data
 * into _oDatos and fills the fields and grid. When the window handle is created, OnHandleCreated
 * sets titles, applies read-only state and footer visibility from _oDatos, hooks the grid events
 * and passes data to the footer control. So _Documento must be set, and _Binding should run,
 * before the handle exists; otherwise _oDatos is still null and the footer is hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.@global;
using brinoria.functions;
using brinoria.docsven;


using SimpleUI = brinoria.objetos.UserControls.Mantegrid;
using static brinoria.functions.FUNCTIONS;
using static brinoria.functions.ExtensionesFUNCTIONS;
using static gardenix.factucert.Negocio.Clases.FunctionsFactuCert;
using brinoria.docventatpv;
namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosRegistroCertificacionEnvio : UserControlConfig
    {
        /// <summary>
        /// Addon data chosen by _Binding; EstadoControles, InfoUserControls and the grid read it
        /// afterwards.
        /// </summary>
        DatosAdicionalesBase _oDatos;
        /// <summary>
        /// Base folder for response XML files, built once by RutaXMLRespuesta and then reused for
        /// every later record of this control.
        /// </summary>
        string _cRutaXML = string.Empty;

        /// <summary>
        /// _Estado value on which the footer for adding an XML stays visible.
        /// </summary>
        private const int _nEstadoAnadirXml = 6;
        /// <summary>
        /// _Territorio value that selects the export-folder layout in RutaXMLRespuesta.
        /// </summary>
        private const int _nTerritorioAraba = 3;
        /// <summary>
        /// _Tipo values of records whose responses are looked for under the ANULADOS subfolder.
        /// </summary>
        private const int _nTipoAnulacionFactura = 16;
        private const int _nTipoAnulacionFacturaEmitida = 17;
        private const int _nTipoAnulacionFacturaRectificada = 18;


        #region Propiedades
        /// <summary>
        /// Applied to the editable fields only in EstadoControles, which runs once when the handle
        /// is created; changing it later does not update the controls.
        /// </summary>
        public virtual Boolean _ReadOnly
        {
            get { return _lReadOnly; }
            set { _lReadOnly = value; }
        }
        private Boolean _lReadOnly;
        private String _cTituloPagina="";

        public DatosRegistroCertificacionEnvio() : base()
        {
            //Necesario para el diseñador
            InitializeComponent();
        }

        public String _TituloPagina
        {
            get
            {
                return this._cTituloPagina;
            }
            set
            {
                this._cTituloPagina = value;
            }
        }

        /// <summary>
        /// Held as dynamic, so _TipoDocumento, _Addons, _Hora and _HusoHora are resolved at run
        /// time against whatever document object is assigned.
        /// </summary>
        public dynamic _Documento
        {
            get
            {
                return this._oDocumento;
            }
            set
            {
                this._oDocumento = value;
            }
        }
        private dynamic _oDocumento;
        #endregion Propiedades

        #region Metodos Protected
        /// <summary>
        /// The four setup steps run in this order; EstadoControles and InfoUserControls read
        /// _oDatos, which only _Binding fills.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // In the designer there is no document, so none of the setup runs.
            if (DesignMode)
                return;
            //**Cuando se invoca el método del padre este ya está construido.
            ConfigurarControles();
            EstadoControles();
            SubscripcionEventos();
            InfoUserControls();
        }
        #endregion Metodos Protected

        #region Metodos Publicos
        /// <summary>
        /// Resets _oDatos and reloads everything from the current document, so it can be called
        /// again after _Documento changes.
        /// </summary>
        public override void _Binding()
        {
            _oDatos = null;

            string cLetra = string.Empty;
            string cBorrador = string.Empty;

            // Tickets keep the series letter in a field of its own; other documents pack it into
            // the draft text.
            Boolean lCaracterSerieEspecial = _Documento._TipoDocumento == eTipoDocumento.Ticket;
            Boolean lTPV = _Documento._TipoDocumento == eTipoDocumento.FacturaVenta;

            // A sales invoice held as a TPV object keeps its data under _DatosAdicionalesFactura;
            // every other document uses _DatosAdicionales of the same addon.
            if (lTPV && _Documento is obveVanTPV)
            {
                _oDatos = (DatosAdicionalesBase)_Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
            }
            else
            {
                _oDatos = (DatosAdicionalesBase)_Documento._Addons["FACTUCERT"]._DatosAdicionales;
            }


            if (lCaracterSerieEspecial )
            {
                cLetra = _oDatos._Letra;
                cBorrador = _oDatos._Borrador.Trim();
            }
            else
            {
                cBorrador = _oDatos._Borrador.Trim();
                // A 10-character draft is split into a 2-character series and the number, for
                // example "AB12345678" gives letter "AB" and number "12345678"; any other length
                // keeps the whole text as the number with an empty series.
                if (cBorrador.Trim().Length == 10)
                {
                    cLetra = cBorrador.Substring(0, 2);
                    cBorrador = cBorrador.Substring(2);
                }
            }

            // Only a ticket held as a TPV object gets number and letter copied once; all other
            // documents bind the invoice field to _Numero so later changes flow through the
            // binding.
            if (lCaracterSerieEspecial && _Documento is obveVanTPV)
            {
                this.txtFactura._Numero = _oDatos._Numero;
                this.txtFactura._Letra = _oDatos._Letra;
            }
            else
            {
                //Bindeamos los número de factura.
                txtFactura.__BindearControl(nameof(txtFactura._Factura), _oDatos, nameof(_oDatos._Numero));
            }

            this.txtSerieBorrador._Codigo = cLetra;
            this.ewtxtNumeroBorrador.Text = cBorrador;


            //Configuración de las columnas del grid asociando las estructura de la lista.
            ConfigurarGridBinding(_oDatos);
            // Earlier bindings are dropped first so a previous binding cannot overwrite the text
            // set below on a repeated call.
            ewtextboxFechaExpedicion.DataBindings.Clear();
            // Under VeriFactu the field shows a registration timestamp as text; otherwise it is
            // bound to _Hora.
            if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
			{
                if (_Documento is obveVanFraAnulada)
                {
                    // Annulled invoices take the time and time-zone text from the document itself,
                    // joined by a space, or an empty field when there is no time.
                    ewtextboxFechaExpedicion.Text = _Documento._Hora != null ? _Documento._Hora + " " + _Documento._HusoHora : "";
				}
				else
                {
                    if (_oDatos != null)
                    {
                        DateTime tdFechaRegistro = _oDatos._FechaRegistro;
                        string cHuso = _GetHusoHora(_oDatos._FechaRegistro);
                        // Shown as day/month/year and 24-hour time followed by the zone text from
                        // _GetHusoHora, for example "05/03/2024 14:07:09" plus a space and the
                        // zone.
                        ewtextboxFechaExpedicion.Text = tdFechaRegistro.ToString("dd/MM/yyyy HH:mm:ss") + " " + cHuso;
                    }
                    else
                        ewtextboxFechaExpedicion.Text = _oDatos._Hora!=null ? _oDatos._Hora + " " + _oDatos._HusoHora : "";
                }
			}
			else
			{
				// Binds Text to _Hora, so edits in the box and changes in the data follow each
				// other.
				ewtextboxFechaExpedicion.__BindearControl(nameof(ewtextboxFechaExpedicion.Text), _oDatos, nameof(_oDatos._Hora));
			}
		}
        #endregion Metodos Publicos

        #region Metodos Privados
        /// <summary>
        /// Sets the section title and the number label by document type; the ticket check runs
        /// first, then annulled invoices, then other invoices, and any other document keeps the
        /// designer texts.
        /// </summary>
        private void ConfigurarControles()
		{
			if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
			{
				ewPanelTituloDocumento._Titulo = "Información del ticket";
				ewlabelFactura.Text = "Ticket:";
			}
			else if (_Documento is obveVanFraAnulada)
			{
				ewPanelTituloDocumento._Titulo = "Información de la factura anulada";
				ewlabelFactura.Text = "Factura anulada:";
			}
			else if (_Documento is obveVanFRA)
			{
				DatosAdicionalesFacturarAlbaran oDatosAdicionales = null;
				if (_Documento != null && _Documento is obveVanFRA)
					oDatosAdicionales = (DatosAdicionalesFacturarAlbaran)_Documento._Addons["FACTUCERT"]._DatosAdicionales;
				else if (_Documento != null && _Documento is obveVanTPV)
					oDatosAdicionales = (DatosAdicionalesFacturarAlbaran)_Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;

				if (oDatosAdicionales != null)
				{
					// A _Modificado value of 1 marks the invoice as modified in the title.
					if (oDatosAdicionales._Modificado == 1)
						ewPanelTituloDocumento._Titulo = " Información de la factura modificada";
					else
						ewPanelTituloDocumento._Titulo = " Información de la factura";
				}
				else
					ewPanelTituloDocumento._Titulo = "Información de la factura";

				ewlabelFactura.Text = "Factura:";
			}
			// VeriFactu relabels the date row as the registration date to match the timestamp
			// written by _Binding.
			if (FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
			{
				ewlblFechaExpedición.Text = "Fecha de registro:";
				ewPanelTituloRegitrosCertificacion._Titulo = "Registro de certificación y envío del documento";
			}
		}
		/// <summary>
		/// Applies _ReadOnly to the editable fields and decides whether the add-XML footer stays;
		/// the draft series is always disabled whatever the mode.
		/// </summary>
		private void EstadoControles()
		{
			txtFactura._ReadOnly = _lReadOnly;
			ewtextboxFechaExpedicion.ReadOnly = _lReadOnly;
			ewtextboxInformacionAdicional.ReadOnly = _lReadOnly;

			this.txtSerieBorrador.Enabled = false;
			this.ewtxtNumeroBorrador.ReadOnly = _lReadOnly;
			if (_oDatos != null)
			{
				// Only in the add-XML state does the footer control receive the expected file name
				// and _Id_fc.
				if (_oDatos._Estado == _nEstadoAnadirXml)
				{
					if (userControlAnadirXml1 != null)
					{
						this.userControlAnadirXml1.MissingFileName = _oDatos._FicheroXML;
						this.userControlAnadirXml1.MissingFileIdFc = _oDatos._Id_fc;
					}
				}
				else
				{
					// The footer is collapsed to zero height and the reason box grows by 90 pixels
					// into the freed space, for example from 86 to 176.
					ewpanelAnadirXml.Height = 0;
					ewtextboxInformacionAdicional.Size = new Size(ewtextboxInformacionAdicional.Width, ewtextboxInformacionAdicional.Height + 90);
				}
			}
			else
			{
				// Without addon data the footer is collapsed in the same way.
				ewpanelAnadirXml.Height = 0;
				ewtextboxInformacionAdicional.Size = new Size(ewtextboxInformacionAdicional.Width, ewtextboxInformacionAdicional.Height + 90);
			}
		}
		/// <summary>
		/// Every handler hooked here is unhooked in CancelarSubscripcionEventos, called from
		/// Dispose; keep both lists in step.
		/// </summary>
		private void SubscripcionEventos()
		{
            ewgridRegistrosCertificacion.CellEnter += EwgridRegistrosCertificacion_CellEnter;
			ewgridRegistrosCertificacion.RowPrePaint += EwgridRegistrosCertificacion_RowPrePaint;
			ewgridRegistrosCertificacion.CellClick += EwgridRegistrosCertificacion_CellClick;
			ewgridRegistrosCertificacion.VisibleChanged += EwgridRegistrosCertificacion_VisibleChanged;
		}
		private void CancelarSubscripcionEventos()
		{
            ewgridRegistrosCertificacion.CellEnter -= EwgridRegistrosCertificacion_CellEnter;
			ewgridRegistrosCertificacion.RowPrePaint -= EwgridRegistrosCertificacion_RowPrePaint;
			ewgridRegistrosCertificacion.CellClick -= EwgridRegistrosCertificacion_CellClick;
			ewgridRegistrosCertificacion.VisibleChanged -= EwgridRegistrosCertificacion_VisibleChanged;
		}
		/// <summary>
		/// Gives the footer control the document and the issue time; a null _oDatos or _Hora
		/// becomes DateTime.MinValue through Convert.ToDateTime.
		/// </summary>
		private void InfoUserControls()
		{
			//Información al control de trabajo de añadir un XML en el pie.
			if (userControlAnadirXml1 != null)
			{
				this.userControlAnadirXml1._Documento = this._Documento;
				this.userControlAnadirXml1._FechaExpedicion = Convert.ToDateTime(this._oDatos?._Hora);
			}
		}
        /// <summary>
        /// Este método es necesario para configurar las columnas del grid y asignar datasource
        /// </summary>
        /// <param name="toDatos"></param>
        private void ConfigurarGridBinding(DatosAdicionalesBase toDatos)
        {
            // Builds the grid columns by hand and binds it to the record list of the given data.
            List<RegistroCertificacion> loRegistros = null;

            // evita que el grid autogenere columnas
            this.ewgridRegistrosCertificacion.AutoGenerateColumns = false;

            //_Usuario
            using (SimpleUI.ewDataGridViewTextBoxColumn toUsuario = new SimpleUI.ewDataGridViewTextBoxColumn())
            {
                // Name and DataPropertyName both use the property name, so cells can be read by
                // that name and are filled from it.
                toUsuario.Name = nameof(RegistroCertificacion._Usuario);
                toUsuario.DataPropertyName = nameof(RegistroCertificacion._Usuario);
                toUsuario.HeaderText = "Usuario";
                toUsuario.ValueType = typeof(string);
                toUsuario.Width = 120;
                toUsuario.DisplayIndex = 0;
                // The user column is only shown under VeriFactu.
                toUsuario.Visible = FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
                toUsuario._NoParar = true;
                toUsuario.ReadOnly = true;
                toUsuario.ToolTipText = "Usuario";
                toUsuario.SortMode = DataGridViewColumnSortMode.NotSortable;

                // añade la columna al grid
                this.ewgridRegistrosCertificacion.Columns.Add(toUsuario);
            }

            //_Fecha
            using (SimpleUI.ewDataGridViewTextBoxColumn toUsuario = new SimpleUI.ewDataGridViewTextBoxColumn())
            {
                toUsuario.Name = nameof(RegistroCertificacion._Fecha);
                toUsuario.DataPropertyName = nameof(RegistroCertificacion._Fecha);
                toUsuario.HeaderText = "Fecha";
                toUsuario.ValueType = typeof(string);
                toUsuario.Width = 100;
                toUsuario.DisplayIndex = 1;
                toUsuario._NoParar = true;
                toUsuario.ReadOnly = true;
                toUsuario.ToolTipText = "Fecha";
                toUsuario.SortMode = DataGridViewColumnSortMode.NotSortable;

                // añade la columna al grid
                this.ewgridRegistrosCertificacion.Columns.Add(toUsuario);
            }

            //_DefinicionTipo
            using (SimpleUI.ewDataGridViewTextBoxColumn toDefinicionTipo = new SimpleUI.ewDataGridViewTextBoxColumn())
            {
                toDefinicionTipo.Name = nameof(RegistroCertificacion._DefinicionTipo);
                toDefinicionTipo.DataPropertyName = nameof(RegistroCertificacion._DefinicionTipo);
                toDefinicionTipo.HeaderText = "Tipo Registro";
                toDefinicionTipo.ValueType = typeof(string);
                toDefinicionTipo.Width = 300;
                toDefinicionTipo.DisplayIndex = 2;
                toDefinicionTipo._NoParar = true;
                toDefinicionTipo.ReadOnly = true;
                toDefinicionTipo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                toDefinicionTipo.ToolTipText = "Tipo Registro";
                toDefinicionTipo.SortMode = DataGridViewColumnSortMode.NotSortable;

                // añade la columna al grid
                this.ewgridRegistrosCertificacion.Columns.Add(toDefinicionTipo);
            }

            //_Aviso
            using (SimpleUI.ewDataGridViewCheckBoxColumn toAviso = new SimpleUI.ewDataGridViewCheckBoxColumn())
            {
                // Kept hidden but bound so RowPrePaint can read each row's warning flag by column
                // name.
                toAviso.Name = nameof(RegistroCertificacion._Aviso);
                toAviso.DataPropertyName = nameof(RegistroCertificacion._Aviso);               
                toAviso.ReadOnly = true;
                toAviso.Visible = false;

                // añade la columna al grid
                this.ewgridRegistrosCertificacion.Columns.Add(toAviso);
            }
            
            //_XMLResp
            using (SimpleUI.ewDataGridViewImageColumn toRespuesta = new SimpleUI.ewDataGridViewImageColumn())
            {
                // Unbound image column: it has no DataPropertyName, so revisarIconosFilasGrid sets
                // its values and CellClick finds it by this name.
                toRespuesta.Name = "respuesta";
                toRespuesta.HeaderText = "Respuesta";
                toRespuesta.ValueType = typeof(ewbutton);
                toRespuesta.Width = 38; 
                toRespuesta.Visible = true;
                toRespuesta._NoParar = true;
                toRespuesta._Filtrar = false;
                toRespuesta.SortMode = DataGridViewColumnSortMode.NotSortable;
                toRespuesta.ToolTipText = "Respuesta";
                // A null NullValue leaves cells without an image empty instead of showing a
                // placeholder picture.
                toRespuesta.DefaultCellStyle.NullValue = null;

                // añade la columna al grid
                this.ewgridRegistrosCertificacion.Columns.Add(toRespuesta);
            }


            loRegistros = toDatos._RegistrosCertificacion;
            // With at least one record, the first record's reason is shown before any row is
            // entered; an empty list leaves the reason box as it was.
            if (loRegistros.Count > 0)
            {
                this.RefrescarInformacionAdicional(loRegistros[0]);
            }
            this.ewgridRegistrosCertificacion.DataSource = loRegistros;
        }

        /// <summary>
        /// Al hacer enter en el grid de registros
        /// </summary>
        private void EwgridRegistrosCertificacion_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the reason of the row that owns the newly entered cell.
            if (ewgridRegistrosCertificacion.CurrentCell == null)
                return;

            RegistroCertificacion loRegistro = (RegistroCertificacion)this.ewgridRegistrosCertificacion.CurrentCell.OwningRow.DataBoundItem;
            this.RefrescarInformacionAdicional(loRegistro);

        }
		/// <summary>
		/// Al hacer visible el grid
		/// </summary>
		private void EwgridRegistrosCertificacion_VisibleChanged(object sender, EventArgs e)
		{
			ewgrid control_grid = (ewgrid)sender;
			// Icons are only set once the grid is visible and bound, since rows are needed to
			// write into.
			if (control_grid.Visible && control_grid.DataSource != null)
			{
				revisarIconosFilasGrid();
			}
		}
		/// <summary>
		/// Al hacer click en una celda del grid realizamos la acción necesaria. 
		/// </summary>
		private void EwgridRegistrosCertificacion_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ewgridRegistrosCertificacion.CurrentCell == null)
                return;
            // Header clicks have a negative row index and are ignored.
            if (e.RowIndex < 0)
                return;

            RegistroCertificacion loRegistro = (RegistroCertificacion)this.ewgridRegistrosCertificacion.CurrentCell.OwningRow.DataBoundItem;

            // Only clicks in the response column act; records without a response file name do
            // nothing.
            if (this.ewgridRegistrosCertificacion.CurrentCell.OwningColumn.Name == "respuesta")
            {
                if (string.IsNullOrWhiteSpace(loRegistro._XMLResp))
                    return;

                // Combines the folder from RutaXMLRespuesta with the record's file name and shows
                // the response.
                CallaBex.S50.Modelos.Interficies.IRespuestaFactura loRespuestaFactura = new CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase()
                {
                    _RutaFichero = RutaXMLRespuesta(loRegistro),
                    _Fichero = loRegistro._XMLResp,
                };

				if (loRespuestaFactura is CallaBex.S50.Modelos.ModelosFiscalLibros.RespuestaFacturaBase)
					loRespuestaFactura._ShowRespuesta();
			}
        }
        /// <summary>
        /// Obtenemos la ruta del fichero XML de respuesta del registro recibido
        /// </summary>
        /// <param name="toRegistroCertificacion"></param>
        /// <returns></returns>
        private string RutaXMLRespuesta(RegistroCertificacion toRegistroCertificacion)
        {
            // Returns the folder holding a record's response XML; for a system other than
            // TicketBai, VeriFactu or Requerido it stays empty.
            string lcRutaXMLRespuesta = string.Empty;

            if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.TicketBai))
            {
                // In the Araba layout the path is export folder, group, company, model, then
                // files/EMITIDASCERTIFICADAS/respuesta.
                if (FACTUCERT._FactuCertConfig._Territorio == _nTerritorioAraba)
                {
                    if (string.IsNullOrWhiteSpace(_cRutaXML))
                    {
                        _cRutaXML = System.IO.Path.Combine(FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._RutaExportacion.Trim(), _Grupo_Actual(), Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Trim());
                        _cRutaXML = System.IO.Path.Combine(_cRutaXML, FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._Modelo.Trim(), "files");
                        _cRutaXML = System.IO.Path.Combine(_cRutaXML, "EMITIDASCERTIFICADAS");
                    }
                    lcRutaXMLRespuesta = System.IO.Path.Combine(_cRutaXML, "respuesta");
                }
                else
                {
                    // Records of any of the three annulment types read their responses from
                    // ANULADOS/respuesta instead of respuesta.
                    bool lbRegistroAnulado = toRegistroCertificacion._Tipo == _nTipoAnulacionFactura || toRegistroCertificacion._Tipo == _nTipoAnulacionFacturaEmitida
                        || toRegistroCertificacion._Tipo == _nTipoAnulacionFacturaRectificada;
                    if (string.IsNullOrWhiteSpace(_cRutaXML))
                    {
                        // The base is server root, MODULOS, the addon name, the current group
                        // code, then the company code.
                        _cRutaXML = System.IO.Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), "MODULOS");
                        _cRutaXML = System.IO.Path.Combine(_cRutaXML, FACTUCERT._NombreAddOn);
                        _cRutaXML = System.IO.Path.Combine(_cRutaXML, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
                        _cRutaXML = System.IO.Path.Combine(_cRutaXML, EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
                    }

                    if (lbRegistroAnulado)
                        lcRutaXMLRespuesta = System.IO.Path.Combine(_cRutaXML, "ANULADOS", "respuesta");
                    else
                        lcRutaXMLRespuesta = System.IO.Path.Combine(_cRutaXML, "respuesta");
                }
            }
            else if (FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.VeriFactu) || FACTUCERT._FactuCertConfig._Sistema == Convert.ToInt32(SistemasFacturacionCertificada.Requerido))
            {
                // VeriFactu and Requerido use the sending folder of the period derived from the
                // record date, plus respuesta; nothing is cached for them.
                lcRutaXMLRespuesta = factucert.GetRutaXmlParaEnvios(_GetPeriodoFromDate(toRegistroCertificacion._Fecha));
                lcRutaXMLRespuesta = System.IO.Path.Combine(lcRutaXMLRespuesta, "respuesta");
            }

            return lcRutaXMLRespuesta;
        }


        /// <summary>
        /// Necesario para generar los color en las filas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwgridRegistrosCertificacion_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            //El RowPrePaint se lanza cada vez que pintamos una fila, controlamos que el CurrentCell no es null para que al quitar filtro no lance un index exception
            if (ewgridRegistrosCertificacion.CurrentCell == null)
                return;
            // Headers report a negative row index and have no bound record.
            if (e.RowIndex < 0)
                return;

            DataGridViewRow loRow = this.ewgridRegistrosCertificacion.Rows[e.RowIndex];

            if (this.ewgridRegistrosCertificacion.Columns.Contains(nameof(RegistroCertificacion._Aviso)))
            {
                // A true warning paints the whole row red; false or a null value gives black,
                // since Convert.ToBoolean(null) is false.
                if (Convert.ToBoolean(loRow.Cells[nameof(RegistroCertificacion._Aviso)].Value))
                    this.ewgridRegistrosCertificacion.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                else
                    this.ewgridRegistrosCertificacion.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
            }

            RegistroCertificacion loRegistroCertificacion = (RegistroCertificacion)this.ewgridRegistrosCertificacion.Rows[e.RowIndex].DataBoundItem;
        }

        /// <summary>
        /// Realizaremos la actualización de la información adicional cuando sea necesaria
        /// </summary>
        /// <param name="toRegistroCertificacion"></param>
        private void RefrescarInformacionAdicional(RegistroCertificacion toRegistroCertificacion)
        {
            // Replaces the reason box text with the record's _Motivo.
            this.ewtextboxInformacionAdicional.Text = toRegistroCertificacion._Motivo;
        }

        /// <summary>
		/// Carga la imagen del icono para cada fila correspondiente
		/// </summary>
		private void revisarIconosFilasGrid()
        {
            // Every bound row gets the eye icon when it has a response file name, or an empty cell
            // otherwise, matching what CellClick will act on.
            foreach (DataGridViewRow row in ewgridRegistrosCertificacion.Rows)
            {
                RegistroCertificacion oGridItem = (RegistroCertificacion)row.DataBoundItem;
                if (string.IsNullOrWhiteSpace(oGridItem._XMLResp))
                {
                    row.Cells["respuesta"].Value = null;
                }
                else
                {
                    row.Cells["respuesta"].Value = brinoria.images.Properties.Resources.icon_eye16;
                }
            }
        }
		#endregion Metodos Privados

		#region Eliminar subscripciones
		/// <summary>
		/// The grid event handlers are removed before the designer components are disposed, and
		/// only on an explicit dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CancelarSubscripcionEventos();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion Eliminar subscripciones
	}
}
