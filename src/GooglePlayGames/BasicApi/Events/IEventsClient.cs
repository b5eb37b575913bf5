namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Games service event operations. Fetch results come back only through the callback, paired
    /// with a ResponseStatus, not as return values. IncrementEvent takes a uint, so negative steps
    /// cannot be expressed.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches the list of all events. The callback is in the arguments.
        /// </summary>
        /// <param name="source">Where to load data from</param>
        /// <param name="callback">Callback to receive the results</param>
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event. The callback is in the arguments.
        /// </summary>
        /// <param name="source">Where to load data from</param>
        /// <param name="eventId">Identifier of the event to load</param>
        /// <param name="callback">Callback to receive the results</param>
        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the specified event by the number provided. If the event
        /// is incremental, it will be revealed and potentially unlock an associated
        /// achievement.
        /// </summary>
        /// <param name="eventId">Identifier of the event to increment</param>
        /// <param name="stepsToIncrement">The value to increment the event by</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
