using System.Collections.Generic;

namespace RALMEFEN.i2Doc.DesignModel
{
    /// <summary>
    /// An element of the design model: a node in a tree of elements, with notes.
    /// </summary>
    public class DesignModelElement
    {
        private DesignModelElement parent;
        private List<DesignModelElement> children;
        private string notes;

        /// <summary>
        /// Creates an element with no parent and no children
        /// </summary>
        public DesignModelElement()
        {
            this.children = new List<DesignModelElement>();
        }

        /// <summary>
        /// The element this one is a child of, null for a root
        /// </summary>
        public DesignModelElement Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// The text written in the element's notes, null when it has none
        /// </summary>
        public string Notes
        {
            get { return this.notes; }
            set { this.notes = value; }
        }

        /// <summary>
        /// The number of children
        /// </summary>
        public int ChildNum
        {
            get { return this.children.Count; }
        }

        /// <summary>
        /// Adds a child after the last one and makes this element its parent
        /// </summary>
        /// <param name="child">The element to add</param>
        public void AddChild(DesignModelElement child)
        {
            child.parent = this;
            this.children.Add(child);
        }

        /// <summary>
        /// Gets the child at an index
        /// </summary>
        /// <param name="index">The child's index</param>
        /// <returns>The child, or null when there is none at that index</returns>
        public DesignModelElement GetChildAt(int index)
        {
            if (index < 0 || index >= this.children.Count)
            {
                return null;
            }
            return this.children[index];
        }

        /// <summary>
        /// Gets the index of a child
        /// </summary>
        /// <param name="child">The child to look for</param>
        /// <returns>Its index, or -1 when it is not a child of this element</returns>
        public int GetIndexOfChild(DesignModelElement child)
        {
            return this.children.IndexOf(child);
        }
    }
}
