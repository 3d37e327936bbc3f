using System.Collections.Generic;

namespace GooglePlayGames.BasicApi.Events
{
    using System;

    /// <summary>
    /// Manages events for a player.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Asynchronously retrieves all events.
        /// </summary>
        /// <param name="callback">Callback to receive results.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Asynchronously retrieves an event.
        /// </summary>
        /// <param name="callback">Callback to receive results.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments an event by a specified number of steps.
        /// </summary>
        /// <param name="eventId">The event Id.</param>
        /// <param name="stepsToIncrement">The number of steps to increase the event by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
