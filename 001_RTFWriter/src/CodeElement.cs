namespace RALMEFEN.i2Doc.DesignModel
{
    /// <summary>
    /// A design model element that stands for a statement of code, shown as a line of pseudocode.
    /// </summary>
    public class CodeElement : DesignModelElement
    {
        private string type;
        private string text;
        private bool isSuspect;
        private bool isSemanticallySuspect;
        private bool isCodeSpecific;
        private bool isLocked;
        private bool isComposite;
        private string codeSpecificType;
        private string textConditionOnEndLine;

        /// <summary>
        /// Creates a code element
        /// </summary>
        /// <param name="type">Its type, one of the ElementType names</param>
        /// <param name="text">Its text, beginning with its keyword</param>
        public CodeElement(string type, string text)
        {
            this.type = type;
            this.text = text;
            this.codeSpecificType = "";
            this.textConditionOnEndLine = "";
        }

        /// <summary>
        /// The element's type, one of the ElementType names
        /// </summary>
        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// The text of the element's line, beginning with its keyword
        /// </summary>
        public string Text
        {
            get { return this.text; }
            set { this.text = value; }
        }

        /// <summary>
        /// Whether the element's syntax is suspect
        /// </summary>
        public bool IsSuspect
        {
            get { return this.isSuspect; }
            set { this.isSuspect = value; }
        }

        /// <summary>
        /// Whether the element's meaning is suspect
        /// </summary>
        public bool IsSemanticallySuspect
        {
            get { return this.isSemanticallySuspect; }
            set { this.isSemanticallySuspect = value; }
        }

        /// <summary>
        /// Whether the element is a statement of the code that pseudocode has no keyword for
        /// </summary>
        public bool IsCodeSpecific
        {
            get { return this.isCodeSpecific; }
            set { this.isCodeSpecific = value; }
        }

        /// <summary>
        /// Whether the element is locked against editing
        /// </summary>
        public bool IsLocked
        {
            get { return this.isLocked; }
            set { this.isLocked = value; }
        }

        /// <summary>
        /// Whether the element is a statement that holds a block of others
        /// </summary>
        public bool IsComposite
        {
            get { return this.isComposite; }
            set { this.isComposite = value; }
        }

        /// <summary>
        /// The statement of a code-specific element, such as using or lock
        /// </summary>
        public string CodeSpecificType
        {
            get { return this.codeSpecificType; }
            set { this.codeSpecificType = value; }
        }

        /// <summary>
        /// The text after the keyword of the element's end line, with its leading space, such as
        /// the condition after the until of a repeat loop
        /// </summary>
        public string TextConditionOnEndLine
        {
            get { return this.textConditionOnEndLine; }
            set { this.textConditionOnEndLine = value; }
        }
    }
}
