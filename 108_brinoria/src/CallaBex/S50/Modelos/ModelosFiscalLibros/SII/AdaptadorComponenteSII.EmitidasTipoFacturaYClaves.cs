using System;
using System.Collections.Generic;
using System.Data;

using CallaBex.S50.Modelos.Interficies;
using CallaBex.SII.Interfaces.Entities.Factura;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas;
using CallaBex.SII.Interfaces.Entities.Factura.FacturasRecibidas.Alta;
using CallaBex.SII.Interfaces.Enum;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;

namespace CallaBex.S50.Modelos.ModelosFiscalLibros.SII
{
    public partial class AdaptadorComponenteSII
    {
        #region Facturas Emitidas
        private void GenerarEmitidasDetalleSegunTipoFactura(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura)
        {
            ClaveTipoFacturaType lcTipoFactura = toFE.FacturaEmitidaDetalle.TipoFactura;

            // This applies only from SII 1.1 on, and only when the invoice is marked as having no
            // identified recipient. Types outside this list keep the field unspecified.
            if (this._lVersion11oSuperior && toFactura._SII1FNoid)
            {
                if (lcTipoFactura == ClaveTipoFacturaType.F1 || lcTipoFactura == ClaveTipoFacturaType.F2 || lcTipoFactura == ClaveTipoFacturaType.F3 || lcTipoFactura == ClaveTipoFacturaType.R1 || lcTipoFactura == ClaveTipoFacturaType.R2 || lcTipoFactura == ClaveTipoFacturaType.R4 || lcTipoFactura == ClaveTipoFacturaType.R5)
                {
                    toFE.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61dSpecified = true;
                    toFE.FacturaEmitidaDetalle.FacturaSinIdentifDestinatarioAritculo61d = CompletaSinDestinatarioType.S; //Art. 6.1, párrafo d) del RD 1619/2012
                }
            }

            //Si es Gas, el campo Facturación DispAdicional Tercera Y sexta DelMercado Organizado DelGas debe estar a 'S'
            if (this._lVersion11oSuperior && toFactura._SIIGas)
            {
                // The gas-market flag applies only to types F1 and R1 to R4. Other types leave the
                // field unset even when the invoice is marked as gas.
                if (lcTipoFactura == ClaveTipoFacturaType.F1 || lcTipoFactura == ClaveTipoFacturaType.R1 || lcTipoFactura == ClaveTipoFacturaType.R2 || lcTipoFactura == ClaveTipoFacturaType.R3 ||
                    lcTipoFactura == ClaveTipoFacturaType.R4)
                {
                    toFE.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGasSpecified = true;
                    toFE.FacturaEmitidaDetalle.FacturacionDispAdicionalTerceraYsextayDelMercadoOrganizadoDelGas = EmitidaPorTercerosType.S;
                }
            }
        }

