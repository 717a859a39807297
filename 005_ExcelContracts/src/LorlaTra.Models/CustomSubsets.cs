/*
 * List of CustomSubset entries kept in the Subsets setting.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LorlaTra.Models
{
	public class CustomSubsets : List<CustomSubset>
	{
	}
}
