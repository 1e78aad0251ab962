namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Events API.
    /// For documentation of this API, please refer to the Android API guide at
    /// https://developers.google.com/games/services/android/events"
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all events.
        /// </summary>
        /// <param name="source">Data source to create. Use DataSource.ReadCacheOrNetwork for
        /// production, unless you have a good reason not to use the cache.</param>
        /// <param name="callback">Called when the operation completes.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the specified event.
        /// </summary>
        /// <param name="source">Data source to create. Use DataSource.ReadCacheOrNetwork for
        /// production, unless you have a good reason not to use the cache.</param>
        /// <param name="eventId">The ID of the event to fetch..</param>
        /// <param name="callback">Called when the operation completes.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event.
        /// </summary>
        /// <param name="eventId">The ID of the event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps by which to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
