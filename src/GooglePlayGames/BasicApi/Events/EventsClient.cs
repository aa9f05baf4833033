using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi.Events;

namespace GooglePlayGames.BasicApi.Events
{
    // Defines built in progress for an event.
    public enum EventVisibility
    {
        /// <summary>
        /// Numbering starts at 1, so default(EventVisibility), which is 0, matches no member. Code
        /// that switches on it needs a fallback.
        /// </summary>
        Hidden = 1,
        /// <summary>
        /// Values are explicit; keep them fixed when adding members.
        /// </summary>
        Revealed = 2
    }

    // Defines an client interface for managing events
    public interface IEventsClient
    {
        // Fetch all the events for the currently signed in player.
        //
        // <param name="source">The data source for loading the event.</param>
        // <param name="callback">Callback to invoke upon completion.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        // Fetch a single event by id.
        //
        // <param name="source">The data source for loading the event.</param>
        // <param name="callback">Callback to invoke upon completion.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        // Increments the progress of the event for the currently signed in player by the given value.
        //
        // <param name="eventId">The id of event to increment.</param>
        // <param name="stepsToIncrement">The number of steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
