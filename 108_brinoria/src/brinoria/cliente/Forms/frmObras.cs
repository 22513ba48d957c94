// Written from its caller (Obra names it as its maintenance form): code and name come from
// FormMante; the work's customer, seller, payment method, address, contacts and finished flag
// are bound here to the Obra properties of the same name.
using System;
using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.cliente.Forms
{
    public class frmObras : brinoria.formul.Forms.FormMante
    {
        private static readonly string[,] _aCampos =
        {
            { "Cliente", "_Cliente" }, { "Vendedor", "_Vendedor" }, { "Forma de pago", "_Fpag" },
            { "Dirección", "_Direccion" }, { "C. Postal", "_Codpost" }, { "Población", "_Poblacion" },
            { "Provincia", "_Provincia" }, { "Teléfono", "_Telefono" }, { "Encargado", "_Encargado" },
            { "Observaciones", "_Observacio" }
        };

        private readonly TableLayoutPanel tlpDatos = new TableLayoutPanel { Dock = DockStyle.Bottom, ColumnCount = 2, AutoSize = true };
        private readonly TextBox[] _aTextos = new TextBox[_aCampos.GetLength(0)];
        private readonly CheckBox chkTerminada = new CheckBox { Text = "Terminada", AutoSize = true };

        private Obra _Obra { get { if (_ewMante == null) _ewMante = new Obra(); return (Obra)_ewMante; } }

        public frmObras()
        {
            for (int i = 0; i < _aTextos.Length; i++)
            {
                _aTextos[i] = new TextBox { Width = 320 };
                tlpDatos.Controls.Add(new Label { Text = _aCampos[i, 0], AutoSize = true, Anchor = AnchorStyles.Left }, 0, i);
                tlpDatos.Controls.Add(_aTextos[i], 1, i);
            }
            tlpDatos.Controls.Add(chkTerminada, 1, _aTextos.Length);
            this.Controls.Add(tlpDatos);
        }

        protected override void _Binding()
        {
            base._Binding();
            for (int i = 0; i < _aTextos.Length; i++)
            {
                _aTextos[i].DataBindings.Clear();
                _aTextos[i].DataBindings.Add("Text", _Obra, _aCampos[i, 1]);
            }
            chkTerminada.DataBindings.Clear();
            chkTerminada.DataBindings.Add("Checked", _Obra, "_Terminada");
        }

        /// <summary>The fields can be changed only while a work is being entered or edited.</summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
            bool llBloquear = _ewMante._Estado != ewMante._EstadosMantenimiento.EditandoRegistro
                              && _ewMante._Estado != ewMante._EstadosMantenimiento.EntrandoNuevo;
            foreach (TextBox loTexto in _aTextos)
                loTexto.ReadOnly = llBloquear;
            chkTerminada.Enabled = !llBloquear;
        }
    }
}
