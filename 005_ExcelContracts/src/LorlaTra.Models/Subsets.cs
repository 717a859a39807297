/*
 * Collects Subset objects and adds member counting, a display label, and conversion to text and
 * JSON. ToSubsetsString joins each subset's text with ", ", while ParseStringIntoSubsets splits on
 * commas and trims each piece before passing it to Subset.ParseSubsetString. A subset whose text
 * contains a comma is therefore split apart when the text is parsed back.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Web;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LorlaTra.Models
{
    [Serializable]
    [ComVisible(true)]
    [DataContract]
    public class Subsets:List<Subset>
    {
        public Subsets()
        {
        }

        /// <summary>
        /// Sums Members.Count over the subsets, skipping those whose Members is null; for example,
        /// subsets with 3, null and 2 members give 5.
        /// </summary>
        public int MemberCount
        {
            get
            {
                int count = 0;
                foreach (var subset in this)
                {
                    if (subset.Members != null) count += subset.Members.Count;
                }
                return count;
            }
        }
        /// <summary>
        /// Concatenates each subset's MemberNames in list order, keeping duplicates across subsets.
        /// </summary>
        public List<string> MemberNames
        {
            get
            {
                var mNames = new List<string>();
                foreach (var subset in this)
                {
                    mNames.AddRange(subset.MemberNames);
                }
                return mNames;
            }
        }

        /// <summary>
        /// With exactly one subset, a UNIQUE one gives "Members: " when it has more than one member
        /// and "Member: " otherwise, and any other type gives "Subset: "; any other count, zero
        /// included, gives "Subsets: ".
        /// </summary>
        public string Label()
        {
            string label = "";
            if (this.Count == 1)
            {
                Subset subset = this[0];
                if (subset.Type == Subset.SUBSETTYPE.UNIQUE)
                {
                    if (subset.Members.Count > 1)
                    {
                        label = "Members: ";
                    }
                    else
                    {
                        label = "Member: ";
                    }
                }
                else
                {
                    label = "Subset: ";
                }
            }
            else
            {
                label = "Subsets: ";
            }
            return label;
        }

        public string ToSubsetsString()
        {
            var subsetsString = "";
            foreach (var subset in this)
            {
                // A separator is added only once the accumulated text is non-empty, so leading
                // subsets whose text is empty add no stray ", ".
                if (!string.IsNullOrEmpty(subsetsString)) subsetsString += ", ";
                subsetsString += subset.ToSubsetString();
            }
            return subsetsString;
        }

        /// <summary>
        /// Builds one JSON object per subset with dimensionname set to the argument; for example, a
        /// UNIQUE subset with members A and B on dimension D becomes
        /// [{"dimensionname":"D","type":"UNIQUE","members":[{"name":"A"},{"name":"B"}]}].
        /// </summary>
        public string ConvertToJson(string dimension)
        {
            dynamic subsetArray = new JArray();
            foreach (Subset subset in this)
            {
                dynamic subsetObject = new JObject();
                subsetObject.dimensionname = dimension;
                // A non-empty Name takes precedence: the type is written as NAMED and no
                // expression, function or members are emitted, whatever Subset.Type holds.
                if (!string.IsNullOrEmpty(subset.Name))
                {
                    subsetObject.type = Enum.GetName(typeof(Subset.SUBSETTYPE), Subset.SUBSETTYPE.NAMED);
                    subsetObject.name = subset.Name;
                }
                else
                {
                    subsetObject.type = Enum.GetName(typeof(Subset.SUBSETTYPE), subset.Type);
                    if (subset.Type == Subset.SUBSETTYPE.WILDCARD || subset.Type == Subset.SUBSETTYPE.REGEX || subset.Type == Subset.SUBSETTYPE.CALCULATION)
                    {
                        subsetObject.expression = subset.Expression;
                    }
                    else if (subset.Type == Subset.SUBSETTYPE.MDXFUNCTION)
                    {
                        subsetObject.function = Enum.GetName(typeof(Subset.MDXFUNCTION), subset.Function);
                        subsetObject.functionMember = subset.FunctionMember;
                    }
                    else if (subset.Type == Subset.SUBSETTYPE.UNIQUE)
                    {
                        subsetObject.members = new JArray();
                        foreach (var member in subset.Members)
                        {
                            dynamic memberObject = new JObject();
                            memberObject.name = member.Name;
                            subsetObject.members.Add(memberObject);
                        }
                    }
                }
                subsetArray.Add(subsetObject);
            }
            // Formatting.None emits the array without whitespace or line breaks.
            return subsetArray.ToString(Formatting.None);
        }

        /// <summary>
        /// Appends to the current contents rather than replacing them; a piece that throws while
        /// parsing is dropped silently and a null result is skipped, so malformed input yields
        /// fewer subsets instead of an error.
        /// </summary>
        public void ParseStringIntoSubsets(string dimName, string subsetsString, Members members)
        {
            var substrings = subsetsString.Split(',');
            foreach (var str in substrings)
            {
                try
                {
                    var s = str.Trim();
                    var subset = Subset.ParseSubsetString(dimName, s, members);
                    if (subset != null) this.Add(subset);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
