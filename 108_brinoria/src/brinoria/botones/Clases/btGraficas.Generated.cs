using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.objetos;
namespace brinoria.botones.Clases
{
    public partial class btGraficas : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Both toForm and tlOk are passed by ref, so a handler can replace the list form before it
        /// is shown or set tlOk to false to stop it.
        /// </summary>
        public delegate void _btGraficas_Show_Before_Handler(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk);

        /// <summary>
        /// The values run 0 to 10 with no gaps, so they can serve as indexes.
        /// </summary>
        private enum eCampos : int
        {
            Cliente = 0,
            Letra = 1,
            Ruta = 2,
            Articulo = 3,
            Marca = 4,
            Familia = 5,
            Subfamilia = 6,
            Vendedor = 7,
            Almacen = 8,
            Obra = 9,
            Proveedor = 10,
        }

        /// <summary>
        /// Purchase is 0 and sales is 1; FrmArticulo (no document grid found yet) is 2.
        /// </summary>
        private enum eTipoGrid : int
        {
            Compras = 0,
            Ventas = 1,
            FrmArticulo = 2,
        }

        [TranslatedText("Seleccionar información")]
        [Translation("b63a6d5f-3a4d-41da-99c7-5f79bbd65489", "Tomar datos", "False")]
        [Translation("0feaac42-1680-4c6b-9afb-9932ca29e24f", "Take data", "False")]
        [Translation("29B40291-8042-479B-BB68-91F627BC24BF", "Captar dados", "False")]
        public virtual void Evento_btGraficas_Click(object sender, EventArgs e)
        {
            _DoClick();
        }

        /// <summary>
        /// Método donde se implementa la funcionalidad que queremos para el botón. 
        /// Una vez se pulsa el botón, su evento Click ejecuta este código.
        /// </summary>
        public void _DoClick()
        {
            // When the load fails, the only feedback is the message box below. The failure is not
            // thrown to the caller.
            if (!_LoadListado())

            {
                string lcMensaje = "Error creando la instancia de la gráfica.";
                // A missing chart name is the one failure cause this method can name, so it is
                // added to the message only in that case.
                if (string.IsNullOrWhiteSpace(_NombreListado))
                {
                    lcMensaje += Environment.NewLine + "No se ha definido el nombre de la gráfica a mostrar";
                }
                // The containing form is passed as the owner. FindForm returns null if the button
                // is not on a form.
                FUNCTIONS._MessageBox(lcMensaje, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error, (formul.FormBase)this.FindForm());
            }

        }

        /// <summary>
        /// Facilita los valores del tipo DESDE o HASTA del objeto visual del mismo nombre indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tcDesdeValue">Valor de DESDE a proponer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <param name="tcHastaValue">Valor de HASTA a proponer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones</param>
        /// <remarks>Sólo puede utilizarse para objetos de tipo DESDE/HASTA con valores numéricos</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcDesdeValue, string tcHastaValue)
        {
            // Only _Desde and _Hasta are set here. _Unico and _Lista stay as the configurator
            // leaves them by default.
            var oValores = new ConfiguradorFiltroVisual()
            {
                _Desde = tcDesdeValue,
                _Hasta = tcHastaValue
            };

            _SetDefaultValues(tcNombreObjetoVisual, oValores);
        }
        /// <summary>
        /// Facilita un valor único del objeto visual indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tcUnicoValue">Valor del objeto visual a establecer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <remarks>Sólo puede utilizarse para objetos de tipo STD, META y RANGOS</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, string tcUnicoValue)
        {
            // Only _Unico is set. Desde/Hasta and the list stay unset, which marks this as a
            // single-value filter.
            var oValores = new ConfiguradorFiltroVisual()
            {
                _Unico = tcUnicoValue
            };

            _SetDefaultValues(tcNombreObjetoVisual, oValores);
        }

        /// <summary>
        /// Facilita un valor o una lista de valores del objeto visual indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tlisValues">Lista de valores del objeto visual a establecer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <remarks>Sólo puede utilizarse para objetos de tipo STD, META y RANGOS</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, List<string> tlisValues)
        {
            // The caller's list reference is stored as it is, so later changes the caller makes to
            // that list show up in the stored default.
            var oValores = new ConfiguradorFiltroVisual()
            {
                _Lista = tlisValues
            };

            _SetDefaultValues(tcNombreObjetoVisual, oValores);
        }

