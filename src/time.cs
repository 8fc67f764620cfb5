using UnityEngine;

/// <summary>
/// The cat's time bar, refilled by each catch, and its milk energy, refilled at the milk stations.
/// Both start full at 40 and run down with game time; the level is lost when either reaches zero.
/// </summary>
public class time : MonoBehaviour
{
    public float timebar = 40;
    public float milkenergy = 40;

    void Update()
    {
        timebar -= Time.deltaTime;
        milkenergy -= Time.deltaTime;
        if (timebar <= 0 || milkenergy <= 0)
        {
            GameManager1.Instance.GameLoose();
        }
    }
}
