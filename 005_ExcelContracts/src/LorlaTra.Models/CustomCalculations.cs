/*
 * List of CustomCalculation kept in Configuration.Calculations and in its older counterpart.
 */
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	public class CustomCalculations : System.Collections.Generic.List<CustomCalculation>
	{
	}
}
