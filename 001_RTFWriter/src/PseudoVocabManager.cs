/*
 * Translates between pseudocode vocabulary tags and code element type names, in both directions,
 * and derives the closing tag for a code element. The constructor fills the shared static
 * PseudocodeVocabulary from a file the user picks, if it is not yet populated. Every other method
 * compares against that vocabulary's strings, so it should run after the vocabulary has loaded.
 * GetCorrespondingEndTag builds on GetCorrespondingPseudoType. The six types IsIntermediateElement
 * accepts are exactly the mapped types that get no end tag.
 */
using RALMEFEN.i2Doc.DesignElementTypes;
using RALMEFEN.i2Doc.DesignModel;
using RALMEFEN.i2Doc.PseudocodeVocabulary;
using System;
using System.Windows.Forms;

using PseudoVocab = RALMEFEN.i2Doc.PseudocodeVocabulary.PseudocodeVocabulary.PseudoVocab;

namespace RTFWriter
{
    /// <summary>
    /// This class manages specific functions for the PseudocodeVocabulary and its relation to 
    /// PeltaVex's element vocabulary.
    /// </summary>
    class PseudoVocabManager
    {
        /// <summary>
        /// The vocabulary is static, so the file dialog appears only while no earlier load has
        /// marked it populated, and later instances skip it. If the user cancels, nothing is
        /// loaded, the object is still created, and the PseudoVocab comparisons below then run
        /// against an unloaded vocabulary. ShowDialog needs a Windows Forms STA thread.
        /// </summary>
        public PseudoVocabManager()
        {
            if (!PseudocodeVocabulary.Populated)
            {
                OpenFileDialog ofd = new OpenFileDialog();
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    PseudocodeVocabulary.PopulateVocab(ofd.FileName);
                }
            }
        }

        /// <summary>
        /// Maps a pseudocode start tag to the matching code element type with ordinal,
        /// case-sensitive string equality, and the first matching branch wins. Anything unmatched,
        /// including null or an end tag, falls through to AssignmentOperation, so any line that is
        /// not a recognised start tag comes back as that type.
        /// </summary>
        public string GetCorrespondingCodeType(string pPseudoElementType)
        {
            string type;

            if (pPseudoElementType == PseudoVocab.SwitchStart)
            {
                type = ElementType.SwitchStatement;
            }
            else if (pPseudoElementType == PseudoVocab.SelectStart)
            {
                type = ElementType.SelectStatement;
            }
            else if (pPseudoElementType == PseudoVocab.SwitchCaseStart)
            {
                type = ElementType.SwitchCaseStatement;
            }
            else if (pPseudoElementType == PseudoVocab.SwitchDefaultStart)
            {
                type = ElementType.SwitchDefaultStatement;
            }
            else if (pPseudoElementType == PseudoVocab.TryStart)
            {
                type = ElementType.TryCatchStatement;
            }
            else if (pPseudoElementType == PseudoVocab.CatchStart)
            {
                type = ElementType.CatchStatement;
            }
            else if (pPseudoElementType == PseudoVocab.FinallyStart)
            {
                type = ElementType.FinallyStatement;
            }
            else if (pPseudoElementType == PseudoVocab.IfStart)
            {
                type = ElementType.IfStatement;
            }
            else if (pPseudoElementType == PseudoVocab.ElseIfStart)
            {
                type = ElementType.ElseIfStatement;
            }
            else if (pPseudoElementType == PseudoVocab.ElseStart)
            {
                type = ElementType.ElseStatement;
            }
            else if (pPseudoElementType == PseudoVocab.ForeachStart)
            {
                type = ElementType.ForEachStatement;
            }
            else if (pPseudoElementType == PseudoVocab.ForStart)
            {
                type = ElementType.ForStatement;
            }
            else if (pPseudoElementType == PseudoVocab.RepeatStart)
            {
                type = ElementType.RepeatUntilStatement;
            }
            else if (pPseudoElementType == PseudoVocab.DoStart)
            {
                type = ElementType.DoWhileStatement;
            }
            else if (pPseudoElementType == PseudoVocab.WhileStart)
            {
                type = ElementType.WhileStatement;
            }
            else
            {
                type = ElementType.AssignmentOperation;
            }

            return type;
        }

