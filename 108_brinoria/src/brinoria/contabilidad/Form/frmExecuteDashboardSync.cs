/*
 * Runs the dashboard table creation without user interaction when it is opened with parameters.
 * _Init takes the first parameter as the company group code and sets the automatic flag. In the
 * Shown handler, that flag makes the form hide itself, resolve the group, call
 * SageDashboard.CreateTemporaryTablesDashboard and close. Opened without parameters, the Shown
 * handler does nothing and the form stays open.
 */
using brinoria.ewbase;
using brinoria.formul;
using System;
using System.ComponentModel;
using System.Linq;

namespace brinoria.contabilidad.Form
{
    public class frmExecuteDashboardSync : FormBase
    {
        #region Variables

        private System.ComponentModel.IContainer components;

        private string _cGrupoEmpresa = string.Empty;
        private Boolean _Automatico;

        private GrupoEmpresa _oGrupoEmpresa;

        #endregion

        #region Constructores

        public frmExecuteDashboardSync()
        {
            InitializeComponent();
        }
        #endregion

        #region Metodos Clase

        /// <summary>
        /// Only taParams[0] is read; any parameter at all turns on automatic mode, even an empty
        /// one.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams.Count() > 0)
            {
                _cGrupoEmpresa = Convert.ToString(taParams[0]);
                _Automatico = true;
            }

            return base._Init(taParams);
        }

        #endregion

        #region Metodos de eventos

        private void frmExecuteDashboardSync_Shown(object sender, EventArgs e)
        {
            if (_Automatico == true)
            {
                //Ocultar la pantalla para evitar parpadeos
                this.Visible = false;

                string cGrupoEmpresa;
                // An empty or whitespace code falls back to the current group, so automatic mode
                // still has a group to work on.
                if (!string.IsNullOrWhiteSpace(_cGrupoEmpresa))
                    cGrupoEmpresa = _cGrupoEmpresa;
                else
                    cGrupoEmpresa = GrupoEmpresa._CodigoGrupoActual();

                _oGrupoEmpresa = new GrupoEmpresa(cGrupoEmpresa);

                //Crear objeto de creacion de tablas y llamar la creacion de todas las tablas
                SageDashboard oDashboardSync = new SageDashboard(cGrupoEmpresa);
                // This call runs on the UI thread, so the form stays hidden until Close.
                oDashboardSync.CreateTemporaryTablesDashboard();

                Close();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // frmExecuteDashboardSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(274, 89);
            this.Name = "frmExecuteDashboardSync";
            this.Text = "Dashboard Sync";
            this.Shown += new System.EventHandler(this.frmExecuteDashboardSync_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
