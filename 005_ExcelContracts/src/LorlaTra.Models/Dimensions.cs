/*
 * List of Dimension descriptors, marked for COM and serialization.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace LorlaTra.Models
{
	[ComVisible( true )]
	[DataContract]
	[Serializable]
	public class Dimensions : List<Dimension>
	{ }
}
