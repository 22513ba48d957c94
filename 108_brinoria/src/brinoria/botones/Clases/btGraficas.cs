/*
 * Shows a configurable chart for the listing named in _NombreListado. _LoadListado looks the name
 * up as a tipo 3 row in the "listados" table, first in the COMUNES database and then through the
 * addon commands, which get _CheckGrafica as a callback. When a row is found, it opens a
 * FormListado for that screen and subscribes the listing to the shared default-value notifier.
 * Unless access is denied, it then optionally gathers context information, pushes the default
 * values, and raises a before-show event that can cancel the display. Data access and the notifier
 * are created lazily unless injected.
 */
using brinoria.articulo;
using brinoria.botones.Clases;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using CallaBex.S50.Addons;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;

namespace brinoria.botones.Clases
{
    public partial class btGraficas : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        #region PROPIEDADES Y VARIABLES PRIVADAS
        /// <summary>
        /// Created on first read through _NotifidorValores; _LoadListado subscribes each new form's
        /// listing to this same instance.
        /// </summary>
        private NotifidorValores _oNotifidorValores = default(NotifidorValores);
        private brinoria.ewbase.Clases.NotifidorValores _NotifidorValores
        {
            get
            {
                if (_oNotifidorValores == null)
                {
                    _oNotifidorValores = new ewbase.Clases.NotifidorValores();
                }
                return _oNotifidorValores;
            }
            set
            {
                _oNotifidorValores = value;
            }
        }
        private IBaseDA odataAccess;
        /// <summary>
        /// Falls back to BaseDA only when nothing was injected through the IBaseDA constructor;
        /// every query in _CheckGrafica runs through it.
        /// </summary>
        private IBaseDA _dataAccess
        {
            get
            {
                if (odataAccess == null) odataAccess = new ewbase.DataAccess.BaseDA();
                return odataAccess;
            }
            set { odataAccess = value; }
        }

		[DefaultValue("")]
		public string _NombreListado
		{
			get { return _cNombreListado; }
			set { _cNombreListado = value; }
		}

		public System.Collections.Generic.Dictionary<string, Object> _DefaultValues
		{
			get { return _dicDefaultValues; }
			set { _dicDefaultValues = value; }
		}
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Varios")]
		[DefaultValue(false)]
		[DisplayName("Información contextual")]
		[Description("Habilita o deshabilita la obtención de información del contexto para configurar los filtros antes de la ejecución.")]
		[System.ComponentModel.Localizable(false)]
		[System.ComponentModel.Browsable(true)]
		public bool _InformacionContextual
		{
			get { return _lInformacionContextual; }
			set { _lInformacionContextual = value; }
		}
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        public Object _DocLinea
        {
            get { return _oDocLinea; }
            set { _oDocLinea = value; }
        }
		/// <summary>
		/// Handlers get the form and the ok flag by ref, so they can replace the form or set the
		/// flag to false to skip _ShowResult.
		/// </summary>
		public event _btGraficas_Show_Before_Handler _Evento_ShowGrafica_before;
		protected void OnShowGrafica_before(ref FormListado toForm, ref bool tlOk) { if (_Evento_ShowGrafica_before != null) _Evento_ShowGrafica_before(this, ref toForm, ref tlOk); }

		private String _cNombreListado = "";
		private bool _lInformacionContextual = false;
		private System.Collections.Generic.Dictionary<string, Object> _dicDefaultValues = new System.Collections.Generic.Dictionary<string, Object>();
        private dynamic _oDocumento = null;
        private object _oDocLinea = null;
		private brinoria.objetos.UserControls.Mantegrid _oGridArt = default(brinoria.objetos.UserControls.Mantegrid);
		private bool _lGridPresente = false;
		private eTipoGrid _eTipoGrid = eTipoGrid.FrmArticulo;

		#endregion

		#region CONSTRUCTOR
		public btGraficas() : base()
		{
			this.Text = "Gráfica configurable";
			this.Click += Evento_btGraficas_Click;
			this.Image = brinoria.images.Properties.Resources.mant_graph;
		}

