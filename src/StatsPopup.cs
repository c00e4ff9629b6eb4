using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Debug screen.
///  - Prints out a list of the player's statistics.
/// </summary>
public class StatsPopup : MonoBehaviour
{
    [SerializeField]
    private Text textComponent;

    private void Awake()
    {
        // Grab Stats component
        var statsComponent = Stats.instance;

        // If component couldn't be found then output error to console
        if (statsComponent == null)
        {
            Debug.LogError(gameObject.name + " was unable to find Stats component.");
            return;
        }

        var newLine = "\n";

        // Bullets missed are subtracted from bullets fired, so this is the hit count. Example: 40
        // fired, 10 missed gives 30.
        float bulletsHit = (int)statsComponent.statBullets - (int)statsComponent.statBulletsMissed;
        // With 0 bullets fired this becomes 0/0, which gives NaN in float math. The NaN is handled
        // further down rather than guarded here.
        float accuracy = (bulletsHit * 100) / (int)statsComponent.statBullets;

        // Clamping keeps a bad count, such as more misses than shots, inside 0 to 100. Clamp does
        // not turn NaN into a number, so the check below is still needed.
        accuracy = Mathf.Clamp(accuracy, 0, 100);
        accuracy = Mathf.Round(accuracy);

        // If number is (not a number) then accuracy is zero
        if (float.IsNaN(accuracy))
        {
            accuracy = 0;
        }

        var fullString =
        statsComponent.statKills + newLine +
        statsComponent.statMisses + newLine +
        statsComponent.statSwitches + newLine +
        accuracy + "%" + newLine +
        statsComponent.statDeaths + newLine + newLine +
        statsComponent.statPowerups + newLine +
        statsComponent.statPowerupsMissed + newLine +
        statsComponent.statShields + newLine +
        statsComponent.statShieldsMissed + newLine + newLine +
        statsComponent.statHyperdrives + newLine +
        statsComponent.statSector + newLine +
        statsComponent.statBosses;

        textComponent.text = fullString;

        // Only the component is removed, because the text is built once in Awake. The GameObject
        // and its Text stay on screen.
        Destroy(this);

    }
}
