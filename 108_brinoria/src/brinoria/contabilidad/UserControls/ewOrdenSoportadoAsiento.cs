/*
 * Turns one numeric spin box into an integer order field. After the designer builds it, the
 * constructor switches it to whole numbers from 0 to int.MaxValue and hooks its Enter event.
 * _Orden reads and writes the value as an int, and _OldValue keeps the value from the last time
 * the box got focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public partial class ewOrdenSoportadoAsiento : UserControl
    {
        #region Atributos
            /// <summary>
            /// Set only by the Enter handler, so it stays 0 until the box first gets focus.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public int _OldValue; 
        #endregion

        #region Constructores
            public ewOrdenSoportadoAsiento()
            {
                InitializeComponent();
                // Outside design mode only, so the designer keeps its own two-decimal settings.
                if (!this.DesignMode)
                {
                    Configurar();
                    SubscripcionEventos();
                }
            }
            public ewnumericupdown _OrdenSoportado
            {
                get { return this.ewNUDSoportado; }
            }

            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            public int _Orden
            {
                get
                {
                    return Convert.ToInt32(this.ewNUDSoportado.Value);
                }
                set
                {
                    this.ewNUDSoportado.Value = value;
                }
            }

            protected virtual void Configurar()
            {
                this.ewNUDSoportado.DecimalPlaces = 0;
                // This cap keeps the Convert.ToInt32 calls in _Orden and the Enter handler within
                // int range.
                this.ewNUDSoportado.Maximum = int.MaxValue;
                this.ewNUDSoportado.Minimum = 0;
                this.ewNUDSoportado.Increment = 1;
                this.ewNUDSoportado.ThousandsSeparator = false;
                this.ewNUDSoportado.TextAlign = HorizontalAlignment.Right;

            }

        #endregion

        #region Eventos

            private void SubscripcionEventos()
            {
                this.ewNUDSoportado.Enter += new EventHandler(ewNUDSoportado_Enter);
            }

            private void ewNUDSoportado_Enter(object sender, EventArgs e)
            {
                this._OldValue = Convert.ToInt32(ewNUDSoportado.Value);
            }
            
            
        #endregion
    }
}
