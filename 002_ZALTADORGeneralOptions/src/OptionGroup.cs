using System;
using System.Collections.Generic;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// A collection of options.
    /// </summary>
    public class OptionGroup : System.Collections.IEnumerable
    {
        /// <summary>
        /// The name of the option group ... influences where
        /// it is stored in the xml document.
        /// </summary>
        private string name;
        /// <summary>
        /// Read-only, because the OptionStore identifies a group by this name.
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// The options list.  Any option can be added to
        /// this list.
        /// </summary>
        private List<Option> options;

        /// <summary>
        /// Determines if any of the options have been modified since
        /// the last save.  Setting this to true will forcefuly set all
        /// the options to be dirty.  Setting it to false will set all options as 
        /// if it had been saved.
        /// </summary>
        public bool IsDirty
        {
            // True as soon as any one option is dirty. A group with no options is never dirty.
            get {

                foreach (Option o in options)
                    if (o.IsDirty)
                        return true;

                return false;
            }
            set {
                // This passes the flag down to every option. Clearing it also makes each option's
                // current value its saved one.
                foreach (Option o in options)
                    o.IsDirty = value;
            }
        }

        private OptionStore optionStore;
        public OptionStore OptionStore 
        {
            get { return optionStore; }
            set { optionStore = value; }
        }

        /// <summary>
        /// Initializer for the OptionGroup
        /// </summary>
        /// <param name="n">The option group name</param>
        public OptionGroup(string n)
        {
            name = n;
            options = new List<Option>();
            optionStore = null;
        }

        /// <summary>
        /// Adds an option to the OptionGroup
        /// </summary>
        /// <param name="o">The option to add</param>
        public void AddOption(Option o)
        {
            // This is a linear search by exact, case-sensitive name. A name that is already
            // present throws before anything is changed.
            foreach (Option o2 in options)
                if (o2.Name.Equals(o.Name))
                    throw new DuplicateOptionNameException(this, o, o2);
            options.Add(o);
            // The option is linked back to this group so that Option.Save can reach it.
            o.OptionGroup = this;
        }

        /// <summary>
        /// Adds a BooleanOption
        /// </summary>
        /// <param name="n">The name of the Option (use constants as it should be same across all machines)</param>
        /// <param name="v">The initial value of the option</param>
        public BooleanOption AddBooleanOption(string n, bool v)
        {
            BooleanOption k = new BooleanOption(n, v);
            AddOption(k);
            return k;
        }
        /// <summary>
        /// Adds a DoubleOption
        /// </summary>
        /// <param name="n">The name of the Option (use constants as it should be same across all machines)</param>
        /// <param name="v">The initial value of the option</param>
        public DoubleOption AddDoubleOption(string n, double v)
        {
            DoubleOption k = new DoubleOption(n, v);
            AddOption(k);
            return k;
        }

        /// <summary>
        /// Adds an IntegerOption
        /// </summary>
        /// <param name="n">The name of the Option (use constants as it should be same across all machines)</param>
        /// <param name="v">The initial value of the option</param>
        public IntegerOption AddIntegerOption(string n, int v)
        {
            IntegerOption k = new IntegerOption(n, v);
            AddOption(k);
            return k;
        }

        /// <summary>
        /// Adds a ListOption
        /// </summary>
        /// <param name="n">The name of the Option (use constants as it should be same across all machines)</param>
        /// <param name="values">The initial values of the option</param>
        public ListOption AddListOption(string n, params string[] values)
        {
            ListOption k = new ListOption(n);
            // The values are added before the name check, so a duplicate name throws only after
            // the list has been built, and the new option is dropped.
            foreach (String str in values)
                k.AddValue(str);
            AddOption(k);
            return k;
        }

        /// <summary>
        /// Adds a StringOption
        /// </summary>
        /// <param name="n">The name of the Option (use constants as it should be same across all machines)</param>
        /// <param name="v">The initial value of the option</param>
        public StringOption AddStringOption(string n, string v)
        {
            StringOption k = new StringOption(n, v);
            AddOption(k);
            return k;
        }

        /// <summary>
        /// Gets a BooleanOption of the specified name
        /// </summary>
        /// <param name="n">Name of the Option</param>
        /// <returns>The BooleanOption, null if it doesn't exist</returns>
        public BooleanOption GetBooleanOption(string n)
        {
            // The search stops at the first option with this name. If that option has another
            // type, the "as" cast gives null instead of looking further.
            foreach (Option o in options)
                if (o.Name.Equals(n))
                    return o as BooleanOption;
            return null;
        }

        /// <summary>
        /// Gets a BooleanOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <returns>The BooleanOption</returns>
        public BooleanOption GetOrCreateBooleanOption(string n)
        {
            return GetOrCreateBooleanOption(n, false);
        }

        /// <summary>
        /// Gets a BooleanOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <param name="defaultValue">The value the option should be if it doesn't exist and we must create it</param>
        /// <returns>The BooleanOption</returns>
        public BooleanOption GetOrCreateBooleanOption(string n, bool defaultValue)
        {
            // Null also comes back when the name belongs to an option of another type. AddOption
            // then throws DuplicateOptionNameException instead of creating a second option.
            BooleanOption v = GetBooleanOption(n);
            if (v == null)
            {
                v = new BooleanOption(n, defaultValue);
                AddOption(v);
            }
            return v;
        }

        /// <summary>
        /// Gets a DoubleOption of the specified name
        /// </summary>
        /// <param name="n">Name of the Option</param>
        /// <returns>The DoubleOption, null if it doesn't exist</returns>
        public DoubleOption GetDoubleOption(string n)
        {
            foreach (Option o in options)
                if (o.Name.Equals(n))
                    return o as DoubleOption;
            return null;
        }

        /// <summary>
        /// Gets a DoubleOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <returns>The DoubleOption</returns>
        public DoubleOption GetOrCreateDoubleOption(string n)
        {
            return GetOrCreateDoubleOption(n, 0.0);
        }

        /// <summary>
        /// Gets a DoubleOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <param name="defaultValue">The value the option should be if it doesn't exist and we must create it</param>
        /// <returns>The DoubleOption</returns>
        public DoubleOption GetOrCreateDoubleOption(string n, double defaultValue)
        {
            // Null here can also mean the name is taken by another option type, in which case
            // AddOption throws.
            DoubleOption v = GetDoubleOption(n);
            if (v == null)
            {
                v = new DoubleOption(n, defaultValue);
                AddOption(v);
            }
            return v;
        }

        /// <summary>
        /// Gets a IntegerOption of the specified name
        /// </summary>
        /// <param name="n">Name of the Option</param>
        /// <returns>The IntegerOption, null if it doesn't exist</returns>
        public IntegerOption GetIntegerOption(string n)
        {
            foreach (Option o in options)
                if (o.Name.Equals(n))
                    return o as IntegerOption;
            return null;
        }

        /// <summary>
        /// Gets an IntegerOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <returns>The IntegerOption</returns>
        public IntegerOption GetOrCreateIntegerOption(string n)
        {
            return GetOrCreateIntegerOption(n, 0);
        }

        /// <summary>
        /// Gets an IntegerOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <param name="defaultValue">The value the option should be if it doesn't exist and we must create it</param>
        /// <returns>The IntegerOption</returns>
        public IntegerOption GetOrCreateIntegerOption(string n, int defaultValue)
        {
            // Null here can also mean the name is taken by another option type, in which case
            // AddOption throws.
            IntegerOption v = GetIntegerOption(n);
            if (v == null)
            {
                v = new IntegerOption(n, defaultValue);
                AddOption(v);
            }
            return v;
        }

        /// <summary>
        /// Gets a ListOption of the specified name
        /// </summary>
        /// <param name="n">Name of the Option</param>
        /// <returns>The ListOption, null if it doesn't exist</returns>
        public ListOption GetListOption(string n)
        {
            foreach (Option o in options)
                if (o.Name.Equals(n))
                    return o as ListOption;
            return null;
        }

        /// <summary>
        /// Gets a ListOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <returns>The ListOption</returns>
        public ListOption GetOrCreateListOption(string n)
        {
            // A new list starts out empty. A name already used by another option type makes
            // AddOption throw.
            ListOption v = GetListOption(n);
            if (v == null)
            {
                v = new ListOption(n);
                AddOption(v);
            }
            return v;
        }

        /// <summary>
        /// Gets a StringOption of the specified name
        /// </summary>
        /// <param name="n">Name of the Option</param>
        /// <returns>The StringOption, null if it doesn't exist</returns>
        public StringOption GetStringOption(string n)
        {
            foreach (Option o in options)
                if (o.Name.Equals(n))
                    return o as StringOption;
            return null;
        }

        /// <summary>
        /// Gets a StringOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <returns>The StringOption</returns>
        public StringOption GetOrCreateStringOption(string n)
        {
            return GetOrCreateStringOption(n, "");
        }

        /// <summary>
        /// Gets a StringOption, if it doesn't exist it is created and set to the
        /// passed in value.  It is then added to the OptionGroup
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <param name="defaultValue">The value the option should be if it doesn't exist and we must create it</param>
        /// <returns>The StringOption</returns>
        public StringOption GetOrCreateStringOption(string n, string defaultValue)
        {
            // Null here can also mean the name is taken by another option type, in which case
            // AddOption throws.
            StringOption v = GetStringOption(n);
            if (v == null)
            {
                v = new StringOption(n, defaultValue);
                AddOption(v);
            }
            return v;
        }

        /// <summary>
        /// Determines if the Option group contains the specified option
        /// </summary>
        /// <param name="name">The option name</param>
        /// <returns>True is the option exists, false if it doesn't</returns>
        public bool ContainsOption(string name)
        {
            // This matches by name only, whatever the option's type.
            foreach (Option o in options)
                if (o.Name.Equals(name))
                    return true;
            return false;
        }

        /// <summary>
        /// Adds an XmlElement (node) for this group to the parent node of the doc.
        /// The node carries the group's name as an attribute and each option of the
        /// group is placed as a child inside this node.
        /// </summary>
        /// <param name="doc">The Xml Document to add the element to.</param>
        /// <param name="parent">The node in the document to add the element as a child to.</param>
        internal void AddXmlElement(System.Xml.XmlDocument doc, System.Xml.XmlElement parent)
        {
            // The group element holds its name in an attribute, followed by one child per option
            // in the order they were added.
            System.Xml.XmlElement x = doc.CreateElement(Program_Constants.OPTIONS_ELEMENT);
            System.Xml.XmlAttribute xA;


            xA = doc.CreateAttribute(Program_Constants.OPTIONS_ELEMENT_NAME);
            xA.Value = Name;
            x.Attributes.Append(xA);

            // Writing each option also marks that option clean, except where ListOption overrides
            // the writing.
            foreach (Option o in options)
                o.AddXmlElement(doc, x);

            parent.AppendChild(x);
        }

        /// <summary>
        /// Performs OptionStore save if owned by one.
        /// </summary>
        public void Save()
        {
            // A group not attached to a store does nothing here.
            if (optionStore != null)
                optionStore.Save();
        }

        /// <summary>
        /// Clones the OptionGroup
        /// </summary>
        /// <returns>A clone of this OptionGroup</returns>
        public OptionGroup Clone()
        {
            // The clone holds a clone of each option, and no OptionStore.
            OptionGroup og = new OptionGroup(name);
            foreach (Option o in options)
                og.AddOption(o.Clone());
            return og;
        }

        /// <summary>
        /// Option enumerator
        /// </summary>
        /// <returns>Option enumerator to iterate through the object</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // This enumerates the Option objects in the order they were added. Adding an option
            // while enumerating invalidates the enumerator.
            return options.GetEnumerator();
        }
    }
}
