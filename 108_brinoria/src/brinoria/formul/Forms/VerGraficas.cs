/*
 * Hosts a chart window for an external program identified by the window handle tnHwndZallavia. The
 * base class receives that handle and an XML file path. Outside a debugger, a one-minute timer
 * checks that the external program is still open, and the XML file is deleted once construction is
 * done. Under a debugger, the window becomes a normal resizable window with the two test buttons
 * shown. On Load, the form publishes its own handle in EW_GLOBAL. Every window message is then
 * followed by a read of NETVFP._Parametros, which selects a chart command: print, show values,
 * change chart type, or load new XML.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.netvfp;

namespace brinoria.formul.Forms
{
    public class VerGraficas : brinoria.graficas.Forms.VerGraficas
    {
        /// <summary>
        /// Handle of the external program, kept so the timer can check it.
        /// </summary>
        private long tlnHwndZallavia;
        private Timer timerEW;
        private IContainer components;

        // Para Desarrollo 
        private bool plDesarrollo = (Debugger.IsAttached ? true : false);

        /// <summary>
        /// Steps run in order: base construction with the XML path, the debug window tweaks,
        /// loading properties, the timer, and finally deleting the XML file.
        /// </summary>
        public VerGraficas(long tnHwndZallavia, string tcFileXML)
            : base(tnHwndZallavia, tcFileXML)
        {
            tlnHwndZallavia = tnHwndZallavia;
            // Load is wired here because the handle only exists once the window is created.
            Load += new EventHandler(VerGraficas_Load);

            if(plDesarrollo)
            {
                ShowIcon = true;
                ShowInTaskbar = true;
                MinimizeBox = true;
                MaximizeBox = true;
                Location = new Point(10, 10);
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                button1.Visible = true;
                button2.Visible = true;
            }

            // Called after the debug tweaks, so the properties load onto the final window
            // settings.
            CargarPropiedades(tnHwndZallavia);

            if (!plDesarrollo)
            {
                // Cada 1 minuto se comprueba que el zallavia sigue abierto, para que si lo han cerrado se cierra el máster de gref.
                timerEW = new Timer();
                // 60000 ms, which is one check per minute.
                timerEW.Interval = 60000;
                timerEW.Tick += new EventHandler(Comprobar_exe_ew);
                timerEW.Start();
            }

            // Deletes the file only when not debugging and the path is non-empty and exists, so a
            // missing file raises no exception.
            if (!plDesarrollo && !string.IsNullOrEmpty(tcFileXML) && File.Exists(tcFileXML))
            {
                File.Delete(tcFileXML);
            }
        }

        private void VerGraficas_Load(object sender, EventArgs e)
        {
            // Publishes this form's handle for the rest of the program to use.
            EW_GLOBAL._nHandleNet = (long)this.Handle;
        }

        // Cada 1 minuto se comprueba que el zallavia sigue abierto, para que si lo han cerrado se cierra el máster de gref.
        private void Comprobar_exe_ew(object sender, EventArgs e)
        {
            NETVFP._ComprobarReceptor(tlnHwndZallavia);
        }

        protected override void WndProc(ref Message msgEW)
        {
            string lcOpcion = string.Empty;
            string lcTipo = string.Empty;
            string lcValor = string.Empty;

            // The base class handles the message before the parameters are read.
            base.WndProc(ref msgEW);

            try
            {
                // Each value is lower-cased and trimmed, so "Imprimir_Grafico " still matches. A
                // missing key throws, and the error is shown in the catch below.
                lcOpcion = NETVFP._Parametros["opcion"].ToString().ToLower().Trim();
                lcTipo = NETVFP._Parametros["tipo"].ToString().ToLower().Trim();
                lcValor = NETVFP._Parametros["valor"].ToString().ToLower().Trim();

                if (lcOpcion == "graficas")
                {
                    switch (lcValor)
                    {
                        case "imprimir_grafico":
                            Imprimir_Grafica(false);
                            break;
                        case "ver_valores_grafico":
                            Ver_Valores_Grafica();
                            break;
                        case "tipo_grafico":
                            string lcTipoCharArea_Actual = tcTipoCharArea;
                            // paradi1 is only trimmed, not lower-cased, so the chart type is
                            // compared case-sensitively.
                            tcTipoCharArea = NETVFP._Parametros["paradi1"].ToString().Trim();

                            // Redraws and updates the menu only when the type actually changes.
                            if (lcTipoCharArea_Actual != tcTipoCharArea)
                            {
                                Redefinir_Columna_dentro_ChartArea();
                                Marcar_Submenu_Galerias();
                            }
                            break;
                        default:
                            if (lcTipo == "xml")
                            {
                                // Any other value with tipo "xml" is passed on as the chart data,
                                // already lower-cased.
                                Cargar_Grafico(EW_GLOBAL._nHandleVfp, lcValor);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user instead of escaping WndProc.
                MessageBox.Show(ex.Message);
            }
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Disposes designer components, then the base chart form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Componentes Diseñador
        #region Método necesario para admitir el Diseñador. No se puede modificar el contenido del método con el editor de código.
        private void InitializeComponent()
        {
            ((ISupportInitialize)(GraficoNet)).BeginInit();
            SuspendLayout();
            // 
            // GraficoNet
            // 
            GraficoNet.Location = new Point(2, 8);
            GraficoNet.Margin = new Padding(5);
            GraficoNet.Size = new Size(1097, 508);
            // 
            // button1
            // 
            button1.Location = new Point(872, 517);
            button1.Margin = new Padding(5);
            // 
            // button2
            // 
            button2.Location = new Point(749, 517);
            button2.Margin = new Padding(5);
            // 
            // VerGraficas
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            ClientSize = new Size(1100, 564);
            ControlBox = false;
            DoubleBuffered = true;
            Location = new Point(0, 0);
            Margin = new Padding(5);
            Name = "VerGraficas";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(VerGraficas_Load);
            ((ISupportInitialize)(GraficoNet)).EndInit();
            ResumeLayout(false);
        }
        #endregion
        #endregion

        #endregion
    }
}
