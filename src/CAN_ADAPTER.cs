namespace TalraLix
{
    /// <summary>
    /// The kinds of CAN adapter the program can talk through.
    /// </summary>
    public enum CAN_ADAPTER
    {
        CAN_ADAPTER_INVALID,
        CAN_ADAPTER_PEAK_USB,
        CAN_ADAPTER_RP1210,
        CAN_ADAPTER_CAN2USB
    }
}
