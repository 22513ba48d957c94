using System;

namespace gardenix.amortiza.Negocio.Mantes
{
    // Written from their callers (Partidas.PartidasInventarioPlanes.PartidaInventarioPlan.SubcuentaYPorcentajes.cs, the analytic lines of an inventory item): the
    // attributes that describe a line property as a grid column. Only their constructors are
    // used; the grid itself takes its columns from _AddCampoTRel (Partidas.PlanesAnaliticos.cs), and nothing in
    // the tree reads these back.

    public enum TipoEntrada { Obligatoria }

    public enum ChecksEnum { NotNull }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class nombreFormatoAttribute : Attribute
    {
        public nombreFormatoAttribute(string tcNombre, int tnAncho, object toFormato, string tcToolTip, string tcCampo, int tnOrden, bool tlVisible, object toBrowser, bool tlEditable) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class KeyPropertyAttribute : Attribute
    {
        public KeyPropertyAttribute(bool tlClave, bool tlFiltro, bool tlAutonumerico) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class cEnmascaraRAttribute : Attribute
    {
        public cEnmascaraRAttribute(string tcMascara, object toMascara, string tcFormato, int tnTipo, bool tlMayusculas, bool tlRelleno, bool tlNumerico, object toValor, string tcRelleno) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class tipoEntradaAttribute : Attribute
    {
        public tipoEntradaAttribute(TipoEntrada teTipo, string[] tcDependencias) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class nCharactersLimitAttribute : Attribute
    {
        public nCharactersLimitAttribute(int tnLimite) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class FormatExcelAttribute : Attribute
    {
        public string cAlineacion { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class cColumnaWidthAttribute : Attribute
    {
        public cColumnaWidthAttribute(int tnAncho) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ewValidationAttribute : Attribute
    {
        public ewValidationAttribute(ChecksEnum teCheck) { }
    }
}
