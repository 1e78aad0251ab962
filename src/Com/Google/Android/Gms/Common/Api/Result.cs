namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Base interface for the result of a method. All API methods with a return value return an
    /// implementation of this interface in an async manner.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Returns the status for this result.
        /// </summary>
        Status getStatus();
    }
}
