namespace ZALTADOR.General.Options
{
    /// <summary>
    /// Each member's underlying value follows declaration order, from Boolean 0 to String 4, so
    /// reordering members changes those values.
    /// </summary>
    internal enum OptionType
    {
        Boolean,
        Double,
        Integer,
        List,
        String
    }
}
