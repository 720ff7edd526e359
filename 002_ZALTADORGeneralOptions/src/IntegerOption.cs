using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Holds an integer value
    /// </summary>
    public class IntegerOption : Option
    {
        /// <summary>
        /// Sets the Option's String Value based on an integer
        /// </summary>
        /// <param name="n">Option Name</param>
        /// <param name="v">An Integer</param>
        public IntegerOption(String n, int v)
            : base(n, v+"", OptionType.Integer)
        {

        }

        /// <summary>
        /// Clones the Option
        /// </summary>
        /// <returns>A clone of this option</returns>
        public override Option Clone()
        {
            return new IntegerOption(Name, Value);
        }

        /// <summary>
        /// Gets/Sets the Value of the IntegerOption
        /// </summary>
        public int Value
        {
            // Text that does not parse as an Int32, including null or anything out of range, reads
            // as 0.
            get { 
                int t = 0;
                Int32.TryParse(StringValue, out t);
                return t; 
            }
            // Stored as decimal text, for example 42 becomes "42".
            set { StringValue = value + ""; }
        }
    }
}
