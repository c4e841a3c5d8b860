using System;
using System.Collections.Generic;

/// <summary>
/// HTTP headers by name; names are compared without regard to case.
/// </summary>
public class Headers : Dictionary<string, string>
{
    public Headers() : base(StringComparer.OrdinalIgnoreCase)
    {
    }

    public static Headers JsonHeaders
    {
        get { return new Headers { { "Content-Type", "application/json" } }; }
    }
}
