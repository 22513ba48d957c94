// Written from its callers: the screen modes that ExtensionesFUNCTIONS.__Abrir_Formulario_En
// returns (the "final" column of the objetos table). Modes 0 and 1 open the legacy screen
// through the VFP bridge and mode 2 the .NET form, as PrevisionCobro and btDescuentosTotal read them.
namespace brinoria.interficies
{
    public static class FORMULARIO
    {
        public const int VFP = 0;
        public const int VFPNET = 1;
        public const int NET = 2;
    }
}
