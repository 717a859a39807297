/*
 * Checks that separate ResponseCache instances share their entries, that Clear empties cubes and
 * members for every instance while logins stay, and that a later cache expiry replaces an earlier
 * one in the default MemoryCache.
 */
using System.Runtime.Caching;
using LorlaTra.Caching;
using LorlaTra.Models;
using Xunit;

namespace PowerExcel.Tests.Libraries
{
    [Collection("Environment")]
    public class ResponseCacheTests
    {
        [Fact]
        public void WhatIsSetComesBackUntilClearedButLoginsStay()
        {
            var cache = new ResponseCache();
            cache.SetCubes("Demo", new Cubes { new Cube { Name = "Sales" } });
            cache.SetMembers("Demo", "Region", new Members { new Member(1, "North", Member.MEMBERTYPE.DETAIL) });
            cache.SetAuthentication("Demo", new AuthenticatedConnection(AuthenticatedConnection.TYPE.LOGIN, "t"));

            var other = new ResponseCache();
            Assert.Equal("Sales", other.GetCubes("Demo")[0].Name);
            // Members are stored by connection and dimension, so a lookup through any cube name
            // finds them.
            Assert.Equal("North", other.GetCubeMembers("Demo", "AnyCube", "Region")[0].Name);
            Assert.Null(other.GetCubes("Other"));

            // The cache is cleared through the second instance and checked through the first,
            // which shows the storage is shared.
            other.Clear();

            Assert.Null(cache.GetCubes("Demo"));
            Assert.Null(cache.GetMembers("Demo", "Region"));
            Assert.Equal("t", cache.GetAuthentication("Demo").Token);
        }

        [Fact]
        public void ANewCacheExpiryReplacesTheOneSetBefore()
        {
            // as a second connection's services do after the user changed the hours in Connections Options
            var cache = new ResponseCache();
            cache.SetCacheExpiry(2);
            cache.SetCacheExpiry(5);

            // The expiry is held in the default MemoryCache under "_cacheExpiry" and keeps only
            // the latest value, 5.
            Assert.Equal(5, MemoryCache.Default["_cacheExpiry"]);
            // Clears the shared cache so the entries set here do not carry into other tests.
            cache.Clear();
        }
    }
}
