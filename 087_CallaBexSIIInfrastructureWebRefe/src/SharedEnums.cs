// The value lists that this web reference's generated classes name without declaring them are the
// SII's shared ones in CallaBex.SII.Interfaces.Enum (the mappers assign those); a type that a
// service namespace declares itself still comes first there.
global using ClaveTipoFacturaType = CallaBex.SII.Interfaces.Enum.ClaveTipoFacturaType;
global using ClaveTipoRectificativaType = CallaBex.SII.Interfaces.Enum.ClaveTipoRectificativaType;
global using CompletaSinDestinatarioType = CallaBex.SII.Interfaces.Enum.CompletaSinDestinatarioType;
global using CuponType = CallaBex.SII.Interfaces.Enum.CuponType;
global using EmitidaPorTercerosType = CallaBex.SII.Interfaces.Enum.EmitidaPorTercerosType;
global using FacturaARType = CallaBex.SII.Interfaces.Enum.FacturaARType;
global using FacturaModificadaType = CallaBex.SII.Interfaces.Enum.FacturaModificadaType;
global using IdOperacionesTrascendenciaTributariaType = CallaBex.SII.Interfaces.Enum.IdOperacionesTrascendenciaTributariaType;
global using MacrodatoType = CallaBex.SII.Interfaces.Enum.MacrodatoType;
global using MedioPagoType = CallaBex.SII.Interfaces.Enum.MedioPagoType;
global using SimplificadaCualificadaType = CallaBex.SII.Interfaces.Enum.SimplificadaCualificadaType;
global using TipoDocumArt25Type = CallaBex.SII.Interfaces.Enum.TipoDocumArt25Type;
global using VariosDestinatariosType = CallaBex.SII.Interfaces.Enum.VariosDestinatariosType;
