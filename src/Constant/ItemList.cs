/*
 * Holds three public static string arrays of fixed tokens: relation and arithmetic operators,
 * logic instructions, and four state names.
 */
namespace BRIRIVIO.Constant
{
    class ItemList
    {
        /// <summary>
        /// Mixes AND/OR connectives, an END marker, comparison operators and plus/minus signs in
        /// one array.
        /// </summary>
        public static string[] ALL_REL_LIST = new string[] { "AND", "OR", "END", ">=", "<=", "=", "!=", "+", "-" };
        public static string[] ALL_LOGIC_LIST = new string[] { "LOW", "HIGH", "NOT", "JMP", "INC", "DEC", "SET", "CLR", "ADD", "SUB", "CALL", "RET" };
        public static string[] ALL_JOTAI_LIST = new string[] { "POS LEV", "POS EDG", "NEG LEV", "NEG EDG" };
    }
}
