// Stand-ins for the game, BepInEx, Unity and the On.* hooks: only what the plugin calls.
using RoR2;
using HC = RoR2.HealthComponent;
using Panel = RoR2.UI.GameEndReportPanelController;

namespace BepInEx
{
    public class BaseUnityPlugin;

    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { }
    }
}

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Writes to the console, where Unity's Debug.Log writes to the Unity log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace RoR2.Stats
{
    public enum StatRecordType { Sum }

    public enum StatDataType { Double }

    public record StatDef(string name)
    {
        public static StatDef Register(string name, StatRecordType recordType, StatDataType dataType, double pointValue, object displayValueFormatter) => new(name);
    }

    public class StatSheet : Dictionary<string, double>
    {
        public void PushStatValue(StatDef statDef, double value) => this[statDef.name] = this.GetValueOrDefault(statDef.name) + value;
    }

    public static class PlayerStatsComponent
    {
        /// <summary>
        /// Returns the body's own sheet for any body, where the game finds the sheet through the
        /// body's master and can return null.
        /// </summary>
        public static StatSheet FindBodyStatSheet(CharacterBody body) => body.statSheet;
    }
}

namespace RoR2
{
    public class CharacterBody
    {
        public bool isPlayerControlled;
        public Stats.StatSheet statSheet = new();

        public static implicit operator bool(CharacterBody body) => body != null;
    }

    public enum DamageType { Generic, NonLethal }

    public class DamageInfo
    {
        public float damage;
        public DamageType damageType;
    }

    public class HealthComponent
    {
        public CharacterBody body;
        public float fullCombinedHealth, combinedHealth;
        public bool alive => combinedHealth > 0;

        // At full health a hit leaves at least 1 health (one-shot protection).
        public void TakeDamage(DamageInfo damageInfo) => On.RoR2.HealthComponent.TakeDamage((self, info) =>
            self.combinedHealth -= self.combinedHealth >= self.fullCombinedHealth ? Math.Min(info.damage, self.combinedHealth - 1) : info.damage, this, damageInfo);
    }
}

namespace RoR2.UI
{
    public class GameEndReportPanelController
    {
        public string[] statsToDisplay = ["kills"];

        public void Awake() => On.RoR2.UI.GameEndReportPanelController.Awake(self => { }, this);
    }
}

namespace On.RoR2
{
    public static class HealthComponent
    {
        public delegate void orig_TakeDamage(HC self, DamageInfo damageInfo);

        public static Action<orig_TakeDamage, HC, DamageInfo> TakeDamage;
    }
}

namespace On.RoR2.UI
{
    public static class GameEndReportPanelController
    {
        public delegate void orig_Awake(Panel self);

        public static Action<orig_Awake, Panel> Awake;
    }
}
