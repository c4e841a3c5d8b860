/// <summary>
/// Holds only a static flag, which stays set until code clears it.
/// </summary>
public static class GachaWheelModule
{
    /// <summary>The player asked for help, so a backed-up receipt is validated again.</summary>
    public static bool ShouldRevalidateBackedupReceipt { get; set; }
}
