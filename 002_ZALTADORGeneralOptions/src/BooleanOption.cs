using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Holds a boolean value
    /// </summary>
    public class BooleanOption : Option
    {
        /// <summary>
        /// Creates a boolean option with a name and a value
        /// </summary>
        /// <param name="n">The name of the BooleanOption.  Should use Constants.</param>
        /// <param name="v">The value of the boolean to use.</param>
        public BooleanOption(String n, bool v)
            : base(n, v + "", OptionType.Boolean)
        {
        }

        /// <summary>
        /// Clones the Option
        /// </summary>
        /// <returns>A clone of this option</returns>
        public override Option Clone()
        {
            return new BooleanOption(Name, Value);
        }

        /// <summary>
        /// Gets/Sets the Value of the BooleanOption
        /// </summary>
        public bool Value
        {
            // Text that does not parse as a bool, including null, reads as false.
            get { 
                bool t = false;
                Boolean.TryParse(StringValue, out t);
                return t; 
            }
            // A bool concatenated with "" gives the text "True" or "False", which Boolean.TryParse
            // reads back.
            set { StringValue = value + ""; }
        }
    }
}
