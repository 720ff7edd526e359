namespace RALMEFEN.i2Doc.DesignModel
{
    /// <summary>
    /// A procedure: the root code element, whose children are its statements.
    /// </summary>
    public class Procedure : CodeElement
    {
        /// <summary>
        /// Creates an empty procedure
        /// </summary>
        /// <param name="text">The procedure's name</param>
        public Procedure(string text) : base("", text)
        {
        }
    }
}
