namespace TalraLix
{
    /// <summary>
    /// The steps of a device data-log download. The dashboards compare these by order, so the
    /// values rise from the idle state to timeout. Names that other dashboard versions use for the
    /// same step share its value.
    /// </summary>
    public enum TDDState
    {
        INACTIVE = 0,
        AVAILABLE = INACTIVE,
        IDLE = INACTIVE,
        READY = INACTIVE,
        REQUEST_SENT,
        GOT_1ST_MSG,
        GOT_LAST_MSG,
        DOWNLOAD_DONE = GOT_LAST_MSG,
        RESPONSE_SUCCESS = GOT_LAST_MSG,
        DONE,
        TIMEOUT
    }
}
