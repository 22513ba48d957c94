/*
 * Drives a progress form for long steps: InitGauge sets title, maximum, value and text,
 * UpdateGauge and Step move the value, and Close hides it. Each update refreshes the form and then
 * blocks the calling thread for one second. The form is shown on the first InitGauge or
 * UpdateGauge call only when the constructor's show flag is true, and _isShowing keeps it from
 * being shown twice.
 */
using System;
using System.Threading;

namespace Instalador.Clases
{
    public class ProcessBar
    {
        private string _title;
        /// <summary>
        /// Created even when the bar is never shown, and replaced after each Close.
        /// </summary>
        private Instalador.Forms.frmProcessBar _processBar = new Instalador.Forms.frmProcessBar();
        private bool _showProcessBar;
        private bool _isShowing = false;
        private const int SleepTime = 1000;

        /// <summary>
        /// Indica si debe de mostrar la barra de progreso o la debe ocultar.
        /// </summary>
        private bool ShowProcessBar { get { return this._showProcessBar; } }
        private string Title { get { return this._title; } }

        /// <summary>
        /// Actualiza información de la barra de progreso
        /// </summary>
        public void UpdateGauge(int processValue, string text = "")
        {
            if (!String.IsNullOrEmpty(text))
            {
                this._processBar.StatusText = text;
            }

            this._processBar.ProcessValue = processValue;
            this._processBar.Refresh();
            // Every call costs one second on the calling thread, so ten updates add ten seconds to
            // the run.
            Thread.Sleep(SleepTime);

            if (!this._isShowing && this._showProcessBar)
            {
                this._isShowing = true;
                this._processBar.Show();
            }
        }

        /// <summary>
        /// Avanza en uno la barra de progreso
        /// </summary>
        public void Step()
        {
            this._processBar.Refresh();
            Thread.Sleep(SleepTime);
            // The value is raised after the pause, so the form keeps showing the old value until
            // the next refresh.
            this._processBar.ProcessValue++;
        }

        /// <summary>
        /// Inicia la barra de progreso
        /// </summary>
        public void InitGauge(int processValue,int processMax, string text)
        {
            // The title is applied only here, so the constructor's title appears only once
            // InitGauge runs.
            this._processBar.Title = this._title;
            this._processBar.StatusText = text;
            this._processBar.ProcessValue = processValue;
            this._processBar.ProcessMax = processMax;
            this._processBar.Refresh();
            Thread.Sleep(SleepTime);

            if (!this._isShowing  && this._showProcessBar)
            {
                this._isShowing = true;
                this._processBar.Show();
            }
        }

        /// <summary>
        /// Cierra la barra de progreso
        /// </summary>
        public void Close()
        {
            if (this._isShowing && this._showProcessBar)
            {
                this._isShowing = false;
                this._processBar.Close();                
                // A closed form cannot be shown again, so a new one is created and a later
                // InitGauge can show the bar anew.
                this._processBar = new Instalador.Forms.frmProcessBar();
            }
        }

        public ProcessBar(bool show, string title)
        {
            this._showProcessBar = show;
            this._title = title;            
        }
    }
}
