namespace Priretia.Entities.Reporting
{
	/// <summary>
	/// Implementations must handle every OperatorString value passed as strOperator.
	/// </summary>
	public interface IBusinessRule
	{
		/// <summary>
		/// Evaluate the given field against the given value 
		/// using the given operator.
		/// </summary>
		/// <param name="strField">The field to evaluate.</param>
		/// <param name="strOperator">One of the OperatorString values.</param>
		/// <param name="strValue">The value to compare with.</param>
		bool Eval(string strField, string strOperator, string strValue);
	}

	/// <summary>
	/// Eval compares against these exact strings, so changing a constant's text breaks callers
	/// still sending the old text.
	/// </summary>
	public static class OperatorString
	{
		public const string equalTo = "equalTo";
		public const string notEqualTo = "notEqualTo";
		public const string greaterThan = "greaterThan";
		public const string greaterThanEqual = "greaterThanEqual";
		public const string lessThan = "lessThan";
		public const string lessThanEqual = "lessThanEqual";
		public const string includes = "includes";
		public const string doesNotInclude = "doesNotInclude";
	}
}
