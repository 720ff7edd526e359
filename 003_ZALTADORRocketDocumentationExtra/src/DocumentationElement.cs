using System;
using System.Collections.Generic;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    /// <summary>
    /// The documentation read from an element's notes.
    /// </summary>
    public class DocumentationElement
    {
        private string summary;
        private string returnValue;
        private List<ParamElement> parameters;

        /// <summary>
        /// Creates documentation with no parameters
        /// </summary>
        public DocumentationElement()
        {
            parameters = new List<ParamElement>();
        }

        /// <summary>
        /// The summary text, null when there is none
        /// </summary>
        public string Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        /// <summary>
        /// The text about the return value, null when there is none
        /// </summary>
        public string ReturnValue
        {
            get { return returnValue; }
            set { returnValue = value; }
        }

        /// <summary>
        /// The parameters, in the order they are documented
        /// </summary>
        public List<ParamElement> Parameters
        {
            get { return parameters; }
        }
    }
}
