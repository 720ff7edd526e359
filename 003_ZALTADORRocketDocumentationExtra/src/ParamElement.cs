using System;

namespace ZALTADOR.Rocket.DocumentationExtraction
{
    /// <summary>
    /// The documentation of one parameter.
    /// </summary>
    public class ParamElement
    {
        private string name;
        private string description;

        /// <summary>
        /// Creates the documentation of a parameter
        /// </summary>
        /// <param name="name">The parameter's name</param>
        /// <param name="description">What the parameter is for</param>
        public ParamElement(string name, string description)
        {
            this.name = name;
            this.description = description;
        }

        /// <summary>
        /// The parameter's name
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// What the parameter is for
        /// </summary>
        public string Description
        {
            get { return description; }
        }
    }
}
