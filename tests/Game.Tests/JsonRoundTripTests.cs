/*
 * Builds one reply whose body holds a nested map, a mixed list, a float, an escaped string, a
 * boolean and a null. It serializes that reply, then checks what type and value each field has
 * after parsing.
 */
using System.Collections.Generic;
using com.lanbeto.aya2.flatbuffers.common;
using Xunit;

namespace Game.Tests
{
    // Canned replies built by ResponseBuilder are read back as ApiResponse.ParseJson reads a server
    // reply: MiniJSON.Json.Deserialize(json) as Dictionary<string, object>.
    public class JsonRoundTripTests
    {
        [Fact]
        public void BuiltReplyReadsBackWithObjectsListsWholeAndFractionalNumbers()
        {
            string json = new ResponseBuilder()
                .SetStatus(StatusCode.SYSTEM_BAN_ACCOUNT)
                .SetBodyField("userHero", new Dictionary<string, object> { { "3000000001", new Dictionary<string, object> { { "level", 5 } } } })
                .SetBodyField("deleted", new List<object> { 7L, "8" })
                .SetBodyField("rate", 0.25f)
                .SetBodyField("name", "\"A\" \u3042\n")
                .SetBodyField("locked", true)
                .SetBodyField("note", null)
                .BuildResponse();

            var dict = MiniJSON.Json.Deserialize(json) as Dictionary<string, object>;

            // MiniJSON reads whole numbers as long, so the status and the level written as int 5
            // compare against 423L and 5L.
            Assert.Equal(423L, dict["status"]);
            var body = (Dictionary<string, object>)dict["body"];
            var hero = (Dictionary<string, object>)((Dictionary<string, object>)body["userHero"])["3000000001"];
            Assert.Equal(5L, hero["level"]);
            Assert.Equal(new List<object> { 7L, "8" }, (List<object>)body["deleted"]);
            // The float 0.25 comes back as a double; 0.25 is exact in binary, so plain equality
            // holds.
            Assert.Equal(0.25, body["rate"]);
            // Quotes, a non-ASCII character and a newline must all survive escaping and
            // unescaping.
            Assert.Equal("\"A\" \u3042\n", body["name"]);
            Assert.Equal(true, body["locked"]);
            // A null field stays in the body as a key with a null value instead of being dropped.
            Assert.True(body.ContainsKey("note"));
            Assert.Null(body["note"]);
        }
    }
}
