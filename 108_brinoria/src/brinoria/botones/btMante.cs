using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.netvfp;
using brinoria.@global;

namespace brinoria.botones
{
    /// <summary>
    ///     Botón mantenimiento visual modo/nomodal.
    /// </summary>
    public class btMante : brinoria.objetos.ewbutton
    {
        /// <summary>
        /// Handlers can set tlOk to false to cancel the opening.
        /// </summary>
        public delegate void _Click_BeforeExtended_Handler(
          object sender,
          EventArgs e,
          ref bool tlOk);

        public delegate void _Click_Before_Handler(ref bool tlOk);

        public delegate void _Click_After_Handler();

        private bool _bCrearNuevoCodigo;
        /// <summary>
        /// Code of the record to open; it is passed to whichever screen gets opened.
        /// </summary>
        private string _CCodigo;
        public bool _F5NoCaptarCodigo;
        private string _cClavePrimaria = "";
        private string _cForm;
        private string _cNombreManteNet = "";
        private btMantes _obtManteNet;
        private bool _bShowDialog;
        public bool _Autoload = true;
        internal string _Tabla;

        /// <summary>
        ///     campos que forman la clave primaria del browser separados por comas prevaleciendo sobre _Clave si esta esta
        ///     rellena
        /// </summary>
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Varios")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("campos que forman la clave primaria del browser separados por comas prevaleciendo sobre _Clave si esta esta rellena")]
        [System.ComponentModel.Localizable(false)]
        [System.ComponentModel.Browsable(true)]
        public string _ClavePrimaria
        {
            set
            {
                _cClavePrimaria = value;
            }
            get
            {
                return _cClavePrimaria;
            }
        }

        public string _Codigo
        {
            set
            {
                _CCodigo = value;
            }
            get
            {
                return _CCodigo;
            }
        }

        public bool _CrearNuevoCodigo
        {
            set
            {
                _bCrearNuevoCodigo = value;
            }
            get
            {
                return _bCrearNuevoCodigo;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Form
        {
            set
            {
                _cForm = value;
            }
            get
            {
                return _cForm;
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _NombreManteNet
        {
            set
            {
                _cNombreManteNet = value;
            }
            get
            {
                return _cNombreManteNet;
            }
        }

        public bool _ShowDialog
        {
            set
            {
                _bShowDialog = value;
            }
            get
            {
                return _bShowDialog;
            }
        }

        public event _Click_Before_Handler _Click_Before;

        public event _Click_BeforeExtended_Handler _Click_BeforeExtended;

        public event _Click_After_Handler _Click_After;

        public btMante()
        {
            _PropiedadesDeEstilos._AplicarEstilos = false;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.Image = brinoria.images.Properties.Resources.maintenance_16;
            this.Text = "";
            this.Click += new System.EventHandler(btMante_Click);
        }

        /// <summary>
        /// Runs the before events, opens the maintenance screen in VFP or .Net depending on the
        /// configuration, and then raises _Click_After.
        /// </summary>
        public void btMante_Click(object sender, EventArgs e)
        {
            var tlOk = true;

            // Both before events share tlOk, so either one can veto the opening.
            if (_Click_Before != null) _Click_Before(ref tlOk);

            if (_Click_BeforeExtended != null) _Click_BeforeExtended(sender, e, ref tlOk);

            if (tlOk)
            {
                // Values 0 and 1 open the VFP form; 2 opens the .Net screen. Any other value opens
                // nothing but still raises _Click_After.
                int nOption = ExtensionesFUNCTIONS.__Abrir_Mantenimiento_En(this);

                switch (nOption)
                {
                    case 0:
                    case 1: //  VFP
                        // Without a form name it returns early and _Click_After is not raised.
                        if (string.IsNullOrWhiteSpace(_Form)) return;
                        NETVFP._Abrir_Formulario_VFP(_Form, _Codigo);
                        break;

                    case 2: //  .Net
                        {
                            // A new btMantes is created on every click, so settings from earlier
                            // clicks are not carried over.
                            _obtManteNet = new btMantes();
                            {
                                _obtManteNet._CrearNuevoCodigo = _CrearNuevoCodigo;
                                _obtManteNet._NombreMante = _NombreManteNet;
                                _obtManteNet._ShowDialog = _ShowDialog;
                                _obtManteNet._Codigo = _Codigo;
                                _obtManteNet._Autoload = _Autoload;
                                _obtManteNet.PerformClick();
                            }
                            // Creating a new code applies to one opening only and is reset after
                            // it.
                            _CrearNuevoCodigo = false;
                        }
                        break;
                }

                if (_Click_After != null) _Click_After();
            }
        }

        /// <summary>
        ///     Cambia la imagen asociada al botón.
        /// </summary>
        /// <param name="toNuevaImagen">Nueva imagen (Image).</param>
        public void _Cambiar_Imagen(Image toNuevaImagen)
        {
            this.Image = toNuevaImagen;
        }
    }
}
