using System;

public class AlertOptions
{
    public AlertOptions(Type moduleType)
    {
    }

    /// <summary>The message to show, in place of the one given to CreateAlertModal.</summary>
    public string message { get; set; }
}
