using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.netvfp;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Comparison viewer opened by the host with its window handle, kept for the periodic host
    /// check.
    /// </summary>
    public class VerComparativo : brinoria.graficas.Forms.VerComparativo
    {
        private long tlnHwndZallavia;
        private Timer timerEW;
        private IContainer components;

        // Para Desarrollo 
        private bool plDesarrollo = Debugger.IsAttached;

        public VerComparativo(long tnHwndZallavia)
            : base(tnHwndZallavia)
        {
            tlnHwndZallavia = tnHwndZallavia;

            CargarPropiedades(tnHwndZallavia);

            // Under a debugger no timer is started, so the window can run without the host.
            if (!plDesarrollo)
            {
                timerEW = new Timer();
                // 60000 ms is one minute between checks.
                timerEW.Interval = 60000;
                timerEW.Tick += new EventHandler(Comprobar_exe_ew);
                timerEW.Start();
            }
        }

        // Cada 1 minuto se comprueba que el zallavia sigue abierto, para que si lo han cerrado se cierra el máster de gref.
        private void Comprobar_exe_ew(object sender, EventArgs e)
        {
            NETVFP._ComprobarReceptor(tlnHwndZallavia);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // VerComparativo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(712, 464);
            Name = "VerComparativo";
            ResumeLayout(false);
        }
        #endregion
    }
}
