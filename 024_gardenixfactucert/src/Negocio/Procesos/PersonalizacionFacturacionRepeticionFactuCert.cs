/*
 * Supplies the options and the accept check for the repetition invoicing process, which it creates
 * as its _Listado. The options list holds a label and a combo of invoice types, named so that
 * _Aceptar can read the chosen type back from the visuals dictionary. Accepting fails whenever the
 * collected error list is not empty.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;


namespace gardenix.factucert.Negocio.Procesos
{
    public class PersonalizacionFacturacionRepeticionFactuCert : FiltrosOpcionesProcesoBaseFactuCert
    {
        #region Operaciones de ewProcessOption

        [ExcludeFromCodeCoverage]
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            List<string> toMsgErrores = new List<string>();
            DateTime ldFecha = DateTime.MinValue;
            DateTime ldFechaOperacion = DateTime.MinValue;
            TipoDocCrearFactura tpCrearFactura = new TipoDocCrearFactura();

            // Every check applies only to drafts that are also to be posted. Each later check runs
            // only while no error has been collected, so at most one of the trial, deregistration
            // and new-date messages is reported.
            if (_GetTipoDocCrearFactura("ewtipofacturacrear", toOpcionesVisuals, ref tpCrearFactura))
            {
                if (tpCrearFactura == TipoDocCrearFactura.Borrador && _GetValueCheck("chContabilizarfactur", toOpcionesVisuals))
                {
                    if (FACTUCERT._TryBuyFinalizado())
                    {
                        FACTUCERT._MensajeAddonTryBuyFinalizado(out string mensajeAddonTryBuyFinalizado);
                        toMsgErrores.Add(mensajeAddonTryBuyFinalizado);
                    }
                    if (toMsgErrores.Count == 0 && FACTUCERT._BajaCaducada())
                    {
                        string msg = FACTUCERT._MensajeBajaCaducada();
                        toMsgErrores.Add(msg);
                    }

                    if (toMsgErrores.Count == 0 && !_GetValueCheck("chAsignarnuevafechaa", toOpcionesVisuals))
                    {
                        string msg = "Para poder certificar la facturas, es necesario marcar el campo: Asignar nueva fecha a las facturas y la fecha ha de ser igual a fecha de sistema.";
                        toMsgErrores.Add(msg);
                    }
                    // Returns false at once with the collected messages if the date passes the
                    // system check but fails certification.
                    if (toMsgErrores.Count == 0 && _GetValueCheck("chAsignarnuevafechaa", toOpcionesVisuals) && _GetValueDate("ewdate", toOpcionesVisuals, ref ldFecha) && _ValidarFechaCertificacionSistema(ldFecha, ref toMsgErrores) && !_ValidarFechaCertificacion(ldFecha, ref toMsgErrores, false, true))
                    {
                        _cErrorMessage = _GetErrors(toMsgErrores);
                        return false;
                    }
                    //Validacion de fechas de operacion solo se realiza si el objeto realmente existe, en el reporting no existe
                    if (toOpcionesVisuals.ContainsKey("chAsignarnuevafechaa") && toOpcionesVisuals["chAsignarnuevafechaa"] is ewcheckbox && toMsgErrores.Count == 0 && _GetValueCheck("chAsignarnuevafechaa", toOpcionesVisuals) && _GetValueDate("ewdate", toOpcionesVisuals, ref ldFecha) && _GetValueDate("ewdate1", toOpcionesVisuals, ref ldFechaOperacion))
                    {
                        _ValidarFechaOperacion(ldFecha, ldFechaOperacion, ref toMsgErrores, _Listado._Nombre);
                    }
                }
            }
            // The collected messages become the error text, and acceptance succeeds only when that
            // text is empty.
            _cErrorMessage = _GetErrors(toMsgErrores);
            return string.IsNullOrEmpty(_cErrorMessage);
        }

        #endregion

        /// <summary>
        /// Built on first access and cached in _oOpciones, so later reads return the same label and
        /// combo.
        /// </summary>
        public override List<IEwOpcion> _Opciones
        {
            get
            {
                if (_oOpciones == null)
                {
                    _oOpciones = new List<IEwOpcion>();
                    _oOpciones.Add(new ewlabel() { Text = "Tipo facturas:", _Localizacion = LocalizacionOpcion.Bottom });
                    _oOpciones.Add(_CreateComboTipoFacturas());
                }
                return _oOpciones;
            }
        }

        /// <summary>
        /// Walks the enum values, adding NoCertificada only when _No_cert is set and Borrador
        /// always; Certificada is never offered. The name ewtipofacturacrear is the key that
        /// _Aceptar reads the selection from.
        /// </summary>
        private IEwOpcion _CreateComboTipoFacturas()
        {
            ewcombobox loCombobox = new ewcombobox();

            foreach (TipoDocCrearFactura ltipoFacturaEnumerable in Enum.GetValues(typeof(TipoDocCrearFactura)))
            {
                if ((ltipoFacturaEnumerable == TipoDocCrearFactura.NoCertificada && FACTUCERT._FactuCertConfig._No_cert) ||
                    ltipoFacturaEnumerable == TipoDocCrearFactura.Borrador)
                    loCombobox.Items.Add(ltipoFacturaEnumerable._GetEnumDescription());
            }

            loCombobox._Localizacion = LocalizacionOpcion.Bottom;
            loCombobox.DropDownStyle = ComboBoxStyle.DropDownList;
            loCombobox.Name = "ewtipofacturacrear";
            loCombobox.Size = new System.Drawing.Size(280, 25);
            return loCombobox;
        }

        /// <summary>
        /// _Aceptar passes this listing's _Nombre to the operation-date check.
        /// </summary>
        public PersonalizacionFacturacionRepeticionFactuCert()
        {
            _Listado = new FacturacionRepeticionFactuCert();
        }

    }
}
