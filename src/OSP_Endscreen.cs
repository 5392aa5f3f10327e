/*
 * Counts, per player, the hits that should have killed but were survived, and lists that count on
 * the end-of-run report. Awake registers a summed stat and two hooks: the damage hook adds 1 to
 * the hit player's stat sheet, and the report hook appends the stat's token to the stats shown.
 */
using BepInEx;
using RoR2.UI;
using RoR2;
using RoR2.Stats;


namespace OSP_Endscreen
{
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    public class OSP_Endscreen : BaseUnityPlugin
    {
        private const string PluginGUID = "com.example.ospendscreen";
        private const string PluginName = "OSP_Endscreen";
        private const string PluginVersion = "0.2.1";

        private readonly string token = "OSPprotectioncount";
        private StatDef ourStatDef;

        public void Awake()
        {
            // Sum record type means each push of 1.0 adds to the running total.
            ourStatDef = StatDef.Register(token, StatRecordType.Sum, StatDataType.Double, 0.0, null);
            On.RoR2.UI.GameEndReportPanelController.Awake += GameEndReportPanelController_Awake;
            On.RoR2.HealthComponent.TakeDamage += HealthComponent_TakeDamage;
        }



        private void HealthComponent_TakeDamage(On.RoR2.HealthComponent.orig_TakeDamage orig, HealthComponent self, DamageInfo damageInfo)
        {
            // Read before orig applies the damage, since orig lowers it.
            float combinedHealth = self.combinedHealth;
            orig.Invoke(self, damageInfo);
            if (self.body && self.body.isPlayerControlled)
            {
                // Example: 100 combined health before the hit, 150 damage, body still alive
                // afterwards, so it counts.
                if (!damageInfo.damageType.HasFlag(DamageType.NonLethal) && self.alive && (damageInfo.damage >= self.fullCombinedHealth || damageInfo.damage >= combinedHealth))
                {
                    StatSheet statSheet = PlayerStatsComponent.FindBodyStatSheet(self.body);
                    statSheet.PushStatValue(ourStatDef, 1.0);
                }
            }
        }

        private void GameEndReportPanelController_Awake(On.RoR2.UI.GameEndReportPanelController.orig_Awake orig, GameEndReportPanelController self)
        {
            orig.Invoke(self);
            UnityEngine.Debug.Log(self.statsToDisplay);
            // Copying into an array one slot longer keeps the existing stats and puts the token
            // last.
            string[] newStats = new string[self.statsToDisplay.Length + 1];
            self.statsToDisplay.CopyTo(newStats, 0);
            newStats[self.statsToDisplay.Length] = token;
            self.statsToDisplay = newStats;
        }



        public void Update()
        {
        }
    }
}
