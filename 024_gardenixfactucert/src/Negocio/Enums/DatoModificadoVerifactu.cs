/*
 * Identifies which company, invoice or customer data item was changed, each with a readable
 * Description label.
 */
using System.ComponentModel;

namespace gardenix.factucert.Negocio.Enums
{
    /// <summary>
    /// Values go up in steps of ten, from 10 (Empresa_Razon_Social) to 130
    /// (Causa_Operacion_Exenta). No member equals 0, so a default-initialised value matches no
    /// named item.
    /// </summary>
    public enum DatoModificadoVeriFactu
    {
        [Description("Empresa: Apellidos o Razón social empresa")]
        Empresa_Razon_Social = 10,
        [Description("Empresa: Nombre")]
        Empresa_Nombre = 20,
        [Description("Empresa: NIF")]
        Empresa_NIF = 30,
        [Description("Descripción factura")]
        Descripcion_Factura = 40,
        [Description("Registro acuerdo de facturación")]
        Registro_Acuerdo_Facturacion = 50,
        [Description("Acuerdo sistema informático")]
        Acuerdo_Sistema_Informatico = 60,
        [Description("Cliente: Nombre")]
        Cliente_Nombre = 70,
        [Description("Cliente: NIF")]
        Cliente_NIF = 80,
        [Description("Cliente - Tipo de identificación fiscal")]
        Cliente_Tipo_Identificacion_Fiscal = 90,
        [Description("Cliente: País")]
        Cliente_Pais = 100,
        [Description("Motivo de rectificación")]
        Motivo_Rectificacion = 110,
        [Description("Causa de operación no sujeta")]
        Causa_Operacion_No_Sujeta = 120,
        [Description("Causa de operación exenta")]
        Causa_Operacion_Exenta = 130,
    }
}
