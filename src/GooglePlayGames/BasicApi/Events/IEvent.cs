namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Metadata about an instrumentation event for the player.
    /// </summary>
    public interface IEvent
    {
        /// <summary>
        /// Gets the ID of this event.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name of this event.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the description of this event.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the URL to the icon for this event.
        /// </summary>
        string ImageUrl { get; }

        /// <summary>
        /// Gets the current count for this event.
        /// </summary>
        ulong CurrentCount { get; }

        /// <summary>
        /// Gets the visibility of this event.
        /// </summary>
        EventVisibility Visibility { get; }
    }

    /// <summary>
    /// Specifies how visible and event is.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Specifies that the event should be hidden from the player in achievement lists.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Specifies that the event should be revealed to the player in achievement lists
        /// even if the achievement is locked.
        /// </summary>
        Revealed = 2,
    }
}
