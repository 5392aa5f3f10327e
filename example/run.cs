/*
 * Feeds each command-line argument as one hit to a new full-health player body, then prints every
 * stat that the hooked end-screen panel lists for that player.
 */
#:project ../src
using RoR2;
using RoR2.UI;

new OSP_Endscreen.OSP_Endscreen().Awake();
var player = new CharacterBody { isPlayerControlled = true };
foreach (var damage in args)
    new HealthComponent { body = player, fullCombinedHealth = 100, combinedHealth = 100 }.TakeDamage(new DamageInfo { damage = float.Parse(damage) });
var panel = new GameEndReportPanelController();
panel.Awake();
foreach (var name in panel.statsToDisplay)
    Console.WriteLine($"{name}: {player.statSheet.GetValueOrDefault(name)}");
