using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Thrown when an OptionGroup name clashes with one already held by an OptionStore. It keeps
    /// both groups so the caller can decide which one to keep.
    /// </summary>
    internal class DuplicateOptionGroupNameException : System.Exception
    {
        /// <summary>
        /// OptionStore that had the error
        /// </summary>
        private OptionStore optionStore;
        public OptionStore OptionStore 
        {
            get { return optionStore; }
        }

        /// <summary>
        /// The OptionGroup that was trying to be added
        /// </summary>
        private OptionGroup newOptionGroup;
        public OptionGroup NewOptionGroup 
        {
            get { return newOptionGroup; }
        }

        /// <summary>
        /// The OptionGroup that was already added
        /// </summary>
        private OptionGroup oldOptionGroup;
        public OptionGroup OldOptionGroup 
        {
            get { return oldOptionGroup; }
        }

        /// <summary>
        /// Constructor for Exception
        /// </summary>
        /// <param name="os">OptionStore that had the error</param>
        /// <param name="nog">OptionGroup that was to be added</param>
        /// <param name="oog">OptionGroup already added</param>
        public DuplicateOptionGroupNameException(OptionStore os, OptionGroup nog, OptionGroup oog) :
            base("Error in OptionStore: " + nog.Name)
        {
            // The message uses only the new group's name, so nog must not be null.
            optionStore = os;
            newOptionGroup = nog;
            oldOptionGroup = oog;
        }
    }
}
