namespace Solribex
{
    /// <summary>
    /// The "no value" result of a step.
    /// </summary>
    public struct Void
    {
    }
}
