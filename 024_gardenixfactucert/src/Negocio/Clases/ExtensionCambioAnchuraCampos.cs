/*
 * Adds an addon-specific check that runs before field widths are changed. When the certification
 * config is active with _Sistema 1 and _Territorio 3, the change is blocked if the selected
 * FACTURA-COMPRA field is given a new width that differs from its current one and is over 40. The
 * user then gets an explanatory message; in every other case the base process continues.
 */
using sage._50;
using static sage._50.CambioAnchuraCampos;
using brinoria.@global;
using System;
using System.Linq;

namespace gardenix.factucert.Negocio.Clases
{
    public class ExtensionCambioAnchuraCampos : ExtensionCambioAnchuraCamposBase
    {
        #region CONSTRUCTOR
        public ExtensionCambioAnchuraCampos():base() { }
        #endregion CONSTRUCTOR


        #region METODOS
        /// <summary>
        /// Añade antes de proceder a implementar los cambios alguna validación propia de cada addon que amplie esta clase
        /// </summary>
        /// <param name="lcMensajeError"></param>
        /// <returns></returns>
        public override bool _ValidacionesPreProceso(ref string lcMensajeError)
        {
            // The null check comes first so the property reads after it never touch a missing
            // config; any other system or territory skips the rule and returns true.
            if ((FACTUCERT._FactuCertConfig != null) && (FACTUCERT._FactuCertConfig._Activar) && (FACTUCERT._FactuCertConfig._Sistema == 1) && (FACTUCERT._FactuCertConfig._Territorio == 3))
            {
                //No se pueden poner valores superiores a 40 al campo de Factura Compra. 
                int liCampoFacturaCompraConAnchoSuperior = _LstCamposAmpliables.Where(x => x._Sel && x._AnchoNuevo != x._AnchoActual && x._Nombre == "FACTURA-COMPRA" && x._AnchoNuevo > 40).Count();
                // The count must be exactly 1 to block; with a new width of 45 on the selected
                // field the count is 1 and the method returns false.
                if (liCampoFacturaCompraConAnchoSuperior == 1)
                {
                    // Looked up by name alone, without the selection filter; its _AnchoNuevo is
                    // the width quoted in the message.
                    Campo loCampoFacturaCompra = _LstCamposAmpliables.Where(x => x._Nombre == "FACTURA-COMPRA").FirstOrDefault();
                    lcMensajeError = "Addon de facturación certificada: " + Environment.NewLine + Environment.NewLine + "La nueva longitud para el campo de número de factura de compra que pretende implementar (" + loCampoFacturaCompra._AnchoNuevo.ToString().Trim() + ") es superior a 40 posiciones. " + Environment.NewLine + Environment.NewLine + "La presentacion de facturas recibidas de los modelos 140 y 240 permite como máximo un número de factura de 40 posiciones Serie (20) + Número (20)." + Environment.NewLine + Environment.NewLine + "Introduzca una longitud para el nº de factura de compra igual o inferior a 40.";
                    return false;
                }
            }
            return true;
        }



        #endregion METODOS

    }
}
