/*
 * Runs a document transfer workflow from a button click on a dynamically typed document. A
 * cancellable before-event runs first, then the document validates itself. If validation passes,
 * the document is saved and frmTraspaso is shown modally while the DB cache time is raised. Unless
 * that dialog is cancelled, the document is reloaded by key fields gathered before the dialog.
 * Addon grids are then refreshed and the after-event is raised. Subclasses supply the key fields
 * and the reload through two virtual hooks.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CI = brinoria.objetos;

namespace brinoria.objetos.UserControls
{
    public class btTraspasoBase : CI.ewbutton
    {
        /// <summary>
        /// Members are bound at runtime, and the click handler calls them with no null check, so a
        /// document must be assigned through _Documento before the button is clicked.
        /// </summary>
        protected dynamic _oDocumento;

        private System.ComponentModel.IContainer components;

        #region Eventos

        #region _Click_Before
        /// <summary>
        /// The flag is passed by ref, so with several subscribers each one sees the value left by
        /// the previous one.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        #endregion _Click_Before

        #region _Click_After
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;
        #endregion _Click_After
        #endregion Eventos

        #region Propiedades

        public virtual dynamic _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        #endregion

        #region Constructor
        public btTraspasoBase() : base()
        {
            this.Text = "Traspaso";
            this.Click += new EventHandler(btTraspaso_Click);
        }
        #endregion

        #region Eventos
        public void btTraspaso_Click(Object sender, EventArgs e)
        {
            bool _lOk = true;
            string _sMensaje = "";

            if (_Click_Before != null)
            {
                // A _Click_Before handler can cancel the click by setting tlOk to false.
                _Click_Before(ref _lOk);

                if (!_lOk)
                {
                    return;
                }
            }

            // The result must hold the keys "ok" and "mensajeerror"; if either is absent, the
            // indexer throws.
            Dictionary<string, object> resultado = _oDocumento._Traspaso_DocDestino_Validaciones_Previas();
            _lOk = Convert.ToBoolean(resultado["ok"]);
            _sMensaje = Convert.ToString(resultado["mensajeerror"]);

            if (!_lOk)
            {
                // A blank message stops the transfer without showing anything.
                if (!string.IsNullOrWhiteSpace(_sMensaje))
                {
                    FUNCTIONS._MessageBox(_sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                }

                return;
            }

            // Keys are captured before the save and the dialog, so they are still available for
            // the reload afterwards.
            List<string> toCamposClave = Obtener_Campos_Clave();

            // Nothing is saved when a before handler cancels or when validation fails.
            _oDocumento._Save();

            frmTraspaso _frmTraspaso = new frmTraspaso { _Documento = _oDocumento };
            // Cache time is 2 only while the dialog is open and is set back to 0 when it closes.
            DB._SetTimeCacheTo(2);
            _frmTraspaso._ShowDialog();
            DB._SetTimeCacheTo(0);

            // Any result other than Cancel, including None, counts as done: the data is unloaded
            // and the subclass reloads it by the saved keys.
            if (_frmTraspaso.DialogResult != DialogResult.Cancel)
            {
                _oDocumento._DescargarDatos();
                Cargar_Documento(toCamposClave);
            }

            // This runs whether or not the dialog was cancelled.
            AddonsRefreshCopia();

            if (_Click_After != null)
            {
                this._Click_After();
            }
        }

        /// <summary>
        /// Each addon that is transferable and has both grids gets its copy grid assigned while
        /// _ConfigurarGrid is off, then is refreshed. A failing addon is logged and the loop
        /// continues with the next one.
        /// </summary>
        private void AddonsRefreshCopia()
        {
            if (_Documento == null || _Documento._Addons == null)
            {
                return;
            }

            if (_Documento._Addons.Count <= 0)
            {
                return;
            }

            foreach (KeyValuePair<string, object> pair in _Documento._Addons)
            {
                try
                {
                    dynamic addon = pair.Value;

                    if (addon != null && addon._Grid != null && addon._GridCopia != null && addon._IsTraspasable())
                    {
                        addon._ConfigurarGrid = false;
                        addon._Grid = addon._GridCopia;
                        addon._ConfigurarGrid = true;
                        addon._Refresh();
                    }
                }
                catch (Exception exception)
                {
                    DB.Registrar_Error(exception);
                }
            }
        }

        /// <summary>
        /// The base returns an empty list.
        /// </summary>
        protected virtual List<string> Obtener_Campos_Clave()
        {
            return new List<string>();
        }

        /// <summary>
        /// The base does nothing, so without an override the document stays unloaded after a
        /// completed dialog.
        /// </summary>
        protected virtual void Cargar_Documento(List<string> toCamposClave)
        {

        }
        #endregion

        #region Metodos

        #endregion

        #region IDisposable

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
    }
}
