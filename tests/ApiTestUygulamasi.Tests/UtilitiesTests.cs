/*
 * Checks that the query string built from a dictionary survives keys and values holding slashes,
 * ampersands, equals signs, spaces and Turkish letters, by parsing it back and comparing every
 * pair.
 */
using System.Collections.Generic;
using System.Web;
using Xunit;

namespace ApiTestUygulamasi.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void BuildUrlParametersString_EncodesKeysAndValuesSoTheyReadBackUnchanged()
        {
            var values = new Dictionary<string, string>
            {
                { "kullanıcı/adı&x=1 y", "a/b&c=d ş" },
                { "tarih=bitiş & z/w", "01/01/2017 & ğ=ü" }
            };

            string result = Utilities.BuildUrlParametersString(values);

            // ParseQueryString skips a leading question mark.
            Assert.StartsWith("?", result);
            var query = HttpUtility.ParseQueryString(result);
            Assert.Equal(values.Count, query.Count);
            foreach (var pair in values)
            {
                Assert.Equal(pair.Value, query[pair.Key]);
            }
        }
    }
}
