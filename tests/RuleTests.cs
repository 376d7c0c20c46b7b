/*
 * Checks star ratings against each level's score thresholds, and firefly counting that carries
 * ones into tens. Each case sets static counters directly, triggers a touch, then compares the
 * outcome, starting from a fresh Level or Engine.Reset call.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, each group at its edges and through each branch.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void StarsFollowEachLevelsThresholdsAtTheirEdges()
    {
        // Pairs are (score, stars). Level01 gives three stars at 9 and two at 8, while Level02
        // gives three only at 10, so 11 and 9 give two.
        Check<Trigger>("Level01", s => CountFog.score = s, (9, 3), (8, 2), (5, 2), (4, 1));
        Check<Trigger2>("Level02", s => CountFog2.score2 = s, (11, 2), (10, 3), (9, 2), (4, 2), (3, 1));
        Check<Trigger2_2>("Level02_2", s => CountFog2_2.score2_2 = s, (9, 2), (8, 3), (7, 2), (4, 2), (3, 1));
        Check<Trigger3_2>("Level03_2", s => CountFog3_2.score3_2 = s, (11, 2), (10, 3), (9, 2), (4, 2), (3, 1));
    }

    static void Check<T>(string level, Action<int> setScore, params (int score, int stars)[] cases) where T : MonoBehaviour
    {
        foreach (var (score, stars) in cases)
        {
            dynamic t = Level<T>(level);
            setScore(score);
            Touch((Component)t, "pass");
            // Level and score appear on both sides so a failure names its case.
            Assert.Equal((level, score, stars), (level, score, Shown(t.star1, t.star2, t.star3)));
        }
    }

    [Fact]
    public void EveryFireflyToucherCarriesTheOnesIntoTheTens()
    {
        foreach (var suffix in new[] { "2", "2_2", "3_2" })
            foreach (var toucher in new[] { "Player", "Girl", "Light" })
            {
                Engine.Reset("Level02");
                var firefly = Firefly(suffix);
                // Nine ones plus one firefly should yield count 0, countten 1 and score 10.
                Static(suffix, "count", 9);
                Static(suffix, "countten", 0);
                Static(suffix, "score", 9);
                Touch(firefly, toucher, message: "OnTriggerStay2D");
                Assert.Equal((suffix, toucher, 0, 1, 10), (suffix, toucher, Static(suffix, "count"), Static(suffix, "countten"), Static(suffix, "score")));
            }
    }
}
