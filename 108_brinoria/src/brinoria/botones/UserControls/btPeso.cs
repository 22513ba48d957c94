/*
 * Drives a touch-screen weighing button on a sales document: a click reads a scale and writes the
 * reading into the current line of an article grid. Reading goes either through a VFP function or
 * through a Bascula object, chosen by _capturaFox. In the Bascula path the click only starts the
 * capture; the result comes back through the _Event_Peso or _Event_Error handlers, which update
 * the line and end the capture. _Pesando is shared across these steps as a guard against starting
 * a second capture while one is pending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.ewbase;
using brinoria.netvfp;
using brinoria.tpv;
using brinoria.@global;
using brinoria.botones.UserControls;
using brinoria.tpv.Forms;
namespace brinoria.botones.UserControls
{
    public partial class btPeso : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Grid de artículos donde capturar el peso
        /// </summary>
        public gridArtDocVenta _GridArt;

        /// <summary>
        /// Determina si la captura es Fox(true) o .NET(false)
        /// </summary>
        private bool _capturaFox;

        /// <summary>
        /// Created by LoadBascula and set back to null when loading fails or configuration is
        /// cancelled, so the next click loads it again.
        /// </summary>
        private Bascula _oBascula;

        /// <summary>
        /// Used through dynamic, so it must expose _MessageBox and _Botones._Validar_Documento at
        /// run time.
        /// </summary>
        private object _oDocumento;

        /// <summary>
        /// Documento donde se ha colocado este botón
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private System.Windows.Forms.TextBox _potxtPeso;
        public System.Windows.Forms.TextBox _otxtPeso
        {
            get { return _potxtPeso; }
            set { _potxtPeso = value; }
        }

        /// <summary>
        /// When set, its _Numero is copied into the weight text box on each click.
        /// </summary>
        private btNumerosTactiles _poNumerosTactiles;
        public btNumerosTactiles _oNumerosTactiles
        {
            get { return _poNumerosTactiles; }
            set { _poNumerosTactiles = value; }
        }

        /// <summary>
        /// The grid row's data item taken when a capture starts, so the event handler writes to
        /// that line even if the selection moves meanwhile.
        /// </summary>
        private object _oLiniaActual;

        /// <summary>
        /// True from a click until the capture ends, and read at the start of the click handler so
        /// repeated clicks are ignored.
        /// </summary>
        private  Boolean _Pesando;
        public btPeso()
        {
            InitializeComponent();
            // This is a static Control setting, so it turns off the cross-thread access check for
            // every control in the process, not just this button.
            CheckForIllegalCrossThreadCalls = false;
            this.Image = brinoria.images.Properties.Resources.Peso_32x32;
            // In profile-editing mode the button gets no click handler and no configuration
            // option.
            if (!brinoria.@global.EW_GLOBAL._EdicionPerfiles)
            {
                _OpcionConfiguracion = new List<string> { "Configuración de la báscula" };
                this.Click += new System.EventHandler(btPeso_Click);
                if (_capturaFox)
                {
                    LoadBascula();
                }
            }
        }




        #region Métodos

        /// <summary>
        /// Carga los datos necesarios para la comunicación con la báscula
        /// </summary>
        private Boolean LoadBascula(Boolean preguntar=true)
        {
            string tcStr_TeclaRapida = string.Empty;
            // Starts true so the VFP path always counts as loaded; only the Bascula path can turn
            // it false.
            bool tlbPara = true;
            if (_capturaFox)
            {
                object[] _Params = new object[1];
                _Params[0] = "ALBATPV";
                tcStr_TeclaRapida = NETVFP._Ejecutar_Funcion_VFP("LlegirTeclaPes", _Params);
            }
            else
            {
                // The identifier passed to Bascula is CLIENTNAME when that variable has non-blank
                // text, otherwise the machine name.
                string lcID_Variables = !string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable("CLIENTNAME")) ? Environment.GetEnvironmentVariable("CLIENTNAME") : Environment.MachineName;
                _oBascula = new Bascula(lcID_Variables);
                _oBascula._PreguntarConfigurar = preguntar;
                // On failure the instance is dropped rather than kept half-loaded, and the caller
                // returns false.
                tlbPara = _oBascula._Load();
                if (tlbPara)
                {
                    // Handlers are attached only after a successful load, and each load builds a
                    // new Bascula with its own subscriptions.
                    _oBascula._Event_Peso += new Bascula.Delegate_Event_Peso(_oBascula__Event_Peso);
                    _oBascula._Event_Error += new Bascula.Delegate_Event_Error(_oBascula__Event_Error);
                    // A key number of 5 gives "F5".
                    tcStr_TeclaRapida = "F" + Convert.ToString(_oBascula._Tecla);
                }
                else
                    _oBascula = null;
                
            }
            if (tlbPara && !string.IsNullOrWhiteSpace(tcStr_TeclaRapida))
            {
                // The key becomes the button's shortcut only if MESSAGEMANAGER reports a positive
                // value for it; Enum.Parse then needs a TeclasRapidas member with that exact name.
                if (MESSAGEMANAGER._GetMsgTecla(tcStr_TeclaRapida) > 0)
                    _TeclaRapida = (TeclasRapidas)Enum.Parse(typeof(TeclasRapidas), tcStr_TeclaRapida);
            }
            return tlbPara;
        }
        #endregion


        #region Eventos

        /// <summary>
        /// Evento click en el botón del peso
        /// </summary>
        /// <param name="sender">El objeto que lanza el evento click</param>
        /// <param name="e">Los argumentos del evento</param>
        private void btPeso_Click(object sender, EventArgs e)
            {
                //Si ya estamos pesando, no hacemos nada
                if (_Pesando == true)
                    return;
                //Si no estamos en modo fox y no tenemos una báscula cargada, intentamos cargarla
                if (!_capturaFox && _oBascula == null)
                {
                    // Passing the default true sets _PreguntarConfigurar, while the configuration
                    // option passes false.
                    if (!this.LoadBascula())
                        return;
                }
                _Pesando = true;

                //Cargamos el textLabel de peso con lo que indica el panel numérico
                if (_poNumerosTactiles!=null)
                    _potxtPeso.Text = _poNumerosTactiles._Numero.ToString();

                _oManagerPeso__ExecuteAction();


            }

        public override void OpcionConfiguracion_Click(object sender, EventArgs e)
        {
            if (!_capturaFox && _oBascula == null)
            {
                if (!this.LoadBascula(false))
                    return;
            }
            // The form is keyed by the wc_terminal global, not by the CLIENTNAME identifier that
            // LoadBascula uses.
            using (frmBasculaConfig _frmBasculaConfig = new frmBasculaConfig(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal"))))
            {
                if (_frmBasculaConfig._showDialog)
                {
                    _frmBasculaConfig._ShowDialog();
                    // A cancelled dialog drops the loaded scale so the next click reads the
                    // settings again.
                    if (DialogResult.Cancel == _frmBasculaConfig.DialogResult)
                        _oBascula = null;
                }
            }
        }
        #region Peso
        /// <summary>
        /// Realiza el pesaje con la configuración actual
        /// </summary>
        private void _oManagerPeso__ExecuteAction()
            {
                if (_capturaFox)
                    _Captura_Peso_Fox();
                else
                    _Captura_Peso();
                // In the Bascula path the reading may not have arrived yet; the event handlers
                // focus the grid again when it does.
                if (_GridArt != null)
                    _GridArt._Grid.Focus();
            }

        /// <summary>
        /// Captura el peso en Fox
        /// </summary>
        public void _Captura_Peso_Fox()
        {
            if (_GridArt == null)
                return;
            // A reading of zero leaves the cell as it was.
            Decimal tnPeso = Convert.ToDecimal(NETVFP._Ejecutar_Funcion_VFP("LlegirPes"));
            if (tnPeso != 0)
            {
                string tcColNom = gridArtDocVenta.NomColsArtDocVenta.Peso.ToString();
                _GridArt._Grid.CurrentRow.Cells[tcColNom].Value = tnPeso;
            }
            _Pesando = false;
        }

        /// <summary>
        /// Captura el peso en .NET
        /// </summary>
        public void _Captura_Peso()
        {

            // With no grid or no current row the document must pass validation first; if it
            // passes, execution continues below.
            if (_GridArt == null || _GridArt._Grid.CurrentRow == null)
                if (!((dynamic)_Documento)._Botones._Validar_Documento())
                {
                    _Pesando = false;
                    return;
                }
           
        
            if (_oBascula != null)
            {
                // The scale is loaded again on every capture; if that fails or there is no grid,
                // the capture ends here.
                if (_oBascula._Load() && _GridArt != null)
                {
                    // Refreshed before the current row is read, so a row that has just been
                    // validated can be found.
                    _GridArt._Refresh();
                    if (_GridArt._Grid.CurrentRow == null)
                    {
                        _Pesando = false;
                        return;
                    }
                    _oLiniaActual = _GridArt._Grid.CurrentRow.DataBoundItem;
                    // Only starts the reading; _Pesando stays true until one of the two event
                    // handlers runs.
                    _oBascula._Captura_Peso();
                }
                else
                    _Pesando = false;
            }
            else
            {
                ((dynamic)_Documento)._MessageBox("No se puede capturar el peso. No se ha podido recuperar la configuración de la báscula", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                _Pesando = false;
            }
        }

        /// <summary>
        /// Received by reference from the scale. In the enpeso weight branch the line must already
        /// have units; otherwise an error is shown. Values are rounded to the decimals of the
        /// matching mask, away from zero: with three decimals, 1.2345 becomes 1.235.
        /// </summary>
        private void _oBascula__Event_Peso(ref decimal tnPeso)
        {
            string tcMensaje = string.Empty;

            if (tnPeso == 0)
                ((dynamic)_Documento)._MessageBox("La lectura de la báscula de peso no puede ser 0.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
            else
            {

                // Null when no capture has recorded a line since this button was created.
                if (_oLiniaActual == null)
                    ((dynamic)_Documento)._MessageBox("No se ha encontrado la linia en la que insertar el peso.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                else if (Convert.ToBoolean(_oBascula._Todas_Variables["enpeso"]))
                {
                    // With "enpeso" set, the reading becomes the line's weight only for articles
                    // sold by weight, and only outside the wl_torbetro mode. Otherwise it becomes the
                    // units.
                    bool lbTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
                    if (lbTorbetro || !((dynamic)_oLiniaActual)._oArticulo._Con_Peso)
                    {
                        ((dynamic)_oLiniaActual)._Unidades = Convert.ToDecimal(Math.Round(tnPeso, new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades)))._Num_Decimales, MidpointRounding.AwayFromZero));
                    }

                   else if (((dynamic)_oLiniaActual)._Unidades == 0)
                        ((dynamic)_Documento)._MessageBox("No se puede capturar el peso, si no se han introducido las unidades.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    else
                        ((dynamic)_oLiniaActual)._Peso = Convert.ToDecimal(Math.Round(tnPeso, new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)))._Num_Decimales, MidpointRounding.AwayFromZero));
                }
                else
                    ((dynamic)_oLiniaActual)._Unidades = Convert.ToDecimal(Math.Round(tnPeso, new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades)))._Num_Decimales, MidpointRounding.AwayFromZero));
            }
            // Every branch above ends here, so any reading, valid or not, frees the button for
            // another click.
            _Pesando = false;
            if (_GridArt != null)
                _GridArt._Grid.Focus();

        }


        #endregion


        /// <summary>
        /// Blank error text ends the capture without a message.
        /// </summary>
        private void _oBascula__Event_Error(string tnError)
        {
            if (!string.IsNullOrWhiteSpace(tnError))
                ((dynamic)_Documento)._MessageBox(tnError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
            _Pesando = false;
            if (_GridArt != null)
                _GridArt._Grid.Focus();
        }
        #endregion
    }
}
