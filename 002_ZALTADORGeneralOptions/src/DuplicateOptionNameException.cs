using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Exception that is thrown when attempting an insert
    /// </summary>
    internal class DuplicateOptionNameException : System.Exception
    {
        /// <summary>
        /// The OptionGroup the error occerred on.
        /// </summary>
        private OptionGroup optionGroup;
        public OptionGroup OptionGroup 
        {
            get { return optionGroup; }
        }

        /// <summary>
        /// The option being added to the OptionGroup
        /// </summary>
        private Option newOption;
        public Option NewOption 
        {
            get { return newOption; }
        }

        /// <summary>
        /// The option already added to the OptionGroup with the same name
        /// </summary>
        private Option oldOption;
        public Option OldOption 
        {
            get { return oldOption; }
        }

        /// <summary>
        /// Constructor for the Exception
        /// </summary>
        /// <param name="og">The OptionGroup the error occerred on</param>
        /// <param name="no">The new option that was to be added</param>
        /// <param name="oo">The option already added with the same name</param>
        public DuplicateOptionNameException(OptionGroup og, Option no, Option oo) :
            base("Error in OptionGroup: " + no.Name)
        {
            // Both options are kept so the handler can compare them. The message reads no.Name, so
            // no must not be null.
            optionGroup = og;
            newOption = no;
            oldOption = oo;
        }
    }
}
