using System;
using System.Collections.Generic;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// The base class for Option storage
    /// </summary>
    public abstract class Option
    {
        /// <summary>
        /// The name of this Option.  This name should be unique within 
        /// an OptionGroup and it is used to distinguish two Options.
        /// </summary>
        private String name;
        /// <summary>
        /// Read-only after construction, so an option cannot be renamed while it sits in an
        /// OptionGroup that checks names for duplicates.
        /// </summary>
        public String Name
        {
            get { return name; }
        }

        /// <summary>
        /// The Option's stored value.  The sub-classes should convert
        /// to and from their appropriate values to work properly with this variable.
        /// </summary>
        private String stringValue;
        public virtual String StringValue
        {
            get { return stringValue; }
            // An assignment equal to the current text changes nothing. Otherwise IsDirty is set by
            // comparing the new text with the last saved text; either may be null.
            set 
            {
                if (!String.Equals(stringValue, value))
                {
                    stringValue = value;
                    if (String.Equals(stringValue, originalValue))
                        IsDirty = false;
                    else
                        IsDirty = true;
                }
            }
        }

        /// <summary>
        /// Keeps track of the Option's last saved value
        /// </summary>
        private String originalValue;

        /// <summary>
        /// The type of Option that this is.  We store it here to ensure that we don't
        /// load the wrong type of option.  Example: If a BooleanOption is saved as "true",
        /// a StringOption could accidentally be loaded as a BooleanOption.  This variable
        /// ensures that we avoid loading.  If you want an option to be both a BooleanOption
        /// and a StringOption, you'll need to "orphan" the other option.
        /// </summary>
        private OptionType optionType;

        /// <summary>
        /// Boolean flag that determines whether the option has been
        /// altered since last save.
        /// </summary>
        private bool isDirty;
        public bool IsDirty
        {
            get { return isDirty; }
            // Clearing the flag also runs UpdateOriginalValue, so the current value becomes the
            // new comparison base; setting it keeps the last saved value.
            set 
            {
                isDirty = value;
                if (!value)
                    UpdateOriginalValue();
            }
        }

        /// <summary>
        /// The OptionGroup the Option belongs to.  This is null if it
        /// doesn't belong to a group.
        /// </summary>
        private OptionGroup optionGroup;
        public OptionGroup OptionGroup
        {
            get { return optionGroup; }
            set { optionGroup = value; }
        }

        /// <summary>
        /// Duplicates the current Option
        /// </summary>
        /// <returns></returns>
        public abstract Option Clone();

        /// <summary>
        /// Option Constructor
        /// </summary>
        /// <param name="n">Option name</param>
        /// <param name="sv">Option's String Value</param>
        /// <param name="ot">Option's data type</param>
        internal Option(String n, String sv, OptionType ot)
        {
            // The initial value also becomes the saved value, so a freshly built option starts out
            // not dirty.
            name = n;
            stringValue = sv;
            originalValue = stringValue;
            optionType = ot;
            isDirty = false;
            optionGroup = null;
        }

        /// <summary>
        /// Adds an XmlElement (node) for this Option to the parent node of the XmlDocument.
        /// The node holds the Option's name, type and value as attributes.
        /// </summary>
        /// <param name="doc">The Xml Document to add the element to.</param>
        /// <param name="parent">The node in the document to add the element as a child to.</param>
        internal virtual void AddXmlElement(System.Xml.XmlDocument doc, System.Xml.XmlElement parent)
        {
            // One child element per option, with name, type and value stored as attributes.
            System.Xml.XmlElement x = doc.CreateElement(Program_Constants.OPTIONS_CHILD);
            System.Xml.XmlAttribute xA;

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_NAME);
            xA.Value = Name;
            x.Attributes.Append(xA);

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_TYPE);
            xA.Value = GetTypeAsString(optionType);
            x.Attributes.Append(xA);

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_VALUE);
            // A null value is written as an empty attribute rather than being left out.
            xA.Value = StringValue == null ? "" : StringValue;
            x.Attributes.Append(xA);

            // Add to the parent node
            parent.AppendChild(x);
            // Writing the option counts as saving it, so it is marked clean here.
            IsDirty = false;
            UpdateOriginalValue();
        }

        /// <summary>
        /// Updates the Options's original value to the current value.
        /// </summary>
        protected virtual void UpdateOriginalValue()
        {
            originalValue = stringValue;
        }

        /// <summary>
        /// Gets the type of the Option (BOOLEAN, etc) based on the constant
        /// string values in Program_Constants.
        /// </summary>
        /// <param name="ot">The OptionType</param>
        /// <returns>string representation</returns>
        private String GetTypeAsString(OptionType ot)
        {
            // The type text written to XML comes from Program_Constants so the stored names stay
            // fixed even if the enum changes.
            switch (ot)
            {
                case OptionType.Boolean:
                    return Program_Constants.OPTION_BOOLEAN;
                case OptionType.Double:
                    return Program_Constants.OPTION_DOUBLE;
                case OptionType.Integer:
                    return Program_Constants.OPTION_INTEGER;
                case OptionType.List:
                    return Program_Constants.OPTION_LIST;
                case OptionType.String:
                    return Program_Constants.OPTION_STRING;
                default:
                    // An OptionType not listed here is written with an empty type attribute.
                    return "";
            }
        }

        /// <summary>
        /// Calls the option group save function if the option
        /// belongs to a group.
        /// </summary>
        public void Save()
        {
            // An option outside any group has nowhere to be saved, so this does nothing.
            if (optionGroup != null)
                optionGroup.Save();
        }
    }
}
