/*
 * Adds certified-invoice choices to the invoicing options form and checks them before the run
 * starts. The base form lazily builds a label and a combo of invoice kinds; the combo's name is
 * the key that `_Aceptar` reads back through `_GetTipoDocCrearFactura`. A static helper invoices
 * each document while reporting progress and splits out the failures. `FacturacionBase` takes the
 * client's default series from the FCCLIENTES table. `_Aceptar` validates in stages, each running
 * only while no earlier stage has added a message, and accepts only when the joined error text is
 * empty.
 */
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Negocio.Procesos;
using brinoria.listados.Clases;
using brinoria.listados.Procesos;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Linq;
using System.Windows.Forms;



namespace gardenix.factucert.Negocio.Procesos
{
    public class PersonalizacionFacturacionBase : FiltrosOpcionesProcesoBaseFactuCert
    {
        public override List<brinoria.interficies.IEwOpcion> _Opciones
        {
            get
            {
                // Built once and cached in `_oOpciones`, so a later change to `_No_cert` does not
                // alter the combo already created.
                if (_oOpciones == null)
                {
                    _oOpciones = new List<brinoria.interficies.IEwOpcion>();
                    _oOpciones.Add(new ewlabel
                    {
                        Text = "Crear factura:",
                        _Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom
                    });
                    _oOpciones.Add(_CreateComboTipoFacturas());
                }

                return _oOpciones;
            }
        }

        private brinoria.interficies.IEwOpcion _CreateComboTipoFacturas()
        {
            var loComboTipoDocCrearFactura = new ewcombobox();
            // Items follow `Enum.GetValues` order (ascending value). `NoCertificada` is listed
            // only when `_No_cert` is on, which is why `_GetTipoDocCrearFactura` shifts the index
            // by one when it is off; enum members other than the three handled are never listed.
            foreach (TipoDocCrearFactura loValor in Enum.GetValues(typeof(TipoDocCrearFactura)))
            {
                switch (loValor)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        if (FACTUCERT._FactuCertConfig._No_cert)
                        {
                            loComboTipoDocCrearFactura.Items.Add(brinoria.functions.FUNCTIONS._GetEnumDescription(loValor));
                        }
                        break;
                    case TipoDocCrearFactura.Borrador:
                    case TipoDocCrearFactura.Certificada:
                        loComboTipoDocCrearFactura.Items.Add(brinoria.functions.FUNCTIONS._GetEnumDescription(loValor));
                        break;
                }
            }

            loComboTipoDocCrearFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            loComboTipoDocCrearFactura.DropDownStyle = ComboBoxStyle.DropDownList;
            // `_Aceptar` passes this same string as the key to `_GetTipoDocCrearFactura`, so the
            // two must stay in step.
            loComboTipoDocCrearFactura.Name = "ewtipofacturacrear";
            loComboTipoDocCrearFactura.Size = new System.Drawing.Size(280, 25);
            return loComboTipoDocCrearFactura;
        }

