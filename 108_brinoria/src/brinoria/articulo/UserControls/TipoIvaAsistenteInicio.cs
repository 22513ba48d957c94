/*
 * First page of the VAT-type wizard: a welcome screen whose texts name the tax kind. It implements
 * the wizard page contract trivially, with no error message, no bindings to remove and always
 * allowing the Next step. The tax name is written from two sources. Setting _DatosIva uses
 * _oDatos._Tipo, while the Load handler uses the global "wc_iva" variable. Because Load runs when
 * the control is first shown, its text replaces whatever the setter wrote earlier.
 */
using brinoria.articulo.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    public class TipoIvaAsistenteInicio : UserControl, IDatosAsiententeIva
    {
        private DatosIva _oDatos;

        private IContainer components;
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewlabel ewLabelDesc1;
        private ewlabel ewLabelDesc2;
        private ewlabel ewLabelDesc3;

        public DatosIva _DatosIva
        {
            get { return _oDatos; }
            set
            {
                // The value must not be null, because the following lines read _Tipo from it at
                // once.
                _oDatos = value;
                // The designer texts contain a {0} placeholder that these lines fill. ewLabelDesc2
                // has no placeholder and keeps its fixed text.
                ewLabelConf.Text = string.Format("Bienvenid@ al asistente de creación de nuevos tipos de {0}", _oDatos._Tipo);
                ewLabelDesc1.Text = string.Format("Este asistente le permite crear diferentes tipos de {0} según las necesidades de su empresa de una forma rápida y sencilla (% IVA, % IGIC, IPSI, nacional, comunitario, extracomunitario …)." , _oDatos._Tipo);
                ewLabelDesc3.Text = string.Format("Una vez aceptada la propuesta visualizada en el apartado resumen del asistente, se crea el nuevo tipo de {0}, así como las cuentas contables no existentes.", _oDatos._Tipo);
            }
        }

        public TipoIvaAsistenteInicio()
        {
            InitializeComponent();
        }

        public string _ErrorMessage
        {
            get { return ""; }
        }

        public void _RemoveBinding()
        {
            
        }

        /// <summary>
        /// Never blocks the user: this page collects no input, so Next is always allowed.
        /// </summary>
        public bool _ValidaSiguiente()
        {
            return true;
        }

        private void TipoIvaAsistenteInicio_Load(object sender, EventArgs e)
        {
            // The tax name comes from a global variable here, not from _DatosIva, so a value set
            // earlier through _DatosIva is replaced on first load.
            string cTipoIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            ewLabelConf.Text = string.Format("Bienvenid@ al asistente de creación de nuevos tipos de {0}", cTipoIva);
            ewLabelDesc1.Text = string.Format("Este asistente le permite crear diferentes tipos de {0} según las necesidades de su empresa de una forma rápida y sencilla (% IVA, % IGIC, IPSI, nacional, comunitario, extracomunitario …)." , cTipoIva);
            ewLabelDesc3.Text = string.Format("Una vez aceptada la propuesta visualizada en el apartado resumen del asistente, se crea el nuevo tipo de {0}, así como las cuentas contables no existentes.", cTipoIva);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewLabelDesc3 = new ewlabel();
            this.ewLabelDesc2 = new ewlabel();
            this.ewLabelDesc1 = new ewlabel();
            this.ewLabelConf = new ewlabel();
            this.ewLabelTitulo = new ewlabel();
            this.SuspendLayout();
            // 
            // ewLabelDesc3
            // 
            this.ewLabelDesc3._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelDesc3.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc3.Location = new Point(16, 211);
            this.ewLabelDesc3.Name = "ewLabelDesc3";
            this.ewLabelDesc3.Size = new Size(698, 54);
            this.ewLabelDesc3.TabIndex = 7;
            this.ewLabelDesc3.Text = "Una vez aceptada la propuesta visualizada en el apartado resumen del asistente, se crea el nuevo tipo de {0}, así como las cuentas contables no existentes.";
            // 
            // ewLabelDesc2
            // 
            this.ewLabelDesc2._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelDesc2.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc2.Location = new Point(16, 146);
            this.ewLabelDesc2.Name = "ewLabelDesc2";
            this.ewLabelDesc2.Size = new Size(698, 48);
            this.ewLabelDesc2.TabIndex = 6;
            this.ewLabelDesc2.Text = "Con la información anterior, el asistente propone las correspondientes cuentas contables necesarias para una correcta contabilización con opción a modificarlas.";
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelDesc1.Location = new Point(16, 76);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new Size(698, 53);
            this.ewLabelDesc1.TabIndex = 5;
            this.ewLabelDesc1.Text = "Este asistente le permite crear diferentes tipos de {0} según las necesidades de su empresa de una forma rápida y sencilla (% IVA, % IGIC, IPSI, nacional, comunitario, extracomunitario …).";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new Size(644, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Bienvenid@ al asistente de creación de nuevos tipos de {0}";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // TipoIvaAsistenteInicio
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.ewLabelDesc3);
            this.Controls.Add(this.ewLabelDesc2);
            this.Controls.Add(this.ewLabelDesc1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "TipoIvaAsistenteInicio";
            this.Size = new Size(773, 553);
            this.Load += new EventHandler(this.TipoIvaAsistenteInicio_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
