/*
 * Groups owner values as string constants, so tests pass a named const instead of a literal.
 * Because each one is a const, it can be used in attribute arguments. Its value is compiled into
 * every test that references it, so changing a value requires those test assemblies to be rebuilt.
 */
namespace CallaBex.S50.UnitTest.Tools
{ 
	/// <summary>
	/// NOTA: Valores utilizados por la propiedad Owner en los test unitarios.
	/// </summary>
    public static class Owners
    {
        public const string Jordi_Salamo = "Navarro Soler, Pablo";
        public const string Jose_Buitrago = "Herrera Blanco, Andres";
        public const string Luisa_Galvan = "Medina Cano, Elena";
        public const string Sergi_March = "Vidal Prats, Oscar";
        public const string Jorge_Pozo = "Castro Lozano, Raul";
        public const string Evrinix_Andiñach = "Serra Puig, Alberto";
        public const string Fernando_Ruiz = "Ibanez Rubio, Hector";
        public const string Francisco_Garcia = "Moreno Gil, Ricardo";
        public const string JosepM_Bertran = "Riera Sole, Pere";
        public const string Jordi_Macia = "Vila Mas, Arnau";
        public const string JoseA_Sevillano = "Cabrera Nieto, Tomas";
        public const string Isabel_Bergada = "Font Valls, Carla";
        public const string JosepM_Gay = "Ferrer Bosch, Enric";
        public const string JJ_Molina = "Delgado Pena, Ivan";
        public const string Diego_Martinez = "Romero Soto, Adrian";
        public const string Joan_Suñe = "Mir Camps, Pau";
        public const string Marc_Freixes = "Sala Fabra, Oriol";
        public const string Javier_Filella = "Vega Luna, Dani";
        public const string Sergi_Canyas = "Roca Prat, Xavi";
    }
}