        /// <summary>
        /// Both lists are passed by ref so that null inputs are replaced by new lists the caller
        /// can see; `lisObservadores` is used without a null check.
        /// </summary>
        public static void _Facturar(ref List<brinoria.docsven.obveVanFRA> toFacturas, ref List<brinoria.docsven.obveVanFRA> toFacturasConError, object toSender, ref List<brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>> lisObservadores, bool tlVencimientosFechaOpe = false)
        {
            var lnProgres = 0;
            var lnPasos = 0;
            // Progress tops out at 99 rather than 100; for example, with 4 invoices each step is
            // 24.75, and `Convert.ToInt32` rounds to even, giving 25, 50, 74, 99.
            var lnPasoPorcentaje = (toFacturas != null && toFacturas.Count() > 0 ? 99m / toFacturas.Count() : 0);

            if (toFacturas == null)
            {
                toFacturas = new List<brinoria.docsven.obveVanFRA>();
            }

            if (toFacturasConError == null)
            {
                toFacturasConError = new List<brinoria.docsven.obveVanFRA>();
            }

            // Failures are only collected inside the loop, because removing from `toFacturas`
            // while enumerating it would throw `InvalidOperationException`.
            foreach (var loFra in toFacturas)
            {
                lnPasos++;
                lnProgres = Convert.ToInt32(lnPasos * lnPasoPorcentaje);
                lisObservadores.ForEach(loEle =>
                        loEle.OnNext(new brinoria.ewbase.ProgresoProceso(toSender, "", lnProgres, ""))
                    );
                if (!loFra._Facturar(tlVencimientosFechaOpe))
                {
                    toFacturasConError.Add(loFra);
                }
            }

            //Eliminar de la lista de facturas a mostrar las que han dado error
            foreach (var loFraError in toFacturasConError)
            {
                toFacturas.Remove(loFraError);
            }
        }
    }

    public class FacturacionBase : brinoria.listados.Procesos.FacturacionBase
    {
        /// <summary>
        /// The result is only the client's `letdefvenc` from FCCLIENTES in the FACTUCERT database;
        /// it is an empty string when the query fails or finds no row.
        /// </summary>
        public override string _SerieCliente(string tcCliente, string tcLetraVen, string tcLetraRec)
        {
            var lcSerie = string.Empty;
            var loResul = new System.Data.DataTable();

            if (brinoria.db.DB.SQLExec($"SELECT letdefvenc,letdefrenc FROM {brinoria.db.DB.SQLDatabase("FACTUCERT", "FCCLIENTES")} " +
                              $"WHERE cliente = {brinoria.db.DB.SQLString(tcCliente)}", ref loResul, 0))
            {
                if (loResul != null && loResul.Rows.Count > 0)
                {
                    lcSerie = Convert.ToString(loResul.Rows[0]["letdefvenc"]);
                }
            }

            // The table is disposed on every path before returning.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref loResul);
            return lcSerie;
        }
    }

    public class PersonalizacionFacturacionFactuCert : PersonalizacionFacturacionBase
    {
        public PersonalizacionFacturacionFactuCert()
            : base()
        {
            // `_Aceptar` casts `_Listado` back to `Facturacion` to read its `_ValorDefecto`, so it
            // must stay that type.
            _Listado = new Facturacion();
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public override bool _Aceptar(Dictionary<string, object> toFiltrosVisuals = null, Dictionary<string, object> toOpcionesVisuals = null)
        {
            string lcTmp;
            var lcErrorMessage = new List<string>();
            var ldFechaFra = DateTime.MinValue;
            var loGrpErrores = new List<brinoria.ewbase.Mensaje>();
            var lcSerie = string.Empty;
            var loTipoDocCrearFactura = TipoDocCrearFactura.NoCertificada;

            // Clearing first ensures a message left from an earlier attempt is never shown again.
            _cErrorMessage = "";

            if (lcErrorMessage.Count == 0)
            {
                var loValoresPersonalizacionFecha = ((Facturacion)_Listado)._ValorDefecto;
                if (loValoresPersonalizacionFecha != null)
                {
                    //Si se ha mirado su se desea generar una factura Borrador o Certificada...
                    _GetTipoDocCrearFactura("ewtipofacturacrear", toOpcionesVisuals, ref loTipoDocCrearFactura);
                    // Certifying requires the system date, so taking the date of the last albarán
                    // as the invoice date is rejected.
                    if (loValoresPersonalizacionFecha._FechaAlbaran && loTipoDocCrearFactura == TipoDocCrearFactura.Certificada)
                    {
                        var lcMsg = $"Imposible usar 'Fecha último albarán como fecha factura' en opción 'Personalización de fecha'.{Environment.NewLine}{Environment.NewLine}Es obligatorio certificar a fecha de sistema.";
                        lcErrorMessage.Add(lcMsg);
                    }
                }
            }

            // The combo is read again; this stage runs only when it exists and the
            // date-customisation check added nothing.
            if (lcErrorMessage.Count == 0 &&
                _GetTipoDocCrearFactura("ewtipofacturacrear", toOpcionesVisuals, ref loTipoDocCrearFactura))
            {
                switch (loTipoDocCrearFactura)
                {
                    case TipoDocCrearFactura.NoCertificada:
                        //Nada. Se hace el proceso como si no fuera factucert
                        break;
                    case TipoDocCrearFactura.Borrador:
                        //Validaciones en el caso de que sea borrador
                        //Marcar el check de presentar vencimientos impide el proceso de la Factura Borrador
                        //Marcar el check de forzar vencimientos en fecha de operacion impide el proceso de la Factura Borrador
                        //Marcar el check de contabilizar facturas impide el proceso de la Factura Borrador
                        loGrpErrores = _CheckErrorsCheckBox(new List<string>() {
                                                                            "chContabilizarfactur",
                                                                            "chPresentarprevision",
                                                                            "chVencimientosporfec"
                                                                        },
                                                                true,
                                                                toOpcionesVisuals);

                        if (loGrpErrores.Count > 0)
                        {
                            // For example, offending options A, B and C give `"A","B" y "C"` with
                            // the plural sentence, while a single A gives `"A"` with the singular
                            // one.
                            lcTmp = $@"""{loGrpErrores.Last()._Descripcion}""";
                            if (loGrpErrores.Count > 1)
                            {
                                lcTmp = $@"{string.Join(",", loGrpErrores.GetRange(0, loGrpErrores.Count - 1).Select(e => $@"""{e._Descripcion}"""))} y {lcTmp}";
                                lcErrorMessage.Add($"Las opciones {lcTmp} son incompatibles con generar una factura borrador.");
                            }
                            else
                            {
                                lcErrorMessage.Add($"La opcion {lcTmp} es incompatible con generar una factura borrador.");
                            }

                        }

                        break;
                    case TipoDocCrearFactura.Certificada:
                        loGrpErrores = _CheckErrorsCheckBox(new List<string>() {
                                                                            "chContabilizarfactur",
                                                                        },
                                                                        false,
                                                                        toOpcionesVisuals);
                        if (loGrpErrores.Count > 0)
                        {
                            // Only one checkbox is checked here, so `First()` names it.
                            lcErrorMessage.Add($@"Para crear facturas certificadas debe marcar la opción ""{loGrpErrores.First()._Descripcion}"".");
                        }
                        loGrpErrores = _CheckErrorsCheckBox(new List<string>() {
                                                                        "chSolicitarnumerodef"
                                                                    },
                                                                    true,
                                                                    toOpcionesVisuals);
                        if (loGrpErrores.Count > 0)
                        {
                            lcErrorMessage.Add($"No se puede definir manualmente un número de factura para una factura certificada ya que se debe garantizar la correlación de los números de factura. Se asignará el número que corresponda automáticamente.");
                        }

                        // Series checks run only when no message exists yet and a `txtSerie`
                        // control is present; the trial-ended check is skipped if the
                        // expired-deregistration check already added a message.
                        if (lcErrorMessage.Count == 0 && this._GetValueText("txtSerie", toOpcionesVisuals, ref lcSerie))
                        {
                            var lcErrorMessageTmp = "";
                            if (FACTUCERT._SerieCertificadaConBajaCaducada(lcSerie, out lcErrorMessageTmp))
                            {
                                lcErrorMessage.Add(lcErrorMessageTmp);
                            }
                            if (lcErrorMessage.Count == 0 && FACTUCERT._SerieCertificadaTryBuyFinalizado(lcSerie))
                            {
                                var lcErrorMessageTryBuy = "";
                                FACTUCERT._MensajeAddonTryBuyFinalizado(out lcErrorMessageTryBuy);
                                lcErrorMessage.Add(lcErrorMessageTryBuy);
                            }
                        }

                        //Certificar obliga a que la fecha sea igual a la del sistema
                        if (lcErrorMessage.Count == 0 && this._GetValueDate("ewdate", toOpcionesVisuals, ref ldFechaFra) && this._ValidarFechaCertificacionSistema(ldFechaFra, ref lcErrorMessage) && !this._ValidarFechaCertificacion(ldFechaFra, ref lcErrorMessage))
                        {
                            _cErrorMessage = _GetErrors(lcErrorMessage);
                            return false;
                        }
                        break;
                }
            }

            //Validar fecha operacion si se marca la parametrización y la fecha de salida es de OPERACIÓN
            if (lcErrorMessage.Count == 0)
            {
                var loValoresPersonalizacionFecha = ((Facturacion)_Listado)._ValorDefecto;
                // The operation date is validated only when the customisation is not set to use
                // the operation date and a date has been given; `_Listado._Nombre` is passed as
                // the screen name for the message.
                if (loValoresPersonalizacionFecha != null && !loValoresPersonalizacionFecha._FechaOperacion)
                {
                    if (loValoresPersonalizacionFecha._FechaOperacionDate.HasValue)
                    {
                        if (loValoresPersonalizacionFecha._FechaOperacionDate.HasValue
                            && this._GetValueDate("ewdate", toOpcionesVisuals, ref ldFechaFra))
                        {
                            // The boolean result is ignored; a failure reaches the user only
                            // through the message added to `lcErrorMessage`.
                            _ValidarFechaOperacion(ldFechaFra, loValoresPersonalizacionFecha._FechaOperacionDate.Value, ref lcErrorMessage, _Listado._Nombre);
                        }
                    }
                }
            }

            // `_GetErrors` returns an empty string only for an empty list, so accept succeeds
            // exactly when no stage added a message.
            _cErrorMessage = _GetErrors(lcErrorMessage);
            return string.IsNullOrEmpty(_cErrorMessage);
        }
    }
}
