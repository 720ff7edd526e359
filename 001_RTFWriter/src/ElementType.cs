/*
 * Holds the strings stored in CodeElement.Type, one constant for each kind of statement. Each
 * value is spelled the same as its constant's name, so a stored type compares equal to the
 * constant.
 */
namespace RALMEFEN.i2Doc.DesignElementTypes
{
    /// <summary>
    /// The names of the types of code elements.
    /// </summary>
    public class ElementType
    {
        /// <summary>
        /// A Procedure is created with the empty string as its type, which matches none of these
        /// names.
        /// </summary>
        public const string AssignmentOperation = "AssignmentOperation";
        public const string IfStatement = "IfStatement";
        public const string ElseIfStatement = "ElseIfStatement";
        public const string ElseStatement = "ElseStatement";
        public const string ForStatement = "ForStatement";
        public const string ForEachStatement = "ForEachStatement";
        public const string WhileStatement = "WhileStatement";
        public const string DoWhileStatement = "DoWhileStatement";
        public const string RepeatUntilStatement = "RepeatUntilStatement";
        public const string SwitchStatement = "SwitchStatement";
        public const string SwitchCaseStatement = "SwitchCaseStatement";
        public const string SwitchDefaultStatement = "SwitchDefaultStatement";
        public const string SelectStatement = "SelectStatement";
        public const string TryCatchStatement = "TryCatchStatement";
        public const string CatchStatement = "CatchStatement";
        public const string FinallyStatement = "FinallyStatement";
    }
}
