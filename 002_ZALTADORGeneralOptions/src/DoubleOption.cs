using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Holds a double value
    /// </summary>
    public class DoubleOption : Option
    {
        /// <summary>
        /// Creates a Double option with a name and a value
        /// </summary>
        /// <param name="n">The name of the DoubleOption.  Should use Constants.</param>
        /// <param name="v">The value of the double to use.</param>
        public DoubleOption(String n, double v)
            : base(n, v+"", OptionType.Double)
        {

        }

        /// <summary>
        /// Clones the Option
        /// </summary>
        /// <returns>A clone of this option</returns>
        public override Option Clone()
        {
            return new DoubleOption(Name, Value);
        }

        /// <summary>
        /// Gets/Sets the Value of the DoubleOption
        /// </summary>
        public double Value
        {
            // Text that does not parse as a double, including null, reads as 0.0.
            get {
                double t = 0.0;
                Double.TryParse(StringValue, out t);
                return t; 
            }
            // The value is stored as text through ToString and read back with TryParse, both using
            // the current culture.
            set { StringValue = value + ""; }
        }
    }
}
