/*
 * A txtFecha that can start from, and keep recording, the date held in the global
 * wd_fechaultimoasiento. When the global flag WL_F_ASI is on, InicializarFecha loads that date,
 * and each code change stores the new date back after the base period handling. With the flag off
 * the control starts at today and records nothing.
 */
using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    public class txtFechaAsiento : txtFecha
    {
        /// <summary>
        /// Names of the global variables that hold the stored date and the on/off flag.
        /// </summary>
        private const string NOMBRE_VARIABLE = "wd_fechaultimoasiento";
        private const string NOMBRE_OPCFLAG = "WL_F_ASI";

        public txtFechaAsiento()
        {
        }

        /// <summary>
        /// Inicializa la fecha con la variable "wd_fechaultimoasiento".
        /// Debe de invocarse tras la asignación de la variable "_Formulario".
        /// </summary>
        public void InicializarFecha()
        {
            // With the flag on, the code starts at the stored date, with today as the default;
            // otherwise it starts at today. Both go through txtFecha's _Codigo setter, so the
            // picker follows.
            if (usarUltimaFechaAsiento())
            {
                this._Codigo = this.getUltimaFechaAsiento().ToString(EW_GLOBAL._CustomFormatDate);
            }
            else
            {
                this._Codigo = DateTime.Today.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        protected override void OnCodigoCambiado()
        {
            // Base handling runs first, so the period is widened before the date is recorded.
            base.OnCodigoCambiado();
            this.actualizarFechaUltimoAsiento();
        }

        private void actualizarFechaUltimoAsiento()
        {
            if (usarUltimaFechaAsiento())
            {
                // _Codigo is parsed with the custom date format; an empty or unparsable value
                // records nothing.
                DateTime ldFecha;
                if (DateTime.TryParseExact(this._Codigo, EW_GLOBAL._CustomFormatDate, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out ldFecha))
                {
                    setUltimaFechaAsiento(ldFecha);
                }
            }
        }

        /// <summary>
        /// Devuelve la última fecha usada para un asiento durante la ejecución del programa o Nueva Fecha si utilizamos Opciones -> "Último asiento"
        /// Debe de invocarse tras la asignación de la variable "_Formulario".
        /// </summary>
        private DateTime getUltimaFechaAsiento()
        {
            // Today is passed as the default for the stored date.
            return Convert.ToDateTime(EW_GLOBAL._GetVariable(NOMBRE_VARIABLE, DateTime.Today));
        }

        private bool setUltimaFechaAsiento(DateTime tdNuevaFecha) {
            // Returns whatever _SetVariable reports; actualizarFechaUltimoAsiento does not check
            // the result.
            return EW_GLOBAL._SetVariable(NOMBRE_VARIABLE, tdNuevaFecha);
        }

        private bool usarUltimaFechaAsiento()
        {
            // Passes false as the default, so the flag reads as off unless the variable holds
            // true.
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(NOMBRE_OPCFLAG, false));
        }
        #region Component Designer

        /// <summary>
        /// Disposes this class's own components container when set; txtFecha's Dispose then unhooks
        /// handlers and clears the tables.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.ewdate _oDate;
        private brinoria.objetos.ewFlowLayoutPanel _oFlow;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._oDate = new brinoria.objetos.ewdate();
            this._oFlow = new brinoria.objetos.ewFlowLayoutPanel();
            this._oFlow.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oDate
            // 
            this._oDate._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this._oDate._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this._oDate._Intervalo_Ejercicio = false;
            this._oDate.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this._oDate.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._oDate.Location = new System.Drawing.Point(0, 0);
            this._oDate.Margin = new System.Windows.Forms.Padding(0);
            this._oDate.Name = "_oDate";
            this._oDate.Size = new System.Drawing.Size(105, 22);
            this._oDate.TabIndex = 26;
            // 
            // _oFlow
            // 
            this._oFlow.Controls.Add(this._oDate);
            this._oFlow.Location = new System.Drawing.Point(178, 0);
            this._oFlow.Name = "_oFlow";
            this._oFlow.Size = new System.Drawing.Size(140, 23);
            this._oFlow.TabIndex = 27;
            this._oFlow.Visible = false;
            // 
            // txtFecha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._oFlow);
            this.Name = "txtFecha";
            this.Size = new System.Drawing.Size(330, 23);
            this.Controls.SetChildIndex(this._oFlow, 0);
            this._oFlow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #endregion
    }
}