        /// <summary>
        /// Facilita un valor entero numérico del objeto visual indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tnValue">Valor entero del objeto visual a establecer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <remarks>Sólo puede utilizarse para objetos CONTINUO y ETIQUETA de tipo ENTERO</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, int tnValue)
        {
            // Same rules as the ConfiguradorFiltroVisual overload: blank names are ignored,
            // trailing spaces are trimmed and an existing entry is overwritten. The value is
            // stored as an int.
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual)) return;
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual)) _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            else _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
        }

        /// <summary>
        /// Facilita un valor decimal numérico del objeto visual indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tnValue">Valor decimal del objeto visual a establecer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <remarks>Sólo puede utilizarse para objetos CONTINUO y ETIQUETA de tipo DECIMAL</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, decimal tnValue)
        {
            // As the int overload, but the value is stored as a decimal.
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual)) return;
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual)) _dicDefaultValues[tcNombreObjetoVisual] = tnValue;
            else _dicDefaultValues.Add(tcNombreObjetoVisual, tnValue);
        }

        /// <summary>
        /// Facilita un valor booleano del objeto visual indicado.
        /// </summary>
        /// <param name="tcNombreObjetoVisual">Nombre de objeto visual. En caso de utilizar facetas, utilizar: OBJETO_VISUAL1.FACETA1, por ejemplo, "EJERCICIO.EJERCICIO_NORMAL"</param>
        /// <param name="tlValue">Valor booleano del objeto visual a establecer, a ser utilizado por el usuario o el sistema como comprobación de los valores finalmente establecidos para las operaciones.</param>
        /// <remarks>Sólo puede utilizarse para objetos CONTINUO y ETIQUETA de tipo BOOLEANO</remarks>
        public void _SetDefaultValues(string tcNombreObjetoVisual, bool tlValue)
        {
            // As the int overload, but the value is stored as a bool.
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual)) return;
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual)) _dicDefaultValues[tcNombreObjetoVisual] = tlValue;
            else _dicDefaultValues.Add(tcNombreObjetoVisual, tlValue);
        }

        /// <summary>
        /// All overloads end here or repeat this logic. A blank or whitespace name is ignored, and
        /// trailing spaces are trimmed so "ALMACEN  " and "ALMACEN" share one entry. Setting the
        /// same name again replaces the earlier value, whatever its type.
        /// </summary>
        public void _SetDefaultValues(string tcNombreObjetoVisual, ConfiguradorFiltroVisual toConfig)
        {
            if (string.IsNullOrWhiteSpace(tcNombreObjetoVisual)) return;
            tcNombreObjetoVisual = tcNombreObjetoVisual.TrimEnd();

            // The value is stored as the ConfiguradorFiltroVisual itself, while the int, decimal
            // and bool overloads store the raw value, so the dictionary mixes value types per key.
            if (_dicDefaultValues.ContainsKey(tcNombreObjetoVisual)) _dicDefaultValues[tcNombreObjetoVisual] = toConfig;
            else _dicDefaultValues.Add(tcNombreObjetoVisual, toConfig);
        }

        /// <summary>
        /// Sends every stored default in one batch. It does nothing when no notifier is attached or
        /// the dictionary is null or empty, so an empty batch is never sent.
        /// </summary>
        private void notificarValoresDefecto()
        {
            // The check reads the backing field _oNotifidorValores while the call below goes
            // through _NotifidorValores. Keep the null test on the field so the property is
            // reached only when a notifier exists.
            if (_oNotifidorValores == null || _dicDefaultValues == null || _dicDefaultValues.Count == 0) return;

            _NotifidorValores.NotificacionValores(new ValoresEstablecidos(_dicDefaultValues));
        }

        private void notificarFinNotificaciones()
        {
            if (_oNotifidorValores == null) return;

            _NotifidorValores.NotificacionValoresCompletada();
        }

        /// <summary>
        /// Completion is signalled only after base.Dispose, so the notifier hears that no more
        /// values will come once the button is already torn down. Nothing is sent when no notifier
        /// was ever attached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            notificarFinNotificaciones();
        }
    }
}
