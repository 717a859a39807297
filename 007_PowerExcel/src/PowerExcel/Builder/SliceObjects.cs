/*
 * Builds JSON fetch descriptors for a data slice and runs the steps that render it. SliceParams
 * groups three SliceDimensions (pages, columns, rows) with a constrain flag and a fixed format
 * string. SliceDimensions turns each dimension of an Edge into a JObject that names the dimension
 * and a subset called the dimension name plus "_Range". SliceProducer calls an ISliceBuilder's
 * build steps in a fixed order: database, cube, members, rows and columns, then content.
 */
using LorlaTra;
using LorlaTra.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace PowerExcel.Builder
{
    ///////////////////////////////////////////////////////////
    // Manage all the content required to render a data slice

    [Serializable]
    public class SliceParams
    {
        public bool constrain { get; set; } = false; // if true any data in the column/row fetch not requested will be discarded
        /// <summary>
        /// Getter-only, so every instance reports "Flattened" and nothing can assign another
        /// format.
        /// </summary>
        public string format { get { return "Flattened"; } } // hardcoded for now

        public SliceDimensions pages { get; set; }   // dims that will be put on sheets 
        public SliceDimensions columns { get; set; } // dims on cols
        public SliceDimensions rows { get; set; }    // dims on rows
    }

    ///////////////////////////////////////////////////////////
    // Manage a set of dimensions as a fetch descriptor

    [Serializable]
    public class SliceDimensions
    {
        public List<JObject> dimensions { get; set; }

        public SliceDimensions(Edge dims)
        {
            this.dimensions = new List<JObject>();
            foreach (EdgeDimension d in dims)
            {
                // Typed as dynamic so each assignment adds a JSON property. A dimension named
                // Region yields {"name":"Region","subsets":"Region_Range"}.
                dynamic dim = new JObject();
                dim.name = d.Name;
                dim.subsets = d.Name + "_Range";

                dimensions.Add(dim);
            }
        }

        private JObject SubsetFromSet(string dimensionName, Subset set, Dictionary<string, string> dimensionMemberRanges)
        {
            dynamic jset = new JObject();
            string anon;

            // Only the presence of the key matters; the looked-up value is discarded.
            if (dimensionMemberRanges.TryGetValue(dimensionName, out anon))
            {
                jset.name = dimensionName + "_Range";
            }
            else
            {
                jset.name = set.Name;
            }

            return jset;
        }

        /// <summary>
        /// Uses the same key test as SubsetFromSet. A ranged dimension gives a one-element array
        /// holding "&lt;dimension&gt;_Range". Otherwise it gives every member name of the set, in
        /// enumeration order.
        /// </summary>
        private JArray MembersFromSet(string dimensionName, Subset set, Dictionary<string, string> dimensionMemberRanges)
        {
            JArray membs = new JArray();

            string anon;

            if (dimensionMemberRanges.TryGetValue(dimensionName, out anon))
            {
                membs.Add(dimensionName + "_Range");
            }
            else
            {
                foreach (Member memb in set.Members)
                {
                    membs.Add(memb.Name);
                }   
            }

            return membs;
        }
    }

    public class SliceProducer
    {
        /// <summary>
        /// The steps run in sequence with no handling here, so an exception in one step skips all
        /// later steps.
        /// </summary>
        public void Render(ISliceBuilder sliceBuilder)
        {
            sliceBuilder.BuildDatabase();
            sliceBuilder.BuildCube();
            sliceBuilder.BuildDimensionMembers();
            sliceBuilder.BuildRowsAndColumns();
            sliceBuilder.BuildContent();
        }
    }
}
