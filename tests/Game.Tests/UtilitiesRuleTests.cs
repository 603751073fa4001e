/*
 * Pins down three Utilities helpers, each checked on its own with fixed inputs and no shared
 * state.
 */
using Xunit;

namespace Game.Tests
{
    // Utilities' rules for numbers and names shown or looked up by the screens.
    public class UtilitiesRuleTests
    {
        [Fact]
        public void RoundTakesHalvesUpAndDropsLessThanHalf()
        {
            Assert.Equal(3, Utilities.Round(2.5f));
            Assert.Equal(3, Utilities.Round(2.7f));
            Assert.Equal(2, Utilities.Round(2.4f));
            Assert.Equal(2, Utilities.Round(2f));
        }

        [Fact]
        public void FloatEqualTakesAValueWithinEpsilonOfTheSmallestNormalFloatAsZero()
        {
            Assert.True(Utilities.FloatEqual(0f, 1e-40f, 0.5f));
            // An epsilon of 0.5 still rejects 1e-3 against zero, so the epsilon is not an absolute
            // tolerance.
            Assert.False(Utilities.FloatEqual(0f, 1e-3f, 0.5f));
        }

        [Fact]
        public void CamelToUnderScoreSplitsOnlyWhereACapitalFollowsALowerCaseLetterOrDigit()
        {
            Assert.Equal("Hero_Level2_Up", "HeroLevel2Up".CamelToUnderScore());
            // P and T each follow a capital, so no underscore goes in.
            Assert.Equal("HPText", "HPText".CamelToUnderScore());
        }
    }
}
