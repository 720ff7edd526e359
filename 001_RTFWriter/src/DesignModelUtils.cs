using RALMEFEN.i2Doc.DesignModel;

namespace RTFWriter
{
    /// <summary>
    /// This class encapsulates various utility functions for working with the Design Model.
    /// </summary>
    class DesignModelUtils
    {
        public static DesignModelElement GetNextSibling(DesignModelElement parent, DesignModelElement child)
        {
            // Returns the child after the given one, so the caller must pass an element that is
            // already a direct child of parent.
            int index = parent.GetIndexOfChild(child);
            index++;
            return parent.GetChildAt(index);
        }
    }
}
