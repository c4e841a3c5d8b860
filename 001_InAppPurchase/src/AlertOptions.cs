using System;

public class AlertOptions
{
    public AlertOptions(Type moduleType)
    {
        this.moduleType = moduleType;
    }

    /// <summary>The module that the alert belongs to.</summary>
    public Type moduleType { get; private set; }

    /// <summary>The message to show, in place of the one given to CreateAlertModal.</summary>
    public string message { get; set; }
}
