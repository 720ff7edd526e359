using System.Collections;

using RALMEFEN.i2Doc.DesignModel;

namespace PseudocodeEditorWrapper
{
    /// <summary>
    /// A code element as the pseudocode editor shows it: its lines and its nested elements.
    /// </summary>
    public class PseudocodeElement
    {
        private CodeElement codeElement;
        private string pseudoType;
        private int lineNumber;
        private string formattedTextBare;
        private bool isDisplayedAsSuspect;
        private bool isDisplayedAsSemanticallySuspect;
        private bool containsEndTag;
        private int endTagLineNum;
        private ArrayList childPseudoElementList;

        /// <summary>
        /// Creates an element with no children
        /// </summary>
        public PseudocodeElement()
        {
            this.childPseudoElementList = new ArrayList();
        }

        /// <summary>
        /// The code element shown
        /// </summary>
        public CodeElement CodeElement
        {
            get { return this.codeElement; }
            set { this.codeElement = value; }
        }

        /// <summary>
        /// The pseudocode keyword of the element's type, empty when it has none
        /// </summary>
        public string PseudoType
        {
            get { return this.pseudoType; }
            set { this.pseudoType = value; }
        }

        /// <summary>
        /// The line the element starts on, counted from 0
        /// </summary>
        public int LineNumber
        {
            get { return this.lineNumber; }
            set { this.lineNumber = value; }
        }

        /// <summary>
        /// The element's line as plain text, indented by two spaces a level
        /// </summary>
        public string FormattedTextBare
        {
            get { return this.formattedTextBare; }
            set { this.formattedTextBare = value; }
        }

        /// <summary>
        /// Whether the element is shown as suspect syntax
        /// </summary>
        public bool IsDisplayedAsSuspect
        {
            get { return this.isDisplayedAsSuspect; }
            set { this.isDisplayedAsSuspect = value; }
        }

        /// <summary>
        /// Whether the element is shown as suspect semantics
        /// </summary>
        public bool IsDisplayedAsSemanticallySuspect
        {
            get { return this.isDisplayedAsSemanticallySuspect; }
            set { this.isDisplayedAsSemanticallySuspect = value; }
        }

        /// <summary>
        /// Whether the element has a line that ends it
        /// </summary>
        public bool ContainsEndTag
        {
            get { return this.containsEndTag; }
            set { this.containsEndTag = value; }
        }

        /// <summary>
        /// The line that ends the element
        /// </summary>
        public int EndTagLineNum
        {
            get { return this.endTagLineNum; }
            set { this.endTagLineNum = value; }
        }

        /// <summary>
        /// The PseudocodeElements of the element's children, in document order
        /// </summary>
        public ArrayList ChildPseudoElementList
        {
            get { return this.childPseudoElementList; }
        }
    }
}
