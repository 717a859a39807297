/*
 * Orders edge dimensions by ascending Index; for example, Index 2 against 5 gives -3.
 */
using System;
using System.Collections.Generic;

namespace LorlaTra.Models
{
	public class EdgeComparer : IComparer<EdgeDimension>
	{
		public int Compare( EdgeDimension lhs, EdgeDimension rhs )
		{
			return lhs.Index - rhs.Index;
		}
	}
}
