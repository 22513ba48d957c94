/*
 * Desktop widget that fills itself with a hosted oSetupAddons control and exposes it through the
 * desktop element interfaces. Its save, load, delete and filter hooks keep no state and simply
 * report success. Showing the widget loads data through GetData, which either loads and refreshes
 * the hosted control on the calling thread or runs a BackgroundWorker and refreshes when it
 * completes. _lActivo allows only one worker at a time, and _lEndBackGround records a finished
 * background run, which _OnRefresh requires before reloading.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;


using brinoria.db;
using brinoria.objetos;
using brinoria.interficies;
using sage._50.UserControls;
using brinoria.objetos.Widgets;

namespace brinoria.objetos
{
    [TypeConverter(typeof(PropertyTypeConverterDesktop))]
    // ----------------------------------------------------------
    public class WidgetSetupAddons : UserControlIWidgetTitulo,
                                                IElemento, IElementoContorno, IElementoTitulo,
                                                IElementoBackColor, IElementoMenu, IElementoUnico
    // ----------------------------------------------------------
    {
        public WidgetSetupAddons()
            : base()
        {
            InitializeComponent();
            // Outside design mode the hosted control is created and refreshing is switched off, so
            // _OnRefresh returns at its first check.
            if (this.DesignMode == false)
            {
                _Refrescar = false;
                AddUserOnBoarding();
            }
        }

        // ----------------------------------------------------------

        public WidgetSetupAddons(bool tlRefresh)
        {
        }
        // ------------------------------------------------------------
        [Category("Personalizado")]
        [DisplayName("Color de fondo")]
        [Browsable(true)]
        [Description("Indica el color de fondo para el texto")]
        [RefreshProperties(RefreshProperties.All)]
        public Color _BackColor { get => this.BackColor; set { } }

        [Browsable(false)]
        public ewcontextmenustrip _Menu { get; set; } 


        /// <summary>
        /// Returns an empty dictionary, so no custom settings are saved for this widget.
        /// </summary>
        public virtual Dictionary<string, string> _Saving()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Ignores the given settings and reports success.
        /// </summary>
        public virtual bool _Loading(Dictionary<string, string> tdictPersonalizado)
        {
            return true;
        }

        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }
        public bool _OnShow()
        {
            GetData(); 
            return true;
        }


        // ------------------------------------------------------------------
        private sage._50.UserControls.oSetupAddons _oSetupAddons;
        /// <summary>
        /// Returned by _Unico; it stays true until changed through the setter.
        /// </summary>
        private bool _lUnico = true;

        // ------------------------------------------------------------------
        public virtual bool _OnRefresh()
        // ------------------------------------------------------------------
        {
            // Reloads only when a background run has finished and refreshing is enabled. Clearing
            // the flag first means a second refresh waits for the next completed run.
            if (!_lEndBackGround || !_Refrescar)
                return true;

            _lEndBackGround = false;
            GetData();
            return true;
        }

        // ------------------------------------------------------------------
        public bool _Unico
        // ------------------------------------------------------------------
        {
            get { return _lUnico; }
            set { _lUnico = value; }
        }

        // ------------------------------------------------------------------
        private struct oResultado
        // ------------------------------------------------------------------
        {
            // ------------------------------------------------------------------
            bool _lResultado;
            // ------------------------------------------------------------------
            // ------------------------------------------------------------------
            public bool _Resultado { get { return _lResultado; } set { _lResultado = value; } }
            // ------------------------------------------------------------------
        }

        /// <summary>
        /// _lActivo is set while a worker runs, and _lEndBackGround turns true only when a
        /// background run completes with a true result. _lDatosAsincronos picks the path in GetData
        /// and starts false, so data is loaded synchronously.
        /// </summary>
        private bool _lActivo = false;
        private BackgroundWorker _oBackgroundWorker = null;
        private bool _lEndBackGround = false;
        bool _lDatosAsincronos = false;

        private void GetData()
        {
            if (_lDatosAsincronos)
                _GetData_Async();
            else
                _GetData_Sync();
        }

        private void AddUserOnBoarding()
        {
            _oSetupAddons = new sage._50.UserControls.oSetupAddons();
            _oSetupAddons._Widget = true; 
            // Docked to fill, the hosted control takes up the whole widget area.
            _oSetupAddons.Dock = DockStyle.Fill;
            Controls.Add(_oSetupAddons);
        }

        // ------------------------------------------------------------------
        private void _GetData_Async()
        // ------------------------------------------------------------------
        {
            // If a run is already in progress this call does nothing; otherwise a fresh worker is
            // created and wired up for each run.
            if (_lActivo == false)
            {
                _lActivo = true;
                _oBackgroundWorker = new BackgroundWorker();
                // With no cancellation or progress reporting, the completion handler only ever
                // sees a result or an error.
                _oBackgroundWorker.WorkerSupportsCancellation = false;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorker);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompleted);
                _oBackgroundWorker.RunWorkerAsync();
            }
        }

        // ------------------------------------------------------------------
        private void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
        // ------------------------------------------------------------------
        {
            // The result defaults to true. Any exception is logged through DB.Registrar_Error and
            // sets the result to false, so the completion handler skips the refresh.
            oResultado loResultado = new oResultado();
            try
            {
                loResultado._Resultado = true;
            }
            catch (Exception ex)
            {
                e.Result = null;
                DB.Registrar_Error(ex);

                loResultado._Resultado = false;
            }
            e.Result = loResultado;
        }
        // ------------------------------------------------------------------
        private void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        // ------------------------------------------------------------------
        {
            // Cleared before anything else, so a later GetData can start a new worker even if the
            // refresh below throws.
            _lActivo = false;

            // An exception escaping DoWork arrives as e.Error and sends control to the synchronous
            // load instead.
            if (e.Cancelled == false &&
                e.Error == null &&
                e.Result != null)
            {
                // A true result marks the background run as finished and refreshes the hosted
                // control; unlike the synchronous path, _Load is not called here.
                if (((oResultado)e.Result)._Resultado)
                {
                    _lEndBackGround = true;
                    _oSetupAddons._Refresh();
                }
            }
            else if (e.Error != null) _GetData_Sync();
        }



        // ------------------------------------------------------------------
        private void _GetData_Sync()
        // ------------------------------------------------------------------
        {
            // Runs on the calling thread, which is blocked until both calls return.
            _oSetupAddons._Load();
            _oSetupAddons._Refresh();
        }


        // ------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        // ------------------------------------------------------------
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WidgetSetupAddons
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

            this.Name = "WidgetSetupAddons";
            this.Size = new System.Drawing.Size(185, 170);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
    }
}