        /// <summary>
        /// Reverses GetCorrespondingCodeType for the fifteen control-flow types, but with a
        /// different fallback: unmatched input yields an empty string rather than a default tag.
        /// The round trip is therefore not symmetric. For example, AssignmentOperation, the
        /// fallback of the other direction, comes back here as an empty string.
        /// </summary>
        public string GetCorrespondingPseudoType(string pCodeElementType)
        {
            string type;

            if (pCodeElementType == ElementType.SwitchStatement)
            {
                type = PseudoVocab.SwitchStart;
            }
            else if (pCodeElementType == ElementType.SelectStatement)
            {
                type = PseudoVocab.SelectStart;
            }
            else if (pCodeElementType == ElementType.SwitchCaseStatement)
            {
                type = PseudoVocab.SwitchCaseStart;
            }
            else if (pCodeElementType == ElementType.SwitchDefaultStatement)
            {
                type = PseudoVocab.SwitchDefaultStart;
            }
            else if (pCodeElementType == ElementType.TryCatchStatement)
            {
                type = PseudoVocab.TryStart;
            }
            else if (pCodeElementType == ElementType.CatchStatement)
            {
                type = PseudoVocab.CatchStart;
            }
            else if (pCodeElementType == ElementType.FinallyStatement)
            {
                type = PseudoVocab.FinallyStart;
            }
            else if (pCodeElementType == ElementType.IfStatement)
            {
                type = PseudoVocab.IfStart;
            }
            else if (pCodeElementType == ElementType.ElseIfStatement)
            {
                type = PseudoVocab.ElseIfStart;
            }
            else if (pCodeElementType == ElementType.ElseStatement)
            {
                type = PseudoVocab.ElseStart;
            }
            else if (pCodeElementType == ElementType.ForEachStatement)
            {
                type = PseudoVocab.ForeachStart;
            }
            else if (pCodeElementType == ElementType.ForStatement)
            {
                type = PseudoVocab.ForStart;
            }
            else if (pCodeElementType == ElementType.RepeatUntilStatement)
            {
                type = PseudoVocab.RepeatStart;
            }
            else if (pCodeElementType == ElementType.DoWhileStatement)
            {
                type = PseudoVocab.DoStart;
            }
            else if (pCodeElementType == ElementType.WhileStatement)
            {
                type = PseudoVocab.WhileStart;
            }
            else
            {
                type = "";
            }

            return type;
        }

        /// <summary>
        /// Resolves the element's type to its pseudocode start tag first, then picks the closing
        /// tag for that start. Composite code-specific elements are checked before the type, and
        /// they take their end tag from the code-specific vocabulary by CodeSpecificType instead.
        /// Example: IfStatement gives IfStart, then IfEnd. ElseStatement gives ElseStart, which has
        /// no branch here, so the result is empty.
        /// </summary>
        public string GetCorrespondingEndTag(CodeElement ce)
        {
            string type = GetCorrespondingPseudoType(ce.Type);
            string tag;

            if (ce.IsComposite && ce.IsCodeSpecific)
            {
                tag = PeltaVex.CodeSpecificVocabulary.CodeSpecificVocab.GetCodeSpecificStatementEnd(ce.CodeSpecificType);
            }
            else if (type == PseudoVocab.IfStart)
            {
                tag = PseudoVocab.IfEnd;
            }
            else if (type == PseudoVocab.ForStart)
            {
                tag = PseudoVocab.ForEnd;
            }
            else if (type == PseudoVocab.SwitchStart)
            {
                tag = PseudoVocab.SwitchEnd;
            }
            else if (type == PseudoVocab.SelectStart)
            {
                tag = PseudoVocab.SelectEnd;
            }
            else if (type == PseudoVocab.ForeachStart)
            {
                tag = PseudoVocab.ForeachEnd;
            }
            else if (type == PseudoVocab.WhileStart)
            {
                tag = PseudoVocab.WhileEnd;
            }
            else if (type == PseudoVocab.TryStart)
            {
                tag = PseudoVocab.TryEnd;
            }
            else if (type == PseudoVocab.RepeatStart)
            {
                tag = PseudoVocab.RepeatEnd;
            }
            else if (type == PseudoVocab.DoStart)
            {
                tag = PseudoVocab.DoEnd;
            }
            else
            {
                // Intermediate parts (else-if, else, catch, finally, case, default) and all
                // unmapped types get no end tag of their own.
                tag = "";
            }

            return tag;
        }

        /// <summary>
        /// Takes a code element type name, not a pseudocode tag. It returns true for the six types
        /// that continue an enclosing block rather than open their own. Apart from the
        /// code-specific case, these are the mapped types for which GetCorrespondingEndTag returns
        /// an empty string.
        /// </summary>
        public bool IsIntermediateElement(string type)
        {
            bool isIntermediate;

            if (type == ElementType.ElseIfStatement ||
                type == ElementType.ElseStatement ||
                type == ElementType.CatchStatement ||
                type == ElementType.FinallyStatement ||
                type == ElementType.SwitchCaseStatement ||
                type == ElementType.SwitchDefaultStatement)
            {
                isIntermediate = true;
            }
            else
            {
                isIntermediate = false;
            }

            return isIntermediate;
        }
    }
}
