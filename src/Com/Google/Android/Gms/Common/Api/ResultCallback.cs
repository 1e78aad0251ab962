namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// An interface used to listen for the result from an asynchronous method.
    /// </summary>
    /// <typeparam name="R">the result type</typeparam>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Called when the result is available.
        /// </summary>
        /// <param name="arg_Result_1">the result of the method.</param>
        void onResult(R arg_Result_1);
    }
}
