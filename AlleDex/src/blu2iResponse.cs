namespace AlleDex
{
    /// <summary>
    /// Enum blu2iResponse
    /// </summary>
    public enum blu2iResponse { OK, ANY, NONE, CONNECT, ERROR }
}
