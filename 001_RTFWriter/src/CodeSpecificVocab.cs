using System.Collections.Generic;

namespace PeltaVex.CodeSpecificVocabulary
{
    /// <summary>
    /// The closing text of the composite statements of code that pseudocode has no keyword for.
    /// </summary>
    public class CodeSpecificVocab
    {
        private static Dictionary<string, string> statementEnds = new Dictionary<string, string>();

        static CodeSpecificVocab()
        {
            statementEnds.Add("using", "end using");
            statementEnds.Add("lock", "end lock");
            statementEnds.Add("fixed", "end fixed");
            statementEnds.Add("checked", "end checked");
            statementEnds.Add("unchecked", "end unchecked");
            statementEnds.Add("unsafe", "end unsafe");
        }

        /// <summary>
        /// Gets the closing text of a composite code-specific statement
        /// </summary>
        /// <param name="codeSpecificType">The statement, such as using or lock</param>
        /// <returns>Its closing text, empty for a statement not known</returns>
        public static string GetCodeSpecificStatementEnd(string codeSpecificType)
        {
            string end;
            if (codeSpecificType != null && statementEnds.TryGetValue(codeSpecificType, out end))
            {
                return end;
            }
            return "";
        }
    }
}
