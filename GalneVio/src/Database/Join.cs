/*
 * Holds the class and field names on each side of a join, set by the constructor in
 * left-then-right order.
 */
namespace GalneVio.Database
{
	internal class Join
	{
		public string LeftClassName;
		public string LeftFieldName;
		public string RightClassName;
		public string RightFieldName;

		public Join(string leftClassName, string leftFieldName, string rightClassName, string rightFieldName)
		{
			LeftClassName = leftClassName;
			LeftFieldName = leftFieldName;
			RightClassName = rightClassName;
			RightFieldName = rightFieldName;
		}
	}
}
