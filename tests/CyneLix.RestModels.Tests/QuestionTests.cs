/*
 * Checks that quote questions open follow-up questions according to their answer, validate
 * mandatory and distribution rules, and convert values between text, bool and dates. It then
 * checks that claim questions deserialized from nested JSON get Parent links from FixRelations and
 * can be found by name through answer subgroups.
 */
using System;
using System.Text.Json;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.Tests
{
    public class QuestionTests
    {
        [Fact]
        public void QuoteQuestionOpensFollowUpQuestionsByAnswer()
        {
            // The answer "J" matches the first lookup value, which carries a follow-up question.
            // The lowercase rule "m" still counts as mandatory.
            var question = JsonSerializer.Deserialize<QuoteQuestion>("""
                { "name": "alarm", "rule": "m", "value": "J", "lookupvalues": [
                  { "value": "J", "questions": [ { "name": "alarmtype" } ] }, { "value": "N" } ] }
                """);

            Assert.True(question.HasFollowUpQuestions);
            Assert.Equal("alarmtype", Assert.Single(question.FollowUpQuestions).name);
            Assert.True(question.IsValid);
            // Setting ValueAsBool to false moves the value away from "J", so the follow-ups
            // disappear. An answer that matches no lookup value, like "X", has none either.
            question.ValueAsBool = false;
            Assert.False(question.HasFollowUpQuestions);
            Assert.Empty(question.FollowUpQuestions);
            question.value = "X";
            Assert.False(question.HasFollowUpQuestions);
            // Whitespace fails the mandatory rule.
            question.value = " ";
            Assert.False(question.IsValid);
        }

        [Fact]
        public void MandatoryDistributionIsValidOnlyWhenSharesMakeAHundred()
        {
            // A mandatory distribution is valid when its shares add up to 100: 60 + 40 passes,
            // while 60 + 30 = 90 fails.
            var question = new QuoteQuestion { rule = "M", type = "distribution",
                lookupvalues = { new QuoteQuestionOptions { value = "60" }, new QuoteQuestionOptions { value = "40" } } };
            Assert.True(question.IsValid);
            question.lookupvalues[1].value = "30";
            Assert.False(question.IsValid);
            // Rule V needs no value to be valid.
            Assert.True(new QuoteQuestion { rule = "V" }.IsValid);
        }

        [Fact]
        public void QuoteQuestionValuesAreTyped()
        {
            var question = new QuoteQuestion { value = "2024-03-05", datatype = "I" };
            Assert.Equal(new DateTime(2024, 3, 5), question.ValueAsDate);
            Assert.Equal("number", question.HTMLDataType);
            Assert.False(question.ValueAsBool);
            // Unlike the empty value below, "nonsense" still gives a non-null date.
            question.value = "nonsense";
            Assert.NotNull(question.ValueAsNullableDate);
            question.value = "";
            Assert.Null(question.ValueAsNullableDate);
            // Reading ValueAsDate on an empty value returns today and writes it back into value.
            question.value = "";
            Assert.Equal(DateTime.Today, question.ValueAsDate.Date);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), question.value);
            // The nullable setter also keeps only the date part.
            question.ValueAsNullableDate = new DateTime(2025, 1, 2, 15, 0, 0);
            Assert.Equal("2025-01-02", question.value);
        }

        [Fact]
        public void ClaimQuestionsAreLinkedAndLocatedThroughAnswerSubgroups()
        {
            // In this JSON, answeroptions appear as values and subquestions appear as group,
            // nested two levels deep.
            var claim = JsonSerializer.Deserialize<ClaimGetClaimQuestionReturn>("""
                { "results": [
                  { "text": "Allmänt", "questions": [ { "name": "date", "rule": "M" } ] },
                  { "text": "Skada", "questions": [ { "name": "kind", "answeroptions": [
                    { "value": "glas", "subquestions": [ { "questions": [ { "name": "window", "answeroptions": [
                      { "value": "front", "subquestions": [ { "questions": [ { "name": "size" } ] } ] } ] } ] } ] } ] },
                    { "name": "window" } ] } ] }
                """);
            // Parent links are set only by FixRelations, so it must run before any Parent is read.
            claim.FixRelations();

            var kind = claim.Locate("kind");
            // There are two questions named window. Locate returns the top-level one, whose values
            // are empty, not the one nested under kind's answer.
            var window = claim.Locate("window");
            Assert.Same(claim.QuestionGroups[1], kind.Parent);
            Assert.Same(claim.QuestionGroups[1], window.Parent);
            // A nested question's Parent is the subgroup that holds it, not the top-level group.
            Assert.Same(kind.values[0].group[0], kind.values[0].questions[0].Parent);
            Assert.Equal("size", claim.Locate("size").name);
            Assert.Empty(window.values);
            Assert.NotNull(claim.Locate("size").Parent);
            Assert.True(claim.Locate("date").IsMandatory);
            // The name lookup is case-sensitive.
            Assert.Null(claim.Locate("Size"));
            Assert.Equal(0, new ClaimProductType("Bil", new System.Collections.Generic.List<ClaimProduct>()).SortOrder);
        }
    }
}
