using System;

/// <summary>
/// Raised by RandomValueGenerator when it gives up on a value, such as a unique one that 99
/// draws could not find.
/// </summary>
public sealed class ValueGenerationException : Exception
{
    public ValueGenerationException(string message) : base(message)
    {
    }
}