        /// <summary>
        /// Chains to this(), so the caption, click handler and default image are set before the
        /// data access is injected.
        /// </summary>
        public btGraficas(brinoria.interficies.IBaseDA baseDA) : this()
        {
            this._dataAccess = baseDA;
        }

		/// <summary>
		/// Calls base() rather than this(), so it repeats the caption and click wiring itself; a
		/// null image falls back to mant_graph.
		/// </summary>
		public btGraficas(String tcNombreListado, bool tlInformacionContextual = false, Image toImagenBoton = null) : base()
		{
			this.Text = "Gráfica configurable";
			this.Click += Evento_btGraficas_Click;

			_NombreListado = tcNombreListado;
			_InformacionContextual = tlInformacionContextual;
			if (toImagenBoton != null)
			{
				this.Image = toImagenBoton;
			}
			else
			{
				this.Image = brinoria.images.Properties.Resources.mant_graph;
			}
		}
		#endregion

		#region PROCEDIMIENTOS

		private FormListado _oForm = null;
		private brinoria.articulo.Articulo _oArt = null;
		/// <summary>
		/// Returns true whenever a matching chart row is found, even if access is denied or a
		/// handler cancels the display; returns false for a blank name or no match.
		/// </summary>
		private Boolean _LoadListado()
		{
			DataTable loResultado = new DataTable();
			if (!string.IsNullOrWhiteSpace(_cNombreListado))
			{
				bool llExiste = _CheckGrafica(loResultado, "COMUNES");
				if (!llExiste)
				{
					// Reached only when the COMUNES lookup finds nothing.
					llExiste = CallaBex.S50.Addons.AddonsController.Instance.Commands.CheckGrafica(ref loResultado, this._CheckGrafica, _dataAccess);
				}
				if (llExiste && loResultado != null && loResultado.Rows.Count > 0)
				{
					// Only the first row's pantalla is used to build the form.
					String lcPantalla = Convert.ToString(loResultado.Rows[0]["pantalla"]);
					this._oForm = new FormListado(lcPantalla);
					this._oForm._Listado.SubscribeValoresDefecto(this._NotifidorValores);
					// Denied access still counts as found, so nothing is shown but the method
					// returns true.
					if (this._oForm._NivelAcceso == brinoria.formul._TiposAccesosPantalla.Denegado)
					{
						return true;
					}

					bool llOk = true;
					// Order matters here: context first, then default values, then the before-show
					// event, and only then the display.
					if (_lInformacionContextual) this._Recuperar_Informacion_Contextual();

					this.notificarValoresDefecto();
					this.OnShowGrafica_before(ref _oForm, ref llOk);
					if (llOk)
					{
						this._oForm._ShowResult();
					}
					return true;
				}
			}
			return false;
		}
		private bool _CheckGrafica(DataTable toResultado, string tcAliasDb = "COMUNES")
		{
			// Grouping by pantalla with MAX(id) yields at most one row for the single requested
			// name; SQLString formats the name as an SQL literal.
			String lcSql = "" +
							"SELECT " +
							"	pantalla AS pantalla, " +
							"	MAX(id) AS id " +
							"FROM " + Convert.ToString(_dataAccess.SQLDatabase(tcAliasDb, "listados")) + " WHERE " +
							"	pantalla = " + Convert.ToString(_dataAccess.SQLString(this._cNombreListado, 0, ' ', false)) + " " +
							"	AND tipo = 3 " +
							"GROUP BY pantalla " +
							"";
			DataTable loTabla = toResultado;
			// Succeeds only when the query runs and returns at least one row.
			bool llOk = this._dataAccess.SQLExec(lcSql, ref loTabla, 0, false) && loTabla != null && loTabla.Rows.Count > 0;
			// SQLExec may replace the table reference, and the caller's table is not passed by
			// ref, so rows are merged back into it for _LoadListado to read.
			if (llOk && toResultado != null && !ReferenceEquals(loTabla, toResultado)) toResultado.Merge(loTabla);
			return llOk;
		}
		#endregion
	}
}
