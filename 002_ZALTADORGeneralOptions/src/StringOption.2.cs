using System;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Encapsulates information pertaining to this single StringOption.
    /// </summary>
    public class StringOption : Option {

        /// <summary>
        /// Constructs a new StringOption with the given name and the given value.
        /// </summary>
        /// <param name="n">The name of the StringOption.</param>
        /// <param name="v">The value of the new StringOption.</param>
        public StringOption(string n, string v) : base(n, v, OptionType.String) {}

        /// <summary>
        /// Copies this StringOption instance. The copy being identical 
        /// to this original, except that the dirty flag of the copy is reset.
        /// </summary>
        /// <returns>A new, identical but "clean" StringOption.</returns>
        public override Option Clone() {
            // A fresh option is built from the name and value, so the copy's dirty flag starts in
            // its default state.
            Option oCopy = new StringOption(Name, Value);
            return oCopy;
        }

        /// <summary>
        /// Access the  value of this <see cref="StringOption"/> instance.
        /// </summary>
        public string Value {
            get {
                return StringValue;
            }
            set {
                // Assignment goes through the StringValue member of the base Option, which holds
                // the stored text.
                StringValue = value;
            }
        }
    } 
}
