namespace WelraNia.UI.Common.Utilities
{
	/// <summary>
	/// Is implemented by all keyboard actors .
	/// </summary>
	public interface IKeyboardActor
	{
		/// <summary>
		/// Gets the name of the actor.
		/// </summary>
		string GetActorName();
		/// <summary>
		/// Handles a keyboard action .
		/// </summary>
		/// <param name="action">The action .</param>
		/// <returns>True if the keyboard action was performed; otherwise, false.</returns>
		bool HandleKeyboardAction(KeyboardAction action);
	}
}
