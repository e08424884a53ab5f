namespace DranoRo
{
    /// <summary>
    /// Keys of the price-checker server parameters; the server has none, so Settings holds an
    /// empty array.
    /// </summary>
    internal enum KioskParameterKeys
    {
    }
}
