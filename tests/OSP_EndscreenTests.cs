/*
 * Sends one hit per data row through the hooked HealthComponent, then checks that the end-screen
 * panel appends the protection stat and its count: 1 for a player at full health taking a 150
 * Generic hit, and 0 after a partial-health start, a survivable hit, a NonLethal hit or a
 * non-player body.
 */
using RoR2;
using RoR2.UI;

[TestClass]
public class OSP_EndscreenTests
{
    static OSP_EndscreenTests() => new OSP_Endscreen.OSP_Endscreen().Awake();

    [TestMethod]
    [DataRow(true, 100f, 150f, DamageType.Generic, 1.0)]
    [DataRow(true, 100f, 60f, DamageType.Generic, 0.0)]
    [DataRow(true, 50f, 150f, DamageType.Generic, 0.0)]
    [DataRow(true, 100f, 150f, DamageType.NonLethal, 0.0)]
    [DataRow(false, 100f, 150f, DamageType.Generic, 0.0)]
    public void CountsSurvivedOneShots(bool isPlayerControlled, float combinedHealth, float damage, DamageType damageType, double count)
    {
        var body = new CharacterBody { isPlayerControlled = isPlayerControlled };
        new HealthComponent { body = body, fullCombinedHealth = 100, combinedHealth = combinedHealth }.TakeDamage(new DamageInfo { damage = damage, damageType = damageType });
        var panel = new GameEndReportPanelController();
        panel.Awake();
        CollectionAssert.AreEqual(new[] { "kills", "OSPprotectioncount" }, panel.statsToDisplay);
        // A stat that was never pushed reads as 0 here.
        Assert.AreEqual(count, body.statSheet.GetValueOrDefault(panel.statsToDisplay[^1]));
    }
}
