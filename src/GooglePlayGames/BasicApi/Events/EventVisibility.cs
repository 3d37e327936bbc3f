namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Whether an event should show up in quest lists and other external surfaces.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Event is not shown in some external surfaces.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// Event is shown in all external lists.
        /// </summary>
        Revealed = 2
    }
}
