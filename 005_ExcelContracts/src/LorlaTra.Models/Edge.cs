using System;
using System.Collections.Generic;

namespace LorlaTra.Models
{
	/// <summary>
	/// The dimensions placed along one edge.
	/// </summary>
	[Serializable]
	public class Edge : List<EdgeDimension>
	{
		/// <summary>
		/// An empty edge or a one-dimension edge is left unchanged. Otherwise every dimension is
		/// simplified.
		/// </summary>
		public void Simplify()
		{
			// simplify all edge dimensions only if the edge has more than 1 dimension (if there is just 1 dimension, keep simplification out)
			if( this.Count > 1 )
			{
				foreach( var dimension in this )
				{
					dimension.Simplify();
				}
			}
		}
	}
}
