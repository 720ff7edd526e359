using System;
using System.Collections.Generic;

namespace ZALTADOR.General.Options
{
    /// <summary>
    /// A list of String values
    /// </summary>
    public class ListOption : Option
    {
        /// <summary>
        /// The List of strings
        /// </summary>
        private List<String> list;

        /// <summary>
        /// Refers to the List as it was when last saved
        /// </summary>
        private List<String> originalList;
        /// <summary>
        /// The values live in this list. StringValue stays empty for a ListOption, so the XML value
        /// attribute is empty too.
        /// </summary>
        public List<String> List 
        {
            get { return list; }
            set { list = value; }
        }

        /// <summary>
        /// Gets the number of values in the list
        /// </summary>
        public int ValueCount
        {
            get { return list.Count; }
        }

        /// <summary>
        /// Makes an empty ListOption with the specified name
        /// </summary>
        /// <param name="n">ListOption name</param>
        public ListOption(String n) : this(n, new List<String>())
        {
            
        }
        /// <summary>
        /// Makes a ListOption with the specified name and an already made list
        /// </summary>
        /// <param name="n">The name of the option</param>
        /// <param name="l">The list</param>
        public ListOption(String n, List<String> l) : base(n, "", OptionType.List)
        {
            // The list passed in is stored as is, not copied, so later changes the caller makes
            // through its own reference show up here. The saved state is a copy.
            list = l;
            originalList = new List<String>(list);
        }

        /// <summary>
        /// Clones the Option
        /// </summary>
        /// <returns>A clone of this option</returns>
        public override Option Clone()
        {
            // The clone gets its own copy of the values, so edits to one don't show in the other.
            return new ListOption(Name, new List<String>(list));
        }

        /// <summary>
        /// Updates the Options's original value to the current value.
        /// </summary>
        protected override void UpdateOriginalValue()
        {
            originalList = new List<String>(list);
        }

        /// <summary>
        /// Adds a string to the end of the list
        /// </summary>
        /// <param name="v">The value to add</param>
        public void AddValue(String v)
        {
            // Each edit method refreshes the dirty flag right after changing the list.
            list.Add(v);
            UpdateDirtyStatus();
        }

        /// <summary>
        /// Inserts a string at the specified index in the list
        /// </summary>
        /// <param name="index">The index to put the string at</param>
        /// <param name="v">The value to add</param>
        public void InsertValue(int index, String v)
        {
            list.Insert(index, v);
            UpdateDirtyStatus();
        }

        /// <summary>
        /// Removes the list element at the specified index
        /// </summary>
        /// <param name="index">The index that corresponds to the value to remove</param>
        public void RemoveValue(int index)
        {
            list.RemoveAt(index);
            UpdateDirtyStatus();
        }

        /// <summary>
        /// Removes a list value
        /// </summary>
        /// <param name="v">The value to remove</param>
        public void RemoveValue(String v)
        {
            list.Remove(v);
            UpdateDirtyStatus();
        }

        /// <summary>
        /// Gets the string located at the specified index
        /// </summary>
        /// <param name="index">The index to get from</param>
        /// <returns>The string located at the index</returns>
        public String GetValue(int index)
        {
            // Throws ArgumentOutOfRangeException when index is outside 0 to ValueCount - 1.
            return list[index];
        }

        /// <summary>
        /// Empties the list
        /// </summary>
        public void Clear()
        {
            list.Clear();
            UpdateDirtyStatus();
        }

        /// <summary>
        /// Updates the Dirty (changed since last save) status of
        /// the option.
        /// </summary>
        private void UpdateDirtyStatus()
        {
            // The flag is set true when the lists differ in length or some position holds
            // different text, and cleared when the list is back to its saved values.
            bool changed = list.Count != originalList.Count;
            if (!changed) {
                for (int x = 0; x < list.Count; x++)
                {
                    // Entries are compared with Equals, which is case-sensitive. A null entry at
                    // this position throws.
                    if (!list[x].Equals(originalList[x]))
                    {
                        changed = true;
                        break;
                    }
                }
            }
            IsDirty = changed;
        }

        /// <summary>
        /// Adds an XmlElement (node) for this ListOption to the parent node of the XmlDocument.
        /// The node holds the Option's name, type and value as attributes and gets one
        /// child element for each value in the list.
        /// </summary>
        /// <param name="doc">The Xml Document to add the element to.</param>
        /// <param name="parent">The node in the document to add the element as a child to.</param>
        internal override void AddXmlElement(System.Xml.XmlDocument doc, System.Xml.XmlElement parent)
        {
            System.Xml.XmlElement x = doc.CreateElement(Program_Constants.OPTIONS_CHILD);
            System.Xml.XmlAttribute xA;

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_NAME);
            xA.Value = Name;
            x.Attributes.Append(xA);

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_TYPE);
            xA.Value = OptionType.List + "";
            x.Attributes.Append(xA);

            xA = doc.CreateAttribute(Program_Constants.OPTIONS_VALUE);
            xA.Value = StringValue == null ? "" : StringValue;
            x.Attributes.Append(xA);

            // Each value becomes its own value element, with the text stored in its value
            // attribute. Order is kept, so values come back in list order.
            foreach (String s in list)
            {
                System.Xml.XmlElement y = doc.CreateElement(Program_Constants.OPTIONS_VALUE);
                System.Xml.XmlAttribute yA = doc.CreateAttribute(Program_Constants.OPTIONS_VALUE);
                yA.Value = s;
                y.Attributes.Append(yA);
                x.AppendChild(y);
            }
            parent.AppendChild(x);
        }
    }
}