        private void GenerarEmitidasDetallePrimerSemestre2017(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura, out bool tlPrimerSemestre,
            ref bool tlFacturaSimplificadaRectificada)
        {
            // The flag is reset first, so every path out of this method leaves it defined.
            tlPrimerSemestre = false;
            DateTime ldFechaExpedicion = Convert.ToDateTime(toFactura._FechaExpedicion);
            DateTime ldFecha2017 = new DateTime(2017, 7, 1);

            //Las facturas de 2017 están sumistradas de forma incorrecta, tenemos que informar el campo ClaveRegimenEspecialOTrascendencia a 16 (para que el campo TipoFactura se informe).
            if (toFactura._ClaveOperacion != "R" && (System.DateTime.Now >= ldFecha2017 && ldFechaExpedicion < ldFecha2017 || System.DateTime.Now >= this._dtAltaSii &&
                ldFechaExpedicion < this._dtAltaSii))
            {
                // Invoices issued before 1 July 2017, or before this company's SII start date,
                // once that date has been reached, get key R16 and a fixed description. Records
                // with operation key "R" never take this path.
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item16;

                //Informamos la descripción de la operación. En función de la fecha de inclusión.
                if (this._dtAltaSii.Value.Year == System.DateTime.Now.Year && (this._dtAltaSii.Value.Month != 1 || this._dtAltaSii.Value.Day != 1))
                {
                    toFE.FacturaEmitidaDetalle.DescripcionOperacion = "Registro de operaciones del ejercicio previas a la inclusión en el SII";
                }
                else
                {
                    toFE.FacturaEmitidaDetalle.DescripcionOperacion = "Facturas anteriores a la inclusión en el SII";
                }

                // Only a corrective invoice has TipoRectificativaSpecified set at this point. It
                // is then forced to the total-amount type, and the list of corrected invoices and
                // the corrected amounts are dropped.
                if (toFE.FacturaEmitidaDetalle.TipoRectificativaSpecified)
                {
                    toFE.FacturaEmitidaDetalle.TipoRectificativa = ClaveTipoRectificativaType.I; //Las rectificadas de Fra. simplificada del primer semestre corresponde que se informen como Rectificación de Facturas de importe Total
                    toFE.FacturaEmitidaDetalle.FacturasRectificadas = null;
                    toFE.FacturaEmitidaDetalle.ImporteRectificacion = null;

                    //Si es una factura de contado y no tiene NIF de cliente informado, corresponde que se informe como R5
                    if (toFactura._Contado && string.IsNullOrWhiteSpace(toFactura._NIF))
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.R5;
                        tlFacturaSimplificadaRectificada = true;
                    }
                }

                //indicamos que es generación en primer semestre 2017, para no informar el campo CuotaDeducible, ya que viene informado desde la generación del registro.
                tlPrimerSemestre = true;
            }
        }

        private void GenerarEmitidasDetalleMacroDato(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE)
        {
            // Macro -> Clave '07' Facturas emitidas con Inversión del sujeto Pasivo.
            bool SwitchActivarReglas187a189 = false;
            // The switch is a local constant set to false, so this block does not run as the code
            // stands.
            if (_lVersion11oSuperior & SwitchActivarReglas187a189)
            {
                toFE.FacturaEmitidaDetalle.MacrodatoSpecified = true;
                toFE.FacturaEmitidaDetalle.Macrodato = MacrodatoType.S; //Clave '07' Facturas emitidas con Inversión del sujeto Pasivo.
            }
        }

        private void GenerarEmitidasDetalleContraparte(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura, 
            bool tlFacturaSimplificadaRectificada)
        {
            string lcNIF = toFactura._NIF;
            PersonaFisicaJuridicaIDTypeType laIDTipo = ObtenerIdentificacionFiscal(toFactura._TipoIdentificacion);

            //Seg. documentación no es necesario informar el campo Contraparte en las facturas simplificadas o Sustitución de facturas simplificas
            bool SwitchPruebaRRBB = toFactura._Operacion == 38;
            if (toFE.FacturaEmitidaDetalle.TipoFactura != ClaveTipoFacturaType.F2 && toFE.FacturaEmitidaDetalle.TipoFactura != ClaveTipoFacturaType.F4 && !tlFacturaSimplificadaRectificada && !SwitchPruebaRRBB)
            {
                toFE.FacturaEmitidaDetalle.Contraparte.NombreRazon = toFactura._NombreRazonSocial;

                // A plain NIF goes in the NIF field unless the identification type maps to Item07.
                // Every other case goes through IDOtro with a country code.
                if (toFactura._TipoIdentificacion == TipoIdentificacionFiscal.NIF && laIDTipo != PersonaFisicaJuridicaIDTypeType.Item07)
                {
                    toFE.FacturaEmitidaDetalle.Contraparte.NIF = lcNIF;
                }
                else
                {
                    string lcPaisNif = "";

                    // si es una factura de contado, extraemos el pais del NIF si es que lo tien (NIF2LITERAS + NIF)
                    if (toFactura._Contado && lcNIF.Length > 1 && char.IsLetter(lcNIF[0]) && char.IsLetter(lcNIF[1]))
                    {
                        lcPaisNif = lcNIF.Substring(0, 2);
                    }

                    // Si el NIF del cliente no tiene las 2 letra, cogemos el que esta en la administración de factura
                    if (string.IsNullOrWhiteSpace(lcPaisNif))
                    {
                        lcPaisNif = toFactura._LetraPais.Trim();
                    }

                    //si no tiene nif lo informamos con el codigo de pais
                    if (String.IsNullOrWhiteSpace(lcNIF))
                    {
                        lcNIF = lcPaisNif;
                    }

                    toFE.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPaisSpecified = true;
                    toFE.FacturaEmitidaDetalle.Contraparte.IDOtro.CodigoPais = ObtenerCodigoPais(lcPaisNif);
                    toFE.FacturaEmitidaDetalle.Contraparte.IDOtro.IDType = laIDTipo;
                    toFE.FacturaEmitidaDetalle.Contraparte.IDOtro.ID = lcNIF;
                }
            }
        }
        
