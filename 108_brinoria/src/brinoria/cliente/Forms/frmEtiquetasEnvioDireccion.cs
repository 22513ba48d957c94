// Written from its caller (LineaPortes._Show): the shipping address of one label line, shown
// for editing, or only for reading when _SoloLectura is set.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;

namespace brinoria.cliente
{
    public class frmEtiquetasEnvioDireccion : FormDialog
    {
        private readonly TextBox txtDireccion = new TextBox();
        private readonly TextBox txtCPostal = new TextBox();
        private readonly TextBox txtPoblacion = new TextBox();
        private readonly TextBox txtProvincia = new TextBox();
        private readonly TextBox txtTelefono = new TextBox();
        private readonly TextBox txtPais = new TextBox();
        private EtiquetasEnvio.LineaPortes _oLineaPortes;

        public frmEtiquetasEnvioDireccion()
        {
            this.Text = "Dirección de envío";
            int lnY = 12;
            foreach (var loCampo in new[] { Tuple.Create("Dirección", txtDireccion), Tuple.Create("C. Postal", txtCPostal),
                Tuple.Create("Población", txtPoblacion), Tuple.Create("Provincia", txtProvincia),
                Tuple.Create("Teléfono", txtTelefono), Tuple.Create("País", txtPais) })
            {
                this.Controls.Add(new Label { Text = loCampo.Item1, Location = new Point(12, lnY + 3), AutoSize = true });
                loCampo.Item2.Location = new Point(110, lnY);
                loCampo.Item2.Width = 320;
                this.Controls.Add(loCampo.Item2);
                lnY += 30;
            }
            this.btDocAceptar1.Click += (s, e) => this._Guardar();
        }

        /// <summary>Read-only: the boxes can't be edited and only Salir is shown.</summary>
        public bool _SoloLectura
        {
            get { return this._ReadOnly; }
            set { this._ReadOnly = value; }
        }

        /// <summary>The line whose address is shown; Aceptar writes the boxes back into it.</summary>
        public EtiquetasEnvio.LineaPortes _LineaPortes
        {
            get { return this._oLineaPortes; }
            set
            {
                this._oLineaPortes = value;
                txtDireccion.Text = value._Direccion;
                txtCPostal.Text = value._CPostal;
                txtPoblacion.Text = value._Poblacion;
                txtProvincia.Text = value._Provincia;
                txtTelefono.Text = value._Telefono;
                txtPais.Text = value._Pais;
            }
        }

        private void _Guardar()
        {
            if (this._oLineaPortes == null || this._SoloLectura)
                return;
            this._oLineaPortes._Direccion = txtDireccion.Text.Trim();
            this._oLineaPortes._CPostal = txtCPostal.Text.Trim();
            this._oLineaPortes._Poblacion = txtPoblacion.Text.Trim();
            this._oLineaPortes._Provincia = txtProvincia.Text.Trim();
            this._oLineaPortes._Telefono = txtTelefono.Text.Trim();
            this._oLineaPortes._Pais = txtPais.Text.Trim();
        }
    }
}
