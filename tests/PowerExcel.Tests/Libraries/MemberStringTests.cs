/*
 * Pins down the text forms of members and subsets that the add-in writes into formulas and parses
 * back. The lookup list holds an aggregate All Regions, North, and a name that contains a comma.
 * Parsing keeps known names, turns empty entries into BLANK members and drops unknown names. Each
 * subset kind has its own form: Members(...), SetExpression(FUNCTION;member), Wildcard, Regex,
 * Calculation, ALL, or a bare name for a named subset.
 */
using LorlaTra.Models;
using Xunit;

namespace PowerExcel.Tests.Libraries
{
    /// <summary>The member and subset strings that the add-in writes into formulas and reads back.</summary>
    public class MemberStringTests
    {
        private static Members Regions()
        {
            return new Members
            {
                new Member(1, "All Regions", Member.MEMBERTYPE.AGGREGATE),
                new Member(2, "North", Member.MEMBERTYPE.DETAIL),
                new Member(3, "South, East", Member.MEMBERTYPE.DETAIL)
            };
        }

        [Fact]
        public void MemberStringsParseToKnownMembersAndBlanks()
        {
            // The entries are separated by semicolons. North matches, the empty entry becomes a
            // BLANK member, Atlantis is unknown and dropped, and "South, East" stays whole because
            // the separator is the semicolon.
            Members parsed = Members.ParseMemberString("North;;Atlantis;South, East", ';', Regions());

            Assert.Equal(new[] { "North", "BLANK", "South, East" }, parsed.ConvertAll(m => m.Name));
            Assert.Equal(Member.MEMBERTYPE.BLANK, parsed[1].Type);
            Assert.Equal("North;;South, East", parsed.ToMemberString(';', true));
            // ToString joins the members with " , " and quotes a name that holds a comma; the
            // blank member shows as an empty entry.
            Assert.Equal("North ,  , \"South, East\"", parsed.ToString(true, true));

            // An empty string parses to one BLANK member, not to an empty list.
            Members blank = Members.ParseMemberString("", ';', Regions());
            Assert.Equal(Member.MEMBERTYPE.BLANK, Assert.Single(blank).Type);
        }

        [Fact]
        public void SimplifyDropsRepeatsAndStopsWhereTheListStartsAgain()
        {
            Members all = Regions();
            // The expected result keeps only North and "South, East": the doubled North is
            // dropped, and nothing from the point where the list comes back to North survives, the
            // aggregate included.
            var members = new Members { all[1], all[1], all[2], all[1], all[0], all[1], all[2] };

            members.Simplify();

            Assert.Equal(new[] { "North", "South, East" }, members.ConvertAll(m => m.Name));
        }

        [Fact]
        public void SubsetStringsParseIntoEachKindAndBack()
        {
            Subset members = Subset.ParseSubsetString("Region", "Members(North;South, East)", Regions());
            // Members(...) parses as UNIQUE; inside it the semicolon separates, so "South, East"
            // is one member.
            Assert.Equal(Subset.SUBSETTYPE.UNIQUE, members.Type);
            // In a comma-separated member string that name is quoted.
            Assert.Equal("North,\"South, East\"", members.ToMemberString(true, false));
            Assert.Equal("Members(North;South, East)", members.ToSubsetString());

            Subset mdx = Subset.ParseSubsetString("Region", "SetExpression(children;All Regions)", Regions());
            // The function name is parsed whatever its case and written back in upper case.
            Assert.Equal(Subset.MDXFUNCTION.CHILDREN, mdx.Function);
            Assert.Equal("SetExpression(CHILDREN;All Regions)", mdx.ToSubsetString());

            Assert.Equal(Subset.SUBSETTYPE.WILDCARD, Subset.ParseSubsetString("Region", "Wildcard(N*)", null).Type);
            Assert.Equal("Regex(^S)", Subset.ParseSubsetString("Region", "Regex(^S)", null).ToSubsetString());
            Assert.Equal("Calculation(North + South)", Subset.ParseSubsetString("Region", "Calculation(North + South)", null).ToSubsetString());
            Assert.Equal(Subset.SUBSETTYPE.ALL, Subset.ParseSubsetString("Region", "ALL", null).Type);
            Assert.Equal(Subset.SUBSETTYPE.NAMED, Subset.ParseSubsetString("Region", "Top10", null).Type);

            // An unsupported function gives null, while a Members subset of only unknown names
            // gives a subset with no members.
            Assert.Null(Subset.ParseSubsetString("Region", "SetExpression(SIBLINGS;North)", null));
            Assert.Empty(Subset.ParseSubsetString("Region", "Members(Atlantis)", Regions()).Members);
        }

        [Fact]
        public void SubsetListsRoundTripThroughTheirStringAndJson()
        {
            var subsets = new Subsets();
            // The SetExpression(BAD) entry fails to parse and is left out, so four subsets remain.
            subsets.ParseStringIntoSubsets("Region", "Members(North), Top10, SetExpression(CHILDREN;All Regions), Wildcard(N*), SetExpression(BAD)", Regions());

            Assert.Equal(4, subsets.Count);
            Assert.Equal("Members(North), Top10, SetExpression(CHILDREN;All Regions), Wildcard(N*)", subsets.ToSubsetsString());
            // In JSON each subset carries its kind and only that kind's fields: members for
            // UNIQUE, name for NAMED, function and functionMember for MDXFUNCTION, and expression
            // for WILDCARD.
            Assert.Equal(
                "[{\"dimensionname\":\"Region\",\"type\":\"UNIQUE\",\"members\":[{\"name\":\"North\"}]}," +
                "{\"dimensionname\":\"Region\",\"type\":\"NAMED\",\"name\":\"Top10\"}," +
                "{\"dimensionname\":\"Region\",\"type\":\"MDXFUNCTION\",\"function\":\"CHILDREN\",\"functionMember\":\"All Regions\"}," +
                "{\"dimensionname\":\"Region\",\"type\":\"WILDCARD\",\"expression\":\"N*\"}]",
                subsets.ConvertToJson("Region"));
        }
    }
}