        private void GenerarEmitidasTipoFacturaClaveIVAEuropeo(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura)
        {
            int lnOperacion = toFactura._Operacion;
            // This method does nothing unless the invoice is flagged as European VAT. Operation 35
            // is the only one not sent as R17.
            if (!this._lFacturaIVAEuropeo) { return;  }

            if (lnOperacion == 35) // 35.-Serv. y Ent. no sujetas UE (SS_EME)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01; //Operación normal
            }
            else // 31.-Servicios entregas IVA Europeo (SS_EAE)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item17; //OSS y otros regímenes OMI (Ventanilla Única)
            }
            // The additional regime keys are turned off, so only the main key set above is sent
            // for European VAT invoices.
            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional1Specified = false;
            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendenciaAdicional2Specified = false;
        }

        private void GenerarEmitidasDetalleArticulo25(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura)
        {
            int lnOperacion = toFactura._Operacion;

            // Article 25 data is built only for territory 5 and operation 21. Any other
            // combination leaves DatosArticulo25 untouched.
            if (this._nTerritorio != 5) { return; }
            if (lnOperacion != 21) { return; } // not in (SERV_ACT,21,'') 

            // Artículo 25.Manifestaciones de aduana
            // https://www.agenciatributaria.es/AEAT.sede/procedimientoini/G726.shtml#Descripci_n_del_procedimiento

            // Consideraciones adicionales
            // Aquellos envíos y facturas que, por las mercancías transportadas, deban incorporar en el campo "Operación sujeta al Artículo 25" el dato "No en caso de operaciones de entregas exentas de IVA"
            // deberán enviarse en dos suministros diferentes:

            // a.- Una primera entrega de los datos correspondientes a las facturas y envíos en los que proceda indicar al campo "Operación sujeta al Artículo 25" el valor "01-No en caso de operaciones de entregas exentas de IVA" 
            // con las particularidades y condiciones actualmente existentes para estos mismos suministros
            // b.- Una segunda entrega, de alta o modificación diferente, al ECA por la Entidad Autorizada OSS únicamente de la información correspondiente a aquellas facturas y envíos en los que proceda indicar al campo "Operación sujeta al Artículo 25" el valor "1 - No en caso de operaciones de entregas exentas de IVA".

            CallaBex.SII.Interfaces.Entities.Factura.IDetalleArticulo25 laDetallePais = toFE.FacturaEmitidaDetalle.DatosArticulo25.Create();

            laDetallePais.PagoAnticipadoArt25 = this.ObtenerTipoPagoAnticipado(toFactura._SII25Pago); //Obligatorio
            laDetallePais.TipoBienArt25 = this.ObtenerTipoBien(toFactura._SII25TBien); //Obligatorio

            // The document sub-block is added only when the goods type is Item0. The notary
            // protocol and name are added only when the document type is also Item0.
            if (laDetallePais.TipoBienArt25 == TipoBienArt25Type.Item0)
            {
                CallaBex.SII.Interfaces.Entities.Factura.IIDDocumentoArt25 laDoc = laDetallePais.IDDocumentoArt25.Create();
                laDoc.TipoDocumArt25 = this.ObtenerTipoDocumento(toFactura._SII25TDoc);
                laDoc.TipoDocumArt25Specified = true;

                if (laDoc.TipoDocumArt25 == TipoDocumArt25Type.Item0)
                {
                    laDoc.NumeroProtocolo = toFactura._SII25Prot;
                    laDoc.ApellidosNombreNotario = toFactura._SII25Nota;
                }

                laDetallePais.IDDocumentoArt25Instantiated = true;
                laDetallePais.IDDocumentoArt25.Add(laDoc); //ref
            }

            // The section is marked as instantiated before the detail is added, the same way as
            // the document list above.
            toFE.FacturaEmitidaDetalle.DatosArticulo25Instantiated = true;
            toFE.FacturaEmitidaDetalle.DatosArticulo25.Add(laDetallePais); //ref

        }

        private void GenerarEmitidasDetalleTipoFactura(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, ref bool tlFacturaSimplificadaRectificada,
                                                       DatosIVABase toFactura, string tcClaveOperacion)
        {
            //SII_NumIni = D1
            //SII_NumFin = D5
            //SII_NIF19  = P1 - solo en plantilla, no en factura!
            string lcNif = toFactura._NIF.Trim();
            bool lContado = toFactura._Contado;
            int lnOperacion = toFactura._Operacion;

            // Keys A and B are summary invoices. The serial number becomes the range from the
            // first to the last number.
            switch (tcClaveOperacion)
            {
                case "A":
                case "B":
                    toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F4;
                    toFE.IDFactura.NumSerieFacturaEmisor = toFactura._SIINumIni;
                    toFE.IDFactura.NumSerieFacturaEmisorResumenFin = toFactura._SIINumFin;
                    break;
                case "J":
                    toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F2;
                    // Under key J, an invoice with a NIF from version 1.1 on is sent as F1 with
                    // the Articles 72 and 73 flag. Without a NIF it stays F2.
                    if (this._lVersion11oSuperior && !string.IsNullOrWhiteSpace(lcNif)) //Permitimos que emitamos todas como factura simplificada o también podría ser como parámetro (vamos a implementar lo primero para que no sea necesario un parámetro nuevo)
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F1;
                        toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73Specified = true;
                        toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S; //Con NIF se emite el campo TipoFactura con la clave F1 y el campo FacturaSimplificadaArticulos 72_73 con el valor 'S'.
                    }
                    break;
                default:
                    // The order of these checks matters. Operation 28 and operation 38 win over
                    // the corrective check, and the corrective check wins over the cash and NIF
                    // checks.
                    if (lnOperacion == 28)
                    {
                        //SII Especial criterio de caja. Para las operaciones del gestor de cobros deben informarse como 'Sustitución de factura simplificada' (Clave F3)
                        GenerarEmitidasDetalleTipoFacturaSustitucionSimplificada(ref toFE, toFactura);
                    }
                    else if (lnOperacion == 38)
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F5;
                    }
                    else if (EsRectificativa(toFactura._Factura))
                    {
                        GenerarEmitidasDetalleTipoFacturaRectificativa(ref toFE, ref tlFacturaSimplificadaRectificada, toFactura, tcClaveOperacion);
                    }
                    else if ((lContado || OperacionIVAEuropeo(lnOperacion)) && string.IsNullOrWhiteSpace(lcNif))
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F2; //Sin NIF en contado y en IVA europeo = simplificada
                    }
                    else if (this._lVersion11oSuperior & lContado && !string.IsNullOrWhiteSpace(lcNif))
                    {
                        GenerarEmitidasDetalleTipoFacturaSimplificadaIdentificada(ref toFE);
                    }
                    else if (toFactura._SII1FNoid)
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F2;
                    }
                    else
                    {
                        toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F1;
                    }
                    break;
            }
        }

        private void GenerarEmitidasDetalleTipoFacturaSimplificadaIdentificada(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE)
        {
            toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F1; // Con NIF en contado = simplificada identificada
            toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73Specified = true;
            toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S; //Se emite el campo TipoFactura con la clave F1 y el campo FacturaSimplificadaArticulos 72_73 con el valor 'S'.
        }

        private void GenerarEmitidasDetalleTipoFacturaSustitucionSimplificada(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura)
        {
            toFE.FacturaEmitidaDetalle.TipoFactura = ClaveTipoFacturaType.F3; // F3 = Sustitución simplificada
            // The accrual start date sets both the grouped invoice date and the tax period. Here
            // the tax period is not taken from the issue date.
            DateTime ldFechaPeriodo = Convert.ToDateTime(toFactura._SIIDevengoFechaIni);

            IIDFacturaAR lrIDFacturaAR = toFE.FacturaEmitidaDetalle.FacturasAgrupadas.Create();
            lrIDFacturaAR.NumSerieFacturaEmisor = Convert.ToString(toFactura._SIIDevengoFraIni);
            lrIDFacturaAR.FechaExpedicionFacturaEmisor = FormatoFechaSii(ldFechaPeriodo);

            toFE.FacturaEmitidaDetalle.FacturasAgrupadasInstantiated = true;
            toFE.FacturaEmitidaDetalle.FacturasAgrupadas.Add(lrIDFacturaAR); //ref

            toFE.PeriodoImpositivo.Ejercicio = ldFechaPeriodo.Year.ToString().Trim();
            toFE.PeriodoImpositivo.Periodo = this.ObtenerPeriodo(ldFechaPeriodo, toFactura._PeriodoFactura);
        }

        private void GenerarEmitidasDetalleTipoFacturaRectificativa(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, ref bool tlFacturaSimplificadaRectificada, 
                                                                    DatosIVABase toFactura, string tcClaveOperacion)
        {
            toFE.FacturaEmitidaDetalle.TipoRectificativaSpecified = true;

            //Viendo las peticiones anteriores, el dato Tipo toFactura rectificativa debe ser un valor de tipo R1, ya que siempre se indica un papel. Obtenemos los datos que necesitamos del papel pDatabase.FasProv.SII_OriFra). Los campos están anidados de la manera siguiente para las Emision de Facturas:
            //	- En el nodo Factura, el papel, tal y como se haya entrado en el ICF
            //	- En el nodo TipoRectificativa el valor, tal y como se haya entrado en el ICF, 'Incremental' o 'Sustitutiva'
            //	- En la lista de BaseRectificada el valor, tal y como se haya entrado en el ICF.
            //	- En la lista de CuotaRectificada el valor, tal y como se haya entrado en el ICF
            //	- En la lista de CuotaRecargoRecrectificada el valor, tal y como se haya entrado en el ICF

            //MotivoRectificativa (significado función Motivo)
            //	- Canc = 'R5', un valor sobre de la lista M_Factrur.TDoc
            //	- AbNC = 'R2'
            //	- AbND = 'R3'
            //	- AbST = 'R4'
            //	- ANRT = 'R1'
            toFE.FacturaEmitidaDetalle.TipoFactura = this.ObtenerMotivoRectificativa(toFactura._SIIOriMot);
            // The R5 flag is returned to the caller, so the counterpart block is left out later.
            tlFacturaSimplificadaRectificada = toFE.FacturaEmitidaDetalle.TipoFactura == ClaveTipoFacturaType.R5;

            //Tipo Rectificativa (significado función Tipo)
            //'I'ncremental
            //'S'ustitutiva
            //V6-027
            toFE.FacturaEmitidaDetalle.TipoRectificativa = this.ObtenerTipoRectificativa(toFactura._SIIOriTip);

            // A cancellation code of 2 means no corrected invoice reference is sent.
            // Convert.ToInt16 throws if the value is not numeric.
            if (Convert.ToInt16(toFactura._SIIOriCan) != 2) //Si es 2, no hay que enviar la factura rectificada
            {
                IIDFacturaAR lrIDFacturaAR = toFE.FacturaEmitidaDetalle.FacturasRectificadas.Create();

                string lcNumSerieFacturaEmisora = Convert.ToString(toFactura._SIIOriFra).Trim();
                // The original invoice number is upper-cased only when either VAT table has a row
                // marking this company, account and invoice as upper case.
                if (HayQueEnviarEnMayus("GESTION", "IVAREPSII", toFactura._Empresa, toFactura._Codigo, lcNumSerieFacturaEmisora) ||
                    HayQueEnviarEnMayus("GESTION", "IVAEXESII", toFactura._Empresa, toFactura._Codigo, lcNumSerieFacturaEmisora))
                {
                    lcNumSerieFacturaEmisora = lcNumSerieFacturaEmisora.ToUpper();
                }

                lrIDFacturaAR.NumSerieFacturaEmisor = lcNumSerieFacturaEmisora;
                lrIDFacturaAR.FechaExpedicionFacturaEmisor = FormatoFechaSii(toFactura._SIIOriFec);
                toFE.FacturaEmitidaDetalle.FacturasRectificadas.Add(lrIDFacturaAR); //ref
            }

            //Información adicional relativa al importe rectificado
            //Sólo en Sustitutiva
            //	- El campo Base.rectificada debe tomar el valor del importe base rectificado original, SII_OriBas
            //	- El campo Cuota.rectificada debe tomar el valor de la cuota rectificada  original, SII_OriIVA
            //	- El campo Cuota.recargo.rectificada debe tomar el valor del de la cuota de recargo rectificada original, SII_OriRec
            if (toFE.FacturaEmitidaDetalle.TipoRectificativa == ClaveTipoRectificativaType.S)
            {
                toFE.FacturaEmitidaDetalle.ImporteRectificacion.BaseRectificada = FormatoDecimalSii(toFactura._SIIOriBas, 12, 2);
                toFE.FacturaEmitidaDetalle.ImporteRectificacion.CuotaRectificada = FormatoDecimalSii(toFactura._SIIOriIVA, 12, 2);
                toFE.FacturaEmitidaDetalle.ImporteRectificacion.CuotaRecargoRectificado = FormatoDecimalSii(toFactura._SIIOriRec, 12, 2);
            }

            //Version SII 1.1
            if (this._lVersion11oSuperior)
            {
                //SII: Facturas rectificativas de cliente sin NIF en contado (81.001 ICA) -> Las informamos como FacturaSimplificadaArticulos72_73
                //Aclaración al punto 81.001:
                //	Una factura rectificativa de una factura simplificada donde el cliente tiene NIF  TipoDesglose NP
                //	Pero en la factura original, el código del cliente no tiene NIF  TipoDesglose F2
                //	En este caso, no se debe informar la sección EmitidaPor1FacturaSimplificadaArticulos72_73  informar en Factura Origen
                if (!String.IsNullOrWhiteSpace(toFactura._NIF) && tcClaveOperacion == "J" ||
                    toFactura._Contado && toFE.FacturaEmitidaDetalle.TipoFactura != ClaveTipoFacturaType.R5) //Si es R5 en contado, NO añadimos esta parte
                {
                    toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73Specified = true;
                    toFE.FacturaEmitidaDetalle.FacturaSimplificadaArticulos72_73 = SimplificadaCualificadaType.S; //Se emite el campo FacturaSimplificadaArticulos 72_73 con el valor 'S'.
                }
            }

            //Fecha Operaciones cuando es una operación de larga duración (Solo Rectificadas) - Fechas distintas devengo y operación
            if (toFactura._SIIOriFOp.HasValue)
            {
                toFE.FacturaEmitidaDetalle.FechaOperacion = FormatoFechaSii(toFactura._SIIOriFOp); //[M] - FechaOperacionComunAEstaINNodo
            }

            // The period for corrective invoices comes from the issue date, not from the original
            // invoice date.
            toFE.PeriodoImpositivo.Ejercicio = Convert.ToDateTime(toFactura._FechaExpedicion).Year.ToString().Trim();
            toFE.PeriodoImpositivo.Periodo = this.ObtenerPeriodo(toFactura._FechaExpedicion, toFactura._PeriodoFactura);
        }

        private void GenerarEmitidasDetalleCuotaAIEM(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            // A zero AIEM quota leaves the node unset. Any other value, including a negative one,
            // is written.
            if (toFactura._SIICuotaAIEM != 0)
            {
                toFE.FacturaEmitidaDetalle.OperacionSujetaAIEM.CuotaAIEM = FormatoDecimalSii(toFactura._SIICuotaAIEM, 12, 2);
            }
        }

        private void GenerarEmitidasDetalleCAC(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, List<ILibroFila> toFilas, DatosIVABase toFactura)
        {
            // Excise (CAC) data is filled only for operation 39. The quota is written even when it
            // is zero.
            if (toFactura._Operacion == 39)
            {
                if (!String.IsNullOrWhiteSpace(toFactura._SIICAC))
                {
                    toFE.FacturaEmitidaDetalle.OperacionSujetaIIEEgestCAC.ClaveImpuestoEspecial = toFactura._SIICAC;
                }

                toFE.FacturaEmitidaDetalle.OperacionSujetaIIEEgestCAC.CuotaIIEECAC = FormatoDecimalSii(toFactura._SIICuotaCAC, 12, 2);

                if (toFactura._SIIExenCAC)
                {
                    toFE.FacturaEmitidaDetalle.OperacionSujetaIIEEgestCAC.Exenta = "S";
                }

                if (toFactura._SIIRegSusCAC)
                {
                    toFE.FacturaEmitidaDetalle.OperacionSujetaIIEEgestCAC.RegimenSuspensivo = "S";
                }
            }
        }

        private void GenerarEmitidasDetalleHidrocarburos(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, DatosIVABase toFactura)
        {
            //Si se elaboran en depósitos fiscales quedan exentas del pago del Impuesto. Sí está marcado , que se hayan elaborado en DF
            if (toFactura._SIIEnCaDep)
            {
                toFE.FacturaEmitidaDetalle.HidrocarburosExtraidosDeposito = HidrocarburosExtraidosDepositoType.S;
                toFE.FacturaEmitidaDetalle.HidrocarburosExtraidosDepositoSpecified = true;
            }
        }

        /// <summary>
        /// This method queries the database only when the number has at least one lower-case ASCII
        /// letter. Otherwise it returns false at once, with no query.
        /// </summary>
        private bool HayQueEnviarEnMayus(string tcBD, string tcTabla, string tcEmpresa, string tcCuenta, string tcFactura)
        {
            bool lResultado = false;

            string lcRegexp = "[a-z]"; // Si encuentra al menos una letra minúscula se envia en mayúscula
            if (System.Text.RegularExpressions.Regex.IsMatch(tcFactura, lcRegexp))
            {
                DataTable ldtDatosMayus = new DataTable();
                // The invoice field is trimmed on both sides of the comparison, so padding in the
                // stored number does not stop a match.
                DB.SQLExec("SELECT mayus FROM " + DB.SQLDatabase(tcBD, tcTabla) + " WHERE mayus = 1 AND empresa = " + DB.SQLString(tcEmpresa) + " AND cuenta = " + DB.SQLString(tcCuenta) + " AND rtrim(ltrim(factura)) = " + DB.SQLString(tcFactura.Trim()), ref ldtDatosMayus);
                lResultado = (ldtDatosMayus != null && ldtDatosMayus.Rows.Count > 0);
                FUNCTIONS._DisposeDatatable(ldtDatosMayus);
            }

            return lResultado;
        }

        private void GenerarEmitidasDetalleClaveRegimenEspecialTrascendencia(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, List<ILibroFila> toFilas, DatosIVABase toFactura,
            string tcClaveOperacion)
        {
            decimal lnPorcen = 0;
            int lnOperacion = 0;
            int lnComunitarioCliente = 0;
            int lnIVATipoComunitari = 0;
            string lcTipoOperacion = "";
            bool llTratamientoNacional = false;
            bool llSIIRECM = false;
            bool lTieneRECC = false;

            lcTipoOperacion = toFactura._TipoOperacion.ToLower().Trim();
            lnOperacion = toFactura._Operacion;
            lnComunitarioCliente = toFactura._ComunitarioCliente;
            lnIVATipoComunitari = toFactura._IVATipoComunitari;
            lnPorcen = toFactura._PorcenIVA;
            llTratamientoNacional = this.OperacionConTratamientoNacional(toFactura);
            llSIIRECM = toFactura._SIIRECM;
            lTieneRECC = EsFacturaRECC(toFilas, toFactura);

            //El cod operacion de la tabla IVAEL no debe estar grabado, siempre debe ser el del cliente
            if (lnComunitarioCliente != lnIVATipoComunitari)
            {
                lnComunitarioCliente = lnIVATipoComunitari; //PlanFin = 137204 => Entran con un tratamiento doméstico(5.-No sujeta) en la línea de variasIVAs pero en el cliente esta con Ext. no sujeta
            }

            // This chain is evaluated in order, and the first match sets the key. For example,
            // operation 12 gives R02 only if the code 3 test above has not already matched.
            if (lnComunitarioCliente == 3 && !llTratamientoNacional)
            {
                GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaTratamientoNoNacional(ref toFE, lcTipoOperacion);
            }
            else if (lnOperacion == 12)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item02;
            }
            else if (lnOperacion == 17)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01; //Operación normal	
            }
            else if (lnOperacion == 21 &&
                     this._nTerritorio == 5)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item19;
            }
            else if (lnOperacion == 26)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item15;
            }
            else if (this._nTerritorio == 5 &&
                     this._lAltaRECM &&
                     lnPorcen == 0 &&
                     llSIIRECM)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item17;
            }
            else if (lnOperacion == 19 ||
                     lnOperacion == 36 ||
                     lnOperacion == 37)
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01; //Operación normal;
            }
            else if (lTieneRECC)
            {
                this.GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaCriterioCaja(ref toFE, toFilas, toFactura, tcClaveOperacion);
            }
            else
            {
                this.GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaTipoOperacion(ref toFE, toFilas, toFactura, tcClaveOperacion);
            }
        }

        private void GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaTratamientoNoNacional(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, string tcTipoOperacion)
        {
            // The text is compared in lower case and trimmed. Any non-domestic type other than
            // this exact text is sent as R02.
            if (tcTipoOperacion == "extracomunitaria no sujeta")
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01; //Operación normal - OK
            }
            else
            {
                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item02;
            }
        }

        private void GenerarEmitidasDetalleClaveRegimenEspecialTrascendenciaTipoOperacion(ref CallaBex.SII.Interfaces.Entities.Factura.FacturasEmitidas.Alta.IFacturaEmitida toFE, List<ILibroFila> toFilas, DatosIVABase toFactura,
            string tcClaveOperacion)
        {
            string lcTipoOperacion = toFactura._TipoOperacion.ToLower().Trim();
            int lnOperacion = toFactura._Operacion;
            // The dictionary is indexed directly below. The default branch therefore expects it to
            // hold the keys _SII_IVA303_417 and _PorcenIVA.
            Dictionary<string, object> ldtDatosIVA303 = ObtenerDatosIVA303(toFilas, toFactura);

            switch (tcClaveOperacion)
            {
                case "T":
                    toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item10;
                    break;
                case "W":
                    switch (lnOperacion)
                    {
                        case 40:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item08;
                            break;
                        case 41:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia =  IdOperacionesTrascendenciaTributariaType.Item20; 
                            break;
                        default:
                            if (lcTipoOperacion == "nacional sujeta exenta")
                            {
                                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item02;
                            }
                            else
                            {
                                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item08;
                            }
                            break;
                    }                    
                    break;
                case "R":
                    // Key R uses R11 when the retention flag is set or the territory is 5.
                    // Otherwise it uses R12.
                    if (toFactura._SIIRetArr ||
                        this._nTerritorio == 5)
                    {
                        toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item11;
                    }
                    else
                    {
                        toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item12;
                    }                    
                    break;
                default:
                    switch (lnOperacion)
                    {
                        case 10:
                        case 11:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item14;
                            break;
                        case 15:
                        case 38:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item03;
                            break;
                        case 40:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item08;
                            break;
                        case 41:
                            toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item20;
                            break;
                        default:
                            // Only a "DEV_OP" classification with a rate of exactly 0 gives R02.
                            // Every other case falls back to R01.
                            if (ldtDatosIVA303["_SII_IVA303_417"].ToString() == "DEV_OP" && Convert.ToDecimal(ldtDatosIVA303["_PorcenIVA"]) == Convert.ToDecimal(0))
                            {
                                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item02;
                            }
                            else //GRE o cualquier otro caso no controlado
                            {
                                toFE.FacturaEmitidaDetalle.ClaveRegimenEspecialOTrascendencia = IdOperacionesTrascendenciaTributariaType.Item01; //Operación normal	                        
                            }
                            break;
                    }                    
                    break;
            }            
        }
        #endregion
    }
}
