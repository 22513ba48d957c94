/*
 * A button that reads a weight from a scale. Outside profile editing, the constructor loads a
 * Bascula for the current client or machine, subscribes to its weight and error events and may map
 * its configured function key to a shortcut. A click first copies the touch keypad's number into
 * the weight text box, when a keypad is set, and then starts a capture. The capture disables the
 * button until the scale reports back. The weight event stores a non-zero reading in _Peso, the
 * error event shows any message, and both re-enable the button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.objetos;
using brinoria.formul;
using brinoria.@global;
using brinoria.tpv;
using brinoria.tpv.Forms;
using brinoria.botones.UserControls;
using brinoria.ewbase;

namespace brinoria.lote.UserControls
{
    public class btPesadas : ewbutton
    {
        #region ATRIBUTOS

        private Bascula _oBascula = default(Bascula);
        private TextBox _potxtPeso = default(TextBox);
        private btNumerosTactiles _poNumerosTactiles = default(btNumerosTactiles);
        private decimal _nPeso = 0m;
        private IContainer components;

        #endregion

        #region PROPIEDADES

        public TextBox _otxtPeso
        {
            get { return _potxtPeso; }
            set { _potxtPeso = value; }
        }
        public btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }
        public decimal _Peso
        {
            get { return _nPeso; }
            set { _nPeso = value; }
        }

        #endregion

        private System.Windows.Forms.Timer _oTimer = new System.Windows.Forms.Timer();

        #region CONSTRUCTOR

        public btPesadas()
        {
            string lcTecla = string.Empty;

            InitializeComponent();

            CheckForIllegalCrossThreadCalls = false;

            Image = brinoria.images.Properties.Resources.Peso_32x32;
            if (!EW_GLOBAL._EdicionPerfiles)
            {

                // This entry adds a scale-configuration option, and OpcionConfiguracion_Click
                // handles it.
                _OpcionConfiguracion = new List<string>() { "Configuración de la báscula" };

                Click += btPeso_Click;
                // Uses the CLIENTNAME environment variable when it holds text and otherwise the
                // machine name, so the scale configuration is looked up per client.
                string lattrMachine = string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("CLIENTNAME")) ? Environment.MachineName : Environment.GetEnvironmentVariable("CLIENTNAME");
                _oBascula = new Bascula(lattrMachine);

                // Events are wired and a key is read only when the configuration loads, so
                // otherwise lcTecla stays empty and no shortcut is assigned.
                if (_oBascula._Load())
                {
                    _oBascula._Event_Peso += _oBascula__Event_Peso;
                    _oBascula._Event_Error += _oBascula__Event_Error;
                    // The key number becomes a function-key name, for example 5 gives "F5".
                    lcTecla = "F" + Convert.ToString(_oBascula._Tecla);
                }
                if (!string.IsNullOrWhiteSpace(lcTecla))
                {
                    if (MESSAGEMANAGER._GetMsgTecla(lcTecla) > 0)
                    {
                        // Enum.Parse throws if the built name is not a TeclasRapidas member.
                        _TeclaRapida = (TeclasRapidas)Enum.Parse(typeof(TeclasRapidas), lcTecla);
                    }
                }
            }
        }

        #endregion

        #region EVENTOS

        void btPeso_Click(object sender, EventArgs e)
        {
            if (_poNumerosTactiles != null)
            {
                // Copies the keypad value into the weight text box before the capture starts.
                _potxtPeso.Text = _poNumerosTactiles._Numero.ToString();
            }
            _oManagerPeso__ExecuteAction();
        }

        public override void OpcionConfiguracion_Click(object sender, EventArgs e)
        {
            // The dialog is built for the current terminal and shown only when its _showDialog
            // flag is true.
            frmBasculaConfig oFrmBasculaConfig = new frmBasculaConfig(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")));
            if (oFrmBasculaConfig._showDialog)
            {
                oFrmBasculaConfig._ShowDialog();
            }
        }

        private void _oManagerPeso__ExecuteAction()
        {
            _Captura_Peso();
        }

        public void _Captura_Peso()
        {
            // Calls _Load again on every capture and reads from the scale only when it returns
            // true and a Bascula exists.
            if (_oBascula != null && _oBascula._Load())
            {
                // Disabling blocks further clicks until _oBascula__Event_Peso or
                // _oBascula__Event_Error re-enables the button.
                this.Enabled = false;
                _oBascula._Captura_Peso();
            }
            else
            {
                FUNCTIONS._MessageBox("No se puede capturar el peso. No se ha podido recuperar la configuración de la báscula", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
        }

        void _oBascula__Event_Peso(ref decimal tnPeso)
        {
            // A zero reading shows a warning and leaves _Peso at its previous value.
            if (tnPeso == 0)
            {
                FUNCTIONS._MessageBox("La lectura de la báscula de peso no puede ser 0.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
            else
            {
                _Peso = Convert.ToDecimal(tnPeso);
            }

            this.Enabled = true;
        }
        void _oBascula__Event_Error(string tnError)
        {
            // An empty or whitespace error shows no message, but the button is still re-enabled.
            if (!string.IsNullOrWhiteSpace(tnError))
            {
                FUNCTIONS._MessageBox(tnError, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
            }
            this.Enabled = true;
        }
        #endregion

        #region IDISPOSABLE

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region DISEÑADOR

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
