/*
 * Declares the balance checks numbered 185 to 228 of group 6. CSharpBOE implements each one by
 * reading reported values through GetValue, converting them with ToInt, and comparing one value
 * with the sum of the others. The boolean result is returned boxed as object.
 */
namespace Sage.XBRL.Expressions
{
    public partial interface ICSharpBOE
    {
        /// <summary>
        /// Compares the prior-year total against eleven component values.
        /// </summary>
        object EvalCode_6_185();
        object EvalCode_6_186();
        object EvalCode_6_187();
        object EvalCode_6_188();
        object EvalCode_6_189();
        object EvalCode_6_190();
        object EvalCode_6_191();
        object EvalCode_6_192();
        object EvalCode_6_193();
        object EvalCode_6_194();
        object EvalCode_6_195();
        object EvalCode_6_196();
        object EvalCode_6_197();
        /// <summary>
        /// From here to 209, the checks cover current-year closing balances, each the sum of five
        /// values.
        /// </summary>
        object EvalCode_6_198();
        object EvalCode_6_199();
        object EvalCode_6_200();
        object EvalCode_6_201();
        object EvalCode_6_202();
        object EvalCode_6_203();
        object EvalCode_6_204();
        object EvalCode_6_205();
        object EvalCode_6_206();
        object EvalCode_6_207();
        object EvalCode_6_208();
        object EvalCode_6_209();
        /// <summary>
        /// From 210 onward, each check sums only two addends.
        /// </summary>
        object EvalCode_6_210();
        object EvalCode_6_211();
        object EvalCode_6_212();
        object EvalCode_6_213();
        object EvalCode_6_214();
        object EvalCode_6_215();
        object EvalCode_6_216();
        object EvalCode_6_217();
        object EvalCode_6_218();
        object EvalCode_6_219();
        object EvalCode_6_220();
        object EvalCode_6_221();
        object EvalCode_6_222();
        object EvalCode_6_223();
        object EvalCode_6_224();
        object EvalCode_6_225();
        object EvalCode_6_226();
        object EvalCode_6_227();
        object EvalCode_6_228();
    }
}
