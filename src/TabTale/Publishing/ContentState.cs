namespace TabTale.Publishing{

	/// <summary>
	/// Ready is 0, so a default state reads as Ready and not Unknown.
	/// </summary>
	public enum ContentState
	{
		Ready,		//Content loaded and ready to present to the user
		NotReady,	//Content NOT loaded (dnl not completed)
		Showing,	//Currently presenting
		Closed,		//Was presented to the user and then closed
		Unknown
	}

	/// <summary>
	/// Gets the location together with the previous and the new state.
	/// </summary>
	public delegate void ContentStateChangeHandler (ApplicationLocation location, ContentState oldState, ContentState newState);

}
