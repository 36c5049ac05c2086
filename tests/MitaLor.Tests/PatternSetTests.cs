using System;
using System.Collections.Generic;
using System.Linq;
using Priretia.Entities.MetaData;
using Priretia.Entities.Monitors;
using Xunit;
using Policy = MitaLor.Settings.Policy;

namespace MitaLor.Tests
{
    /// <summary>
    /// Pattern sets (keyphrase groups) and their patterns, against the SQL Server stand-in, and Priretia.Entities' alert
    /// rules reading a stored set (sel_KeyphraseGroupKeyphrase through MetaData.Helper).
    /// </summary>
    public class PatternSetTests
    {
        [Fact]
        public void PatternSetIsCreatedRenamedListedAndDeleted()
        {
            int accountId = TestDb.NewAccount();
            int first = Policy.InsertPatternSet(accountId, "Weapons");
            int second = Policy.InsertPatternSet(accountId, "Drugs");
            Assert.True(second > first);

            Policy.UpdatePatternSetName(first, "Violence");
            Assert.Equal(new[] { "Drugs", "Violence" }, Policy.GetPatternSets(accountId).Select(s => s.Name));
            Assert.Equal(first, Policy.GetPatternSets(accountId)[1].Id);

            Policy.DeletePatternSet(second);
            Assert.Equal(new[] { first }, Policy.GetPatternSets(accountId).Select(s => s.Id));
            Assert.Empty(Policy.GetPatternSets(TestDb.NewAccount()));
        }

        [Fact]
        public void TextAndSystemPatternsAreAddedToASetAndRemoved()
        {
            int accountId = TestDb.NewAccount();
            string userName = "words-" + Guid.NewGuid();
            int userId = TestDb.NewUser(accountId, userName);
            int setId = Policy.InsertPatternSet(accountId, "Money");
            var ssn = Policy.GetPatterns(accountId, true, true).Single(p => p.PatternName == "Social Security Number");

            Policy.InsertTextPatternInSet(accountId, userId, setId, "wire transfer");
            Policy.InsertTextPatternInSet(accountId, userId, setId, "wire transfer");
            Policy.InsertRegexPatternInSet(accountId, userId, setId, ssn.PatternId);

            var patterns = Policy.GetPatternssInSet(accountId, setId);
            Assert.Equal(new[] { "Social Security Number", "wire transfer" }, patterns.Select(p => p.PatternName));
            Assert.Equal(new[] { true, false }, patterns.Select(p => p.IsRegularExpression));
            Assert.Equal(new[] { userName, userName }, patterns.Select(p => p.UserName));
            Assert.True(patterns[0].WholePhraseMatch);
            // The text became one of the account's own patterns, not a system one.
            Assert.Equal("wire transfer", Policy.GetPatterns(accountId, false, false).Single().PatternText);
            Assert.Empty(Policy.GetPatterns(TestDb.NewAccount(), false, false));

            Policy.DeletePatternsFromSet(accountId, userId, setId, new List<int> { ssn.PatternId });
            Assert.Equal("wire transfer", Policy.GetPatternssInSet(accountId, setId).Single().PatternText);
            Policy.DeletePatternsFromSet(accountId, userId, setId, new List<int>());
            Assert.Single(Policy.GetPatternssInSet(accountId, setId));
        }

        [Fact]
        public void AlertRuleMatchesAVisitAgainstTheStoredPatternSet()
        {
            int accountId = TestDb.NewAccount();
            int setId = Policy.InsertPatternSet(accountId, "Gambling");
            Policy.InsertTextPatternInSet(accountId, 0, setId, "poker");
            Policy.InsertTextPatternInSet(accountId, 0, setId, "roulette");
            var matching = new WebsiteMetaData { BlockType = WebsiteBlockType.ContentMatch, BlockedReasonText = "online roulette tables" };
            var other = new WebsiteMetaData { BlockType = WebsiteBlockType.ContentMatch, BlockedReasonText = "chess openings" };

            Assert.True(matching.Eval("website_alertword", "includes", setId.ToString()));
            Assert.False(other.Eval("website_alertword", "includes", setId.ToString()));
            Assert.False(matching.Eval("website_alertword", "doesNotInclude", setId.ToString()));
            Assert.True(other.Eval("website_alertword", "doesNotInclude", setId.ToString()));
        }
    }
}
