using brinoria.contabilidad;
using brinoria.@global;
using System;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Clase para añadir lógica extra a un ewtxtcodlabel en funcionalidad
    /// de raices de cuentas. Al estar clasificadas como tbExpand == 'S' no sería
    /// suficiente con un _Validar_Codigo = TRUE en el evento Leave.
    /// Ejemplo 1: Escribo código de raíz 100
    /// Si sólo hay un resultado debería coger el primero y mostrar el resultado.
    /// Ejemplo 2: Paso el mouse por encima de Gastos (tbExpand S) y pulso click, escribe 6
    /// Mostraría los resultados que empiezan por 6
    /// </summary>
    public class ewtxtcodlabelRaizCuenta : ewtxtcodlabel
    {
        /// <summary>
        /// Set when the change handler has already resolved the root code, so the next existence
        /// check takes the resolved text from the box.
        /// </summary>
        private bool _lExisteCodigoRaizCuenta = false;

        public ewtxtcodlabelRaizCuenta()
        {
            //Si se trabaja en el diseñador evitar añadir el evento, que provoca excepciones inesperadas
            if (!DesignMode)
            {
                _Codigo_Cambiado_Before_Extended += ewtxtcodlabelRaizCuenta__Codigo_Cambiado_Before_Extended;
            }
        }

        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false)
        {
            if (_lExisteCodigoRaizCuenta)
            {
                //El evento "_Codigo_Cambiado_Before_Extended" ya se encarga
                //de dejar el código correcto en el TextBox.
                tcCodigo = _GetTextBox().Text;
                // Reset right away so only the check after a resolution uses the box text.
                _lExisteCodigoRaizCuenta = false;
            }

            return base._Existe_Codigo(ref tcCodigo, tlValidar);
        }

        private void ewtxtcodlabelRaizCuenta__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            // The candidate is trimmed before checking; a null candidate would throw here.
            string tcCodigo = tcValorCandidato.Trim();

            //En el caso que rellene X cantidad de digitos, y sea subcuenta, o no estén en blanco
            //el código, se busca su correspondencia, sea subcuenta o no lo sea.
            if (!string.IsNullOrWhiteSpace(tcCodigo) && 
                !tcCodigo.Contains(".") && tcCodigo.Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
            {
                _lExisteCodigoRaizCuenta = true;
                // Unsubscribed while Text is assigned so the assignment does not re-enter this
                // handler recursively, then subscribed again.
                _Codigo_Cambiado_Before_Extended -= ewtxtcodlabelRaizCuenta__Codigo_Cambiado_Before_Extended;
                // Codes with a dot or exactly the full account digit length skip this lookup and
                // are validated as typed.
                _GetTextBox().Text = CONTABILIDAD._TxtCodigoRaizCuenta(tcCodigo, _Browser_Condicion);
                _Codigo_Cambiado_Before_Extended += ewtxtcodlabelRaizCuenta__Codigo_Cambiado_Before_Extended;
            }
        }
    }
}
