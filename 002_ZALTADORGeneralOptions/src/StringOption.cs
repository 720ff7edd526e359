using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// A string option
    /// </summary>
    public class StringOption : Option
    {
        /// <summary>
        /// Gets/Sets the Value of the StringOption
        /// </summary>
        public String Value
        {
            // This is the stored text itself, so no conversion happens and null passes straight
            // through.
            get { return StringValue; }
            set { StringValue = value; }
        }

        /// <summary>
        /// Creates a StringOption with a name and the StringValue
        /// </summary>
        /// <param name="n">Option name</param>
        /// <param name="v">Option Value</param>
        public StringOption(String n, String v)
            : base(n, v, OptionType.String)
        {

        }

        /// <summary>
        /// Clones the Option
        /// </summary>
        /// <returns>A clone of this option</returns>
        public override Option Clone()
        {
            // The clone starts clean, and the text it holds becomes its saved value.
            return new StringOption(Name, Value);
        }
    }
}
