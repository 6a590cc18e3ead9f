namespace MitaZaCF.MTConnect
{
	/// <summary>
	/// A Condition data item
	/// </summary>
	public interface ICondition
	{
		/// <summary>
		/// The condition's type
		/// </summary>
		string Type { get; }

		/// <summary>
		/// The condition's value, its state
		/// </summary>
		string Value { get; }

		/// <summary>
		/// The condition's state
		/// </summary>
		string ConditionType { get; }
	}
}
