using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// The element, attribute and type names of the options XML file, as OptionStore.Load reads
    /// them.
    /// </summary>
    internal class Program_Constants
    {
        /// <summary>
        /// The element of an OptionGroup
        /// </summary>
        public const String OPTIONS_ELEMENT = "optionGroup";

        /// <summary>
        /// The attribute holding an OptionGroup's name
        /// </summary>
        public const String OPTIONS_ELEMENT_NAME = "name";

        /// <summary>
        /// The element of an Option, a child of its group's element
        /// </summary>
        public const String OPTIONS_CHILD = "option";

        /// <summary>
        /// The attribute holding an Option's name
        /// </summary>
        public const String OPTIONS_NAME = "id";

        /// <summary>
        /// The attribute holding an Option's type
        /// </summary>
        public const String OPTIONS_TYPE = "type";

        /// <summary>
        /// The attribute holding an Option's value; also the element and attribute of each
        /// ListOption value
        /// </summary>
        public const String OPTIONS_VALUE = "value";

        /// <summary>
        /// The type names, as the OptionType names
        /// </summary>
        public const String OPTION_BOOLEAN = "Boolean";
        public const String OPTION_DOUBLE = "Double";
        public const String OPTION_INTEGER = "Integer";
        public const String OPTION_LIST = "List";
        public const String OPTION_STRING = "String";
    }
}
