/*
 * A dimension name paired with an expression; the parameterless constructor lets XmlSerializer
 * rebuild it from the settings file.
 */
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	public class CustomCalculation
	{
		public CustomCalculation() { }
		public CustomCalculation( string dimension, string expression )
		{
			Dimension = dimension;
			Expression = expression;
		}

		public string Dimension
		{
			get;
			set;
		}

		public string Expression
		{
			get;
			set;
		}
	}
}
